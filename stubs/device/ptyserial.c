/* LD_PRELOAD stand-in for a real serial port's modem-control lines, so Mono's
 * System.IO.Ports.SerialPort can open a pseudo-terminal (e.g. the one made by
 * device.py). Mono's SerialPort.Open (libMonoPosixHelper set_signal) calls
 * ioctl TIOCMGET/TIOCMSET, which a pty refuses with ENOTTY. This wraps ioctl:
 * when a modem-line request (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) fails with
 * ENOTTY or EINVAL on a terminal, it reports success instead (TIOCMGET gives
 * DTR|RTS). Every other call is passed through unchanged.
 *   build: cc -shared -fPIC -O2 -o libptyserial.so ptyserial.c -ldl
 *   use:   LD_PRELOAD=/path/libptyserial.so mono program.exe */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int rc, err;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc != -1)
        return rc;
    err = errno;
    if ((request == TIOCMGET || request == TIOCMSET ||
         request == TIOCMBIS || request == TIOCMBIC) &&
        (err == ENOTTY || err == EINVAL) && isatty(fd)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS;
        errno = err;   /* leave errno as it was; the caller only sees rc 0 */
        return 0;
    }
    errno = err;
    return rc;
}
