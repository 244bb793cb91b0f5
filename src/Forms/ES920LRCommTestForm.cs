/*
 * Drives a radio link test between a sending and a receiving module on serial ports, or just one
 * side when the other runs on another PC. Starting validates the setup, prepares each module and
 * writes one parameter set with own and destination IDs swapped. It then attaches a DataReceived
 * handler that hands each line to the UI thread for parsing. Two System.Timers.Timer instances
 * pace the sends, one for the interval and one for the air time. SenderOneSequenceTesting and
 * IntervalTimerPending decide which event makes the next send. Finishing and cancelling both end
 * in ResetAndBackOriginalState, which flag bits guard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Util;
using FTD2XX_NET;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR通信テスト画面
    /// </summary>
    public partial class ES920LRCommTestForm : BaseModuleCommTestForm
    {
        /// <summary>
        /// パラメータ
        /// </summary>
        private Es920lrParam ModuleParameters;

        /// <summary>
        /// COMリスナー
        /// </summary>
        private ComPortListener portListener;

        /// <summary>
        /// ACKオン-単方向モード
        /// </summary>
        private bool AckOnInOneDirectionMode = true;

        //port index
        Dictionary<string, int> PortIndex = new Dictionary<string, int>();

        //通信テスト終了理由
        private int TestProcessFinishReason = TEST_FINISH_REASON_NORMAL;

        //終了処理理由コード
        private const int TEST_FINISH_REASON_NORMAL = 0;
        /// <summary>
        /// END and CANCEL are single bits OR-ed into TestProcessFinishReason, and NORMAL (0) clears
        /// both at each start. After a finish the value is 1, so a later cancel finds bit 1 set and
        /// ResetAndBackOriginalState returns early. After a cancel the value is 2 and a later
        /// finish is skipped the same way.
        /// </summary>
        private const int TEST_FINISH_END = 1;
        private const int TEST_FINISH_CANCEL = 2;

        /// <summary>
        /// 排他制御用オブジェクト
        /// </summary>
        private static object lockObj = new object();


        #region データレート

        /// <summary>
        /// 無線速度(bps)
        /// </summary>
        readonly uint[,] DataRate = new uint[,]{
                  {2735, 1563, 879, 489, 269, 147},
                  {5469, 3125, 1758, 977, 538, 293},
                  {10938, 6250, 3516, 1954,1075,586},
                  {21875, 12500, 7032,3907,2149,1172}
        };

        /// <summary>
        /// Lora通信での送信所要時間(msec)
        /// </summary>
        readonly uint[,] LoRaTimeOnAirMsec = new uint[,]{
                             { 308, 534, 904, 1643, 2958,4000},
                             { 154, 267, 452, 823,1479,2794},
                             { 77,  134, 226, 411,740,1397},
                             { 39,   67,113, 206,370,699}
        };
        #endregion

        /// <summary>
        /// 拡散率のitemsリスト
        /// </summary>
        readonly List<String> sfItemList = new List<String> { "7", "8", "9", "10", "11", "12" };

        /// <summary>
        /// 送信側COM(null:選択なし)
        /// </summary>
        public SerialPort_ES920LR SenderPort { get; set; } = null;

        /// <summary>
        /// 受信側COM(null:選択なし)
        /// </summary>
        public SerialPort_ES920LR ReceiverPort { get; set; } = null;

        /// <summary>
        /// 最後に受信したRSSI値
        /// </summary>
        private int LastRssi;

        /// <summary>
        /// 最大受信RSSI値
        /// </summary>
        private int MaxRssi;

        /// <summary>
        /// 最小受信RSSI値
        /// </summary>
        private int MinRssi;

        /// <summary>
        /// 平均受信RSSI値
        /// </summary>
        private int AvgRssi;

        /// <summary>
        /// 受信回数
        /// </summary>
        private int ReceiveCount;

        /// <summary>
        /// 平均算出用の積算値
        /// </summary>
        private int AccumRssi;

        /// <summary>
        /// 送信シーケンス実行中フラグ
        /// </summary>
        private bool SenderOneSequenceTesting = false;

        /// <summary>
        /// 送受信インターバル待ちフラグ
        /// </summary>
        private bool IntervalTimerPending = false;

        /// <summary>
        /// 送信間隔タイマー
        /// </summary>
        System.Timers.Timer sendIntervalTimer;

        /// <summary>
        /// 送受信完了タイマー(stopすると再送を考慮した送受信完了までの時間の経過を待つ。)
        /// </summary>
        System.Timers.Timer timeOnAirTimer;

        /// <summary>
        /// 送信回数
        /// </summary>
        private int sndCount = 0;

        /// <summary>
        /// 送信回数上限(設定値)
        /// </summary>
        private int sndCountMax;

        /// <summary>
        /// 送信間隔(sec)
        /// </summary>
        private int sndInterval;

        /// <summary>
        /// 送信データ
        /// </summary>
        private string sndData;

        /// <summary>
        /// 通信往復待ち最大時間(msec)
        /// </summary>
        private uint DataFoldBackTime;

        /// <summary>
        /// 折返しデータ受信完了
        /// 　※逆方向モードのときは折返しデータ受信をもって疎通完了とする
        /// </summary>
        private bool FallbackReceiveOk = false;

        /// <summary>
        /// 不正リバースデータ数
        /// </summary>
        int invalidReverseDataCount = 0;

        /// <summary>
        /// 受信できなかったリバースデータ数
        /// </summary>
        int lostReverseDataCount = 0;

        /// <summary>
        /// ACKタイムアウト回数
        /// </summary>
        int AckTimeOutCount = 0;

        /// <summary>
        /// キャリアセンスタイムアウト回数
        /// </summary>
        int CarrierSenseFailCount = 0;

        /// <summary>
        /// 送信失敗回数
        /// </summary>
        int SendFailedCount = 0;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LRCommTestForm()
        {
            InitializeComponent();

            //拡散率項目
            this.comboBox_sf.Items.Clear();
            // The spreading factor list is refilled from sfItemList so its indexes 0 to 5 line up
            // with the columns of DataRate and LoRaTimeOnAirMsec. SelectDatarate and
            // CalcurateDataFoldBackTime both index those tables by comboBox_sf.SelectedIndex.
            this.comboBox_sf.Items.AddRange(sfItemList.ToArray());
        }

        /// <summary>
        /// 詳細画面パラメータエリア初期値設定
        /// </summary>
        private void SetDetailInitialParameter()
        {
            //通信テスト画面用の初期パラメータ
            this.idTextBox_panId.Text = "0001";
            // Bandwidth index 1 and spreading factor index 0 pick row 1, column 0 of the rate
            // tables. The data rate shown is therefore 5469 bps, and one transmission is taken as
            // 154 msec when the wait time is computed.
            this.comboBox_bw.SelectedIndex = 1;             //125kHz
            this.comboBox_sf.SelectedIndex = 0;             //7
            // Value is assigned before Minimum and Maximum. The range 1 to 15 matches the limit
            // that comboBox_bw_SelectionChangeCommitted restores for the 62.5 and 125 kHz
            // bandwidths.
            this.numericUpDown_ch.Value = 1;
            this.numericUpDown_ch.Minimum = 1;
            this.numericUpDown_ch.Maximum = 15;
            // ACK on here also becomes the saved one-direction ACK choice, because
            // CommTestForm_Load copies radioButton_ackOn.Checked into AckOnInOneDirectionMode
            // right after this method returns.
            this.radioButton_ackOn.Checked = true;          //ACK ON
            this.radioButton_ackOff.Checked = false;
            this.numericUpDown_retryCount.Value = 3;
            this.numericUpDown_outputPow.Value = 13;
            // SelectDatarate needs both combo indexes set above; if either is still -1 it leaves
            // the rate box unchanged.
            SelectDatarate();       //データレート選択
        }

        /// <summary>
        /// ES920LR通信テスト画面
        /// </summary>
        protected override void CommTestForm_Load(object sender, EventArgs e) {

            // The timers are created before TestStartEnable runs at the end of this block, because
            // that method calls Stop on both of them. Any exception during setup is logged and
            // closes the form.
            try {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR通信テスト画面起動"));

                //詳細画面パラメータ非表示
                this.groupBox_detailParam.Visible = false;

                //送信間隔タイマー
                sendIntervalTimer = CreateIntervalTimer();

                //送受信完了タイマー(再送考慮)
                timeOnAirTimer = CreateAirOnTimer();

                //通信モードは送受信とする
                this.radioButton_comSndRcvMode.Checked = true;

                //送受信設定の有効化
                SenderEnabled();
                // Both sides are enabled because send-and-receive mode was selected just above.
                ReceiverEnabled();

                //無線品質確認
                this.label_perValue.Text = "0%";
                // The default test is one send with a five second interval. The interval is later
                // multiplied by 1000 to give the timer period in msec.
                this.numericUpDown_sndcount.Value = 1;
                this.numericUpDown_sndintval.Value = 5;

                //入力桁数の制限
                ((TextBox)numericUpDown_ch.Controls[1]).MaxLength = 2;
                ((TextBox)numericUpDown_outputPow.Controls[1]).MaxLength = 2;
                ((TextBox)numericUpDown_retryCount.Controls[1]).MaxLength = 2;

                //単方向にチェック
                this.radioButton_testOneDirection.Checked = true;
                // One-direction is the starting test type, which is why the packet error panel is
                // disabled next; radioButton_testReverse_Click is what enables it.
                this.radioButton_testReverse.Checked = false;

                //無線品質の有効化
                this.panel_per.Enabled = false;

                //詳細情報の有効化
                SetDetailInitialParameter();

                //ack初期化
                AckOnInOneDirectionMode = this.radioButton_ackOn.Checked;

                //COMポート選択肢のクリア
                comboBox_senderComPort.Items.Clear();
                // Both port lists start empty and are filled by PortScan only when a drop-down
                // opens.
                comboBox_receiverComPort.Items.Clear();

                //ボタン設定
                TestStartEnable();

            }
            catch (Exception ex) {
                // A failure while setting up closes the form, so a port opened here is not left
                // held when the next screen opens it again.
                Log.FatalErrorMessage(ex);

                //COMを開いたままだと次画面で再度開くと失敗する。
                this.Close();

            }
        }

        /// <summary>
        /// 「テスト開始」ボタン
        /// </summary>
        protected override void button_start_Click(object sender, EventArgs e) {
            Log.Write(Log.LogLevel.INFO, string.Format("ES920LR通信テスト開始ボタンクリック"));

            #region  入力エラーチェック

            // Each communication mode needs its own ports: send-only needs SenderPort,
            // receive-only needs ReceiverPort, and send-and-receive needs both. These port objects
            // are built in the SelectionChangeCommitted handlers and stay null until a port is
            // chosen.
            if ((this.radioButton_comSendMode.Checked && this.SenderPort == null) ||
                (this.radioButton_comRcvMode.Checked && this.ReceiverPort == null) ||
                (this.radioButton_comSndRcvMode.Checked && (this.SenderPort == null || this.ReceiverPort == null))) {
                using (var cm = new CustomOperationMessageForm()) {
                    cm.MessageIcon = SystemIcons.Error;
                    cm.Title = "COM設定エラー";
                    cm.MessageText = "COMが選択されていません。";
                    cm.ButtonText = "OK";
                    cm.ShowDialog(this);
                }

                Log.Write(Log.LogLevel.INFO, string.Format("COM指定なしエラー"));

                //通信テスト開始不可
                return;
            }

            //モジュール接続チェック
            if (this.radioButton_comSendMode.Checked || this.radioButton_comSndRcvMode.Checked) {

                // The port object can outlive the device, so the live connection is checked
                // through ComPortListener before anything is opened. On failure the combo
                // selection is cleared, but SenderPort itself is kept.
                if (!ComPortListener.IsConnected(this.SenderPort.PortName)) {

                    Log.Write(Log.LogLevel.ERROR, string.Format("送信モジュールが接続されていません。"));

                    using (var cm = new CustomOperationMessageForm()) {
                        cm.MessageIcon = SystemIcons.Error;
                        cm.Title = "モジュール接続エラー";
                        cm.MessageText = "送信側のモジュールが接続されていません。\r\nモジュールを接続し、COMを設定してください。";
                        cm.ButtonText = "OK";
                        cm.ShowDialog(this);
                    }

                    this.comboBox_senderComPort.SelectedIndex = -1;      //comportコンボboxの選択解除

                    return;
                }
            }
            // The receiver check mirrors the sender's and runs in receive-only and
            // send-and-receive modes.
            if (this.radioButton_comRcvMode.Checked || this.radioButton_comSndRcvMode.Checked) {

                if (!ComPortListener.IsConnected(this.ReceiverPort.PortName)) {

                    Log.Write(Log.LogLevel.ERROR, string.Format("受信モジュールが接続されていません。"));

                    using (var cm = new CustomOperationMessageForm()) {
                        cm.MessageIcon = SystemIcons.Error;
                        cm.Title = "モジュール接続エラー";
                        cm.MessageText = "受信側のモジュールが接続されていません。COMを再設定してください。\r\nモジュールを接続し、COMを設定してください。";
                        cm.ButtonText = "OK";
                        cm.ShowDialog(this);
                    }

                    this.comboBox_receiverComPort.SelectedIndex = -1;      //comportコンボboxの選択解除

                    return;
                }
            }

            //ノードID
            if (String.IsNullOrEmpty(this.idTextBox_senderOwnId.Text) || String.IsNullOrEmpty(this.idTextBox_receiverOwnId.Text)) {
                using (var cm = new CustomOperationMessageForm()) {
                    cm.MessageIcon = SystemIcons.Error;
                    cm.Title = "ノードID設定エラー";
                    cm.MessageText = "送信側と受信側のノードIDを入力してください。";
                    cm.ButtonText = "OK";
                    cm.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, string.Format("ノードID設定エラー"));

                return;
            }

            // Both node IDs are required and must differ as text, because ParameterBatchWrite
            // gives each module the other's ID as its destination. That one-to-one pairing is what
            // the test relies on.
            if (this.idTextBox_senderOwnId.Text.Equals(this.idTextBox_receiverOwnId.Text)) {
                using (var cm = new CustomOperationMessageForm()) {
                    cm.MessageIcon = SystemIcons.Error;
                    cm.Title = "ノードID指定エラー";
                    cm.MessageText = "送信側と受信側で同じノードIDが設定されています。";
                    cm.ButtonText = "OK";
                    cm.ShowDialog(this);
                }
                Log.Write(Log.LogLevel.INFO, string.Format("送信受信ownid重複エラー"));
                return;
            }

            //送信データ
            if (this.radioButton_comSendMode.Checked || this.radioButton_comSndRcvMode.Checked) {
                // Test data is needed only when this PC sends; a receive-only run skips this
                // check.
                if (String.IsNullOrEmpty(this.textBox_sendTestData.Text)) {
                    using (var cm = new CustomOperationMessageForm()) {
                        cm.MessageIcon = SystemIcons.Error;
                        cm.Title = "送信データエラー";
                        cm.MessageText = "送信データを入力してください。";
                        cm.ButtonText = "OK";
                        cm.ShowDialog(this);
                    }
                    Log.Write(Log.LogLevel.INFO, string.Format("送信データなしエラー"));

                    return;
                }
            }


            #endregion

            #region 画面初期状態リセット
            //通信テスト終了理由
            this.TestProcessFinishReason = TEST_FINISH_REASON_NORMAL;

            //逆方向カウンタ
            this.invalidReverseDataCount = 0;
            // Resetting the finish reason to NORMAL just above re-arms ResetAndBackOriginalState
            // for this run. The lost and invalid reverse counts are the two error terms of the
            // packet error rate.
            this.lostReverseDataCount = 0;


            //受信カウンタ
            this.ReceiveCount = 0;
            this.AccumRssi = 0;

            //無線通信品質初期値 
            this.label_perValue.Text = "0%";
            // Refresh repaints each label at once. Without it the labels would wait, because the
            // UI thread is kept busy by the blocking serial configuration further down.
            this.label_perValue.Refresh();

            //受信回数初期値設定
            this.ReceiveCount = 0;
            this.label_recvCount.Text = this.ReceiveCount.ToString();
            this.label_recvCount.Refresh();

            this.label_avgRssiValue.Text = "-";
            this.label_avgRssiValue.Refresh();

            this.label_lastRssiValue.Text = "-";
            this.label_lastRssiValue.Refresh();

            this.label_maxRssiValue.Text = "-";
            this.label_maxRssiValue.Refresh();

            this.label_minRssiValue.Text = "-";
            this.label_minRssiValue.Refresh();

            //受信データテキストボックス初期化
            this.textBox_reciverUartData.ResetText();
            this.textBox_reciverUartData.Refresh();


            //送信側画面データ
            this.sndCount = 0;

            this.label_sendCountValue.Text = "0";
            this.label_sendCountValue.Refresh();

            // The three send-failure counters match the NG replies that ParseSenderReceiveData
            // sorts: NG 103, NG 102, and every other NG.
            this.AckTimeOutCount = 0;
            this.label_ackTimeoutCount.Text = this.AckTimeOutCount.ToString() + "回";

            this.CarrierSenseFailCount = 0;
            this.label_ccaFailedCount.Text = this.CarrierSenseFailCount.ToString() + "回";

            this.SendFailedCount = 0;
            this.label_otherSendFailCount.Text = this.SendFailedCount.ToString() + "回";

            //送信データテキストボックス初期化
            this.textBox_SenderUartData.ResetText();
            this.textBox_SenderUartData.Refresh();

            #endregion

            #region モジュール設定

            // The receiver is configured before the sender, so it is in operation mode with its
            // handler attached before the first packet is sent. A failed ModuleTestPreperation or
            // ParameterBatchWrite needs no cleanup here, because both restore the controls
            // themselves before returning false.
            try {
                //受信側のCOM設定
                if (this.radioButton_comRcvMode.Checked || this.radioButton_comSndRcvMode.Checked) {
                    Log.Write(Log.LogLevel.INFO, string.Format("ES920LR通信テスト受信側設定開始"));

                    //受信側ポートオープン
                    if (!this.ReceiverPort.IsOpen) {
                        this.ReceiverPort.Open();
                    }

                    //イベント消去
                    this.ReceiverPort.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(CommTestReceiverDataReceive); ;

                    //モジュール通信確認
                    if (!ModuleTestPreperation(this.ReceiverPort, "受信")) {
                        return;
                    }

                    //通信設定
                    if (!ParameterBatchWrite(this.ReceiverPort, this.idTextBox_receiverOwnId.Text, this.idTextBox_senderOwnId.Text)) {
                        // Own and destination IDs are passed in the opposite order from the sender
                        // call below, so each module addresses the other.
                        return;
                    }

                    //プロセッサ操作モードへ移行
                    this.ReceiverPort.EnterProcessorOperationMode();

                    //イベント登録
                    this.ReceiverPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(CommTestReceiverDataReceive);

                    //通信キャッシュクリア
                    this.ReceiverPort.DiscardInBuffer();
                    // The handler is removed before ModuleTestPreperation and added only after
                    // EnterProcessorOperationMode. This keeps it from taking the command replies
                    // that ReadTo waits for, and repeated starts never stack two handlers.
                    // Flushing afterwards drops leftovers from configuration.
                    this.ReceiverPort.DiscardOutBuffer();
                }


                //送信側のCOM設定
                if (this.radioButton_comSendMode.Checked || this.radioButton_comSndRcvMode.Checked) {
                    Log.Write(Log.LogLevel.INFO, string.Format("ES920LR通信テスト送信側設定開始"));

                    //ポートオープン
                    if (!this.SenderPort.IsOpen) {
                        this.SenderPort.Open();
                    }

                    //イベント削除
                    this.SenderPort.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(CommTestSenderDataReceive);

                    //モジュール通信確認
                    if (!ModuleTestPreperation(this.SenderPort, "送信")) {
                        return;
                    }

                    //通信設定
                    if (!ParameterBatchWrite(this.SenderPort, this.idTextBox_senderOwnId.Text, this.idTextBox_receiverOwnId.Text)) {
                        return;
                    }

                    //プロセッサ操作モード
                    this.SenderPort.EnterProcessorOperationMode();

                    //イベント登録
                    this.SenderPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(CommTestSenderDataReceive);

                    //テスト共通パラメータ
                    this.sndCountMax = Decimal.ToInt32(this.numericUpDown_sndcount.Value);
                    // Count, interval, data and wait time are copied into fields here. SendData,
                    // the parse methods and the timer callbacks read these copies rather than the
                    // spin boxes. DataFoldBackTime uses the bandwidth, spreading factor, test type
                    // and ACK settings as they are at this moment.
                    this.sndInterval = Decimal.ToInt32(this.numericUpDown_sndintval.Value);
                    this.sndData = this.textBox_sendTestData.Text;          //送信データ
                    this.DataFoldBackTime = CalcurateDataFoldBackTime();     //折り返し最大時間(msec)

                    Log.Write(Log.LogLevel.INFO, string.Format("テスト内容：{0}", this.radioButton_testReverse.Checked ? "折り返し" : "単方向"));
                    Log.Write(Log.LogLevel.INFO, string.Format("送信回数：{0},送信間隔:{1}", this.sndCountMax, this.sndInterval));
                    Log.Write(Log.LogLevel.INFO, string.Format("送信データ：{0}", this.sndData));
                    Log.Write(Log.LogLevel.INFO, string.Format("通信往復待ち最大時間：{0}msec", this.DataFoldBackTime));

                    //送信モードのみの場合は別PC側の受信準備を確認する
                    if (this.radioButton_comSendMode.Checked) {

                        // Send-only mode cannot check the far receiver, so the user must confirm
                        // that it is running before anything is sent.
                        var resultButton = DialogResult.Cancel;
                        using (var cm = new CustomOperationMessageTwoButtonsForm()) {
                            cm.MessageIcon = SystemIcons.Question;
                            cm.Title = "別PC側受信モジュールの通信テスト確認";
                            cm.MessageText = "別PCの受信モジュールを接続してテストを開始した後にOKを押してください。";
                            cm.ButtonFirstText = "OK";
                            cm.ButtonSecondText = "キャンセル";
                            resultButton = cm.ShowDialog(this);
                        }

                        //キャンセル時はリセットして元の状態に戻す
                        if (resultButton == DialogResult.Cancel) {
                            //送信側ON/送受信モード共通処理　※受信もリセットする
                            ResetAndBackOriginalState("Cancel");

                            //ユーザ操作の有効化
                            UserOperationEnable();

                            //送信開始可能
                            TestStartEnable();

                            // Cancelling here undoes the sender setup through
                            // ResetAndBackOriginalState, which closes the module just configured
                            // and resets it when an FTDI match exists.
                            return;
                        }

                    }


                    //バッファクリア(送信側)
                    this.SenderPort.DiscardInBuffer();
                    // Lines left over from configuration are dropped, so the first line the
                    // handler sees belongs to the test.
                    this.SenderPort.DiscardOutBuffer();

                    //送信時の待ち時間制御用フラグ
                    this.SenderOneSequenceTesting = false;
                    // SendData sets SenderOneSequenceTesting to true, and a reply or timeout
                    // releases it. IntervalTimerPending records an interval that expired during
                    // that wait.
                    this.IntervalTimerPending = false;

                    //送受信完了タイマーの間隔(往復時間)
                    this.timeOnAirTimer.Interval = (int)this.DataFoldBackTime;


                    //指定回数送信(1回めはインターバルに関係なく送信)
                    SendData(this.sndData);         //インターバルより再送で時間がかかる場合は、インターバル経過後に次回送信する制御とする

                    //送受信完了タイマー開始(1回送信し終わったら往復時間分動作後に送受信完了とする。２回目以降は折返し時のみ有効)
                    if (sndCountMax == 1 || this.radioButton_testReverse.Checked) {
                        // timeOnAirTimer runs from the first send only when that send is also the
                        // last one, or when the test echoes data back. With three one-direction
                        // sends it is started only after the third send. Its interval is
                        // DataFoldBackTime, for example 454 msec for bandwidth index 1, spreading
                        // factor index 0 and ACK off.
                        this.timeOnAirTimer.Start();
                    }

                    //インターバルタイマー開始(間隔に空を作らないため、次送信はタイマー計測後とする）
                    if ((sndCount < sndCountMax) && (sndInterval != 0)) {
                        // After the first send sndCount is 1. With 3 sends at a 5 second interval
                        // the timer is set to 5000 msec, and its Elapsed handler makes sends 2 and
                        // 3 unless a cycle is still open. An interval of 0 starts no timer, so the
                        // next sends follow each reply instead.
                        this.sendIntervalTimer.Interval = sndInterval * 1000;
                        this.sendIntervalTimer.Start();
                    }
                }

                //各コントロール活性設定
                TestCancelEnable();         //テストキャンセルボタン有効
                // The controls are locked only after setup has succeeded; every failure path above
                // re-enables them itself.
                UserOperationDisable();     //テスト中は送信側・受信側変更不可
            }
            catch (Exception ex) {
                // An exception anywhere in setup, including a port Open, leaves the ports as they
                // are and only restores the idle controls.
                Log.FatalErrorMessage(ex);

                //ユーザ操作の有効化
                UserOperationEnable();

                //送信開始可能
                TestStartEnable();
            }
            #endregion

        }

        /// <summary>
        /// テスト中断ボタン
        /// </summary>
        protected override void button_cancel_Click(object sender, EventArgs e) {
            Log.Write(Log.LogLevel.INFO, string.Format("ES920LR通信テスト中断ボタンクリック"));

            try {
                // The lock is shared with FinishTestProc, so a cancel and a finish cannot run
                // their timer stops and reset at the same time. Because the lock object is static,
                // it is shared by all instances of the form.
                lock (lockObj) {
                    if (this.sendIntervalTimer.Enabled) {
                        this.sendIntervalTimer.Stop();
                    }

                    if (this.timeOnAirTimer.Enabled) {
                        this.timeOnAirTimer.Stop();
                    }

                    //送信側ON/送受信モード共通処理　※受信側もリセットする
                    ResetAndBackOriginalState("Cancel");
                }
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
            finally {

                //ユーザ操作の有効化
                UserOperationEnable();

                //各コントロール活性設定
                TestStartEnable();
            }
        }

        /// <summary>
        /// パラメータファイル読込み
        /// </summary>
        protected override void button_param_Click(object sender, EventArgs e) {

            try {
                Log.Write(Log.LogLevel.INFO, string.Format("パラメータファイル選択ボタンクリック"));

                //ファイルパス取得
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "csv file (*.csv)|*.csv";
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() == DialogResult.OK) {
                    //CSVのインポート
                    try {
                        // A failing import shows the exception message and leaves every control
                        // untouched, because the return skips all the assignments below.
                        this.ModuleParameters = Es920lrParam.ImportCsv(ofd.FileName);
                    }
                    catch (Exception ex) {
                        using (var cm = new CustomOperationMessageForm()) {
                            cm.MessageIcon = SystemIcons.Error;
                            cm.Title = "パラメータ読出しエラー";
                            cm.MessageText = ex.Message;
                            cm.ButtonText = "OK";
                            cm.ShowDialog(this);
                        }
                        return;
                    }

                    //通信パラメータ反映
                    this.idTextBox_panId.Text = this.ModuleParameters.PanId;
                    this.comboBox_bw.SelectedItem = this.ModuleParameters.BandWidth;
                    this.comboBox_sf.SelectedItem = this.ModuleParameters.SpreadingFactor;
                    // Maximum is raised to 15 before Value is set, because a NumericUpDown throws
                    // when Value is outside its range. An earlier 250 or 500 kHz selection may
                    // have lowered the maximum to 7 or 5. The bandwidth handler called next lowers
                    // it again when needed, so channel 12 with 500 kHz is cut to 5.
                    this.numericUpDown_ch.Maximum = 15;
                    this.numericUpDown_ch.Value = this.ModuleParameters.Channel;

                    //帯域幅に応じたチャンネル制限
                    comboBox_bw_SelectionChangeCommitted(this.comboBox_bw, EventArgs.Empty);

                    //データレート選択
                    SelectDatarate();

                    //チャンネルの中心周波数ラベル
                    changeLabelChFrequency(this.numericUpDown_ch.Value);

                    // The file's ACK setting is always stored as the one-direction choice, but in
                    // reverse mode the buttons still show OFF; switching back to one-direction
                    // restores the stored choice. Only the exact text ON counts as on.
                    if (this.ModuleParameters.Ack.Equals("ON")) {
                        //単方向モードでのACK設定値
                        AckOnInOneDirectionMode = true;

                        //テスト項目が逆方向のときはACK OFFに設定
                        if (this.radioButton_testReverse.Checked) {
                            this.radioButton_ackOn.Checked = false;
                            this.radioButton_ackOff.Checked = true;
                        }
                        else {
                            this.radioButton_ackOn.Checked = true;
                            this.radioButton_ackOff.Checked = false;
                        }
                    }
                    else {
                        //単方向モードでのACK設定値
                        AckOnInOneDirectionMode = false;

                        this.radioButton_ackOn.Checked = false;
                        this.radioButton_ackOff.Checked = true;
                    }

                    //テスト項目が逆方向もしくはACKオフのときはACK自動再送は無効
                    if (this.radioButton_testReverse.Checked || this.radioButton_ackOff.Checked) {
                        // Retry count and the ACK timeout counter matter only when the sender
                        // waits for ACKs, so they are disabled in reverse mode or with ACK off.
                        this.numericUpDown_retryCount.Enabled = false;
                        this.panel_ackTimeoutHeader.Enabled = false;
                        this.label_ackTimeoutCount.Enabled = false;
                    }
                    else {
                        this.numericUpDown_retryCount.Enabled = true;

                        //受信モードはack送信のみのため計測しない
                        if (this.radioButton_comRcvMode.Checked) {
                            // A receive-only side only answers with ACKs and never sends, so it
                            // has no ACK timeouts to show.
                            this.panel_ackTimeoutHeader.Enabled = false;
                            this.label_ackTimeoutCount.Enabled = false;
                        }
                        else {
                            this.panel_ackTimeoutHeader.Enabled = true;
                            this.label_ackTimeoutCount.Enabled = true;
                        }
                    }

                    // Retry and power are assigned straight from the file. A value outside a spin
                    // box range throws and is caught by the outer handler, after the earlier
                    // fields have already been applied.
                    this.numericUpDown_retryCount.Value = this.ModuleParameters.Retry;
                    this.numericUpDown_outputPow.Value = this.ModuleParameters.Power;

                    //ノードID
                    this.idTextBox_senderOwnId.Text = this.ModuleParameters.OwnId;
                    // The file's own ID fills the sender field and its destination ID fills the
                    // receiver field.
                    this.idTextBox_receiverOwnId.Text = this.ModuleParameters.DstId;

                }

            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// ES920LR通信テスト画面クローズ要求時
        /// </summary>
        protected override void CommTestForm_FormClosing(object sender, FormClosingEventArgs e) {

        }

        /// <summary>
        /// ES920LR通信テスト画面クローズ時
        /// </summary>
        protected override void CommTestForm_FormClosed(object sender, FormClosedEventArgs e) {
            try {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR通信テスト画面終了"));

                //送信間隔のタイマー停止
                if (sendIntervalTimer != null) {
                    // The timers are stopped and disposed before the ports are closed. Each timer
                    // is null-checked because it is created only in CommTestForm_Load.
                    this.sendIntervalTimer.Stop();
                    this.sendIntervalTimer.Close();
                    this.sendIntervalTimer.Dispose();
                }

                //送受信完了タイマー
                if (timeOnAirTimer != null) {
                    this.timeOnAirTimer.Stop();
                    this.timeOnAirTimer.Close();
                    this.timeOnAirTimer.Dispose();
                }

                //ポートクローズ
                if (this.SenderPort != null) {
                    // A port may be null when nothing was chosen, or closed when no test is
                    // running, so each one is checked before Close and Dispose.
                    if (this.SenderPort.IsOpen) {
                        this.SenderPort.Close();
                    }

                    this.SenderPort.Dispose();
                }
                if (this.ReceiverPort != null) {

                    if (this.ReceiverPort.IsOpen) {
                        this.ReceiverPort.Close();
                    }

                    this.ReceiverPort.Dispose();
                }

            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 単方向にチェック
        /// </summary>
        protected override void radioButton_testOneDirection_Click(object sender, EventArgs e) {
            // Both test-type handlers return early while a test is running, which they detect from
            // the disabled start button.
            try {
                //ユーザ操作不能
                if (!this.button_start.Enabled) {
                    return;
                }

                this.panel_per.Enabled = false;         //PER

                //ack
                this.panel_ack.Enabled = true;             //ack

                // Switching back to one-direction restores the ACK choice that was saved when
                // reverse was picked, or that was loaded from a parameter file.
                if (this.AckOnInOneDirectionMode) {
                    this.radioButton_ackOn.Checked = true;
                    this.radioButton_ackOff.Checked = false;
                    this.numericUpDown_retryCount.Enabled = true;

                    //受信モードに選択されている場合はack返信のみのため、計測しない
                    if (this.radioButton_comRcvMode.Checked) {
                        this.panel_ackTimeoutHeader.Enabled = false;
                        this.label_ackTimeoutCount.Enabled = false;
                    }
                    else {
                        this.panel_ackTimeoutHeader.Enabled = true;
                        this.label_ackTimeoutCount.Enabled = true;
                    }
                }
                else {
                    this.radioButton_ackOn.Checked = false;
                    this.radioButton_ackOff.Checked = true;
                    this.numericUpDown_retryCount.Enabled = false;
                    this.panel_ackTimeoutHeader.Enabled = false;
                    this.label_ackTimeoutCount.Enabled = false;
                }
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// 逆方向にチェック
        /// </summary>
        protected override void radioButton_testReverse_Click(object sender, EventArgs e) {
            try {
                //ユーザ操作不能
                if (!this.button_start.Enabled) {
                    return;
                }

                // Reverse mode measures packet errors from echoed data, so the error panel is
                // enabled and ACK is forced off. The current ACK choice is saved first so
                // radioButton_testOneDirection_Click can restore it.
                this.panel_per.Enabled = true;         //PER

                //ack
                this.panel_ackTimeoutHeader.Enabled = false;    //ack送信タイムアウト
                this.label_ackTimeoutCount.Enabled = false;     //ack送信タイムアウト
                this.panel_ack.Enabled = false;                 //ack
                if (this.radioButton_ackOn.Checked) {
                    this.AckOnInOneDirectionMode = true;        //単方向モードで使用するACK設定を更新
                }
                else {
                    this.AckOnInOneDirectionMode = false;        //単方向モードで使用するACK設定を更新
                }

                this.radioButton_ackOn.Checked = false;
                this.radioButton_ackOff.Checked = true;
                this.numericUpDown_retryCount.Enabled = false;

            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// 詳細パラメータ欄開閉ボタン
        /// </summary>
        protected override void checkBox_detailParam_CheckedChanged(object sender, EventArgs e) {
            try {

                // The visibility of the detail group, not the checkbox state, decides the
                // direction, so panel and width stay in step. The width switches between
                // EXTENDED_WIDTH and INITIAL_WIDTH.
                if (!this.groupBox_detailParam.Visible) {
                    this.Width = EXTENDED_WIDTH;
                    this.groupBox_detailParam.Visible = true;
                    checkBox_detailParam.Text = "<<詳細";
                }
                else {
                    this.groupBox_detailParam.Visible = false;
                    this.Width = INITIAL_WIDTH;
                    checkBox_detailParam.Text = "詳細>>";
                }

            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 詳細パラメータ欄開閉ボタンのキー入力
        /// </summary>
        private void checkBox_detailParam_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter toggles Checked, just as a click would.
            if (e.KeyChar == '\r') {
                this.checkBox_detailParam.Checked = !this.checkBox_detailParam.Checked;
            }
        }

        /// <summary>
        /// 送信側COMポート展開時の項目更新イベント
        /// </summary>
        protected override void comboBox_senderComPort_DropDown(object sender, EventArgs e) {
            try {
                // The list is rebuilt each time the drop-down opens. The own port is passed as
                // target so it stays selected, and the other side's port as opponent so it is
                // neither probed nor removed.
                PortScan(this.comboBox_senderComPort, this.SenderPort, this.ReceiverPort);
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 受信側COMポート展開時の項目更新イベント
        /// </summary>
        protected override void comboBox_receiverComPort_DropDown(object sender, EventArgs e) {
            try {
                PortScan(this.comboBox_receiverComPort, this.ReceiverPort, this.SenderPort);
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 送信側comselect
        /// </summary>
        protected override void comboBox_senderComPort_SelectionChangeCommitted(object sender, EventArgs e) {
            try {
                // SelectedItem is a port name from PortScan. Choosing the receiver's current port
                // releases the receiver first, so one COM port never backs both sides.
                string portName = this.comboBox_senderComPort.SelectedItem.ToString();
                if (string.IsNullOrEmpty(portName)) {
                    // An empty name ends the handler without changing either port.
                    return;
                }


                //受信側で選択中のポートが選ばれた場合は受信側の選択を解除
                if (this.ReceiverPort != null) {
                    if (portName.Equals(this.ReceiverPort.PortName)) {
                        if (this.ReceiverPort.IsOpen) {
                            this.ReceiverPort.Close();
                        }

                        // The receiver's port object is disposed and cleared, so the start button
                        // will ask for a receiver port again.
                        this.ReceiverPort.Dispose();
                        this.ReceiverPort = null;
                        this.comboBox_receiverComPort.SelectedIndex = -1;      //comportコンボboxの選択解除
                    }
                }

                //現在のシリアルポートクローズ
                if (this.SenderPort != null) {
                    if (this.SenderPort.IsOpen) {
                        this.SenderPort.Close();
                    }

                    this.SenderPort.Dispose();
                }

                //シリアルポート設定
                this.SenderPort = new SerialPort_ES920LR(portName);

                //FTDIのデバイス情報と比較のためにインデックス番号を引き渡しておく
                if (this.PortIndex.ContainsKey(portName)) {
                    // PortIndex comes from the latest FTDIPortScan. When the name is not in it,
                    // PortFTDIIndex keeps its default, and the reset paths treat -1 as no FTDI
                    // device and ask for a manual reset.
                    this.SenderPort.PortFTDIIndex = this.PortIndex[portName];
                }

                // The check button becomes usable once a port object exists; any failure above
                // disables it.
                this.button_sndComCheck.Enabled = true;
            }
            catch (Exception ex) {
                this.button_sndComCheck.Enabled = false;
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 受信側COMPort選択変更
        /// </summary>
        protected override void comboBox_receiverComPort_SelectionChangeCommitted(object sender, EventArgs e) {

            try {
                // This mirrors the sender handler with the roles swapped.
                string portName = this.comboBox_receiverComPort.SelectedItem.ToString();
                if (String.IsNullOrEmpty(portName)) {
                    return;
                }

                //送信側で選択中のポートが選ばれた場合は送信側の選択を解除
                if (this.SenderPort != null) {
                    if (portName.Equals(this.SenderPort.PortName)) {
                        if (this.SenderPort.IsOpen) {
                            this.SenderPort.Close();
                        }

                        this.SenderPort.Dispose();
                        this.SenderPort = null;
                        this.comboBox_senderComPort.SelectedIndex = -1;      //comportコンボboxの選択解除
                    }
                }

                //現在のシリアルポートクローズ
                if (this.ReceiverPort != null) {
                    if (this.ReceiverPort.IsOpen) {
                        this.ReceiverPort.Close();
                    }

                    this.ReceiverPort.Dispose();
                }

                //シリアルポート設定
                this.ReceiverPort = new SerialPort_ES920LR(portName);
                if (this.PortIndex.ContainsKey(portName)) {
                    this.ReceiverPort.PortFTDIIndex = this.PortIndex[portName];
                }

                this.button_rcvComCheck.Enabled = true;
            }
            catch (Exception ex) {
                this.button_rcvComCheck.Enabled = false;
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// モジュール確認ボタン(送信側) 矢印マーク
        /// </summary>
        protected override void button_sndComCheck_Click(object sender, EventArgs e) {
            try {
                if (this.SenderPort != null) {

                    // A vanished device disposes the port object and clears SenderPort, so
                    // starting reports that no COM port is selected until one is picked again.
                    if (!ComPortListener.IsConnected(this.SenderPort.PortName)) {
                        this.SenderPort.Close();
                        this.SenderPort.Dispose();
                        this.SenderPort = null;

                        using (var cm = new CustomOperationMessageForm()) {
                            cm.MessageIcon = SystemIcons.Error;
                            cm.Title = "COMテストエラー";
                            cm.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            cm.ButtonText = "OK";
                            cm.ShowDialog(this);
                        }
                        return;
                    }

                    if (!this.SenderPort.IsOpen) {
                        this.SenderPort.Open();
                    }

                    // The port is opened only for this write and closed straight after, so nothing
                    // stays open between checks.
                    this.SenderPort.WriteLine("");          //Cutで反応するためにCRLF
                    this.SenderPort.Close();
                }
                else {
                    using (var cm = new CustomOperationMessageForm()) {
                        cm.MessageIcon = SystemIcons.Error;
                        cm.Title = "COMテストエラー";
                        cm.MessageText = "COMを選択してください。";
                        cm.ButtonText = "OK";
                        cm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// モジュール確認ボタン(受信側) 矢印マーク
        /// </summary>
        protected override void button_rcvComCheck_Click(object sender, EventArgs e) {
            try {
                if (this.ReceiverPort != null) {

                    if (!ComPortListener.IsConnected(this.ReceiverPort.PortName)) {
                        this.ReceiverPort.Close();
                        this.ReceiverPort.Dispose();
                        this.ReceiverPort = null;

                        using (var cm = new CustomOperationMessageForm()) {
                            cm.MessageIcon = SystemIcons.Error;
                            cm.Title = "COMテストエラー";
                            cm.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            cm.ButtonText = "OK";
                            cm.ShowDialog(this);
                        }
                        return;
                    }

                    if (!this.ReceiverPort.IsOpen) {
                        this.ReceiverPort.Open();
                    }

                    // This is the same short open, write and close as the sender check.
                    this.ReceiverPort.WriteLine("");          //Cutで反応するためにCRLF
                    this.ReceiverPort.Close();
                }
                else {

                    using (var cm = new CustomOperationMessageForm()) {
                        cm.MessageIcon = SystemIcons.Error;
                        cm.Title = "COMテストエラー";
                        cm.MessageText = "COMを選択してください。";
                        cm.ButtonText = "OK";
                        cm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// 帯域select event
        /// </summary>
        protected override void comboBox_bw_SelectionChangeCommitted(object sender, EventArgs e) {
            try {

                //チャンネルとデータレートの制限
                decimal tmpCh = this.numericUpDown_ch.Value;
                // The limits are widened to 1 to 15 first, so returning from 250 or 500 kHz to a
                // narrower bandwidth allows the higher channels again. tmpCh holds the channel
                // from before the change.
                this.numericUpDown_ch.Minimum = 1;
                this.numericUpDown_ch.Maximum = 15;

                string bw = (string)comboBox_bw.SelectedItem;
                // Only these four strings are recognised. Any other item leaves the limits at 1 to
                // 15 and only refreshes the data rate.
                if (bw.Equals("62.5kHz") || bw.Equals("125kHz")) {
                    //チャンネル制限なし
                    changeLabelChFrequency(tmpCh);

                }
                else if (bw.Equals("250kHz")) {
                    // Channel 10 with 250 kHz shows the warning and becomes 7, whose centre is
                    // 920.7 + 0.4 × 6 = 923.1 MHz. Value is set before Maximum, so the change is
                    // made explicitly rather than by a silent clamp.
                    if (7 < tmpCh) {
                        using (var cm = new CustomOperationMessageForm()) {
                            cm.MessageIcon = SystemIcons.Exclamation;
                            cm.Title = "無線チャンネル制限";
                            cm.MessageText = "帯域幅250kHzのときは無線チャンネルを1～7の範囲で設定してください。";
                            cm.ButtonText = "OK";
                            cm.ShowDialog(this);
                        }
                        this.numericUpDown_ch.Value = 7;
                    }

                    //チャンネル値の制限
                    this.numericUpDown_ch.Minimum = 1;
                    this.numericUpDown_ch.Maximum = 7;

                    //チャンネルラベル
                    changeLabelChFrequency(this.numericUpDown_ch.Value);

                }
                else if (bw.Equals("500kHz")) {
                    // The same rule applies to 500 kHz with an upper channel of 5; channel 5 is
                    // centred at 920.8 + 0.6 × 4 = 923.2 MHz.
                    if (5 < tmpCh) {

                        using (var cm = new CustomOperationMessageForm()) {
                            cm.MessageIcon = SystemIcons.Exclamation;
                            cm.Title = "無線チャンネル制限";
                            cm.MessageText = "帯域幅500kHzのときは無線チャンネルを1～5の範囲で設定してください。";
                            cm.ButtonText = "OK";
                            cm.ShowDialog(this);
                        }
                        this.numericUpDown_ch.Value = 5;
                    }

                    //チャンネル値の制限
                    this.numericUpDown_ch.Minimum = 1;
                    this.numericUpDown_ch.Maximum = 5;

                    //チャンネルラベル
                    changeLabelChFrequency(this.numericUpDown_ch.Value);

                }

                //データレート変更
                SelectDatarate();

            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 拡散率select event
        /// </summary>
        protected override void comboBox_sf_SelectionChangeCommitted(object sender, EventArgs e) {
            // Only the rate display depends on the spreading factor; the channel limits do not.
            try {

                //データレート変更
                SelectDatarate();

            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// チャンネル変更時
        /// </summary>
        protected override void numericUpDown_ch_ValueChanged(object sender, EventArgs e) {
            try {
                // The centre frequency label is recomputed from the new channel using the current
                // bandwidth.
                decimal tmpCh = this.numericUpDown_ch.Value;

                //チャンネルラベル表示値変更
                changeLabelChFrequency(tmpCh);

            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// ACKのオン・オフで詳細設定クリア
        /// </summary>
        protected override void radioButton_ackOn_CheckedChanged(object sender, EventArgs e) {
            try {
                //ユーザ操作不能
                if (!this.button_start.Enabled) {
                    return;
                }

                // The branch reads radioButton_ackOff.Checked, so the result depends on the
                // buttons' current state rather than on which one raised the event. ACK off
                // disables retries and timeouts, and it updates the saved choice only in
                // one-direction mode.
                if (this.radioButton_ackOff.Checked) {
                    this.numericUpDown_retryCount.Enabled = false;
                    this.panel_ackTimeoutHeader.Enabled = false;
                    this.label_ackTimeoutCount.Enabled = false;
                    this.radioButton_ackOff.Checked = true;

                    //単方向モードの場合はモードの動作設定値を保持
                    if (this.radioButton_testOneDirection.Checked) {
                        this.AckOnInOneDirectionMode = false;
                    }
                }
                else {
                    // With ACK on, the retry count is editable and the saved one-direction choice
                    // becomes true whatever the test type.
                    this.numericUpDown_retryCount.Enabled = true;

                    //受信モードは送信しないため計測しない
                    if (this.radioButton_comRcvMode.Checked) {
                        this.panel_ackTimeoutHeader.Enabled = false;
                        this.label_ackTimeoutCount.Enabled = false;
                    }
                    else {
                        this.panel_ackTimeoutHeader.Enabled = true;
                        this.label_ackTimeoutCount.Enabled = true;
                    }

                    //単方向モードの場合はモードの動作設定値を保持
                    this.AckOnInOneDirectionMode = true;
                }
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// ID入力時のキー処理(基底の処理を上書きして何もしない)
        /// </summary>
        protected override void commIdTextBox_KeyPress(object sender, KeyPressEventArgs e) {

        }

        /// <summary>
        /// This override has an empty body, just like the KeyPress override above.
        /// </summary>
        protected override void commIdTextBox_Leave(object sender, EventArgs e) {

        }

        /// <summary>
        /// comportを取得, 指定したtarget comboの既存要素は削除して、更新する
        /// 対象のcomportを一旦事前にcloseしておいて無要素にして取得する。
        /// </summary>
        /// <param name="targetComboBox">listを更新するcombobox</param>
        /// <param name="targetPort">対象のポート</param>
        /// <param name="opponentPort">相手側のポート</param>
        private void PortScan(ComboBox targetComboBox, SerialPort targetPort, SerialPort opponentPort) {

            //送受信を兼用したいので引数で渡されたCOMが接続中の場合は一旦閉じる
            if (targetPort != null && targetPort.IsOpen) {
                // Both chosen ports are closed first, so neither is held open by this form while
                // the other ports are probed.
                targetPort.Close();
            }

            //相手側ポートのCOMが接続中の場合は一旦閉じる
            if (opponentPort != null && opponentPort.IsOpen) {
                opponentPort.Close();
            }

            //リスト作成のためにクリア
            targetComboBox.Items.Clear();

            //ＦＴＤＩシリアルNo検索
            FTDIPortScan();

            // 全ポートの検出を実行
            portListener = new ComPortListener();

            //取得したポート一覧でリストの追加
            foreach (var port in portListener.AllPorts) {
                // Each port is added before it is probed, and removed again if opening it throws
                // UnauthorizedAccessException or IOException. The target port is only selected and
                // the opponent is skipped by continue, so both stay in the list without being
                // opened.
                try {
                    //Add()しないとcomboboxのセットができない。
                    targetComboBox.Items.Add(port);

                    //comポートの存在確認(選択中・相手側のポートは開かない)
                    using (var sp = new SerialPort(port)) {

                        if (targetPort != null && port.Equals(targetPort.PortName)) {
                            targetComboBox.SelectedItem = port;
                        }
                        else {
                            if (opponentPort != null && port.Equals(opponentPort.PortName)) {
                                continue;
                            }
                            // A probe is a bare open and close. The using block disposes the
                            // SerialPort even when continue leaves it early.
                            sp.Open();
                            sp.Close();
                        }
                    }
                }
                catch (UnauthorizedAccessException) {
                    //Add()したのに使用できなかった場合はリストから消す
                    targetComboBox.Items.Remove(port);
                }
                catch (System.IO.IOException) {
                    //開けないポートの場合もリストから消す
                    targetComboBox.Items.Remove(port);
                }
            }
        }

        /// <summary>
        /// Scan FTDI port index
        /// </summary>
        private void FTDIPortScan() {
            // The map is cleared first, so after a failed or partial scan it holds only the ports
            // found this time.
            this.PortIndex.Clear();

            UInt32 numOfDevice = 0;

            // create new instance of the FTDI class
            FTDI myFtdiDevice = new FTDI();

            //デバイスが0であれば何もしない
            if (myFtdiDevice.GetNumberOfDevices(ref numOfDevice) != FTDI.FT_STATUS.FT_OK || numOfDevice < 1) {
                // When there are no devices, or the count query fails, PortIndex stays empty.
                return;
            }

            //デバイス情報取得
            FTDI.FT_DEVICE_INFO_NODE[] deviceInfoList = new FTDI.FT_DEVICE_INFO_NODE[numOfDevice];

            // Any exception ends the scan quietly and keeps the entries added so far.
            try {
                // デバイス情報取得
                myFtdiDevice.GetDeviceList(deviceInfoList);

                // 全てのデバイスを確認
                for (uint i = 0; i < numOfDevice; i++) {

                    //デバイス情報(Type):FT_DEVICE_232R
                    if (deviceInfoList[i].Type == FTDI.FT_DEVICE.FT_DEVICE_232R &&
                        myFtdiDevice.OpenBySerialNumber(deviceInfoList[i].SerialNumber) == FTDI.FT_STATUS.FT_OK) {
                        //COM番号取得
                        String comPort;
                        // Only FT232R devices that open by serial number are mapped. The COM name
                        // is read while the device is open, the device is closed before moving on,
                        // and i, its position in the device list, is stored as the index.
                        myFtdiDevice.GetCOMPort(out comPort);
                        myFtdiDevice.Close();

                        //配列格納
                        if (!String.IsNullOrEmpty(comPort)) {
                            PortIndex.Add(comPort, (int)i);
                        }
                    }
                }
            }
            catch (Exception) {
            }

        }
        /// <summary>
        /// 確認ボタン
        /// </summary>
        private void TestStartEnable() {
            // Stopping both timers here is what halts pacing. Finish, cancel, load and the error
            // handlers all call this method.
            this.sendIntervalTimer.Stop();      //インターバルタイマー
            this.timeOnAirTimer.Stop();         //送受信完了タイマー

            this.button_cancel.Enabled = false;
            this.button_start.Enabled = true;
        }
        /// <summary>
        /// 確認ボタン
        /// </summary>
        private void TestStartDisable() {
            this.button_start.Enabled = false;
            this.button_cancel.Enabled = false;
        }

        /// <summary>
        /// 中断ボタン
        /// </summary>
        private void TestCancelEnable() {
            // This is used after a successful start, when only cancel is available. The radio
            // button handlers detect that state through button_start.Enabled.
            this.button_start.Enabled = false;
            this.button_cancel.Enabled = true;
        }

        /// <summary>
        /// 開始後不要なユーザ操作
        /// </summary>
        protected override void UserOperationDisable() {
            //共通
            this.panel_testPattern.Enabled = false;

            //送受信設定
            this.panel_comMode.Enabled = false;
            // This locks every input that feeds ParameterBatchWrite or the test timing. Some of
            // these controls, such as radioButton_testReverse, are still read by the parse and
            // timer code during the test.
            this.comboBox_senderComPort.Enabled = false;        //送信側のCOM
            this.button_sndComCheck.Enabled = false;
            this.idTextBox_senderOwnId.Enabled = false;

            //送信パラメータ
            this.panel_sendParameters.Enabled = false;

            //送受信設定
            this.comboBox_receiverComPort.Enabled = false;      //受信側のCOM
            this.button_rcvComCheck.Enabled = false;
            this.idTextBox_receiverOwnId.Enabled = false;   //(1:1通信のため送信側と受信側のOWNIDは必ず異なるものを設定する)

            this.panel_comMode.Enabled = false;

            //モジュール設定読込み
            this.button_param.Enabled = false;

            //チャンネルグループ
            this.idTextBox_panId.Enabled = false;
            this.numericUpDown_ch.Enabled = false;
            this.numericUpDown_outputPow.Enabled = false;

            //速度設定
            this.comboBox_bw.Enabled = false;
            this.comboBox_sf.Enabled = false;

            //(送信側)AckPanel
            this.panel_ack.Enabled = false;
            this.numericUpDown_retryCount.Enabled = false;      //リトライ回数

            //モジュール設定読込み
            this.button_param.Enabled = false;
        }

        /// <summary>
        /// 開始後不要なユーザ操作
        /// </summary>
        protected override void UserOperationEnable() {
            //共通
            this.panel_testPattern.Enabled = true;

            //送受信モードで共通
            this.panel_comMode.Enabled = true;

            // Only the sides used by the selected mode are re-enabled: sender controls for
            // send-only, receiver controls for receive-only, and both otherwise.
            if (this.radioButton_comSendMode.Checked) {
                //送受信設定
                this.comboBox_senderComPort.Enabled = true;
                this.button_sndComCheck.Enabled = true;

                //送信パラメータ
                this.groupBox_sendParamSetting.Enabled = true;
                this.panel_sendParameters.Enabled = true;
            }
            else if (this.radioButton_comRcvMode.Checked) {
                //送受信設定
                this.comboBox_receiverComPort.Enabled = true;
                this.button_rcvComCheck.Enabled = true;
            }
            else {
                //送受信設定
                this.comboBox_senderComPort.Enabled = true;
                this.button_sndComCheck.Enabled = true;

                this.groupBox_sendParamSetting.Enabled = true;
                this.panel_sendParameters.Enabled = true;

                this.comboBox_receiverComPort.Enabled = true;
                this.button_rcvComCheck.Enabled = true;
            }

            //送受信設定
            //受信時はid設定を変更しないがモードの切り替えのタイミングがわかりにくいので常に稼働させておく
            this.idTextBox_senderOwnId.Enabled = true;
            this.idTextBox_receiverOwnId.Enabled = true;    //(1:1通信のため送信側と受信側のOWNIDは必ず異なるものを設定する)

            //送受信モードで共通
            this.panel_comMode.Enabled = true;

            //モジュール設定読込み
            this.button_param.Enabled = true;

            //チャンネルグループ
            this.idTextBox_panId.Enabled = true;
            this.numericUpDown_ch.Enabled = true;
            this.numericUpDown_outputPow.Enabled = true;

            //速度設定
            this.comboBox_bw.Enabled = true;
            this.comboBox_sf.Enabled = true;

            //ACK
            if (this.radioButton_testOneDirection.Checked) {
                // ACK and retry follow the test type; in reverse mode they stay off, matching what
                // radioButton_testReverse_Click sets.
                this.panel_ack.Enabled = true;
                this.numericUpDown_retryCount.Enabled = true;      //リトライ回数
            }
            else {
                //単方向モードでない場合ACK送信無効
                this.panel_ack.Enabled = false;
                this.numericUpDown_retryCount.Enabled = false;      //リトライ回数
            }

            //モジュール設定読込み
            this.button_param.Enabled = true;

        }

        /// <summary>
        /// datarateを算出し、最大待ち時間を算出する
        /// </summary>
        /// <returns>送受信が完了したとみなすまでの待ち時間(msec)</returns>
        private uint CalcurateDataFoldBackTime() {
            uint dataTransmitTotalTime = 0;        //データの送受信に必要な時間
            uint ownDeviceTransrateTime = 0;       //デバイスの制御に必要な時間等
            // The retry count, bandwidth index and spreading factor index come straight from the
            // controls, so this must run after the configuration is final, as it does in
            // button_start_Click.
            uint retryCount = Decimal.ToUInt32(this.numericUpDown_retryCount.Value);

            //データの送信所要時間
            dataTransmitTotalTime = LoRaTimeOnAirMsec[this.comboBox_bw.SelectedIndex, this.comboBox_sf.SelectedIndex];

            //自機側処理時間
            ownDeviceTransrateTime = 300;

            //折返し用途
            if (this.radioButton_testReverse.Checked) {
                // Reverse mode waits for two air times plus 300 msec; with 154 msec per
                // transmission that is 154 × 2 + 300 = 608 msec.
                return dataTransmitTotalTime * 2 + ownDeviceTransrateTime;      //往復分まちを含める
            }
            else if (this.radioButton_ackOn.Checked) {  //ack on
                // ACK on adds 4000 msec per retry, so retry 3 gives 154 + 300 + 12000 = 12454
                // msec.
                return dataTransmitTotalTime + ownDeviceTransrateTime + 4000 * retryCount; //ack再送分を含める
            }
            else {
                // Without ACK or echo the wait is the air time plus 300 msec, for example 454
                // msec.
                return dataTransmitTotalTime + ownDeviceTransrateTime;
            }
        }


        /// <summary>
        /// テスト用データ送信(送信完了イベントは送信受信側で実装)
        /// </summary>
        /// <param name="data">送信したいデータ</param>
        protected override void SendData(string data) {

            // A closed or missing port skips the whole step, so sndCount does not advance. The
            // line written is sndData, the text captured at start.
            if (this.SenderPort != null && this.SenderPort.IsOpen) {
                this.SenderPort.WriteLine(this.sndData);

                //送受信カウンタ
                this.sndCount++;

                //連続稼働防止用フラグ
                this.SenderOneSequenceTesting = true;
                // Marking the cycle busy and clearing FallbackReceiveOk opens a new cycle. A reply
                // or timeOnAirTimer later closes it, and in reverse mode the send counts as lost
                // unless an echo sets the flag again.
                this.FallbackReceiveOk = false;

                var nowTimeStamp = DateTime.Now;
                // New entries are prepended, so the newest line is on top.
                this.textBox_SenderUartData.Text = "[" + nowTimeStamp.ToString() + "] [-->]" + this.sndData + "\r\n" + this.textBox_SenderUartData.Text;

                this.label_sendCountValue.Text = this.sndCount.ToString();

                // The error rate is recomputed after every send because its denominator is
                // sndCount; 2 errors after 10 sends shows 20%.
                calcPacketErrorRate();

            }
        }
        #region ButtonHandling
        /// <summary>
        /// 送信側データ受信処理
        /// </summary>
        private void ParseSenderReceiveData(string data) {

            try {
                //送受信テスト完了条件(受領データ文字列による)
                var nowTimeStamp = DateTime.Now;

                bool tRet = false;

                // Completion depends on the test type. In one-direction mode the module's OK or
                // any NG line ends the cycle. In reverse mode those lines do not end it; only the
                // echoed data does, and NG lines are still counted.
                if (data.Equals("OK")) {                 //送信完了データ
                    if (this.radioButton_testOneDirection.Checked) {
                        tRet = true;
                    }
                }
                else if (data.StartsWith("NG")) {            //送信NG
                    // NG replies are sorted by exact text into ACK timeout (NG 103) and carrier
                    // sense failure (NG 102). All other NG replies go to a third counter and are
                    // also logged.
                    if (data.Equals("NG 103")) {
                        //ackタイムアウトカウントアップ
                        this.AckTimeOutCount++;
                        this.label_ackTimeoutCount.Text = this.AckTimeOutCount.ToString() + "回";
                    }
                    else if (data.Equals("NG 102")) {   //キャリアセンス失敗
                        this.CarrierSenseFailCount++;
                        this.label_ccaFailedCount.Text = this.CarrierSenseFailCount.ToString() + "回";
                    }
                    else {                              //送信失敗上記以外
                        Log.Write(Log.LogLevel.WARN, string.Format("送信NG:{0}", data));
                        this.SendFailedCount++;
                        this.label_otherSendFailCount.Text = this.SendFailedCount.ToString() + "回";
                    }

                    if (this.radioButton_testOneDirection.Checked) {
                        tRet = true;
                    }
                }
                else {                                  //逆方向で折返しデータ受信
                    if (this.radioButton_testReverse.Checked) {
                        // Lines of 4 characters or fewer are ignored. A longer line is read as a
                        // 4-character RSSI prefix followed by the echoed text, so FFB0hello yields
                        // hello.
                        if (4 < data.Length) {

                            // Before the last send, the air-time timer is stopped so this cycle is
                            // not counted as lost; on the last send, the finish below stops it.
                            if (this.sndCount < sndCountMax) {
                                //いったん送受信完了タイマー停止(最後以外の送信ではスタートしっぱなしにする)
                                this.timeOnAirTimer.Stop();
                            }

                            //折返しデータ(先頭4文字はRSSI)
                            string returnedData = data.Substring(4, data.Length - 4);

                            //折返し受信完了
                            this.FallbackReceiveOk = true;

                            //UIに表示する
                            this.textBox_SenderUartData.Text = "[" + nowTimeStamp.ToString() + "] [<--]" + returnedData + "\r\n" + this.textBox_SenderUartData.Text;

                            //折返しデータが送信データと一致しない場合はエラー
                            if (!returnedData.Equals(this.sndData)) {
                                //不正リバースデータとしてカウント
                                invalidReverseDataCount++;
                                // Echo text that differs from sndData counts as invalid. A missing
                                // echo is counted as lost by timeOnAirTimer instead.
                                calcPacketErrorRate();
                            }

                            tRet = true;
                        }
                    }
                }

                //送受信回数が規定値に達したかの判定と次回送信
                if (tRet) {     //送受信完了合図を送ってきたら
                    // Once sndCount reaches sndCountMax the test finishes. This method already
                    // runs on the UI thread, so Invoke calls FinishTestProc synchronously.
                    if (this.sndCountMax <= this.sndCount) {    //送信回数に達していたら

                        //finishメッセージを表示
                        this.Invoke(new Action(() => {
                            FinishTestProc();
                        }));
                    }
                    else {  //上限に達してなかったら

                        //連続送受信防止一時制御解除
                        this.SenderOneSequenceTesting = false;

                        //インターバルチェック
                        if (this.sndInterval == 0 || this.IntervalTimerPending) {  //送信間隔がなければすぐに次の送信実施

                            //インターバル待ちフラグリセット
                            this.IntervalTimerPending = false;

                            //送信制御回数確認
                            if (this.sndCount < sndCountMax) {
                                //送信前に少し待機
                                Thread.Sleep(50);

                                //データ送信
                                SendData(this.sndData);

                                //最後の送信
                                //送受信完了タイマー開始(往復必要時間分動作して送受信完了とする)
                                if (this.sndCountMax <= this.sndCount) {
                                    // This point is reached only when there is no interval, or
                                    // when the interval expired while this cycle was open
                                    // (IntervalTimerPending); otherwise sendIntervalTimer makes
                                    // the next send. After a 50 msec pause and the send, reaching
                                    // sndCountMax restarts timeOnAirTimer, which gives the last
                                    // reply time to arrive and then finishes the test.
                                    this.timeOnAirTimer.Stop();
                                    this.timeOnAirTimer.Start();
                                }
                                else {
                                    //インターバルタイマー開始(間隔に空を作らないため、送信後に起動する）
                                    if (this.sndInterval != 0) {
                                        // Stop followed by Start restarts the interval from this
                                        // send. In reverse mode the air-time timer is restarted
                                        // too, so a missing echo is detected.
                                        this.sendIntervalTimer.Stop();
                                        this.sendIntervalTimer.Start();
                                    }

                                    //折返しモードの場合は折返し完了を待つ
                                    if (this.radioButton_testReverse.Checked) {
                                        this.timeOnAirTimer.Stop();
                                        this.timeOnAirTimer.Start();            //折返し完了を待つために起動
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                //使用中例外発生時の終了メッセージ
                Log.FatalErrorMessage(this, ex);

                //ユーザ操作の有効化
                UserOperationEnable();

                //送信開始可能
                TestStartEnable();
            }
        }

        /// <summary>
        /// 受信側データイベントハンドラ
        /// </summary>
        private void ParseReciverReceiveData(string data) {
            string rcvData;

            try {
                var nowTimeStamp = DateTime.Now;

                // Lines of 4 characters or fewer, such as a bare OK, are ignored.
                if (4 < data.Length) {

                    string rssiString = data.Substring(0, 4);       //2バイトRSSI

                    int rssiVal = 0;
                    try {
                        // The prefix is read as a signed 16-bit hexadecimal value, so FFB0 gives
                        // -80. A prefix that does not parse drops the line before anything is
                        // counted.
                        rssiVal = Convert.ToInt16(rssiString, 16);
                    }
                    catch (Exception) {
                        return;
                    }

                    //受信カウント
                    this.ReceiveCount++;
                    // ReceiveCount is increased before CalcRssi is called. CalcRssi needs it to be
                    // 1 for the first packet and non-zero for the average.
                    this.label_recvCount.Text = this.ReceiveCount.ToString();

                    //受信RSSIを表示
                    this.textBox_reciverUartData.Text = "[" + nowTimeStamp.ToString() + "] " + rssiVal.ToString() + " dBm" + "\r\n" + this.textBox_reciverUartData.Text;

                    //rssi表示の更新
                    CalcRssi(rssiVal);

                    //折返し対象データ
                    if (this.radioButton_testReverse.Checked) {
                        // In reverse mode the payload after the RSSI prefix is written back to the
                        // receiver module on a pool thread after 100 msec, so the UI thread is not
                        // blocked. The port is checked again because the test may have ended
                        // during the pause.
                        rcvData = data.Substring(4, data.Length - 4);

                        //次の送信に間に合わせるために100msあける
                        Task.Run(() => {
                            Thread.Sleep(100);

                            if (ReceiverPort != null && ReceiverPort.IsOpen) {
                                ReceiverPort.DiscardOutBuffer();
                                ReceiverPort.WriteLine(rcvData);
                            }
                        });
                    }
                }
            }
            catch (Exception ex) {
                //使用中例外発生時の終了メッセージ
                Log.FatalErrorMessage(this, ex);

                //ユーザ操作の有効化
                UserOperationEnable();

                //送信開始可能
                TestStartEnable();
            }
        }

        /// <summary>
        /// Rssi計算(受信側)
        /// </summary>
        private void CalcRssi(int rssi) {
            this.LastRssi = rssi;

            //最大最小初期化
            if (this.ReceiveCount == 1) {
                // The first packet sets both the maximum and the minimum; later packets only widen
                // them.
                MaxRssi = this.LastRssi;
                MinRssi = this.LastRssi;
            }
            else {
                if (this.MaxRssi < this.LastRssi) {
                    this.MaxRssi = this.LastRssi;
                }
                if (this.LastRssi < this.MinRssi) {
                    this.MinRssi = this.LastRssi;
                }
            }
            this.AccumRssi += LastRssi;
            // The average uses integer division, which truncates toward zero: -80 and -85 give
            // -165 / 2 = -82.
            this.AvgRssi = AccumRssi / this.ReceiveCount;

            this.label_lastRssiValue.Text = this.LastRssi.ToString() + " dBm";      //表示
            this.label_maxRssiValue.Text = this.MaxRssi.ToString() + " dBm";      //表示
            this.label_minRssiValue.Text = this.MinRssi.ToString() + " dBm";      //表示
            this.label_avgRssiValue.Text = this.AvgRssi.ToString() + " dBm";      //表示
        }



        /// <summary>
        /// sender port receive event handler
        /// </summary>
        private void CommTestSenderDataReceive(object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {

            SerialPort_ES920LR sPort = (SerialPort_ES920LR)sender;
            string data;
            try {
                // One complete line is read on the serial event thread; a read error is logged and
                // the event is dropped.
                data = sPort.ReadLine();
            }
            catch (Exception ex) {
                Log.Write(Log.LogLevel.WARN, ex.Message);
                return;
            }

            // Parsing touches controls, so it is queued to the UI thread with BeginInvoke, which
            // frees this event thread at once.
            this.BeginInvoke((Action)(() => ParseSenderReceiveData(data)));

        }

        /// <summary>
        /// receiver port receive event handler
        /// </summary>
        private void CommTestReceiverDataReceive(object sender, System.IO.Ports.SerialDataReceivedEventArgs e) {
            SerialPort_ES920LR sPort = (SerialPort_ES920LR)sender;
            string data;
            try {
                data = sPort.ReadLine();
            }
            catch (Exception ex) {
                Log.Write(Log.LogLevel.WARN, ex.Message);
                return;
            }

            // The receiving side uses the same hand-off to the UI thread.
            this.BeginInvoke((Action)(() => ParseReciverReceiveData(data)));
        }
        #endregion

        #region 共通

        /// <summary>
        /// 送信側もしくは受信側が全て終了、キャンセルした場合にリセット
        /// </summary>
        /// <param name="kind">終了の種類("Finish", "Cancel")</param>
        private void ResetAndBackOriginalState(String kind) {
            try {
                string message = null;
                string detailMessage = null;

                // Finish and Cancel exclude each other through TestProcessFinishReason: whichever
                // comes first sets its bit, and the other returns here without touching the ports.
                if (kind.Equals("Finish")) {
                    //キャンセルで終了済みは処理しない
                    if ((this.TestProcessFinishReason & TEST_FINISH_CANCEL) == TEST_FINISH_CANCEL) {
                        return;
                    }
                    this.TestProcessFinishReason |= TEST_FINISH_END;
                    detailMessage = "テスト完了";
                    message = "テストが完了しました。";
                }
                else
                {
                    //正常終了で終了済みは処理しない
                    if ((this.TestProcessFinishReason & TEST_FINISH_END) == TEST_FINISH_END) {
                        return;
                    }
                    this.TestProcessFinishReason |= TEST_FINISH_CANCEL;
                }

                bool isReset = false;

                //送信(送受信モード)
                if (this.radioButton_comSendMode.Checked || this.radioButton_comSndRcvMode.Checked) {
                    if (SenderPort != null) {
                        // Each port in use is closed. A port matched to an FTDI device is reset
                        // through ResetModule; otherwise the user is told to reset the module by
                        // hand.
                        this.SenderPort.Close();

                        //FTDIデバイスとして特定できた場合はリセット
                        if (this.SenderPort.PortFTDIIndex != -1) {
                            this.SenderPort.ResetModule();
                        }
                        else {
                            // A cancel starts from an empty message with the reset title, while a
                            // finish keeps the completion title and gets a line break before the
                            // hint. isReset keeps the reset hint to one line even when neither
                            // port has an FTDI match.
                            if (String.IsNullOrEmpty(message)) {
                                detailMessage = "モジュールのリセット";
                                message = "";
                            }

                            if (!isReset) {
                                if (!String.IsNullOrEmpty(message)) {
                                    message += "\r\n";
                                }

                                message += "再度テストを行う場合は、モジュールをリセットしてください。";
                            }

                            isReset = true;
                        }
                    }
                }

                //受信(送受信モード)
                if (this.radioButton_comRcvMode.Checked || this.radioButton_comSndRcvMode.Checked) {
                    if (ReceiverPort != null) {
                        this.ReceiverPort.Close();

                        if (this.ReceiverPort.PortFTDIIndex != -1) {
                            this.ReceiverPort.ResetModule();
                        }
                        else {
                            if (String.IsNullOrEmpty(message)) {
                                detailMessage = "モジュールのリセット";
                                message = "";
                            }

                            if (!isReset) {
                                if (!String.IsNullOrEmpty(message)) {
                                    message += "\r\n";
                                }

                                message += "再度テストを行う場合は、モジュールをリセットしてください。";
                            }

                            isReset = true;
                        }
                    }
                }
                // A cancel shows no dialog when every port in use could be reset, because the
                // message then stays null.
                if (!String.IsNullOrEmpty(message)) {
                    using (var cm = new CustomOperationMessageForm()) {
                        cm.MessageIcon = SystemIcons.Information;
                        cm.Title = detailMessage;
                        cm.MessageText = message;
                        cm.ButtonText = "OK";
                        cm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);

                //ユーザ操作の有効化
                UserOperationEnable();

                //送信開始可能
                TestStartEnable();
            }

        }


        /// <summary>
        /// Finish処理
        /// </summary>
        private void FinishTestProc() {
            // This takes the same lock and stops the same timers as the cancel button, then runs
            // the Finish variant of the reset. The controls are re-enabled outside the lock.
            lock (lockObj) {
                if (this.sendIntervalTimer.Enabled) {
                    this.sendIntervalTimer.Stop();
                }

                if (this.timeOnAirTimer.Enabled) {
                    this.timeOnAirTimer.Stop();
                }

                //送信側ON/送受信モード共通処理　※受信側もリセットする
                ResetAndBackOriginalState("Finish");
            }

            //ユーザ操作の有効化
            UserOperationEnable();

            //各コントロール活性設定
            TestStartEnable();
        }

        /// <summary>
        /// Builds the send interval timer; its 1000 msec period is replaced by sndInterval × 1000
        /// at start. Elapsed runs on a thread pool thread, so sends go through Invoke. The handler
        /// stops the timer itself and restarts it only when more sends remain.
        /// </summary>
        private System.Timers.Timer CreateIntervalTimer() {
            System.Timers.Timer timer = new System.Timers.Timer(1000);
            timer.Elapsed += (sender, e) => {
                //タイマー停止
                timer.Stop();

                //送信完了前にタイマーが満了した場合は送信完了後に次回送信する
                if (this.SenderOneSequenceTesting) {
                    // If the previous send is still waiting for its reply or echo, this send is
                    // deferred. The flag tells ParseSenderReceiveData or the air-time timer to
                    // send as soon as the cycle closes, and this timer stays stopped until then.
                    this.IntervalTimerPending = true;
                    return;
                }

                //次回送信
                this.Invoke(new Action(() => { SendData(this.sndData); }));

                //送信回数に達していたら送受信完了タイマースタート
                if (this.sndCountMax <= this.sndCount) {
                    // After the last send the air-time timer gives the final reply time to arrive;
                    // its expiry finishes the test.
                    this.timeOnAirTimer.Stop();
                    this.timeOnAirTimer.Start();        //往復待ち時間的に起動する
                }
                else {
                    //折返しの場合は折返し完了を待つ
                    if (this.radioButton_testReverse.Checked) {
                        this.timeOnAirTimer.Stop();
                        this.timeOnAirTimer.Start();            //折返し完了を待つために起動
                    }
                    //次回送信待ち時間用
                    timer.Start();
                }
            };
            return timer;
        }

        /// <summary>
        /// 送受信完了タイマー
        /// </summary>
        private System.Timers.Timer CreateAirOnTimer() {
            // Builds the air-time timer; its interval is set to DataFoldBackTime at start. Each
            // expiry closes one wait: in reverse mode a missing echo counts as lost. Then either
            // the next send is made or, once the count is reached, the test is finished on the UI
            // thread.
            System.Timers.Timer timer = new System.Timers.Timer(1000);
            timer.Elapsed += (sender, e) => {
                //タイマー停止
                timer.Stop();

                //リバースモードで折返し受信未完了のときは受信できなかったカウントに含める
                if (this.radioButton_testReverse.Checked) {
                    if (!this.FallbackReceiveOk) {
                        this.SenderOneSequenceTesting = false;
                        // Releasing SenderOneSequenceTesting here lets the interval timer send
                        // again even though no echo arrived.
                        lostReverseDataCount++;
                        calcPacketErrorRate();
                    }
                }

                if (this.sndCount < this.sndCountMax) {
                    //リバースモードの場合のみ送受信待ち時間終了時に次送信を行う
                    if (this.radioButton_testReverse.Checked && (this.sndInterval == 0 || this.IntervalTimerPending)) {
                        this.IntervalTimerPending = false;
                        this.Invoke(new Action(() => { SendData(this.sndData); }));

                        //インターバルタイマー開始(間隔に空を作らないため、送信後に起動する）
                        if ((sndCount < sndCountMax) && (sndInterval != 0)) {
                            this.sendIntervalTimer.Stop();
                            this.sendIntervalTimer.Start();
                        }

                        //往復待ち時間的に起動する
                        timer.Start();
                    }
                }
                else {
                    //テスト終了の共通処理
                    this.BeginInvoke(new Action(() => { FinishTestProc(); }));
                }
            };
            return timer;
        }

        /// <summary>
        /// パケットエラーを(%)算出
        /// </summary>
        private void calcPacketErrorRate() {

            // The work is queued to the UI thread, so the counts are read when it runs. With
            // integer arithmetic, 1 invalid and 2 lost echoes after 8 sends give 300 / 8 = 37%.
            this.BeginInvoke(new Action(() => {
                int errSum = this.invalidReverseDataCount + this.lostReverseDataCount;
                this.label_perValue.Text = (100 * errSum / this.sndCount).ToString() + "%";
            }));
        }

        /// <summary>
        /// 通信テスト用の通信パラメータをまとめて設定する。
        /// </summary>
        /// <param name="port">設定するport</param>
        /// <param name="ownId">自node id</param>
        /// <param name="dstId">相手node id</param>
        /// <returns>設定成功時true</returns>
        private bool ParameterBatchWrite(SerialPort_ES920LR port, string ownId, string dstId) {

            //バッチ設定
            try {

                //初期化
                port.WriteLine("load");
                // Each command is written as a line, and ReadTo waits for the module's reply text.
                // Any exception ends in the catch and returns false. The sequence sends load and
                // waits for OK, clears the input, then sends an empty line and waits for NG 001
                // before setting any values.
                port.ReadTo("OK");
                port.DiscardInBuffer();

                //空行を送信してNG応答を待受
                port.WriteLine("");
                port.ReadTo("NG 001");


                //ノード種別
                port.WriteLine("node 2");
                port.ReadTo("OK");

                //帯域幅
                string bw = null;
                if (this.comboBox_bw.SelectedItem != null) {
                    bw = (string)comboBox_bw.SelectedItem;
                    if (bw.Equals("62.5kHz")) {
                        // Bandwidth strings map to command arguments 3 to 6. Any other non-null
                        // item is sent as 6, and a null selection skips the command.
                        port.WriteLine("bw 3");
                    }
                    else if (bw.Equals("125kHz")) {
                        port.WriteLine("bw 4");
                    }
                    else if (bw.Equals("250kHz")) {
                        port.WriteLine("bw 5");
                    }
                    else {
                        port.WriteLine("bw 6");
                    }
                    port.ReadTo("OK");
                }

                //拡散率
                if (!this.comboBox_sf.Text.Equals("")) {
                    // Spreading factor, channel and PAN ID are each skipped when empty or 0. The
                    // channel minimum of 1 means the channel is normally sent.
                    port.WriteLine("sf " + this.comboBox_sf.SelectedItem.ToString());
                    port.ReadTo("OK");
                }

                //チャンネル(無線周波数)
                if (this.numericUpDown_ch.Value != 0) {
                    port.WriteLine("channel " + this.numericUpDown_ch.Value.ToString());
                    port.ReadTo("OK");
                }

                //パンID
                if (!this.idTextBox_panId.Text.Equals("")) {
                    port.WriteLine("panid " + this.idTextBox_panId.Text);
                    port.ReadTo("OK");
                }

                //自ノードID・宛先ノードID
                port.WriteLine("ownid " + ownId);
                // ownId and dstId keep the caller's order, so the sender and receiver calls swap
                // them.
                port.ReadTo("OK");
                port.WriteLine("dstid " + dstId);
                port.ReadTo("OK");

                //送受信自動ACK
                string ackBuffer = null;
                if (this.radioButton_ackOn.Checked) {
                    // ACK on sends argument 1 and ACK off sends 2; the ON or OFF text only feeds
                    // the log line.
                    port.WriteLine("ack 1");
                    ackBuffer = "ON";
                }
                else {
                    port.WriteLine("ack 2");
                    ackBuffer = "OFF";
                }
                port.ReadTo("OK");


                //ack再送回数
                port.WriteLine("retry " + this.numericUpDown_retryCount.Value.ToString());
                port.ReadTo("OK");

                //出力
                port.WriteLine("power " + this.numericUpDown_outputPow.Value.ToString());
                port.ReadTo("OK");

                //転送モード
                port.WriteLine("transmode 1");
                // The remaining settings are the same for every test. rssi 1 turns on the RSSI
                // output that both parse methods read as a 4-character prefix.
                port.ReadTo("OK");

                //受信ID
                port.WriteLine("rcvid 2");
                port.ReadTo("OK");

                //RSSI
                port.WriteLine("rssi 1");              //RSSI出力.
                port.ReadTo("OK");

                //出力フォーマット
                port.WriteLine("format 1");
                port.ReadTo("OK");

                //送信時間
                port.WriteLine("sendtime 0");
                port.ReadTo("OK");


                Log.Write(Log.LogLevel.INFO, string.Format("通信設定bw:{0},sf:{1},ch:{2}:panid:{3},ownid:{4},dstid:{5},ack:{6},power{7}"
                            , bw
                            , this.comboBox_sf.Text
                            , this.numericUpDown_ch.Value.ToString()
                            , this.idTextBox_panId.Text
                            , ownId
                            , dstId
                            , ackBuffer
                            , this.numericUpDown_outputPow.Value.ToString()
                            ));
            }
            catch (Exception) {
                // On failure the controls are restored here, so callers can simply return.
                string message = "パラメーターの設定に失敗しました。\r\nES920LR以外のモジュールに接続している可能性があります。";
                using (var cm = new CustomOperationMessageForm()) {
                    cm.MessageIcon = SystemIcons.Error;
                    cm.Title = "モジュール設定エラー";
                    cm.MessageText = message;
                    cm.ButtonText = "OK";
                    cm.ShowDialog(this);
                }

                //ユーザ操作の有効化
                UserOperationEnable();

                //送信開始可能
                TestStartEnable();

                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// チャンネル中心周波数ラベル設定
        /// </summary>
        protected override void changeLabelChFrequency(decimal channel) {
            try {
                //最小周波数(MHz)
                double baseFreqency = 0;

                //周波数間隔(MHz)
                double frequencySpacing = 0;

                // The centre frequency is base + spacing × (channel - 1), formatted with at least
                // three integer digits and one decimal. At 125 kHz, channel 3 gives 920.6 + 0.2 ×
                // 2 = 921.0 MHz. An unlisted bandwidth leaves base and spacing at 0.
                if (this.comboBox_bw.SelectedItem.Equals("62.5kHz") || this.comboBox_bw.SelectedItem.Equals("125kHz")) {
                    baseFreqency = 920.6;
                    frequencySpacing = 0.2;
                }
                else if (this.comboBox_bw.SelectedItem.Equals("250kHz")) {
                    baseFreqency = 920.7;
                    frequencySpacing = 0.4;
                }
                else if (this.comboBox_bw.SelectedItem.Equals("500kHz")) {
                    baseFreqency = 920.8;
                    frequencySpacing = 0.6;
                }

                //表示
                this.label_chRange.Text = "(中心周波数:" + (baseFreqency + (frequencySpacing * ((double)channel - 1))).ToString("000.0") + "MHz)";
            }
            catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// データレートの選択
        /// </summary>
        private void SelectDatarate() {

            // The rate is looked up by the two combo indexes, with the row from bandwidth and the
            // column from spreading factor; row 2, column 3 gives 1954 bps. The box is switched to
            // the simple style and disabled, so it only displays the rate.
            if (this.comboBox_bw.SelectedIndex != -1 && this.comboBox_sf.SelectedIndex != -1) {
                var tRate = this.DataRate[this.comboBox_bw.SelectedIndex, this.comboBox_sf.SelectedIndex];
                this.comboBox_dataRate.DropDownStyle = ComboBoxStyle.Simple;
                this.comboBox_dataRate.Text = tRate.ToString() + "bps";
                this.comboBox_dataRate.Enabled = false;
            }
        }

        /// <summary>モジュールを通信テスト可能な状態にする</summary>
        /// <param name="port">モジュール通信用シリアルポート</param>
        /// <param name="direction">通信方向(メッセージで使用)</param>
        /// <returns>
        /// <c>true</c>モジュール通信開始可能<c>false</c>通信開始できず
        /// </returns>
        private bool ModuleTestPreperation(SerialPort_ES920LR port, string direction) {
            //モジュール通信確認
            try {
                // Check returns the module's current mode as text. Each known mode is brought to
                // processor configuration mode, which ParameterBatchWrite needs. An unknown reply
                // throws and is reported as a communication error.
                string rslt = port.Check();
                Log.Write(Log.LogLevel.INFO, string.Format("モジュールチェック：{0}", rslt));

                if (rslt.Equals("Initial Mode")) {
                    //プロセッサ設定モードへ移行
                    port.EnterProcessorConfigurationMode();
                }
                else if (rslt.Equals("Terminal Mode")) {
                    //リセットする
                    if (port.PortFTDIIndex != -1) {
                        // Terminal mode needs a reset, done through FTDI when the port was matched
                        // and otherwise by the user after the prompt. Either way the module gets 1
                        // second to restart.
                        if (port.IsOpen) {
                            port.Close();
                        }

                        port.ResetModule();
                        port.Open();
                    }
                    else {
                        using (var cm = new CustomOperationMessageForm()) {
                            cm.MessageIcon = SystemIcons.Exclamation;
                            cm.Title = direction + "側モジュール";
                            cm.MessageText = direction + "側のモジュールをリセットした後OKを押してください。";
                            cm.ButtonText = "OK";
                            cm.ShowDialog(this);
                        }
                    }

                    //リセット後のモジュール起動を1秒待機
                    Thread.Sleep(1000);

                    //プロセッサ設定モードへ移行
                    port.EnterProcessorConfigurationMode();
                }
                else if (rslt.Equals("Processor Mode")) {       //確認結果がプロセッサモードなら以下の実施は不要
                    //何もしない。
                }
                else if (rslt.Equals("Operation Mode")) {
                    //設定モード移行コマンド
                    port.WriteLine("config");

                    //リセットでパラメータを戻す
                    if (port.PortFTDIIndex != -1) {
                        // In operation mode config is sent first. A module without an FTDI match
                        // cannot be reset from here, so the test stops with false.
                        if (port.IsOpen) {
                            port.Close();
                        }

                        port.ResetModule();                           //リセットで変更中の設定を初期化
                        port.Open();

                        //リセット後のモジュール起動を1秒待機
                        Thread.Sleep(1000);

                        //プロセッサ設定モードへ移行
                        port.EnterProcessorConfigurationMode();
                    }
                    else {
                        using (var cm = new CustomOperationMessageForm()) {
                            cm.MessageIcon = SystemIcons.Error;
                            cm.Title = direction + "側モジュールエラー";
                            cm.MessageText = direction + "側モジュールが無線通信動作状態(オペレーションモード)のため通信パラメータを設定できません。\r\n" +
                                             "テストを中断します。\r\n" +
                               "※" + direction + "側モジュールをリセット後に再度テストを開始してください。\r\n" +
                               "※" + direction + "側モジュールが「オペレーションモード起動」設定の場合、設定を解除した後に再度テストを開始してください。\r\n";
                            cm.ButtonText = "OK";
                            cm.ShowDialog(this);
                        }

                        //ユーザ操作の有効化
                        UserOperationEnable();

                        //送信開始可能
                        TestStartEnable();

                        return false;
                    }
                }
                else {
                    //不明なモード
                    throw new Exception();
                }

            }
            catch (Exception ex) {
                // Any exception from the port calls above, including the unknown-mode throw, is
                // logged. Preparation then ends with false after the controls are restored.
                Log.Write(Log.LogLevel.ERROR, ex.Message);
                Log.Write(Log.LogLevel.ERROR, ex.StackTrace);

                using (var cm = new CustomOperationMessageForm()) {
                    cm.MessageIcon = SystemIcons.Error;
                    cm.Title = direction + "側モジュール通信エラー";
                    cm.MessageText = direction + "モジュールと通信できません。";
                    cm.ButtonText = "OK";
                    cm.ShowDialog(this);
                }

                //ユーザ操作の有効化
                UserOperationEnable();

                //送信開始可能
                TestStartEnable();

                return false;
            }

            return true;
        }
    }

}
