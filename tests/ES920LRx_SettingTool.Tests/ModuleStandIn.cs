/*
 * Runs stubs/module/es920_module.py under python3 as a child process and talks to it line by line
 * over its standard input and output. Plug asks for a module and reads back its port, Reset sends
 * a reset for a port, and Dispose sends quit. Each instance has its own process, while Root is
 * found once per test run.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ES920LRx_SettingTool.Tests
{
    /// <summary>
    /// Starts the module stand-in (stubs/module/es920_module.py) for a test and drives its control lines.
    /// </summary>
    public sealed class ModuleStandIn : IDisposable
    {
        public static readonly string Root = FindRoot();
        private readonly Process process;

        public ModuleStandIn()
        {
            // Both this process and the child get ES920_STUB_DIR keyed by this test process id, so
            // forms and tools started later from the tests inherit the same folder as the script.
            string dir = Path.Combine(Path.GetTempPath(), "es920_test_" + Process.GetCurrentProcess().Id);
            Environment.SetEnvironmentVariable("ES920_STUB_DIR", dir);
            var info = new ProcessStartInfo("python3", "-u \"" + Path.Combine(Root, "stubs", "module", "es920_module.py") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables["ES920_STUB_DIR"] = dir;
            this.process = Process.Start(info);
        }

        /// <summary>Plugs a new module of the series (LR, LR2, LR3); returns its port.</summary>
        public string Plug(string series)
        {
            this.process.StandardInput.WriteLine("plug " + series);
            // Plug expects exactly one reply line; null from closed output, or any line not
            // starting with /dev/, becomes an exception naming the reply.
            string port = this.process.StandardOutput.ReadLine();
            if (port == null || !port.StartsWith("/dev/")) throw new InvalidOperationException("plug failed: " + port);
            return port;
        }

        public void Reset(string port)
        {
            Send("reset " + port);
        }

        private void Send(string line)
        {
            this.process.StandardInput.WriteLine(line);
            this.process.StandardInput.Flush();
            // Send flushes and then pauses 100 ms so the script can act on the line before the
            // test goes on.
            System.Threading.Thread.Sleep(100);
        }

        public void Dispose()
        {
            try
            {
                this.process.StandardInput.WriteLine("quit");
                // The script gets five seconds to exit after quit before it is killed; an
                // InvalidOperationException from these calls is ignored.
                if (!this.process.WaitForExit(5000)) this.process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "module", "es920_module.py")))
            {
                // TrimEnd('/') makes GetDirectoryName step up one level even when the path ends
                // with a slash, as BaseDirectory usually does.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return dir;
        }
    }
}
