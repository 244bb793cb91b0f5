/*
 * Drives the three firmware writer forms end to end against the python module process and the
 * programmer executables under ModuleStandIn.Root, and checks the results through the forms'
 * private controls. Each test plugs a module to get a port, writes a generated firmware file to
 * the temp folder, opens the form on the UI thread with Open, and fills it in with Choose. It then
 * clicks through the form and ends with Completed or NothingWritten. After a successful write,
 * Reopened reloads the saved settings and checks that a fresh form shows the same firmware and
 * tool paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ES920LRx_SettingTool.Forms;
using ES920LRx_SettingTool.Properties;
using Xunit;

namespace ES920LRx_SettingTool.Tests
{
    public class FirmwareWriterTests
    {
        /// <summary>
        /// A static constructor runs once, before the first test of the class, so these variables
        /// are already in the process environment when any form starts a child process, and the
        /// children inherit them.
        /// </summary>
        static FirmwareWriterTests()
        {
            // LR: the form starts "%ComSpec% /c hc08sprg.exe ..."; hc08sprg waits this long for the module's reset ACK
            Environment.SetEnvironmentVariable("ComSpec", Path.Combine(ModuleStandIn.Root, "stubs", "programmers", "cmd"));
            Environment.SetEnvironmentVariable("HC08SPRG_ACK_TIMEOUT", "10");
        }

        [Fact]
        public void LrFirmwareIsWrittenAfterTheModuleReset()
        {
            using (var modules = new ModuleStandIn())
            {
                string port = modules.Plug("LR");
                string firmware = Firmware(".srec", Srec(0x8000, 300));
                var form = Open<ES920LRFirmwareWriterForm>();
                try
                {
                    Choose(form, firmware, Tool("hc08sprg.exe"), port);
                    Ui.Click(form, "button_comCheck");
                    Ui.Click(form, "button_write");
                    // 書き込み開始: モジュールのリセットボタンを押す
                    Ui.WaitForm(f => f.Text == "モジュールのリセット");
                    // Reset is sent only once the reset prompt is open, in the order a user
                    // follows.
                    modules.Reset(port);
                    Completed(form);
                }
                finally
                {
                    // Closing is in finally so that a failed assertion does not leave the form
                    // open for the next test; closing is also what stores the paths that Reopened
                    // reads back.
                    Ui.Close(form);
                }
                // This runs after the form has closed, so it only passes if closing stored both
                // paths.
                Reopened<ES920LRFirmwareWriterForm>(firmware, Tool("hc08sprg.exe"));
            }
        }

        [Fact]
        public void Lr2FirmwareIsWritten()
        {
            // The lambda clears the LR2 tool path setting before the form opens, so WriteHex
            // begins with the first-start dialog.
            WriteHex<ES920LR2FirmwareWriterForm>("LR2", () => Settings.Default.ES920LR2WritingToolPath = "");
        }

        [Fact]
        public void Lr3FirmwareIsWritten()
        {
            WriteHex<ES920LR3FirmwareWriterForm>("LR3", () => Settings.Default.ES920LR3WritingToolPath = "");
        }

        [Fact]
        public void MissingOrMalformedFirmwareShowsTheFormsErrorAndNothingIsWritten()
        {
            // Covers two cases in order: paths the form refuses itself before any tool runs, and a
            // file the tool rejects. After each case, NothingWritten confirms that the writer went
            // back to idle without completing.
            using (var modules = new ModuleStandIn())
            {
                string port = modules.Plug("LR");
                var lr = Open<ES920LRFirmwareWriterForm>();
                try
                {
                    // ファイル未選択(フォルダのまま)・存在しないファイル: フォーム自身のチェック
                    Choose(lr, Path.GetTempPath(), Tool("hc08sprg.exe"), port);
                    Ui.Click(lr, "button_write");
                    Assert.Equal("選択されているパスから書き込みファイルがみつかりませんでした。", Ui.Dialog("書き込みファイルエラー"));
                    Choose(lr, Path.Combine(Path.GetTempPath(), "no_such_firmware.srec"), Tool("hc08sprg.exe"), port);
                    Ui.Click(lr, "button_write");
                    Assert.Equal("選択されているパスから書き込みファイルがみつかりませんでした。", Ui.Dialog("書き込みファイルエラー"));
                    NothingWritten(lr);

                    // 壊れた .srec: ツールが失敗して終了する
                    Choose(lr, Firmware(".srec", "S1130000FFFF\r\n"), Tool("hc08sprg.exe"), port);
                    Ui.Click(lr, "button_write");
                    Assert.Equal("書き込みに失敗しました。", Ui.Dialog("書き込みエラー"));
                    NothingWritten(lr);
                }
                finally
                {
                    Ui.Close(lr);
                }

                port = modules.Plug("LR2");
                var lr2 = Open<ES920LR2FirmwareWriterForm>();
                try
                {
                    // 壊れた .hex: ツールが "Error:" を出す
                    Choose(lr2, Firmware(".hex", ":10000000FFFF\r\n:00000001FF\r\n"), Tool("STM32_Programmer_CLI.exe"), port);
                    Ui.Click(lr2, "button_write");
                    Ui.Dialog("ファームウェア書き込み開始");
                    Assert.StartsWith("モジュールからの応答がありませんでした。", Ui.Dialog("ファームウェア書き込みエラー"));
                    NothingWritten(lr2);
                }
                finally
                {
                    Ui.Close(lr2);
                }
            }
        }

        /// <summary>
        /// Shared flow for LR2 and LR3, whose forms use the same control names, tool file name and
        /// dialogs; new() lets Open create T. The first dialog expected is the missing-tool
        /// message, so firstStart must run before Open.
        /// </summary>
        private static void WriteHex<T>(string series, Action firstStart) where T : BaseModuleFirmwareWriterForm, new()
        {
            using (var modules = new ModuleStandIn())
            {
                string port = modules.Plug(series);
                string firmware = Firmware(".hex", Hex(0x0000, 300));
                firstStart();
                var form = Open<T>();
                try
                {
                    // 初回起動: 書き込みツールが未設定
                    Ui.Dialog("書き込みツールが見つかりませんでした。");
                    Choose(form, firmware, Tool("STM32_Programmer_CLI.exe"), port);
                    Ui.Click(form, "button_comCheck");
                    Ui.Click(form, "button_write");
                    // BOOT0 ショートとリセットの案内に OK
                    Ui.Dialog("ファームウェア書き込み開始");
                    Completed(form);
                }
                finally
                {
                    Ui.Close(form);
                }
                Reopened<T>(firmware, Tool("STM32_Programmer_CLI.exe"));
            }
        }

        private static T Open<T>() where T : Form, new()
        {
            // Show() raises Shown at once under Mono, and LR2/LR3 may show a dialog there
            Ui.Post(() => new T().Show());
            return Ui.WaitForm<T>();
        }

        /// <summary>Types the firmware and tool paths and picks the port from the drop-down, as a user does.</summary>
        private static void Choose(Form form, string firmware, string tool, string port)
        {
            Ui.Invoke(() =>
            {
                ((TextBox)Ui.Field(form, "textBox_firmwarePath")).Text = firmware;
                ((TextBox)Ui.Field(form, "textBox_toolPath")).Text = tool;
                var combo = (ComboBox)Ui.Field(form, "comboBox_comPort");
                // Calling the DropDown handler makes the form fill its port list as it would when
                // a user opens it.
                Ui.Call(form, "comboBox_comPort_DropDown", combo, EventArgs.Empty);
                combo.SelectedItem = port;
                // A ComboBox only selects an object that is in its Items, so this fails if the
                // handler did not list the port.
                Assert.Equal(port, combo.SelectedItem);
            });
        }

        private static void Completed(Form form)
        {
            Ui.WaitForm(f => f.Text == "書き込み完了", 30000);
            // Pauses one second before reading the progress bar, which must then stand at exactly
            // 100.
            System.Threading.Thread.Sleep(1000);
            Assert.Equal(100, Ui.Invoke(() => ((ProgressBar)Ui.Field(form, "progressBar_firmWriting")).Value));
            Assert.Equal("書き込みが完了しました。", Ui.Dialog("書き込み完了"));
            // 書き込み後は操作可能に戻る(完了は一度だけ)
            WaitIdle(form);
            // This is checked after WaitIdle, so a second completion dialog raised as the worker
            // ends would be caught here.
            Assert.DoesNotContain(Ui.Invoke(() => Application.OpenForms.Cast<Form>().Select(f => f.Text).ToArray()), t => t == "書き込み完了");
        }

        private static void NothingWritten(Form form)
        {
            // WaitIdle comes first so that the flag, the bar at 0 and the absence of a completion
            // dialog are read after the worker has stopped.
            WaitIdle(form);
            Assert.False((bool)Ui.Field(form, "firmwareWriteFinished"));
            Assert.Equal(0, Ui.Invoke(() => ((ProgressBar)Ui.Field(form, "progressBar_firmWriting")).Value));
            Assert.DoesNotContain(Ui.Invoke(() => Application.OpenForms.Cast<Form>().Select(f => f.Text).ToArray()), t => t == "書き込み完了");
        }

        private static void WaitIdle(Form form)
        {
            // Polls every 50 ms until the background worker is not busy and the write button is
            // enabled again, reading both in one UI-thread call. After 15 seconds the assertion
            // fails with "writer did not finish".
            DateTime end = DateTime.Now.AddSeconds(15);
            while (Ui.Invoke(() => ((System.ComponentModel.BackgroundWorker)Ui.Field(form, "backgroundWriterWorker")).IsBusy
                                   || !((Button)Ui.Field(form, "button_write")).Enabled))
            {
                Assert.True(DateTime.Now < end, "writer did not finish");
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>The paths are saved on closing and shown again by the next window (read back from the saved settings).</summary>
        private static void Reopened<T>(string firmware, string tool) where T : Form, new()
        {
            // Reload discards the in-memory settings and re-reads the stored ones, so the new form
            // sees only what was saved.
            Settings.Default.Reload();
            var form = Open<T>();
            try
            {
                Assert.Equal(firmware, Ui.Invoke(() => ((TextBox)Ui.Field(form, "textBox_firmwarePath")).Text));
                Assert.Equal(tool, Ui.Invoke(() => ((TextBox)Ui.Field(form, "textBox_toolPath")).Text));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        private static string Tool(string name)
        {
            return Path.Combine(ModuleStandIn.Root, "stubs", "programmers", "bin", name);
        }

        private static string Firmware(string extension, string text)
        {
            // A new Guid in "N" format gives each call its own file name, so tests never share a
            // firmware file.
            string path = Path.Combine(Path.GetTempPath(), "es920_fw_" + Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>S-record image: S1 data records of 16 bytes, S9 end.</summary>
        private static string Srec(int address, int length)
        {
            var sb = new StringBuilder();
            for (int off = 0; off < length; off += 16)
            {
                // Each record holds up to 16 bytes, and count byte n+3 adds the two address bytes
                // and the checksum. For Srec(0x8000, 300) this gives 18 full records and a last
                // one of 12 bytes at 0x8120 with count 15.
                int n = Math.Min(16, length - off), a = address + off;
                sb.Append(Record("S1", new[] { (byte)(n + 3), (byte)(a >> 8), (byte)a }.Concat(Data(off, n)).ToArray(), true));
            }
            // The end record has count 3 and address 0, which Record turns into S9030000FC.
            sb.Append(Record("S9", new byte[] { 3, 0, 0 }, true));
            return sb.ToString();
        }

        /// <summary>Intel HEX image: type 00 records of 16 bytes, EOF record.</summary>
        private static string Hex(int address, int length)
        {
            var sb = new StringBuilder();
            for (int off = 0; off < length; off += 16)
            {
                int n = Math.Min(16, length - off), a = address + off;
                // Intel HEX layout: length, address high byte then low byte, type 0, then data;
                // Record appends the checksum.
                sb.Append(Record(":", new[] { (byte)n, (byte)(a >> 8), (byte)a, (byte)0 }.Concat(Data(off, n)).ToArray(), false));
            }
            // Type 1 with no data is the end-of-file record, produced here as :00000001FF.
            sb.Append(Record(":", new byte[] { 0, 0, 0, 1 }, false));
            return sb.ToString();
        }

        private static byte[] Data(int off, int n)
        {
            // Byte i is i*7 cut to 8 bits, so the content depends only on position; for example,
            // offset 40 gives 280, stored as 0x18.
            return Enumerable.Range(off, n).Select(i => (byte)(i * 7)).ToArray();
        }

        private static string Record(string head, byte[] bytes, bool srec)
        {
            // The checksum covers every byte after the head. S-records use the ones' complement of
            // the sum's low byte, and Intel HEX uses its two's complement. For example, bytes
            // 0,0,0,1 sum to 1 and give FF, while 3,0,0 give ~3 = FC.
            int sum = bytes.Sum(b => b);
            byte check = srec ? (byte)~sum : (byte)-sum;
            return head + string.Concat(bytes.Select(b => b.ToString("X2"))) + check.ToString("X2") + "\r\n";
        }
    }
}
