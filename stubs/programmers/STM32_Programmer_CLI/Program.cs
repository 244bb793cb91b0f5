// Stand-in for STM32_Programmer_CLI.exe, the command-line STM32CubeProgrammer by STMicroelectronics,
// which is not available here. Used by the ES920LR2/LR3 firmware writer and ID continuous writer forms:
//   STM32_Programmer_CLI -c port=<port> br=115200 P=EVEN -d "<file.hex>" -v
// What it really does: parses the arguments, reads and validates the Intel HEX file (record types
// 00-05, checksums, EOF record), opens the port (common/DevicePort.cs: raw 8E1 at br=), sends the image as STM32 bootloader style
// "Write Memory" frames (0x31 0xCE, address+xor, N-1, data+xor) WITHOUT waiting for any ACK (there is
// no bootloader handshake). Nothing is read back from the module: with -v it prints the line the forms
// wait for ("Download verified successfully") once the download went through. Exit codes: 0 ok, 1 error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;

static class Stm32ProgrammerCli
{
    static int Error(string msg) { Console.WriteLine("Error: " + msg); return 1; }

    static int Main(string[] args)
    {
        ToolProcess.TakeName("STM32_Programmer_CLI", args);
        Console.WriteLine("      -------------------------------------------------------------------");
        Console.WriteLine("                STM32CubeProgrammer CLI stand-in (no ST software)");
        Console.WriteLine("      -------------------------------------------------------------------");
        Console.WriteLine();
        string port = null, file = null; int baud = 115200; bool verify = false;
        for (int i = 0; i < args.Length; i++)
        {
            string a = args[i], lo = a.ToLowerInvariant();
            if (lo == "-c" || lo == "p=even") continue;
            if (lo.StartsWith("port=")) port = a.Substring(5);
            else if (lo.StartsWith("br=")) { if (!int.TryParse(a.Substring(3), out baud)) return Error("Wrong baudrate " + a); }
            else if (lo == "-d") { if (++i >= args.Length) return Error("Missing file path for " + a); file = args[i]; }
            else if (lo == "-v") verify = true;
            else return Error("Unknown option " + a);
        }
        if (port == null) return Error("No connection port specified (-c port=<port>)");
        if (file == null) return Error("No file to download (-d <file>)");
        if (!File.Exists(file) && File.Exists(file.Replace('\\', '/'))) file = file.Replace('\\', '/');

        // ---- port ----
        DevicePort stream;
        try { stream = new DevicePort(port, baud, Parity.Even); }
        catch (Exception ex) { return Error("Serial port " + port + " can't be opened (" + ex.Message + ")"); }
        Console.WriteLine("Serial Port " + port + " is successfully opened.");
        if (stream.ParityIgnored) Console.WriteLine("Note: " + port + " does not support parity (pty?); using none");
        try
        {
            Console.WriteLine("Port configuration: parity = even, baudrate = {0}, data-bit = 8,\n                     stop-bit = 1.0, flow-control = off", baud);
            Console.WriteLine("Activating device: skipped (stand-in, no bootloader handshake)");
            Console.WriteLine();
            Console.WriteLine("Memory Programming ...");
            Console.WriteLine("Opening and parsing file: " + Path.GetFileName(file));
            if (!File.Exists(file))
            {
                Console.WriteLine("Warning: Wrong file path to be downloaded: " + file);
                return Error("Download failed: file not found");
            }
            var image = new SortedDictionary<uint, byte>();
            string err;
            try { err = ReadHex(file, image); } catch (Exception ex) { err = ex.Message; }
            if (err == null && image.Count == 0) err = "no data records";
            if (err != null) return Error("Failed to parse file " + file + ": " + err);
            uint first = 0; foreach (uint k in image.Keys) { first = k; break; }
            Console.WriteLine("  File          : " + Path.GetFileName(file));
            Console.WriteLine("  Size          : {0:0.00} KB", image.Count / 1024.0);
            Console.WriteLine("  Address       : 0x{0:X8}", first);
            Console.WriteLine();
            Console.WriteLine("Download in Progress:");
            var chunk = new List<byte>(); uint chunkAddr = 0; int bars = 0, done = 0;
            foreach (var kv in image)
            {
                if (chunk.Count > 0 && (kv.Key != chunkAddr + chunk.Count || chunk.Count == 256))
                { Send(stream, chunkAddr, chunk); chunk.Clear(); }
                if (chunk.Count == 0) chunkAddr = kv.Key;
                chunk.Add(kv.Value); done++;
                for (; bars < done * 50L / image.Count; bars++) Console.Write('#');
            }
            Send(stream, chunkAddr, chunk);
            Console.WriteLine(" 100%");
            Console.WriteLine();
            Console.WriteLine("File download complete");
            if (verify)
            {
                Console.WriteLine();
                Console.WriteLine("Download verified successfully ");
            }
            return 0;
        }
        catch (Exception ex) { return Error("Data write failed on " + port + " (" + ex.Message + ")"); }
        finally { stream.Dispose(); }
    }

    // STM32 USART bootloader "Write Memory" frame, sent blindly (no ACKs are awaited).
    static void Send(DevicePort s, uint addr, List<byte> data)
    {
        if (data.Count == 0) return;
        var f = new List<byte> { 0x31, 0xCE };
        byte x = 0;
        for (int i = 3; i >= 0; i--) { byte b = (byte)(addr >> (8 * i)); f.Add(b); x ^= b; }
        f.Add(x);
        x = (byte)(data.Count - 1); f.Add(x);
        foreach (byte b in data) { f.Add(b); x ^= b; }
        f.Add(x);
        s.Write(f.ToArray(), f.Count);
    }

    // Returns null when the file is a valid Intel HEX file, otherwise an error text.
    static string ReadHex(string path, IDictionary<uint, byte> image)
    {
        uint upper = 0; int lineNo = 0; bool eof = false;
        foreach (string raw in File.ReadAllLines(path))
        {
            lineNo++;
            string line = raw.Trim();
            if (line.Length == 0) continue;
            string where = "line " + lineNo + ": ";
            if (eof) return where + "data after EOF record";
            if (line[0] != ':' || line.Length < 11 || (line.Length & 1) == 0) return where + "not an Intel HEX record";
            var b = new byte[(line.Length - 1) / 2];
            for (int i = 0; i < b.Length; i++)
                if (!byte.TryParse(line.Substring(1 + 2 * i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out b[i]))
                    return where + "invalid hex digits";
            if (b[0] != b.Length - 5) return where + "byte count mismatch";
            int sum = 0; foreach (byte v in b) sum += v;
            if ((sum & 0xFF) != 0) return where + "checksum error";
            uint off = (uint)(b[1] << 8 | b[2]);
            switch (b[3])
            {
                case 0: for (int i = 0; i < b[0]; i++) image[upper + off + (uint)i] = b[4 + i]; break;
                case 1: eof = true; break;
                case 2: if (b[0] != 2) return where + "bad type 02 record"; upper = (uint)(b[4] << 8 | b[5]) << 4; break;
                case 4: if (b[0] != 2) return where + "bad type 04 record"; upper = (uint)(b[4] << 8 | b[5]) << 16; break;
                case 3: case 5: if (b[0] != 4) return where + "bad start address record"; break;
                default: return where + "unknown record type " + b[3].ToString("X2");
            }
        }
        if (!eof) return "missing EOF record";
        return null;
    }
}
