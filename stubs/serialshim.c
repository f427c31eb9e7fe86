/*
 * Stand-in for a serial line's modem control lines (DTR, RTS...), preloaded with LD_PRELOAD.
 * Mono's SerialPort sets them with the TIOCM* ioctls, which a pseudo-terminal refuses, so Open
 * fails on the board emulator's port. On a pseudo-terminal these four ioctls succeed here and
 * keep the lines in a variable.
 * Build: gcc -shared -fPIC -o stubs/serialshim.so stubs/serialshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    int *lines = va_arg(args, int *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, lines);
    if (result == 0 || !ttyname(fd) || strncmp(ttyname(fd), "/dev/pts/", 9) != 0)
        return result;
    switch (request)
    {
    case TIOCMGET: *lines = modem_lines; return 0;
    case TIOCMSET: modem_lines = *lines; return 0;
    case TIOCMBIS: modem_lines |= *lines; return 0;
    case TIOCMBIC: modem_lines &= ~*lines; return 0;
    default: return result;
    }
}
