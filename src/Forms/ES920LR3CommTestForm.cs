/*
 * Runs a radio link test between two serial-attached modules, one sending and one receiving, and
 * shows the send and receive results. The user picks a COM port for each side and sets the
 * parameters. The start handler then checks the inputs and moves each module into a configurable
 * mode with ModuleTestPreperation. ParameterBatchWrite sends text commands, each waiting for an
 * "OK" reply, and then the module is switched to operation mode and its DataReceived handler is
 * attached. The sender transmits the test string sndCountMax times, paced by two
 * System.Timers.Timer instances: the interval timer and the time-on-air timer. Replies from both
 * ports are parsed on the UI thread; in reverse mode the receiver echoes the payload back and the
 * sender compares it. The flags SenderOneSequenceTesting and IntervalTimerPending, shared by the
 * timers and the parsers, decide who sends next. FinishTestProc or the cancel button stops both
 * timers and resets the modules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;

using ES920LRx_SettingTool.CP210x;
using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Util;
using System.Threading.Tasks;
using System.Threading;


namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR3通信テスト画面
    /// </summary>
    public class ES920LR3CommTestForm : BaseModuleCommTestForm
    {
        /// <summary>
        /// Assigned only when a CSV file is imported in button_param_Click, and then used to fill
        /// the form's controls; nothing else here reads it.
        /// </summary>
        private Es920lr3Param ModuleParameters;

        /// <summary>
        /// Static, so it is shared by every instance of this form. The cancel handler and
        /// FinishTestProc both lock it, so that stopping the timers and calling
        /// ResetAndBackOriginalState cannot interleave between the two.
        /// </summary>
        private static object lockObj = new object();

        /// <summary>
        /// COMポート一覧の管理情報
        /// </summary>
        private Dictionary<string, int> PortIndex = new Dictionary<string, int>();

        /// <summary>
        /// COMポート監視クラスの実体
        /// </summary>
        private ComPortListener portListener;

        /// <summary>
        /// A bit set that ResetAndBackOriginalState reads and writes. Bit 0x01 means the test
        /// finished and bit 0x02 means it was cancelled. Whichever path sets its bit first
        /// suppresses the other, and button_start_Click clears the value to 0 before each run.
        /// </summary>
        private int TestProcessFinishReason;

        // 双方向折り返しテストにおける送信間隔タイマー事象時点での送信シーケンス中判断用
        private bool SenderOneSequenceTesting = false;

        // 送信シーケンス中に送信間隔タイマー事象が発生したことを示す
        private bool IntervalTimerPending = false;

        /// <summary>
        /// LoRaデータレート(bps) [BW][SF]
        /// </summary>
        private readonly uint[,] DataRate = {
            { 7813, 4688, 2734, 1563, 879,  488,  269 , 146 },
            { 15625,9375, 5469, 3125, 1758, 977,  537,  293 },
            { 31250, 18750,10938, 6250, 3516, 1953, 1074, 586 }
        };

        /// <summary>
        /// LoRa送信時間(msec)-319byte送信-ACK OFF [BW][SF]
        /// </summary>
        private readonly uint[,] LoRaTimeOnAirMsec = {
            { 308, 308,308,534,  903,  1642, 2957,  4000 },
            { 154, 154,154,267,  452,  821,  1479, 2793 },
            { 77, 77, 77, 133, 226,  411,  739,  1397 }
        };

        /// <summary>
        /// FSK送信時間(msec) [データレートパターン]
        /// </summary>
        private readonly uint[] FskTimeOnAirMsec = { 100, 100, 100, 100, 100 };

        /// <summary>
        /// 最終受信RSSI値
        /// </summary>
        private int LastRssi = 0;

        /// <summary>
        /// 最大受信RSSI値
        /// </summary>
        private int MaxRssi = 0;

        /// <summary>
        /// 最小受信RSSI値
        /// </summary>
        private int MinRssi = 0;

        /// <summary>
        ///  平均受信RSSI値
        /// </summary>
        private int AvgRssi = 0;

        /// <summary>
        /// データ受信件数
        /// </summary>
        private int ReceiveCount = 0;

        /// <summary>
        /// 受信RSSI値の積算値
        /// </summary>
        private int AccumRssi = 0;

        /// <summary>
        /// 選択可能な帯域幅リスト
        /// </summary>
        private readonly List<String> bwItemList = new List<String> { "62.5kHz", "125kHz", "250kHz" };

        /// <summary>
        /// 選択可能なFSKデータレートリスト
        /// </summary>
        private readonly List<String> fskDataRateItemList = new List<String> { "50kbps", "100kbps", "150kbps" };

        /// <summary>
        /// パケット送信タイマー
        /// </summary>
        private System.Timers.Timer sendIntervalTimer;

        /// <summary>
        /// パケットAirOnタイマー
        /// </summary>
        private System.Timers.Timer timeOnAirTimer;

        /// <summary>
        /// パケット送信件数
        /// </summary>
        private int sndCount;

        /// <summary>
        /// パケット送信最大件数
        /// </summary>
        private int sndCountMax;

        /// <summary>
        /// パケット送信間隔
        /// </summary>
        private int sndInterval;

        /// <summary>
        /// パケットデータ
        /// </summary>
        private string sndData;

        /// <summary>
        /// Remembers the ACK choice made for one-direction tests. Reverse mode forces the ACK radio
        /// to off, and radioButton_testOneDirection_Click reads this flag to restore the earlier
        /// choice.
        /// </summary>
        private bool AckOnInOneDirectionMode = true;

        /// <summary>
        /// フォールバック受信成功
        /// </summary>
        private bool FallbackReceiveOk = false;

        /// <summary>
        /// 期待値受信失敗件数
        /// </summary>
        private int invalidReverseDataCount = 0;

        /// <summary>
        /// データ抜け件数
        /// </summary>
        private int lostReverseDataCount = 0;

        /// <summary>
        /// ACKタイムアウト件数
        /// </summary>
        private int AckTimeOutCount = 0;

        /// <summary>
        /// CCA失敗件数
        /// </summary>
        private int CarrierSenseFailCount = 0;

        /// <summary>
        /// 送信NG件数
        /// </summary>
        private int SendFailedCount = 0;

        /// <summary>
        /// Only Dispose reads this field, and it disposes it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A plain wrapper around senderPort. Setting it does not close or dispose the port it
        /// replaces; comboBox_senderComPort_SelectionChangeCommitted does that itself before
        /// assigning a new port.
        /// </summary>
        public SerialPort_ES920LR3 SenderPort
        {
            // The getter returns the backing field without opening the port, so callers check
            // IsOpen or open the port themselves.
            get { return senderPort; }
            // A null value here makes button_start_Click show the COM selection error for any mode
            // that needs the sender.
            set { senderPort = value; }
        }

        /// <summary>
        /// A plain wrapper around receiverPort. As with SenderPort, replacing the value does not
        /// dispose the old port.
        /// </summary>
        public SerialPort_ES920LR3 ReceiverPort
        {
            // Returns the backing field; null means no receiver port is selected.
            get { return receiverPort; }
            // The selection handlers also write the field directly, so both paths must keep it in
            // step with comboBox_receiverComPort.
            set { receiverPort = value; }
        }

        /// <summary>
        /// Backing field for SenderPort. The selection and dropdown handlers use this field
        /// directly, while the start, send and reset code goes through the property.
        /// </summary>
        private SerialPort_ES920LR3 senderPort;
        /// <summary>
        /// Backing field for ReceiverPort, used directly by the selection and dropdown handlers.
        /// </summary>
        private SerialPort_ES920LR3 receiverPort;
        /// <summary>
        /// Set at each start from CalcurateDataFoldBackTime and used as timeOnAirTimer.Interval in
        /// milliseconds. It bounds how long the sender waits for the reply to a send.
        /// </summary>
        private UInt32 DataFoldBackTime;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LR3CommTestForm() : base()
        {
            // The base constructor runs first, then InitializeComponent. The combo boxes are then
            // refilled with this form's three bandwidths and three FSK rates. The bandwidth index
            // order (62.5, 125, 250 kHz) is also the row index into DataRate and
            // LoRaTimeOnAirMsec, so those tables and this list must stay in the same order.
            InitializeComponent();
            Text = "ES920LR3 通信テスト";
            comboBox_bw.Items.Clear();
            comboBox_bw.Items.AddRange(bwItemList.ToArray());
            comboBox_dataRate.Items.Clear();
            comboBox_dataRate.Items.AddRange((fskDataRateItemList.ToArray()));
        }

        /// <summary>
        /// 詳細パラメータの初期設定
        /// </summary>
        private void SetDetailInitialParameter()
        {
            // Defaults for the detail panel: bandwidth index 1 (125kHz), spreading-factor index 2,
            // channel 1 in the range 1 to 38, ACK on, 3 retries and power 13.
            // CalcurateDataFoldBackTime and SelectDatarate index the tables with these selections,
            // so both combos must have a selection before those run.
            idTextBox_panId.Text = "0001";
            comboBox_bw.SelectedIndex = 1;
            comboBox_sf.SelectedIndex = 2;

            numericUpDown_ch.Value = 1;
            numericUpDown_ch.Minimum = 1;
            numericUpDown_ch.Maximum = 38;
            comboBox_dataRate.SelectedIndex = 0;
            // The FSK rate combo starts disabled because LoRa is the default protocol;
            // radioButton_LoRa_CheckedChanged enables it only when FSK is chosen.
            comboBox_dataRate.Enabled = false;

            // ACK
            radioButton_ackOn.Checked = true;
            // Both ACK radios are set explicitly so the pair is consistent even if one of them is
            // checked at design time.
            radioButton_ackOff.Checked = false;

            //再送回数
            numericUpDown_retryCount.Value = 3;
            // Power is preset here, but the control stays disabled from CommTestForm_Load until
            // UserOperationEnable runs after a test or a failure.
            numericUpDown_outputPow.Value = 13;
        }

        /// <summary>
        /// 通信テスト画面Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CommTestForm_Load(object sender, EventArgs e)
        {
            // Sets up the initial screen. Both timers must be created before TestStartEnable at
            // the end of this method, because that call stops them and would fail on a null timer.
            try
            {
                // Logged when the screen opens, matching the close message in
                // CommTestForm_FormClosed.
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3通信テスト画面起動"));
                groupBox_detailParam.Visible = false;
                // The output power field is locked at first, even though SetDetailInitialParameter
                // gives it a value.
                numericUpDown_outputPow.Enabled = false;

                // The timers are created once per form and reused for every test; only their
                // intervals and Start/Stop calls change between runs.
                sendIntervalTimer = CreateIntervalTimer();
                timeOnAirTimer = CreateAirOnTimer();

                // 両方向通信を初期値とする
                radioButton_comSndRcvMode.Checked = true;

                // 送受信のUIを有効にする
                SenderEnabled();
                // Both sides are enabled because the default mode, chosen just above, uses both
                // ports.
                ReceiverEnabled();

                label_perValue.Text = "0%";
                numericUpDown_sndcount.Value = 1;
                // Default interval of 5 seconds, which button_start_Click multiplies by 1000 for
                // the interval timer.
                numericUpDown_sndintval.Value = 5;

                // 単方向テストを初期値
                radioButton_testOneDirection.Checked = true;
                radioButton_testReverse.Checked = false;
                // The packet-error-rate panel is only meaningful in reverse mode, so it starts
                // disabled with the one-direction default.
                panel_per.Enabled = false;

                // Must run before the next line, which copies the ACK radio state that this method
                // has just set to on.
                SetDetailInitialParameter();
                // Initialises the remembered one-direction ACK choice from the default just set,
                // which is true.
                AckOnInOneDirectionMode = radioButton_ackOn.Checked;

                radioButton_LoRa.Checked = true;
                radioButton_FSK.Checked = false;
                // Both COM lists start empty. They are filled only when a dropdown opens, through
                // PortScan.
                comboBox_senderComPort.Items.Clear();
                comboBox_receiverComPort.Items.Clear();
                // Leaves Start enabled and Cancel disabled, with both timers stopped.
                TestStartEnable();

            }
            catch (Exception ex)
            {
                // Any setup failure is logged and the form closes, rather than being left half
                // initialised.
                Log.FatalErrorMessage(ex);
                this.Close();
            }

        }

        /// <summary>
        /// 通信テスト画面タイトルバーの[×]ボタンを押した際、起動するイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CommTestForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// 通信テスト画面終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CommTestForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // On close, both timers are stopped and disposed first so that neither can fire into a
            // form that is going away. Then any port that is still open is closed and disposed.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3通信テスト画面終了"));
                // Null checks are needed because CommTestForm_Load may have failed before the
                // timers were created.
                if (sendIntervalTimer != null)
                {
                    sendIntervalTimer.Stop();
                    sendIntervalTimer.Close();
                    sendIntervalTimer.Dispose();
                }

                if (timeOnAirTimer != null)
                {
                    timeOnAirTimer.Stop();
                    timeOnAirTimer.Close();
                    timeOnAirTimer.Dispose();
                }


                // The port can be null if none was chosen, or if a COM check or the other side's
                // selection released it.
                if (SenderPort != null)
                {
                    if (SenderPort.IsOpen)
                    {
                        // Close is called only on an open port, and Dispose is called in either
                        // case.
                        SenderPort.Close();
                    }
                    SenderPort.Dispose();
                }

                if (ReceiverPort != null)
                {
                    if (ReceiverPort.IsOpen)
                    {
                        ReceiverPort.Close();
                    }
                    ReceiverPort.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors during shutdown are only logged, so the form still closes.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 通信テスト開始ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_start_Click(object sender, EventArgs e)
        {
            // Starts a test. A chain of checks runs first, and each failure shows a dialog and
            // returns before any counter is reset. Then each side in use is opened, prepared,
            // configured and switched to operation mode, the receiver first. Finally the first
            // packet is sent and the timers are armed.
            Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3通信テスト開始ボタンクリック"));
            // テスト・モジュールの接続・設定状態チェック
            if ((radioButton_comSendMode.Checked && SenderPort == null) ||
                (radioButton_comRcvMode.Checked && ReceiverPort == null) ||
                ((radioButton_comSndRcvMode.Checked && (SenderPort == null || ReceiverPort == null))))
            {
                using (CustomOperationMessageForm msgForm =
                new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "COM設定エラー";
                    msgForm.MessageText = "COMが選択されていません。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, string.Format("COM指定なしエラー"));
                return;
            }

            // 送信モジュールの存在チェック
            if (radioButton_comSendMode.Checked || radioButton_comSndRcvMode.Checked)
            {
                // Checks that the chosen COM port still exists. If it does not, the combo
                // selection is cleared so the user must choose again, but the SenderPort object
                // itself is kept.
                if (!ComPortListener.IsConnected(SenderPort.PortName))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("送信モジュールが接続されていません。"));
                    using (CustomOperationMessageForm msgForm =
                      new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "モジュール接続エラー";
                        msgForm.MessageText = "送信側のモジュールが接続されていません。\r\nモジュールを接続し、COMを設定してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    // モジュールの再接続のためCOM選択を外す
                    comboBox_senderComPort.SelectedIndex = -1;
                    return;
                }
            }

            // 受信モジュールの存在チェック
            if (radioButton_comRcvMode.Checked || radioButton_comSndRcvMode.Checked)
            {
                // The same presence check for the receiver side, in the modes that use it.
                if (!ComPortListener.IsConnected(ReceiverPort.PortName))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("受信モジュールが接続されていません。"));
                    using (CustomOperationMessageForm msgForm =
                      new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "モジュール接続エラー";
                        msgForm.MessageText = "受信側のモジュールが接続されていません。COMを再設定してください。\r\nモジュールを接続し、COMを設定してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    // モジュールの再接続のためCOM選択を外す
                    comboBox_receiverComPort.SelectedIndex = -1;
                    return;
                }
            }


            // Both IDs are needed in every mode, because each side writes its own ID as ownid and
            // the other side's ID as dstid in ParameterBatchWrite.
            if (string.IsNullOrEmpty(idTextBox_senderOwnId.Text) || string.IsNullOrEmpty(idTextBox_receiverOwnId.Text))
            {
                using (CustomOperationMessageForm msgForm =
                  new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "ノードID設定エラー";
                    msgForm.MessageText = "送信側と受信側のノードIDを入力してください。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, string.Format("ノードID設定エラー"));
                return;
            }

            // The same ID on both sides is rejected; this check runs before the send-data check.
            if (idTextBox_senderOwnId.Text.Equals(idTextBox_receiverOwnId.Text))
            {
                using (CustomOperationMessageForm msgForm =
                  new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "ノードID指定エラー";
                    msgForm.MessageText = "送信側と受信側で同じノードIDが設定されています。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, string.Format("送信受信ownid重複エラー"));
                return;
            }

            if (radioButton_comSendMode.Checked || radioButton_comSndRcvMode.Checked)
            {
                // Test data is required only when this PC sends; receive-only mode never reads the
                // text box.
                if (string.IsNullOrEmpty(textBox_sendTestData.Text))
                {
                    using (CustomOperationMessageForm msgForm =
                    new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "送信データエラー";
                        msgForm.MessageText = "送信データを入力してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    Log.Write(Log.LogLevel.INFO, string.Format("送信データなしエラー"));
                    return;
                }
            }

            // A second check for identical IDs with a different title; if the one above passed,
            // this one passes too.
            if (idTextBox_senderOwnId.Text.Equals(idTextBox_receiverOwnId.Text))
            {
                using (CustomOperationMessageForm msgForm =
                      new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "ID指定エラー";
                    msgForm.MessageText = "送信側と受信側で同じIDが設定されています。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, string.Format("送信受信ownid重複エラー"));
                return;
            }

            // Clearing the finish bits lets ResetAndBackOriginalState act once more for this run.
            // The loss and mismatch counters are cleared so the error rate starts from zero.
            TestProcessFinishReason=0;
            invalidReverseDataCount = 0;
            lostReverseDataCount = 0;
            ReceiveCount = 0;
            AccumRssi = 0;
            this.label_perValue.Text = "0%";
            // Refresh repaints the label at once, because the steps below block the UI thread with
            // serial reads and sleeps.
            this.label_perValue.Refresh();

            // 受信件数リセット
            ReceiveCount = 0;
            // ReceiveCount is reset again here alongside its label, which keeps CalcRssi's
            // first-sample check (ReceiveCount == 1) correct for the new run.
            label_recvCount.Text = ReceiveCount.ToString();
            label_recvCount.Refresh();

            // 平均RSSIリセット
            label_avgRssiValue.Text = "-";
            label_avgRssiValue.Refresh();

            // 最終RSSIリセット
            label_lastRssiValue.Text = "-";
            label_lastRssiValue.Refresh();

            // 最大RSSIリセット
            label_maxRssiValue.Text = "-";
            label_maxRssiValue.Refresh();

            // 最小RSSIリセット
            label_minRssiValue.Text = "-";
            label_minRssiValue.Refresh();

            // 受信データエリアリセット
            textBox_reciverUartData.ResetText();
            // The receive log is newest-first, so old lines would otherwise mix with the new run.
            textBox_reciverUartData.Refresh();

            // 送信件数リセット
            sndCount = 0;
            label_sendCountValue.Text = "0";
            // sndCount must be 0 before the first SendData, because the interval and finish
            // decisions compare it with sndCountMax.
            label_sendCountValue.Refresh();

            // ACKタイムアウトリセット
            AckTimeOutCount = 0;
            // The ACK timeout, CCA and other-failure counters are updated only by
            // ParseSenderReceiveData, and the labels add the "回" suffix.
            label_ackTimeoutCount.Text = AckTimeOutCount.ToString() + "回";

            // CCA-NGリセット
            CarrierSenseFailCount = 0;
            label_ccaFailedCount.Text = CarrierSenseFailCount.ToString() + "回";

            // 他送信失敗リセット
            SendFailedCount = 0;
            label_otherSendFailCount.Text = SendFailedCount.ToString() + "回";

            // 往復通信エリアリセット
            textBox_SenderUartData.ResetText();
            // Clears the sender's send/echo log.
            textBox_SenderUartData.Refresh();



            // The receiver is configured before the sender, so that it is already listening when
            // the first packet is sent at the end of this block.
            try
            {
                // 受信・往復テストの場合は、受信側のUARTイベントを相手モジュールのNodeIDで動作。
                if (radioButton_comRcvMode.Checked || radioButton_comSndRcvMode.Checked)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3通信テスト受信側設定開始"));
                    // Opened only if closed, because the port may still be open from a COM check.
                    if (!ReceiverPort.IsOpen)
                    {
                        ReceiverPort.Open();
                    }

                    // 新たなイベント登録の前に既存のイベントを単に登録しているのみで、
                    // 既存のイベントハンドラで処理がされない場合がある（データ受信タイミングと当プログラム処理のタイミングのミスマッチにより、
                    // 新たなイベント処理にてデータ読み取りを行い、既存のイベントハンドラが未処理になることに起因）
                    // 当未処理対応のため、せっかく登録したイベントを一旦クリアします。
                    ReceiverPort.DataReceived -= CommTestReceiverDataReceive;

                    // 通信パラメータを設定するため、CP210Xリセットの動作モードへ移行しているかチェック
                    if (!ModuleTestPreperation(ReceiverPort, "受信"))
                    {
                        // ModuleTestPreperation has already shown its dialog and re-enabled the
                        // UI, so returning here leaves the form ready for another start.
                        return;
                    }

                    // 通信パラメータをまとめて書き込み
                    if (!ParameterBatchWrite(ReceiverPort, idTextBox_receiverOwnId.Text, idTextBox_senderOwnId.Text))
                    {
                        // ParameterBatchWrite has likewise already reported the failure and
                        // restored the buttons.
                        return;
                    }

                    // テスト条件への書き込みが完了してから、オペレーションモードに移行する
                    ReceiverPort.EnterProcessorOperationMode();

                    // The handler is attached only after configuration, so that the command
                    // replies read by ReadTo in ParameterBatchWrite are not also taken by the
                    // handler's ReadLine.
                    ReceiverPort.DataReceived += CommTestReceiverDataReceive;
                    // Discarding drops bytes left over from configuration, so the first line the
                    // handler reads is real traffic.
                    ReceiverPort.DiscardInBuffer();
                    ReceiverPort.DiscardOutBuffer();
                    System.Threading.Thread.Sleep(1000); // ACKモードの切替完了を待つ


                    // The receive statistics group is enabled only in the modes that use the
                    // receiver.
                    groupBox_rcvStatus.Enabled = true;
                }

                if (radioButton_comSendMode.Checked || radioButton_comSndRcvMode.Checked)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3通信テスト送信側設定開始"));
                    // The same open, prepare, configure and attach sequence as for the receiver,
                    // applied to the sender.
                    if (!SenderPort.IsOpen)
                    {
                        SenderPort.Open();
                    }

                    // 新たなイベント登録の前に既存のイベントを単に登録しているのみで、
                    // 既存のイベントハンドラで処理がされない場合がある（データ受信タイミングと当プログラム処理のタイミングのミスマッチにより、
                    // 新たなイベント処理にてデータ読み取りを行い、既存のイベントハンドラが未処理になることに起因）
                    // 当未処理対応のため、せっかく登録したイベントを一旦クリアします。
                    SenderPort.DataReceived -= CommTestSenderDataReceive;

                    // 通信パラメータを設定するため、CP210Xリセットの動作モードへ移行しているかチェック
                    if (!ModuleTestPreperation(SenderPort, "送信"))
                    {
                        // The dialog and UI restore were already done by ModuleTestPreperation.
                        return;
                    }

                    // 通信パラメータをまとめて書き込み
                    if (!ParameterBatchWrite(SenderPort, idTextBox_senderOwnId.Text, idTextBox_receiverOwnId.Text))
                    {
                        // The failure was already reported by ParameterBatchWrite.
                        return;
                    }

                    // テスト条件への書き込みが完了してから、オペレーションモードに移行する
                    SenderPort.EnterProcessorOperationMode();

                    // From here on, replies such as OK, NG codes and echoed data arrive through
                    // CommTestSenderDataReceive.
                    SenderPort.DataReceived += CommTestSenderDataReceive;

                    // 送信回数・間隔は単方向のみ有効とする
                    sndCountMax = decimal.ToInt32(this.numericUpDown_sndcount.Value);
                    // The interval is in seconds. A value of 0 means the next packet is sent as
                    // soon as the previous round ends, without the interval timer.
                    sndInterval = decimal.ToInt32(this.numericUpDown_sndintval.Value);
                    sndData = this.textBox_sendTestData.Text;
                    // Uses the protocol, bandwidth, spreading factor, retry and ACK selections as
                    // they are now, so those controls must not change during the run;
                    // UserOperationDisable locks them below.
                    DataFoldBackTime = CalcurateDataFoldBackTime();

                    Log.Write(Log.LogLevel.INFO, string.Format("テスト内容：{0}",
                            this.radioButton_testReverse.Checked == true ? "折り返し" : "単方向"));
                    Log.Write(Log.LogLevel.INFO, string.Format("送信回数：{0},送信間隔:{1}", sndCountMax, sndInterval));
                    Log.Write(Log.LogLevel.INFO, string.Format("送信データ：{0}", sndData));
                    Log.Write(Log.LogLevel.INFO, string.Format("通信往復待ち最大時間：{0}msec", DataFoldBackTime));

                    // 送信モードの場合のみ確認メッセージを行う
                    if (radioButton_comSendMode.Checked)
                    {
                        // コンフィグモードで動作させ、設定を切り替えた場合は、動作モード起動設定が無ければ、処理が進まないので、
                        // その旨のメッセージも出力する必要あり）
                        DialogResult msgFormResult = DialogResult.Cancel;
                        // Shown only in send-only mode, where the receiving module is run from
                        // another PC. If the user cancels, the configured sender is reset through
                        // the "Cancel" path, which sets bit 0x02, and the buttons go back to the
                        // idle state.
                        using (CustomOperationMessageTwoButtonsForm msgForm =
                        new CustomOperationMessageTwoButtonsForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Question;
                            msgForm.Title = "別PC側受信モジュールの通信テスト確認";
                            msgForm.MessageText = "別PCの受信モジュールを接続してテストを開始した後にOKを押してください。";
                            msgForm.ButtonFirstText = "OK";
                            msgForm.ButtonSecondText = "キャンセル";
                            msgFormResult = msgForm.ShowDialog(this);
                        }

                        if (msgFormResult == DialogResult.Cancel)
                        {
                            // Called before UserOperationEnable so that any reset message is shown
                            // while the controls are still locked.
                            ResetAndBackOriginalState("Cancel");
                            UserOperationEnable();
                            TestStartEnable();
                            return;
                        }
                    }

                    // Clears both buffers just before the first send, so no earlier bytes are read
                    // as a reply.
                    SenderPort.DiscardInBuffer();
                    SenderPort.DiscardOutBuffer();

                    // Both flags are cleared so that no stale deferral from a previous run causes
                    // an extra send.
                    SenderOneSequenceTesting = false;
                    IntervalTimerPending = false;

                    // Example: LoRa at 125kHz with spreading-factor index 2, ACK on, 3 retries,
                    // one-direction gives 154 + 300 + 12000 = 12454 ms.
                    timeOnAirTimer.Interval = DataFoldBackTime;

                    // 送信開始
                    SendData(sndData);
                    // The time-on-air timer is started right away only for a single send, or for
                    // every reverse test. In a one-direction test with several sends, it is
                    // started after the last send, either in the interval timer or in
                    // ParseSenderReceiveData. Example: with sndCountMax 1, sndCount is now 1 and
                    // the timer starts.
                    if (sndCountMax == 1 || radioButton_testReverse.Checked)
                    {
                        timeOnAirTimer.Start();
                    }

                    // The interval timer is needed only if sends remain and the interval is
                    // non-zero. With interval 0, later sends are driven by each reply or by the
                    // time-on-air timer.
                    if (sndCount < sndCountMax && sndInterval != 0)
                    {
                        sendIntervalTimer.Interval = sndInterval * 1000;
                        sendIntervalTimer.Start();
                    }
                }

                // Locks the controls for the length of the run; they are unlocked again by
                // FinishTestProc, by the cancel handler or by a failure path.
                TestCancelEnable();
                UserOperationDisable();
            }
            catch (Exception ex)
            {
                // Any exception during setup puts the buttons and controls back to the idle state.
                Log.FatalErrorMessage(ex);
                UserOperationEnable();
                TestStartEnable();
            }
        }

        /// <summary>
        /// 通信テスト中断ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_cancel_Click(object sender, EventArgs e)
        {
            // Stops a running test. The lock keeps this from interleaving with FinishTestProc. The
            // finally block re-enables the controls even after the early return or an exception.
            Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3通信テスト中断ボタンクリック"));
            try
            {
                lock (lockObj)
                {
                    
                    // The timers are stopped before the modules are reset, so neither timer can
                    // send into a port that is being closed.
                    if (sendIntervalTimer.Enabled)
                    {
                        sendIntervalTimer.Stop();
                    }

                    if (timeOnAirTimer.Enabled)
                    {
                        timeOnAirTimer.Stop();
                    }
                    // "Cancel" sets bit 0x02, unless the test already finished and set 0x01; in
                    // that case it returns without a dialog.
                    ResetAndBackOriginalState("Cancel");
                }
                return;
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
            finally
            {
                UserOperationEnable();
                TestStartEnable();
            }
        }

        /// <summary>
        /// 帯域幅変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_bw_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Applies the channel limits for the chosen bandwidth: 62.5 and 125kHz allow channels
            // 1 to 38, and 250kHz allows 1 to 19. A higher channel is forced to 19 after a
            // warning. The data-rate display is then recomputed.
            string selectedBw_sf = (string)comboBox_bw.SelectedItem;
            decimal ch = this.numericUpDown_ch.Value;

            if (selectedBw_sf.Equals("62.5kHz") || selectedBw_sf.Equals("125kHz"))
            {
                this.numericUpDown_ch.Maximum = 38;
                this.numericUpDown_ch.Minimum = 1;

                // Uses the value captured before any change; in this branch the channel is not
                // clamped, so it equals the current value.
                changeLabelChFrequency(ch);
            }
            else if (selectedBw_sf.Equals("250kHz"))
            {   // 19Chを超える値が選択されていた場合は警告メッセージを表示
                // Example: with channel 25 selected and 250kHz chosen, the warning is shown and
                // the channel becomes 19.
                if (this.numericUpDown_ch.Value > 19)
                {
                    using (CustomOperationMessageForm msgForm =
                    new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Exclamation;
                        msgForm.Title = "無線チャンネル制限";
                        msgForm.MessageText = "帯域幅250kHzのときは無線チャンネルを1～19の範囲で設定してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    this.numericUpDown_ch.Value = 19;
                }

                this.numericUpDown_ch.Maximum = 19;
                this.numericUpDown_ch.Minimum = 1;

                // Reads the value again because it may have just been clamped to 19.
                changeLabelChFrequency(this.numericUpDown_ch.Value);
            }
            // Shows the LoRa bit rate for the new bandwidth and spreading factor in the data-rate
            // box.
            SelectDatarate();
        }

        /// <summary>
        /// 詳細パラメータの無線チャンネル入力フィールド変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void numericUpDown_ch_ValueChanged(object sender, EventArgs e)
        {
            // Every channel change refreshes the centre-frequency label.
            decimal ch = this.numericUpDown_ch.Value;
            changeLabelChFrequency(ch);
        }

        /// <summary>
        /// 詳細パラメータのデータレート入力フィールド変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_dataRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Applies the channel limits for the FSK data rate: 50kbps allows 1 to 38, and 100 or
            // 150kbps allow 1 to 19, with a warning and a clamp to 19 when the value is higher.
            string selectedDataRate = comboBox_dataRate.SelectedItem.ToString();
            decimal ch = this.numericUpDown_ch.Value;

            if (selectedDataRate.Equals("50kbps"))
            {
                this.numericUpDown_ch.Minimum = 1;
                this.numericUpDown_ch.Maximum = 38;
                // No clamp is needed here, because 38 is the widest range.
                changeLabelChFrequency(ch);
            }
            else if (selectedDataRate.Equals("100kbps") || selectedDataRate.Equals("150kbps"))
            {
                // Example: channel 30 at 100kbps produces the warning and becomes 19.
                if (this.numericUpDown_ch.Value > 19)
                {
                    using (CustomOperationMessageForm msgForm =
                    new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Exclamation;
                        msgForm.Title = "無線チャンネル制限";
                        msgForm.MessageText = "データレート100kbps～150kHzのときは無線チャンネルを1～19の範囲で設定してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    this.numericUpDown_ch.Value = 19;
                }

                this.numericUpDown_ch.Minimum = 1;
                this.numericUpDown_ch.Maximum = 19;

                // Uses the channel value after the clamp.
                changeLabelChFrequency(this.numericUpDown_ch.Value);
            }
            else if (selectedDataRate.Equals("200kbps") || selectedDataRate.Equals("250kbps"))
            {
                if (this.numericUpDown_ch.Value > 12)
                {
                    using (CustomOperationMessageForm msgForm =
                    new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Exclamation;
                        msgForm.Title = "無線チャンネル制限";
                        msgForm.MessageText = "データレート200kbps～250kHzのときは無線チャンネルを1～12の範囲で設定してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    this.numericUpDown_ch.Value = 12;
                }

                this.numericUpDown_ch.Minimum = 1;
                this.numericUpDown_ch.Maximum = 12;

                changeLabelChFrequency(this.numericUpDown_ch.Value);
            }
        }

        /// <summary>
        /// 詳細パラメータのAck入力フィールド変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_ackOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while a test runs, which is when Start is disabled, so the remembered
                // ACK choice cannot change mid-test.
                if (!this.button_start.Enabled)
                {
                    return;
                }

                // With ACK off, the retry count and the ACK timeout display do not apply, so they
                // are disabled.
                if (radioButton_ackOff.Checked)
                {
                    this.numericUpDown_retryCount.Enabled = false;
                    this.panel_ackTimeoutHeader.Enabled = false;
                    this.label_ackTimeoutCount.Enabled = false;
                    this.radioButton_ackOff.Checked = true;
                    // Recorded only in one-direction mode, because reverse mode forces ACK off
                    // itself and must not overwrite the user's one-direction choice.
                    if (radioButton_testOneDirection.Checked)
                    {
                        AckOnInOneDirectionMode = false;
                    }
                }
                else
                {
                    this.radioButton_ackOn.Checked = true;
                    this.numericUpDown_retryCount.Enabled = true;
                    // ACK timeouts are counted from the sender's replies, so the counter is
                    // disabled when only the receiver is used.
                    if (radioButton_comRcvMode.Checked)
                    {
                        this.panel_ackTimeoutHeader.Enabled = false;
                        this.label_ackTimeoutCount.Enabled = false;
                    }
                    else {
                        this.panel_ackTimeoutHeader.Enabled = true;
                        this.label_ackTimeoutCount.Enabled = true;
                    }
                    // Remembers ACK on, which radioButton_testOneDirection_Click restores after a
                    // reverse test.
                    AckOnInOneDirectionMode = true;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 送信モジュール疎通確認処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_sndComCheck_Click(object sender, EventArgs e)
        {
            // Probes the sender port by opening it if needed and writing an empty line; no reply
            // is read here. If the port has disappeared, the port object is closed, disposed and
            // set to null, so Start rejects the setup until a new port is chosen.
            try
            {
                if (SenderPort != null)
                {
                    if (!ComPortListener.IsConnected(SenderPort.PortName))
                    {
                        SenderPort.Close();
                        SenderPort.Dispose();
                        // After this, button_start_Click shows the "COM not selected" error for
                        // modes that need the sender.
                        SenderPort = null;

                        using (CustomOperationMessageForm msgForm =
                          new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "COMテストエラー";
                            msgForm.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        return;
                    }
                    if (!SenderPort.IsOpen)
                    {
                        SenderPort.Open();
                    }
                    // WriteLine appends the port's NewLine, so the module receives an empty
                    // command line.
                    SenderPort.WriteLine("");
                }
                else
                {
                    using (CustomOperationMessageForm msgForm =
                    new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "COMテストエラー";
                        msgForm.MessageText = "COMを選択してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }

        }

        /// <summary>
        /// 受信モジュール疎通確認処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_rcvComCheck_Click(object sender, EventArgs e)
        {
            // The same probe for the receiver port, with the same release when the port is gone.
            try
            {
                if (ReceiverPort != null)
                {
                    if (!ComPortListener.IsConnected(ReceiverPort.PortName))
                    {
                        ReceiverPort.Close();
                        ReceiverPort.Dispose();
                        ReceiverPort = null;

                        using (CustomOperationMessageForm msgForm =
                          new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "COMテストエラー";
                            msgForm.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        return;
                    }
                    if (!ReceiverPort.IsOpen)
                    {
                        ReceiverPort.Open();
                    }
                    ReceiverPort.WriteLine("");
                }
                else
                {
                    using (CustomOperationMessageForm msgForm =
                    new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "COMテストエラー";
                        msgForm.MessageText = "COMを選択してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }

                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }

        }

        /// <summary>
        /// 送信モジュールCOM情報選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_senderComPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the sender list; the receiver's port is listed but not test-opened, so
                // its state is left alone.
                PortScan(comboBox_senderComPort, this.senderPort, this.receiverPort);
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 受信モジュールCOMポート情報選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_receiverComPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                // Mirror of the sender case, with the two ports swapped.
                PortScan(comboBox_receiverComPort, this.receiverPort, this.senderPort);
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 送信モジュールCOMポート情報選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_senderComPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Creates the sender port object for the chosen name. If the receiver already
                // holds that port, it is released and its selection cleared, so that one port is
                // never used by both sides. The previous sender object is disposed before it is
                // replaced.
                string senderportname = comboBox_senderComPort.SelectedItem.ToString();

                // An empty name leaves the current port unchanged.
                if (string.IsNullOrEmpty(senderportname))
                {
                    return;
                }

                // 受信側が接続されているCOMポートだったら受信側のポートを閉じてから
                if (receiverPort != null && senderportname.Equals(receiverPort.PortName))
                {
                    if (receiverPort.IsOpen)
                    {
                        receiverPort.Close();
                    }
                    receiverPort.Dispose();
                    receiverPort = null;

                    // 受信側にselectedされているCOMは無効化
                    this.comboBox_receiverComPort.SelectedIndex = -1;
                }

                if (this.senderPort != null)
                {
                    if (this.senderPort.IsOpen)
                    {
                        this.senderPort.Close();
                    }
                    this.senderPort.Dispose();
                }

                // The new port is not opened here; it opens on the COM check or at Start.
                SenderPort = new SerialPort_ES920LR3(senderportname);
                // PortIndex is filled only by CP210xPortScan. For names not found there,
                // PortCP210XIndex keeps the value the constructor gave it; elsewhere a value of -1
                // means resetting through the CP210x API is not available.
                if (PortIndex.ContainsKey(senderportname))
                {
                    SenderPort.PortCP210XIndex = PortIndex[senderportname];
                }

                // この時点で送信確認ボタンを有効にしておく
                button_sndComCheck.Enabled = true;
            }
            catch (Exception ex)
            {
                // If creating the port fails, the COM check button stays off so that a broken
                // selection cannot be probed.
                button_sndComCheck.Enabled = false;
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 受信モジュールCOMポート情報選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_receiverComPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Mirror of the sender selection: it takes the port away from the sender if both chose
            // the same name, disposes the old receiver and creates a new one.
            string receiverportname = null;
            try
            {
                receiverportname = comboBox_receiverComPort.SelectedItem.ToString();

                if (string.IsNullOrEmpty(receiverportname))
                {
                    return;
                }

                // 送信側が接続されているCOMポートだったら送信側のポートを閉じてから
                if (this.senderPort != null && receiverportname.Equals(senderPort.PortName))
                {
                    if (this.senderPort.IsOpen)
                    {
                        this.senderPort.Close();
                    }
                    this.senderPort.Dispose();
                    this.senderPort = null;

                    // 送信側にselectedされているCOMは無効化
                    this.comboBox_senderComPort.SelectedIndex = -1;
                }
                if (this.receiverPort != null)
                {
                    if (this.receiverPort.IsOpen)
                    {
                        this.receiverPort.Close();
                    }
                    this.receiverPort.Dispose();
                }

                ReceiverPort = new SerialPort_ES920LR3(receiverportname);
                if (PortIndex.ContainsKey(receiverportname))
                {
                    ReceiverPort.PortCP210XIndex = PortIndex[receiverportname];
                }

                // この時点で受信確認ボタンを有効にしておく
                button_rcvComCheck.Enabled = true;
            }
            catch (Exception ex)
            {
                // Disables the receiver check button after a failed selection.
                button_rcvComCheck.Enabled = false;
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// パラメーター選択処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_param_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("パラメータファイル選択ボタンクリック"));
                // Loads parameters from a CSV file into the controls. If the import fails, only
                // the error message is shown and the controls stay as they were.
                var dialog = new OpenFileDialog();
                dialog.Filter = "csv file (*.csv)|*.csv";

                //「開く」ダイアログボックスを表示する
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Es920lr3Param.ImportCsv reports problems by throwing, and its message is
                        // shown to the user as is.
                        this.ModuleParameters = Es920lr3Param.ImportCsv(dialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        using (CustomOperationMessageForm msgForm =
                  new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "パラメータ読出しエラー";
                            msgForm.MessageText = ex.Message;
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        return;
                    }

                    // 設定値表示
                    idTextBox_panId.Text = this.ModuleParameters.PanId;
                    // Only the exact value "FSK" selects FSK; any other protocol value is treated
                    // as LoRa.
                    if (this.ModuleParameters.Protocol.Equals("FSK"))
                    {
                        radioButton_FSK.Checked = true;
                        comboBox_dataRate.Enabled = true;
                        // Assigning SelectedItem to a text that is not in the list leaves the
                        // combo without that selection.
                        comboBox_dataRate.SelectedItem = this.ModuleParameters.DataRateFsk;
                        comboBox_bw.Enabled = false;
                        comboBox_sf.Enabled = false;
                        radioButton_LoRa.Checked = false;
                        changeLabelChFrequency(this.numericUpDown_ch.Value);
                    }
                    else
                    {
                        radioButton_LoRa.Checked = true;
                        comboBox_bw.Enabled = true;
                        comboBox_bw.SelectedItem = this.ModuleParameters.BandWidth;
                        comboBox_sf.Enabled = true;
                        comboBox_sf.SelectedItem = this.ModuleParameters.SpreadingFactor;
                        comboBox_dataRate.Enabled = false;
                        radioButton_FSK.Checked = false;
                        // Refreshes the data-rate text for the newly loaded bandwidth and
                        // spreading factor.
                        SelectDatarate();
                        changeLabelChFrequency(this.numericUpDown_ch.Value);
                    }

                    // The maximum is raised to 38 first, so any loaded channel up to 38 is
                    // accepted. The matching SelectionChangeCommitted handler is then called
                    // directly to warn and clamp. Example: channel 30 with 250kHz becomes 19 after
                    // the warning.
                    this.numericUpDown_ch.Maximum = 38;
                    this.numericUpDown_ch.Value = this.ModuleParameters.Channel;

                    // 帯域幅・データレートに応じたチャンネル制限
                    if (radioButton_FSK.Checked)
                    {
                        comboBox_dataRate_SelectionChangeCommitted(comboBox_dataRate, EventArgs.Empty);
                    }
                    else
                    {
                        comboBox_bw_SelectionChangeCommitted(comboBox_bw, EventArgs.Empty);
                    }

                    // ACK "ON" is remembered for one-direction tests, but the radio stays off
                    // while reverse mode is selected.
                    if (this.ModuleParameters.Ack.Equals("ON"))
                    {
                        AckOnInOneDirectionMode = true;
                        if (radioButton_testReverse.Checked)
                        {
                            this.radioButton_ackOn.Checked = false;
                            this.radioButton_ackOff.Checked = true;
                        }
                        else
                        {
                            this.radioButton_ackOn.Checked = true;
                            this.radioButton_ackOff.Checked = false;
                        }
                    }
                    else
                    {
                        AckOnInOneDirectionMode = false;
                        this.radioButton_ackOn.Checked = false;
                        this.radioButton_ackOff.Checked = true;
                    }

                    // The retry count and the ACK timeout display are enabled only for a
                    // one-direction test with ACK on, and the timeout display only when the sender
                    // is used.
                    if (this.radioButton_testReverse.Checked || this.radioButton_ackOff.Checked)
                    {
                        this.numericUpDown_retryCount.Enabled = false;
                        this.panel_ackTimeoutHeader.Enabled = false;
                        this.label_ackTimeoutCount.Enabled = false;
                    }
                    else
                    {
                        this.numericUpDown_retryCount.Enabled = true;
                        if (radioButton_comRcvMode.Checked)
                        {
                            this.panel_ackTimeoutHeader.Enabled = false;
                            this.label_ackTimeoutCount.Enabled = false;
                        }
                        else
                        {
                            this.panel_ackTimeoutHeader.Enabled = true;
                            this.label_ackTimeoutCount.Enabled = true;
                        }
                    }
                    // The imported OwnId goes to the sender and DstId to the receiver, which
                    // ParameterBatchWrite then writes crosswise as ownid and dstid.
                    this.numericUpDown_retryCount.Value = this.ModuleParameters.Retry;
                    this.numericUpDown_outputPow.Value = this.ModuleParameters.Power;
                    idTextBox_senderOwnId.Text = this.ModuleParameters.OwnId;
                    idTextBox_receiverOwnId.Text = this.ModuleParameters.DstId;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 双方向テスト動作の切替処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_testReverse_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignored while a test is running. Switching to reverse mode saves the current ACK
                // choice, forces ACK off, locks the ACK panel and enables the packet-error-rate
                // panel.
                if (!this.button_start.Enabled)
                {
                    return;
                }

                this.panel_per.Enabled = true;
                this.panel_ackTimeoutHeader.Enabled = false;
                this.label_ackTimeoutCount.Enabled = false;

                this.panel_ack.Enabled = false;

                // The choice is saved before the radios are forced off below; that order is what
                // lets the one-direction switch restore it.
                if (radioButton_ackOn.Checked)
                {
                    AckOnInOneDirectionMode = true;
                }
                else
                {
                    AckOnInOneDirectionMode = false;
                }

                this.radioButton_ackOn.Checked = false;
                this.radioButton_ackOff.Checked = true;
                this.numericUpDown_retryCount.Enabled = false;
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 単方向テスト動作の切替処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_testOneDirection_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.button_start.Enabled)
                {
                    return;
                }

                // Restores the ACK radios, the retry count and the timeout display from
                // AckOnInOneDirectionMode, so the choice made before reverse mode comes back.
                this.panel_per.Enabled = false;
                this.panel_ack.Enabled = true;
                if (AckOnInOneDirectionMode)
                {
                    this.radioButton_ackOn.Checked = true;
                    this.radioButton_ackOff.Checked = false;
                    this.numericUpDown_retryCount.Enabled = true;
                    // In receive-only mode the ACK timeout counter is never updated, so it stays
                    // disabled.
                    if (radioButton_comRcvMode.Checked)
                    {
                        this.panel_ackTimeoutHeader.Enabled = false;
                        this.label_ackTimeoutCount.Enabled = false;
                    }
                    else
                    {
                        this.panel_ackTimeoutHeader.Enabled = true;
                        this.label_ackTimeoutCount.Enabled = true;
                    }
                }
                else
                {
                    this.radioButton_ackOn.Checked = false;
                    this.radioButton_ackOff.Checked = true;
                    this.numericUpDown_retryCount.Enabled = false;
                    this.panel_ackTimeoutHeader.Enabled = false;
                    this.label_ackTimeoutCount.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 詳細通信パラメータ表示/非表示処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void checkBox_detailParam_CheckedChanged(object sender, EventArgs e)
        {
            // Toggles by checking panel visibility rather than the checkbox state, then widens or
            // narrows the form to match using the base class width constants.
            if (!groupBox_detailParam.Visible)
            {
                Width = EXTENDED_WIDTH;
                groupBox_detailParam.Visible = true;
                checkBox_detailParam.Text = "<<詳細";
            }
            else
            {
                groupBox_detailParam.Visible = false;
                Width = INITIAL_WIDTH;
                checkBox_detailParam.Text = "詳細>>";
            }
        }

        private void checkBox_detailParam_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter flips the checkbox, which raises CheckedChanged and so toggles the detail
            // panel.
            if (e.KeyChar.Equals('\r'))
            {
                checkBox_detailParam.Checked = checkBox_detailParam.Checked == true ? false : true;
            }
        }

        /// <summary>
        /// LoRaラジオボタン選択時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_LoRa_CheckedChanged(object sender, EventArgs e)
        {
            // When LoRa is chosen, the data-rate box becomes a read-only display of the computed
            // LoRa bit rate. When FSK is chosen, it goes back to a drop-down list starting at
            // 50kbps, because SelectDatarate had switched it to the Simple style.
            if (radioButton_LoRa.Checked)
            {
                comboBox_dataRate.Enabled = false;
                comboBox_bw.Enabled = true;
                comboBox_sf.Enabled = true;
                SelectDatarate();
                changeLabelChFrequency(this.numericUpDown_ch.Value);
            }
            else
            {
                comboBox_dataRate.Enabled = true;
                comboBox_bw.Enabled = false;
                comboBox_sf.Enabled = false;
                comboBox_dataRate.Enabled = true;
                comboBox_dataRate.DropDownStyle = ComboBoxStyle.DropDownList;
                // Index 0 is 50kbps, which allows the full channel range of 1 to 38.
                comboBox_dataRate.SelectedIndex = 0;
            changeLabelChFrequency(this.numericUpDown_ch.Value);

        }
        }

        /// <summary>
        /// Intentionally left empty; it overrides the base key handler for the ID boxes.
        /// </summary>
        protected override void commIdTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Left empty, so leaving an ID box triggers nothing on this form.
        /// </summary>
        protected override void commIdTextBox_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// COMポートスキャン処理
        /// </summary>
        /// <param name="targetComboBox"></param>
        /// <param name="targetPort"></param>
        /// <param name="opponentPort"></param>
        private void PortScan(ComboBox targetComboBox, SerialPort targetPort, SerialPort opponentPort)
        {
            // Both ports are closed before the scan. Every port the listener reports is added and
            // then test-opened; ports that throw an access or IO error are removed. The target's
            // own port is selected again, and the opposite side's port is kept without being
            // opened.
            if (targetPort != null && targetPort.IsOpen)
                targetPort.Close();
            if (opponentPort != null && opponentPort.IsOpen)
                opponentPort.Close();

            targetComboBox.Items.Clear();
            // A fresh ComPortListener is created on each dropdown, so the list reflects the ports
            // present right now.
            portListener = new ComPortListener();
            foreach (string port in portListener.AllPorts)
            {
                try
                {
                    targetComboBox.Items.Add(port);

                    // ポートが通信中に操作を行うとエラーが発生するため、
                    // 特定のポートは選択状態のまままにしておく
                    using (SerialPort conn = new SerialPort(port))
                    {
                        // The using block still disposes conn when continue jumps out of it.
                        if (targetPort != null && port.Equals(targetPort.PortName))
                        {
                            targetComboBox.SelectedItem = port;
                            continue;
                        }
                        else if (opponentPort != null && port.Equals(opponentPort.PortName))
                        {
                            continue;
                        }
                        // Opening and closing the port proves it can be used; an access or IO
                        // error drops it from the list.
                        conn.Open();
                        conn.Close();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    targetComboBox.Items.Remove(port);
                }
                catch (System.IO.IOException)
                {
                    targetComboBox.Items.Remove(port);
                }
            }
        }

        /// <summary>
        /// CP210ｘを利用したCOM情報の取得
        /// </summary>
        private void CP210xPortScan()
        {
            // Rebuilds PortIndex, which maps a COM port name to its CP210x device index; the
            // selection handlers copy that index into PortCP210XIndex. Each device is opened by
            // index, its VID, PID and serial number are read, and the port name is looked up from
            // them. If its part number can be read and is not 34, the device is skipped.
            PortIndex.Clear();
            int numOfDevices = 0;
            int bufferSize = 63;
            byte partNumber = 0;

            // CP210Xデバイス数リストの取得
            CP210x.CP210x.GetNumDevices(ref numOfDevices);

            for (int idx = 0; idx < numOfDevices; idx++)
            {
                IntPtr handle = IntPtr.Zero;
                char[] serialNumber = new char[bufferSize];
                ushort vendorId = 0;
                ushort productId = 0;
                byte serialNumberLength = 0;
                // Devices that fail to open are not added, so their ports keep their default
                // PortCP210XIndex.
                if (CP210x.CP210x.Open(idx, ref handle) == CP210x.CP210x_STATUS.SUCCESS)
                {
                    if (CP210x.CP210x.GetDeviceVid(handle, ref vendorId) == CP210x.CP210x_STATUS.SUCCESS &&
                        CP210x.CP210x.GetDevicePid(handle, ref productId) == CP210x.CP210x_STATUS.SUCCESS)
                    {
                        CP210x.CP210x_STATUS serialStatus = CP210x.CP210x.GetDeviceSerialNumber(handle, serialNumber, ref serialNumberLength);
                        // Terminates the buffer at the reported length before the string is built.
                        serialNumber[serialNumberLength] = '\0';
                        if (serialStatus == CP210x.CP210x_STATUS.SUCCESS
                           && (CP210x.CP210x.GetPartNumber(handle, ref partNumber) == CP210x.CP210x_STATUS.SUCCESS) && (partNumber != 34))
                        {
                            CP210x.CP210x.Close(handle);
                            continue;
                        }
                    }

                    // 0xFFFFで終わってしまうため、文字が抜けてしまう。有効な長さまでをやり取りに変換する
                    string serialNumberText= new string(serialNumber);
                    // Keeps only the first serialNumberLength characters, so any padding after the
                    // reported length is not part of the lookup key.
                    string serialNo = serialNumberText.Substring(0, serialNumberLength);
                    string portName = CP210x.CP210x.GetPortName(vendorId, productId, serialNo);

                    // Dictionary.Add throws if the same port name appears twice; nothing in this
                    // method catches that.
                    PortIndex.Add(portName, idx);

                    CP210x.CP210x.Close(handle);
                }
            }        
         }

        /// <summary>
        /// 通信テスト開始可能状態にする
        /// </summary>
        private void TestStartEnable()
        {
            // Besides setting the buttons, this stops both timers, so it needs the timers created
            // in CommTestForm_Load.
            sendIntervalTimer.Stop();
            timeOnAirTimer.Stop();
            this.button_cancel.Enabled = false;
            this.button_start.Enabled = true;
        }

        /// <summary>
        /// 通信テスト開始NGにする
        /// </summary>
        private void TestStartDisable()
        {
            // Disables both buttons.
            this.button_start.Enabled = false;
            this.button_cancel.Enabled = false;
        }

        /// <summary>
        /// 通信テスト中断できる状態にする
        /// </summary>
        private void TestCancelEnable()
        {
            // The running state: only Cancel can be pressed.
            this.button_start.Enabled = false;
            this.button_cancel.Enabled = true;
        }

        /// <summary>
        /// ユーザの操作メニューを無効にする
        /// </summary>
        protected override void UserOperationDisable()
        {
            // Locks every setting that CalcurateDataFoldBackTime, ParameterBatchWrite or the send
            // loop reads, so they cannot change during a run.
            this.panel_testPattern.Enabled = false;
            panel_protocol.Enabled = false;
            comboBox_senderComPort.Enabled = false;
            button_sndComCheck.Enabled = false;
            this.panel_sendParameters.Enabled = false;
            comboBox_receiverComPort.Enabled = false;
            button_rcvComCheck.Enabled = false;
            this.idTextBox_senderOwnId.Enabled = false;
            this.idTextBox_receiverOwnId.Enabled = false;
            this.panel_comMode.Enabled = false;
            this.button_param.Enabled = false;
            this.idTextBox_panId.Enabled = false;
            numericUpDown_ch.Enabled = false;
            numericUpDown_outputPow.Enabled = false;
            numericUpDown_retryCount.Enabled = false;

            comboBox_bw.Enabled = false;
            comboBox_sf.Enabled = false;
            this.panel_ack.Enabled = false;
        }

        /// <summary>
        /// ユーザの操作メニューを有効にする
        /// </summary>
        protected override void UserOperationEnable()
        {
            // Unlocks the controls for the current mode: the sender port, its check button and the
            // send settings only when this PC sends, and the receiver port and its check button
            // only when it receives. Protocol controls follow the LoRa/FSK choice, and the ACK
            // panel is enabled only for one-direction tests.
            this.panel_testPattern.Enabled = true;
            this.panel_comMode.Enabled = true;
            panel_protocol.Enabled = true;
            if (radioButton_comSendMode.Checked)
            {
                comboBox_senderComPort.Enabled = true;
                button_sndComCheck.Enabled = true;
                groupBox_sendParamSetting.Enabled = true;

                this.panel_sendParameters.Enabled = true;
            }
            else if (radioButton_comRcvMode.Checked)
            {
                comboBox_receiverComPort.Enabled = true;
                button_rcvComCheck.Enabled = true;
            }
            else
            {
                comboBox_senderComPort.Enabled = true;
                button_sndComCheck.Enabled = true;
                groupBox_sendParamSetting.Enabled = true;

                this.panel_sendParameters.Enabled = true;
                comboBox_receiverComPort.Enabled = true;
                button_rcvComCheck.Enabled = true;
            }

            this.idTextBox_senderOwnId.Enabled = true;
            this.idTextBox_receiverOwnId.Enabled = true;
            this.panel_comMode.Enabled = true;
            this.button_param.Enabled = true;
            if (radioButton_LoRa.Checked)
            {
                comboBox_dataRate.Enabled = false;
                comboBox_bw.Enabled = true;
                comboBox_sf.Enabled = true;
            }
            else
            {
                comboBox_dataRate.Enabled = true;
                comboBox_bw.Enabled = false;
                comboBox_sf.Enabled = false;
            }
            this.idTextBox_panId.Enabled = true;
            numericUpDown_ch.Enabled = true;
            numericUpDown_outputPow.Enabled = true;
            // Reverse mode keeps ACK and retry locked, in line with radioButton_testReverse_Click.
            if (radioButton_testOneDirection.Checked)
            {
                this.panel_ack.Enabled = true;
                numericUpDown_retryCount.Enabled = true;
            }
            else
            {
                this.panel_ack.Enabled = false;
                numericUpDown_retryCount.Enabled = false;
            }

            this.button_param.Enabled = true;
        }

        /// <summary>
        /// 折り返し待ち時間の算出
        /// </summary>
        /// <returns></returns>
        private UInt32 CalcurateDataFoldBackTime()
        {
            // Computes how long the sender waits for a reply, in milliseconds. It starts from the
            // table time on air for the selected bandwidth and spreading factor (or FSK rate) and
            // adds a fixed 300 ms margin. Reverse tests use twice the air time; one-direction
            // tests with ACK add 4000 ms for each retry.
            UInt32 nextTimeSpanMsec = 0;
            UInt32 numOfMargin = 0;
            UInt32 numOfRetry = decimal.ToUInt32(this.numericUpDown_retryCount.Value);

            if (radioButton_LoRa.Checked)
            {
                // Needs both combos to have a selection; an index of -1 would fall outside the
                // table.
                nextTimeSpanMsec = this.LoRaTimeOnAirMsec[comboBox_bw.SelectedIndex, comboBox_sf.SelectedIndex];

                // 無線チャンネルの設定やパラメータの設定、プロトコルモードの切替など、CP210xの処理により処理を待つための余裕時間
                numOfMargin = 300;
            }
            else
            {
                // Every FSK entry in the table is 100 ms, so the result does not depend on which
                // FSK rate is chosen.
                nextTimeSpanMsec = this.FskTimeOnAirMsec[comboBox_dataRate.SelectedIndex];
                numOfMargin = 300;
            }
            
            // 双方向テスト時は、折り返し通信時の送信時間、単方向テスト時はAirOn+余裕時間、ACK ONの場合はさらに4秒*retry回数が必要
            if (radioButton_testReverse.Checked)
            {
                // Example: 125kHz with spreading-factor index 2 gives 154 * 2 + 300 = 608 ms. The
                // ACK setting is not used here because reverse mode forces ACK off.
                return nextTimeSpanMsec * 2 + numOfMargin;
                
            }

            if (radioButton_ackOn.Checked)
            {
                // Example: 250kHz with spreading-factor index 7 and 2 retries gives 1397 + 300 +
                // 8000 = 9697 ms.
                return nextTimeSpanMsec + numOfMargin + 4000 * numOfRetry;
            }

            // Example: the same 250kHz and index 7 with ACK off gives 1397 + 300 = 1697 ms.
            return nextTimeSpanMsec + numOfMargin;
            
        }

        /// <summary>
        /// 入力データを送信する
        /// </summary>
        /// <returns></returns>
        protected override void SendData(string data)
        {
            // Sends only when the sender port is open; otherwise nothing happens and sndCount does
            // not grow. The payload written is the sndData field captured at start. Each send
            // increments sndCount, marks a round in progress so the interval timer defers, and
            // clears FallbackReceiveOk for the new echo.
            if (SenderPort != null && SenderPort.IsOpen)
            {
                SenderPort.WriteLine(sndData);
                sndCount++;
                SenderOneSequenceTesting = true;
                FallbackReceiveOk = false;
                DateTime thisTime = DateTime.Now;

                // Each new line is added at the top, so the log reads newest first.
                this.textBox_SenderUartData.Text = "[" + thisTime.ToString() + "] [-->]"
                                    + sndData + "\r\n" + this.textBox_SenderUartData.Text;

                label_sendCountValue.Text = sndCount.ToString();
                // Recomputes the error rate, because sndCount, its denominator, has just grown.
                calcPacketErrorRate();
            }
        }

        /// <summary>
        /// 送信モジュールから受信したデータの解析後の処理
        /// </summary>
        /// <param name="data"></param>
        private void ParseSenderReceiveData(string data)
        {
            try
            {
                // Runs on the UI thread, queued by CommTestSenderDataReceive. It decides whether
                // the current round has ended; if so, it either finishes the test or sends the
                // next packet at once when no interval wait is due.
                DateTime thisTime = DateTime.Now;
                bool finishProcess=false;
                if (data.Equals("OK"))
                {
                    // 単方向テストの場合は、送信成功で次の送信チャレンジを行う
                    if (radioButton_testOneDirection.Checked)
                    {
                        // In one-direction tests "OK" ends the round. In reverse tests it only
                        // acknowledges the send, and the round ends when the echo arrives or the
                        // time-on-air timer expires.
                        finishProcess = true;
                    }
                    else
                    {
                        //折り返しテストの場合は返信待ち
                    }
                }
                else if (data.StartsWith("NG"))
                {
                    // The two specific NG codes go to their own counters ("NG 103" to ACK timeouts
                    // and "NG 102" to CCA failures); any other NG line is logged and counted as
                    // another send failure.
                    if (data.Equals("NG 103"))
                    {
                        AckTimeOutCount++;
                        label_ackTimeoutCount.Text = AckTimeOutCount.ToString()+"回";
                    }
                    else if (data.Equals("NG 102"))
                    {
                        CarrierSenseFailCount++;
                        label_ccaFailedCount.Text = CarrierSenseFailCount.ToString()+"回";
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.WARN, string.Format("送信NG:{0}", data));
                        SendFailedCount++;
                        label_otherSendFailCount.Text = SendFailedCount.ToString()+"回";
                    }
                    // 送信NGの場合は、条件を満たせば次送信チャレンジを行う
                    if (radioButton_testOneDirection.Checked)
                    {
                        finishProcess = true;
                    }
                 }
                else if (radioButton_testReverse.Checked==true)
                {
                    // In reverse mode, any line longer than four characters is taken to be the
                    // echo. Its first four characters are dropped and the rest is compared with
                    // the sent data. Example: for sent data "ABC", a line "xxxxABC" matches and
                    // "xxxxABD" counts as invalid.
                    if(4 < data.Length)
                    {
                        // The timeout is cancelled only while sends remain; on the last send
                        // FinishTestProc below stops it anyway.
                        if(sndCount < sndCountMax)
                        {
                            timeOnAirTimer.Stop();
                        }
                        string rcvData = data.Substring(4, data.Length - 4);
                        // Marks the echo as received, so the time-on-air timer does not count this
                        // round as lost.
                        FallbackReceiveOk = true;

                        this.textBox_SenderUartData.Text = "[" + thisTime.ToString() + "] [<--]"
                                            + rcvData + "\r\n" + this.textBox_SenderUartData.Text;
                        if (!rcvData.Equals(sndData))
                        {
                            invalidReverseDataCount++;
                            calcPacketErrorRate();
                        }
                        finishProcess = true;
                    }
                }

                if(finishProcess)
                {
                    // Once the last packet's round ends, the test finishes. This method already
                    // runs on the UI thread, so Invoke calls FinishTestProc right away.
                    if (sndCountMax <= sndCount)
                    {
                        Invoke((Action)(() =>
                        {
                            // 送信終了
                            FinishTestProc();
                        }));

                        return;
                    }
                    else
                    {
                        // Ends the round, so that an interval timer firing from now on sends
                        // directly instead of deferring.
                        SenderOneSequenceTesting = false;
                        // If the interval is 0, or the interval already expired during the round
                        // (IntervalTimerPending), the next packet is sent after a 50 ms pause on
                        // the UI thread instead of waiting.
                        if (sndInterval == 0 || IntervalTimerPending)
                        {   // 次送信チャレンジ送信間隔が0もしくは送信間隔で埋められている場合は、待たずに即時送信チャレンジを行う
                            IntervalTimerPending = false;
                            if (sndCount < sndCountMax)
                            {
                                System.Threading.Thread.Sleep(50);
                                SendData(sndData);

                                // 最終送信の場合は、送信結果待ちのタイマを開始させる
                                if (sndCountMax <= sndCount)
                                {
                                    timeOnAirTimer.Stop();
                                    timeOnAirTimer.Start();
                                }
                                else
                                {
                                    //送信間隔タイマのサイクルが重なっていた場合は、次送信時の結果が束になって送信間隔タイマイベントと被ることを
                                    //避けるため、一度止めて、上記送信処理完了後に改めて、次タイミング用に送信間隔タイマを設定しなおす。
                                    if (sndInterval != 0)
                                    {
                                        // Restarting the interval timer measures the next interval
                                        // from this send, so it does not fire almost at once from
                                        // the old cycle.
                                        sendIntervalTimer.Stop();
                                        sendIntervalTimer.Start();
                                    }
                                    // In reverse mode every send needs a fresh echo timeout.
                                    if (radioButton_testReverse.Checked == true)
                                    {
                                        // 折り返しテストの場合は、受信結果待ちのタイマを開始させるために、改めてタイマーを起動する。
                                        timeOnAirTimer.Stop();
                                        timeOnAirTimer.Start();
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A parsing failure puts the controls back to idle, but the timers are only
                // stopped through TestStartEnable.
                Log.FatalErrorMessage(ex);
                UserOperationEnable();
                TestStartEnable();
            }
        }

        /// <summary>
        /// 受信モジュールから受信したデータの解析後の処理
        /// </summary>
        /// <param name="data"></param>
        private void ParseReciverReceiveData(string data)
        {
            // Runs on the UI thread. Lines of four characters or fewer are ignored. Otherwise the
            // first four characters are read as a 16-bit hex RSSI value, and .NET converts hex
            // text to Int16 as two's complement. Example: "FFB5" gives -75 dBm. If that prefix is
            // not valid hex, the line is dropped without being counted.
            string rcvData;
            try
            {

                DateTime thisTime = DateTime.Now;
                // データ受信を仮定する場合は、4文字以上の受信となるので、4文字以上の場合のみ解析
                if (4 < data.Length)
                {
                    string RssiText = data.Substring(0, 4);
                    int receivedRssi = 0;
                    try {
                        receivedRssi = Convert.ToInt16(RssiText, 16);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    // Counted only after a valid RSSI parse, and before CalcRssi, which relies on
                    // this count for its first-sample check and average.
                    ReceiveCount++;

                    label_recvCount.Text = ReceiveCount.ToString();
                    this.textBox_reciverUartData.Text = "[" + thisTime.ToString() + "] "
                        + receivedRssi.ToString() + " dBm" + "\r\n" + this.textBox_reciverUartData.Text;
                    CalcRssi(receivedRssi);

                    // 折り返しテストの場合は受信モジュールから受信したデータを送信モジュールに送り返す
                    if (radioButton_testReverse.Checked)
                    {
                        // The echo payload is everything after the four RSSI characters.
                        rcvData = data.Substring(4, data.Length - 4);

                        //送信側の折り返し受信タイミングとの被りを防ぐため開始処理のみ時差を付けて処理する。
                        // このまま受信モジュールから送信モジュールに折り返し送信すると、
                        // 送信モジュールでは送信後すぐに受信データが来るが、以下のどちらかの状態になる（もしかしたら、どちらもありえるかも）
                        // ・まだ、同期送信し終わって無く、送信モジュールで受信処理でテスト受信データに仮定して判断してしまう
                        // ・CPS210xで送信している中にデータ受信をしたので、モジュールの受信待ちが到達していない可能性があり、
                        // 　CommTestSenderDataReceive が受信を拾えない
                        Task.Run(() =>
                        {
                            // The echo is written from a background task after 100 ms, so the UI
                            // thread is not blocked. The output buffer is cleared first, so only
                            // this payload is sent.
                            System.Threading.Thread.Sleep(100);
                            if (ReceiverPort != null && ReceiverPort.IsOpen)
                            {
                                ReceiverPort.DiscardOutBuffer();
                                ReceiverPort.WriteLine(rcvData);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                UserOperationEnable();
                TestStartEnable();
            }
        }

        /// <summary>
        /// 電波強度の集計を行う
        /// </summary>
        private void CalcRssi(int rssi)
        {
            // Updates the statistics. The first sample of a run (ReceiveCount == 1) sets both max
            // and min; later samples widen them. The average is the running sum divided by
            // ReceiveCount using integer division. Example: -70 and -81 sum to -151, and -151 / 2
            // gives -75, truncated toward zero.
            LastRssi = rssi;
            if (ReceiveCount == 1)
            {
                MaxRssi = LastRssi;
                MinRssi = LastRssi;
            }
            else
            {
                if (MaxRssi < LastRssi)
                {
                    MaxRssi = LastRssi;
                }
                if (LastRssi < MinRssi)
                {
                    MinRssi = LastRssi;
                }
            }
            AccumRssi += LastRssi;

            // Relies on the caller having already incremented ReceiveCount, so the divisor is at
            // least 1.
            AvgRssi = AccumRssi / ReceiveCount;

            this.label_lastRssiValue.Text = LastRssi.ToString() + " dBm";
            label_maxRssiValue.Text = MaxRssi.ToString() + " dBm";
            label_minRssiValue.Text = MinRssi.ToString() + " dBm";
            label_avgRssiValue.Text = AvgRssi.ToString() + " dBm";
        }

        /// <summary>
        /// 送信モジュールから受信したデータのイベント登録する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommTestSenderDataReceive(object sender, SerialDataReceivedEventArgs e)
        {
            // Raised on a serial-port thread. ReadLine waits for a full line; if the read throws,
            // the event is logged and its data dropped. Parsing is queued to the UI thread with
            // BeginInvoke, so lines are handled in order without blocking the port thread.
            SerialPort_ES920LR3 port = (SerialPort_ES920LR3)sender;

            string data;
            try
            {
                data = port.ReadLine();
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.WARN, ex.Message);
                return;
            }
            Log.Write(Log.LogLevel.DEBUG, string.Format("送信側データ:{0}", data));
            this.BeginInvoke((Action)(() =>
            {
                ParseSenderReceiveData(data);
            }));
        }

        /// <summary>
        /// 受信モジュールから受信したデータのイベント登録する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommTestReceiverDataReceive(object sender, SerialDataReceivedEventArgs e)
        {
            // The receiver-side counterpart of CommTestSenderDataReceive. It reads one line and
            // queues ParseReciverReceiveData on the UI thread.
            SerialPort_ES920LR3 port = (SerialPort_ES920LR3)sender;

            string data;
            try
            {
                data = port.ReadLine();
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.WARN, ex.Message);
                return;
            }
            Log.Write(Log.LogLevel.DEBUG, string.Format("受信側データ:{0}", data));
            this.BeginInvoke((Action)(() =>
            {
                ParseReciverReceiveData(data);
            }));
        }

        /// <summary>
        /// テスト終了・中断時にモジュールを元の状態に戻す
        /// </summary>
        private void ResetAndBackOriginalState(string kind)
        {
            // Runs at the end of a test ("Finish") or on a cancel (any other value). The first
            // caller sets its bit and the other path then returns early. Each port in use is
            // closed and reset through the CP210x API when possible; otherwise the user is told
            // once to reset the module by hand.
            try
            {
                string message = null;
                string title = null;
                if (kind.Equals("Finish"))
                {
                    // Example: after a cancel has set 0x02, a late "Finish" from a timer returns
                    // here and shows no completion dialog.
                    if ((TestProcessFinishReason & 0x02)== 0x02)
                    {   // キャンセル操作でパラメータ復帰済みのため、
                        // 復帰操作は行わない
                        return;
                    }
                    // Sets the finished bit, which makes a later cancel return without another
                    // dialog.
                    TestProcessFinishReason |= 1;

                    title = "テスト完了";
                    message = "テストが完了しました。";
                }
                else
                {
                    // テスト完了済みの場合は、リセットメッセージが出てしまうので、抑止する
                    if ((TestProcessFinishReason & 0x01) == 0x01)
                    {
                        return;
                    }
                    TestProcessFinishReason |= 2;
                }

                // CP210xによるリセットが可能なモジュールはリセットし、
                // 不可の場合はモジュールのリセットを促すメッセージを表示する

                bool resetIssueShow = false;

                if (radioButton_comSendMode.Checked || radioButton_comSndRcvMode.Checked)
                {
                    if (SenderPort != null)
                    {
                        // Closed before resetting, so a later run opens the port afresh.
                        SenderPort.Close();
                        // An index of -1 means no CP210x device index is known, so the user is
                        // asked to reset the module manually.
                        if (SenderPort.PortCP210XIndex != -1)
                        {
                            SenderPort.ResetModule();
                        }
                        else {
                            if (string.IsNullOrEmpty(message))
                            {
                                title = "モジュールのリセット";
                                // Only for a cancel; message becomes non-null here so that the
                                // reminder below can be appended. On "Finish" the completion text
                                // is already set and is kept.
                                message = "";
                            }
                            if (!resetIssueShow)
                            {
                                if (!string.IsNullOrEmpty(message))
                                {
                                    message += "\r\n";
                                }
                                message += "再度テストを行う場合は、モジュールをリセットしてください。";
                            }
                            // Set so that the reminder is added at most once, even when both sides
                            // need a manual reset.
                            resetIssueShow = true;
                        }
                    }
                }

                if (radioButton_comRcvMode.Checked || radioButton_comSndRcvMode.Checked)
                {
                    if (ReceiverPort != null)
                    {
                        ReceiverPort.Close();
                        if (ReceiverPort.PortCP210XIndex != -1)
                        {
                            ReceiverPort.ResetModule();
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(message))
                            {
                                title = "モジュールのリセット";
                                message = "";
                            }
                            if (!resetIssueShow)
                            {
                                if (!string.IsNullOrEmpty(message))
                                {
                                    message += "\r\n";
                                }
                                message += "再度テストを行う場合は、モジュールをリセットしてください。";
                            }
                            resetIssueShow = true;
                        }
                    }
                }

                // No dialog appears when a cancel succeeds and every module could be reset through
                // the CP210x API.
                if (!string.IsNullOrEmpty(message))
                {
                    using (CustomOperationMessageForm msgForm =
                      new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Information;
                        msgForm.Title = title;
                        msgForm.MessageText = message;
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                UserOperationEnable();
                TestStartEnable();
            }
        }

        /// <summary>
        /// テスト完了の処理
        /// </summary>
        private void FinishTestProc()
        {
            // The lock keeps the stop-and-reset step from interleaving with the cancel handler.
            // The controls are re-enabled after the lock is released.
            lock (lockObj)
            {
                if (sendIntervalTimer != null)
                {
                    sendIntervalTimer.Stop();
                }

                if (timeOnAirTimer != null)
                {
                    timeOnAirTimer.Stop();
                }
                ResetAndBackOriginalState("Finish");
            }
            // Re-enables the controls after the modules have been reset.
            UserOperationEnable();
            TestStartEnable();
        }

        /// <summary>
        /// Shows the centre frequency for a channel: base + spacing * (channel - 1), in MHz. For
        /// example, 125kHz at channel 5 gives 920.6 + 0.2 * 4 = 921.4, and 250kHz at channel 19
        /// gives 920.7 + 0.4 * 18 = 927.9. If nothing matches, both values stay 0 and the label
        /// shows 000.0.
        /// </summary>
        protected override void changeLabelChFrequency(decimal channel)
        {
            double baseFrequency=0;
            double baseSpacing=0;
            if (radioButton_FSK.Checked)
            {
                if (comboBox_dataRate.SelectedItem.Equals("50kbps"))
                {
                    baseFrequency = 920.6;
                    baseSpacing = 0.2;
                }
                else if (comboBox_dataRate.SelectedItem.Equals("100kbps") || comboBox_dataRate.SelectedItem.Equals("150kbps"))
                {
                    baseFrequency = 920.7;
                    baseSpacing = 0.4;
                }
                else if (comboBox_dataRate.SelectedItem.Equals("200kbps") || comboBox_dataRate.SelectedItem.Equals("250kbps"))
                {
                    baseFrequency = 920.8;
                    baseSpacing = 0.6;
                }
            }
            else
            {
                if (comboBox_bw.SelectedItem.Equals("62.5kHz") || comboBox_bw.SelectedItem.Equals("125kHz"))
                {
                    baseFrequency = 920.6;
                    baseSpacing = 0.2;
                }
                else if (comboBox_bw.SelectedItem.Equals("250kHz"))
                {
                    baseFrequency = 920.7;
                    baseSpacing = 0.4;
                }
            }
            // The format "000.0" pads to three integer digits and one decimal place.
            label_chRange.Text = "(中心周波数:" + (baseFrequency + baseSpacing * ((double)channel - 1)).ToString("000.0") + "MHz)";
        }

        /// <summary>
        /// Creates the interval timer, which paces sends. Its Elapsed handler runs on a thread-pool
        /// thread and stops the timer first, so each interval is one-shot and is restarted by hand.
        /// </summary>
        private System.Timers.Timer CreateIntervalTimer()
        {
            System.Timers.Timer nextTimer = new System.Timers.Timer(1000);
            nextTimer.Elapsed += (sender, e) =>
            {
                nextTimer.Stop();
                // If a round is still in progress, the send is deferred by setting the flag.
                // ParseSenderReceiveData or the time-on-air timer then sends once the round ends.
                if (SenderOneSequenceTesting)
                {
                    IntervalTimerPending = true;
                    return;
                }

                // Invoke runs SendData synchronously on the UI thread, so sndCount has already
                // been updated when it is checked just below.
                Invoke((Action)(() => { 
                    SendData(sndData);
                }));

                // 最終送信の場合は、送信結果待ちのタイマを開始させる
                if (sndCountMax <= sndCount)
                {
                    timeOnAirTimer.Stop();
                    // After the last send, only the reply timeout is armed and the interval timer
                    // is not restarted.
                    timeOnAirTimer.Start();
                }
                else
                {
                    // Reverse mode needs a fresh echo timeout for every send.
                    if (radioButton_testReverse.Checked == true)
                    {
                        // 折り返しテストの場合は、受信結果待ちのタイマを開始させるために、改めてタイマーを起動する。
                        timeOnAirTimer.Stop();
                        timeOnAirTimer.Start();
                    }
                    // 次の送信に向けて送信間隔のタイマーを動かす。
                    nextTimer.Start();
                }
            };
            return nextTimer;
        }

        private System.Timers.Timer CreateAirOnTimer()
        {
            // Creates the time-on-air timer, which limits the wait for a reply. It is also
            // one-shot and stops itself first. In reverse mode a missing echo is counted as lost.
            // If sends remain and one is due (interval 0 or pending), it sends the next packet; if
            // no sends remain, it ends the test.
            System.Timers.Timer nextTimer = new System.Timers.Timer(1000);
            nextTimer.Elapsed += (sender, e) =>
            {
                nextTimer.Stop();

                // 折り返しテストの場合のみ、フォールバック受信できていない場合を考慮し
                // データ抜けとして集計する。

                // ただし、往復テスト時にフォールバックの処理完了が早く次送信タイミングと重なって、重複送信するケースはあり得るので、
                // ここで送信数インクリメントは行わない（むしろ紛らわしくなる）
                
                if (radioButton_testReverse.Checked && (FallbackReceiveOk == false))
                {
                    // Ends the round, so that a later interval timer tick sends directly instead
                    // of deferring.
                    SenderOneSequenceTesting = false;
                    lostReverseDataCount++;
                    calcPacketErrorRate();
                }

                // 送信件数が終端でない場合は、次回送信を行う。
                // 送信間隔と送信ほぼ時差なく動いた場合に重複して送信することを防ぐため、単方向モードは除外する。
                if (sndCount < sndCountMax)
                {
                    // Only reverse tests send from here; in one-direction tests the next send is
                    // left to the interval timer or the reply parser.
                    if ((radioButton_testReverse.Checked) && (sndInterval == 0 || IntervalTimerPending))
                    {   // 送信シーケンス中に送信間隔の時間が経過してしまった場合は、成功失敗にかかわらず、ここで送信すべき
                        // である。
                        IntervalTimerPending = false;

                        // Invoke runs SendData on the UI thread before the sends-left check that
                        // follows.
                        Invoke((Action)(() => {
                            SendData(sndData);
                        }));

                        if (sndCount < sndCountMax)
                        {
                            if (sndInterval != 0)
                            {
                                //送信間隔タイマのサイクルが重なっていた場合は、次送信時の結果が束になって送信間隔タイマイベントと被ることを避けるため、改めて送信間隔タイマを動かすため
                                // 送信間隔のタイマーを動かす。
                                sendIntervalTimer.Stop();
                                sendIntervalTimer.Start();
                            }
                        }

                        // 折り返しテストの場合は、受信結果待ちのタイマを開始させるために、改めてタイマーを起動する。
                        nextTimer.Start();
                    }
                }
                else
                {
                    // BeginInvoke queues FinishTestProc on the UI thread. If the last reply has
                    // already finished the test, the 0x01 bit makes this second call show no extra
                    // dialog.
                    BeginInvoke((Action)(() =>
                    {
                        // 送信終了
                        FinishTestProc();
                    }));

                }
            };
            return nextTimer;
        }

        private void calcPacketErrorRate()
        {
            BeginInvoke((Action)(() =>
            {
                // The error rate is 100 * (invalid + lost) / sent, using integer arithmetic.
                // Example: 1 invalid and 2 lost out of 10 sent gives 30%; 1 out of 3 gives 33%.
                this.label_perValue.Text = (100 * (invalidReverseDataCount + lostReverseDataCount) / (sndCount)).ToString() + "%";
            }));
        }

        /// <summary>
        /// Sends the LoRa bandwidth and spreading-factor commands, waiting after each for the
        /// module's "OK" with ReadTo. Any exception, such as a read timeout, is logged and makes
        /// the method return false.
        /// </summary>
        private bool LoRaParameterBatchWrite(SerialPort_ES920LR3 port)
        {
            try
            {
                if (comboBox_bw.SelectedItem != null)
                {
                    string selectedBw_sf = (string)comboBox_bw.SelectedItem;
                    if (selectedBw_sf.Equals("62.5kHz"))
                    {
                        // The bandwidth indexes 0, 1 and 2 in bwItemList map to the commands "bw
                        // 3", "bw 4" and "bw 5".
                        port.WriteLine("bw 3");
                    }
                    else if (selectedBw_sf.Equals("125kHz"))
                    {
                        port.WriteLine("bw 4");
                    }
                    else if (selectedBw_sf.Equals("250kHz"))
                    {
                        port.WriteLine("bw 5");
                    }

                    port.ReadTo("OK");
                }

                if (comboBox_sf.SelectedItem != null)
                {
                    // The spreading factor is sent as the text of the selected item.
                    port.WriteLine("sf " + comboBox_sf.SelectedItem.ToString());
                    port.ReadTo("OK");
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.ERROR, ex.Message);
                Log.Write(Log.LogLevel.ERROR, ex.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Switches the module with "protocol 3" and sends the FSK rate as the combo index plus
        /// one. Example: 50kbps at index 0 is sent as "rate 1". Any failure returns false.
        /// </summary>
        private bool FskParameterBatchWrite(SerialPort_ES920LR3 port)
        {
            try
            {
                port.WriteLine("protocol 3");
                port.ReadTo("OK");

                if (this.comboBox_dataRate.SelectedItem != null)
                {
                    port.WriteLine("rate " + (comboBox_dataRate.SelectedIndex + 1).ToString());
                    port.ReadTo("OK");
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.ERROR, ex.Message);
                Log.Write(Log.LogLevel.ERROR, ex.StackTrace);
                return false;
            }
            return true;
        }

        protected override void comboBox_sf_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Keeps the displayed LoRa bit rate in step with the spreading factor; errors are
            // logged with this form as the owner.
            try
            {
                SelectDatarate();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Configures one module while it is in a configurable mode. Each command is written as a
        /// line, followed by a blocking ReadTo for the expected reply, so the commands run strictly
        /// one after another. Any failure, including a false result from the protocol-specific
        /// writer, jumps to the catch block. That block shows an error, restores the idle UI and
        /// returns false.
        /// </summary>
        private bool ParameterBatchWrite(SerialPort_ES920LR3 port, string ownId, string dstId)
        {
            try
            {
                // パラメータ一括設定
                port.WriteLine("load");
                port.ReadTo("OK");
                // Discards whatever followed the "OK" before the next command is sent.
                port.DiscardInBuffer();

                // データ受信抑止条件のクリア
                port.WriteLine("");
                // Expects a reply containing "NG 001" to the empty line. ReadTo reads up to and
                // including it, so the next command starts from clean input.
                port.ReadTo("NG 001");

                // 両方向テスト時はトランスペアレント変更
                port.WriteLine("node 2");
                port.ReadTo("OK");

                // コンフィグモードでLoRaのパラメータを設定できているかチェックし、
                // 設定できていない場合はトレースを中止する
                bool parametersWritten=false;
                if (radioButton_LoRa.Checked)
                {
                    // The bandwidth and spreading factor (or the FSK protocol and rate) are
                    // written before the channel, which is written next.
                    parametersWritten = LoRaParameterBatchWrite(port);
                }
                else
                {
                    parametersWritten = FskParameterBatchWrite(port);
                }

                if (!parametersWritten)
                {
                    // A plain exception sends this to the catch block, which shows the shared
                    // configuration error dialog.
                    throw new Exception();
                }

                // チャンネルが0以外の場合のみ、チャンネルを書き込む
                if (!(this.numericUpDown_ch.Value == 0))
                {
                    port.WriteLine("channel " + this.numericUpDown_ch.Value.ToString());
                    port.ReadTo("OK");
                }

                // An empty PAN ID is not sent.
                if (!idTextBox_panId.Text.Equals(""))
                {
                    port.WriteLine("panid " + idTextBox_panId.Text);
                    port.ReadTo("OK");
                }

                // The caller passes its own side's ID as ownId and the other side's ID as dstId,
                // so each module addresses the other.
                port.WriteLine("ownid " + ownId);
                port.ReadTo("OK");
                port.WriteLine("dstid " + dstId);
                port.ReadTo("OK");

                string ackDisplayInfo=null;
                // "ack 1" is sent for ON and "ack 2" for OFF. The text is kept for the log line
                // below.
                if (radioButton_ackOn.Checked)
                {
                    port.WriteLine("ack 1");
                    ackDisplayInfo = "ON";
                }
                else
                {
                    port.WriteLine("ack 2");
                    ackDisplayInfo = "OFF";
                }

                port.ReadTo("OK");

                // backoff値など当ツールで管理できてない情報も含まれますが、取り合えず一旦、ツールの通信画面にあるパラメータを設定することにします。
                port.WriteLine("retry " + numericUpDown_retryCount.Value.ToString());
                port.ReadTo("OK");

                port.WriteLine("power " + this.numericUpDown_outputPow.Value.ToString());
                port.ReadTo("OK");

                // 送信確認時に折り返しにするモードは、パラメータの一括で変更できないので、手動で変更が必要
                port.WriteLine("transmode 1");
                port.ReadTo("OK");
                port.WriteLine("rcvid 2");
                port.ReadTo("OK");
                port.WriteLine("rssi 1");
                port.ReadTo("OK");
                port.WriteLine("format 1");
                port.ReadTo("OK");
                port.WriteLine("sendtime 0");
                port.ReadTo("OK");

                // The log line differs by protocol; LoRa logs bandwidth and spreading factor, FSK
                // logs the rate.
                if (radioButton_LoRa.Checked)
                { 
                    Log.Write(Log.LogLevel.INFO, string.Format("通信設定bw:{0},sf:{1},ch:{2}:panid:{3},ownid:{4},dstid:{5},ack:{6},power{7}", comboBox_bw.SelectedItem.ToString(),
                    comboBox_sf.Text, this.numericUpDown_ch.Value.ToString(), this.idTextBox_panId.Text, ownId, dstId, ackDisplayInfo, this.numericUpDown_outputPow.Value.ToString()));
                }
                else
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("通信設定rate:{0},ch:{1}:panid:{2},ownid:{3},dstid:{4},ack:{5},power{6}", comboBox_dataRate.SelectedItem.ToString(),
                    this.numericUpDown_ch.Value.ToString(), this.idTextBox_panId.Text, ownId, dstId, ackDisplayInfo, this.numericUpDown_outputPow.Value.ToString()));
                }
            }
            catch (Exception ex)
            {
                // Every failure in the sequence gives the same message, which suggests the port
                // may be connected to a different kind of module.
                Console.WriteLine(ex.Message);
                string err = "パラメーターの設定に失敗しました。";
                err += "\r\nES920LR3以外のモジュールに接続している可能性があります。";
                using (CustomOperationMessageForm msgForm =
                    new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "モジュール設定エラー";
                    msgForm.MessageText = err;
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                // Restores the idle state, because button_start_Click only returns after this
                // method returns false.
                UserOperationEnable();
                TestStartEnable();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the module for its mode with port.Check and brings it into a mode where parameters
        /// can be written. It returns false after showing a dialog and restoring the idle UI when
        /// that is not possible. Any mode string other than the four handled here throws and ends
        /// in the generic communication error.
        /// </summary>
        private bool ModuleTestPreperation(SerialPort_ES920LR3 port, string direction)
        {
            try
            {
                // 通信パラメータを設定するため、ES920LR3のモード状態を確認し、
                // プロセッサモードへ移行させる
                string moduleMode = port.Check();
                Log.Write(Log.LogLevel.INFO, string.Format("モジュールチェック：{0}", moduleMode));
                // In this mode, a single EnterProcessorConfigurationMode call is enough.
                if (moduleMode.Equals("Initial Mode"))
                {
                    // 初期化モードにある場合は、単純にプロセッサモードに対して命令を送るのみで可能
                    port.EnterProcessorConfigurationMode();
                }
                else if (moduleMode.Equals("Terminal Mode"))
                {
                    // CP210xリセット支援が使える場合はリセットを行う
                    if(port.PortCP210XIndex != -1)
                    {
                        // The port is closed before ResetModule and reopened afterwards, so the
                        // reset happens while the port is not held open.
                        if(port.IsOpen)
                        {
                            port.Close();
                        }

                        // Resets through the CP210x API, using the PortCP210XIndex set from
                        // PortIndex.
                        port.ResetModule();
                        // Reopened so that EnterProcessorConfigurationMode, after the wait, can
                        // talk to the module.
                        port.Open();
                    }
                    else
                    {
                        // CP210xリセットが出来ない場合は、直接モジュールリセットを促す
                        using (CustomOperationMessageForm msgForm =
                           new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Exclamation;
                            msgForm.Title = direction+"側モジュール";
                            msgForm.MessageText = direction+"側のモジュールをリセットした後OKを押してください。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                    }

                    // 動作モード→初期化モードへの遷移待ち
                    System.Threading.Thread.Sleep(200);

                    //　この時点で初期化しているはずなので、初期化モードに入る
                    port.EnterProcessorConfigurationMode();
                }
                else if (moduleMode.Equals("Processor Mode"))
                {
                    // 既に設定可能な状態なので何もしない
                }
                else if (moduleMode.Equals("Operation Mode"))
                {
                    // コンフィグモード遷移
                    port.WriteLine("config");

                    // リセット支援が使える場合はリセット支援を使い、使えない場合はエラーにする

                    if (port.PortCP210XIndex != -1)
                    {
                        // In this mode, parameters can be set only when a CP210x reset is
                        // available; the reset, wait and configuration entry follow the same path
                        // as in Terminal Mode.
                        if (port.IsOpen)
                        {
                            port.Close();
                        }

                        port.ResetModule();
                        port.Open();

                        // 動作モードへ移行が速すぎて、unfoundになるケースがあるので、一旦待ってコンフィグを送る
                        System.Threading.Thread.Sleep(200);
                        // 動作モード→初期化モードへの遷移
                        port.EnterProcessorConfigurationMode();
                    }
                    else
                    {
                        // Without reset support, the module cannot be taken out of operation mode
                        // here. The user is told to reset it, or to clear its "start in operation
                        // mode" setting, and the start is abandoned.
                        using (CustomOperationMessageForm msgForm =
                        new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = direction + "側モジュールエラー";
                            msgForm.MessageText = direction + "側モジュールが無線通信動作状態(オペレーションモード)のため通信パラメータを設定できません。";
                            msgForm.MessageText += "\r\nテストを中断します。";
                            msgForm.MessageText += "\r\n※" + direction + "側モジュールをリセット後に再度テストを開始してください。";
                            msgForm.MessageText += "\r\n※" + direction + "側モジュールが「オペレーションモード起動」設定の場合、設定を解除した後に再度テストを開始してください。";
                            msgForm.MessageText += "\r\n";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        // Restores the idle UI before returning false, so the caller can simply
                        // return.
                        UserOperationEnable();
                        TestStartEnable();
                        return false;
                    }
                }
                else
                {
                    // An unrecognised mode string becomes an exception, which produces the
                    // communication error dialog below.
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.ERROR, ex.Message);
                Log.Write(Log.LogLevel.ERROR, ex.StackTrace);
                using (CustomOperationMessageForm msgForm =
                      new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = direction + "側モジュール通信エラー";
                    msgForm.MessageText = direction+"モジュールと通信できません。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                // Like every failure path here, the controls are unlocked and Start is re-enabled.
                UserOperationEnable();
                TestStartEnable();

                return false;
            }
            
            // True means the module is in a mode where ParameterBatchWrite can run.
            return true;
        }

        private void SelectDatarate()
        {
            // Shows the LoRa bit rate for the current bandwidth and spreading factor as read-only
            // text. It does nothing until both combos have a selection. Example: 125kHz (index 1)
            // with spreading-factor index 2 shows "5469bps". The box switches to the Simple style,
            // because a DropDownList cannot display text that is not in its list.
            if ((comboBox_bw.SelectedIndex != -1) && (comboBox_sf.SelectedIndex != -1))
            {
                uint DATA_RATE = DataRate[comboBox_bw.SelectedIndex, comboBox_sf.SelectedIndex];
                comboBox_dataRate.DropDownStyle = ComboBoxStyle.Simple;
                comboBox_dataRate.Text = DATA_RATE.ToString() + "bps";
                comboBox_dataRate.Enabled = false;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when it exists, then lets the base form release
            // the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード
        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで修正しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2.SuspendLayout();
            this.groupBox_receiver.SuspendLayout();
            this.groupBox_sender.SuspendLayout();
            this.panel_sndInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndintval)).BeginInit();
            this.panel_sndCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndcount)).BeginInit();
            this.panel_testSendData.SuspendLayout();
            this.panel_testPattern.SuspendLayout();
            this.groupBox_sndStatus.SuspendLayout();
            this.panel_per.SuspendLayout();
            this.panel_sendCount.SuspendLayout();
            this.groupBox_rcvStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).BeginInit();
            this.groupBox_protocol.SuspendLayout();
            this.panel10.SuspendLayout();
            this.groupBox_testPattern.SuspendLayout();
            this.groupBox_sendParamSetting.SuspendLayout();
            this.panel_protocol.SuspendLayout();
            this.panel_comMode.SuspendLayout();
            this.groupBox_comMode.SuspendLayout();
            this.panel_sendParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_receiverComPort
            // 
            this.comboBox_receiverComPort.Size = new System.Drawing.Size(182, 23);
            // 
            // comboBox_senderComPort
            // 
            this.comboBox_senderComPort.Size = new System.Drawing.Size(182, 23);
            // 
            // numericUpDown_outputPow
            // 
            this.numericUpDown_outputPow.Enabled = false;
            // 
            // checkBox_detailParam
            // 
            this.checkBox_detailParam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBox_detailParam_KeyPress);
            // 
            // ES920LR3CommTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(844, 659);
            this.Name = "ES920LR3CommTestForm";
            this.Text = "ES920LR3 通信テスト";
            this.groupBox2.ResumeLayout(false);
            this.groupBox_receiver.ResumeLayout(false);
            this.groupBox_sender.ResumeLayout(false);
            this.panel_sndInterval.ResumeLayout(false);
            this.panel_sndInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndintval)).EndInit();
            this.panel_sndCount.ResumeLayout(false);
            this.panel_sndCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndcount)).EndInit();
            this.panel_testSendData.ResumeLayout(false);
            this.panel_testSendData.PerformLayout();
            this.panel_testPattern.ResumeLayout(false);
            this.panel_testPattern.PerformLayout();
            this.groupBox_sndStatus.ResumeLayout(false);
            this.groupBox_sndStatus.PerformLayout();
            this.panel_per.ResumeLayout(false);
            this.panel_per.PerformLayout();
            this.panel_sendCount.ResumeLayout(false);
            this.panel_sendCount.PerformLayout();
            this.groupBox_rcvStatus.ResumeLayout(false);
            this.groupBox_rcvStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).EndInit();
            this.groupBox_protocol.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.groupBox_testPattern.ResumeLayout(false);
            this.groupBox_sendParamSetting.ResumeLayout(false);
            this.panel_protocol.ResumeLayout(false);
            this.panel_protocol.PerformLayout();
            this.panel_comMode.ResumeLayout(false);
            this.panel_comMode.PerformLayout();
            this.groupBox_comMode.ResumeLayout(false);
            this.panel_sendParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
