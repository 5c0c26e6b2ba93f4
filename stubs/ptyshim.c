/* Stand-in for the modem-control lines of the device's cable (LD_PRELOAD shim, not the device).
 * Mono's SerialPort sets and reads DTR, RTS, CTS and DSR with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC;
 * a pseudo-terminal refuses them. Where the real ioctl refuses one of these, this answers it:
 * the setters succeed and TIOCMGET reports CTS, DSR and CD held, as a connected cable would. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;
    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result < 0 && (errno == ENOTTY || errno == EINVAL)) {
        if (request == TIOCMGET) {
            *(int *)arg = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
            return 0;
        }
        if (request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)
            return 0;
    }
    return result;
}
