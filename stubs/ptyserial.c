/*
 * Stand-in for what a real serial port does and a pseudo-terminal does not (DataLogger link).
 *
 * Preloaded into Mono (LD_PRELOAD=libptyserial.so) so that System.IO.Ports.SerialPort can use the
 * pseudo-terminal that stubs/datalogger.py puts behind ./COM1:
 * - Mono asks the port for its modem lines (TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC); a pty has none
 *   and refuses. When the real ioctl fails that way on a terminal, this answers instead.
 * - When the stand-in stops, the pty is hung up and every read or write fails; a real port whose
 *   device is unplugged just falls silent. So a hung-up pty reads as empty and takes writes.
 * Real ports are untouched: whatever their calls return is returned as it is.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

/* A pty slave (majors 136 to 143) whose master side has been closed. */
static int pty_gone(int fd, int err)
{
    struct stat st;
    return err == EIO && fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) &&
           major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int rc, err;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc != -1)
        return rc;
    err = errno;
    if (request == FIONREAD && pty_gone(fd, err))
    {
        *(int *)arg = 0;
        return 0;
    }
    if ((err == ENOTTY || err == EINVAL) && isatty(fd))
    {
        switch (request)
        {
        case TIOCMGET: *(int *)arg = lines; return 0;
        case TIOCMSET: lines = *(int *)arg; return 0;
        case TIOCMBIS: lines |= *(int *)arg; return 0;
        case TIOCMBIC: lines &= ~*(int *)arg; return 0;
        }
    }
    errno = err;
    return rc;
}

ssize_t write(int fd, const void *buf, size_t n)
{
    static ssize_t (*real_write)(int, const void *, size_t);
    ssize_t rc;
    int err;

    if (!real_write)
        real_write = (ssize_t (*)(int, const void *, size_t))dlsym(RTLD_NEXT, "write");
    rc = real_write(fd, buf, n);
    if (rc != -1)
        return rc;
    err = errno;
    if (pty_gone(fd, err))
        return n;
    errno = err;
    return rc;
}
