// Shared by the programmer stand-ins (hc08sprg, STM32_Programmer_CLI): opens the port device.
// On Linux/Mono it uses libc directly (Mono's SerialPort refuses ptys: "Inappropriate ioctl"):
// open(O_RDWR|O_NOCTTY|O_NONBLOCK), then the tty is set raw, with the baud rate and parity.
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;

sealed class DevicePort : IDisposable
{
    [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
    [DllImport("libc")] static extern int close(int fd);
    [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr n);
    [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr n);
    [DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, uint n, int timeout);
    [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
    [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int act, byte[] termios);
    [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
    [DllImport("libc")] static extern int cfsetspeed(byte[] termios, uint speed);
    [DllImport("libc")] static extern IntPtr strerror(int err);
    [StructLayout(LayoutKind.Sequential)] struct PollFd { public int fd; public short events, revents; }

    int fd = -1; int baud; long wireBytes;
    readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

    static string Err() { return Marshal.PtrToStringAnsi(strerror(Marshal.GetLastWin32Error())); }

    public DevicePort(string path, int baud, Parity parity)
    {
        this.baud = baud;
        fd = open(path, 2 | 0x100 | 0x800);   // O_RDWR | O_NOCTTY | O_NONBLOCK (Linux)
        if (fd < 0) throw new Exception(Err());
        var t = new byte[64];                  // struct termios (60 bytes on Linux glibc)
        if (tcgetattr(fd, t) != 0) { string e = Err(); close(fd); throw new Exception(e); }
        cfmakeraw(t);
        uint speed;
        switch (baud)
        {
            case 9600: speed = 13; break; case 19200: speed = 14; break; case 38400: speed = 15; break;
            case 57600: speed = 0x1001; break; case 115200: speed = 0x1002; break; case 230400: speed = 0x1003; break;
            default: close(fd); throw new Exception("unsupported baud rate " + baud);
        }
        cfsetspeed(t, speed);
        uint cflag = BitConverter.ToUInt32(t, 8) | 0x80 | 0x800;          // CREAD | CLOCAL
        cflag &= ~(0x100u | 0x200u);                                       // PARENB, PARODD off
        if (parity == Parity.Even) cflag |= 0x100; else if (parity == Parity.Odd) cflag |= 0x300;
        BitConverter.GetBytes(cflag).CopyTo(t, 8);
        if (tcsetattr(fd, 0, t) != 0 && parity != Parity.None && Marshal.GetLastWin32Error() == 22)
        {   // EINVAL: Linux ptys (test setups) reject PARENB -> continue without parity
            BitConverter.GetBytes(cflag & ~0x300u).CopyTo(t, 8);
            ParityIgnored = true;
        }
        else return;
        if (tcsetattr(fd, 0, t) != 0) { string e = Err(); close(fd); throw new Exception(e); }
    }

    /// <summary>True when the device (e.g. a pty) refused the requested parity.</summary>
    public bool ParityIgnored { get; private set; }

    /// <summary>Returns the next byte, or -1 when nothing arrives within timeoutMs.</summary>
    public int ReadByte(int timeoutMs)
    {
        var p = new[] { new PollFd { fd = fd, events = 1 } };             // POLLIN
        var b = new byte[1];
        DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        if (poll(p, 1, timeoutMs) > 0 && (p[0].revents & 1) != 0 && (long)read(fd, b, (IntPtr)1) == 1) return b[0];
        TimeSpan rest = end - DateTime.UtcNow;                             // EOF/HUP: don't spin
        if (rest > TimeSpan.Zero) System.Threading.Thread.Sleep(rest);
        return -1;
    }

    public void Write(byte[] buf, int count)
    {
        int off = 0;
        while (off < count)
        {
            var p = new[] { new PollFd { fd = fd, events = 4 } };         // POLLOUT
            if (poll(p, 1, 2000) <= 0) throw new TimeoutException("write timeout (nobody reading the port?)");
            var chunk = new byte[count - off];
            Array.Copy(buf, off, chunk, 0, chunk.Length);
            long n = (long)write(fd, chunk, (IntPtr)chunk.Length);
            if (n < 0) { int e = Marshal.GetLastWin32Error(); if (e != 11) throw new Exception(Err()); } // EAGAIN
            else off += (int)n;
        }
        Pace(count);
    }

    /// <summary>Keeps the pace of a real UART (10 bits per byte at the baud rate), also for ptys,
    /// so progress output is spread over time as with real hardware.</summary>
    void Pace(int bytes)
    {
        wireBytes += bytes;
        long due = wireBytes * 10000 / baud - clock.ElapsedMilliseconds;
        if (due > 0) System.Threading.Thread.Sleep((int)due);
    }

    public void Dispose()
    {
        if (fd >= 0) close(fd);
        fd = -1;
    }
}
