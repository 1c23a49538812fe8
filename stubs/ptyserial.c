/*
 * Stand-in for a serial port's modem lines and parity, loaded into mono with LD_PRELOAD by the start
 * and test commands. Mono's SerialPort sets and reads DTR/RTS with ioctls that a pseudo-terminal
 * refuses, and asks for a parity a pty cannot keep, so it cannot open the clock stand-in's pty
 * (stubs/clock.py). Where such an ioctl fails because the device has no modem lines, this answers it
 * as a port with all lines up does; where tcsetattr fails because the parity did not take, the
 * settings are made without it. Every other call is passed on.
 * Built by setup.sh: gcc -shared -fPIC -o build/ptyserial.so stubs/ptyserial.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, request);
	void *arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int result = real(fd, request, arg);
	if (result == -1 && (errno == ENOTTY || errno == EINVAL)) {
		switch (request) {
		case TIOCMGET:
			*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
			return 0;
		case TIOCMSET:
		case TIOCMBIS:
		case TIOCMBIC:
			return 0;
		}
	}
	return result;
}

int tcsetattr(int fd, int actions, const struct termios *termios_p)
{
	static int (*real)(int, int, const struct termios *);
	if (!real)
		real = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	int result = real(fd, actions, termios_p);
	if (result == -1 && errno == EINVAL && (termios_p->c_cflag & PARENB)) {
		struct termios without = *termios_p;
		without.c_cflag &= ~(PARENB | PARODD);
		result = real(fd, actions, &without);
	}
	return result;
}
