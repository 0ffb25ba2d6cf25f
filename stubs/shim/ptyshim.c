/*
 * Stand-in for a real serial adapter's driver: loaded with LD_PRELOAD into the program (Mono), it lets
 * a pseudo-terminal answer like a serial port. The modem-line ioctls (TIOCMGET/TIOCMSET/TIOCMBIS/
 * TIOCMBIC), which a pty refuses, succeed and keep their bits; a tcsetattr that a pty refuses for
 * 7 data bits or parity is retried as 8 bits without parity. Real adapters need none of this.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

static int modem_bits = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == 0 || (errno != ENOTTY && errno != EINVAL))
        return ret;
    switch (request) {
    case TIOCMGET:
        *(int *)arg = modem_bits;
        return 0;
    case TIOCMSET:
        modem_bits = *(int *)arg | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    case TIOCMBIS:
        modem_bits |= *(int *)arg;
        return 0;
    case TIOCMBIC:
        modem_bits &= ~*(int *)arg;
        return 0;
    }
    return ret;
}

int tcsetattr(int fd, int actions, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    struct termios plain;
    int ret;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    ret = real_tcsetattr(fd, actions, t);
    if (ret == 0 || (t->c_cflag & (CSIZE | PARENB)) == CS8)
        return ret;
    plain = *t;
    plain.c_cflag = (plain.c_cflag & ~(CSIZE | PARENB | PARODD)) | CS8;
    return real_tcsetattr(fd, actions, &plain);
}
