/* Stand-in for a serial port's modem lines, preloaded (LD_PRELOAD) into the program when it
   talks to the meter stand-in over a pseudo-terminal. A pseudo-terminal refuses TIOCMGET and
   TIOCMSET with ENOTTY, so SerialPort.Open fails on DTR and RTS; here those bits are kept for
   each file descriptor instead. Every other ioctl is passed on untouched. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines[1024];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && fd >= 0 && fd < 1024
        && (request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET)
            *(int *)arg = modem_lines[fd];
        else
            modem_lines[fd] = *(int *)arg;
        return 0;
    }
    return result;
}
