// Stand-in for FTDI's FTD2XX_NET.dll (managed wrapper of the ftd2xx driver; no FTDI chip or driver here).
// Only the members ES920LRx_SettingTool calls. The "attached FT232R devices" are the ES920LR and
// ES920LR2 modules of the module stand-in (stubs/module/es920_module.py), read from
// $ES920_STUB_DIR/devices (default /tmp/es920_stub; lines "<port> <series> <serial>").
// GetCOMPort gives the port path as SerialPort.GetPortNames() lists it (e.g. /dev/ttyUSB0).
// CBUS bit-bang (SetBitMode mode 0x20): CBUS2 (bit 2 of the low nibble) is the module's reset line;
// its falling edge (0xF4 then 0xF0) sends "reset <port>" to the stand-in's control FIFO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK, FT_INVALID_HANDLE, FT_DEVICE_NOT_FOUND, FT_IO_ERROR = 4, FT_INVALID_PARAMETER = 6
        }

        public enum FT_DEVICE
        {
            FT_DEVICE_232R = 5
        }

        public class FT_DEVICE_INFO_NODE
        {
            public FT_DEVICE Type;
            public string SerialNumber;
        }

        static readonly string Dir = Environment.GetEnvironmentVariable("ES920_STUB_DIR") ?? "/tmp/es920_stub";
        string[] dev;       // { port, series, serial } of the opened device, null if closed
        int cbus;           // last CBUS bit-bang value

        // FT232R modules (ES920LR/LR2) currently plugged into the module stand-in.
        static List<string[]> Devices()
        {
            var list = new List<string[]>();
            try
            {
                foreach (var line in File.ReadAllLines(Path.Combine(Dir, "devices")))
                {
                    var f = line.Split(' ');
                    if (f.Length == 3 && (f[1] == "LR" || f[1] == "LR2")) list.Add(f);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return list;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)Devices().Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            var d = Devices();
            if (devicelist == null || devicelist.Length < d.Count) return FT_STATUS.FT_INVALID_PARAMETER;
            for (int i = 0; i < d.Count; i++)
                devicelist[i] = new FT_DEVICE_INFO_NODE
                {
                    Type = FT_DEVICE.FT_DEVICE_232R, SerialNumber = d[i][2]
                };
            return FT_STATUS.FT_OK;
        }

        FT_STATUS Open(string[] d)
        {
            if (d == null) return FT_STATUS.FT_DEVICE_NOT_FOUND;
            dev = d;
            cbus = 0;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            return Open(Devices().Find(f => f[2] == serialnumber));
        }

        public FT_STATUS OpenByIndex(uint index)
        {
            var d = Devices();
            return Open(index < d.Count ? d[(int)index] : null);
        }

        public FT_STATUS GetCOMPort(out string ComPortName)
        {
            ComPortName = dev == null ? string.Empty : dev[0];
            return dev == null ? FT_STATUS.FT_INVALID_HANDLE : FT_STATUS.FT_OK;
        }

        public FT_STATUS SetBitMode(byte ucMask, byte ucBitMode)
        {
            if (dev == null) return FT_STATUS.FT_INVALID_HANDLE;
            if (ucBitMode != 0x20) { cbus = 0; return FT_STATUS.FT_OK; }
            bool wasHigh = (cbus & 0x44) == 0x44;        // CBUS2 output (bit 6) and high (bit 2)
            cbus = ucMask;
            return wasHigh && (ucMask & 0x44) != 0x44 && !Control("reset " + dev[0]) ? FT_STATUS.FT_IO_ERROR : FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            if (dev == null) return FT_STATUS.FT_INVALID_HANDLE;
            dev = null;
            return FT_STATUS.FT_OK;
        }

        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] static extern int close(int fd);

        // Non-blocking write to the stand-in's control FIFO (fails at once if no stand-in is reading).
        static bool Control(string cmd)
        {
            int fd = open(Path.Combine(Dir, "control"), 0x1 | 0x800);   // O_WRONLY | O_NONBLOCK (Linux)
            if (fd < 0) return false;
            var b = System.Text.Encoding.ASCII.GetBytes(cmd + "\n");
            bool ok = (long)write(fd, b, (IntPtr)b.Length) == b.Length;
            close(fd);
            return ok;
        }
    }
}
