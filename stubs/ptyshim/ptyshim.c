/* ptyshim: LD_PRELOAD library standing in for the modem-control lines of a USB serial adapter
 * (FTDI FT232R / CP210x) when the ES920LRx module stand-in (stubs/module) sits on a pseudo-terminal.
 * Linux ptys refuse TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC (ENOTTY), which makes Mono's
 * SerialPort.Open() throw "Inappropriate ioctl for device". When such an ioctl fails on a pty
 * slave (major 136-143), this wrapper emulates it: DTR/RTS are remembered per fd and TIOCMGET
 * reports them plus DSR|CTS|CD. TIOCGSERIAL/TIOCSSERIAL (custom baud rates) succeed as no-ops.
 * Everything else, and every other device, passes through untouched.
 * Build: gcc -shared -fPIC -O2 -o libptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/path/libptyshim.so mono ES920LRx_SettingTool.exe */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <linux/serial.h>

static int lines[4096]; /* modem lines set by the host, per fd */

static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg), err = errno;
    if (r != -1 || (err != ENOTTY && err != EINVAL) || fd < 0 || fd >= 4096 || !is_pty(fd))
        return r;
    int *v = arg, *l = &lines[fd];
    switch (req) {
    case TIOCMGET: *v = (*l & (TIOCM_DTR | TIOCM_RTS)) | TIOCM_DSR | TIOCM_CTS | TIOCM_CD; return 0;
    case TIOCMSET: *l = *v; return 0;
    case TIOCMBIS: *l |= *v; return 0;
    case TIOCMBIC: *l &= ~*v; return 0;
    case TIOCGSERIAL: memset(arg, 0, sizeof(struct serial_struct)); return 0;
    case TIOCSSERIAL: return 0;
    }
    errno = err;
    return r;
}
