/*
 * Tests the parameter editors of the three module series in two ways. The UI tests open a series'
 * continuous writer form and open its editor from there. They then either round-trip values
 * through a CSV file picked in the file dialog, or read values from a module first configured over
 * its serial port. The CSV tests call each series' ImportCsv on a known-good line with chosen
 * cells replaced, and compare the error message, or null when the file is accepted. All files go
 * under one temp folder per test process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Forms;
using Xunit;

namespace ES920LRx_SettingTool.Tests
{
    public class ParameterEditorTests
    {
        /// <summary>
        /// RoundTrip deletes its own file before use and Import numbers its files, so nothing read
        /// here is left over from an earlier run in the same process.
        /// </summary>
        private static readonly string Dir = Path.Combine(Path.GetTempPath(), "es920_param_test_" + System.Diagnostics.Process.GetCurrentProcess().Id);

        // 新規ファイル作成で開き、値を変えて保存し、既存ファイル編集で開き直すと同じ値が出る(送信データの , と " も)。他シリーズのファイルは読まない
        [Fact]
        public void Es920lrEditorSavesANewFileAndOpensItAgainForEditing()
        {
            // Each editor is fed the line of a different series, so the refusal checked at the end
            // is always a series mismatch.
            RoundTrip(typeof(ES920LRIdContinusWriterForm), typeof(ES920LRFirmSetting), "(中心周波数:921.4MHz)", Lr2CsvLine);
        }

        [Fact]
        public void Es920lr2EditorSavesANewFileAndOpensItAgainForEditing()
        {
            RoundTrip(typeof(ES920LR2IdContinusWriterForm), typeof(ES920LR2FirmSetting), "(中心周波数:921.4MHz)", Lr3CsvLine);
        }

        [Fact]
        public void Es920lr3EditorSavesANewFileAndOpensItAgainForEditing()
        {
            RoundTrip(typeof(ES920LR3IdContinusWriterForm), typeof(ES920LR3FirmSetting), "(中心周波数:921.4MHz)", LrCsvLine);
        }

        private static void RoundTrip(Type writerType, Type editorType, string frequency, string otherSeriesLine)
        {
            Directory.CreateDirectory(Dir);
            // The file name comes from the editor type, so the three round trips write separate
            // files.
            string path = Path.Combine(Dir, editorType.Name + ".csv");
            File.Delete(path);
            Form writer = OpenWriter(writerType);
            try
            {
                Ui.Click(writer, "button_newParamSetting");
                Form editor = Ui.WaitForm(f => f.GetType() == editorType);
                // A fresh editor shows the default label and channel 1 before anything is changed.
                Assert.Equal("初期値", Text(editor, "label_version"));
                Assert.Equal(1m, Ui.Invoke(() => ((NumericUpDown)Ui.Field(editor, "numericUpDown_ch")).Value));
                Ui.Invoke(() =>
                {
                    ((NumericUpDown)Ui.Field(editor, "numericUpDown_ch")).Value = 5;
                    ((TextBox)Ui.Field(editor, "idTextBox_panId")).Text = "1234";
                    ((TextBox)Ui.Field(editor, "idTextBox_ownId")).Text = "00AB";
                    ((TextBox)Ui.Field(editor, "textBox_sendData")).Text = "A,\"B\"";
                });
                Assert.Equal(frequency, Text(editor, "label_chRange"));
                // KEY生成は詳細パネルにある
                Ui.Invoke(() => ((CheckBox)Ui.Field(editor, "checkBox_detailParam")).Checked = true);
                Assert.Equal("<<詳細", Text(editor, "checkBox_detailParam"));
                Assert.True(Ui.Invoke(() => ((Control)Ui.Field(editor, "groupBox_detailParam")).Visible));
                Ui.Click(editor, "button_generateAesKey");
                // The key is polled for with WaitText rather than read once, and must then be
                // exactly 32 hex digits.
                string key = WaitText(editor, "aesKeyTextBox", k => k != new string('0', 32));
                Assert.Matches("^[0-9A-Fa-f]{32}$", key);

                Ui.Click(editor, "button_saveToFile");
                FileDialog(path);
                // The version label switching to the file name is the sign that the save has
                // finished.
                WaitText(editor, "label_version", v => v == Path.GetFileName(path));
                Ui.Close(editor);
                Ui.WaitForm(f => f == writer);
                Assert.Equal(path, Text(writer, "textBox_parameterPath"));

                // 既存ファイル編集: 保存した値が出る
                Ui.Click(writer, "button_paramSetting");
                editor = Ui.WaitForm(f => f.GetType() == editorType);
                Assert.Equal(Path.GetFileName(path), Text(editor, "label_version"));
                Assert.Equal(5m, Ui.Invoke(() => ((NumericUpDown)Ui.Field(editor, "numericUpDown_ch")).Value));
                Assert.Equal("1234", Text(editor, "idTextBox_panId"));
                Assert.Equal("00AB", Text(editor, "idTextBox_ownId"));
                Assert.Equal(key, Text(editor, "aesKeyTextBox"));
                // The send data holds a comma and quotes, so this shows that saving and loading
                // keep both intact.
                Assert.Equal("A,\"B\"", Text(editor, "textBox_sendData"));
                // With nothing changed since loading, the save button stays disabled.
                Assert.False(Ui.Invoke(() => ((Button)Ui.Field(editor, "button_saveToFile")).Enabled));

                // 別ファイルから読出: 他シリーズのファイルはエラーになり、値はそのまま
                string other = Path.Combine(Dir, "other.csv");
                File.WriteAllText(other, "header\r\n" + otherSeriesLine);
                Ui.Click(editor, "button_fileOpen");
                FileDialog(other);
                // Loading another series' file raises the tool's error dialog, and the label and
                // values show that the editor kept its current data.
                Assert.Equal("ツールが異常を検出しました。", FatalDialog());
                Assert.Equal(Path.GetFileName(path), Text(editor, "label_version"));
                Assert.Equal("1234", Text(editor, "idTextBox_panId"));
                Ui.Close(editor);
                Ui.WaitForm(f => f == writer);
                Assert.Equal(path, Text(writer, "textBox_parameterPath"));
            }
            finally
            {
                // Closes any editor still open after a failed step, then the writer, so that later
                // tests start without stray forms.
                foreach (Form open in Ui.Invoke(() => Application.OpenForms.Cast<Form>().Where(f => f.GetType() == editorType).ToArray())) Ui.Close(open);
                Ui.Close(writer);
            }
        }

        // モジュールから読出: スタンドインのモジュールに保存した値とバージョンが出る
        [Fact]
        public void EachEditorShowsTheParametersAndVersionReadFromAModule()
        {
            // All three modules live in the same ModuleStandIn process; each is configured, reset
            // and then read through its own editor.
            using (var modules = new ModuleStandIn())
            {
                string lr = modules.Plug("LR");
                Configure(new SerialPort_ES920LR(lr), "node 1", "bw 5", "sf 9", "channel 6", "panid 1234", "ownid 00AB", "power 10");
                modules.Reset(lr);
                // The expected version and the texts below are how each editor shows the values
                // Configure stored; for example, LR "bw 5" with "sf 9" appears as 250kHz and
                // 3516bps.
                Form editor = ReadFromModule(typeof(ES920LRIdContinusWriterForm), typeof(ES920LRFirmSetting), lr, "Ver 1.00");
                Assert.Equal("Coordinator(親機)", Ui.Invoke(() => ((ComboBox)Ui.Field(editor, "comboBox_node")).SelectedItem));
                Assert.Equal("250kHz", Ui.Invoke(() => ((ComboBox)Ui.Field(editor, "comboBox_bw")).SelectedItem));
                Assert.Equal("3516bps", Text(editor, "comboBox_dataRate"));
                Assert.Equal(10m, Ui.Invoke(() => ((NumericUpDown)Ui.Field(editor, "numericUpDown_outputPow")).Value));
                CloseEditorAndWriter(editor, "6", "1234", "00AB");

                string lr2 = modules.Plug("LR2");
                Configure(new SerialPort_ES920LR2(lr2), "protocol 2", "node 3", "bw 4", "sf 7", "channel 7", "panid 2345", "ownid 0BCD", "hopcount 2");
                modules.Reset(lr2);
                editor = ReadFromModule(typeof(ES920LR2IdContinusWriterForm), typeof(ES920LR2FirmSetting), lr2, "Ver 1.10");
                Assert.Equal("PrivateLoRa(中継対応)", Ui.Invoke(() => ((ComboBox)Ui.Field(editor, "comboBox_protocol")).SelectedItem));
                Assert.Equal("Router(中継機)", Ui.Invoke(() => ((ComboBox)Ui.Field(editor, "comboBox_node")).SelectedItem));
                Assert.Equal(2m, Ui.Invoke(() => ((NumericUpDown)Ui.Field(editor, "numericUpDown_hopCount")).Value));
                CloseEditorAndWriter(editor, "7", "2345", "0BCD");

                string lr3 = modules.Plug("LR3");
                Configure(new SerialPort_ES920LR3(lr3), "protocol 3", "rate 2", "node 1", "channel 8", "panid 3456", "ownid 0CDE");
                modules.Reset(lr3);
                editor = ReadFromModule(typeof(ES920LR3IdContinusWriterForm), typeof(ES920LR3FirmSetting), lr3, "Ver 1.20");
                Assert.Equal("FSK", Ui.Invoke(() => ((ComboBox)Ui.Field(editor, "comboBox_protocol")).SelectedItem));
                Assert.Equal("100kbps", Ui.Invoke(() => ((ComboBox)Ui.Field(editor, "comboBox_dataRate")).SelectedItem));
                Assert.Equal("(中心周波数:923.5MHz)", Text(editor, "label_chRange"));
                CloseEditorAndWriter(editor, "8", "3456", "0CDE");
            }
        }

        // プロセッサモードで設定して保存する
        private static void Configure(dynamic port, params string[] commands)
        {
            // The parameter is dynamic so that one helper drives SerialPort_ES920LR, LR2 and LR3
            // alike; the using block disposes the port before the editor opens the same port.
            using (port)
            {
                port.Open();
                port.EnterProcessorConfigurationMode();
                // save is appended after the given commands, and each line must be answered with
                // OK before the next one is sent.
                foreach (string command in commands.Concat(new[] { "save" }))
                {
                    port.WriteLine(command);
                    port.ReadTo("OK");
                }
            }
        }

        private static Form ReadFromModule(Type writerType, Type editorType, string port, string version)
        {
            Form writer = OpenWriter(writerType);
            Ui.Invoke(() =>
            {
                var combo = (ComboBox)Ui.Field(writer, "comboBox_comPort");
                // The port may be missing from the writer's list, so it is added.
                // SelectionChangeCommitted is raised by hand because WinForms raises it only for
                // user changes, not for setting SelectedItem in code.
                if (!combo.Items.Contains(port)) combo.Items.Add(port);
                combo.SelectedItem = port;
                Ui.Call(writer, "comboBox_comPort_SelectionChangeCommitted", combo, EventArgs.Empty);
            });
            Ui.Click(writer, "button_newParamSetting");
            Form editor = Ui.WaitForm(f => f.GetType() == editorType);
            Ui.Click(editor, "button_moduleRead");
            // Reading from the module gets 20 seconds instead of WaitText's default of 10.
            WaitText(editor, "label_version", v => v == version, 20000);
            Assert.Equal("バージョン", Text(editor, "label_versionTitle"));
            return editor;
        }

        private static void CloseEditorAndWriter(Form editor, string channel, string panId, string ownId)
        {
            Assert.Equal(decimal.Parse(channel), Ui.Invoke(() => ((NumericUpDown)Ui.Field(editor, "numericUpDown_ch")).Value));
            Assert.Equal(panId, Text(editor, "idTextBox_panId"));
            Assert.Equal(ownId, Text(editor, "idTextBox_ownId"));
            // The writer is found as the editor's Owner, so this relies on the editor having been
            // opened as a form owned by the writer.
            Form writer = Ui.Invoke(() => editor.Owner);
            Ui.Close(editor);
            Ui.Close(writer);
        }

        // --- Es920lr*Param.ImportCsv の値チェック ---

        internal const string LrCsvLine = "ES920LR,EndDevice(子機),125kHz,7,1,0001,0001,0000,ON,3,Payload,OFF,OFF,Configuration,115200,No Sleep,50,13,ASCII,0,,00000000000000000000000000000000";
        internal const string Lr2CsvLine = "ES920LR2,PrivateLoRa,EndDevice(子機),125kHz,7,,1,0001,0001,0000,1,0001,0001,0001,0000,ON,3,Payload,OFF,OFF,Configuration,115200,No Sleep,50,TxRx,ON,STOP,Sleep with Cold Start,13,ASCII,0,,00000000000000000000000000000000";
        internal const string Lr3CsvLine = "ES920LR3,PrivateLoRa,EndDevice(子機),125kHz,7,,1,0001,0001,0000,1,0001,0001,0001,0000,ON,3,Payload,OFF,OFF,Configuration,115200,No Sleep,50,TxRx,ON,STOP,Sleep with Cold Start,13,ASCII,0,,00000000000000000000000000000000";

        /// <summary>
        /// Gives each Import call a new file name: check1.csv, check2.csv and so on.
        /// </summary>
        private static int checkCount;

        private static string Import(Func<string, object> import, string line, params string[] changes)
        {
            string[] cells = line.Split(',');
            // changes are read in pairs of cell index and new value; for example, Lr("4", "16")
            // turns the channel cell of LrCsvLine from 1 to 16. Plain splitting works because none
            // of the three lines has a quoted comma.
            for (int i = 0; i < changes.Length; i += 2) cells[int.Parse(changes[i])] = changes[i + 1];
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, "check" + (++checkCount) + ".csv");
            // A header line comes first, and the file is written as Shift_JIS because the cells
            // hold Japanese text.
            File.WriteAllText(path, "header\r\n" + string.Join(",", cells), System.Text.Encoding.GetEncoding("Shift_JIS"));
            try
            {
                Assert.NotNull(import(path));
                return null;
            }
            catch (Exception e)
            {
                // Every exception becomes its message, including a failed NotNull on an import
                // that returned null, so the tests compare strings only.
                return e.Message;
            }
        }

        private static string Lr(params string[] changes) => Import(p => Es920lrParam.ImportCsv(p), LrCsvLine, changes);
        private static string Lr2(params string[] changes) => Import(p => Es920lr2Param.ImportCsv(p), Lr2CsvLine, changes);
        private static string Lr3(params string[] changes) => Import(p => Es920lr3Param.ImportCsv(p), Lr3CsvLine, changes);

        [Fact]
        public void ParameterFileOfAnotherSeriesIsRefused()
        {
            // Each unchanged line must be accepted by its own series.
            Assert.Null(Lr());
            Assert.Null(Lr2());
            Assert.Null(Lr3());
            Assert.Equal("ES920LRのファイルではありません。", Import(p => Es920lrParam.ImportCsv(p), Lr2CsvLine));
            Assert.Equal("ES920LR2のファイルではありません。", Import(p => Es920lr2Param.ImportCsv(p), Lr3CsvLine));
            Assert.Equal("ES920LR3のファイルではありません。", Import(p => Es920lr3Param.ImportCsv(p), Lr2CsvLine));
        }

        [Fact]
        public void ChannelMustLieInTheRangeOfTheBandWidthOrDataRate()
        {
            const string bad = "無線チャンネルが不正です。";
            // ES920LR: 62.5/125kHz 1-15, 250kHz 1-7, 500kHz 1-5
            Assert.Null(Lr("4", "15"));
            Assert.Equal(bad, Lr("4", "16"));
            Assert.Equal(bad, Lr("2", "250kHz", "4", "8"));
            Assert.Equal(bad, Lr("2", "500kHz", "4", "6"));
            // ES920LR2: 1-38, 250kHz/100-150kbps 1-19, 500kHz/200-250kbps 1-12
            Assert.Null(Lr2("6", "38"));
            Assert.Equal(bad, Lr2("6", "39"));
            Assert.Equal(bad, Lr2("3", "250kHz", "6", "20"));
            Assert.Equal(bad, Lr2("1", "FSK", "5", "200kbps", "6", "13"));
            // ES920LR3: 1-38, 250kHz/100-150kbps 1-19; FSK 50kbps leaves the band width of LoRa aside
            Assert.Null(Lr3("6", "38"));
            Assert.Equal(bad, Lr3("6", "0"));
            Assert.Equal(bad, Lr3("3", "250kHz", "6", "20"));
            Assert.Equal(bad, Lr3("1", "FSK", "5", "150kbps", "6", "20"));
            // Channel 30 passes here even though 250kHz would limit LoRa to 19, because the FSK
            // data rate decides the range.
            Assert.Null(Lr3("1", "FSK", "3", "250kHz", "5", "50kbps", "6", "30"));
        }

        [Fact]
        public void IdsMustLieInTheirRanges()
        {
            // Own ID is cell 6 in the LR line; in LR2 and LR3, cells 7 and 8 hold PAN ID and own
            // ID, and cell 11 holds the first route ID.
            Assert.Equal("自ノードIDの値が最大値(FFFE)を超えています。", Lr("6", "FFFF"));
            Assert.Equal("PANIDの値が最小値(0001)未満です。", Lr2("7", "0000"));
            Assert.Equal("自ノードIDの値が最大値(FFFE)を超えています。", Lr2("8", "FFFF"));
            Assert.Equal("1st Route IDの値が最小値(0001)未満です。", Lr3("11", "0000"));
            Assert.Equal("PANIDの値が最大値(FFFE)を超えています。", Lr3("7", "FFFF"));
        }

        [Fact]
        public void AesKeyMustBe32HexDigits()
        {
            // The key is cell 21 for LR and cell 32 for LR2 and LR3; a short key and a
            // 32-character non-hex key give different messages, and mixed-case hex is accepted.
            Assert.Equal("AES KEYのデータ長(16BYTE)と異なります。", Lr("21", "0123"));
            Assert.Equal("AES KEYのデータフォーマットが不正です。", Lr2("32", new string('G', 32)));
            Assert.Null(Lr3("32", "0123456789abcdefABCDEF0123456789"));
        }

        [Fact]
        public void OutputPowerMustLieInTheModulesRange()
        {
            // Power is cell 17 for LR and cell 28 for LR2 and LR3; for LR, -4 is accepted and 14
            // refused, and for LR2, -5 is refused.
            Assert.Null(Lr("17", "-4"));
            Assert.Equal("powerが不正です。", Lr("17", "14"));
            Assert.Equal("powerが不正です。", Lr2("28", "-5"));
            // ES920LR3 の出力は 13dBm 固定（画面でも変更不可）
            Assert.Equal("powerが不正です。", Lr3("28", "10"));
        }

        [Fact]
        public void UartWakeupEndDeviceNeedsABaudrateItsMcuModeCanWakeOn()
        {
            // Cells 22, 26 and 21 hold the sleep mode, MCU mode and baudrate. Under STOP, 57600 is
            // refused and 38400 passes, and with a coordinator in cell 2 even 230400 passes.
            Assert.Equal("Baudrateのデータが不正です。", Lr2("22", "UART Wakeup", "26", "STOP", "21", "57600"));
            Assert.Null(Lr2("22", "UART Wakeup", "26", "STOP", "21", "38400"));
            Assert.Equal("Baudrateのデータが不正です。", Lr2("22", "UART Wakeup", "26", "STOP UART clock ON", "21", "230400"));
            Assert.Null(Lr2("22", "UART Wakeup", "2", "Coordinator(親機)", "26", "STOP", "21", "230400"));
        }

        // --- helpers ---

        private static Form OpenWriter(Type writerType)
        {
            // The writer is created and shown within one UI-thread call, and every caller relies
            // on radioButton_writeParam having been clicked before the parameter buttons are used.
            Form writer = Ui.Invoke(() => { var f = (Form)Activator.CreateInstance(writerType); f.Show(); return f; });
            Ui.Click(writer, "radioButton_writeParam");
            return writer;
        }

        private static string Text(Form form, string field)
        {
            return Ui.Invoke(() => ((Control)Ui.Field(form, field)).Text);
        }

        private static string WaitText(Form form, string field, Func<string, bool> match, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            string text;
            // Reads the control's text on the UI thread every 50 ms until match accepts it; on
            // timeout, the exception names the field and the last text seen.
            while (!match(text = Text(form, field)))
            {
                if (DateTime.Now > end) throw new TimeoutException(field + ": " + text);
                Thread.Sleep(50);
            }
            return text;
        }

        /// <summary>Fills in the open/save file dialog (a form under Mono) and confirms it.</summary>
        internal static void FileDialog(string path)
        {
            // The dialog is recognised as a form whose type lies in the System.Windows.Forms
            // namespace, other than plain Form and the tool's own message form.
            Form dialog = Ui.WaitForm(f => f.GetType().FullName.StartsWith("System.Windows.Forms.") && f.GetType() != typeof(Form) && !(f is Forms.CustomOperationMessageForm));
            Ui.Invoke(() =>
            {
                var all = Descendants(dialog).ToList();
                // The path is typed into the editable combo box of exact type ComboBox.
                all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            });
            // The confirming click is queued with Post, as Open does for Show, so the test thread
            // is not held while the dialog closes and the editor reacts.
            Ui.Post(() => Descendants(dialog).OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick());
        }

        private static IEnumerable<Control> Descendants(Control c)
        {
            // Yields depth-first in pre-order: each control, then all controls inside it,
            // recursively.
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child)) yield return d;
            }
        }

        /// <summary>Waits for the tool's error dialog (Log.FatalErrorMessage), returns its text and closes it.</summary>
        private static string FatalDialog()
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (DateTime.Now < end)
            {
                string text = Ui.Invoke(() =>
                {
                    // Finds the dialog by its title, then reads the private msgbox_text field and
                    // closes the form in the same UI-thread call. A null result means the dialog
                    // is not open yet, so polling goes on every 50 ms for up to 15 seconds.
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text == "ツール異常検出");
                    if (f == null) return null;
                    string t = (string)Ui.Field(f, "msgbox_text");  // Mono's MessageBox form draws its text itself
                    f.Close();
                    return t;
                });
                if (text != null) return text;
                Thread.Sleep(50);
            }
            throw new TimeoutException("no error dialog");
        }
    }
}
