/* LD_PRELOAD library that lets Mono's SerialPort open a pseudo-terminal (stubs/nfc_reader.py).
 * SerialPort.Open sets DTR/RTS with the modem-control ioctls, which a pty refuses with ENOTTY;
 * on a terminal that refuses them, those four requests succeed (TIOCMGET reports no lines set).
 * Everything else, and every modem-control call a real serial device answers, is the real ioctl.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r < 0 && (errno == ENOTTY || errno == EINVAL) && isatty(fd)
        && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
