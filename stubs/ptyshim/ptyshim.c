/*
 * Stand-in for the modem lines a pseudo-terminal lacks. Mono's SerialPort sets DTR and RTS when
 * it opens a port, and a pseudo-terminal answers those ioctls with ENOTTY, so Open throws
 * "Inappropriate ioctl for device". Loaded with LD_PRELOAD, this answers the modem-line ioctls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) with success, and no lines set, where the kernel says
 * ENOTTY; every other call passes through unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, argument);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)argument = 0;
        return 0;
    }
    return result;
}
