/*
 * Tests the ID continuous-writer forms of the three series: IDs only, ID plus parameter file, and
 * for LR ID plus firmware, written module after module. Each test resets the per-series entries in
 * Properties.Settings.Default before opening a form. The resume tests rely on a form reading those
 * saved IDs when it opens. Modules are plugged one at a time when the form asks for the next one.
 * After the form is closed, each module is reset and read back with show through the program's
 * port class. Status logs are attached to failures so that a stalled run shows how far it got.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Forms;
using Xunit;

namespace ES920LRx_SettingTool.Tests
{
    /// <summary>
    /// All form access goes through Ui, and every test writes to the shared settings object
    /// Properties.Settings.Default.
    /// </summary>
    public class ContinusWriterTests
    {

        [Fact]
        public void LrParameterModeWritesIdsAndParametersToEachModule()
        {
            // The LR parameter file is written fresh by LrParamFile before each run.
            ParameterModeRun("LR", () => new ES920LRIdContinusWriterForm(), LrParamFile());
        }

        [Fact]
        public void Lr2ParameterModeWritesIdsAndParametersToEachModule()
        {
            ParameterModeRun("LR2", () => new ES920LR2IdContinusWriterForm(), Lr2ParamFile());
        }

        [Fact]
        public void Lr3ParameterModeWritesIdsAndParametersToEachModule()
        {
            ParameterModeRun("LR3", () => new ES920LR3IdContinusWriterForm(), Lr3ParamFile());
        }

        // 入力の誤りはフォームのメッセージで止まり、何も書かない: 終了ID < 開始ID、ID欄が空、パラメータモードでファイル未指定
        [Fact]
        public void InputMistakesAreRefusedWithTheFormsMessage()
        {
            // Each tuple pairs a series prefix with a factory for that series' writer form.
            foreach (var series in new[] { Tuple.Create("LR", (Func<BaseModuleContinusWriterForm>)(() => new ES920LRIdContinusWriterForm())),
                Tuple.Create("LR2", (Func<BaseModuleContinusWriterForm>)(() => new ES920LR2IdContinusWriterForm())),
                Tuple.Create("LR3", (Func<BaseModuleContinusWriterForm>)(() => new ES920LR3IdContinusWriterForm())) })
            {
                // An empty parameter path makes the third refusal below ("no parameter file")
                // happen.
                ClearSettings(series.Item1, "");
                using (var modules = new ModuleStandIn())
                {
                    string port = modules.Plug(series.Item1);
                    var form = Open(series.Item2);
                    try
                    {
                        SelectPort(form, port);
                        // An end ID of 1 below a start ID of 3 is the first input mistake.
                        SetIds(form, "3", "1");
                        Ui.Click(form, "button_start");
                        Assert.Equal("書き込みIDは、終了値が開始値以上になるように設定してください。", Ui.Dialog("書き込みIDエラー"));
                        // An empty end ID is the second input mistake.
                        SetIds(form, "1", "");
                        Ui.Click(form, "button_start");
                        Assert.Equal("書き込みIDを設定してください。", Ui.Dialog("書き込みIDエラー"));
                        SetIds(form, "1", "2");
                        Ui.Click(form, "radioButton_writeParam");
                        Ui.Click(form, "button_start");
                        Assert.Equal("パラメータファイルが選択されていません。", Ui.Dialog("パラメータファイル指定エラー"));
                        // The status log stays empty, which shows no write was started.
                        Assert.Equal("", Status(form));
                        Assert.True(Ui.Invoke(() => ((Button)Ui.Field(form, "button_start")).Enabled));
                    }
                    finally
                    {
                        Ui.Close(form);
                    }
                    // The module's Own Node ID is still 0001, confirming that none of the three
                    // Starts wrote to it.
                    Assert.Equal("0001", Show(modules, series.Item1, port)["Own Node ID"]);
                }
            }
        }

        // 書き込み後の読み返しで値が違えば、そのモジュールで止まり保存しない
        // (送信データの ':' は show の「項目 : 値」の区切りと重なり、読み返すと ':' の前までになる)
        [Fact]
        public void ValueReadBackDifferentFromTheWrittenOneStopsTheRunUnsaved()
        {
            // The file name carries the process id, through TempFile.
            string file = TempFile("colon.csv");
            var param = Es920lrParam.ImportCsv(LrParamFile());
            // The ':' in "T:1" makes the show read-back return only "T", which differs from the
            // written value.
            param.SendData = "T:1";
            param.ExportCsv(file);
            // The settings point at the edited file so that parameter mode finds a file.
            ClearSettings("LR", file);
            using (var modules = new ModuleStandIn())
            {
                string port = modules.Plug("LR");
                var form = Open(() => new ES920LRIdContinusWriterForm());
                try
                {
                    SelectPort(form, port);
                    // The run stops at the first ID, 0005, and never reaches 0006.
                    SetIds(form, "5", "6");
                    Ui.Click(form, "radioButton_writeParam");
                    Ui.Click(form, "button_start");
                    Assert.Equal("Send Dataの書き込みに失敗しました。\r\n連続書き込みを中断します。", Ui.Dialog("パラメータ書き込みエラー"));
                    // The status log lists the newest entry first, so the abort message is checked
                    // with StartsWith.
                    Ui.WaitForm(f => f == form && Status(form).StartsWith("ID:0005 書き込み中断"));
                    Assert.Contains("ID:0005 パラメータ書き込み失敗", Status(form));
                    // After the abort, Restart is offered.
                    Assert.True(Ui.Invoke(() => ((Button)Ui.Field(form, "button_restart")).Enabled));
                }
                finally
                {
                    Ui.Close(form);
                }
                // The module keeps Own Node ID 0001 because the failed run did not save ID 0005.
                Assert.Equal("0001", Show(modules, "LR", port)["Own Node ID"]);
            }
        }

        // IDのみ書き込み: 次モジュール待ちをキャンセル(中断)、画面を閉じて開き直すと前回の続きのIDで再開、IDリセットで開始IDの入力に戻る
        [Fact]
        public void IdOnlyRunStopsResumesWithTheNextIdAfterReopeningAndIdResetStartsOver()
        {
            ClearSettings("LR2", "");
            using (var modules = new ModuleStandIn())
            {
                // Ports are collected in plug order; ports[i] is the module that receives the i-th
                // written ID.
                var ports = new List<string> { modules.Plug("LR2") };
                var form = Open(() => new ES920LR2IdContinusWriterForm());
                try
                {
                    SelectPort(form, ports[0]);
                    // IDs 1 to 3 in ID-only mode. Only IDs 1 and 2 are written before the run is
                    // reset.
                    SetIds(form, "1", "3");
                    Ui.Click(form, "radioButton_writeIdOnly");
                    Ui.Click(form, "button_start");
                    // Handling the next-module dialog stops the run after the first module.
                    Ui.Dialog("次のモジュールの接続", 30000);
                    // Restart becomes enabled once the run has stopped with IDs still left to
                    // write.
                    Ui.WaitForm(f => f == form && Ui.Invoke(() => ((Button)Ui.Field(form, "button_restart")).Enabled));
                }
                finally
                {
                    // Closing the form here leaves the next ID in the settings for the form opened
                    // next.
                    Ui.Close(form);
                }
                ports.Add(modules.Plug("LR2"));
                form = Open(() => new ES920LR2IdContinusWriterForm());
                try
                {
                    // The reopened form fills in the start ID from the saved progress.
                    Assert.Equal("0002", Ui.Invoke(() => ((TextBox)Ui.Field(form, "idTextBox_startId")).Text));
                    SelectPort(form, ports[1]);
                    Ui.Click(form, "button_restart");
                    // The resume dialog names 0002 as the next ID.
                    Assert.Contains("0002(16進)から書き込みを開始します。", Ui.Dialog("書き込み再開"));
                    Ui.Dialog("次のモジュールの接続", 30000);
                    Ui.WaitForm(f => f == form && Ui.Invoke(() => ((Button)Ui.Field(form, "button_restart")).Enabled));
                    Assert.Contains("ID:0002 書き込み完了", Status(form));
                    // ID reset clears the saved progress, so the form returns to asking for a
                    // start ID.
                    Ui.Click(form, "button_resetId");
                    Ui.Dialog("IDリセット");
                    Ui.WaitForm(f => f == form && Ui.Invoke(() => ((Button)Ui.Field(form, "button_start")).Enabled));
                    Assert.Equal("", Ui.Invoke(() => ((TextBox)Ui.Field(form, "idTextBox_startId")).Text));
                    Assert.False(Ui.Invoke(() => ((Button)Ui.Field(form, "button_restart")).Enabled));
                }
                finally
                {
                    Ui.Close(form);
                }
                // The reset also cleared the saved current ID in the settings.
                Assert.Equal("", Properties.Settings.Default.ES920LR2CurrentOwnId);
                // The first module keeps 0001 and the second holds 0002.
                Assert.Equal("0001", Show(modules, "LR2", ports[0])["Own Node ID"]);
                Assert.Equal("0002", Show(modules, "LR2", ports[1])["Own Node ID"]);
            }
        }

        // 前回の続きが残る画面を開き、再開で「いいえ」(開始IDから)を選んでも、1台で終わらずに終了IDまで書く
        [Fact]
        public void ReopenedRunRestartedFromTheStartIdGoesOnToTheEndId()
        {
            foreach (var series in new[] { Tuple.Create("LR", (Func<BaseModuleContinusWriterForm>)(() => new ES920LRIdContinusWriterForm())),
                Tuple.Create("LR2", (Func<BaseModuleContinusWriterForm>)(() => new ES920LR2IdContinusWriterForm())),
                Tuple.Create("LR3", (Func<BaseModuleContinusWriterForm>)(() => new ES920LR3IdContinusWriterForm())) })
            {
                ClearSettings(series.Item1, "");
                // These three settings make the opened form look as if a run from 0001 to 0003 had
                // stopped at 0001.
                Properties.Settings.Default["ES920" + series.Item1 + "FirstStartOwnId"] = "0001";
                Properties.Settings.Default["ES920" + series.Item1 + "CurrentOwnId"] = "0001";
                Properties.Settings.Default["ES920" + series.Item1 + "EndOwnId"] = "0003";
                using (var modules = new ModuleStandIn())
                {
                    var ports = new List<string> { modules.Plug(series.Item1) };
                    var form = Open(series.Item2);
                    try
                    {
                        SelectPort(form, ports[0]);
                        Ui.Click(form, "radioButton_writeIdOnly");
                        Ui.Click(form, "button_restart");
                        // button_second is the "start from the start ID" answer to the resume
                        // question.
                        Form ask = Ui.WaitForm(f => f.Text == "書き込み再開");
                        Ui.Invoke(() => ((Button)Ui.Field(ask, "button_second")).PerformClick());
                        // A second module is plugged when the form asks for it. Two modules cover
                        // the whole run.
                        ports.Add(NextModule(modules, series.Item1));
                        Assert.Equal("全台書き込みが完了しました。", Ui.Dialog("全台書き込み完了", 30000));
                    }
                    catch (Exception e)
                    {
                        // The series and status log are added so a failure shows which form
                        // stalled and where.
                        throw new Exception(series.Item1 + ": " + e.Message + "\nlog:\n" + Status(form), e);
                    }
                    finally
                    {
                        Ui.Close(form);
                    }
                    // The two modules hold 0002 and 0003, so the run continued to the end ID.
                    Assert.Equal("0002", Show(modules, series.Item1, ports[0])["Own Node ID"]);
                    Assert.Equal("0003", Show(modules, series.Item1, ports[1])["Own Node ID"]);
                }
            }
        }

        // ID+ファーム書き込み(LR): hc08sprg がリセットを待つ間にモジュールをリセットすると、ファームの後にIDが書かれる
        [Fact]
        public void LrFirmwareModeWritesFirmwareThenIdToEachModule()
        {
            ClearSettings("LR", "");
            string srec = TempFile("fw.srec");
            // A minimal S-record file is written and used as the firmware path.
            File.WriteAllText(srec, "S1138000111111111111111111111111111111115C\r\nS9030000FC\r\n");
            Properties.Settings.Default.ES920LRSrecPath = srec;
            // The writing tool path points to the hc08sprg.exe under ModuleStandIn.Root.
            Properties.Settings.Default.ES920LRWritingToolPath = Path.Combine(ModuleStandIn.Root, "stubs", "programmers", "bin", "hc08sprg.exe");
            using (var modules = new ModuleStandIn())
            {
                var ports = new List<string> { modules.Plug("LR") };
                var form = Open(() => new ES920LRIdContinusWriterForm());
                try
                {
                    SelectPort(form, ports[0]);
                    SetIds(form, "1", "2");
                    Ui.Click(form, "radioButton_writeFwPlus");
                    Ui.Click(form, "button_start");
                    // The loop handles one module per ID. Each firmware write waits for a reset
                    // before the ID is written.
                    for (int i = 0; i < 2; i++)
                    {
                        Ui.WaitForm(f => f.Text == "モジュールのリセット", 30000);
                        modules.Reset(ports[i]);
                        // The second module is plugged only after the first one has been reset and
                        // the form asks for it.
                        if (i == 0) ports.Add(NextModule(modules, "LR"));
                    }
                    Assert.Equal("全台書き込みが完了しました。", Ui.Dialog("全台書き込み完了", 30000));
                    // The log records firmware completion and ID completion as separate entries
                    // for ID 0002.
                    Assert.Contains("ID:0002 ファーム書き込み完了", Status(form));
                    Assert.Contains("ID:0002 書き込み完了", Status(form));
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message + "\nlog:\n" + Status(form), e);
                }
                finally
                {
                    Ui.Close(form);
                }
                // Show resets each module again before reading it back.
                Assert.Equal("0001", Show(modules, "LR", ports[0])["Own Node ID"]);
                Assert.Equal("0002", Show(modules, "LR", ports[1])["Own Node ID"]);
            }
        }

        // 開始ID 2、終了ID 3、ID+パラメータ書き込み: 2台を順に接続し、各台に ID とファイルのパラメータが書かれる。
        // 同じ画面で続けて下の範囲(ID 1)を書いても、前回の開始IDを引きずらずに完了する
        private static void ParameterModeRun(string series, Func<BaseModuleContinusWriterForm> create, string paramFile)
        {
            // The parameter path is saved in the settings so that parameter mode starts with this
            // file.
            ClearSettings(series, paramFile);
            using (var modules = new ModuleStandIn())
            {
                var ports = new List<string> { modules.Plug(series) };
                var form = Open(create);
                try
                {
                    SelectPort(form, ports[0]);
                    // Start ID 2 and end ID 3 need two modules: ports[0] receives 0002 and
                    // ports[1] receives 0003.
                    SetIds(form, "2", "3");
                    Ui.Click(form, "radioButton_writeParam");
                    Ui.Click(form, "button_start");
                    ports.Add(NextModule(modules, series));
                    Assert.Equal("全台書き込みが完了しました。", Ui.Dialog("全台書き込み完了", 30000));
                    // The newest entry comes first, so the log starts with the completion line.
                    string log = Status(form);
                    Assert.Contains("ID:0002 書き込み完了", log);
                    Assert.Contains("ID:0003 書き込み完了", log);
                    Assert.StartsWith("全台書き込み完了", log);
                    Assert.Equal(100, Ui.Invoke(() => ((ProgressBar)Ui.Field(form, "progressBar_continusWriting")).Value));
                    // A third module is used for the second run, covering ID 1 alone on the same
                    // form.
                    ports.Add(modules.Plug(series));
                    SelectPort(form, ports[2]);
                    SetIds(form, "1", "1");
                    Ui.Click(form, "button_start");
                    Assert.Equal("全台書き込みが完了しました。", Ui.Dialog("全台書き込み完了", 30000));
                    Assert.Equal(100, Ui.Invoke(() => ((ProgressBar)Ui.Field(form, "progressBar_continusWriting")).Value));
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message + "\nlog:\n" + Status(form), e);
                }
                finally
                {
                    Ui.Close(form);
                }
                // Each module is checked against the parameter file and the ID it received.
                for (int i = 0; i < ports.Count; i++)
                {
                    var show = Show(modules, series, ports[i]);
                    // Worked out: i=0 gives (1%3)+1 = 2, i=1 gives 3, i=2 gives (3%3)+1 = 1,
                    // formatted with X4 as 0002, 0003, 0001.
                    Assert.Equal(((i + 1) % 3 + 1).ToString("X4"), show["Own Node ID"]);
                    // The file's "Coordinator(親機)" is read back by show as "Coordinator".
                    Assert.Equal("Coordinator", show["Node"]);
                    Assert.Equal("250kHz", show["Band Width"]);
                    Assert.Equal("9", show["Spreading Factor"]);
                    Assert.Equal("5", show["Channel"]);
                    Assert.Equal("1234", show["PAN ID"]);
                    Assert.Equal("OFF", show["Acknowledge"]);
                    Assert.Equal("5", show["Retry count"]);
                    Assert.Equal("ON", show["RSSI information"]);
                    Assert.Equal("0123456789ABCDEF0123456789ABCDEF", show["AES Key"]);
                }
            }
        }

        private static string Status(Form form)
        {
            // Status text is read on the UI thread.
            return Ui.Invoke(() => ((TextBox)Ui.Field(form, "textBox_status")).Text);
        }

        // 「次のモジュールを接続してください。」が出たら、次のモジュールを別の USB ポートに挿す(新しいポート名で現れる)
        private static string NextModule(ModuleStandIn modules, string series)
        {
            // Waits up to 30000 ms for the message form asking for the next module, then plugs it
            // under a new port name.
            Ui.WaitForm(f => f is CustomOperationMessageForm && ((CustomOperationMessageForm)f).MessageText.Contains("次のモジュールを接続してください。"), 30000);
            return modules.Plug(series);
        }

        // モジュールを電源再投入し、保存されたパラメータを show で読む(パラメータ設定画面の読出しと同じ手順)
        private static Dictionary<string, string> Show(ModuleStandIn modules, string series, string port)
        {
            // The reset comes first so the module starts in Initial Mode, as asserted below, and
            // shows its saved parameters.
            modules.Reset(port);
            if (series == "LR")
            {
                // Each port class is passed as its SerialPort together with its own WriteLine, so
                // one reader serves all three series.
                using (var p = new SerialPort_ES920LR(port)) { p.Open(); Assert.Equal("Initial Mode", p.Check()); p.EnterConfigurationMode(); return Show(p, p.WriteLine); }
            }
            if (series == "LR2")
            {
                using (var p = new SerialPort_ES920LR2(port)) { p.Open(); Assert.Equal("Initial Mode", p.Check()); p.EnterConfigurationMode(); return Show(p, p.WriteLine); }
            }
            using (var p = new SerialPort_ES920LR3(port)) { p.Open(); Assert.Equal("Initial Mode", p.Check()); p.EnterConfigurationMode(); return Show(p, p.WriteLine); }
        }

        private static Dictionary<string, string> Show(SerialPort port, Action<string> writeLine)
        {
            // An empty line brings up a prompt. ReadTo waits for the prompt, and the pause then
            // lets any trailing output arrive before it is discarded.
            writeLine("");
            port.ReadTo(" > ");
            Thread.Sleep(300);
            port.DiscardInBuffer();
            writeLine("show");
            var values = new Dictionary<string, string>();
            // The show output ends at the next prompt; it is split on CRLF, and empty lines carry
            // no ':'.
            foreach (string line in port.ReadTo(" > ").Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                // Add throws if show lists a key twice, and only the text before a second ':' is
                // kept as the value.
                if (line.Contains(":")) values.Add(line.Split(':')[0].Trim(), line.Split(':')[1].Trim());
            }
            return values;
        }

        private static BaseModuleContinusWriterForm Open(Func<BaseModuleContinusWriterForm> create)
        {
            // The form is created and shown on the UI thread, then the test waits until it is the
            // active form.
            var form = Ui.Invoke(() => { var f = create(); f.Show(); return f; });
            Ui.WaitForm(f => f == form);
            return form;
        }

        private static void SelectPort(BaseModuleContinusWriterForm form, string port)
        {
            Ui.Invoke(() =>
            {
                var combo = (ComboBox)Ui.Field(form, "comboBox_comPort");
                // The DropDown handler refreshes the port list before the port is selected.
                Ui.Call(form, "comboBox_comPort_DropDown", combo, EventArgs.Empty);
                combo.SelectedItem = port;
                // SelectionChangeCommitted is not raised by setting SelectedItem from code, so its
                // handler is called explicitly.
                Ui.Call(form, "comboBox_comPort_SelectionChangeCommitted", combo, EventArgs.Empty);
            });
        }

        private static void SetIds(BaseModuleContinusWriterForm form, string start, string end)
        {
            Ui.Invoke(() =>
            {
                foreach (var pair in new[] { Tuple.Create("decimalIdTextBox_startId", start), Tuple.Create("decimalIdTextBox_endId", end) })
                {
                    var box = (TextBox)Ui.Field(form, pair.Item1);
                    // Each ID box is set and then given an Enter key-up, which the form handles in
                    // decId_KeyUp.
                    box.Text = pair.Item2;
                    Ui.Call(form, "decId_KeyUp", box, new KeyEventArgs(Keys.Enter));
                }
            });
        }

        private static void ClearSettings(string series, string paramFile)
        {
            var s = Properties.Settings.Default;
            string prefix = "ES920" + series;
            // All three saved IDs are cleared so that a new form does not offer to resume.
            foreach (string name in new[] { "CurrentOwnId", "EndOwnId", "FirstStartOwnId" })
            {
                s[prefix + name] = "";
            }
            // ContinueMode and ParamPath are set on every call, so values left by an earlier test
            // do not carry over.
            s[prefix + "ContinueMode"] = 1;
            s[prefix + "ParamPath"] = paramFile;
        }

        private static string TempFile(string name)
        {
            // The process id in the name keeps files from different test runs apart.
            return Path.Combine(Path.GetTempPath(), "cw_" + System.Diagnostics.Process.GetCurrentProcess().Id + "_" + name);
        }

        private static string LrParamFile()
        {
            // An LR parameter set with 250kHz, SF9, channel 5, PAN ID 1234, ACK OFF, 5 retries and
            // an AES key. ParameterModeRun reads these values back.
            var p = new Es920lrParam
            {
                Node = "Coordinator(親機)", BandWidth = "250kHz", SpreadingFactor = "9", Channel = 5, PanId = "1234", OwnId = "0001", DstId = "0000",
                Ack = "OFF", Retry = 5, Transmode = "Payload", RcvId = "ON", RssiInf = "ON", Operation = "Configuration", Baudrate = 115200,
                SleepMode = "No Sleep", SleepTime = 50, Power = 10, Format = "ASCII", SendTime = 0, SendData = "", AesKey = "0123456789ABCDEF0123456789ABCDEF",
            };
            string file = TempFile("lr.csv");
            p.ExportCsv(file);
            return file;
        }

        private static string Lr2ParamFile()
        {
            // The LR2 set adds protocol, FSK rate, router and low-power fields, while the values
            // checked by ParameterModeRun match the LR set.
            var p = new Es920lr2Param
            {
                Protocol = "PrivateLoRa", Node = "Coordinator(親機)", BandWidth = "250kHz", SpreadingFactor = "9", DataRateFsk = "50kbps", Channel = 5, PanId = "1234", OwnId = "0001", DstId = "0000",
                HopCount = 1, Router_1st_Id = "0001", Router_2nd_Id = "0002", Router_3rd_Id = "0003", Router_End_Id = "0004",
                Ack = "OFF", Retry = 5, Transmode = "Payload", RcvId = "ON", RssiInf = "ON", Operation = "Configuration", Baudrate = 115200,
                SleepMode = "No Sleep", SleepTime = 50, RfMode = "TxRx", RxBoost = "ON", McuLowPowMode = "STOP", RfLowPowMode = "Sleep with Cold Start",
                Power = 10, Format = "ASCII", SendTime = 0, SendData = "", AesKey = "0123456789ABCDEF0123456789ABCDEF",
            };
            string file = TempFile("lr2.csv");
            p.ExportCsv(file);
            return file;
        }

        private static string Lr3ParamFile()
        {
            // The LR3 set matches the LR2 set except that Power is 13.
            var p = new Es920lr3Param
            {
                Protocol = "PrivateLoRa", Node = "Coordinator(親機)", BandWidth = "250kHz", SpreadingFactor = "9", DataRateFsk = "50kbps", Channel = 5, PanId = "1234", OwnId = "0001", DstId = "0000",
                HopCount = 1, Router_1st_Id = "0001", Router_2nd_Id = "0002", Router_3rd_Id = "0003", Router_End_Id = "0004",
                Ack = "OFF", Retry = 5, Transmode = "Payload", RcvId = "ON", RssiInf = "ON", Operation = "Configuration", Baudrate = 115200,
                SleepMode = "No Sleep", SleepTime = 50, RfMode = "TxRx", RxBoost = "ON", McuLowPowMode = "STOP", RfLowPowMode = "Sleep with Cold Start",
                Power = 13, Format = "ASCII", SendTime = 0, SendData = "", AesKey = "0123456789ABCDEF0123456789ABCDEF",
            };
            string file = TempFile("lr3.csv");
            p.ExportCsv(file);
            return file;
        }
    }
}
