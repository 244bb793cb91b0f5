// Stand-in for hc08sprg.exe, the AN2295 "developer's serial bootloader" programmer for
// HC(S)08/ColdFire/Kinetis by P&E / Freescale (now NXP); the real tool is not available here.
// Used by ES920LRFirmwareWriterForm (via "%ComSpec% /c hc08sprg.exe <port>!d* 115200 "<file>"")
// and ES920LRIdContinusWriterForm (launched directly).
//
// What it really does: parses and validates the S-record file (S0-S9, hex, byte count, checksum),
// opens the serial port (text before '!'), waits for the module's reset ACK byte 0xFC with a
// per-second countdown, then sends the image as simple frames 'W' addr(4, BE) len(1) data and
// prints the progress lines the forms parse. There is NO real AN2295 protocol (no replies checked).
//   HC08SPRG_ACK_TIMEOUT=<s>  reset-ACK wait in seconds (default 20)
// Exit codes: 0 ok, 1 usage, 2 file error, 3 port error, 4 ACK timeout, 5 write error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;

static class Hc08sprg
{
    static int Fail(int code, string msg)
    {
        Console.WriteLine("Error: " + msg);
        Console.WriteLine("Program memory failed.");
        return code;
    }

    static int Main(string[] args)
    {
        ToolProcess.TakeName("hc08sprg", args);
        Console.WriteLine("hc08sprg stand-in - serial bootloader programmer for HC(S)08/ColdFire/Kinetis");
        if (args.Length < 3)
        {
            Console.WriteLine("usage: hc08sprg <port>[!][d][*] <speed> <file.s19|.srec>");
            return 1;
        }
        string portArg = args[0], file = args[2];
        string port = portArg.Split('!')[0];
        int speed;
        if (!int.TryParse(args[1], out speed) || speed <= 0) return Fail(1, "invalid speed '" + args[1] + "'");
        if (!File.Exists(file) && File.Exists(file.Replace('\\', '/'))) file = file.Replace('\\', '/');

        // ---- S-record file ----
        var image = new SortedDictionary<uint, byte>();
        try
        {
            string err = ReadSrec(file, image);
            if (err != null) return Fail(2, "S-record file '" + file + "': " + err);
        }
        catch (Exception ex) { return Fail(2, "can't read file '" + file + "': " + ex.Message); }
        if (image.Count == 0) return Fail(2, "S-record file '" + file + "' contains no data records");

        // contiguous blocks
        var blocks = new List<KeyValuePair<uint, List<byte>>>();
        uint first = 0, last = 0; bool any = false;
        foreach (var kv in image)
        {
            if (!any || kv.Key != last + 1) blocks.Add(new KeyValuePair<uint, List<byte>>(kv.Key, new List<byte>()));
            blocks[blocks.Count - 1].Value.Add(kv.Value);
            if (!any) first = kv.Key;
            last = kv.Key; any = true;
        }

        // ---- serial port ----
        DevicePort sp;
        try { sp = new DevicePort(port, speed, Parity.None); }
        catch (Exception ex) { return Fail(3, "can't open port " + port + " (" + ex.Message + ")"); }

        try
        {
            Console.WriteLine("Source address range: 0x{0:X6}-0x{1:X6} ({2} bytes in {3} block(s))", first, last, image.Count, blocks.Count);

            // ---- wait for the reset ACK (0xFC) ----
            int timeout = 20, t;
            string env = Environment.GetEnvironmentVariable("HC08SPRG_ACK_TIMEOUT");
            if (!string.IsNullOrEmpty(env) && int.TryParse(env, out t) && t > 0) timeout = t;
            while (sp.ReadByte(0) >= 0) { }                       // discard stale input
            bool acked = false;
            DateTime end = DateTime.UtcNow.AddSeconds(timeout);
            int shown = -1;
            while (!acked)
            {
                int left = (int)Math.Ceiling((end - DateTime.UtcNow).TotalSeconds);
                if (left < 0) left = 0;
                if (left != shown)
                {
                    Console.WriteLine("Waiting for HC(S)08/ColdFire/Kinetis reset ACK (timeout: {0}s)...", left);
                    shown = left;
                }
                if (left == 0) break;
                if (sp.ReadByte(200) == 0xFC) acked = true;
            }
            if (!acked)
            {
                Console.WriteLine("Program memory failed.");
                Console.WriteLine("Error: no reset ACK (0xFC) received from " + port);
                return 4;
            }
            Console.WriteLine("Reset ACK received 0xfc (good)");

            // ---- program ----
            int total = image.Count, done = 0, lastTen = -1;
            for (int b = 0; b < blocks.Count; b++)
            {
                uint addr = blocks[b].Key; List<byte> data = blocks[b].Value;
                for (int off = 0; off < data.Count; off += 64)
                {
                    int n = Math.Min(64, data.Count - off);
                    uint a = addr + (uint)off;
                    var frame = new byte[6 + n];
                    frame[0] = (byte)'W';
                    frame[1] = (byte)(a >> 24); frame[2] = (byte)(a >> 16); frame[3] = (byte)(a >> 8); frame[4] = (byte)a;
                    frame[5] = (byte)n;
                    data.CopyTo(off, frame, 6, n);
                    sp.Write(frame, frame.Length);
                    done += n;
                    int pct = (int)(done * 100L / total) / 10 * 10;
                    // 100% is reported only once, by "Memory programmed" (the forms treat every 100% as completion)
                    if (pct != lastTen && pct < 100)
                    {
                        Console.WriteLine("Memory programming block {0}: W {1}%", b, pct);
                        lastTen = pct;
                    }
                }
            }
            Console.WriteLine("Memory programmed: 100%");
            return 0;
        }
        catch (Exception ex) { return Fail(5, "writing to " + port + " failed (" + ex.Message + ")"); }
        finally { sp.Dispose(); }
    }

    // Returns null when the file is a valid S-record file, otherwise an error text.
    static string ReadSrec(string path, IDictionary<uint, byte> image)
    {
        int lineNo = 0, dataRecs = 0; bool term = false;
        foreach (string raw in File.ReadAllLines(path))
        {
            lineNo++;
            string line = raw.Trim();
            if (line.Length == 0) continue;
            string where = "line " + lineNo + ": ";
            if (term) return where + "data after termination record";
            if (line.Length < 4 || line[0] != 'S' || line[1] < '0' || line[1] > '9' || line[1] == '4')
                return where + "not an S0-S9 record";
            if ((line.Length & 1) != 0) return where + "odd number of hex digits";
            var bytes = new byte[(line.Length - 2) / 2];
            for (int i = 0; i < bytes.Length; i++)
                if (!byte.TryParse(line.Substring(2 + 2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out bytes[i]))
                    return where + "invalid hex digits";
            if (bytes[0] != bytes.Length - 1) return where + "byte count mismatch";
            int sum = 0;
            for (int i = 0; i < bytes.Length; i++) sum += bytes[i];
            if ((sum & 0xFF) != 0xFF) return where + "checksum error";
            char type = line[1];
            int alen = type == '2' || type == '6' || type == '8' ? 3 : type == '3' || type == '7' ? 4 : 2;
            if (bytes[0] < alen + 1) return where + "record too short";
            uint addr = 0;
            for (int i = 0; i < alen; i++) addr = (addr << 8) | bytes[1 + i];
            if (type >= '1' && type <= '3')
            {
                for (int i = 1 + alen; i < bytes.Length - 1; i++) image[addr++] = bytes[i];
                dataRecs++;
            }
            else if (type == '5' || type == '6') { if (addr != dataRecs) return where + "record count " + addr + " != " + dataRecs; }
            else if (type >= '7') term = true;
        }
        if (lineNo == 0) return "empty file";
        return null;
    }
}
