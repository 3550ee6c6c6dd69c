/* Stand-in for the LDS sensor, a device that is not rebuilt: it serves the sensor's serial
 * protocol on a pseudo-terminal whose slave side is linked at LINK.
 *   lds_device LINK [HALF_WIDTH HALF_HEIGHT]
 * 0x5A, 0x55, 0x52 set 10, 5 or 2 revolutions a second; 0xB2 starts streaming and 0xB3 stops it;
 * each command byte is echoed. A revolution is 10800/speed points in packets of 0xFA, the packet
 * index (high, low) and three points of two bytes (energy in the top 3 bits, 13-bit distance in cm),
 * paced in real time. The distances are those of a rectangular room of the given half width and
 * half height (default 400 x 300) centred on the sensor, point k at k*360/points degrees. */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <math.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define SAMPLE_RATE 10800 /* points a second */

static volatile sig_atomic_t quit;

static void on_signal(int sig)
{
	(void)sig;
	quit = 1;
}

static double now(void)
{
	struct timespec ts;

	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* Distance in cm to the wall of the room at angle a (radians) */
static int room_distance(double a, double half_width, double half_height)
{
	double c = fabs(cos(a)), s = fabs(sin(a));
	double d = c * half_height > s * half_width ? half_width / c : half_height / s;

	return d > 8191 ? 8191 : (int)(d + 0.5);
}

/* Energy in 0..7, falling as the distance grows */
static int energy(int distance)
{
	int e = 7 - distance / 100;

	return e < 0 ? 0 : e;
}

static void make_packet(unsigned char *p, int index, int points, double half_width, double half_height)
{
	int i;

	p[0] = 0xFA;
	p[1] = index >> 8;
	p[2] = index & 0xFF;
	for (i = 0; i < 3; i++) {
		int k = index * 3 + i;
		int d = room_distance(k * 2 * M_PI / points, half_width, half_height);

		p[3 + 2 * i] = (energy(d) << 5) | (d >> 8);
		p[4 + 2 * i] = d & 0xFF;
	}
}

int main(int argc, char **argv)
{
	double half_width = argc > 3 ? atof(argv[2]) : 400, half_height = argc > 3 ? atof(argv[3]) : 300;
	int speed = 2, next_speed = 2, streaming = 0, index = 0, master, slave;
	long sent = 0;
	double started = 0;
	struct termios raw;

	if (argc < 2) {
		fprintf(stderr, "usage: lds_device LINK [HALF_WIDTH HALF_HEIGHT]\n");
		return 2;
	}
	master = posix_openpt(O_RDWR | O_NOCTTY);
	if (master < 0 || grantpt(master) || unlockpt(master)) {
		perror("lds_device: pseudo-terminal");
		return 1;
	}
	/* Keep the slave side open so that the port can be closed and opened again */
	slave = open(ptsname(master), O_RDWR | O_NOCTTY);
	tcgetattr(slave, &raw);
	cfmakeraw(&raw);
	tcsetattr(slave, TCSANOW, &raw);
	fcntl(master, F_SETFL, O_NONBLOCK);
	unlink(argv[1]);
	if (symlink(ptsname(master), argv[1])) {
		perror("lds_device: link");
		return 1;
	}
	signal(SIGINT, on_signal);
	signal(SIGTERM, on_signal);
	printf("lds_device: serving on %s\n", argv[1]);
	fflush(stdout);

	while (!quit) {
		struct pollfd pfd = { master, POLLIN, 0 };
		unsigned char cmd[64];

		if (poll(&pfd, 1, 5) > 0 && (pfd.revents & POLLIN)) {
			int n = read(master, cmd, sizeof cmd), i;

			for (i = 0; i < n; i++) {
				switch (cmd[i]) {
				case 0x5A: next_speed = 10; break;
				case 0x55: next_speed = 5; break;
				case 0x52: next_speed = 2; break;
				case 0xB2: streaming = 1; index = 0; sent = 0; started = now(); break;
				case 0xB3: streaming = 0; break;
				default: continue;
				}
				write(master, &cmd[i], 1);
			}
		}
		if (!streaming)
			continue;
		/* Packets are due at SAMPLE_RATE / 3 a second, whatever the speed */
		while (sent < (long)((now() - started) * SAMPLE_RATE / 3)) {
			unsigned char packet[9];
			int points;

			if (index == 0)
				speed = next_speed;
			points = SAMPLE_RATE / speed;
			make_packet(packet, index, points, half_width, half_height);
			write(master, packet, sizeof packet);
			index = (index + 1) % (points / 3);
			sent++;
		}
	}
	unlink(argv[1]);
	close(slave);
	return 0;
}
