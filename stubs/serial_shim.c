/* Stand-in for a USB-serial adapter's driver, loaded into Mono with LD_PRELOAD.
 * A pseudo-terminal answers the serial requests that Mono's SerialPort makes on Open
 * (a custom rate such as 384000 with TIOCGSERIAL/TIOCSSERIAL, DTR and RTS with
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) with ENOTTY, where an adapter takes them.
 * Only where one of those six fails with ENOTTY is it answered as the adapter would;
 * every other call passes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <linux/serial.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int result;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result != -1 || errno != ENOTTY)
		return result;
	switch (request) {
	case TIOCGSERIAL:
		memset(arg, 0, sizeof(struct serial_struct));
		return 0;
	case TIOCMGET:
		*(int *)arg = 0; /* no modem lines */
		return 0;
	case TIOCSSERIAL:
	case TIOCMSET:
	case TIOCMBIS:
	case TIOCMBIC:
		return 0;
	}
	return result;
}
