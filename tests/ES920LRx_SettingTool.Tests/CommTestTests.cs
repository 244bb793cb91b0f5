using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ES920LRx_SettingTool.Forms;
using Xunit;

namespace ES920LRx_SettingTool.Tests
{
    /// <summary>
    /// 通信テスト画面 (ES920LR / ES920LR2 / ES920LR3) against two stand-in modules.
    /// Mono never raises SerialPort.DataReceived: the modules' replies stay in the ports' buffers,
    /// so a run goes only as far as the form's own timers take it.
    /// </summary>
    public class CommTestTests
    {
        [Theory]
        [InlineData("LR")]
        [InlineData("LR2")]
        [InlineData("LR3")]
        public void ConfiguresBothModulesStartsSendsCancelsAndRunsReverse(string series)
        {
            using (var modules = new ModuleStandIn())
            {
                // Each Plug call adds a module and returns the port name that the form then lists
                // in its port drop-downs.
                string snd = modules.Plug(series), rcv = modules.Plug(series);
                BaseModuleCommTestForm form = Open(series);
                try
                {
                    Pick(form, "sender", snd);
                    Pick(form, "receiver", rcv);
                    Ui.Click(form, "button_sndComCheck");
                    Ui.Click(form, "button_rcvComCheck");

                    // modules left by other tools: the sender in terminal mode, the receiver in operation mode
                    object port = NewPort(series, snd);
                    // The series' own serial class sends the mode commands here, the same class
                    // whose instances the form exposes as SenderPort and ReceiverPort.
                    Call(port, "Open");
                    Call(port, "EnterConfigurationMode");
                    // The port is closed here because the form opens these same port names itself
                    // once start is clicked.
                    Call(port, "Close");
                    port = NewPort(series, rcv);
                    Call(port, "Open");
                    // The receiver is taken through processor configuration mode on its way to
                    // operation mode.
                    Call(port, "EnterProcessorConfigurationMode");
                    Call(port, "EnterProcessorOperationMode");
                    Call(port, "Close");

                    // These values come back later: IDs 0010 and 0020 appear as own and
                    // destination IDs in the show listing, and channel 5 appears as Channel.
                    Ui.Invoke(() =>
                    {
                        Field<Control>(form, "idTextBox_senderOwnId").Text = "0010";
                        Field<Control>(form, "idTextBox_receiverOwnId").Text = "0020";
                        Field<NumericUpDown>(form, "numericUpDown_ch").Value = 5;
                        Field<Control>(form, "textBox_sendTestData").Text = "HELLO";
                        Field<NumericUpDown>(form, "numericUpDown_sndcount").Value = 3;
                        Field<NumericUpDown>(form, "numericUpDown_sndintval").Value = 1;
                    });
                    Ui.Click(form, "button_start");
                    // For LR3, WaitForm blocks until the sender-module form is open, the sender is
                    // reset while it shows, and Ui.Dialog then answers it.
                    if (series == "LR3")
                    {
                        // no CP210x device: a module in operation mode stops the test, one in terminal mode is reset by the user
                        Assert.Contains("オペレーションモード", Ui.Dialog("受信側モジュールエラー"));
                        WaitEnabled(form, "button_start");
                        modules.Reset(rcv);
                        Ui.Click(form, "button_start");
                        Ui.WaitForm(f => f.Text == "送信側モジュール");
                        modules.Reset(snd);
                        Ui.Dialog("送信側モジュール");
                    }
                    // Cancel becomes enabled once the test is running, and start must stay
                    // disabled while it runs.
                    WaitEnabled(form, "button_cancel");
                    Assert.False(Ui.Invoke(() => Field<Button>(form, "button_start").Enabled));

                    // the payload reached the receiver module through the sender module; the next send waits for the sender's "OK"
                    object sender = Ui.Invoke(() => Ui.Call(form, "get_SenderPort"));
                    object receiver = Ui.Invoke(() => Ui.Call(form, "get_ReceiverPort"));
                    Assert.Equal("FFB5HELLO\r\n", ReadBuffered(receiver));
                    Assert.Contains("[-->]HELLO", Text(form, "textBox_SenderUartData"));

                    // both modules run in operation mode, set as the form set them
                    foreach (var p in new[] { Tuple.Create(sender, "0010", "0020"), Tuple.Create(receiver, "0020", "0010") })
                    {
                        Assert.Equal("Operation Mode", Call(p.Item1, "Check"));
                        Dictionary<string, string> show = Show(p.Item1);
                        // Expected values line up by position with the listed keys; only the IDs
                        // and the channel were set by this test.
                        Assert.Equal(new[] { "EndDevice", "125kHz", "7", "5", "0001", p.Item2, p.Item3, "ON", "3", "13dBm", "Payload", "OFF", "ON", "ASCII", "0" },
                            new[] { "Node", "Band Width", "Spreading Factor", "Channel", "PAN ID", "Own Node ID", "Destination ID", "Acknowledge", "Retry count", "Output Power", "Transfer Mode", "Receive Node ID information", "RSSI information", "Format", "Send Time" }.Select(k => show[k]));
                    }
                    // Only one send is counted, because the second send waits for an "OK" from the
                    // sender that is never read.
                    Assert.Equal("1", Text(form, "label_sendCountValue"));

                    Ui.Click(form, "button_cancel");
                    if (series == "LR3")
                    {
                        Assert.Equal("再度テストを行う場合は、モジュールをリセットしてください。", Ui.Dialog("モジュールのリセット"));
                        modules.Reset(snd);
                        modules.Reset(rcv);
                    }
                    WaitEnabled(form, "button_start");
                    Assert.False(Ui.Invoke(() => Field<Button>(form, "button_cancel").Enabled));

                    // reverse test: no reply is read, so each send ends by the time-on-air timer and counts as lost
                    Ui.Click(form, "radioButton_testReverse");
                    // With an interval of 0, the three sends run back to back, and each one is
                    // closed by its time-on-air timer.
                    Ui.Invoke(() => Field<NumericUpDown>(form, "numericUpDown_sndintval").Value = 0);
                    Ui.Click(form, "button_start");
                    // Waits up to 30000 msec for the completion dialog and returns its text.
                    string done = Ui.Dialog("テスト完了", 30000);
                    Assert.StartsWith("テストが完了しました。", done);
                    // Only the LR3 completion message asks for a module reset.
                    Assert.Equal(series == "LR3", done.Contains("モジュールをリセットしてください"));
                    WaitEnabled(form, "button_start");
                    Assert.Equal("3", Text(form, "label_sendCountValue"));
                    // All 3 sends got no reply, so PER is 3 lost out of 3 = 100%.
                    Assert.Equal("100%", Text(form, "label_perValue"));
                    Assert.Equal(3, Text(form, "textBox_SenderUartData").Split('\n').Count(l => l.Contains("[-->]HELLO")));
                    // After the reverse run, the form shows acknowledge off.
                    Assert.True(Ui.Invoke(() => Field<RadioButton>(form, "radioButton_ackOff").Checked));
                }
                finally
                {
                    // The form is closed even when an assertion fails, so the next series starts
                    // with no form left open.
                    Ui.Close(form);
                }
            }
        }

        /// <summary>
        /// All three series share one ModuleStandIn, and each series plugs two more modules into
        /// it.
        /// </summary>
        [Fact]
        public void StartRefusesOnePortForBothSidesAndAnEmptyId()
        {
            using (var modules = new ModuleStandIn())
            {
                foreach (string series in new[] { "LR", "LR2", "LR3" })
                {
                    string a = modules.Plug(series), b = modules.Plug(series);
                    BaseModuleCommTestForm form = Open(series);
                    try
                    {
                        Ui.Invoke(() => Field<Control>(form, "textBox_sendTestData").Text = "HELLO");

                        // the same port picked on the receiver side is taken from the sender side
                        Pick(form, "sender", a);
                        Pick(form, "receiver", a);
                        // Picking port a on the receiver side cleared it on the sender side (index
                        // -1), so start reports that no COM is selected.
                        Assert.Equal(-1, Ui.Invoke(() => Field<ComboBox>(form, "comboBox_senderComPort").SelectedIndex));
                        Ui.Click(form, "button_start");
                        Assert.Equal("COMが選択されていません。", Ui.Dialog("COM設定エラー"));

                        // With distinct ports and only the receiver ID filled in, start complains
                        // about the missing ID; once both IDs are 0002, it complains that they are
                        // the same.
                        Pick(form, "sender", b);
                        Ui.Invoke(() => Field<Control>(form, "idTextBox_receiverOwnId").Text = "0002");
                        Ui.Click(form, "button_start");
                        Assert.Equal("送信側と受信側のノードIDを入力してください。", Ui.Dialog("ノードID設定エラー"));

                        Ui.Invoke(() => Field<Control>(form, "idTextBox_senderOwnId").Text = "0002");
                        Ui.Click(form, "button_start");
                        Assert.Equal("送信側と受信側で同じノードIDが設定されています。", Ui.Dialog("ノードID指定エラー"));
                        // After each refusal, start is enabled again.
                        WaitEnabled(form, "button_start");
                    }
                    finally
                    {
                        Ui.Close(form);
                    }

                    // nothing was started: both modules are still in start-up mode
                    foreach (string p in new[] { a, b })
                    {
                        object port = NewPort(series, p);
                        Call(port, "Open");
                        // The check reads start-up mode, so none of the refused starts wrote to
                        // either module.
                        Assert.Equal("Initial Mode", Call(port, "Check"));
                        Call(port, "Close");
                    }
                }
            }
        }

        /// <summary>
        /// No ports are used: the parse methods are called directly with lines, and counters are
        /// set through private fields.
        /// </summary>
        [Fact]
        public void ReceptionCountsRssiSendFailuresAndPer()
        {
            foreach (string series in new[] { "LR", "LR2", "LR3" })
            {
                BaseModuleCommTestForm form = Open(series);
                try
                {
                    Ui.Invoke(() =>
                    {
                        // receiver side: RSSI (4 hex digits, 16-bit two's complement) then the payload
                        foreach (string line in new[] { "FFB5HELLO", "OK", "ZZZZHELLO", "FFA6HELLO", "FFC4HELLO" })
                        {
                            // Worked RSSI: FFB5=-75, FFA6=-90 and FFC4=-60 count as 3 receptions,
                            // while "OK" and "ZZZZHELLO" are not counted. That gives last and max
                            // -60, min -90 and average (-75-90-60)/3 = -75.
                            Ui.Call(form, "ParseReciverReceiveData", line);
                        }

                        // sender side, one direction: each failure is counted by its code
                        Set(form, "sndCount", 1);
                        // The sender state is set as if send 1 of 10 were in progress, with
                        // interval 5.
                        Set(form, "sndCountMax", 10);
                        Set(form, "sndInterval", 5);
                        foreach (string line in new[] { "NG 103", "NG 103", "NG 102", "NG 105" })
                        {
                            // Worked counts: NG 103 twice gives 2 under ack timeout, NG 102 gives
                            // 1 under CCA failure, and NG 105 gives 1 under other failures.
                            Ui.Call(form, "ParseSenderReceiveData", line);
                        }

                        // reverse: a returned payload that differs from the sent data is an error (PER = errors / sends)
                        Field<RadioButton>(form, "radioButton_testReverse").Checked = true;
                        Set(form, "sndData", "HELLO");
                        Set(form, "sndCount", 4);
                        // With sndCount 4, one returned payload ("HELLX") differs from "HELLO", so
                        // PER = 1/4 = 25%.
                        Ui.Call(form, "ParseSenderReceiveData", "FFB5HELLO");
                        Ui.Call(form, "ParseSenderReceiveData", "FFB5HELLX");
                    });
                    // The labels are read 200 msec later, outside the UI call that parsed the
                    // lines.
                    Thread.Sleep(200);
                    Assert.Equal(new[] { "3", "-60 dBm", "-60 dBm", "-90 dBm", "-75 dBm", "2回", "1回", "1回", "25%" },
                        new[] { "label_recvCount", "label_lastRssiValue", "label_maxRssiValue", "label_minRssiValue", "label_avgRssiValue",
                                "label_ackTimeoutCount", "label_ccaFailedCount", "label_otherSendFailCount", "label_perValue" }.Select(l => Text(form, l)));
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        [Fact]
        public void ChannelRangeFrequencyAndDataRateFollowBandwidthOrRate()
        {
            // series, bandwidth (or FSK rate), channel before, channel after (max), frequency label, data rate text
            var cases = new[]
            {
                Tuple.Create("LR", "250kHz", 10, 7, "(中心周波数:923.1MHz)", "10938bps"),
                Tuple.Create("LR2", "500kHz", 20, 12, "(中心周波数:927.4MHz)", "21875bps"),
                Tuple.Create("LR2", "150kbps", 30, 19, "(中心周波数:927.9MHz)", "150kbps"),
                Tuple.Create("LR3", "250kHz", 30, 19, "(中心周波数:927.9MHz)", "10938bps"),
            };
            // Each case sets a channel above the limit for the new bandwidth or rate. For example,
            // LR at 250kHz with channel 10 is limited to 7, and the value drops to 7.
            foreach (var c in cases)
            {
                BaseModuleCommTestForm form = Open(c.Item1);
                try
                {
                    // opened with 125kHz / SF7: the data rate shown is the one of those
                    Assert.Equal("5469bps", Text(form, "comboBox_dataRate"));
                    // Rates ending in "kbps" are FSK: the rate is picked in the data-rate box
                    // after switching to FSK, and otherwise the bandwidth box is used.
                    bool fsk = c.Item2.EndsWith("kbps");
                    Ui.Invoke(() =>
                    {
                        if (fsk)
                        {
                            Field<RadioButton>(form, "radioButton_FSK").Checked = true;
                        }
                        Field<NumericUpDown>(form, "numericUpDown_ch").Value = c.Item3;
                        Field<ComboBox>(form, fsk ? "comboBox_dataRate" : "comboBox_bw").SelectedItem = c.Item2;
                    });
                    // Posted rather than invoked, because the handler blocks on the limit dialog
                    // until Ui.Dialog answers it from the test thread.
                    Ui.Post(() => Ui.Call(form, fsk ? "comboBox_dataRate_SelectionChangeCommitted" : "comboBox_bw_SelectionChangeCommitted", form, EventArgs.Empty));
                    Assert.Contains("1～" + c.Item4 + "の範囲", Ui.Dialog("無線チャンネル制限"));
                    Ui.WaitForm(f => f == form && Field<NumericUpDown>(form, "numericUpDown_ch").Maximum == c.Item4); // the handler goes on once the dialog is closed
                    Assert.Equal(new object[] { (decimal)c.Item4, (decimal)c.Item4, c.Item5, c.Item6 }, Ui.Invoke(() => new object[]
                    {
                        Field<NumericUpDown>(form, "numericUpDown_ch").Value, Field<NumericUpDown>(form, "numericUpDown_ch").Maximum,
                        Field<Label>(form, "label_chRange").Text, Field<ComboBox>(form, "comboBox_dataRate").Text
                    }));
                    // パラメータファイル(LoRa 125kHz)を読むと、制限は外れてファイルのチャンネルになる
                    string[] cells = (c.Item1 == "LR" ? ParameterEditorTests.LrCsvLine : c.Item1 == "LR2" ? ParameterEditorTests.Lr2CsvLine : ParameterEditorTests.Lr3CsvLine).Split(',');
                    // The channel column is 4 for the LR file and 6 for the others. The file is
                    // written in Shift_JIS to a temp name built from the process ID and series, so
                    // cases do not clash.
                    cells[c.Item1 == "LR" ? 4 : 6] = c.Item3.ToString();
                    string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ct_" + System.Diagnostics.Process.GetCurrentProcess().Id + "_" + c.Item1 + ".csv");
                    System.IO.File.WriteAllText(file, "header\r\n" + string.Join(",", cells), System.Text.Encoding.GetEncoding("Shift_JIS"));
                    // The parameter button opens a file dialog, which
                    // ParameterEditorTests.FileDialog answers with the file written above.
                    Ui.Click(form, "button_param");
                    ParameterEditorTests.FileDialog(file);
                    // Loading the file brings the channel back to the case's value, which is above
                    // the earlier limit.
                    Ui.WaitForm(f => f == form && Field<NumericUpDown>(form, "numericUpDown_ch").Value == c.Item3);
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        /// <summary>
        /// Worked budgets: LR reverse 154*2+300=608, LR one-way with ack 154+300+4000*3=12454, LR2
        /// one-way 454, and LR3 FSK reverse 100*2+300=500.
        /// </summary>
        [Fact]
        public void TimeOnAirBudgetCoversTheRoundTripOrTheAckRetries()
        {
            // series, reverse, ack on, FSK, expected msec (LR: 125kHz SF7 = 154 msec, LR2/LR3: 125kHz SF9 = 154 msec, FSK = 100 msec)
            var cases = new[]
            {
                Tuple.Create("LR", true, false, false, 154u * 2 + 300),
                Tuple.Create("LR", false, true, false, 154u + 300 + 4000 * 3),
                Tuple.Create("LR2", false, false, false, 154u + 300),
                Tuple.Create("LR3", true, false, true, 100u * 2 + 300),
            };
            foreach (var c in cases)
            {
                BaseModuleCommTestForm form = Open(c.Item1);
                try
                {
                    // The radio buttons are set and the calculation is called inside one UI call,
                    // so the result reflects these settings.
                    Assert.Equal(c.Item5, Ui.Invoke(() =>
                    {
                        if (c.Item4)
                        {
                            Field<RadioButton>(form, "radioButton_FSK").Checked = true;
                        }
                        Field<RadioButton>(form, "radioButton_testReverse").Checked = c.Item2;
                        Field<RadioButton>(form, c.Item3 ? "radioButton_ackOn" : "radioButton_ackOff").Checked = true;
                        return (uint)Ui.Call(form, "CalcurateDataFoldBackTime");
                    }));
                }
                finally
                {
                    Ui.Close(form);
                }
            }
        }

        // ---- helpers (drive the form as the user does; reach the serial ports through the program's classes) ----

        private static BaseModuleCommTestForm Open(string series)
        {
            // Forms are created and shown on the UI thread, and the form object is handed back to
            // the test thread.
            return Ui.Invoke(() =>
            {
                BaseModuleCommTestForm form = series == "LR" ? new ES920LRCommTestForm()
                    : series == "LR2" ? (BaseModuleCommTestForm)new ES920LR2CommTestForm() : new ES920LR3CommTestForm();
                form.Show();
                return form;
            });
        }

        private static object NewPort(string series, string port)
        {
            // Unlike the form, the port object is built on the calling thread and is not routed
            // through Ui.
            return series == "LR" ? new SerialPort_ES920LR(port) : series == "LR2" ? (object)new SerialPort_ES920LR2(port) : new SerialPort_ES920LR3(port);
        }

        private static object Call(object o, string name, params object[] args)
        {
            return Ui.Call(o, name, args);
        }

        private static T Field<T>(object o, string name)
        {
            return (T)Ui.Field(o, name);
        }

        private static void Set(object o, string name, object value)
        {
            // GetType().GetField with these flags finds instance fields of the runtime type but
            // not private fields declared in a base class. If the name is not found, SetValue is
            // called on null and throws.
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        /// <summary>Opens the port list (DropDown) and commits a port, as picking it in the combo box does.</summary>
        private static void Pick(Form form, string side, string port)
        {
            Ui.Invoke(() =>
            {
                // The drop-down handler fills the list first. The commit handler is called
                // directly because setting SelectedItem in code does not raise
                // SelectionChangeCommitted.
                Ui.Call(form, "comboBox_" + side + "ComPort_DropDown", form, EventArgs.Empty);
                var box = Field<ComboBox>(form, "comboBox_" + side + "ComPort");
                Assert.Contains(port, box.Items.Cast<string>());
                box.SelectedItem = port;
                Ui.Call(form, "comboBox_" + side + "ComPort_SelectionChangeCommitted", form, EventArgs.Empty);
            });
        }

        private static string Text(Form form, string field)
        {
            return Ui.Invoke(() => Field<Control>(form, field).Text);
        }

        private static void WaitEnabled(Form form, string field, int timeoutMs = 30000)
        {
            // Polls every 100 msec until the control is enabled. On timeout, it lists the titles
            // of all open forms to show what blocked the run.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Ui.Invoke(() => Field<Control>(form, field).Enabled))
            {
                Ui.WaitForm(f => f == form);   // fails at once on the fatal error dialog
                if (DateTime.Now > end)
                {
                    throw new TimeoutException(field + " not enabled; open: " + Ui.Invoke(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text))));
                }
                Thread.Sleep(100);
            }
        }

        private static string ReadBuffered(object port)
        {
            // The 300 msec pause lets the module's reply reach the buffer, since ReadExisting
            // returns only what has already arrived.
            Thread.Sleep(300);
            return (string)Call(port, "ReadExisting");
        }

        /// <summary>Leaves operation mode ("config"), enters processor mode and reads the module's "show" listing.</summary>
        private static Dictionary<string, string> Show(object port)
        {
            // The order matters: operation mode is left with "config" before processor mode is
            // entered and "show" is sent.
            Call(port, "WriteLine", "config");
            Call(port, "EnterProcessorConfigurationMode");
            Call(port, "WriteLine", "show");
            // Only lines containing ':' are kept. The value is the text between the first and
            // second colon, and a duplicated key makes ToDictionary throw.
            return ReadBuffered(port).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Where(l => l.Contains(':')).ToDictionary(l => l.Split(':')[0].Trim(), l => l.Split(':')[1].Trim());
        }
    }
}
