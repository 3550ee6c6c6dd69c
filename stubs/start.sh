#!/usr/bin/env bash
# Starts LDS_Console with the sensor's stand-in: builds the program, the serial shim and lds_device,
# serves the stand-in sensor on LDS_LINK (default /tmp/ttyLDS0: type it into the port box)
# and ends it when the program exits.
set -e
cd "$(dirname "$0")/.."
make -s -C stubs
dotnet build src/LDS_Console -v q -nologo
link=${LDS_LINK:-/tmp/ttyLDS0}
stubs/bin/lds_device "$link" &
device=$!
trap 'kill $device' EXIT
LD_PRELOAD=$PWD/stubs/bin/serial_shim.so mono src/LDS_Console/bin/Debug/net48/LDS_Console.exe
