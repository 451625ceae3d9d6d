/* Stand-in for the modem-control lines (DTR, RTS) of a serial port when a pseudo-terminal stands in for the
   port. Not part of the product. Mono's SerialPort sets those lines when it opens a port; a pty has none, and
   Linux answers ENOTTY (since 5.13; Mono 6.8 copes with EINVAL only, mono/mono#21203), so the open fails.
   Loaded with LD_PRELOAD, this answers the modem-line requests on a terminal that lacks them as a port with
   every line off; all other calls go through unchanged.
   Build: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long istek, ...)
{
    static int (*gercek)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, istek);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!gercek) gercek = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int sonuc = gercek(fd, istek, arg);
    if (sonuc == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)
        && (istek == TIOCMGET || istek == TIOCMSET || istek == TIOCMBIS || istek == TIOCMBIC))
    {
        if (istek == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return sonuc;
}
