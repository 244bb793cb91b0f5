// Shared by the programmer stand-ins (hc08sprg, STM32_Programmer_CLI): gives the tool's process the tool's name.
// The forms find a running tool by name to kill it on cancel or close (Process.GetProcessesByName("hc08sprg")).
// Under Mono a .NET program's process is named after the runtime ("mono-sgen"), so the stand-in runs itself
// as a child under a copy of the runtime that bears the tool's name ($TMPDIR/es920_tools/<name>), sharing
// its output, and ends with the child's exit code (killed by the form, the child ends this one too).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

static class ToolProcess
{
    [DllImport("libc", SetLastError = true)] static extern int chmod(string path, uint mode);

    public static void TakeName(string name, string[] args)
    {
        if (Environment.OSVersion.Platform != PlatformID.Unix || Environment.GetEnvironmentVariable("ES920_TOOL_NAMED") != null) return;
        string host = Path.Combine(Path.GetTempPath(), "es920_tools", name);
        if (!File.Exists(host))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(host));
            string tmp = host + "." + Process.GetCurrentProcess().Id;
            File.Copy("/proc/self/exe", tmp, true);
            chmod(tmp, 0x1ED);   // 0755
            File.Move(tmp, host);
        }
        var start = new ProcessStartInfo(host, string.Join(" ", new[] { Assembly.GetEntryAssembly().Location }.Concat(args).Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")));
        start.UseShellExecute = false;
        start.EnvironmentVariables["ES920_TOOL_NAMED"] = "1";
        using (Process tool = Process.Start(start))
        {
            tool.WaitForExit();
            Environment.Exit(tool.ExitCode);
        }
    }
}
