/* Stand-in for the programming keyfob: no keyfob can be had here. Loaded with LD_PRELOAD, it
   answers the modem-line ioctls of Mono's SerialPort on a port without modem lines (the link
   /dev/ttyUSB1 -> /dev/ptmx) as the keyfob does: TIOCMGET reports CTS asserted, TIOCMBIS and
   TIOCMBIC succeed. Every other call, and every port that answers them itself, is left alone. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int res;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    res = real_ioctl(fd, request, arg);
    if (res == -1 && (request == TIOCMGET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_CTS;
        return 0;
    }
    return res;
}
