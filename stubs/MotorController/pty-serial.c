/*
 * Stand-in for what a USB serial adapter has and a pseudo-terminal lacks, on the ptys that socat
 * makes for the motor-controller link stand-in: the modem-control lines (DTR, RTS, CTS, DSR, CD)
 * and the serial driver settings that carry a custom baud rate (1024000).
 * Mono's SerialPort.Open sets DTR/RTS with TIOCMGET/TIOCMSET and a non-standard baud rate with
 * TIOCGSERIAL/TIOCSSERIAL; a Linux pty refuses those requests, so Open fails ("Inappropriate ioctl
 * for device"). Preloaded into the desktop tool (LD_PRELOAD), this keeps the lines' state per pty
 * and answers those requests for ptys; every other request, and every other device, goes to the
 * C library as before.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <linux/serial.h>
#include <string.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

#define MAX_FD 4096
static int lines[MAX_FD];
static struct serial_struct settings[MAX_FD];

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pty slaves use majors 136..143 */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    int r = real_ioctl(fd, request, arg);
    if (r != -1 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= MAX_FD || !is_pty(fd))
    {
        return r;
    }
    int *bits = (int *)arg;
    switch (request)
    {
        case TIOCMGET:
            /* the far end is always there: CTS, DSR and CD follow our own RTS/DTR */
            *bits = lines[fd] | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
            return 0;
        case TIOCMSET:
            lines[fd] = *bits & (TIOCM_DTR | TIOCM_RTS);
            return 0;
        case TIOCMBIS:
            lines[fd] |= *bits & (TIOCM_DTR | TIOCM_RTS);
            return 0;
        case TIOCMBIC:
            lines[fd] &= ~*bits;
            return 0;
        case TIOCGSERIAL:
            if (settings[fd].baud_base == 0)
            {
                settings[fd].baud_base = 24000000;
            }
            memcpy(arg, &settings[fd], sizeof(struct serial_struct));
            return 0;
        case TIOCSSERIAL:
            memcpy(&settings[fd], arg, sizeof(struct serial_struct));
            return 0;
    }
    return r;
}
