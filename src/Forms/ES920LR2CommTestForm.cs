/*
 * Runs a Windows Forms screen that configures one or two ES920LR2 radio modules over serial ports
 * and runs a send and receive test between them. The start handler checks the chosen ports and
 * IDs, prepares and configures the receiver module, then the sender, and then sends the first
 * line. Module replies arrive on serial event threads and are parsed on the UI thread. Two
 * System.Timers timers pace further sends and bound each send sequence. Finish and cancel both go
 * through ResetAndBackOriginalState, and a bit flag plus a shared lock keep only the first of them
 * running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using FTD2XX_NET;

using ES920LRx_SettingTool.Util;
using ES920LRx_SettingTool.Data.Database;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR2用通信テスト画面クラスです。
    /// </summary>
    public class ES920LR2CommTestForm : BaseModuleCommTestForm
    {
        //保持モジュールパラメータ
        private Es920lr2Param ModuleParameters = null;

        /// <summary>
        /// Replaced by every PortScan call; its AllPorts list supplies the names offered in both
        /// port drop-downs, and its static IsConnected check guards start and the check buttons.
        /// </summary>
        private ComPortListener portListener = null;

        //テスト終了判別用ビットフラグ指定理由
        //          以下のbit値の加算値
        //     0 : テスト未終了
        //     1 : テスト正常及び異常終了のいずれか
        //     2 : リセットによるテスト中止(ボタン中断,画面遷移,アプリケーション終了)
        private int TestProcessFinishReason = 0;

        //送信１シーケンス実行中を判別するメンバ
        private bool SenderOneSequenceTesting = false;

        //次の送信をタイマで起動する場合true
        private bool IntervalTimerPending = false;

        //テスト結果表示用メンバ
        int LastRssi = 0;
        /// <summary>
        /// MaxRssi and MinRssi are seeded from the first reading of each test, when ReceiveCount is
        /// 1, and only widened afterwards, so values left from an earlier run are never compared.
        /// </summary>
        int MaxRssi = 0;
        int MinRssi = 0;
        int AvgRssi = 0;
        /// <summary>
        /// Counts only lines whose four-character header parsed as hex; it selects CalcRssi's
        /// first-sample branch and divides the average, so it is at least 1 whenever CalcRssi runs.
        /// </summary>
        int ReceiveCount = 0;
        /// <summary>
        /// Running sum of every RSSI in the current test; start resets it and ReceiveCount
        /// together, so the shown average covers this run only.
        /// </summary>
        int AccumRssi = 0;

        //送信間隔
        private System.Timers.Timer sendIntervalTimer = null;
        /// <summary>
        /// Bounds one send sequence. Start sets its Interval from CalcurateDataFoldBackTime, and
        /// its Elapsed handler counts a missing echo, sends again in reverse mode, or finishes the
        /// test after the last send.
        /// </summary>
        private System.Timers.Timer timeOnAirTimer = null;

        //送信カウント
        private int sndCount = 0;
        //送信回数
        private int sndCountMax = 0;
        //送信間隔
        private int sndInterval = 0;
        //送信データ
        private string sndData = "";
        //折り返し通信用
        private bool FallbackReceiveOk = false;
        //折り返し時の受信データ不正数
        private int invalidReverseDataCount = 0;
        //折り返し時の受信データ無し数
        private int lostReverseDataCount = 0;
        //ACKタイムアウトカウント数
        private int AckTimeOutCount = 0;
        //キャリアセンス不良カウント数
        private int CarrierSenseFailCount = 0;
        //その他送信失敗カウント数
        private int SendFailedCount = 0;
        /// <summary>
        /// ES920LR2送信モジュールに接続されているシリアルポートクラス(ES920LR2用)
        /// </summary>
        SerialPort_ES920LR2 senderPort = null;
        /// <summary>
        /// Null until a sender port is chosen. It goes back to null when the sender check finds the
        /// port gone, or when the receiver drop-down takes the same name, and start refuses any
        /// mode that needs a null port.
        /// </summary>
        public SerialPort_ES920LR2 SenderPort { get { return senderPort; } set { senderPort = value; } }
        /// <summary>
        /// ES920LR2受信モジュールに接続されているシリアルポートクラス(ES920LR2用)
        /// </summary>
        SerialPort_ES920LR2 receiverPort = null;
        /// <summary>
        /// Mirrors SenderPort for the receiving module; choosing its name in the sender drop-down
        /// disposes it and sets it to null.
        /// </summary>
        public SerialPort_ES920LR2 ReceiverPort { get { return receiverPort; } set { receiverPort = value; } }
        //単方向通信モードでのACK設定状態
        private bool AckOnInOneDirectionMode = true;
        //FTDiインデックス開設情報
        private Dictionary<string, int> PortIndex = new Dictionary<string, int>();

        /// <summary>
        /// Milliseconds computed once per start and used as the sequence timer's Interval. The
        /// smallest table entry is 38 and 300 is always added, so it is at least 338 and never
        /// zero.
        /// </summary>
        private uint DataFoldBackTime = 0;

        /// <summary>
        /// Designer container released in Dispose; nothing in this class adds components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The row is comboBox_bw.SelectedIndex and the column is comboBox_sf.SelectedIndex.
        /// SelectDatarate shows the entry with a bps suffix; the default indices [1,2] give
        /// 5469bps.
        /// </summary>
        private readonly uint[,] DataRate = { 
        { 7813,  4688, 2734, 1563, 879, 488, 269, 146 }, // 62.5kHz
        {15625,  9375, 5469, 3125, 1758, 977, 537, 293 }, // 125kHz
        {31250, 18750,10938, 6250, 3516,1953,1074, 586 }, // 250kHz
        {62500, 37500,21875,12500, 7031,3906,2148,1172 }};// 500kHz

        /// <summary>
        /// Indexed like DataRate, in milliseconds for one transmission. CalcurateDataFoldBackTime
        /// builds the sequence timeout from it; the default [1,2] gives 154.
        /// </summary>
        private readonly uint[,] LoRaTimeOnAirMsec = {{308,  308,  308,  534,  903, 1642, 2957, 4000},   // 62.5kHz
                                                      {154,  154,  154,  267,  452,  821, 1479, 2793},   //  125kHz
                                                      { 77,   77,   77,  133,  226,  411,  739, 1397},   //  250kHz
                                                      { 38,   38,   38,   67,  113,  205,  370,  698}};  //  500kHz

        /// <summary>
        /// Indexed by comboBox_dataRate.SelectedIndex. Its five entries match the five FSK rates
        /// handled in the rate handler, and each rate currently gets 100 ms.
        /// </summary>
        private readonly uint[] FskTimeOnAirMsec = { 100, 100, 100, 100, 100 };

        /// <summary>
        /// ES920LR2通信テスト画面クラスのコンストラクタ
        /// </summary>
        public ES920LR2CommTestForm() : base()
        {
            // Must run before any control is touched. It also wires the Enter-key handler of the
            // detail checkbox.
            InitializeComponent();
            //タイトル
            Text = "ES920LR2 通信テスト";
        }

        /// <summary>
        /// 初期値設定画面用の通信パラメータを設定します
        /// </summary>
        private void SetDetailInitialParameter()
        {
            //ES920LR2固有のパラメータを設定する
            idTextBox_panId.Text = "0001";
            // The time-on-air and data-rate tables are read with these same indices, so the
            // default combination here is [1,2] in both tables.
            comboBox_bw.SelectedIndex = 1;//125kHz
            comboBox_sf.SelectedIndex = 2;//SF9
            numericUpDown_ch.Value = 1;
            // Value is set before the limits, so 1 must already lie inside the designer's range at
            // that point. 1 to 38 is the widest channel range any bandwidth or rate allows below.
            numericUpDown_ch.Minimum = 1;
            numericUpDown_ch.Maximum = 38;
            comboBox_dataRate.SelectedIndex = 0;
            // The rate box stays disabled while LoRa is active, because SelectDatarate fills it
            // with a computed value rather than a choice.
            comboBox_dataRate.Enabled = false;
            radioButton_ackOn.Checked = true;
            radioButton_ackOff.Checked = false;
            numericUpDown_retryCount.Value = 3;
            numericUpDown_outputPow.Value = 13; //20mW
        }

        /// <summary>
        /// モジュール通信テスト画面ロード時に呼び出されます
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void CommTestForm_Load(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("ES920LR2通信テスト画面起動"));

                //特定の画面サイズで非表示にしたい画面部品
                groupBox_detailParam.Visible = false;

                //タイマ生成
                sendIntervalTimer = CreateIntervalTimer();
                // Both timers must exist before TestStartEnable at the end of this method, because
                // it calls Stop on each of them.
                timeOnAirTimer = CreateAirOnTimer();

                //送受信
                radioButton_comSndRcvMode.Checked = true;
                SenderEnabled();
                ReceiverEnabled();

                // packet error rate
                label_perValue.Text = "0%";

                //設定値を起動時のデフォルト値に戻す。
                //送信テスト設定
                numericUpDown_sndcount.Value = 1;
                numericUpDown_sndintval.Value = 5;
                radioButton_testOneDirection.Checked = true;
                radioButton_testReverse.Checked = false;
                panel_per.Enabled = false;

                //詳細設定
                SetDetailInitialParameter();

                // Seeds the remembered one-direction ACK choice from the default just set, so
                // switching to reverse and back restores ACK ON.
                AckOnInOneDirectionMode = radioButton_ackOn.Checked;

                //プロトコル
                radioButton_LoRa.Checked = true;
                radioButton_FSK.Checked = false;

                // Port lists start empty; they are filled only when a drop-down opens and PortScan
                // runs.
                comboBox_senderComPort.Items.Clear();
                comboBox_receiverComPort.Items.Clear();

                //通信パラメータ
                TestStartEnable();
            }
            catch (Exception ex)
            {
                // Any failure while preparing the screen is logged and the form closes, instead of
                // staying open with partly set controls.
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// モニタ画面をクローズしようとすると発生するイベントです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void CommTestForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// モニタ画面クローズ後に発生するイベントです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void CommTestForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("ES920LR2通信テスト画面終了"));

                // Timers are stopped before disposal so no new Elapsed callback is raised while
                // the ports below are being closed.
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

                //送信デバイスポート開放
                if (SenderPort != null)
                {
                    // Each port is closed before Dispose so the COM port is released even if the
                    // wrapper keeps other resources.
                    if (SenderPort.IsOpen) { SenderPort.Close(); }

                    SenderPort.Dispose();
                }
                //受信デバイスポート開放
                if (ReceiverPort != null)
                {
                    if (ReceiverPort.IsOpen) { ReceiverPort.Close(); }

                    ReceiverPort.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 開始ボタンクリックイベントハンドラです。
        /// 選択されたポートのモジュールと通信します。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void button_start_Click(object sender, EventArgs e)
        {
            // Checks run in this order: a port object exists for each side the mode needs, the
            // module on it is still connected, both node IDs are filled and differ, and send data
            // exists. Each failure shows a dialog and returns before any counter or module is
            // touched.
            Log.Write(Log.LogLevel.INFO, String.Format("ES920LR2通信テスト開始ボタンクリック"));

            //(1)通信可能な送受モジュールが見つからない
            if (((radioButton_comSendMode.Checked) && (SenderPort == null))
                || ((radioButton_comRcvMode.Checked) && (ReceiverPort == null))
                || ((radioButton_comSndRcvMode.Checked) && ((SenderPort == null) || (ReceiverPort == null))))
            {
                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "COM設定エラー";
                    form.MessageText = "COMが選択されていません。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, String.Format("COM指定なしエラー"));
                return;
            }

            //送信側

            //通信可能な送信モジュールが見つからない
            if ((radioButton_comSendMode.Checked) || (radioButton_comSndRcvMode.Checked))
            {
                // IsConnected is asked by name, so a port that was chosen and later unplugged is
                // caught here. Its selection is cleared so the user must pick a port again.
                if (!ComPortListener.IsConnected(SenderPort.PortName))
                {
                    Log.Write(Log.LogLevel.ERROR, String.Format("送信モジュールが接続されていません。"));
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Error;
                        form.Title = "モジュール接続エラー";
                        form.MessageText = "送信側のモジュールが接続されていません。"
                                 + "\r\nモジュールを接続し、COMを設定してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    comboBox_senderComPort.SelectedIndex = -1;
                    return;
                }
            }

            //受信側

            //通信可能な受信モジュールが見つからない
            if ((radioButton_comRcvMode.Checked) || (radioButton_comSndRcvMode.Checked))
            {
                // Same check for the receiving side, using the receiver's port name and clearing
                // the receiver selection on failure.
                if (!ComPortListener.IsConnected(ReceiverPort.PortName))
                {
                    Log.Write(Log.LogLevel.ERROR, String.Format("受信モジュールが接続されていません。"));
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Error;
                        form.Title = "モジュール接続エラー";
                        form.MessageText = "受信側のモジュールが接続されていません。COMを再設定してください。"
                                         + "\r\nモジュールを接続し、COMを設定してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    comboBox_receiverComPort.SelectedIndex = -1;
                    return;
                }
            }

            //送信受信ノードIDとも未指定
            if (string.IsNullOrEmpty(idTextBox_senderOwnId.Text) || string.IsNullOrEmpty(idTextBox_receiverOwnId.Text))
            {
                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "ノードID設定エラー";
                    form.MessageText = "送信側と受信側のノードIDを入力してください。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, String.Format("ノードID設定エラー"));
                return;
            }

            // IDs are compared as plain strings, so "0001" and "1" count as different and pass
            // this check.
            if (idTextBox_senderOwnId.Text.Equals(idTextBox_receiverOwnId.Text))
            {
                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "ノードID指定エラー";
                    form.MessageText = "送信側と受信側で同じノードIDが設定されています。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, String.Format("送信受信ownid重複エラー"));
                return;
            }

            //送信側のみ試験送信データ チェック
            if ((radioButton_comSendMode.Checked) || (radioButton_comSndRcvMode.Checked))
            {
                if (string.IsNullOrEmpty(textBox_sendTestData.Text))
                {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Error;
                        form.Title = "送信データエラー";
                        form.MessageText = "送信データを入力してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    Log.Write(Log.LogLevel.INFO, String.Format("送信データなしエラー"));
                    return;
                }
            }

            //送信受信ノードID重複
            if (idTextBox_senderOwnId.Text.Equals(idTextBox_receiverOwnId.Text))
            {
                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "ID指定エラー";
                    form.MessageText = "送信側と受信側で同じIDが設定されています。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, String.Format("送信受信ownid重複エラー"));
                return;
            }

            // Clearing both finish and cancel bits lets ResetAndBackOriginalState run once more
            // for this new test.
            TestProcessFinishReason = 0;

            // invalid reverse data count 0
            invalidReverseDataCount = 0;
            lostReverseDataCount = 0;

            //受信回数 0
            ReceiveCount = 0;
            //RSSI累計 0
            AccumRssi = 0;

            //PER 0%
            label_perValue.Text = "0%";
            // Refresh repaints at once, because this handler goes on to blocking serial work and
            // sleeps before the message loop can repaint.
            label_perValue.Refresh();

            ReceiveCount = 0;
            label_recvCount.Text = ReceiveCount.ToString();
            label_recvCount.Refresh();

            //平均RSSI
            label_avgRssiValue.Text = "-";
            label_avgRssiValue.Refresh();

            //前回RSSI
            label_lastRssiValue.Text = "-";
            label_lastRssiValue.Refresh();

            //最大RSSI
            label_maxRssiValue.Text = "-";
            label_maxRssiValue.Refresh();

            //最小RSSI
            label_minRssiValue.Text = "-";
            label_minRssiValue.Refresh();

            //受信ログクリア
            textBox_reciverUartData.ResetText();
            textBox_reciverUartData.Refresh();


            //送信回数 0
            sndCount = 0;
            label_sendCountValue.Text = "0";
            label_sendCountValue.Refresh();

            //ACKタイムアウトの回数 初期化
            AckTimeOutCount = 0;
            label_ackTimeoutCount.Text = AckTimeOutCount.ToString() + "回";

            //キャリアセンス不良の回数 初期化
            CarrierSenseFailCount = 0;
            label_ccaFailedCount.Text = CarrierSenseFailCount.ToString() + "回";

            //送信失敗の回数 初期化
            SendFailedCount = 0;
            label_otherSendFailCount.Text = SendFailedCount.ToString() + "回";

            //送信ログクリア
            textBox_SenderUartData.ResetText();
            textBox_SenderUartData.Refresh();


            //テスト実施時に通信設定を行う
            //ES920LR2の場合は受信モジュールを先に立ち上げる必要がある
            try
            {
                // The receiver is configured first and the sender only afterwards, so the receiver
                // is already in operation mode before the sender's first packet is written further
                // down.
                if ((radioButton_comRcvMode.Checked) || (radioButton_comSndRcvMode.Checked))
                {
                    Log.Write(Log.LogLevel.INFO, String.Format("ES920LR2通信テスト受信側設定開始"));
                    if (!ReceiverPort.IsOpen)
                    {
                        ReceiverPort.Open();
                    }

                    //通信用コールバックを削除して二重登録を防止する
                    ReceiverPort.DataReceived -= new SerialDataReceivedEventHandler(CommTestReceiverDataReceive);
                    // The data handler stays detached while the module is probed and configured,
                    // so CommTestReceiverDataReceive does not compete with the ReadTo calls for
                    // command replies. ModuleTestPreperation and ParameterBatchWrite show their
                    // own dialog and re-enable the buttons before returning false, so this handler
                    // only returns.
                    if (false == ModuleTestPreperation(ReceiverPort, "受信")) { return; }

                    //パラメータを設定し、オペレーションモードに変更する

                    if (false == ParameterBatchWrite(ReceiverPort, idTextBox_receiverOwnId.Text, idTextBox_senderOwnId.Text)) { return; }
                    //プロセッサオペレーションモードに変更
                    ReceiverPort.EnterProcessorOperationMode();

                    //通信用コールバックを追加する
                    ReceiverPort.DataReceived += new SerialDataReceivedEventHandler(CommTestReceiverDataReceive);

                    // Discards leftover configuration bytes, so the first line the attached
                    // handler reads is traffic from operation mode.
                    ReceiverPort.DiscardInBuffer();
                    ReceiverPort.DiscardOutBuffer();
                    //パワーオンリセットからの回復を待つ(ver2.00はwait長め)
                    Thread.Sleep(1000);


                    // The receive status group becomes active only after the receiver side is
                    // fully set up.
                    groupBox_rcvStatus.Enabled = true;
                }

                //送信は受信の後に行う

                //モジュールパラメータ書込
                if ((radioButton_comSendMode.Checked) || (radioButton_comSndRcvMode.Checked))
                {
                    Log.Write(Log.LogLevel.INFO, String.Format("ES920LR2通信テスト送信側設定開始"));
                    if (!SenderPort.IsOpen)
                    {
                        SenderPort.Open();
                    }

                    //通信用コールバックを削除して二重登録を防止する
                    SenderPort.DataReceived -= new SerialDataReceivedEventHandler(CommTestSenderDataReceive);
                    // As on the receiver side, configuration replies are read synchronously, so
                    // CommTestSenderDataReceive is attached only after operation mode is entered.
                    if (false == ModuleTestPreperation(SenderPort, "送信")) { return; }

                    //パラメータを設定し、オペレーションモードに変更する
                    if (false == ParameterBatchWrite(SenderPort, idTextBox_senderOwnId.Text, idTextBox_receiverOwnId.Text)) { return; }
                    //プロセッサオペレーションモードに変更
                    SenderPort.EnterProcessorOperationMode();
                    //通信用コールバックを追加する
                    SenderPort.DataReceived += new SerialDataReceivedEventHandler(CommTestSenderDataReceive);

                    //送信回数と間隔、送信データもローカル変数に取得しておく
                    sndCountMax = Decimal.ToInt32(numericUpDown_sndcount.Value);
                    // Copied once here; the timers and parsers use these copies. The interval is
                    // in seconds and becomes milliseconds below.
                    sndInterval = Decimal.ToInt32(numericUpDown_sndintval.Value);
                    sndData = textBox_sendTestData.Text;
                    // With defaults (LoRa 125kHz index 1, SF index 2, ACK on, retry 3) this is 154
                    // + 300 + 4000 × 3 = 12454 ms. In reverse mode it is 154 × 2 + 300 = 608 ms.
                    DataFoldBackTime = CalcurateDataFoldBackTime();

                    Log.Write(Log.LogLevel.INFO, string.Format("テスト内容：{0}", ((radioButton_testReverse.Checked ? "折り返し" : "単方向"))));
                    Log.Write(Log.LogLevel.INFO, string.Format("送信回数：{0},送信間隔:{1}", sndCountMax, sndInterval));
                    Log.Write(Log.LogLevel.INFO, string.Format("送信データ：{0}", sndData));
                    Log.Write(Log.LogLevel.INFO, string.Format("通信往復待ち最大時間：{0}msec", DataFoldBackTime));

                    // In send-only mode the receiver is on another PC, so the user confirms it is
                    // ready. Cancel goes through ResetAndBackOriginalState, which sets the cancel
                    // bit and closes the sender port, and then the idle buttons are restored.
                    if (radioButton_comSendMode.Checked)
                    {
                        DialogResult dlgResult = DialogResult.Cancel;
                        using (CustomOperationMessageTwoButtonsForm form = new CustomOperationMessageTwoButtonsForm())
                        {
                            form.MessageIcon = SystemIcons.Question;
                            form.Title = "別PC側受信モジュールの通信テスト確認";
                            form.MessageText = "別PCの受信モジュールを接続してテストを開始した後にOKを押してください。";
                            form.ButtonFirstText = "OK";
                            form.ButtonSecondText = "キャンセル";
                            dlgResult = form.ShowDialog(this);
                        }
                        if (dlgResult == DialogResult.Cancel)
                        {
                            ResetAndBackOriginalState("Cancel");
                            UserOperationEnable();
                            TestStartEnable();
                            return;
                        }
                    }


                    // Both buffers are cleared so replies to configuration cannot be parsed as the
                    // first send's OK or NG.
                    SenderPort.DiscardInBuffer();
                    SenderPort.DiscardOutBuffer();

                    // Both flags start false, so the first interval tick sends rather than defers.
                    SenderOneSequenceTesting = false;
                    IntervalTimerPending = false;

                    //１シーケンスの待ち時間をタイマに設定
                    timeOnAirTimer.Interval = (int)DataFoldBackTime;

                    //送信
                    SendData(sndData);

                    //一回送信か折り返しの場合は一回目の送信時に1シーケンスの完了待ちを開始する
                    if ((sndCountMax == 1) || (radioButton_testReverse.Checked))
                    {
                        // With several one-direction sends the sequence timer is not started here,
                        // because the OK or NG reply ends each sequence. Example: 3 sends, 5 s
                        // interval, one-direction; send 1 happens now, the interval tick at 5 s
                        // sends 2, and the tick at 10 s sends 3 and starts the sequence timer.
                        timeOnAirTimer.Start();
                    }

                    //送信間隔待ち
                    if ((sndCount < sndCountMax) && (sndInterval != 0))
                    {
                        //送信間隔が経過したら次の送信シーケンスを実行する。
                        //送信中は送信間隔待ちを行わない。
                        sendIntervalTimer.Interval = sndInterval * 1000;
                        // sndInterval 5 gives 5000 ms. With 0 this timer stays off, and each next
                        // send starts from the end of the previous sequence in
                        // ParseSenderReceiveData or in the sequence timer.
                        sendIntervalTimer.Start();
                    }
                }
                // Also reached in receive-only mode, where nothing is sent and the test runs until
                // cancel.
                TestCancelEnable();
                UserOperationDisable();


            }
            catch (Exception ex)
            {
                // An exception during setup leaves the form idle again, but ports opened above
                // stay open until a later close or reset.
                Log.FatalErrorMessage(ex);
                //中断できるように、ボタンをまだ有効にしておく
                UserOperationEnable();
                TestStartEnable();
            }
        }

        /// <summary>
        /// 中止ボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void button_cancel_Click(object sender, EventArgs e)
        {
            Log.Write(Log.LogLevel.INFO, String.Format("ES920LR2通信テスト中断ボタンクリック"));
            try
            {
                //該当モジュールの通信テストを中止する
                //二重割り込みを防止したいためここでポートを閉じて制御不可にする。
                lock (lockObj)
                {
                    // Runs under the same static lock as FinishTestProc. Both timers are stopped
                    // first so no further send starts while the modules are being reset.
                    if (sendIntervalTimer.Enabled)
                    {
                        sendIntervalTimer.Stop();
                    }
                    if (timeOnAirTimer.Enabled)
                    {
                        timeOnAirTimer.Stop();
                    }

                    // Sets the cancel bit unless a finish has already set bit 1, in which case the
                    // reset step returns without doing anything.
                    ResetAndBackOriginalState("Cancel");
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
            finally
            {
                //中断できるように、ボタンをまだ有効にしておく
                UserOperationEnable();
                // The idle state is restored even if the reset step threw.
                TestStartEnable();
            }

        }

        /// <summary>
        /// 帯域幅選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void comboBox_bw_SelectionChangeCommitted(object sender, EventArgs e)
        {

            //BW(帯域幅)変更
            //62.5,125,250,500kHz
            //250,500は無線channelの上限がある。
            //250  : 1-19
            //500  : 1-12

            String bandwidth = (String)comboBox_bw.SelectedItem;
            // The channel is read before any change. The 62.5 and 125 kHz branch only widens the
            // limit, so the old value stays valid there.
            decimal chValue = numericUpDown_ch.Value;

            if ((bandwidth.Equals("62.5kHz")) || 
                (bandwidth.Equals("125kHz")))
            {
                numericUpDown_ch.Maximum = 38;
                numericUpDown_ch.Minimum = 1;
                changeLabelChFrequency(chValue);
            }
            else if (bandwidth.Equals("250kHz"))
            {
                // Example: channel 25 with 250kHz shows the warning and becomes 19 before Maximum
                // shrinks. The Value change also raises the channel ValueChanged handler, which
                // updates the frequency label.
                if (19 < chValue)
                {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Exclamation;
                        form.Title = "無線チャンネル制限";
                        form.MessageText = "帯域幅250kHzのときは無線チャンネルを1～19の範囲で設定してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    numericUpDown_ch.Value = 19;
                }
                numericUpDown_ch.Maximum = 19;
                numericUpDown_ch.Minimum = 1;
                changeLabelChFrequency(numericUpDown_ch.Value);
            }
            else if (bandwidth.Equals("500kHz"))
            {
                if (12 < chValue)
                {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Exclamation;
                        form.Title = "無線チャンネル制限";
                        form.MessageText = "帯域幅500kHzのときは無線チャンネルを1～12の範囲で設定してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    numericUpDown_ch.Value = 12;
                }
                numericUpDown_ch.Maximum = 12;
                numericUpDown_ch.Minimum = 1;
                changeLabelChFrequency(numericUpDown_ch.Value);
            }


            // The rate text follows every bandwidth change, because it depends on both bandwidth
            // and spreading factor.
            SelectDatarate();
        }

        /// <summary>
        /// Raised for user edits and for every Value set in code, including the clamps in the
        /// bandwidth and rate handlers, so the label follows the current channel.
        /// </summary>
        protected override void numericUpDown_ch_ValueChanged(object sender, EventArgs e)
        {
            decimal chValue = numericUpDown_ch.Value;

            changeLabelChFrequency(chValue);

        }

        /// <summary>
        /// データレート選択変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void comboBox_dataRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            //FSKデータレート変更
            // 50,100,150,200,250 kbps 
            // 入力は "50kbps"とkbps単位付き
            //100, 150  : 1-19
            //200, 250  : 1-12

            String dataRate = comboBox_dataRate.SelectedItem.ToString();
            // Same clamping as the bandwidth handler, keyed by FSK rate text: 50kbps allows 1 to
            // 38, 100 and 150 allow 1 to 19, and 200 and 250 allow 1 to 12. Unlike the bandwidth
            // handler it does not call SelectDatarate.
            decimal chValue = numericUpDown_ch.Value;


            if (dataRate.Equals("50kbps") )
            {
                numericUpDown_ch.Minimum = 1;
                numericUpDown_ch.Maximum = 38;
                changeLabelChFrequency(chValue);
            }
            else if ((dataRate.Equals("100kbps")) || 
                     (dataRate.Equals("150kbps")))
            {
                if (19 < chValue)
                {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Exclamation;
                        form.Title = "無線チャンネル制限";
                        form.MessageText = "データレート100kbps～150kHzのときは無線チャンネルを1～19の範囲で設定してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    numericUpDown_ch.Value = 19;
                }
                numericUpDown_ch.Minimum = 1;
                numericUpDown_ch.Maximum = 19;
                changeLabelChFrequency(numericUpDown_ch.Value);
            }
            else if ((dataRate.Equals("200kbps")) || 
                     (dataRate.Equals("250kbps")))
            {
                if (12 < chValue)
                {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Exclamation;
                        form.Title = "無線チャンネル制限";
                        form.MessageText = "データレート200kbps～250kHzのときは無線チャンネルを1～12の範囲で設定してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    numericUpDown_ch.Value = 12;
                }
                numericUpDown_ch.Minimum = 1;
                numericUpDown_ch.Maximum = 12;
                changeLabelChFrequency(numericUpDown_ch.Value);
            }
        }

        /// <summary>
        /// ACKを有効にするラジオボタンチェックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void radioButton_ackOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The start button is disabled only while a test is being set up or running, so
                // ACK changes are ignored then.
                if (button_start.Enabled == false)
                {
                    //開始ボタンの有効、無効でACK許可、不許可を判定する場合
                    return;
                }

                // This handler also runs when ackOn becomes unchecked, which is how an ACK-off
                // choice reaches this branch.
                if (radioButton_ackOff.Checked)
                {
                    numericUpDown_retryCount.Enabled = false;
                    panel_ackTimeoutHeader.Enabled = false;
                    label_ackTimeoutCount.Enabled = false;
                    radioButton_ackOff.Checked = true;

                    //一方向の時はACK機能状態を保存する
                    if (radioButton_testOneDirection.Checked)
                    {
                        // Saved only in one-direction mode, because reverse mode forces ACK off
                        // and that forced state must not overwrite the user's saved choice.
                        AckOnInOneDirectionMode = false;
                    }
                }
                else
                {
                    radioButton_ackOn.Checked = true;
                    numericUpDown_retryCount.Enabled = true;
                    if (radioButton_comRcvMode.Checked)
                    {
                        // The ACK-timeout counter is fed by sender replies, so it stays greyed in
                        // receive-only mode.
                        panel_ackTimeoutHeader.Enabled = false;
                        label_ackTimeoutCount.Enabled = false;
                    }
                    else
                    {
                        panel_ackTimeoutHeader.Enabled = true;
                        label_ackTimeoutCount.Enabled = true;
                    }

                    // 単方向モード時にのみ保持する、single 通信時ACK
                    AckOnInOneDirectionMode = true;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 送信機器通信チェックボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void button_sndComCheck_Click(object sender, EventArgs e)
        {
            try
            {
                if (SenderPort != null)
                {
                    //選択済みのCOMが接続されていない場合はポートを破棄する
                    if (!ComPortListener.IsConnected(SenderPort.PortName))
                    {
                        // The port vanished since it was selected, so it is disposed and
                        // forgotten. Start then reports that no COM is chosen until a new one is
                        // picked.
                        SenderPort.Close();
                        SenderPort.Dispose();
                        SenderPort = null;
                        using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                        {
                            form.MessageIcon = SystemIcons.Error;
                            form.Title = "COMテストエラー";
                            form.MessageText = "選択されたCOMがみつかりませんでした。"
                                             + "\r\n再度COMを選択してください。";
                            form.ButtonText = "OK";
                            form.ShowDialog(this);
                        }
                        return;
                    }


                    if (!SenderPort.IsOpen)
                    {
                        SenderPort.Open();
                    }
                    // Only proves that the port opens and accepts a write; no reply is read. The
                    // port is closed again, and start reopens it.
                    SenderPort.WriteLine("");

                    SenderPort.Close();
                }
                else
                {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Error;
                        form.Title = "COMテストエラー";
                        form.MessageText = "COMを選択してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 受信機器通信チェックボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void button_rcvComCheck_Click(object sender, EventArgs e)
        {
            try
            {
                if (ReceiverPort != null)
                {
                    //選択済みのCOMが接続されていない場合はポートを破棄する
                    if (!ComPortListener.IsConnected(ReceiverPort.PortName))
                    {
                        ReceiverPort.Close();
                        ReceiverPort.Dispose();
                        ReceiverPort = null;
                        using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                        {
                            form.MessageIcon = SystemIcons.Error;
                            form.Title = "COMテストエラー";
                            form.MessageText = "選択されたCOMがみつかりませんでした。"
                                             + "\r\n再度COMを選択してください。";
                            form.ButtonText = "OK";
                            form.ShowDialog(this);
                        }
                        return;
                    }

                    if (!ReceiverPort.IsOpen)
                    {
                        ReceiverPort.Open();
                    }
                    ReceiverPort.WriteLine("");

                    ReceiverPort.Close();
                }
                else
                {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Error;
                        form.Title = "COMテストエラー";
                        form.MessageText = "COMを選択してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 送信 selected-COM ドロップダウンリスト DropDown イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void comboBox_senderComPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                // Both ports are passed so PortScan can close them and list this form's own ports
                // without trying to open them.
                PortScan(comboBox_senderComPort, senderPort, receiverPort);
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 受信 selected-COM ドロップダウンリスト DropDown イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void comboBox_receiverComPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                PortScan(comboBox_receiverComPort, receiverPort, senderPort);
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 送信 selected-COM ドロップダウンリスト SelectionChangeCommitted イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void comboBox_senderComPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                String portName = comboBox_senderComPort.SelectedItem.ToString();

                if (String.IsNullOrEmpty(portName))
                {
                    //未処理
                    return;
                }

                //選択されたポートが受信側から選択されていた場合は、受信側からを解除する。
                if ((receiverPort != null) && (portName.Equals(receiverPort.PortName)))
                {
                    // One COM port cannot serve both sides. Taking the receiver's port here
                    // disposes the receiver object and clears the receiver selection.
                    if (receiverPort.IsOpen)
                    {
                        receiverPort.Close();
                    }
                    receiverPort.Dispose();
                    receiverPort = null;
                    comboBox_receiverComPort.SelectedIndex = -1;

                    
                }
                //送信中ならポートを閉じる
                if (senderPort != null)
                {
                    if (senderPort.IsOpen)
                    {
                        senderPort.Close();
                    }
                    senderPort.Dispose();
                }

                //選択を変更したので送信用モジュールインスタンスを生成する
                senderPort = new SerialPort_ES920LR2(portName);
                // PortIndex holds only FT232R-type FTDI devices found by the last scan. Without an
                // entry the port keeps its default index, and the reset code treats an index of -1
                // as "ask the user to reset".
                if (PortIndex.ContainsKey(portName))
                {
                    senderPort.PortFTDIIndex = PortIndex[portName];
                }
                //有効化
                button_sndComCheck.Enabled = true;
            }
            catch (Exception ex)
            {
                // The check button stays off after a failure, so the check cannot run on a port
                // object that failed to be created.
                button_sndComCheck.Enabled = false;
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 受信 selected-COM ドロップダウンリスト SelectionChangeCommitted イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void comboBox_receiverComPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                String portName = comboBox_receiverComPort.SelectedItem.ToString();

                if (String.IsNullOrEmpty(portName))
                {
                    //未処理
                    return;
                }

                 //選択されたポートが送信側から選択されていた場合は、送信側からを解除する。
                if ((senderPort != null) && (portName.Equals(senderPort.PortName)))
                {
                    if (senderPort.IsOpen)
                    {
                        senderPort.Close();
                    }
                    senderPort.Dispose();
                    senderPort = null;
                    comboBox_senderComPort.SelectedIndex = -1;
                }
                //受信中ならポートを閉じる
                if (receiverPort != null)
                {
                    if (receiverPort.IsOpen)
                    {
                        receiverPort.Close();
                    }
                    receiverPort.Dispose();
                }

                //選択を変更したので受信用モジュールインスタンスを生成する
                receiverPort = new SerialPort_ES920LR2(portName);
                // Same FTDI lookup as the sender side; a port name missing from the map gets no
                // hardware reset.
                if (PortIndex.ContainsKey(portName))
                {
                    receiverPort.PortFTDIIndex = PortIndex[portName];
                }

                //有効化
                button_rcvComCheck.Enabled = true;
            }
            catch (Exception ex)
            {
                button_rcvComCheck.Enabled = false;
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 選択ボタンクリックイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void button_param_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("パラメータファイル選択ボタンクリック"));
                OpenFileDialog ofldlg = new OpenFileDialog();
                ofldlg.Filter = "csv file (*.csv)|*.csv";
                ofldlg.RestoreDirectory = true;

                if (ofldlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // An ImportCsv error is shown with its message and nothing on the form
                        // changes. A failure later in this method is only logged, and fields
                        // applied before it stay changed.
                        ModuleParameters = Es920lr2Param.ImportCsv(ofldlg.FileName);
                    }
                    catch (Exception ex)
                    {
                        using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                        {
                            form.MessageIcon = SystemIcons.Error;
                            form.Title = "パラメータ読出しエラー";
                            form.MessageText = ex.Message;
                            form.ButtonText = "OK";
                            form.ShowDialog(this);
                        }
                        return;
                    }

                    //ファイルから読み出したパラメータを設定する(通信時に再設定するので、ここはフォーム表示値を変更するのみ)
                    //pan_id
                    idTextBox_panId.Text = ModuleParameters.PanId;

                    //プロトコル
                    if (ModuleParameters.Protocol.Equals("FSK"))
                    {
                        // Any protocol text other than exactly FSK is treated as LoRa.
                        radioButton_FSK.Checked = true;
                        //データレート
                        comboBox_dataRate.Enabled = true;
                        comboBox_dataRate.SelectedItem = ModuleParameters.DataRateFsk;
                        comboBox_bw.Enabled = false;
                        comboBox_sf.Enabled = false;
                        radioButton_LoRa.Checked = false;
                        changeLabelChFrequency(numericUpDown_ch.Value);
                    }
                    else
                    {
                        radioButton_LoRa.Checked = true;
                        //帯域幅
                        comboBox_bw.Enabled = true;
                        comboBox_bw.SelectedItem = ModuleParameters.BandWidth;

                        //拡散率
                        comboBox_sf.Enabled = true;
                        comboBox_sf.SelectedItem = ModuleParameters.SpreadingFactor;
                        comboBox_dataRate.Enabled = false;
                        radioButton_FSK.Checked = false;
                        SelectDatarate();
                        changeLabelChFrequency(numericUpDown_ch.Value);
                    }

                    //ch
                    numericUpDown_ch.Maximum = 38;
                    // Maximum is widened to 38 first, because setting Value outside the current
                    // limits throws. The handler called below then clamps it; channel 30 with
                    // 500kHz becomes 12 with a warning.
                    numericUpDown_ch.Value = ModuleParameters.Channel;

                    //帯域幅・データレートに応じたチャンネル制限
                    if (radioButton_FSK.Checked)
                    {
                        comboBox_dataRate_SelectionChangeCommitted(comboBox_dataRate, EventArgs.Empty);
                    }
                    else
                    {
                        comboBox_bw_SelectionChangeCommitted(comboBox_bw, EventArgs.Empty);
                    }


                    // The file's ACK ON is stored as the one-direction choice even when reverse
                    // mode forces the radio off, so switching back to one-direction restores it.
                    if (ModuleParameters.Ack.Equals("ON"))
                    {
                        AckOnInOneDirectionMode = true;
                        // 折り返しモードの場合はACK OFFにする
                        if (radioButton_testReverse.Checked)
                        {
                            radioButton_ackOn.Checked = false;
                            radioButton_ackOff.Checked = true;
                        }
                        else
                        {
                            radioButton_ackOn.Checked = true;
                            radioButton_ackOff.Checked = false;
                        }

                    }
                    else
                    {
                        AckOnInOneDirectionMode = false;
                        radioButton_ackOn.Checked = false;
                        radioButton_ackOff.Checked = true;
                    }

                    // Retry and the ACK-timeout display are active only when ACK is on in
                    // one-direction mode, and the timeout display is greyed in receive-only mode.
                    if ((radioButton_testReverse.Checked) || 
                        (radioButton_ackOff.Checked))
                    {
                        numericUpDown_retryCount.Enabled = false;
                        panel_ackTimeoutHeader.Enabled = false;
                        label_ackTimeoutCount.Enabled = false;
                    }
                    else
                    {
                        numericUpDown_retryCount.Enabled = true;

                        if (radioButton_comRcvMode.Checked)
                        {
                            panel_ackTimeoutHeader.Enabled = false;
                            label_ackTimeoutCount.Enabled = false;
                        }
                        else
                        {
                            panel_ackTimeoutHeader.Enabled = true;
                            label_ackTimeoutCount.Enabled = true;
                        }
                    }

                    //retry
                    numericUpDown_retryCount.Value = ModuleParameters.Retry;
                    //power
                    numericUpDown_outputPow.Value = ModuleParameters.Power;
                    // senderId
                    idTextBox_senderOwnId.Text = ModuleParameters.OwnId;
                    //receiverId
                    idTextBox_receiverOwnId.Text = ModuleParameters.DstId;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 往復テスト radio button Click イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void radioButton_testReverse_Click(object sender, EventArgs e)
        {
            try
            {
                if (button_start.Enabled == false)
                {
                    //開始ボタンの有効、無効を制御状態を表すのに利用しているため不許可に入ったら処理しない
                    return;
                }
                panel_per.Enabled = true;
                panel_ackTimeoutHeader.Enabled = false;
                label_ackTimeoutCount.Enabled = false;

                // 折り返し通信時はACK設定を変更できないようにする
                panel_ack.Enabled = false;

                //単方向モード用にACK設定を保存する
                if (radioButton_ackOn.Checked)
                {

                    // The ACK choice is saved before it is forced off, so
                    // radioButton_testOneDirection_Click can restore it.
                    AckOnInOneDirectionMode = true;
                }
                else
                {
                    AckOnInOneDirectionMode = false;
                }

                radioButton_ackOn.Checked = false;
                radioButton_ackOff.Checked = true;

                numericUpDown_retryCount.Enabled = false;
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 単方向テスト radio button Click イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void radioButton_testOneDirection_Click(object sender, EventArgs e)
        {
            try
            {
                if (button_start.Enabled == false)
                {
                    //開始ボタンの有効、無効を制御状態を表すのに利用しているため不許可に入ったら処理しない
                    return;
                }
                panel_per.Enabled = false;
                panel_ack.Enabled = true;

                // Restores the ACK choice saved when reverse mode was selected or a parameter file
                // was loaded, and sets the retry and timeout controls to match.
                if (AckOnInOneDirectionMode)
                {
                    radioButton_ackOn.Checked = true;
                    radioButton_ackOff.Checked = false;

                    numericUpDown_retryCount.Enabled = true;

                    if (radioButton_comRcvMode.Checked)
                    {
                        panel_ackTimeoutHeader.Enabled = false;
                        label_ackTimeoutCount.Enabled = false;
                    }
                    else
                    {
                        panel_ackTimeoutHeader.Enabled = true;
                        label_ackTimeoutCount.Enabled = true;
                    }
                }
                else
                {
                    radioButton_ackOn.Checked = false;
                    radioButton_ackOff.Checked = true;

                    numericUpDown_retryCount.Enabled = false;
                    panel_ackTimeoutHeader.Enabled = false;
                    label_ackTimeoutCount.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 詳細ボタンチェック状態変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void checkBox_detailParam_CheckedChanged(object sender, EventArgs e)
        {
            // Visibility, not Checked, decides the direction, so each change toggles the panel.
            // The two widths come from the base form.
            if (!groupBox_detailParam.Visible)
            {
                Width = EXTENDED_WIDTH; //拡張分を加算する
                groupBox_detailParam.Visible = true;
                checkBox_detailParam.Text = "<<詳細";
               
            }
            else
            {
                groupBox_detailParam.Visible = false;
                Width = INITIAL_WIDTH; //拡張分を引く
                checkBox_detailParam.Text = "詳細>>";
            }
        }

        //詳細ボタンチェック状態キーイベントハンドラ
        private void checkBox_detailParam_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter flips Checked by hand, and the change then runs the CheckedChanged handler
            // above.
            if (e.KeyChar.Equals('\r'))
            {
                checkBox_detailParam.Checked = !checkBox_detailParam.Checked;
            }
        }

        /// <summary>
        /// LoRaチェック状態変更イベントハンドラです。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void radioButton_LoRa_CheckedChanged(object sender, EventArgs e)
        {
            // Raised both when LoRa is checked and when it is unchecked by choosing FSK.
            if (radioButton_LoRa.Checked)
            {
                comboBox_dataRate.Enabled = false;
                comboBox_bw.Enabled = true;
                comboBox_sf.Enabled = true;

                SelectDatarate();
                changeLabelChFrequency(numericUpDown_ch.Value);
            }
            else
            {
                comboBox_dataRate.Enabled = true;
                comboBox_bw.Enabled = false;
                comboBox_sf.Enabled = false;
                //データレートは選んだ時に設定したい。
                comboBox_dataRate.Enabled = true;
                // SelectDatarate may have left this box in Simple style showing computed text. FSK
                // switches it back to a list and picks index 0, so changeLabelChFrequency sees a
                // rate item.
                comboBox_dataRate.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox_dataRate.SelectedIndex = 0;

                changeLabelChFrequency(numericUpDown_ch.Value);
            }
        }

        //送受信者ID
        protected override void commIdTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Overridden with an empty body, so leaving an ID box triggers no action on this screen.
        /// </summary>
        protected override void commIdTextBox_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// SerialPortを選別しコンボボックスに追加します
        /// </summary>
        /// <param name="targetComboBox">追加対象コンボBOX</param>
        /// <param name="targetPort">制御対象SerialPort</param>
        /// <param name="opponentPort">対向SerialPort</param>
        private void PortScan(ComboBox targetComboBox, SerialPort targetPort, SerialPort opponentPort)
        {
            //無処理でテスト開始ボタンを押下した場合、開いているポートはスキャンしない
            if (targetPort != null)
            {
                //一度も選択していないとnull
                if (targetPort.IsOpen)
                {
                    // Opening a drop-down closes both of this form's ports. Start and the check
                    // buttons reopen them when needed.
                    targetPort.Close();
                }
            }
            if (opponentPort != null)
            {
                //一度も選択していないとnull
                if (opponentPort.IsOpen)
                {
                    opponentPort.Close();
                }
            }

            targetComboBox.Items.Clear();

            // Rebuilds PortIndex, so the selection handlers can look up each port's FTDI index.
            FTDIPortScan();

            portListener = new ComPortListener();

            foreach (string port in portListener.AllPorts)
            {
                try
                {
                    targetComboBox.Items.Add(port);

                    // Each listed port is opened and closed once; one another program holds throws
                    // and is removed from the list. The target's previous name is reselected
                    // without a probe, and the opposite side's port stays listed without a probe.
                    using (SerialPort serialPort = new SerialPort(port))
                    {
                        if ((targetPort != null) && port.Equals(targetPort.PortName))
                        {
                            //前回選択したポートと一致する時は、前回選択したポートを選択状態にして、オープン確認しない。
                            targetComboBox.SelectedItem = port;
                            // continue still leaves the using block, so the probe object is
                            // disposed.
                            continue;
                        }
                        //対向側でオープンしているポートと一致する場合は、オープン確認しない。
                        if ((opponentPort != null) && port.Equals(opponentPort.PortName))
                        {
                            continue;
                        }
                        //オープンできないポートを切り分ける為に、ここで一度オープンする
                        serialPort.Open();
                        //クローズする。
                        serialPort.Close();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    //使用中のポートは一覧から削除する
                    targetComboBox.Items.Remove(port);

                    //他のモジュールが使っているポートを選択していた場合
                    //以下参照
                    //https://msdn.microsoft.com/ja-jp/library/system.io.ports.serialport.open(v=vs.110).aspx
                    //アクセスが拒否されました。 --> UnauthorizedAccessException: 
                    //ポートは既に開いているか、システムで処理中に発生したエラー。
                }
                catch (System.IO.IOException)
                {
                    //開けないポートも一覧から削除する
                    targetComboBox.Items.Remove(port);
                }

            }
        }

        /// <summary>
        /// FTDIシリアルポートとROMで定義される文字列のハッシュへ変換とPortINdexリストとの関連付け
        /// </summary>
        private void FTDIPortScan()
        {
            PortIndex.Clear();

            UInt32 device_count = 0;

            FTDI ftdiObj = new FTDI();

            FTDI.FT_STATUS ftstatus = ftdiObj.GetNumberOfDevices(ref device_count);

            // A driver error or no devices leaves PortIndex empty, so every port falls back to a
            // manual reset.
            if ((ftstatus != FTDI.FT_STATUS.FT_OK) || (device_count == 0))
            {
                //FTDIポートを発見できない場合は処理しない
                return;
            }

            FTDI.FT_DEVICE_INFO_NODE[] ftDeviceInfo = new FTDI.FT_DEVICE_INFO_NODE[device_count];

            try
            {
                ftdiObj.GetDeviceList(ftDeviceInfo);

                // The stored value is the device's position in this full list. If the list holds
                // another type and then an FT232R on COM5, COM5 maps to 1. Only FT232R devices are
                // mapped.
                for (int i = 0; i < device_count; i++)
                {
                    if (ftDeviceInfo[i].Type == FTDI.FT_DEVICE.FT_DEVICE_232R)
                    {
                        //FT232R シリアル番号を指定して開く
                        ftstatus = ftdiObj.OpenBySerialNumber(ftDeviceInfo[i].SerialNumber);
                        if (ftstatus != FTDI.FT_STATUS.FT_OK)
                        {
                            // A device that fails to open is skipped and gets no entry.
                            continue;
                        }

                        string comPortName;
                        ftdiObj.GetCOMPort(out comPortName);
                        //元に戻しておく
                        ftdiObj.Close();

                        if (!String.IsNullOrEmpty(comPortName))
                        {
                            // Add throws on a repeated COM name; the catch below then ends the
                            // scan with the entries found so far.
                            PortIndex.Add(comPortName, i);
                        }
                    }

                }

            }
            catch (Exception) //FTDIデバイス参照できないとき
            {
                //処理継続させる。
            }

        }


        /// <summary>
        /// ボタンを「テスト開始」押下可能に変更させる
        /// </summary>
        private void TestStartEnable()
        {
            // Stopping both timers here means every path back to the idle state also halts send
            // pacing and sequence timeouts.
            sendIntervalTimer.Stop();
            timeOnAirTimer.Stop();
            button_cancel.Enabled = false;
            button_start.Enabled = true;
        }

        /// <summary>
        /// テスト中は、ユーザの押しタイミングにより、unhandled errorを検知するため、
        /// テスト中は、ボタンが押下無効になるように制御する。
        /// </summary>
        private void TestStartDisable()
        {
            button_start.Enabled = false;
            button_cancel.Enabled = false;
        }
        /// <summary>
        /// ボタンを「テスト中止」押下可能に変更させる
        /// </summary>
        private void TestCancelEnable()
        {
            button_start.Enabled = false;
            button_cancel.Enabled = true;
        }

        /// <summary>
        /// ユーザー操作を無効にする
        /// </summary>
        protected override void UserOperationDisable()
        {
            //テスト内容ラジオボタン
            panel_testPattern.Enabled = false;
            //プロトコルラジオボタン
            panel_protocol.Enabled = false;
            //送信側
            //送信側comポート
            comboBox_senderComPort.Enabled = false;
            // Check buttons are locked too, because they open and close the same port objects the
            // running test uses.
            button_sndComCheck.Enabled = false;
            //送信間隔(回数)
            panel_sendParameters.Enabled = false;
            //受信側
            //受信側comポート
            comboBox_receiverComPort.Enabled = false;
            button_rcvComCheck.Enabled = false;
            //ノードID
            idTextBox_senderOwnId.Enabled = false;
            idTextBox_receiverOwnId.Enabled = false;
            //送信モード
            panel_comMode.Enabled = false;

            //選択
            button_param.Enabled = false;

            //通信パラメータ
            //panId
            idTextBox_panId.Enabled = false;
            //ch
            numericUpDown_ch.Enabled = false;
            //power
            numericUpDown_outputPow.Enabled = false;
            //retry
            numericUpDown_retryCount.Enabled = false;

            //lora_selected_rate
            comboBox_bw.Enabled = false;
            //lora_selected_sf
            comboBox_sf.Enabled = false;

            //QA設定
            panel_ack.Enabled = false;

        }

        /// <summary>
        /// ユーザー操作を有効にする
        /// </summary>
        protected override void UserOperationEnable()
        {
            //テスト内容ラジオボタン
            panel_testPattern.Enabled = true;
            //モードラジオボタン
            panel_comMode.Enabled = true;
            //プロトコルラジオボタン
            panel_protocol.Enabled = true;


            //送信側
            if (radioButton_comSendMode.Checked)
            {
                //送信側comポート
                comboBox_senderComPort.Enabled = true;
                // Only the COM controls of the sides the current mode uses come back; the other
                // side keeps the state the disable step gave it.
                button_sndComCheck.Enabled = true;
                groupBox_sendParamSetting.Enabled = true;
                //送信間隔(回数)
                panel_sendParameters.Enabled = true;
            }
            //受信側
            else if (radioButton_comRcvMode.Checked)
            {
                //受信側comポート
                comboBox_receiverComPort.Enabled = true;
                button_rcvComCheck.Enabled = true;
            }
            //送受信モード
            else
            {
                //送信側comポート
                comboBox_senderComPort.Enabled = true;
                button_sndComCheck.Enabled = true;
                groupBox_sendParamSetting.Enabled = true;
                //送信間隔(回数)
                panel_sendParameters.Enabled = true;


                //受信側
                //受信側comポート
                comboBox_receiverComPort.Enabled = true;
                button_rcvComCheck.Enabled = true;
            }
            //ノードID
            idTextBox_senderOwnId.Enabled = true;
            idTextBox_receiverOwnId.Enabled = true;
            //送信モード
            panel_comMode.Enabled = true;

            //選択
            button_param.Enabled = true;

            //lora_selected
            if (radioButton_LoRa.Checked)
            {
                // Bandwidth and SF, or the FSK rate box, are enabled as alternatives, matching
                // radioButton_LoRa_CheckedChanged.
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

            //通信パラメータ
            //panId
            idTextBox_panId.Enabled = true;
            //ch
            numericUpDown_ch.Enabled = true;
            //power
            numericUpDown_outputPow.Enabled = true;


            //単方向テスト時設定
            if (radioButton_testOneDirection.Checked)
            {
                //QA設定
                panel_ack.Enabled = true;
                //再送回数の設定をできる
                numericUpDown_retryCount.Enabled = true;
            }
            else
            {
                //QA設定
                panel_ack.Enabled = false;

                // Retry is editable only in one-direction mode, because reverse mode runs with ACK
                // off.
                numericUpDown_retryCount.Enabled = false;
            }

            button_param.Enabled = true;

        }

        /// <summary>
        /// パラメータ入力値から、タイムアウト時間を計算する。
        /// </summary>
        /// <returns>結果中で最悪の計算値</returns>
        private uint CalcurateDataFoldBackTime()
        {
            //データ転送の最悪の時間を計算
            //Loraの場合使用する帯域幅と拡散率から1シーケンスにかかる時間
            uint oneSequenceTime = 0;
            //データ送信完了した時間から、ACK到着するまでの時間
            uint ackArrivalTime = 0;
            //再送回数
            uint retryCount = Decimal.ToUInt32(numericUpDown_retryCount.Value);

            //プロトコルによる計算
            if (radioButton_LoRa.Checked == true)
            {
                //帯域幅、SF設定による通信１シーケンス時間(転送時間 ACK無し時間の値)
                oneSequenceTime = LoRaTimeOnAirMsec[comboBox_bw.SelectedIndex, comboBox_sf.SelectedIndex];

                //ACK到着するまでの時間
                ackArrivalTime = 300;
            }
            else
            {
                //データレート設定による通信１シーケンス時間(転送時間 ACK無し時間の値)
                oneSequenceTime = FskTimeOnAirMsec[comboBox_dataRate.SelectedIndex];

                //ACK到着するまでの時間
                ackArrivalTime = 300;
            }

            // Reverse mode ignores ACK and retry: two transmissions plus the 300 ms margin. FSK at
            // any rate gives 100 × 2 + 300 = 500 ms.
            if (radioButton_testReverse.Checked == true)
            {
                //折り返し通信時は往復分の時間
                return oneSequenceTime * 2 + ackArrivalTime;
            }

            // Each retry adds 4000 ms. LoRa 500kHz at index 0 with retry 2 gives 38 + 300 + 8000 =
            // 8338 ms, and with ACK off it gives 338.
            if (radioButton_ackOn.Checked == true)
            {
                //再送回数分の時間を加味する
                return oneSequenceTime + ackArrivalTime + (4000 * retryCount);
            }

            //上記以外はACK無し
            return oneSequenceTime + ackArrivalTime;


        }

        /// <summary>
        /// モジュール操作(テストデータ送信)
        /// </summary>
        /// <param name="data">試験文字列</param>
        protected override void SendData(string data)
        {
            // Writes the test text captured at start. It does nothing while the port is missing or
            // closed, so sndCount does not advance then.
            if ((SenderPort != null) && (SenderPort.IsOpen))
            {
                //送信
                SenderPort.WriteLine(sndData);

                //送信回数更新
                ++sndCount;

                // Marks a sequence as running so the interval timer defers instead of sending over
                // it. FallbackReceiveOk is cleared so the sequence timer can tell whether this
                // send's echo came back.
                SenderOneSequenceTesting = true;

                FallbackReceiveOk = false;

                //送信データdisplay
                DateTime now_time = DateTime.Now;
                // Newest lines go on top: the whole log text is rebuilt by prepending on each
                // send.
                textBox_SenderUartData.Text = ("[" + now_time.ToString() + "] [-->]")
                    + sndData + "\r\n"
                    + textBox_SenderUartData.Text;
                label_sendCountValue.Text = sndCount.ToString();
                //PERの更新
                calcPacketErrorRate();

            }

        }

        /// <summary>
        /// Runs on the UI thread, queued by CommTestSenderDataReceive, and decides when one send
        /// sequence ends and whether the next send or the finish happens now.
        /// </summary>
        private void ParseSenderReceiveData(string data)
        {
            try
            {
                //受信時刻
                DateTime now_time = DateTime.Now;

                // a sequence end flag
                bool SeqEnd = false;

                // In one-direction mode an OK or NG reply closes the sequence. In reverse mode
                // these replies are counted, but the sequence waits for the echoed data or for the
                // sequence timer.
                if (data.Equals("OK"))
                {
                    //単方向テストでは送信完了で１シーケンス終了
                    if (radioButton_testOneDirection.Checked)
                    {
                        SeqEnd = true;
                    }
                }
                else if (data.StartsWith("NG"))
                {
                    //把握している不具合はカウントし、
                    //それ以外はその他の送信失敗として判定する

                    if (data.Equals("NG 103"))
                    {
                        // NG 103 and NG 102 feed the two counters shown beside them; any other
                        // line starting with NG is logged and counted as another failure.
                        AckTimeOutCount = AckTimeOutCount + 1;
                        label_ackTimeoutCount.Text = AckTimeOutCount.ToString() + "回";
                    }
                    else if (data.Equals("NG 102"))
                    {
                        CarrierSenseFailCount = CarrierSenseFailCount + 1;
                        label_ccaFailedCount.Text = CarrierSenseFailCount.ToString() + "回";
                    }
                    else
                    {
                        //その他の送信失敗
                        Log.Write(Log.LogLevel.WARN, string.Format("送信NG:{0}", data));
                        SendFailedCount = SendFailedCount + 1;
                        label_otherSendFailCount.Text = SendFailedCount.ToString() + "回";
                    }


                    if (radioButton_testOneDirection.Checked)
                    {
                        SeqEnd = true;
                    }
                }
                else if ((radioButton_testReverse.Checked) && (4 < data.Length))
                {
                    //ここは折り返しモニタ
                    //最終シーケンス以外では、タイマで１シーケンスが終わる前に止める。
                    //最終シーケンスではタイマで１シーケンスの終了を処理する
                    if (sndCount < sndCountMax)
                    {
                        // Before the last send the sequence timer is stopped, so it does not also
                        // count this sequence as lost. After the last send, FinishTestProc below
                        // stops it.
                        timeOnAirTimer.Stop();
                    }
                    // The first four characters are dropped; a line FFB0HELLO yields HELLO, which
                    // matches the sent text HELLO and is not counted as invalid.
                    String chkStr = data.Substring(4, data.Length - 4);
                    FallbackReceiveOk = true;

                    //被試験機から返ってきたデータdisplay
                    textBox_SenderUartData.Text = ("[" + now_time.ToString() + "] [<--]")
                           + chkStr + "\r\n"
                           + textBox_SenderUartData.Text;

                    // A mismatched echo counts as invalid, so 10 sends with 1 mismatch give a PER
                    // of 10%.
                    if (!chkStr.Equals(sndData))
                    {
                        invalidReverseDataCount++;
                        calcPacketErrorRate();
                    }
                    SeqEnd = true;
                }

                if (SeqEnd == true)
                {

                    if (sndCountMax <= sndCount)
                    {
                        // Invoke runs at once here, because this method already runs on the UI
                        // thread.
                        this.Invoke((Action)(() =>
                        {
                            FinishTestProc();
                        }));

                        return;
                    }

                    SenderOneSequenceTesting = false;

                    //既に送信間隔待ち中なら次の送信は、送信間隔待ち完了まで待つ。
                    if ((sndInterval == 0) || (IntervalTimerPending == true))
                    {
                        // The next send starts here only when there is no interval, or the
                        // interval timer already expired during this sequence. Otherwise the
                        // interval timer's next tick sends it.
                        IntervalTimerPending = false;
                        //送信回数に達していない場合は、次のシーケンスを開始する
                        if (sndCount < sndCountMax)
                        {
                            //送信間隔がないときは、少し待つ。
                            Thread.Sleep(50);
                            //送信
                            SendData(sndData);

                            //送信回数に達した場合は、１シーケンス完了までの時間をタイマで監視する
                            if (sndCountMax <= sndCount)
                            {
                                // After the last send, the sequence timer is restarted to bound
                                // the wait for its reply.
                                timeOnAirTimer.Stop();
                                timeOnAirTimer.Start();
                                return;
                            }


                            //送信回数に達しておらず、送信間隔設定がある場合は、送信間隔のタイマを動作させる。
                            if (sndInterval != 0)
                            {
                                //一旦止めてから動作させる
                                sendIntervalTimer.Stop();
                                sendIntervalTimer.Start();
                            }

                            //折り返しモードのときは、１シーケンス完了までの時間をタイマで監視する
                            if (radioButton_testReverse.Checked)
                            {
                                timeOnAirTimer.Stop();
                                timeOnAirTimer.Start();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                //UnhandedErrorとして扱う
                Log.FatalErrorMessage(ex);
                // A parsing failure leaves the form idle, but timers stopped by TestStartEnable do
                // not reset the modules.
                UserOperationEnable();
                TestStartEnable();
            }
        }


        /// <summary>
        /// Runs on the UI thread, queued by CommTestReceiverDataReceive; it counts and shows each
        /// valid line and echoes its payload back in reverse mode.
        /// </summary>
        private void ParseReciverReceiveData(string data)
        {
            string rcvData;
            try
            {
                //受信時刻
                DateTime now_time = DateTime.Now;

                //正常受信と判定する
                if (4 < data.Length)
                {
                    // The first four characters are read as a signed 16-bit hex value, so FFB5
                    // gives -75. Lines of four characters or fewer, or with a header that is not
                    // hex, are dropped without counting.
                    String rssiStr = data.Substring(0, 4);

                    int rssi = 0;

                    //数値16進数変換を行い10進数に変換する
                    try
                    {
                        rssi = Convert.ToInt16(rssiStr, 16);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    // Counted only after the header parsed, so the count and the RSSI average use
                    // the same set of lines.
                    ReceiveCount++;
                    label_recvCount.Text = ReceiveCount.ToString();

                    textBox_reciverUartData.Text = ("[" + now_time.ToString() + "] ")
                        + rssi.ToString() + " dBm" + "\r\n"
                        + textBox_reciverUartData.Text;


                    CalcRssi(rssi);

                    // 折り返しモードの場合
                    if (radioButton_testReverse.Checked)
                    {
                        //ヘッダを除去した受信データ
                        rcvData = data.Substring(4, data.Length - 4);
    
                        //送信側のレスポンス処理が終わっていない可能性があるので100ms待ってから返信する。
                        System.Threading.Tasks.Task.Run(() =>
                        {
                            // The echo runs on a pool thread after 100 ms, so this UI-thread
                            // handler does not block. The port is checked again because a finish
                            // or cancel may have closed it in the meantime.
                            Thread.Sleep(100);
                            
                            if ((ReceiverPort != null) && (ReceiverPort.IsOpen))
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
                //UnhandedErrorとして扱う
                Log.FatalErrorMessage(ex);
                UserOperationEnable();
                TestStartEnable();
            }
        }


        /// <summary>
        /// RSSI算出
        /// </summary>
        /// <param name="rssi">RSSI値</param>
        private void CalcRssi(int rssi)
        {

            //前回値
            LastRssi = rssi;

            //最大最小
            if (ReceiveCount == 1)
            {
                // The first reading of a test seeds both max and min, so values from an earlier
                // run are never compared.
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

            //平均
            AccumRssi = AccumRssi + LastRssi;
            // Integer division truncates toward zero: readings -75 and -80 sum to -155, and -155 /
            // 2 gives -77.
            AvgRssi = AccumRssi / ReceiveCount;

            //displayする
            label_lastRssiValue.Text = LastRssi.ToString() + " dBm";
            label_maxRssiValue.Text = MaxRssi.ToString() + " dBm";
            label_minRssiValue.Text = MinRssi.ToString() + " dBm";
            label_avgRssiValue.Text = AvgRssi.ToString() + " dBm";

        }

        //送信モジュールからの受信データコールバック
        //シリアルポートから取得したデータを送信画面表示する
        private void CommTestSenderDataReceive(object sender, SerialDataReceivedEventArgs e)
        {
            // Runs on the serial port's event thread. ReadLine waits for a full line, and a read
            // failure such as a timeout or a closed port is only logged.
            SerialPort_ES920LR2 senderPortSerialDevice = (SerialPort_ES920LR2)sender;

            String data;
            try
            {
                data = senderPortSerialDevice.ReadLine();
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.WARN, ex.Message);
                return;
            }

            Log.Write(Log.LogLevel.DEBUG, string.Format("送信側データ:{0}", data));


            // BeginInvoke queues parsing on the UI thread without waiting, because the parser
            // updates controls.
            this.BeginInvoke((Action)(() =>
            {
                ParseSenderReceiveData(data);
            }));
        }

        // 受信モジュールからの受信データコールバック
        // シリアルポートから取得したデータを受信画面表示する
        private void CommTestReceiverDataReceive(object sender, SerialDataReceivedEventArgs e)
        {
            // Same pattern as the sender callback: the line is read on the event thread and parsed
            // on the UI thread.
            SerialPort_ES920LR2 receiverPortSerialDevice = (SerialPort_ES920LR2)sender;
            String data;
            try
            {
                data = receiverPortSerialDevice.ReadLine();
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
        /// テストの終了または中止を行う。
        /// 終了と中止の後処理が二重に動作しないように、一方が行われた場合はもう一方を処理しない。
        /// </summary>
        /// <param name="kind">所定文字列でFinish判別()</param>
        private void ResetAndBackOriginalState(string kind)
        {
            try
            {
                String resetErrMssg = null;
                String resetErrTitleMssg = null;

                // Example: the last reply calls Finish and sets bit 1, so a later cancel sees bit
                // 1 and returns. The reverse happens with bit 2. Start clears both bits.
                if (kind.Equals("Finish"))
                {
                    //既に中止されている場合は何もしない
                    if ((TestProcessFinishReason & 2) == 2)
                    {
                        return;
                    }

                    //FinishのテストOKまたはNGの完了処理分岐値
                    TestProcessFinishReason |= 1;

                    resetErrTitleMssg = "テスト完了";
                    resetErrMssg = "テストが完了しました。";
                }
                else
                {
                    //既に終了処理が行われている場合は何もしない
                    if ((TestProcessFinishReason & 1) == 1)
                    {
                        return;
                    }
                    //Cancelにした正当処理の分岐値
                    TestProcessFinishReason |= 2;
                }

                //リセットできないモジュールがあったか
                bool notReset = false;



                if ((radioButton_comSendMode.Checked) || (radioButton_comSndRcvMode.Checked))
                {
                    if (SenderPort != null)
                    {
                        // The port is closed before ResetModule is called, and nothing here
                        // reopens it.
                        SenderPort.Close();

                        //モジュールリセット
                        if (SenderPort.PortFTDIIndex != -1)
                        {
                            SenderPort.ResetModule();
                        }
                        else
                        {
                            // Without an FTDI index the module cannot be reset from here, so one
                            // request to reset it is added, even when both sides lack an index. On
                            // Finish it is appended to the completion text under the completion
                            // title.
                            if (String.IsNullOrEmpty(resetErrMssg))
                            {
                                resetErrTitleMssg = "モジュールのリセット";
                                resetErrMssg = "";
                            }

                            //最初の一回のみ文字列挿入
                            if (!notReset)
                            {
                                if (!String.IsNullOrEmpty(resetErrMssg))
                                {
                                    resetErrMssg += "\r\n";
                                }

                                resetErrMssg += "再度テストを行う場合は、モジュールをリセットしてください。";
                            }
                            notReset = true;
                        }
                    }
                }
                if ((radioButton_comRcvMode.Checked) || (radioButton_comSndRcvMode.Checked))
                {

                    if (ReceiverPort != null)
                    {
                        ReceiverPort.Close();

                        //モジュールリセット
                        if (ReceiverPort.PortFTDIIndex != -1)
                        {
                            ReceiverPort.ResetModule();
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(resetErrMssg))
                            {
                                resetErrTitleMssg = "モジュールのリセット";
                                resetErrMssg = "";
                            }

                            //最初の一回のみ文字列挿入
                            if (!notReset)
                            {
                                if (!String.IsNullOrEmpty(resetErrMssg))
                                {
                                    resetErrMssg += "\r\n";
                                }

                                resetErrMssg += "再度テストを行う場合は、モジュールをリセットしてください。";
                            }
                            notReset = true;
                        }
                    }

                }

                //ダイアログ表示文字列がある場合
                if (!String.IsNullOrEmpty(resetErrMssg))
                {
                    // On Cancel a dialog appears only when a module lacked an FTDI index; on
                    // Finish one is always shown.
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                    {
                        form.MessageIcon = SystemIcons.Information;
                        form.Title = resetErrTitleMssg;
                        form.MessageText = resetErrMssg;
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                //UnhandedErrorとして扱う
                Log.FatalErrorMessage(ex);
                UserOperationEnable();
                TestStartEnable();
            }
        }

        /// <summary>
        /// テスト完了処理を行う。
        /// </summary>
        private void FinishTestProc()
        {
            //終了処理と中止処理の重複を避けるロックオブジェクト
            lock (lockObj)
            {
                //タイマ停止
                if (sendIntervalTimer != null)
                {
                    // Called on the UI thread by the sender parser or the sequence timer. The lock
                    // pairs with the cancel handler, so the two reset paths never run at the same
                    // time.
                    sendIntervalTimer.Stop();
                }
                if (timeOnAirTimer != null)
                {
                    timeOnAirTimer.Stop();
                }
                ResetAndBackOriginalState("Finish");
            }

            UserOperationEnable();
            TestStartEnable();

        }

        /// <summary>
        /// チャンネル選択に応じた周波数の表記変更
        /// </summary>
        /// <param name="channel">チャンネル</param>
        protected override void changeLabelChFrequency(decimal channel)
        {
            double startFreq = 0;
            double gapFreq = 0;

            // Centre frequency is start + gap × (channel − 1): 125kHz channel 5 gives 920.6 + 0.2
            // × 4 = 921.4 MHz, and 500kHz channel 12 gives 927.4. If no item matches, both values
            // stay 0 and the label shows 000.0.
            if (radioButton_FSK.Checked)
            {
                if (comboBox_dataRate.SelectedItem.Equals("50kbps"))
                {
                    startFreq = 920.6d;
                    gapFreq = 0.2d;
                }
                else if ((comboBox_dataRate.SelectedItem.Equals("100kbps")) ||
                         (comboBox_dataRate.SelectedItem.Equals("150kbps")))
                {
                    startFreq = 920.7d;
                    gapFreq = 0.4d;
                }
                else if ((comboBox_dataRate.SelectedItem.Equals("200kbps")) ||
                         (comboBox_dataRate.SelectedItem.Equals("250kbps")))
                {
                    startFreq = 920.8d;
                    gapFreq = 0.6d;
                }
            }
            else
            {
                if ((comboBox_bw.SelectedItem.Equals("62.5kHz")) ||
                    (comboBox_bw.SelectedItem.Equals("125kHz")))
                {
                    startFreq = 920.6d;
                    gapFreq = 0.2d;
                }
                else if (comboBox_bw.SelectedItem.Equals("250kHz"))
                {
                    startFreq = 920.7d;
                    gapFreq = 0.4d;
                }
                else if (comboBox_bw.SelectedItem.Equals("500kHz"))
                {
                    startFreq = 920.8d;
                    gapFreq = 0.6d;
                }
            }
            //チャンネルは数字しか入っていない前提
            label_chRange.Text = "(中心周波数:" + (startFreq + (gapFreq * ((double)channel - 1))).ToString("000.0") + "MHz)";
        }


        /// <summary>
        /// タイマー生成
        /// </summary>
        /// <returns>タイマー</returns>
        private System.Timers.Timer CreateIntervalTimer()
        {
            // "送信間隔"経過するのを待つためのタイマー
            System.Timers.Timer timer = new System.Timers.Timer(1000d);
            // The handler runs on a thread-pool thread because no SynchronizingObject is set, so
            // control updates go through Invoke. The timer stops itself first and restarts only
            // while sends remain.
            timer.Elapsed +=
                new System.Timers.ElapsedEventHandler(
                    (System.Object sender, System.Timers.ElapsedEventArgs e) =>
                    {
                        timer.Stop();
                        // If the last send's sequence is still running, the send is deferred; the
                        // sender parser or the sequence timer performs it when that sequence ends.
                        if (SenderOneSequenceTesting == true)
                        {
                            //送信1シーケンス実行中は、シーケンス終了時に次の送信を行う。
                            IntervalTimerPending = true;
                        }
                        else
                        {
                            //PacketData送信
                            this.Invoke((Action)(() =>
                            {
                                // Invoke waits until SendData has run on the UI thread, so the
                                // check below sees the new sndCount.
                                SendData(sndData);
                            }));

                            //送信回数が上限に達した場合 
                            if (sndCountMax <= sndCount)
                            {
                                //送信後はタイマで１シーケンスの終了を検出する
                                timeOnAirTimer.Stop();
                                timeOnAirTimer.Start();

                                return;
                            }

                            // In reverse mode each send restarts the sequence timer, so every echo
                            // gets its own full timeout.
                            if (radioButton_testReverse.Checked)
                            {
                                //折り返しモードのときは、１シーケンス終了監視タイマを再起動する
                                timeOnAirTimer.Stop();
                                timeOnAirTimer.Start();
                            }

                            //送信回数に達していない場合は、送信間隔待ちを行う
                            timer.Start();
                        }
                    }
                );
            return timer;
        }

        /// <summary>
        /// タイマー生成
        /// </summary>
        /// <returns>タイマー</returns>
        private System.Timers.Timer CreateAirOnTimer()
        {
            // １シーケンス完了待ちのためのタイマー
            System.Timers.Timer timer = new System.Timers.Timer(1000d);
            timer.Elapsed +=
                new System.Timers.ElapsedEventHandler(
                    (System.Object sender, System.Timers.ElapsedEventArgs e) =>
                    {
                        // A reverse sequence that ends with no echo counts as lost, so 10 sends
                        // with 2 lost and 1 mismatch give 30%.
                        timer.Stop();
                        //折り返しモードで折り返しデータを受信していない場合
                        if ((radioButton_testReverse.Checked) && (!FallbackReceiveOk))
                        {
                            //受信無しの回数をカウント
                            SenderOneSequenceTesting = false;
                            lostReverseDataCount++;
                            calcPacketErrorRate();
                        }

                        //送信回数が上限に達していない場合
                        if (sndCount < sndCountMax)
                        {
                            //折り返しモードで送信間隔待ちがない場合か送信間隔が経過済みの場合は次の送信を行う
                            if ((radioButton_testReverse.Checked) && ((sndInterval == 0) || (IntervalTimerPending == true)))
                            {
                                // Only reverse mode sends from here. In one-direction mode, expiry
                                // before the last send does nothing, and the interval timer or
                                // reply keeps pacing.
                                IntervalTimerPending = false;
                                //送信1シーケンス処理
                                this.Invoke((Action)(() =>
                                {
                                    SendData(sndData);
                                }));

                                if ((sndCount < sndCountMax) && (sndInterval != 0))
                                {
                                    //一旦止めてから動作させる
                                    sendIntervalTimer.Stop();
                                    sendIntervalTimer.Start();
                                }

                                //１シーケンス完了までの時間をタイマで監視する
                                timer.Start();
                                return;
                            }
                        }
                        else
                        {
                            //最終シーケンスのとき
                            this.BeginInvoke((Action)(() =>
                            {
                                // Expiry after the last send finishes the test even if no reply
                                // arrived, such as a lost last echo or a missing OK.
                                FinishTestProc();
                            }));
                        }
                    }
                );
            return timer;
        }


        /// <summary>
        /// PER(Packet Error Rate)値を計算する
        /// </summary>
        private void calcPacketErrorRate()
        {
            this.BeginInvoke((Action)(() =>
            {
                // Integer percent of bad sequences over sends so far: 2 lost and 1 invalid out of
                // 10 gives 100 × 3 / 10 = 30%. Each shown caller runs after SendData has raised
                // sndCount.
                label_perValue.Text = ((100 * (invalidReverseDataCount + lostReverseDataCount) / sndCount)).ToString() + "%";
            }));

        }

        /// <summary>
        /// LoRa変数バッチ書き込み
        /// </summary>
        /// <param name="port">Serial Port of COM</param>
        /// <return>Succeeded: true</return>
        private bool LoRaParameterBatchWrite(SerialPort_ES920LR2 port)
        {
            try
            {
                //LoRa固有のパラメータを登録
                //帯域幅
                if (comboBox_bw.SelectedItem != null)
                {
                    //帯域幅選択あり
                    String bandwidth = (String)comboBox_bw.SelectedItem;

                    // Maps the bandwidth text to the bw argument; any text other than the first
                    // three, 500kHz included, sends bw 6. Each ReadTo waits for OK or throws when
                    // the port's read timeout elapses.
                    if (bandwidth.Equals("62.5kHz"))
                    {
                        port.WriteLine("bw 3");
                    }
                    else if (bandwidth.Equals("125kHz"))
                    {
                        port.WriteLine("bw 4");
                    }
                    else if (bandwidth.Equals("250kHz"))
                    {
                        port.WriteLine("bw 5");
                    }
                    else
                    {
                        port.WriteLine("bw 6");
                    }
                    port.ReadTo("OK");
                }
                if (comboBox_sf.SelectedItem != null)
                {
                    // The SF item text is sent as it is after sf.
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
        /// Fsk変数バッチ書き込み
        /// </summary>
        /// <param name="port">Serial Port of COM</param>
        /// <return>Succeeded: true</return>
        private bool FskParameterBatchWrite(SerialPort_ES920LR2 port)
        {
            try
            {
                //FSK固有のパラメータを登録
                port.WriteLine("protocol 3");
                // protocol 3 is sent before the rate. The rate argument is the rate item index
                // plus one, so index 0 sends rate 1.
                port.ReadTo("OK");
                if (comboBox_dataRate.SelectedItem != null)
                {
                    //画面上は1,2,3,4,5(50,100,150,200,250kbps)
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

        /// <summary>
        /// 拡散率SF選択
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        protected override void comboBox_sf_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Any SF change recomputes the rate text from the new SF and the current
                // bandwidth.
                SelectDatarate();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// パラメータバッチ書き込み(送受信モジュールを指定し、パラメータを送信)
        /// </summary>
        /// <param name="port">Serial Port of COM</param>
        /// <param name="ownId">Own Id</param>
        /// <param name="dstId">Destination Id</param>
        /// <return>Succeeded: true</return>
        private bool ParameterBatchWrite(SerialPort_ES920LR2 port, string ownId, string dstId)
        {
            try
            {
                //モジュールパラメータ書込
                //各操作前にパラメータロードを行う
                port.WriteLine("load");
                // load is sent first and its OK awaited; any remaining input is then discarded so
                // later ReadTo calls start clean.
                port.ReadTo("OK");
                port.DiscardInBuffer();


                port.WriteLine("");
                // An empty line is sent and the code waits for the text NG 001, so command and
                // reply are in step before settings start.
                port.ReadTo("NG 001");

                //node 2 : 固定値
                port.WriteLine("node 2");
                port.ReadTo("OK");

                //protocol, sf or datarate
                bool bRet = false;
                if (radioButton_LoRa.Checked)
                {
                    bRet = LoRaParameterBatchWrite(port);
                }
                else
                {
                    bRet = FskParameterBatchWrite(port);
                }

                //パラメータ書き込み失敗時は処理を抜ける
                if (!bRet)
                {
                    // A failed protocol step becomes an exception, so the single catch below shows
                    // the error dialog.
                    throw new Exception();
                }
                //channel
                if (numericUpDown_ch.Value != 0)
                {
                    // Channel is skipped if 0 and PAN ID if empty, leaving those as the module
                    // loaded them; the other settings are always written.
                    port.WriteLine("channel " + numericUpDown_ch.Value.ToString());
                    port.ReadTo("OK");
                }
                //pan_id
                if (!idTextBox_panId.Text.Equals(""))
                {
                    port.WriteLine("panid " + idTextBox_panId.Text);
                    port.ReadTo("OK");
                }

                //ownid
                port.WriteLine("ownid " + ownId);
                port.ReadTo("OK");

                //dstid
                port.WriteLine("dstid " + dstId);
                port.ReadTo("OK");

                string strAck = null;
                if (radioButton_ackOn.Checked)
                {
                    port.WriteLine("ack 1");
                    strAck = "ON";
                }
                else
                {
                    port.WriteLine("ack 2");
                    strAck = "OFF";
                }
                port.ReadTo("OK");

                //retry
                port.WriteLine("retry " + numericUpDown_retryCount.Value.ToString());
                port.ReadTo("OK");

                //power
                port.WriteLine("power " + numericUpDown_outputPow.Value.ToString());
                port.ReadTo("OK");

                //実運用モードに合わせた通信パラメータ設定
                port.WriteLine("transmode 1");
                // These fixed values are written on every start, whatever the form shows.
                port.ReadTo("OK");

                port.WriteLine("rcvid 2");
                port.ReadTo("OK");

                port.WriteLine("rssi 1");
                port.ReadTo("OK");

                port.WriteLine("format 1");
                port.ReadTo("OK");

                port.WriteLine("sendtime 0");
                port.ReadTo("OK");

                if (radioButton_LoRa.Checked)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("通信設定bw:{0},sf:{1},ch:{2}:panid:{3},ownid:{4},dstid:{5},ack:{6},power{7}",
                        comboBox_bw.SelectedItem.ToString(),
                        comboBox_sf.Text,
                        numericUpDown_ch.Value.ToString(),
                        idTextBox_panId.Text,
                        ownId,
                        dstId,
                        strAck,
                        numericUpDown_outputPow.Value.ToString()));
                }
                else
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("通信設定rate:{0},ch:{1}:panid:{2},ownid:{3},dstid:{4},ack:{5},power{6}",
                        comboBox_dataRate.SelectedItem.ToString(),
                        numericUpDown_ch.Value.ToString(),
                        idTextBox_panId.Text,
                        ownId,
                        dstId,
                        strAck,
                        numericUpDown_outputPow.Value.ToString()));
                }
            }
            catch (Exception)
            {
                // Any failure in the sequence, including a read timeout, leads to this one dialog.
                // The UI is re-enabled here so the caller only returns.
                String messageStr = "パラメーターの設定に失敗しました。\r\nES920LR2以外のモジュールに接続している可能性があります。";
                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "モジュール設定エラー";
                    form.MessageText = messageStr;
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                UserOperationEnable();
                TestStartEnable();
                return false;
            }
            return true;
        }

        /// <summary>
        /// モジュールの設定状態を判定する
        /// </summary>
        /// <param name="port">Serial Port of COM</param>
        /// <param name="direction">送/受 Option</param>
        /// <returns>true if state is writable</returns>
        private bool ModuleTestPreperation(SerialPort_ES920LR2 port, string direction)
        {
            try
            {
                //check
                string moduleStatus = port.Check();
                Log.Write(Log.LogLevel.INFO, string.Format("モジュールチェック：{0}", moduleStatus));

                // Check() reports the module state as text. Only the four strings tested here are
                // handled, and anything else throws into the generic communication-error dialog.
                if (moduleStatus.Equals("Initial Mode"))
                {
                    //初期動作状態からはオペレーション動作状態に遷移できないのでプロセッサモードにする
                    port.EnterProcessorConfigurationMode();
                }
                else if (moduleStatus.Equals("Terminal Mode"))
                {
                    //ターミナルモードではプロセッサモードには変更できないので、端末リセットを行う
                    if (port.PortFTDIIndex != -1)
                    {
                        // With an FTDI index the module is reset by closing the port, resetting
                        // and reopening it. Without one, the user resets it and confirms with OK.
                        if (port.IsOpen)
                        {
                            port.Close();
                        }

                        port.ResetModule();
                        port.Open();
                    }
                    else
                    {
                        using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                        {
                            form.MessageIcon = SystemIcons.Exclamation;
                            form.Title = direction + "側モジュール";
                            form.MessageText = direction + "側のモジュールをリセットした後OKを押してください。";
                            form.ButtonText = "OK";
                            form.ShowDialog(this);
                        }
                    }

                    //リセット完了まで待つ(100msec以上)
                    System.Threading.Thread.Sleep(200);

                    port.EnterProcessorConfigurationMode();
                }
                else if (!moduleStatus.Equals("Processor Mode"))
                {
                    // In operation mode, config is written first and then the same reset path
                    // runs. Without an FTDI index the test is abandoned with instructions.
                    if (moduleStatus.Equals("Operation Mode"))
                    {
                        //オペレーションモードからは設定モードに戻してリセットする
                        port.WriteLine("config");
                        
                        if (port.PortFTDIIndex != -1)
                        {
                            if (port.IsOpen)
                            {
                                port.Close();
                            }

                            port.ResetModule();
                            port.Open();
                            //リセット完了まで待つ(100msec以上)
                            System.Threading.Thread.Sleep(200);
                            port.EnterProcessorConfigurationMode();
                        }
                        else
                        {
                            using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                            {
                                form.MessageIcon = SystemIcons.Error;
                                form.Title = direction + "側モジュールエラー";
                                form.MessageText = direction + "側モジュールが無線通信動作状態(オペレーションモード)のため通信パラメータを設定できません。"
                                                         + "\r\nテストを中断します。"
                                                         + "\r\n※" + direction + "側モジュールをリセット後に再度テストを開始してください。"
                                                         + "\r\n※" + direction + "側モジュールが「オペレーションモード起動」設定の場合、設定を解除した後に再度テストを開始してください。"
                                                         + "\r\n";
                                form.ButtonText = "OK";
                                form.ShowDialog(this);
                            }
                            UserOperationEnable();
                            TestStartEnable();

                            return false;
                        }
                    }
                    else
                    {
                        // An unknown state string ends in the catch below, which logs it and shows
                        // the communication error.
                        throw new Exception();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.ERROR, ex.Message);
                Log.Write(Log.LogLevel.ERROR, ex.StackTrace);

                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = direction + "側モジュール通信エラー";
                    form.MessageText = direction + "モジュールと通信できません。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }

                UserOperationEnable();
                TestStartEnable();

                return false;
            }
            return true;
        }

        /// <summary>
        /// 選択された帯域幅と拡散率からデータレートを決定する
        /// データレートは表示のみで入力不可能にする
        /// </summary>
        private void SelectDatarate()
        {
            if ((comboBox_bw.SelectedIndex != -1) && (comboBox_sf.SelectedIndex != -1))
            {
                // Runs only when both bandwidth and SF are chosen. Indices [1,2] show 5469bps, and
                // the box switches to Simple style so the computed text can be displayed.
                uint dataRate = DataRate[comboBox_bw.SelectedIndex, comboBox_sf.SelectedIndex];
                comboBox_dataRate.DropDownStyle = ComboBoxStyle.Simple;
                comboBox_dataRate.Text = dataRate.ToString() + "bps";
                comboBox_dataRate.Enabled = false;
            }
        }

        /// <summary>
        /// リソースの使用状態 アンマネージド リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, then lets the base form release its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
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
            // checkBox_detailParam
            // 
            this.checkBox_detailParam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBox_detailParam_KeyPress);
            // 
            // ES920LR2CommTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(844, 659);
            this.Name = "ES920LR2CommTestForm";
            this.Text = "ES920LR2 通信テスト";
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
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Static, so one lock is shared by every instance of this form; the cancel handler and
        /// FinishTestProc both take it.
        /// </summary>
        private static object lockObj = new object();
    }
}
