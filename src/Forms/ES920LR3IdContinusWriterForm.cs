using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO.Ports;

using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Util;
using ES920LRx_SettingTool.Forms.UserControl;
using ES920LRx_SettingTool.Properties;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR3ID連続書き込み画面
    /// （ボタン制御中心）
    /// </summary>
    public class ES920LR3IdContinusWriterForm : BaseModuleContinusWriterForm
    {
        /// <summary>連続ID書き込み開始時初期設定ID</summary>
        private string firstStartOwnId;
        /// <summary>現在の 書き込み対象ID</summary>
        private string currentOwnId;
        /// <summary>連続ID書き込み終了ID</summary>
        private string endOwnId;
        /// <summary>連続ID書き込み最後に書き込みが成功したモジュールID</summary>
        private string lastWrittenOwnId;
        
        /// <summary>選択ファームウェアファイルチェック結果</summary>
        private Boolean IsBinaryFile;
        /// <summary>選択書き込みツールファイルチェック結果</summary>
        private Boolean IsToolFile;
        /// <summary>ファームウェア書き込みが選択されたか否か</summary>
        private Boolean RequestWriteFirmware;
        /// <summary>パラメータ書き込みが選択されたか否か</summary>
        private Boolean RequestWriteParameter;

        /// <summary>書き込みツールのエラーフラグ</summary>
        private Boolean ToolErrorFlag;
        /// <summary>ファームウェア書き込みが完了フラグ</summary>
        private Boolean firmwareUpdateComp;
        /// <summary>IDのみ書き込み等"次のモジュールの接続待ち"状態からRunWorkerCompletedまで到達した場合のフラグ</summary>
        private Boolean ModuleIdWriteComplete;
        
        /// <summary>開始ID数値変換後値と、終了ID数値変換後値の差</summary>
        private int decimalEndId;

        /// <summary>パラメータファイル編集時のオープン種別</summary>
        private string paramFileOpenKind;

        // COM接続用リスナ
        ComPortListener portListener = null;
        /// <summary>対象モジュールのCOM</summary>
        SerialPort_ES920LR3 TargetPort = null;

        /// <summary>デフォルトファーム書き込みツールファイルパス1</summary>
        const string defaultExeFilePath_1 = @"C:\Program Files\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";
        /// <summary>デフォルトファーム書き込みツールファイルパス2</summary>
        const string defaultExeFilePath_2 = @"C:\Program Files (x86)\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";
        /// <summary>書き込みツールファイル名</summary>
        const string exeFileName = "STM32_Programmer_CLI.exe";

        /// <summary>書き込み後 次モジュール待ち状態通知Form</summary>
        CustomOperationMessageForm msgNextWaitModuleForm = null;

        /// <summary>書き込み用モジュールパラメータ情報</summary>
        Es920lr3Param ModuleParameters = null;

        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>パラメータファイル編集時のオープン種別 参照：画面遷移制御</summary>
        public string ParameterFileOpenKind { get { return paramFileOpenKind; } }
        /// <summary>
        /// 連続書き込み対象とする ポートにアクセスするためのインスタンス
        /// 連続書き込み処理時の ModuleFactory::GetCurrentPort 用
        /// </summary>
        public SerialPort_ES920LR3 ContinusTargetPort { get { return TargetPort; } }

        /// <summary>
        /// プロパティ 読み出し済みパラメータ
        /// 注意：読み出し元画面に引き渡すのみで値保持しない
        /// </summary>
        public Es920lr3Param ReadModuleParameters { get { return ModuleParameters; } }

        /// <summary>
        /// プロパティ 読み出し済みのパラメータファイルパス
        /// 注意：読み出し元画面に引き渡すのみで値保持しない
        /// </summary>
        public string ModuleParameterFilePath { get { return textBox_parameterPath.Text; } }

        /// <summary>
        /// 書き込みされたパラメータのディクショナリ情報 検証用正答値
        /// </summary>
        Dictionary<string, string> WroteModuleParameter = new Dictionary<string, string>();

        /// <summary>
        /// COM指定コンボボックス選択インデックス記録用
        /// </summary>
        Dictionary<string, int> PortIndex = new Dictionary<string, int>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LR3IdContinusWriterForm():base()
        {
            // Only creates the component container; the lines after it relabel the two file
            // pickers so they ask for a hex image and the programmer executable.
            InitializeComponent();

            // タイトル文字列設定
            this.Text = "ES920LR3 ID連続書き込み";
            // ファイル指定ラベル文字列設定
            label_binFile.Text = "書き込み対象ファイル(*.hex)";
            // The label names the exact executable file that CheckToolFile later requires, so the
            // two must stay in step if the tool changes.
            label_tool.Text = "書き込みツール(STM32_Programmer_CLI.exe)";
        }

        /// <summary>
        /// Form Load時のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void IdContinusWriteForm_Load(object sender, EventArgs e)
        {
            // Every step of loading sits in this try, so a failure anywhere, such as an unreadable
            // saved ID, closes the screen instead of leaving it half set up.
            try
            {
                // Load restores three groups of state in order: the port, the two file paths, and
                // the resumable ID range.
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3 ID連続書き込み画面起動"));

                // IDのみ書き込みを初期状態とする
                this.radioButton_writeIdOnly.Checked = true;
                // ファーム書き込み用選択枠を無効化
                this.groupBox_selectFirm.Enabled = false;
                // パラメータ書き込み用選択枠を無効化
                this.groupBox_parameter.Enabled = false;

                // COM一覧取得
                ComPortListener listener = new ComPortListener();
                // A port is picked automatically only when exactly one exists. With zero or
                // several ports the combo box stays empty until the user opens the drop-down,
                // which runs PortScan.
                if (listener.AllPorts.Length == 1)
                {
                    // 一つしかない場合は接続チェック
                    try
                    {
                        // A plain SerialPort is opened and closed only to test access. If the port
                        // is busy or gone, the exception skips the auto-selection and TargetPort
                        // stays null, so PrecheckContinusStart later asks the user to choose a COM
                        // port.
                        using (SerialPort sp = new SerialPort(listener.AllPorts[0]))
                        {
                            sp.Open();
                            sp.Close();
                        }

                        // TargetPort is created here but left closed; the COM check button and
                        // DoWork open it when they first need it.
                        TargetPort = new SerialPort_ES920LR3(listener.AllPorts[0]);
                        // The combo box receives only this one name, so SelectedIndex 0 is the
                        // port just probed.
                        comboBox_comPort.Items.Add(TargetPort.PortName);
                        this.comboBox_comPort.SelectedIndex = 0;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // 取得できない場合は何もしない
                    }
                    catch (System.IO.IOException)
                    {
                        // 開けない場合も何もしない
                    }
                }

                // 前回終了時のファイルパス読み込み
                string writeHexPath = Properties.Settings.Default.ES920LR3HexPath;
                // A remembered hex path is accepted at once and IsBinaryFile is set without
                // re-checking the file; executeWrite still runs CheckBinaryFile again before any
                // flash is started.
                if (!string.IsNullOrEmpty(writeHexPath))
                {
                    // This value comes from the setting that FormClosing writes back from the same
                    // text box.
                    this.textBox_firmwarePath.Text = writeHexPath;
                    IsBinaryFile = true;
                }
                else
                {
                    // With no saved path, the box shows a folder relative to the working
                    // directory. That is not a .hex file, so CheckBinaryFile rejects it until the
                    // user picks a real image.
                    this.textBox_firmwarePath.Text = System.IO.Path.GetFullPath("..\\05. 実行ファイル\\02. Application");
                }

                // Starts empty so that, when neither default install path exists, the tool box is
                // blank and IsToolFile stays false.
                string writeToolPath = "";
                // The two default install locations are tried in order and the first one that
                // exists wins.
                if (File.Exists(defaultExeFilePath_1))
                {
                    writeToolPath = defaultExeFilePath_1;
                    IsToolFile = true;
                }
                else if (File.Exists(defaultExeFilePath_2))
                {
                    writeToolPath = defaultExeFilePath_2;
                    IsToolFile = true;
                }
                // Whichever default path was found, or an empty string, is shown.
                this.textBox_toolPath.Text = writeToolPath;

                // 前回連続書き込み継続のための設定値取得
                string previousOwnId = Properties.Settings.Default.ES920LR3CurrentOwnId;
                // All three saved values are hex strings written by FormClosing or cleared by the
                // reset button and by full completion.
                string previousEndOwnId = Properties.Settings.Default.ES920LR3EndOwnId;
                // The first start ID is needed to compute progress across sessions, not just
                // within this one.
                string previousStartOwnId = Properties.Settings.Default.ES920LR3FirstStartOwnId;
                // Resume mode needs all three saved IDs. If any one is empty, the screen starts
                // fresh with editable ID boxes.
                if (!string.IsNullOrEmpty(previousOwnId) && !string.IsNullOrEmpty(previousEndOwnId) && !string.IsNullOrEmpty(previousStartOwnId))
                {
                    // From here on, the boxes are filled so the next write begins one past the
                    // last success.
                    Log.Write(Log.LogLevel.INFO, string.Format("連続ID書き込み　前回からの再開設定"));
                    // 前回終了時に書き込み成功した最後のモジュールID
                    lastWrittenOwnId = previousOwnId;
                    // The label text is appended to, not replaced, so its design-time caption
                    // stays in front of the ID.
                    this.label_lastWriteId.Text += previousOwnId + "(16進)";

                    // 書き込み対象の開始、終了IDを固定。書き込み開始は前回の次のIDから
                    // IDは16進で保持
                    int tmpId = Convert.ToInt32(previousOwnId,16);
                    // 10進書き込み対象ID欄には前回の値+1を反映
                    decimalIdTextBox_startId.Text = (tmpId + 1).ToString();
                    // Example: a saved last ID of "00FF" parses to 255, so the decimal box shows
                    // 256 and the hex box "0100". X4 gives upper-case hex padded to four digits,
                    // which is the form sent to and compared against the module.
                    idTextBox_startId.Text = (tmpId + 1).ToString("X4");
                    // currentOwnId is copied from the hex box so that it carries the same X4 form
                    // that the start and restart handlers read from that box.
                    currentOwnId = this.idTextBox_startId.Text;

                    // 連続書き込み終了ID
                    this.decimalIdTextBox_endId.Text = Convert.ToInt32(previousEndOwnId, 16).ToString();
                    // The end ID is kept exactly as saved in hex, and the decimal box is derived
                    // from it.
                    this.idTextBox_endId.Text = previousEndOwnId;

                    // Keeping the original first start ID lets the progress bar continue from
                    // where the earlier session left it.
                    firstStartOwnId = previousStartOwnId;
                    // endOwnId is copied into the field here because UpdateProgressBarValue and
                    // later restarts read it from there.
                    endOwnId = previousEndOwnId;

                    // 最終書き込みIDを表示
                    this.label_lastWriteId.Visible = true;

                    // 連続モードが設定された場合は編集できないようにする
                    this.decimalIdTextBox_startId.ReadOnly = true;
                    // All four ID boxes are locked together so the hex and decimal views cannot
                    // drift apart while a run is resumable.
                    this.decimalIdTextBox_endId.ReadOnly = true;
                    // The hex boxes are the ones the start and restart handlers actually read.
                    this.idTextBox_startId.ReadOnly = true;
                    // The reset button is the way to unlock these boxes again.
                    this.idTextBox_endId.ReadOnly = true;

                    // Example: first "0000", last written "0009", end "0013" gives (9 - 0 + 1) *
                    // 100 / (19 - 0 + 1) = 50.
                    UpdateProgressBarValue(firstStartOwnId, previousOwnId, previousEndOwnId);
                    // restartMode true marks a resumable session; the cancel, error and
                    // wait-cancel paths below set it the same way.
                    restartMode = true;
                }
                else
                {
                    // No complete saved range was found, so everything is set up for a first run.
                    Log.Write(Log.LogLevel.INFO, string.Format("連続ID書き込み初回設定"));
                    // All four ID boxes are editable so the user can type a new range in either
                    // base.
                    this.decimalIdTextBox_startId.ReadOnly = false;
                    this.decimalIdTextBox_endId.ReadOnly = false;
                    this.idTextBox_startId.ReadOnly = false;
                    this.idTextBox_endId.ReadOnly = false;
                    // The bar starts at zero because there is no earlier progress to show.
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                    // The last-written label stays hidden because nothing has been written yet.
                    this.label_lastWriteId.Visible = false;
                    // restartMode false pairs with the fresh state; the reset button and full
                    // completion set the same value.
                    restartMode = false;
                }


                // The saved mode value is restored here and written back through GetContinusMode
                // in FormClosing.
                SetContinusMode(Settings.Default.ES920LR3ContinueMode);

                // プログレスバーは最初無効
                this.progressBar_continusWriting.Enabled = false;

                // BackGroundWorker 設定
                this.backgroundWriterWorker.WorkerSupportsCancellation = true;
                // The handlers are attached in Load, which runs once per form instance, so each
                // worker event has a single handler and one pass cannot run its completion twice.
                this.backgroundWriterWorker.DoWork += new DoWorkEventHandler(BackgroundWriterWorker_DoWork);
                // The ProgressChanged handler is empty; progress is shown through the status text
                // box and progress bar instead.
                this.backgroundWriterWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWriterWorker_ProgressChanged);
                // RunWorkerCompleted runs on the UI thread, which is why it can touch controls
                // directly.
                this.backgroundWriterWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWriterWorker_RunWorkerCompleted);
                // User operation is enabled only after the port, paths and ID range have all been
                // restored.
                EnableUserOperation();
            }
            catch (Exception ex)
            {
                // フォーム読み込み画面失敗時は メッセージダイアログなしでメインパネルに戻る
                Log.FatalErrorMessage(ex);
                // Closing from Load returns to the caller without a dialog, as the existing
                // comment says; the error is only logged.
                this.Close();
            }
        }

        /// <summary>
        /// Form 起動後(Shown)のイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void IdContinusWriteForm_Shown(object sender, EventArgs e)
        {
            // The parameter file is restored in Shown rather than Load, so any error dialog
            // already has the visible form as its owner.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("連続ID書き込み画面表示後"));
                // 前回のパラメータファイルを補足
                this.textBox_parameterPath.Text = Settings.Default.ES920LR3ParamPath;
                // An empty saved path means no parameter file was chosen last time, and nothing is
                // loaded.
                if (!string.IsNullOrEmpty(this.textBox_parameterPath.Text))
                {
                    if (File.Exists(this.textBox_parameterPath.Text))
                    {
                        // 前回のパラメータファイルパスが補足できればパラメータ読み出し
                        try
                        {
                            // On success ModuleParameters holds the parsed CSV. On failure it
                            // keeps its previous value, which is null on a fresh form, and the
                            // path is cleared so the two do not disagree.
                            ModuleParameters = Es920lr3Param.ImportCsv(this.textBox_parameterPath.Text);
                        }
                        catch (Exception ex)
                        {
                            // パラメータ読み出し時のエラー
                            Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ読み出しエラー：{0}", System.IO.Path.GetFileName(this.textBox_parameterPath.Text)));
                            // パスをクリア
                            this.textBox_parameterPath.Text = "";

                            // The exception message from ImportCsv is shown to the user unchanged.
                            using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                            {
                                msg.MessageIcon = SystemIcons.Error;
                                msg.Title = "パラメータ読出しエラー";
                                msg.MessageText = ex.Message;
                                msg.ButtonText = "OK";
                                msg.ShowDialog(this);
                            }
                        }

                    }
                    else
                    {
                        // 前回指定したパラメータファイルが補足できなければ
                        Log.Write(Log.LogLevel.ERROR, string.Format("指定パスにパラメータファイルなし"));
                        // For a missing file the path text is left in place while ModuleParameters
                        // stays unloaded; executeWrite checks existence and reloads before any
                        // parameter write.
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "パラメータ読出しエラー";
                            msg.MessageText = "指定されている場所にパラメータファイルがありませんでした。";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // フォーム読み込み画面失敗時は メッセージダイアログなしでメインパネルに戻る
                Log.FatalErrorMessage(ex);
                // Closing from Shown behaves like closing from Load: the error is logged and no
                // dialog is shown.
                this.Close();
            }
        }

        /// <summary>
        /// COM一覧取得
        /// </summary>
        /// <remarks>
        /// COMコンボボックス ドロップダウン時の処理
        /// </remarks>
        private void PortScan()
        {
            // シリアルポートリスナを使用して検索
            portListener = new ComPortListener();
            // The list is rebuilt from nothing on every drop-down, so unplugged ports disappear.
            this.comboBox_comPort.Items.Clear();
            // Each port name is added first and then removed again if the access probe throws.
            foreach (string portName in portListener.AllPorts)
            {
                try
                {
                    this.comboBox_comPort.Items.Add(portName);

                    // The port already held by TargetPort is reselected without probing. It may be
                    // open by this form, and probing it would throw UnauthorizedAccessException
                    // and wrongly drop it from the list.
                    if ((TargetPort != null) && (TargetPort.PortName.Equals(portName)))
                    {
                        // TargetPortname が設定されていればこれを選択状態にする
                        this.comboBox_comPort.SelectedItem = portName;
                        // continue skips the probe for the port this form already holds.
                        continue;
                    }

                    // アクセスできないポートを含んでいると続く通信時に不要なエラーを引き起こすため使用不可ポートについてはリストから除外する
                    using (SerialPort sp = new SerialPort(portName))
                    {
                        // Open then Close is only a test; any port that cannot be opened is
                        // removed from the list.
                        sp.Open();
                        sp.Close();
                    }
                 }
                catch (UnauthorizedAccessException)
                {
                    // A port held by another program is removed here so it cannot be selected.
                    this.comboBox_comPort.Items.Remove(portName);
                }
                catch (System.IO.IOException)
                {
                    // IOException covers ports that exist by name but cannot be opened at all.
                    this.comboBox_comPort.Items.Remove(portName);
                }
            }
        }

        /// <summary>
        /// Form が閉じられる前のイベント処理
        /// 起動時に前回状態を復元するために状態保存用の項目をここで更新する。
        /// 継続中の書き込みがある場合は中止ダイアログを発行して終了を中断させる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void IdContinusWriteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused in two cases: while the next-module wait dialog is up, and while
            // the worker is busy. Otherwise the port is released and the session state is saved.
            try
            {
                // The log line is written before either refusal check, so a refused close is still
                // logged here.
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3 ID連続書き込み画面終了"));
                // While the wait dialog is visible, closing is refused silently. waitNextModule is
                // still polling that dialog from a pool thread, and disposing the form under it
                // would break that loop.
                if ((msgNextWaitModuleForm != null) && msgNextWaitModuleForm.Visible)
                {
                    // Setting e.Cancel keeps the form open; the user has to press the dialog's
                    // cancel button first.
                    e.Cancel = true;
                    return;
                }


                // FormClosing runs on the UI thread, so this Invoke runs its delegate inline
                // before e.Cancel is set.
                if (backgroundWriterWorker.IsBusy)
                {
                    // バックグラウンド処理実行中であれば抑止
                    this.Invoke((new Action(() =>
                    {
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Exclamation;
                            msg.Title = "連続ID書き込み中";
                            msg.MessageText = "中断ボタンで書き込み中断後に終了してください。";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                    })));
                    // The worker keeps running; the user must press the stop button before the
                    // form can close.
                    e.Cancel = true;
                    Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3 連続書き込み実行中終了のキャンセル"));

                    return;
                }

                // The port is closed and disposed only on a close that is allowed, after both
                // refusal checks have passed.
                if (TargetPort != null)
                {
                    if (TargetPort.IsOpen)
                    {
                        TargetPort.Close();
                    }
                    TargetPort.Dispose();
                }
                // 次回起動時に参照する設定値保持
                Settings.Default.ES920LR3FirstStartOwnId = firstStartOwnId;
                // The last successful ID is saved under the "current" setting, and Load reads it
                // back as previousOwnId. It is empty after a reset or a full run, which makes the
                // next launch start fresh.
                Settings.Default.ES920LR3CurrentOwnId = lastWrittenOwnId;
                Settings.Default.ES920LR3EndOwnId = endOwnId;
                // The continuous-mode flag is saved beside the IDs so Load restores both together.
                Settings.Default.ES920LR3ContinueMode = GetContinusMode();

                // 入力ファイルパスを次回起動時に反映
                Settings.Default.ES920LR3HexPath = textBox_firmwarePath.Text;
                // The tool path is saved here, but Load takes the tool path from the two default
                // install locations instead of this setting.
                Settings.Default.ES920LR3WritingToolPath = textBox_toolPath.Text;
                // The parameter path saved here is reloaded in Shown the next time the form opens.
                Settings.Default.ES920LR3ParamPath = textBox_parameterPath.Text;

                // Settings changes made elsewhere, such as by the reset button, only reach storage
                // through this Save.
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // An exception is logged but e.Cancel is not set, so the form still closes.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// BackGround の書き込み処理を起動
        /// </summary>
        private void ExecuteBackGroundWriter()
        {
            // バックグラウンド書き込み処理開始
            DisableUserOperation();
            // The progress bar stays disabled from Load until the first pass starts, and it is
            // enabled here.
            this.progressBar_continusWriting.Enabled = true;

            // ワーカにイベント通知要求
            this.backgroundWriterWorker.WorkerReportsProgress = true;

            // バックグラウンド処理実行
            this.backgroundWriterWorker.RunWorkerAsync();
        }

        /// <summary>
        /// BackGroundWriterWorker DoWorkイベント発生時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on the worker thread. Dialogs go through Invoke, which blocks the worker
            // until the user answers. Status lines go through BeginInvoke, which only queues them.
            try
            {
                // モジュールID書き込みが完了したか否かを保持する
                ModuleIdWriteComplete = false;

                // 開始時は常に ツールエラー発生フラグを落としておく
                ToolErrorFlag = false;

                // CancelAsync only raises a flag, so it is checked between each blocking step; a
                // serial read that is already waiting is not interrupted.
                if (backgroundWriterWorker.CancellationPending == true)
                {
                    // Each cancel point logs, sets e.Cancel and returns, so RunWorkerCompleted
                    // reports the pass as interrupted.
                    Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                    // e.Cancel is what makes RunWorkerCompleted see Cancelled and show "書き込み中断"
                    // with the ID that was in progress.
                    e.Cancel = true;
                    return;
                }

                // ファームウェア書き込みが指定された場合ファームを書き込む
                if (RequestWriteFirmware == true)
                {
                    // ファームウェア書き込み実行（外部ツールの終了まで待ち合わせる）
                    ExecuteFirmwareUpdate();

                    // The stop button also kills the programmer process, which ends WaitForExit
                    // inside ExecuteFirmwareUpdate, so this check catches a stop made during a
                    // flash.
                    if (backgroundWriterWorker.CancellationPending == true)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                        e.Cancel = true;
                        return;
                    }

                    // firmwareUpdateComp is set only by OutputDataReceived when the tool prints
                    // its success line. The Invoke keeps the worker waiting until the user has
                    // removed the BOOT0 short and reset the module.
                    if (firmwareUpdateComp)
                    {
                        // ファームウェア書き込みを行った場合の手順表示
                        this.Invoke(new Action(() =>
                        {
                            using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                            {
                                msg.MessageIcon = SystemIcons.Information;
                                msg.Title = "ファーム書き込み完了";
                                msg.MessageText = "ファームの書き込みが完了しました。\r\n" +
                                                  "以下の手順を実施してください。\r\n" +
                                                  "1:モジュールの3番ピン(BOOT0)のショートを解除してください。\r\n" +
                                                  " (ES920LR3EBをご使用の場合は、CN4の3番ピンと5番ピンのショートを解除)\r\n" +
                                                  "2.モジュールをリセットしてください。\r\n" +
                                                  "3.[OK]を押下するとデータの書き込みが始まります。\r\n";
                                msg.ButtonText = "OK";
                                msg.ShowDialog(this);
                            }
                        }));
                    }
                    else
                    {
                        // A flash without a success line returns without e.Cancel and with
                        // ModuleIdWriteComplete false. RunWorkerCompleted then shows the tool
                        // error if ToolErrorFlag is set, or logs an incomplete write.
                        return;
                    }
                }

                // This check also covers ID-only and parameter-only runs, which skip the firmware
                // block entirely.
                if (backgroundWriterWorker.CancellationPending == true)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                    e.Cancel = true;
                    return;
                }


                // ExecuteFirmwareUpdate closes the port so the tool can use it, so the port may
                // need reopening here, and on the first pass it has never been opened at all.
                if (!TargetPort.IsOpen)
                {
                    TargetPort.Open();
                }

                // モジュールの現在のモードを確認する
                string moduleMode = TargetPort.CheckOnce();

                // CheckOnce can block for a while, so a stop pressed during it is honoured before
                // any write begins.
                if (backgroundWriterWorker.CancellationPending == true)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                    e.Cancel = true;
                    return;
                }

                // Only these two exact strings from CheckOnce allow a write. Anything else, such
                // as the result from a module that does not answer, aborts the pass.
                if (!moduleMode.Equals("Initial Mode") && !moduleMode.Equals("Terminal Mode"))
                {
                    // The unexpected mode string is logged so a failed pass can be diagnosed.
                    Log.Write(Log.LogLevel.ERROR, string.Format("モジュール通信エラー:モジュールモード{0}", moduleMode));

                    // The dialog runs through Invoke, so the worker stays blocked until the user
                    // presses OK.
                    this.Invoke((new Action(() =>
                    {
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "モジュール通信エラー";
                            msg.MessageText = "モジュールと通信できませんでした。\r\n" +
                                              "モジュールは電源投入時のモード選択要求状態、または\r\n" +
                                              "ターミナルモードのコマンド受付状態である必要があります。\r\n" +
                                              "処理を中断します。";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                        // User operation is re-enabled inside the Invoke, and RunWorkerCompleted
                        // then does the same again on its cancelled path.
                        EnableUserOperation();
                    })));

                    // Setting e.Cancel here makes this failure appear as an interruption, which
                    // keeps currentOwnId unchanged for a retry.
                    e.Cancel = true;
                    return;
                }

                // The last cancel point before anything is written to the module.
                if (backgroundWriterWorker.CancellationPending == true)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                    e.Cancel = true;
                    return;
                }

                // パラメータ書き込みが指定された場合パラメータを書き込む
                bool WriteResult = false;
                // ModulMode chooses between the terminal menu dialogue and the one-line service
                // commands. It starts as "Terminal" and only the parameter branch changes it.
                string ModulMode = "Terminal"; // OperationモードかどうかでコマンドをTerminalからかConfigurationからか変更する
                // RequestWriteParameter was set by executeWrite only after ModuleParameters loaded
                // successfully.
                if (RequestWriteParameter == true)
                {
                    // Mapping: "Configuration" stays Terminal, "Operation(Terminal)" becomes
                    // OperationTerminal, and "Operation(Processor)" becomes OperationProcessor.
                    // Any other text falls back to Terminal.
                    if (ModuleParameters.Operation.Equals("Configuration")) { ModulMode = "Terminal"; }
                    if (ModuleParameters.Operation.Equals("Operation(Terminal)")) { ModulMode = "OperationTerminal"; }
                    if (ModuleParameters.Operation.Equals("Operation(Processor)")) { ModulMode = "OperationProcessor"; }

                    // Status lines are prepended, so the newest line sits at the top of the box.
                    this.BeginInvoke((new Action(() =>
                    {
                        string curtxt = "ID:" + currentOwnId + " パラメータ書き込み中..\r\n";
                        this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    })));

                    // The service-command path is taken only when the CSV asks for
                    // Operation(Processor).
                    if (ModulMode.Equals("OperationProcessor"))
                    {
                        // A module already in Terminal Mode must be reset first; the Invoke blocks
                        // until the user confirms the reset.
                        if (moduleMode.Equals("Terminal Mode"))
                        {
                            // サービスコマンドを使用するので起動時である必要がある。モジュールに対してリセットを促す
                            this.Invoke((new Action(() =>
                            {
                                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                                {
                                    msg.MessageIcon = SystemIcons.Exclamation;
                                    msg.Title = "モジュールリセット";
                                    msg.MessageText = "モジュールをリセットした後OKを押してください。";
                                    msg.ButtonText = "OK";
                                    msg.ShowDialog(this);
                                }
                            })));
                            // 次のコマンド送信までに0.5s 待ち
                            Thread.Sleep(500);
                        }
                        // This check runs after the reset prompt, so a stop pressed while the
                        // dialog was open is honoured.
                        if (backgroundWriterWorker.CancellationPending == true)
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                            e.Cancel = true;
                            return;
                        }

                        // サービスコマンド受付モードに入る
                        TargetPort.EnterProcessorConfigurationMode();
                        // Entering the service-command mode can block, so cancellation is checked
                        // again right after it.
                        if (backgroundWriterWorker.CancellationPending == true)
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                            e.Cancel = true;
                            return;
                        }
                        // The result is true only when every command was acknowledged and the
                        // read-back matched.
                        WriteResult = WriteModuleParameterForProcessorMode();
                    }
                    else
                    {
                        // 起動直後のモード選択要求状態であれば設定モードに入る
                        if (moduleMode.Equals("Initial Mode"))
                        {
                            // 設定モードに入る
                            TargetPort.EnterConfigurationMode();
                            // This cancel point returns without logging, unlike the others; the
                            // outcome is the same interrupted pass.
                            if (backgroundWriterWorker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }

                        // パラメータ書き込み実行
                        WriteResult = WriteModuleParameterForTerminalMode();
                    }

                    // パラメータ書き込み結果
                    if (!WriteResult)
                    {
                        // A failed write sets e.Cancel, so RunWorkerCompleted treats the pass as
                        // interrupted. currentOwnId is not advanced, so a restart writes the same
                        // ID again.
                        e.Cancel = true;
                        this.BeginInvoke((new Action(() =>
                            {
                                // The status line says the ID write failed even when a parameter
                                // write is what failed.
                                string curtxt = "ID:" + currentOwnId + " ID書き込み失敗\r\n";
                                this.textBox_status.Text = curtxt + this.textBox_status.Text;
                            })));
                        return;
                    }

                    // Checked after a successful write and before the status update and save.
                    if (backgroundWriterWorker.CancellationPending == true)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                        e.Cancel = true;
                        return;
                    }

                    this.BeginInvoke((new Action(() =>
                    {
                        // Two lines are prepended at once, so "ID書き込み中.." ends up above the
                        // completion line.
                        string curtxt = "ID:" + currentOwnId + " ID＆パラメータ書き込み完了\r\n" + "ID:" + currentOwnId + " ID書き込み中..\r\n";
                        this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    })));

                }
                else
                {
                    // ID-only path: only the own ID is written, and the other settings on the
                    // module are left as they are.
                    this.BeginInvoke((new Action(() =>
                    {
                        string curtxt = "ID:" + currentOwnId + " ID書き込み中..\r\n";
                        this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    })));


                    // 必要なパラメータ項目（IDのみ）を書き込む
                    if (ModulMode.Equals("OperationProcessor"))
                    {

                        // サービスコマンド受付モードに入る
                        TargetPort.EnterProcessorConfigurationMode();
                        // 書き込みコマンドを入力
                        TargetPort.WriteLine("ownid "+ currentOwnId);
                        // ReadTo blocks until "OK" arrives or the port's ReadTimeout throws, and a
                        // throw ends up in the catch at the bottom of DoWork.
                        TargetPort.ReadTo("OK");
                        
                    }
                    else
                    {
                        // 起動直後のモード選択要求状態であれば設定モードに入る
                        if (moduleMode.Equals("Initial Mode"))
                        {
                            // 設定モードに入る
                            TargetPort.EnterConfigurationMode();
                            // Cancellation is checked only when EnterConfigurationMode actually
                            // ran.
                            if (backgroundWriterWorker.CancellationPending == true)
                            {
                                Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                                e.Cancel = true;
                                return;
                            }
                        }

                        // 書き込みコマンドを入力
                        TargetPort.WriteLine("ownid");
                        // The prompt must match byte for byte, including its leading spaces. Any
                        // difference leaves ReadTo waiting until the timeout exception reaches the
                        // outer catch.
                        TargetPort.ReadTo("  please set Own Node ID (0000 - FFFE) >");
                        // The ID is sent in the X4 form, for example "0100".
                        TargetPort.WriteLine(currentOwnId);
                        // The echo must contain the same upper-case four-digit text that was sent,
                        // so a lower-case or unpadded ID would never match.
                        TargetPort.ReadTo("  Own Node ID is 0x" + currentOwnId);
                    }


                    // ID書き込み結果確認
                    WriteResult = CompareWroteOwnId();
                    // CompareWroteOwnId reads the ID back with "show" and shows its own error
                    // dialog, so this branch only updates the status.
                    if (!WriteResult)
                    {
                        // A failed read-back is treated like a cancel, so the same ID is kept for
                        // a retry.
                        e.Cancel = true;
                        this.BeginInvoke((new Action(() =>
                            {
                                string curtxt = "ID:" + currentOwnId + " ID書き込み失敗\r\n";
                                this.textBox_status.Text = curtxt + this.textBox_status.Text;
                            })));
                        return;
                    }

                    // Checked after the ID has been verified but before it is saved.
                    if (backgroundWriterWorker.CancellationPending == true)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                        e.Cancel = true;
                        return;
                    }

                    // The verified ID is reported before the save step starts.
                    this.BeginInvoke((new Action(() =>
                    {
                        string curtxt = "ID:" + currentOwnId + " ID書き込み完了\r\n";
                        this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    })));


                }

                // The final cancel point: after this, the save command is sent.
                if (backgroundWriterWorker.CancellationPending == true)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                    e.Cancel = true;
                    return;
                }

                // The status line marks the start of the save.
                this.BeginInvoke((new Action(() =>
                {
                    string curtxt = "ID:" + currentOwnId + " 設定保存中\r\n";
                    this.textBox_status.Text = curtxt + this.textBox_status.Text;
                })));

                // 保存指示
                // OperationProcessorの場合はサービスコマンドで保存を行う。
                // それ以外の場合はターミナルコマンドで保存を行う。
                if (ModulMode.Equals("OperationProcessor"))
                {
                    // Processor mode saves with service commands, which also set the next start-up
                    // mode to Operation.
                    WriteSaveForProcessor();
                }
                else
                {
                    // ModulMode is passed on so that Operation(Terminal) switches the start-up
                    // mode before "save"; Terminal leaves it as written.
                    WriteSaveForTerminal(ModulMode);
                }
                
                // "設定保存完了" is queued only after the save read has returned.
                this.BeginInvoke((new Action(() =>
                {
                    string curtxt = "ID:" + currentOwnId + " 設定保存完了\r\n";
                    this.textBox_status.Text = curtxt + this.textBox_status.Text;
                })));

                // id, parameter書き込み、保存完了で完了フラグをtrueに
                ModuleIdWriteComplete = true;
                // Returning from inside try still runs the finally below, so the baud rate is
                // reset even on success.
                return;
            }
            catch (Exception ex)
            {
                // Exceptions such as a serial timeout are only logged. e.Cancel is not set and
                // ModuleIdWriteComplete stays false, so RunWorkerCompleted logs an incomplete
                // write and re-enables the controls.
                Log.FatalErrorMessage(ex);
            }
            finally
            {
                // 通信速度をデフォルトに戻しておく。
                // このままのBpsを保持しておくと次モジュールとの通信が正しく行われなくなる
                if ((TargetPort != null) && (this.TargetPort.BaudRate!=115200) )
                {
                    // A parameter write can switch the port to the module's new baud rate, for
                    // example 9600. Putting it back to 115200 here lets the next module, which is
                    // expected at 115200, be reached.
                    TargetPort.BaudRate = 115200;
                }
            }
        }

        /// <summary>
        /// BackGroundWriterWorker Process Changedイベント発生時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// BackGroundWriterWorker 処理完了イベント発生時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted runs on the UI thread and decides between three outcomes:
            // interrupted, finished with an error, or completed and ready to advance.
            try
            {
                // Cancelled is true both for a user stop and for a failed step that set e.Cancel
                // in DoWork.
                if (e.Cancelled == true)
                {
                    // currentOwnId still holds the ID that was being written, so the status names
                    // the module that did not finish.
                    string curtxt = "ID:" + currentOwnId + " 書き込み中断\r\n";
                    this.textBox_status.Text = curtxt + this.textBox_status.Text;

                    // The cursor is reset here and again in finally; the stop button set it to the
                    // wait cursor.
                    this.Cursor = Cursors.Default;
                    Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断により終了"));
                    // restartMode true keeps the interrupted range resumable through the restart
                    // button.
                    restartMode = true;
                    // Controls come back only after the worker has really stopped.
                    EnableUserOperation();
                }
                else
                {
                    // ToolErrorFlag comes from OutputDataReceived. It is cleared at the start of
                    // each DoWork and each flash, so it can only describe this pass.
                    if (ToolErrorFlag)
                    {
                        //ファームウェア書き込みにおいて別プロセスの書き込みツールからエラーが返却された場合、ToolErrorFlag trueとなる。メッセージ出して終了
                        Log.Write(Log.LogLevel.ERROR, string.Format("バックグラウンド書き込み：ファームウェア書き込みツールエラーによる終了"));

                        // The dialog reminds the user to short BOOT0 to VCC before retrying, since
                        // the tool gave no answer.
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "ファームウェア書き込みエラー";
                            msg.MessageText = "モジュールからの応答がありませんでした。\r\n処理を中断します。\r\n" +
                                              "モジュールの3番ピン(BOOT0)がVCCとショートしてくていることを確認してください。\r\n" +
                                              "(ES920LR3EBをご使用の場合は、CN4の3番ピンと5番ピンをショートしていることを確認してください。)";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                        // restartMode and EnableUserOperation run here and again in the incomplete
                        // branch below, because ModuleIdWriteComplete is false after a tool error.
                        restartMode = true;
                        EnableUserOperation();
                    }

                    // 書き込み 完了フラグが立っていなければ書き込みが完了しなかったとして扱う
                    if (ModuleIdWriteComplete)
                    {
                        // Only a full pass reaches here. That advances the ID, updates progress
                        // and either finishes the run or starts waiting for the next module.
                        UpdateContinusInfoDiaplay();
                    }
                    else
                    {
                        // Covers a flash without a success line and exceptions caught inside
                        // DoWork.
                        Log.Write(Log.LogLevel.ERROR, string.Format("バックグラウンド書き込み：書き込み未完了"));

                        // The ID is not advanced, so the restart button writes the same ID again.
                        restartMode = true;
                        EnableUserOperation();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions here are reported with this form as owner.
                Log.FatalErrorMessage(this, ex);
            }
            finally
            {
                // Runs on every outcome, so the wait cursor set by the stop button never stays.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ES920LR3 ファームウェアアップデート実行
        /// </summary>
        /// <remarks>
        /// 　事前に設定されている前提条件
        /// 1. STM32_Programmer_CLI.exe の場所指定済み
        /// 2. 書き込み対象Hexファイルが指定済み
        /// </remarks>
        private void ExecuteFirmwareUpdate()
        {
            // The flash runs on the worker thread and blocks until the external tool exits.
            Process proc = null;
            try
            {
                // 開始時初期化
                firmwareUpdateComp = false;
                // Both outcome flags are cleared before the tool starts, so only this run's output
                // can set them.
                ToolErrorFlag = false;

                // 外部プログラムキック
                ProcessStartInfo psInfo = new ProcessStartInfo();

                // Specifies whether to use the operating system shell to start the process.
                psInfo.UseShellExecute = false;

                // Specifies whether the output of an application is written to the Process.StandardOutput stream.
                psInfo.RedirectStandardOutput = true;

                // Output lines arrive on a separate thread, so OutputDataReceived only sets flags
                // and queues UI updates with BeginInvoke.
                proc = new Process();
                // 外部からの出力を受け付けるイベントハンドラ
                proc.OutputDataReceived += OutputDataReceived;
                
                // 実行コマンド(書き込みツール)
                psInfo.FileName = textBox_toolPath.Text;

                // Gets or sets a value indicating whether a process should redirect its input.
                psInfo.RedirectStandardInput = false;

                // コンソールウィンドウ開かない
                psInfo.CreateNoWindow = true;

                // 使用中の場合はCloseする
                if (TargetPort.IsOpen)
                {
                    // The COM port is released so the external tool can open it; DoWork reopens it
                    // after the flash.
                    TargetPort.Close();
                }

                // The path is quoted so a folder name with spaces stays a single argument.
                string firmwarePath = "\"" + textBox_firmwarePath.Text + "\"";
                // 実行コマンド引数
                string commonArg = "-c port=" + TargetPort.PortName + " br=115200 P=EVEN -d " + firmwarePath + " -v";
                // Example: port COM3 and image C:\fw\a.hex give -c port=COM3 br=115200 P=EVEN -d
                // "C:\fw\a.hex" -v. The tool's reply lines are matched by prefix in
                // OutputDataReceived.
                psInfo.Arguments = commonArg;

                // プロセス起動
                proc.StartInfo = psInfo;
                // Start throws if the tool path is wrong; the catch below logs it and closes the
                // form.
                proc.Start();

                // 非同期で外部実行ファイルの出力を受け取る
                proc.BeginOutputReadLine();

                // プロセス終了待ち
                proc.WaitForExit();

                // The parameterless WaitForExit above also waits for redirected output to drain,
                // so every line has passed through OutputDataReceived and firmwareUpdateComp is
                // final when DoWork reads it.
                proc.Close();

                Console.ReadLine();

            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
                this.Close();
            }
        }

        /// <summary>
        /// IDリセットボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_resetId_Click(object sender, EventArgs e)
        {
            // Clears the whole resumable state: ID boxes, saved IDs, progress and status.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("IDリセットボタンクリック"));
                // Any result other than Cancel, including closing the dialog some other way, goes
                // on to the reset.
                DialogResult dr = DialogResult.OK;

                using (CustomOperationMessageTwoButtonsForm msg = new CustomOperationMessageTwoButtonsForm())
                {
                    msg.Title = "IDリセット";
                    msg.MessageIcon = SystemIcons.Question;
                    msg.MessageText = "IDをリセットしますか？";
                    msg.ButtonFirstText = "OK";
                    msg.ButtonSecondText = "キャンセル";
                    dr = msg.ShowDialog(this);
                }

                // Only an explicit Cancel stops the reset.
                if (dr == DialogResult.Cancel)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("IDリセット確認ダイアログ：キャンセル"));
                    return;
                }
                else
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("IDリセット確認ダイアログ：OK"));
                }

                // Both bases are cleared together so the hex and decimal views stay in step.
                this.idTextBox_startId.Clear();
                this.idTextBox_endId.Clear();
                this.decimalIdTextBox_startId.Clear();
                this.decimalIdTextBox_endId.Clear();
                // The IDs are blanked so FormClosing stores empty strings and the next launch
                // starts fresh.
                lastWrittenOwnId = "";
                endOwnId = "";
                firstStartOwnId = "";

                // The settings are changed in memory only; they reach storage when FormClosing
                // calls Save.
                Properties.Settings.Default.ES920LR3CurrentOwnId = lastWrittenOwnId;
                Properties.Settings.Default.ES920LR3EndOwnId = endOwnId;
                Properties.Settings.Default.ES920LR3FirstStartOwnId = firstStartOwnId;

                // The last-written label is hidden to match the cleared last ID.
                this.label_lastWriteId.Visible = false;
                // The bar goes back to zero because no range is in progress any more.
                this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                // The status history of the earlier run is discarded as well.
                this.textBox_status.Clear();

                // The boxes become editable again, undoing the lock applied when writing started.
                this.decimalIdTextBox_startId.ReadOnly = false;
                this.decimalIdTextBox_endId.ReadOnly = false;
                this.idTextBox_startId.ReadOnly = false;
                this.idTextBox_endId.ReadOnly = false;
                // restartMode false makes the screen behave like a first run.
                restartMode = false;
                // EnableUserOperation runs after the state is cleared, so the controls see the
                // fresh session.
                EnableUserOperation();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// COMボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_comCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a selected port there is nothing to test, and the else branch asks the
                // user to pick one.
                if (TargetPort != null)
                {
                    // When ComPortListener.IsConnected reports false, the port object is thrown
                    // away so a stale device cannot be used.
                    if (!ComPortListener.IsConnected(TargetPort.PortName))
                    {
                        // Close, Dispose and null together force the user to reselect a port
                        // before starting.
                        TargetPort.Close();
                        TargetPort.Dispose();
                        TargetPort = null;

                        Log.Write(Log.LogLevel.ERROR, string.Format("COMテスト：選択されたCOMが見つかりませんでした"));
                        // 選択されているCOMがみつからなければ処理中断（警告ダイアログ）
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "COMテストエラー";
                            msg.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                        // The check ends after the dialog; nothing is sent to the port.
                        return;
                    }

                    // 選択されているCOMが見つかれば ポートを開ける。エンターのみ送信
                    if (!TargetPort.IsOpen)
                    {
                        // The port is opened on demand, since Load and PortScan leave it closed.
                        TargetPort.Open();
                    }
                    // Only a line ending is sent, and no reply is read, so this proves the port
                    // opens and accepts a write, not that a module answers.
                    TargetPort.WriteLine("");
                }
                else
                {
                    // This branch runs when no port was ever picked or the last one was dropped.
                    Log.Write(Log.LogLevel.ERROR, string.Format("COMテスト：COM未選択"));
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Error;
                        msg.Title = "COMテストエラー";
                        msg.MessageText = "COMを選択してください。";
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions such as a failing Open are logged and shown with this form as owner.
                Log.FatalErrorMessage(this, ex);
                
            }
        }


        /// <summary>
        /// ファイル指定ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_openFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("書き込みファイル選択ボタンクリック"));
                // The dialog opens in the folder of the current firmware path, or at the system
                // default when the box is empty.
                OpenFileDialog openFileDialog = new OpenFileDialog();

                // 現在指定中の値があれば初期ディレクトリ更新
                if (!string.IsNullOrEmpty(this.textBox_firmwarePath.Text))
                {
                    // For the default folder path set in Load, GetDirectoryName gives its parent
                    // folder.
                    openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(textBox_firmwarePath.Text);
                }
                else
                {
                    // An empty InitialDirectory leaves the starting folder to the dialog.
                    openFileDialog.InitialDirectory = "";
                }
                // Only files shown as .hex can be picked, but CheckBinaryFile still checks the
                // extension itself.
                openFileDialog.Filter = "hexファイル(*.hex) | *.hex";
                // RestoreDirectory puts the process's current directory back after the dialog,
                // which keeps relative paths such as the Load default working.
                openFileDialog.RestoreDirectory = true;

                // ファーム書き込みフラグ初期化
                RequestWriteFirmware = false;

                // RequestWriteFirmware was just cleared; executeWrite sets it again when a run
                // starts.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // CheckBinaryFile writes the path into the text box only when the file exists
                    // and ends in ".hex".
                    CheckBinaryFile(openFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// 書き込みツール選択ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("書き込みツール選択ボタンクリック"));
                // Same pattern as the firmware picker, but for the programmer executable.
                OpenFileDialog openPathDialog = new OpenFileDialog();

                // 現在指定中の値があれば初期ディレクトリ更新
                if (!string.IsNullOrEmpty(this.textBox_toolPath.Text))
                {
                    // The dialog starts in the tool's current folder when a path is set.
                    openPathDialog.InitialDirectory = System.IO.Path.GetDirectoryName(textBox_toolPath.Text);
                }
                else
                {
                    openPathDialog.InitialDirectory = "";
                }
                // The filter limits the dialog to .exe files.
                openPathDialog.Filter = "exeファイル(*.exe) | *.exe";
                // The process's current directory is restored after the dialog closes.
                openPathDialog.RestoreDirectory = true;

                // Choosing a file does not start anything; it only updates the tool path.
                if (openPathDialog.ShowDialog() == DialogResult.OK)
                {
                    // CheckToolFile accepts only a file whose name is exactly the expected
                    // executable name, compared case-sensitively.
                    CheckToolFile(openPathDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// パラメータ指定ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_openParamFile_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("パラメータファイル選択ボタンクリック"));
                // Unlike the other pickers, this dialog gets no starting folder from the current
                // parameter path.
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // Only CSV files are offered, matching what ImportCsv reads.
                openFileDialog.Filter = "csv file (*.csv)|*.csv";
                // The current directory is restored after the dialog closes.
                openFileDialog.RestoreDirectory = true;

                // Nothing changes unless the user confirms a file.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Only the file name, not the full path, is written to the log.
                        Log.Write(Log.LogLevel.INFO, string.Format("ファイル名:{0}", System.IO.Path.GetFileName(openFileDialog.FileName)));
                        // The path is shown only after ImportCsv succeeds, so the text box never
                        // names a file whose parameters were not loaded.
                        ModuleParameters = Es920lr3Param.ImportCsv(openFileDialog.FileName);
                        this.textBox_parameterPath.Text = openFileDialog.FileName;
                    }
                    catch (Exception ex)
                    {
                        // A failed import clears the path but leaves any previously loaded
                        // ModuleParameters in place.
                        Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ読み出しエラー"));
                        // Clearing the path means executeWrite reports that no parameter file is
                        // selected.
                        this.textBox_parameterPath.Text = "";

                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "パラメータ読出しエラー";
                            msg.MessageText = ex.Message;
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// パラメータ編集ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_paramSetting_Click(object sender, EventArgs e)
        {
            // The checks below come before the editor is opened and are outside any try, so they
            // only read the text box and the file system.
            Log.Write(Log.LogLevel.INFO, string.Format("パラメータファイル編集ボタンクリック"));
            // The log records the file name that is about to be edited.
            Log.Write(Log.LogLevel.INFO, string.Format("編集パラメータファイル:{0}", System.IO.Path.GetFileName(textBox_parameterPath.Text)));
            // 編集パラメータファイルパスが指定されていなければ編集はできない（警告ダイアログ）
            if (string.IsNullOrEmpty(this.textBox_parameterPath.Text))
            {
                // An empty path cannot be edited, so the handler stops after the dialog.
                Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルが指定されていません。"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "パラメータファイル指定エラー";
                    msg.MessageText = "編集するパラメータファイルを選択してください。";
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                return;
            }

            // パラメータファイル存在チェック
            if (!File.Exists(this.textBox_parameterPath.Text))
            {
                // A path to a file that no longer exists is rejected the same way.
                Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルがみつかりません。"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "パラメータファイル指定エラー";
                    msg.MessageText = "パラメータファイルが見つかりませんでした。";
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                return;
            }

            // 念のため、最新の情報をファイルから読み出し
            try
            {
                // The file is read again just before editing, so ModuleParameters matches what is
                // on disk at this moment.
                ModuleParameters = Es920lr3Param.ImportCsv(this.textBox_parameterPath.Text);
            }
            catch (Exception ex)
            {
                // A file that no longer parses stops the edit before the editor opens.
                Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイル読み出しエラー"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "パラメータファイルエラー";
                    msg.MessageText = ex.Message;
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                return;
            }

            // パラメータファイル編集画面起動
            try
            {
                // The kind is set before the editor opens, so ParameterFileOpenKind reads "Edit"
                // while that dialog is up.
                paramFileOpenKind = "Edit";
                // The editor is created fresh on each click.
                ES920LR3FirmSetting fs = new ES920LR3FirmSetting();

                // ShowDialog blocks until the editor closes.
                fs.ShowDialog(this);
                // An empty ModuleParameterFilePath means nothing was applied, and the current path
                // and parameters stay as they were.
                if (!string.IsNullOrEmpty(fs.ModuleParameterFilePath))
                {
                    // 最後にOKしたファームウェア設定画面で指定されているファイルパスを取得
                    if (!File.Exists(fs.ModuleParameterFilePath))
                    {
                        Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルがみつかりません。"));
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "パラメータファイルエラー";
                            msg.MessageText = "パラメータファイルが見つかりませんでした。";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                        // パスをクリアして処理中断
                        this.textBox_parameterPath.Text = "";
                    }
                    else
                    {
                        // そのパスを表示し直し、パラメータを読み直す
                        try
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("編集後適用パラメータファイル:{0}", System.IO.Path.GetFileName(fs.ModuleParameterFilePath)));
                            // The edited or newly saved file is read again, and the text box is
                            // updated only after ImportCsv succeeds.
                            ModuleParameters = Es920lr3Param.ImportCsv(fs.ModuleParameterFilePath);
                            this.textBox_parameterPath.Text = fs.ModuleParameterFilePath;
                        }
                        catch (Exception ex)
                        {
                            // パラメータ読み出しエラー時の処理
                            this.textBox_parameterPath.Text = "";
                            using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                            {
                                msg.MessageIcon = SystemIcons.Error;
                                msg.Title = "パラメータファイル読み出しエラー";
                                msg.MessageText = ex.Message;
                                msg.ButtonText = "OK";
                                msg.ShowDialog(this);
                            }

                        }
                    }
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here explicitly.
                fs.Dispose();
            }
            catch (Exception ex)
            {
                // Exceptions from the editor are logged and shown.
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// パラメータ新規作成ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_newParamSetting_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("パラメータファイル新規作成ボタンクリック"));
                // "New" lets the editor tell creation apart from the edit button's "Edit".
                paramFileOpenKind = "New";
                ES920LR3FirmSetting fs = new ES920LR3FirmSetting();
                // The same modal editor as the edit button, but with no file required beforehand.
                fs.ShowDialog(this);
                // The editor's result path is applied only when it is non-empty.
                if (!string.IsNullOrEmpty(fs.ModuleParameterFilePath))
                {
                    // 最後にOKしたファームウェア設定画面で指定されているファイルパスを取得
                    if (!File.Exists(fs.ModuleParameterFilePath))
                    {
                        // The file named by the editor does not exist, so nothing is loaded.
                        Log.Write(Log.LogLevel.ERROR, string.Format("新規作成パラメータファイルが見つかりませんでした。"));
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "パラメータファイル指定エラー";
                            msg.MessageText = "パラメータファイルが見つかりませんでした。";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                        // パスをクリアして処理中断
                        this.textBox_parameterPath.Text = "";
                    }
                    else
                    {
                        // そのパスを表示し直し、パラメータを読み直す
                        try
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("新規作成パラメータファイル適用 ファイル：{0}", System.IO.Path.GetFileName(fs.ModuleParameterFilePath)));
                            // The text box changes only after the new file parses successfully.
                            ModuleParameters = Es920lr3Param.ImportCsv(fs.ModuleParameterFilePath);
                            this.textBox_parameterPath.Text = fs.ModuleParameterFilePath;
                        }
                        catch (Exception ex)
                        {
                            // A parse failure leaves the path empty.
                            this.textBox_parameterPath.Text = "";
                            Log.Write(Log.LogLevel.ERROR, string.Format("新規作成パラメータファイルからのパラメータ読み出しに失敗しました。"));
                            using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                            {
                                msg.MessageIcon = SystemIcons.Error;
                                msg.Title = "パラメータ読出しエラー";
                                msg.MessageText = ex.Message;
                                msg.ButtonText = "OK";
                                msg.ShowDialog(this);
                            }

                        }
                    }
                }
                // Explicit Dispose for the same reason as in the edit handler.
                fs.Dispose();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// ProgressBarの値を更新する
        /// </summary>
        /// <param name="first_start_ownId"></param>
        /// <param name="current_ownId"></param>
        /// <param name="end_ownId"></param>
        private void UpdateProgressBarValue(string first_start_ownId, string current_ownId, string end_ownId)
        {
            try
            {
                // All three IDs are parsed as hex; for example "0013" is 19.
                int startConv = Convert.ToInt32(first_start_ownId, 16);
                // The current ID passed in is the last written one, so a value equal to the end
                // gives 100.
                int currentConv = Convert.ToInt32(current_ownId, 16);
                int endConv = Convert.ToInt32(end_ownId, 16);

                // When the range is a single ID, the formula would read 100 and this branch sets
                // zero instead; UpdateContinusInfoDiaplay handles that case itself.
                if (endConv != startConv)
                {
                    // Example: start 0x0010, current 0x0014, end 0x0019 gives (4 + 1) * 100 / (9 +
                    // 1) = 50. Integer division rounds down, and the last ID gives exactly 100.
                    this.progressBar_continusWriting.Value = (currentConv - startConv + 1) * 100 / (endConv - startConv + 1);
                }
                else
                {
                    // The value is set to PROGRESS_BAR_ZERO for the single-ID case.
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }
            }
            catch (Exception ex)
            {
                // Non-hex text, or a value the progress bar rejects as out of range, is logged and
                // not rethrown, so the bar keeps its old value.
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// 連続書き込み開始前の前提条件チェック
        /// </summary>
        /// <returns>チェック結果</returns>
        private Boolean PrecheckContinusStart()
        {
            // Checks run in order: a port is selected, the device is present, and no pass is
            // already running. The first failure shows its dialog and returns false.
            if (TargetPort == null)
            {
                Log.Write(Log.LogLevel.ERROR, string.Format("COMが選択されていません。"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "COM設定エラー";
                    msg.MessageText = "COMが選択されていません。";
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                // false tells the caller not to start.
                return false;
            }
            // ComPortListener.IsConnected decides whether the selected port name is present.
            if (!ComPortListener.IsConnected(TargetPort.PortName))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format("モジュールが接続されていません。"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "モジュール接続エラー";
                    msg.MessageText = "モジュールが接続されていません。";
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                // false tells the caller not to start.
                return false;
            }

            // This stops a second RunWorkerAsync, which would throw while the worker is busy.
            if (this.backgroundWriterWorker.IsBusy)
            {
                Log.Write(Log.LogLevel.ERROR, string.Format("書き込み処理実行中です。"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "二重起動";
                    msg.MessageText = "書き込み処理実行中です。";
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                // false tells the caller not to start.
                return false;
            }

            // true means all three checks passed.
            return true;
        }

        /// <summary>
        /// モジュール設定・ファーム書き込みを選択して、モジュール設定書き込みの直前までの共通処理
        /// 設定書き換えとファーム書き換えの判定および、ファーム書き換えの確認ダイアログまでを
        /// ここ（共通化部分）で実施し、設定書き込みはスレッドに任せる
        /// </summary>
        private void executeWrite()
        {
            // Both flags are worked out again on every start or restart. waitNextModule calls
            // ExecuteBackGroundWriter directly, so every later module in the run reuses these
            // values.
            RequestWriteFirmware = false;
            // Each flag becomes true only after its own checks pass below.
            RequestWriteParameter = false;

            // A firmware write is part of the "ID + firmware" and "all" options.
            if (this.radioButton_writeFwPlus.Checked || this.radioButton_writeAll.Checked)
            {
                // ファームウェアファイル存在確認
                CheckBinaryFile(this.textBox_firmwarePath.Text);

                // 書き込みツール存在確認
                CheckToolFile(this.textBox_toolPath.Text);

                // ファーム書き込みおよび全体書き込みであれば前提条件チェック
                if ((!IsBinaryFile) || (!IsToolFile))
                {
                    // 確認エラー時点で終了
                    return;
                }

                // Starts as OK so only an explicit Cancel below aborts.
                DialogResult dr = DialogResult.OK;
                using (CustomOperationMessageTwoButtonsForm msg = new CustomOperationMessageTwoButtonsForm())
                {
                    msg.Title = "ファームウェア書き込み開始";
                    msg.MessageIcon = SystemIcons.Exclamation;
                    // The user has to short BOOT0 to VCC and reset the module before the tool can
                    // flash it.
                    msg.MessageText = "ファームの書き込みを開始します。\r\n" +
                                      "以下の手順を実施してください。\r\n" +
                                      "1.モジュールの3番ピン(BOOT0)をVCCとショートしてください。\r\n" +
                                      "  (ES920LR3EBをご使用の場合は、CN4の3番ピンと5番ピンをショート)\r\n" +
                                      "2.モジュールをリセットしてください。\r\n" +
                                      "3.[OK]を押下すると書き込みを開始します。";
                    msg.ButtonFirstText = "OK";
                    msg.ButtonSecondText = "キャンセル";
                    dr = msg.ShowDialog(this);
                }

                // Cancel returns with both flags false and the ID boxes still editable.
                if (dr == DialogResult.Cancel)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("ファーム書き込み開始ダイアログ：キャンセル"));
                    return;
                }
                else
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("ファーム書き込み開始ダイアログ：OK"));
                }

                //ファームウェア書き込み要求あり
                RequestWriteFirmware = true;
            }

            // パラメータ書き込み対応であればパラメータに関する前提条件チェック
            if (this.radioButton_writeParam.Checked || this.radioButton_writeAll.Checked)
            {
                // パラメータファイル指定チェック
                if (!string.IsNullOrEmpty(textBox_parameterPath.Text))
                {
                    // A parameter write is part of the "ID + parameters" and "all" options. The
                    // file's existence is checked before it is parsed.
                    if (!File.Exists(textBox_parameterPath.Text))
                    {
                        Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルがみつかりませんでした。"));
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "パラメータファイル指定エラー";
                            msg.MessageText = "パラメータファイルが見つかりませんでした。";
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                        // A missing file stops the start, even if firmware was already confirmed
                        // above.
                        return;
                    }

                    try
                    {
                        // The CSV is read fresh for each start, so edits made outside this screen
                        // are picked up.
                        ModuleParameters = Es920lr3Param.ImportCsv(textBox_parameterPath.Text);
                    }
                    catch (Exception ex)
                    {
                        // The file name is logged along with the failure.
                        Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルの読み出しに失敗しました。ファイル:{0}", System.IO.Path.GetFileName(textBox_parameterPath.Text)));
                        // Clearing the path keeps the text box and ModuleParameters consistent.
                        this.textBox_parameterPath.Text = "";
                        using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                        {
                            msg.MessageIcon = SystemIcons.Error;
                            msg.Title = "パラメータ読出しエラー";
                            msg.MessageText = ex.Message;
                            msg.ButtonText = "OK";
                            msg.ShowDialog(this);
                        }
                        return;
                    }

                    // If ImportCsv returns null without throwing, RequestWriteParameter stays
                    // false and DoWork takes the ID-only branch.
                    if (ModuleParameters != null)
                    {
                        //パラメータ書き込み要求あり
                        RequestWriteParameter = true;
                    }
                }
                else
                {
                    // Parameters were requested but no file is chosen, so the start is refused.
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルが選択されていません"));
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Error;
                        msg.Title = "パラメータファイル指定エラー";
                        msg.MessageText = "パラメータファイルが選択されていません。";
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }
                    return;
                }
            }

            // 書き込み内容をログに表示
            if (this.radioButton_writeIdOnly.Checked)
            {
                // Logs which of the four write options this run uses.
                Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：IDのみ書き込み"));
            }
            else if (this.radioButton_writeFwPlus.Checked)
            {
                // Logs the "ID + firmware" option.
                Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：ID＋ファームウェア書き込み"));
            }
            else if (this.radioButton_writeParam.Checked)
            {
                // Logs the "ID + parameters" option.
                Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：ID＋パラメータ書き込み"));
            }
            else // writeAll
            {
                // Logs the "all" option.
                Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：ID＋ファーム＋パラメータ書き込み"));
            }

            // 開始後はリセットのみ可能（開始、終了IDの変更不可）
            this.decimalIdTextBox_startId.ReadOnly = true;
            // The range is locked once writing begins; only the reset button unlocks it.
            this.decimalIdTextBox_endId.ReadOnly = true;
            // The hex boxes are locked too, since they are what start and restart read.
            this.idTextBox_startId.ReadOnly = true;
            // All four ID boxes share the same read-only state.
            this.idTextBox_endId.ReadOnly = true;

            // The first pass starts; later passes are started by waitNextModule.
            ExecuteBackGroundWriter();
        }

        /// <summary>
        /// ID連続書き込み 開始ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_continusStart(object sender, EventArgs e)
        {
            // Start always begins at whatever the start box holds. In resume mode Load put the ID
            // after the last success there.
            Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始ボタンクリック"));
            
            // 書き込み対象が設定されているか
            if (!PrecheckContinusStart())
            {
                // Nothing is read from the ID boxes until the port checks pass.
                return;
            }

            try
            {

                // The status history is cleared for the new run.
                textBox_status.ResetText();

                // 開始IDを取得
                currentOwnId = this.idTextBox_startId.Text;

                // 連続書き込み終了IDを取得
                endOwnId = this.idTextBox_endId.Text;

                // Both hex boxes must be filled in; the decimal boxes are only mirrors of them.
                if (string.IsNullOrEmpty(currentOwnId) || string.IsNullOrEmpty(endOwnId))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("書き込み未指定エラー"));
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Error;
                        msg.Title = "書き込みIDエラー";
                        msg.MessageText = "書き込みIDを設定してください。";
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }
                    return;
                }

                // 16進数のIDを数値に変換して開始IDと終了IDを比較
                decimal startOwnId = Convert.ToInt32(currentOwnId, 16);
                // decimalEndId is an int despite its name. Convert.ToInt32 with base 16 turns
                // "00FF" into 255, and non-hex text throws a FormatException that the catch below
                // logs.
                decimalEndId = Convert.ToInt32(endOwnId, 16);
                // Example: start "0010" (16) after end "000F" (15) is rejected. Equal values are
                // allowed and write a single module.
                if (startOwnId > decimalEndId)
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("ID指定エラー 開始ID{0}:終了ID{1}", currentOwnId, endOwnId));
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Error;
                        msg.Title = "書き込みIDエラー";
                        msg.MessageText = "書き込みIDは、終了値が開始値以上になるように設定してください。";
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }
                    return;
                }

                // 初回書き込み開始時は、初回書き込みIDを更新
                if (string.IsNullOrEmpty(firstStartOwnId)) { firstStartOwnId = currentOwnId; }

                // 初回書き込みIDから開始する場合はプログレスバーをリセット
                if (currentOwnId.Equals(firstStartOwnId))
                {
                    // The bar is reset only when this run begins at the remembered first ID. A
                    // start anywhere else keeps the earlier progress.
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }

                // 設定書込み or ファーム書き込み の選択有無を判断して、開始指示
                executeWrite();
            }
            catch (Exception ex)
            {
                // Exceptions, including hex parse errors, are logged and shown with this form as
                // owner.
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// 連続ID書き込み 再開有無確認ダイアログ 表示
        /// </summary>
        /// <returns>連続ID書き込み再開有無確認ダイアログ結果</returns>
        private DialogResult showRestartDialog()
        {
            // Starts as Cancel. The caller treats Cancel as abort, No as "start from the start
            // box", and any other result as "resume from currentOwnId".
            DialogResult dr = DialogResult.Cancel;
            using (CustomOperationMessageThreeButtonsForm msg = new CustomOperationMessageThreeButtonsForm())
            {
                msg.MessageIcon = SystemIcons.Exclamation;
                msg.Title = "書き込み再開";
                // currentOwnId here is the next ID to write, because RunWorkerCompleted advanced
                // it after the last success, or it is the ID that failed.
                msg.MessageText = "再開しますか？\r\n「はい」の場合は、" + currentOwnId + "(16進)から書き込みを開始します。\r\n" + "「いいえ」の場合は、開始IDから開始します。";
                msg.ButtonFirstText = "はい";
                msg.ButtonSecondText = "いいえ";
                msg.ButtonThirdText = "キャンセル";
                dr = msg.ShowDialog(this);
            }
            return dr;
        }

        /// <summary>
        /// ID連続書き込み 再開ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_restart_Click(object sender, EventArgs e)
        {
            // Restart runs the same prechecks as Start, then chooses where to begin.
            Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：再開ボタン押下"));
            
            try
            {
                // 書き込み対象が設定されているか
                if (!PrecheckContinusStart())
                {
                    // Nothing is read from the ID boxes until the port checks pass.
                    return;
                }

                // currentOwnId is non-empty after Load resumes a saved run or after any start in
                // this session, so only then is there a point to resume from.
                if (!string.IsNullOrEmpty(currentOwnId))
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：再開確認"));

                    // 前回の中断点から再開するか確認する
                    DialogResult result = showRestartDialog();
                    if (result == DialogResult.Cancel)
                    {
                        // Cancel leaves the IDs and the progress untouched.
                        Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：再開をキャンセル"));
                        return;
                    }
                    else if (result == DialogResult.No)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：開始IDから再開"));
                        // Choosing "from the start ID" clears the progress and status and then
                        // reads both boxes again.
                        this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                        this.textBox_status.ResetText();

                        // 開始IDから書き込む
                        currentOwnId = this.idTextBox_startId.Text;

                        // ユーザ操作された終了IDで終了IDを更新
                        endOwnId = this.idTextBox_endId.Text;
                        // The end ID is read again from its box so the run stops at whatever the
                        // box holds now.
                        decimalEndId = Convert.ToInt32(endOwnId, 16);
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み開始：前回からの再開"));
                        // ユーザ操作された終了IDで終了IDを更新
                        endOwnId = this.idTextBox_endId.Text;
                        // On resume only the end is read again; currentOwnId keeps the next ID to
                        // write.
                        decimalEndId = Convert.ToInt32(endOwnId, 16);
                    }
                }
                else
                {
                    // With no point to resume from, restart behaves like start.
                    this.textBox_status.ResetText();

                    // 開始IDから書き込む
                    currentOwnId = this.idTextBox_startId.Text;

                    // ユーザ操作された終了IDで終了IDを更新
                    endOwnId = this.idTextBox_endId.Text;
                    // A non-hex end value throws here and is logged by the catch below.
                    decimalEndId = Convert.ToInt32(endOwnId, 16);
                }
                

                // まだ書き込みを一度も開始していない場合
                if (string.IsNullOrEmpty(firstStartOwnId))
                {
                    // 今回再開ボタンの時点の開始IDを書き込み開始IDとする
                    firstStartOwnId = currentOwnId;
                }

                // 書き込み開始IDと初回書き込み開始IDが一致したら、プログレスバーリセット
                if (currentOwnId.Equals(firstStartOwnId))
                {
                    // The bar is reset only when the run starts again from its first ID.
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }

                // 設定書込み or ファーム書き込み の選択有無を判断して、開始指示
                executeWrite();
            }
            catch (Exception ex)
            {
                // Exceptions here are logged without an owner form.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// ID連続書き込み 中断ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_continusStop_Click(object sender, EventArgs e)
        {
            try
            {

                Log.Write(Log.LogLevel.INFO, string.Format("ID連続書き込み中断ボタンクリック"));
                // CancelAsync only sets CancellationPending; DoWork sees it at its next check
                // point.
                if (backgroundWriterWorker.IsBusy == true)
                {
                    // The external programmer is killed as well, because WaitForExit would
                    // otherwise keep the worker blocked until the flash ends.
                    backgroundWriterWorker.CancelAsync();

                    // 書き込みツールが動いていれば終了させる
                    Process[] processes = System.Diagnostics.Process.GetProcessesByName(exeFileName.Split('.')[0]);
                    // The process name is the executable name up to the first dot. Only the first
                    // matching process is killed.
                    if (processes.Length != 0) {
                        processes[0].Kill();
                    }
                }
                // The wait cursor stays until RunWorkerCompleted resets it.
                this.Cursor = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                // Exceptions, for example from Kill, are logged and shown.
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// 各種パラメータ設定書き込み後の保存処理（ターミナルコマンド）
        /// </summary>
        private void WriteSaveForTerminal(string nextOperation)
        {
            // Operation(Terminal)の場合は保存前に次回起動状態をOperationに変更する
            if (nextOperation.Equals("OperationTerminal"))
            {
                // Only Operation(Terminal) switches the start-up mode here, using item 2 of the
                // operation menu, before saving.
                TargetPort.WriteLine("operation");
                TargetPort.ReadTo("  select number > ");
                TargetPort.WriteLine("2");
                TargetPort.ReadTo("  Operation is selected.");
                // After the change the module shows the short " > " prompt, which has to be read
                // before "save" is sent.
                TargetPort.ReadTo(" > ");
            }
            
            // The save command works the same for Terminal and OperationTerminal.
            TargetPort.WriteLine("save");
            
            // 保存完了の「Done」までの待機時間は大きめにとる
            int timeout = TargetPort.ReadTimeout;
            // The timeout is raised to 2500 ms for the save reply only, and the saved value is put
            // back right after.
            TargetPort.ReadTimeout = 2500;
            // The text that must arrive before the save counts as done.
            TargetPort.ReadTo("save parameter ... Done");
            TargetPort.ReadTimeout = timeout;
        }

        /// <summary>
        /// 各種パラメータ設定書き込み後の保存処理（サービスコマンド）
        /// </summary>
        private void WriteSaveForProcessor()
        {
            // 次回起動状態をOperationに変更
            TargetPort.WriteLine("operation 2");
            // Processor mode always sets the start-up mode to Operation before saving.
            TargetPort.ReadTo("OK");

            // The save command is sent as a single service command.
            TargetPort.WriteLine("save");

            // 保存完了のOKまでの待機時間は大きめにとる
            int timeout = TargetPort.ReadTimeout;
            // The same 2500 ms window as the terminal save, put back afterwards.
            TargetPort.ReadTimeout = 2500;
            // "OK" is the only reply this save waits for.
            TargetPort.ReadTo("OK");
            TargetPort.ReadTimeout = timeout;
        }
        /// <summary>
        /// 書き込みステータス更新
        /// </summary>
        private void UpdateContinusInfoDiaplay()
        {
            // Runs on the UI thread from RunWorkerCompleted, and only after a full successful
            // pass.
            try
            {
                // 現在のモジュールIDが完了したことを表示用テキストに反映
                string curtxt = "ID:" + currentOwnId + " 書き込み完了\r\n";
                // The completion line for this ID goes at the top of the status box.
                this.textBox_status.Text = curtxt + this.textBox_status.Text;

                // プログレスバー更新
                int currentOwnIdNum = Convert.ToInt32(currentOwnId, 16);
                // firstStartOwnId is parsed as hex, like the current ID.
                int firstStartOwnIdNum = Convert.ToInt32(firstStartOwnId, 16);

                // With a one-ID range, UpdateProgressBarValue would set zero for equal start and
                // end, so 100 is set directly instead.
                if (decimalEndId != firstStartOwnIdNum)
                {
                    // Progress counts the ID just written as done.
                    UpdateProgressBarValue(firstStartOwnId, currentOwnId, endOwnId);
                }
                else
                {
                    // A single-ID range is finished as soon as its only ID is written.
                    this.progressBar_continusWriting.Value = 100;
                }

                // 最後に書き込みが成功したIDを記録
                lastWrittenOwnId = currentOwnId;

                // 次の書き込み用モジュールIDを用意
                currentOwnIdNum = currentOwnIdNum + 1;

                // ユーザ指定値を終了指定とする
                if (decimalEndId < currentOwnIdNum)
                {
                    // 終了
                    curtxt = "全台書き込み完了\r\n";
                    // Example: end 0x0012 and just-written 0x0012 give a next value of 0x0013,
                    // which is past the end, so the run finishes.
                    this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    // The bar is set to 100 explicitly whatever the formula gave.
                    this.progressBar_continusWriting.Value = 100;

                    // 前回終了IDをクリア
                    lastWrittenOwnId = "";
                    // The range fields are cleared so FormClosing saves empty values and the next
                    // launch does not offer a resume.
                    endOwnId = "";
                    firstStartOwnId = "";

                    // The completion dialog is modal on the UI thread.
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Information;
                        msg.Title = "全台書き込み完了";
                        msg.MessageText = "全台書き込みが完了しました。";
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }

                    // The ID boxes are unlocked for a new range.
                    this.decimalIdTextBox_startId.ReadOnly = false;
                    this.decimalIdTextBox_endId.ReadOnly = false;
                    this.idTextBox_startId.ReadOnly = false;
                    this.idTextBox_endId.ReadOnly = false;
                    // restartMode false: the finished run cannot be resumed.
                    restartMode = false;
                    // Controls come back only after the completion dialog closes.
                    EnableUserOperation();
                }
                else
                {
                    // 継続
                    curtxt = "次モジュール接続待ち....\r\n";
                    // More IDs remain, so the screen switches to waiting for the next module.
                    this.textBox_status.Text = curtxt + this.textBox_status.Text;

                    // The next ID uses the X4 form, for example 0x00FF + 1 gives "0100", which is
                    // the form sent to the module and compared with the "show" output.
                    currentOwnId = currentOwnIdNum.ToString("X4");

                    // 次モジュール待ちはブロッキング処理のため別タスクで実行
                    Task.Run(() =>
                    {
                        // waitNextModule loops with Sleep until a port appears, so it runs on a
                        // pool task to keep the form responsive; it reaches the UI through Invoke.
                        waitNextModule();
                    });
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// 外部プロセス実行時の応答取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A null Data marks the end of the tool's output stream.
            if (e.Data != null)
            {
                string returnstr = e.Data;
                // Lines are recognised by prefix only; lines that match none of these prefixes are
                // ignored.
                if (returnstr.StartsWith("Error:"))
                {
                    // STM32_Programmer_CLIがエラーを返した
                    ToolErrorFlag = true;
                    // The full error line is logged while the status box gets a short message.
                    Log.Write(Log.LogLevel.ERROR, string.Format("ファームウェア書き込みエラー{0}", returnstr));

                    Action act = () =>
                    {
                        string curtxt = "ファーム書き込みエラー\r\n";
                        this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    };
                    // BeginInvoke keeps this handler from waiting for the UI thread while the tool
                    // is still writing output.
                    this.BeginInvoke(act);

                }
                else if (returnstr.StartsWith("Download in Progress:"))
                {
                    Action act = () =>
                    {
                        string curtxt = "ID:" + currentOwnId + " ファーム書き込み中..\r\n";
                        this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    };
                    // Each progress line from the tool adds another status line.
                    this.BeginInvoke(act);
                }
                else if (returnstr.StartsWith("Verifying ..."))
                {
                    // 途中経過は処理不要
                }
                else if (returnstr.StartsWith("Read progress:"))
                {
                    // ベリファイの読出し経過は処理不要
                }
                else if (returnstr.StartsWith("Download verified successfully"))
                {
                    // ダウンロード＋ベリファイが正しく完了した
                    firmwareUpdateComp = true;

                    Action act = () =>
                    {
                        string curtxt = "ID:" + currentOwnId + " ファーム書き込み完了\r\n";
                        this.textBox_status.Text = curtxt + this.textBox_status.Text;
                    };
                    // firmwareUpdateComp is set before this queue, so DoWork sees it once
                    // WaitForExit returns.
                    this.BeginInvoke(act);
                }
            }
        }

        /// <summary>
        /// 次モジュール接続待ち
        /// </summary>
        private void waitNextModule()
        {
            // Runs on a pool thread from UpdateContinusInfoDiaplay. It shows a non-modal wait
            // dialog, polls for a new port, then restarts the worker or gives up.
            try
            {
                // Invoke is synchronous, so msgNextWaitModuleForm exists before the loop below
                // reads it.
                this.Invoke((MethodInvoker)delegate
                {
                    // The stop button is disabled while waiting; the cancel button on the wait
                    // dialog is the way out.
                    this.button_stop.Enabled = false;

                    msgNextWaitModuleForm = new CustomOperationMessageForm();
                    msgNextWaitModuleForm.Title = "次のモジュールの接続";
                    msgNextWaitModuleForm.MessageIcon = SystemIcons.Exclamation;
                    // The BOOT0 instructions are shown only when the run includes firmware.
                    if (RequestWriteFirmware == true)
                    {
                        msgNextWaitModuleForm.MessageText = "次のモジュールの3番ピン(BOOT0)をVCCとショートしてください。\r\n(ES920LR3EBをご使用の場合は、CN4の3番ピンと5番ピンをショート)\r\n3番ピンをショートした状態で、次のモジュールを接続してください。";
                    }
                    else
                    {
                        msgNextWaitModuleForm.MessageText = "次のモジュールを接続してください。";
                    }
                    msgNextWaitModuleForm.ButtonText = "キャンセル";
                    // Show rather than ShowDialog, so this pool thread keeps polling while the
                    // dialog is up.
                    msgNextWaitModuleForm.Show(this);
                });

                // モジュールの接続を待つ それまではここでブロックされる
                ComPortListener listener = new ComPortListener();
                while (true)
                {
                    // キャンセルボタンで抜ける
                    if (msgNextWaitModuleForm.IsButtonClicked)
                    {
                        // The dialog's cancel button ends the wait; it is checked again on the UI
                        // thread below.
                        break;
                    }

                    // newPorts is used only when it holds exactly one name; null or several names
                    // keep the loop waiting.
                    string[] newPorts = listener.CheckIfAccepted();

                    if (newPorts != null && newPorts.Length == 1)
                    {
                        // A module that comes back on the same port name keeps the existing
                        // TargetPort, and DoWork opens it if it is closed.
                        if (TargetPort.PortName.Equals(newPorts[0]))
                        {
                            // 同じポート名で接続された場合はそのまま使用する
                            break;
                        }

                        // 次のポートに移行する
                        TargetPort.Close();
                        // The old port is released before the new name is opened.
                        TargetPort.Dispose();
                        // TargetPort is null until the new port opens below.
                        TargetPort = null;

                        // オープン失敗時は再試行する
                        int count = 0;
                        // Up to five attempts, with no delay between them: counts 0 to 4 each try
                        // Open, and a failure at count 4 rethrows to the outer catch.
                        while (true)
                        {
                            try
                            {
                                TargetPort = new SerialPort_ES920LR3(newPorts[0]);
                                TargetPort.Open();
                                // A successful Open leaves the retry loop with TargetPort open.
                                break;
                            }
                            catch (Exception ex)
                            {
                                Log.Write(Log.LogLevel.ERROR, string.Format("次モジュールCOMオープン失敗:{0}", ex.Message));
                                // throw keeps the original exception for the outer catch to log.
                                if (count >= 4) { throw; }
                            }

                            // The counter goes up only after a failed attempt.
                            count++;
                        }

                        // ポートを開いているなら抜ける
                        if (TargetPort != null && TargetPort.IsOpen){break;}
                    }

                    // The polling interval is 10 ms between checks for the cancel button and new
                    // ports.
                    Thread.Sleep(10);
                }

                // The result is handled back on the UI thread.
                this.Invoke((MethodInvoker)delegate
                {
                    if (!msgNextWaitModuleForm.IsButtonClicked)
                    {
                        // The next pass starts directly with the same RequestWriteFirmware and
                        // RequestWriteParameter values. There are no prechecks or confirmation
                        // dialogs between modules.
                        button_stop.Enabled = true;
                        // The worker is idle by now, because this task started from
                        // RunWorkerCompleted.
                        ExecuteBackGroundWriter();
                    }
                    else
                    {
                        // A cancelled wait leaves currentOwnId on the next ID, so the restart
                        // button can resume there.
                        Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3連続ID書き込み次回モジュール接続待ちキャンセル"));
                        // restartMode true keeps the run resumable.
                        restartMode = true;
                        EnableUserOperation();
                    }


                    // 接続待ちダイアログを閉じる
                    if(msgNextWaitModuleForm.Visible) 
                    {
                        // The dialog is hidden and disposed once it is no longer needed.
                        msgNextWaitModuleForm.Hide();
                        msgNextWaitModuleForm.Dispose();
                    }
                });
            }
            catch (Exception ex)
            {
                // Port-open failures after five tries, and other errors, end up here.
                Log.FatalErrorMessage(ex);
                this.Invoke((MethodInvoker)delegate
                {
                    // 次モジュールのポートを開けなかった場合は、中断として再開可能にする
                    restartMode = true;
                    // The controls are re-enabled so the user can restart from the same next ID.
                    EnableUserOperation();
                    if ((msgNextWaitModuleForm != null) && msgNextWaitModuleForm.Visible)
                    {
                        // The wait dialog is closed here too, so it does not stay on screen after
                        // an error.
                        msgNextWaitModuleForm.Hide();
                        msgNextWaitModuleForm.Dispose();
                    }
                });
            }
        }

        /// <summary>
        /// IDのみ書き込み選択時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeIdOnly_Click(object sender, EventArgs e)
        {
            // ID only: both the firmware and parameter groups are disabled, matching executeWrite.
            this.groupBox_selectFirm.Enabled = false;
            this.groupBox_parameter.Enabled = false;
        }

        /// <summary>
        /// ID＋ファームウェア書き込み選択時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeFwPlus_Click(object sender, EventArgs e)
        {
            // ID + firmware: only the firmware group is enabled.
            this.groupBox_selectFirm.Enabled = true;
            this.groupBox_parameter.Enabled = false;
        }

        /// <summary>
        /// ID＋パラメータ書き込み選択時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeParam_Click(object sender, EventArgs e)
        {
            // ID + parameters: only the parameter group is enabled.
            this.groupBox_selectFirm.Enabled = false;
            this.groupBox_parameter.Enabled = true;
        }

        /// <summary>
        /// ID＋ファーム＋パラメータ書き込み選択時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeAll_Click(object sender, EventArgs e)
        {
            // All: both groups are enabled.
            this.groupBox_selectFirm.Enabled = true;
            this.groupBox_parameter.Enabled = true;
        }

        /// <summary>
        /// COMコンボボックス選択インデックス変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_comPort_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// COMコンボボックス選択確定時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_comPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The item text is the port name added by Load or PortScan.
                string portName = this.comboBox_comPort.SelectedItem.ToString();
                // An empty name leaves the current port as it is.
                if (string.IsNullOrEmpty(portName))
                {
                    return;
                }

                // 使用中のポートがあれば閉じる
                if ((TargetPort != null) && TargetPort.IsOpen)
                {
                    // The previous port is closed before its field is replaced by the new
                    // instance.
                    TargetPort.Close();
                }
                TargetPort = new SerialPort_ES920LR3(portName);
                // The new port is opened at once. If that fails, the catch disposes it and sets it
                // to null, so PrecheckContinusStart will report that no COM port is selected.
                TargetPort.Open();
                // The COM check button is enabled only after a successful open.
                this.button_comCheck.Enabled = true;
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                if (TargetPort != null)
                {
                    // A port that failed to open is disposed and forgotten.
                    TargetPort.Dispose();
                    TargetPort = null;
                }
            }
        }

        /// <summary>
        /// COMコンボボックス ドロップダウン時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                // The list is refreshed each time the drop-down opens.
                PortScan();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 16進ID入力欄 キー押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void hexId_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 16進ID入力欄 キーアップ時処理（10進表示へ反映）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void hexId_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // One handler serves both hex boxes and tells them apart by control Name.
                IdTextBox idTextBox = (IdTextBox)sender;
                string name = idTextBox.Name;
                if (name.Equals("idTextBox_startId"))
                {
                    if (!string.IsNullOrEmpty(idTextBox.Text))
                    {
                        // Example: "00FF" becomes "255". Invalid hex throws, gets logged, and
                        // leaves the decimal box unchanged.
                        this.decimalIdTextBox_startId.Text = Convert.ToInt32(idTextBox.Text, 16).ToString();
                    }
                    else
                    {
                        // An empty hex box empties its decimal mirror.
                        this.decimalIdTextBox_startId.Text = idTextBox.Text;
                    }
                }
                else if (name.Equals("idTextBox_endId"))
                {
                    if (!string.IsNullOrEmpty(idTextBox.Text))
                    {
                        // The same conversion for the end box.
                        this.decimalIdTextBox_endId.Text = Convert.ToInt32(idTextBox.Text, 16).ToString();
                    }
                    else
                    {
                        // An empty end box empties its decimal mirror.
                        this.decimalIdTextBox_endId.Text = idTextBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 10進ID入力欄 キーアップ時処理（16進表示へ反映）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void decId_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // One handler serves both decimal boxes and tells them apart by control Name.
                DecimalIdTextBox decimalTextBox = (DecimalIdTextBox)sender;
                string name = decimalTextBox.Name;
                if (name.Equals("decimalIdTextBox_startId"))
                {
                    if (!string.IsNullOrEmpty(decimalTextBox.Text))
                    {
                        // Example: "256" becomes "0100". Values above 65535 give more than four
                        // hex digits, and a negative value gives eight.
                        this.idTextBox_startId.Text = Convert.ToInt32(decimalTextBox.Text, 10).ToString("X4");
                    }
                    else
                    {
                        // An empty decimal box empties its hex mirror.
                        this.idTextBox_startId.Text = decimalTextBox.Text;
                    }
                }
                else if (name.Equals("decimalIdTextBox_endId"))
                {
                    if (!string.IsNullOrEmpty(decimalTextBox.Text))
                    {
                        // The same conversion for the end box.
                        this.idTextBox_endId.Text = Convert.ToInt32(decimalTextBox.Text, 10).ToString("X4");
                    }
                    else
                    {
                        // An empty end box empties its hex mirror.
                        this.idTextBox_endId.Text = decimalTextBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 書き込み対象ファイルチェック
        /// </summary>
        /// <param name="FilePath">チェック対象ファイルパス</param>
        private void CheckBinaryFile(string FilePath)
        {
            // The flag is cleared first so every failure path leaves it false.
            IsBinaryFile = false;
            if (!File.Exists(FilePath))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format("選択されているパスからバイナリファイルがみつかりません。"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "書き込みファイルエラー";
                    msg.MessageText = "選択されているパスから書き込みファイルがみつかりませんでした。";
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                // A missing file leaves the text box as it was.
                return;
            }

            string extension = System.IO.Path.GetExtension(FilePath);
            string hexExtension = ".hex";
            Log.Write(Log.LogLevel.INFO, string.Format("バイナリファイル:{0}", System.IO.Path.GetFileName(FilePath)));
            // string.Equals is ordinal and case-sensitive, so "A.HEX" is rejected.
            if (extension.Equals(hexExtension))
            {
                IsBinaryFile = true;
                // The text box is updated only for a file that is accepted.
                this.textBox_firmwarePath.Text = FilePath;
                return;
            }

            Log.Write(Log.LogLevel.ERROR, string.Format("選択されているファイルがsrecファイルではありません。"));
            // A wrong extension also leaves the text box unchanged.
            using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
            {
                msg.MessageIcon = SystemIcons.Error;
                msg.Title = "書き込みファイルエラー";
                msg.MessageText = "選択されたファイルは正しい書き込みファイルではありません。";
                msg.ButtonText = "OK";
                msg.ShowDialog(this);
            }
        }

        /// <summary>
        /// 書き込みツールファイルチェック
        /// </summary>
        /// <param name="FilePath">チェック対象ファイルパス</param>
        private void CheckToolFile(string FilePath)
        {
            // The flag is cleared first so every failure path leaves it false.
            IsToolFile = false;
            if (!File.Exists(FilePath))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format("選択されているパスから書き込みツールがみつかりません。"));
                using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                {
                    msg.MessageIcon = SystemIcons.Error;
                    msg.Title = "書き込みツールエラー";
                    msg.MessageText = "選択されているパスから書き込みツールがみつかりませんでした。";
                    msg.ButtonText = "OK";
                    msg.ShowDialog(this);
                }
                return;
            }

            Log.Write(Log.LogLevel.INFO, string.Format("書き込みツール:{0}", System.IO.Path.GetFileName(FilePath)));
            // The file name must equal the expected name exactly, with the same case; a renamed
            // copy is rejected.
            if (System.IO.Path.GetFileName(FilePath).Equals(exeFileName))
            {
                IsToolFile = true;
                // Only an accepted tool path reaches the text box.
                this.textBox_toolPath.Text = FilePath;
                return;
            }

            Log.Write(Log.LogLevel.ERROR, string.Format("選択されているツールが正しい実行ファイルではありません。"));
            using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
            {
                msg.MessageIcon = SystemIcons.Error;
                msg.Title = "書き込みツールエラー";
                msg.MessageText = "選択されたツールは正しい実行ファイルではありません。";
                msg.ButtonText = "OK";
                msg.ShowDialog(this);
            }
        }

        /// <summary>
        /// FSK固有パラメータ書き込み（ターミナルモード）
        /// </summary>
        /// <param name="paramKind">書き込み中のパラメータ種別</param>
        private void WriteFskSpecificParameterForTerminalMode(ref string paramKind)
        {
            // paramKind is updated before each step, so a caller can see which command was in
            // progress.
            try
            {
                paramKind = "protocol";
                TargetPort.WriteLine("protocol");
                TargetPort.ReadTo("  select number > ");
                // Menu item 3 is the one the module echoes as FSK with Static Routing.
                TargetPort.WriteLine("3");
                TargetPort.ReadTo("  FSK with Static Routing is selected.");
                // After the protocol change the prompt becomes "FSK > ", which the caller waits
                // for from now on.
                TargetPort.ReadTo("FSK > ");

                paramKind = "rate";
                TargetPort.WriteLine("rate");
                TargetPort.ReadTo("  select number > ");
                // Mapping: 50kbps is 1, 100kbps is 2, 150kbps is 3, 200kbps is 4, and any other
                // text is 5.
                if (ModuleParameters.DataRateFsk.Equals("50kbps"))
                {
                    TargetPort.WriteLine("1");
                }
                else if (ModuleParameters.DataRateFsk.Equals("100kbps"))
                {
                    TargetPort.WriteLine("2");
                }
                else if (ModuleParameters.DataRateFsk.Equals("150kbps"))
                {
                    TargetPort.WriteLine("3");
                }
                else if (ModuleParameters.DataRateFsk.Equals("200kbps"))
                {
                    TargetPort.WriteLine("4");
                }
                else
                {
                    TargetPort.WriteLine("5");
                }
                // The echo has to contain the same rate text stored in the CSV.
                TargetPort.ReadTo("  " + ModuleParameters.DataRateFsk + " is selected.");
                TargetPort.ReadTo("FSK > ");
            }
            catch (Exception ex)
            {
                // A timeout or mismatch is logged and not rethrown. The caller goes on to its next
                // command, and the later "show" comparison has to catch a wrong value.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// FSK固有パラメータ書き込み（サービスコマンドモード）
        /// </summary>
        /// <param name="paramKind">書き込み中のパラメータ種別</param>
        private void WriteFskSpecificParameterForProcessorMode(ref string paramKind)
        {
            try
            {
                paramKind = "protocol";
                // The service form uses the same number, 3, as the terminal menu.
                TargetPort.WriteLine("protocol 3");
                TargetPort.ReadTo("OK");

                paramKind = "rate";
                string rateNumber;
                // The same rate mapping as the terminal version, sent as an argument.
                if (ModuleParameters.DataRateFsk.Equals("50kbps"))
                {
                    rateNumber = "1";
                }
                else if (ModuleParameters.DataRateFsk.Equals("100kbps"))
                {
                    rateNumber = "2";
                }
                else if (ModuleParameters.DataRateFsk.Equals("150kbps"))
                {
                    rateNumber = "3";
                }
                else if (ModuleParameters.DataRateFsk.Equals("200kbps"))
                {
                    rateNumber = "4";
                }
                else
                {
                    rateNumber = "5";
                }
                TargetPort.WriteLine("rate " + rateNumber);
                // Each service command is confirmed by "OK".
                TargetPort.ReadTo("OK");
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, as in the terminal version.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// LoRa固有パラメータ書き込み（ターミナルモード）
        /// </summary>
        /// <param name="paramKind">書き込み中のパラメータ種別</param>
        private void WriteLoraSpecificParameterForTerminalMode(ref string paramKind)
        {
            try
            {
                paramKind = "protocol";
                TargetPort.WriteLine("protocol");
                TargetPort.ReadTo("  select number > ");
                // Only the exact text "PrivateLoRa" selects 1. Any other protocol, including the
                // relay variant, selects 2.
                if (ModuleParameters.Protocol.Equals("PrivateLoRa"))
                {
                    TargetPort.WriteLine("1");
                    TargetPort.ReadTo("  Private LoRa is selected.");
                }
                else
                {
                    TargetPort.WriteLine("2");
                    TargetPort.ReadTo("  Private LoRa with Static Routing is selected.");
                }
                // LoRa protocols leave the module at the "LORA > " prompt.
                TargetPort.ReadTo("LORA > ");

                paramKind = "bw";
                TargetPort.WriteLine("bw");
                TargetPort.ReadTo("  select number > ");
                // Mapping: 62.5kHz is 3, 125kHz is 4, 250kHz is 5, and anything else is 6.
                string bandWidth = ModuleParameters.BandWidth;
                if (bandWidth.Equals("62.5kHz"))
                {
                    TargetPort.WriteLine("3");
                }
                else if (bandWidth.Equals("125kHz"))
                {
                    TargetPort.WriteLine("4");
                }
                else if (bandWidth.Equals("250kHz"))
                {
                    TargetPort.WriteLine("5");
                }
                else
                {
                    TargetPort.WriteLine("6");
                }
                // Only the start of the echo line is matched, since the bitrate figure that
                // follows varies.
                TargetPort.ReadTo("  " + ModuleParameters.BandWidth + " is selected.  Effective Bitrate is");
                TargetPort.ReadTo("LORA > ");

                paramKind = "sf";
                TargetPort.WriteLine("sf");
                // The SpreadingFactor string is sent as it is stored in the CSV.
                TargetPort.ReadTo(" please set Spreading Factor (5 - 12) >");
                TargetPort.WriteLine(ModuleParameters.SpreadingFactor);
                TargetPort.ReadTo("  spreading factor is " + ModuleParameters.SpreadingFactor);
                TargetPort.ReadTo("LORA > ");
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// LoRa固有パラメータ書き込み（サービスコマンドモード）
        /// </summary>
        /// <param name="paramKind">書き込み中のパラメータ種別</param>
        private void WriteLoraSpecificParameterForProcessorMode(ref string paramKind)
        {
            try
            {
                paramKind = "protocol";
                // The same protocol rule as the terminal version: "PrivateLoRa" gives 1, anything
                // else gives 2.
                if (ModuleParameters.Protocol.Equals("PrivateLoRa"))
                {
                    TargetPort.WriteLine("protocol 1");
                }
                else
                {
                    TargetPort.WriteLine("protocol 2");
                }
                TargetPort.ReadTo("OK");

                paramKind = "bw";
                string bwNumber;
                // The same bandwidth mapping as the terminal version.
                string bandWidth = ModuleParameters.BandWidth;
                if (bandWidth.Equals("62.5kHz"))
                {
                    bwNumber = "3";
                }
                else if (bandWidth.Equals("125kHz"))
                {
                    bwNumber = "4";
                }
                else if (bandWidth.Equals("250kHz"))
                {
                    bwNumber = "5";
                }
                else
                {
                    bwNumber = "6";
                }
                TargetPort.WriteLine("bw " + bwNumber);
                TargetPort.ReadTo("OK");

                paramKind = "sf";
                // The SpreadingFactor string is appended as it is.
                TargetPort.WriteLine("sf " + ModuleParameters.SpreadingFactor);
                TargetPort.ReadTo("OK");
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// パラメータ書き込み（ターミナルモード）
        /// </summary>
        /// <returns>書き込み結果</returns>
        private Boolean WriteModuleParameterForTerminalMode()
        {
            // The terminal dialogue for every setting: each step sends a command, waits for the
            // exact prompt and echo, and waits for the mode prompt again. A mismatch or timeout
            // throws into the catch.
            string paramKind = "";
            string compareErrorParam = null;
            try
            {
                // The port may be closed after a flash, so it is opened here if needed.
                if (!TargetPort.IsOpen)
                {
                    TargetPort.Open();
                }
                // Stale bytes are discarded so that ReadTo cannot match output left over from
                // earlier commands.
                TargetPort.DiscardInBuffer();

                // プロトコル固有パラメータ（プロトコルによりプロンプトが異なる）
                string prompt = null;
                // Only the exact text "FSK" picks the FSK prompt and commands; every other
                // protocol takes the LoRa path.
                if (ModuleParameters.Protocol.Equals("FSK"))
                {
                    WriteFskSpecificParameterForTerminalMode(ref paramKind);
                    prompt = "FSK > ";
                }
                else
                {
                    WriteLoraSpecificParameterForTerminalMode(ref paramKind);
                    prompt = "LORA > ";
                }
                // An empty line followed by a wait for the prompt re-synchronises after the
                // protocol helper, which swallows its own errors.
                TargetPort.WriteLine("");
                TargetPort.ReadTo(prompt);

                // ノード種別
                paramKind = "node";
                TargetPort.WriteLine("node");
                TargetPort.ReadTo("  select number > ");
                string nodeType;
                // The node text is mapped to a menu number and to the word the module echoes; any
                // text other than the two named ones becomes Router.
                if (ModuleParameters.Node.Equals("Coordinator(親機)"))
                {
                    TargetPort.WriteLine("1");
                    nodeType = "Coordinator";
                }
                else if (ModuleParameters.Node.Equals("EndDevice(子機)"))
                {
                    TargetPort.WriteLine("2");
                    nodeType = "EndDevice";
                }
                else
                {
                    TargetPort.WriteLine("3");
                    nodeType = "Router";
                }
                TargetPort.ReadTo(" " + nodeType + " is selected.");
                TargetPort.ReadTo(prompt);

                paramKind = "channel";
                TargetPort.WriteLine("channel");
                // Only the fixed start of the channel prompt is matched.
                TargetPort.ReadTo("  please set channel (1 -");
                TargetPort.WriteLine(ModuleParameters.Channel.ToString());
                TargetPort.ReadTo("  channel is " + ModuleParameters.Channel.ToString());
                TargetPort.ReadTo(prompt);

                paramKind = "panid";
                TargetPort.WriteLine("panid");
                TargetPort.ReadTo("  please set PAN ID (0001 - FFFE) > ");
                // The PAN ID is sent in upper case because the echo after "0x" is compared in
                // upper case.
                TargetPort.WriteLine(ModuleParameters.PanId.ToUpper());
                TargetPort.ReadTo("  PAN ID is 0x" + ModuleParameters.PanId.ToUpper());
                TargetPort.ReadTo(prompt);

                paramKind = "dstid";
                TargetPort.WriteLine("dstid");
                TargetPort.ReadTo("  please set Destination ID (0000 - FFFF) > ");
                TargetPort.WriteLine(ModuleParameters.DstId.ToUpper());
                TargetPort.ReadTo("  Destination ID is 0x" + ModuleParameters.DstId.ToUpper());
                TargetPort.ReadTo(prompt);

                // 中継対応プロトコルの場合のみ中継設定を書き込む
                if (ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)") || ModuleParameters.Protocol.Equals("FSK"))
                {
                    // Hop count and routes are written only for relay LoRa and FSK.
                    paramKind = "hopcount";
                    TargetPort.WriteLine("hopcount");
                    // The hop count prompt differs: (1 - 3) for relay LoRa and (1 - 4) for FSK.
                    if (ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)"))
                    {
                        TargetPort.ReadTo("  please set hop count (1 - 3) >");
                    }
                    else
                    {
                        TargetPort.ReadTo("  please set hop count (1 - 4) >");
                    }
                    TargetPort.WriteLine(ModuleParameters.HopCount.ToString());
                    TargetPort.ReadTo("  hop count is " + ModuleParameters.HopCount.ToString());
                    TargetPort.ReadTo(prompt);

                    paramKind = "route1";
                    TargetPort.WriteLine("route1");
                    TargetPort.ReadTo("  please set Router1 ID (0001 - FFFE) >");
                    TargetPort.WriteLine(ModuleParameters.Router_1st_Id);
                    TargetPort.ReadTo("  Router1 ID is 0x" + ModuleParameters.Router_1st_Id);
                    TargetPort.ReadTo(prompt);

                    paramKind = "route2";
                    TargetPort.WriteLine("route2");
                    TargetPort.ReadTo("  please set Router2 ID (0001 - FFFE) >");
                    TargetPort.WriteLine(ModuleParameters.Router_2nd_Id);
                    TargetPort.ReadTo("  Router2 ID is 0x" + ModuleParameters.Router_2nd_Id);
                    TargetPort.ReadTo(prompt);

                    // Only FSK has a third route.
                    if (ModuleParameters.Protocol.Equals("FSK"))
                    {
                        paramKind = "route3";
                        TargetPort.WriteLine("route3");
                        TargetPort.ReadTo("  please set Router3 ID (0001 - FFFE) >");
                        TargetPort.WriteLine(ModuleParameters.Router_3rd_Id);
                        TargetPort.ReadTo("  Router3 ID is 0x" + ModuleParameters.Router_3rd_Id);
                        TargetPort.ReadTo(prompt);
                    }

                    paramKind = "endid";
                    TargetPort.WriteLine("endid");
                    TargetPort.ReadTo("  please set End ID (0000 - FFFE) >");
                    TargetPort.WriteLine(ModuleParameters.Router_End_Id);
                    TargetPort.ReadTo("  End ID is 0x" + ModuleParameters.Router_End_Id);
                    TargetPort.ReadTo(prompt);
                }

                paramKind = "ack";
                TargetPort.WriteLine("ack");
                TargetPort.ReadTo("  select number > ");
                // "ON" is 1 and any other text is 2; the echo must contain the CSV text.
                TargetPort.WriteLine(ModuleParameters.Ack.Equals("ON") ? "1" : "2");
                TargetPort.ReadTo("  Acknowledge is " + ModuleParameters.Ack);
                TargetPort.ReadTo(prompt);

                paramKind = "retry";
                TargetPort.WriteLine("retry");
                TargetPort.ReadTo("  please set retry count (0 - 10) > ");
                TargetPort.WriteLine(ModuleParameters.Retry.ToString());
                TargetPort.ReadTo("  retry count is " + ModuleParameters.Retry.ToString());
                TargetPort.ReadTo(prompt);

                paramKind = "transmode";
                TargetPort.WriteLine("transmode");
                TargetPort.ReadTo("  select number > ");
                // "Payload" is 1 and anything else is 2.
                TargetPort.WriteLine(ModuleParameters.Transmode.Equals("Payload") ? "1" : "2");
                TargetPort.ReadTo("  " + ModuleParameters.Transmode + " Mode is selected.");
                TargetPort.ReadTo(prompt);

                paramKind = "rcvid";
                TargetPort.WriteLine("rcvid");
                TargetPort.ReadTo("  select number > ");
                TargetPort.WriteLine(ModuleParameters.RcvId.Equals("ON") ? "1" : "2");
                TargetPort.ReadTo("  Receive Node ID information is " + ModuleParameters.RcvId);
                TargetPort.ReadTo(prompt);

                paramKind = "rssi";
                TargetPort.WriteLine("rssi");
                TargetPort.ReadTo("  select number > ");
                TargetPort.WriteLine(ModuleParameters.RssiInf.Equals("ON") ? "1" : "2");
                TargetPort.ReadTo("  RSSI information is " + ModuleParameters.RssiInf);
                TargetPort.ReadTo(prompt);

                paramKind = "operation";
                TargetPort.WriteLine("operation");
                TargetPort.ReadTo("  select number > ");
                // "Configuration" is 1. Both Operation variants select 2, and the save step
                // handles the difference.
                TargetPort.WriteLine(ModuleParameters.Operation.Equals("Configuration") ? "1" : "2");
                if (ModuleParameters.Operation.Equals("Configuration"))
                {
                    TargetPort.ReadTo("  Configuration is selected.");
                }
                else
                {
                    TargetPort.ReadTo("  Operation is selected.");
                }
                TargetPort.ReadTo(prompt);

                paramKind = "baudrate";
                TargetPort.WriteLine("baudrate");
                TargetPort.ReadTo("  select number > ");
                // Mapping: 9600 is 1, 19200 is 2, 38400 is 3, 57600 is 4, 115200 is 5, and
                // anything else is 6.
                if (ModuleParameters.Baudrate == 9600m)
                {
                    TargetPort.WriteLine("1");
                }
                else if (ModuleParameters.Baudrate == 19200m)
                {
                    TargetPort.WriteLine("2");
                }
                else if (ModuleParameters.Baudrate == 38400m)
                {
                    TargetPort.WriteLine("3");
                }
                else if (ModuleParameters.Baudrate == 57600m)
                {
                    TargetPort.WriteLine("4");
                }
                else if (ModuleParameters.Baudrate == 115200m)
                {
                    TargetPort.WriteLine("5");
                }
                else
                {
                    TargetPort.WriteLine("6");
                }
                TargetPort.ReadTo("  " + ModuleParameters.Baudrate.ToString() + " baud is selected.");
                // 通信速度が変わる場合はポート側も合わせる
                if (TargetPort.BaudRate != ModuleParameters.Baudrate)
                {
                    TargetPort.DiscardInBuffer();
                    TargetPort.BaudRate = (int)ModuleParameters.Baudrate;
                }
                else
                {
                    // At an unchanged speed the prompt is read as usual.
                    TargetPort.ReadTo(prompt);
                }

                paramKind = "sleep";
                TargetPort.WriteLine("sleep");
                TargetPort.ReadTo("  select number > ");
                string sleepModeText;
                // The CSV's sleep text differs from the module's echo text, so each branch also
                // sets the exact echo it expects.
                if (ModuleParameters.SleepMode.Equals("No Sleep"))
                {
                    TargetPort.WriteLine("1");
                    sleepModeText = "No Sleep Mode";
                }
                else if (ModuleParameters.SleepMode.Equals("Timer Wakeup"))
                {
                    TargetPort.WriteLine("2");
                    sleepModeText = "Timer Wakeup Mode";
                }
                else if (ModuleParameters.SleepMode.Equals("INT Wakeup (Tx continue)"))
                {
                    TargetPort.WriteLine("3");
                    sleepModeText = "INT Wakeup Mode (Tx continue)";
                }
                else if (ModuleParameters.SleepMode.Equals("INT Wakeup (One time Tx)"))
                {
                    TargetPort.WriteLine("4");
                    sleepModeText = "INT Wakeup (One time Tx) Mode";
                }
                else
                {
                    TargetPort.WriteLine("5");
                    sleepModeText = "UART Wakeup Mode";
                }
                TargetPort.ReadTo("  " + sleepModeText + " is selected.");
                TargetPort.ReadTo(prompt);

                paramKind = "sleeptime";
                TargetPort.WriteLine("sleeptime");
                // The prompt gives the accepted range; the value is sent as written in the CSV.
                TargetPort.ReadTo("  please set sleep time (1 - 864000) > ");
                TargetPort.WriteLine(ModuleParameters.SleepTime.ToString());
                TargetPort.ReadTo("  sleep time is " + ModuleParameters.SleepTime.ToString());
                TargetPort.ReadTo(prompt);

                paramKind = "power";
                TargetPort.WriteLine("power");
                TargetPort.ReadTo("  please set output power (-4 - 13) > ");
                TargetPort.WriteLine(ModuleParameters.Power.ToString());
                TargetPort.ReadTo("  output power is " + ModuleParameters.Power.ToString());
                TargetPort.ReadTo(prompt);

                paramKind = "format";
                TargetPort.WriteLine("format");
                TargetPort.ReadTo("  select number > ");
                TargetPort.WriteLine(ModuleParameters.Format.Equals("ASCII") ? "1" : "2");
                TargetPort.ReadTo("  " + ModuleParameters.Format + " format is selected.");
                TargetPort.ReadTo(prompt);

                paramKind = "sendtime";
                TargetPort.WriteLine("sendtime");
                TargetPort.ReadTo("  please set send time (0 - 86400) >");
                TargetPort.WriteLine(ModuleParameters.SendTime.ToString());
                TargetPort.ReadTo("  send time is " + ModuleParameters.SendTime.ToString());
                TargetPort.ReadTo(prompt);

                paramKind = "senddata";
                TargetPort.WriteLine("senddata");
                TargetPort.ReadTo("  please set send data > ");
                TargetPort.WriteLine(ModuleParameters.SendData);
                TargetPort.ReadTo("  send data is " + ModuleParameters.SendData);
                TargetPort.ReadTo(prompt);

                paramKind = "aeskey";
                TargetPort.WriteLine("aeskey");
                TargetPort.ReadTo("  please set AES Key (16bytes Hex) > ");
                TargetPort.WriteLine(ModuleParameters.AesKey);
                // The echo is padded to 32 characters with leading zeros; for example the key
                // "1234" is expected back as 28 zeros followed by 1234.
                TargetPort.ReadTo("  AES Key is " + ModuleParameters.AesKey.PadLeft(32, '0'));
                TargetPort.ReadTo(prompt);

                // 子機かつスリープありの場合のみ低消費電力設定を書き込む
                if (nodeType.Equals("EndDevice") && !ModuleParameters.SleepMode.Equals("No Sleep"))
                {
                    // The MCU and RF low-power settings are written only for an EndDevice that
                    // sleeps.
                    paramKind = "mculpmode";
                    TargetPort.WriteLine("mculpmode");
                    TargetPort.ReadTo("  select number > ");
                    string mcuModeText;
                    if (ModuleParameters.McuLowPowMode.Equals("STOP"))
                    {
                        TargetPort.WriteLine("1");
                        mcuModeText = "STOP Mode";
                    }
                    else if (ModuleParameters.McuLowPowMode.Equals("STOP UART clock ON"))
                    {
                        TargetPort.WriteLine("2");
                        mcuModeText = "STOP Mode, UART clock keeped ON";
                    }
                    else
                    {
                        TargetPort.WriteLine("3");
                        mcuModeText = "SLEEP Mode";
                    }
                    TargetPort.ReadTo("  " + mcuModeText + " is selected.");
                    TargetPort.ReadTo(prompt);

                    paramKind = "rflpmode";
                    TargetPort.WriteLine("rflpmode");
                    TargetPort.ReadTo("  select number > ");
                    // Mapping: cold start is 1, warm start is 2, anything else is 3.
                    if (ModuleParameters.RfLowPowMode.Equals("Sleep with Cold Start"))
                    {
                        TargetPort.WriteLine("1");
                    }
                    else if (ModuleParameters.RfLowPowMode.Equals("Sleep with Warm Start"))
                    {
                        TargetPort.WriteLine("2");
                    }
                    else
                    {
                        TargetPort.WriteLine("3");
                    }
                    TargetPort.ReadTo("  " + ModuleParameters.RfLowPowMode + " is selected.");
                    TargetPort.ReadTo(prompt);
                }

                paramKind = "rfmode";
                TargetPort.WriteLine("rfmode");
                TargetPort.ReadTo("  select number > ");
                // "TxRx" is 1 and anything else is 2.
                TargetPort.WriteLine(ModuleParameters.RfMode.Equals("TxRx") ? "1" : "2");
                TargetPort.ReadTo("  " + ModuleParameters.RfMode + " Mode is selected.");
                TargetPort.ReadTo(prompt);

                paramKind = "rxboost";
                TargetPort.WriteLine("rxboost");
                TargetPort.ReadTo("  select number > ");
                TargetPort.WriteLine(ModuleParameters.RxBoost.Equals("ON") ? "1" : "2");
                TargetPort.ReadTo("  Rx Boosted is " + ModuleParameters.RxBoost);
                TargetPort.ReadTo(prompt);

                // The own ID is written last, after all other settings.
                paramKind = "ownid";
                TargetPort.WriteLine("ownid");
                TargetPort.ReadTo("  please set Own Node ID (0000 - FFFE) > ");
                TargetPort.WriteLine(currentOwnId);
                TargetPort.ReadTo("  Own Node ID is 0x" + currentOwnId);
                TargetPort.ReadTo(prompt);

                // 書き込み結果を読み出して比較
                compareErrorParam = CompareWroteModuleParameter();
                // A non-null name means a setting read back differently. The throw sends control
                // to the catch, where compareErrorParam names that setting in the dialog.
                if (!string.IsNullOrEmpty(compareErrorParam))
                {
                    throw new Exception();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Invoke blocks the worker until the user closes the error dialog.
                this.Invoke(new Action(() =>
                {
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Error;
                        msg.Title = "パラメータ書き込みエラー";
                        if (!string.IsNullOrEmpty(compareErrorParam))
                        {
                            msg.MessageText = compareErrorParam + "の書き込みに失敗しました。";
                        }
                        else
                        {
                            msg.MessageText = ex.Message;
                        }
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }
                }));
                // false makes DoWork set e.Cancel and keep the same ID.
                return false;
            }
        }

        /// <summary>
        /// パラメータ書き込み（サービスコマンドモード）
        /// </summary>
        /// <returns>書き込み結果</returns>
        private Boolean WriteModuleParameterForProcessorMode()
        {
            // The service-command version of the parameter write: each command carries its value
            // and is confirmed by "OK".
            string paramKind = "";
            string baudrateNumber = "";
            string compareErrorParam = null;
            try
            {
                if (!TargetPort.IsOpen)
                {
                    TargetPort.Open();
                }
                TargetPort.DiscardInBuffer();
                // An empty command must be answered with exactly "NG 001"; reading up to it
                // confirms the service interface responds and consumes that reply.
                TargetPort.WriteLine("");
                TargetPort.ReadTo("NG 001");

                // プロトコル固有パラメータ
                if (ModuleParameters.Protocol.Equals("FSK"))
                {
                    WriteFskSpecificParameterForProcessorMode(ref paramKind);
                }
                else
                {
                    WriteLoraSpecificParameterForProcessorMode(ref paramKind);
                }

                paramKind = "node";
                // nodeType starts as EndDevice, and each branch sets the type the mculpmode rule
                // checks later.
                string nodeType = "EndDevice";
                if (ModuleParameters.Node.Equals("Coordinator(親機)"))
                {
                    TargetPort.WriteLine("node 1");
                    nodeType = "Coordinator";
                }
                else if (ModuleParameters.Node.Equals("EndDevice(子機)"))
                {
                    TargetPort.WriteLine("node 2");
                    nodeType = "EndDevice";
                }
                else
                {
                    TargetPort.WriteLine("node 3");
                    nodeType = "Router";
                }
                TargetPort.ReadTo("OK");

                paramKind = "channel";
                // The channel number is sent as the command argument.
                TargetPort.WriteLine("channel " + ModuleParameters.Channel.ToString());
                TargetPort.ReadTo("OK");

                paramKind = "panid";
                // The PAN ID is upper-cased, as in the terminal version.
                TargetPort.WriteLine("panid " + ModuleParameters.PanId.ToUpper());
                TargetPort.ReadTo("OK");

                paramKind = "dstid";
                TargetPort.WriteLine("dstid " + ModuleParameters.DstId.ToUpper());
                TargetPort.ReadTo("OK");

                // 中継対応プロトコルの場合のみ中継設定を書き込む
                if (ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)") || ModuleParameters.Protocol.Equals("FSK"))
                {
                    // Relay settings are written only for relay LoRa and FSK.
                    paramKind = "hopcount";
                    TargetPort.WriteLine("hopcount " + ModuleParameters.HopCount.ToString());
                    TargetPort.ReadTo("OK");

                    paramKind = "route1";
                    TargetPort.WriteLine("route1 " + ModuleParameters.Router_1st_Id);
                    TargetPort.ReadTo("OK");

                    paramKind = "route2";
                    TargetPort.WriteLine("route2 " + ModuleParameters.Router_2nd_Id);
                    TargetPort.ReadTo("OK");

                    if (ModuleParameters.Protocol.Equals("FSK"))
                    {
                        // Only FSK has a third route.
                        paramKind = "route3";
                        TargetPort.WriteLine("route3 " + ModuleParameters.Router_3rd_Id);
                        TargetPort.ReadTo("OK");
                    }

                    paramKind = "endid";
                    TargetPort.WriteLine("endid " + ModuleParameters.Router_End_Id);
                    TargetPort.ReadTo("OK");
                }

                paramKind = "ack";
                // Flag values use 1 for "ON" and 2 for anything else, as in the terminal menu.
                TargetPort.WriteLine("ack " + (ModuleParameters.Ack.Equals("ON") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "retry";
                TargetPort.WriteLine("retry " + ModuleParameters.Retry.ToString());
                TargetPort.ReadTo("OK");

                paramKind = "transmode";
                TargetPort.WriteLine("transmode " + (ModuleParameters.Transmode.Equals("Payload") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "rcvid";
                TargetPort.WriteLine("rcvid " + (ModuleParameters.RcvId.Equals("ON") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "rssi";
                TargetPort.WriteLine("rssi " + (ModuleParameters.RssiInf.Equals("ON") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "operation";
                // "Configuration" is 1; both Operation variants are 2.
                TargetPort.WriteLine("operation " + (ModuleParameters.Operation.Equals("Configuration") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "baudrate";
                // The same baud mapping as the terminal version.
                if (ModuleParameters.Baudrate == 9600m)
                {
                    baudrateNumber = "1";
                }
                else if (ModuleParameters.Baudrate == 19200m)
                {
                    baudrateNumber = "2";
                }
                else if (ModuleParameters.Baudrate == 38400m)
                {
                    baudrateNumber = "3";
                }
                else if (ModuleParameters.Baudrate == 57600m)
                {
                    baudrateNumber = "4";
                }
                else if (ModuleParameters.Baudrate == 115200m)
                {
                    baudrateNumber = "5";
                }
                else
                {
                    baudrateNumber = "6";
                }
                // No reply is read for the baudrate command. When the speed changes, the buffer is
                // discarded and the port follows at once.
                TargetPort.WriteLine("baudrate " + baudrateNumber);
                // 通信速度が変わる場合はポート側も合わせる
                if (TargetPort.BaudRate != ModuleParameters.Baudrate)
                {
                    TargetPort.DiscardInBuffer();
                    TargetPort.BaudRate = (int)ModuleParameters.Baudrate;
                }

                paramKind = "sleeptime";
                // sleeptime is written before sleep here, the reverse of the terminal order.
                TargetPort.WriteLine("sleeptime " + ModuleParameters.SleepTime.ToString());
                TargetPort.ReadTo("OK");

                paramKind = "sleep";
                // The same five-way sleep mapping as the terminal version.
                if (ModuleParameters.SleepMode.Equals("No Sleep"))
                {
                    TargetPort.WriteLine("sleep 1");
                }
                else if (ModuleParameters.SleepMode.Equals("Timer Wakeup"))
                {
                    TargetPort.WriteLine("sleep 2");
                }
                else if (ModuleParameters.SleepMode.Equals("INT Wakeup (Tx continue)"))
                {
                    TargetPort.WriteLine("sleep 3");
                }
                else if (ModuleParameters.SleepMode.Equals("INT Wakeup (One time Tx)"))
                {
                    TargetPort.WriteLine("sleep 4");
                }
                else
                {
                    TargetPort.WriteLine("sleep 5");
                }
                TargetPort.ReadTo("OK");

                paramKind = "power";
                TargetPort.WriteLine("power " + ModuleParameters.Power.ToString());
                TargetPort.ReadTo("OK");

                paramKind = "format";
                TargetPort.WriteLine("format " + (ModuleParameters.Format.Equals("ASCII") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "sendtime";
                TargetPort.WriteLine("sendtime " + ModuleParameters.SendTime.ToString());
                TargetPort.ReadTo("OK");

                paramKind = "senddata";
                TargetPort.WriteLine("senddata " + ModuleParameters.SendData);
                TargetPort.ReadTo("OK");

                paramKind = "aeskey";
                TargetPort.WriteLine("aeskey " + ModuleParameters.AesKey);
                TargetPort.ReadTo("OK");

                // 子機かつスリープありの場合のみ低消費電力設定を書き込む
                if (nodeType.Equals("EndDevice") && !ModuleParameters.SleepMode.Equals("No Sleep"))
                {
                    // The low-power settings follow the same EndDevice-with-sleep rule as the
                    // terminal version.
                    paramKind = "mculpmode";
                    if (ModuleParameters.McuLowPowMode.Equals("STOP"))
                    {
                        TargetPort.WriteLine("mculpmode 1");
                    }
                    else if (ModuleParameters.McuLowPowMode.Equals("STOP UART clock ON"))
                    {
                        TargetPort.WriteLine("mculpmode 2");
                    }
                    else
                    {
                        TargetPort.WriteLine("mculpmode 3");
                    }
                    TargetPort.ReadTo("OK");

                    paramKind = "rflpmode";
                    if (ModuleParameters.RfLowPowMode.Equals("Sleep with Cold Start"))
                    {
                        TargetPort.WriteLine("rflpmode 1");
                    }
                    else if (ModuleParameters.RfLowPowMode.Equals("Sleep with Warm Start"))
                    {
                        TargetPort.WriteLine("rflpmode 2");
                    }
                    else
                    {
                        TargetPort.WriteLine("rflpmode 3");
                    }
                    TargetPort.ReadTo("OK");
                }

                paramKind = "rfmode";
                TargetPort.WriteLine("rfmode " + (ModuleParameters.RfMode.Equals("TxRx") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "rxboost";
                TargetPort.WriteLine("rxboost " + (ModuleParameters.RxBoost.Equals("ON") ? "1" : "2"));
                TargetPort.ReadTo("OK");

                paramKind = "ownid";
                // The own ID is again the last setting written.
                TargetPort.WriteLine("ownid " + currentOwnId);
                TargetPort.ReadTo("OK");
                // paramKind is cleared once every command has been acknowledged.
                paramKind = "";

                // 書き込み結果を読み出して比較
                compareErrorParam = CompareWroteModuleParameter();
                // A mismatch throws so the catch can show the setting's name.
                if (!string.IsNullOrEmpty(compareErrorParam))
                {
                    throw new Exception();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Invoke blocks the worker until the dialog closes.
                this.Invoke(new Action(() =>
                {
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Error;
                        msg.Title = "パラメータ書き込みエラー";
                        if (!string.IsNullOrEmpty(compareErrorParam))
                        {
                            msg.MessageText = compareErrorParam + "の書き込みに失敗しました。";
                        }
                        else
                        {
                            msg.MessageText = ex.Message;
                        }
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }
                }));
                // false makes DoWork cancel the pass and keep the ID.
                return false;
            }
        }

        /// <summary>
        /// 書き込んだパラメータをモジュールから読み出して比較する
        /// </summary>
        /// <returns>不一致のパラメータ名（一致した場合はnull）</returns>
        private string CompareWroteModuleParameter()
        {
            // Returns the name of the first setting whose read-back differs, or null when all
            // match. Checks stop at the first mismatch.
            const string errorFormat = "パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}";
            string[] separator = new string[] { "\r\n" };

            // 現在の設定値を表示させて読み出す
            TargetPort.WriteLine("show");
            // The output is read up to the "Rx Boosted" label, including its exact padding, and
            // the rest of that line is read separately.
            string showResult = TargetPort.ReadTo("Rx Boosted                  : ");
            // The value after the label plus anything else still buffered forms the Rx Boosted
            // text.
            string rxBoostResult = TargetPort.ReadTo("\r\n") + TargetPort.ReadExisting();
            string[] lines = showResult.Split(separator, StringSplitOptions.None);

            // The dictionary is shared with CompareWroteOwnId and is rebuilt on each call.
            if (WroteModuleParameter.Count != 0)
            {
                WroteModuleParameter.Clear();
            }
            foreach (string line in lines)
            {
                // Example: "Own Node ID : 0012" gives the key "Own Node ID" and the value "0012".
                // Text after a second colon is dropped, and a repeated key makes Add throw.
                if (!line.Equals("") && line.Contains(':'))
                {
                    string[] items = line.Split(':');
                    WroteModuleParameter.Add(items[0].Trim(), items[1].Trim());
                }
            }
            if (!string.IsNullOrEmpty(rxBoostResult))
            {
                // Any tail containing "ON" counts as ON; anything else counts as OFF.
                if (rxBoostResult.Contains("ON"))
                {
                    WroteModuleParameter.Add("Rx Boosted", "ON");
                }
                else
                {
                    WroteModuleParameter.Add("Rx Boosted", "OFF");
                }
            }

            // プロトコル
            string paramName = "Protocol Type";
            // A label missing from the output throws KeyNotFoundException, which reaches the
            // caller's catch with compareErrorParam still null.
            string protocolType = WroteModuleParameter[paramName];
            // Each CSV protocol name maps to the module's display name; an unknown protocol counts
            // as a mismatch.
            if (ModuleParameters.Protocol.Equals("PrivateLoRa"))
            {
                if (!protocolType.Equals("Private LoRa"))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Protocol, protocolType));
                    return paramName;
                }
            }
            else if (ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)"))
            {
                if (!protocolType.Equals("Private LoRa with Static Routing"))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Protocol, protocolType));
                    return paramName;
                }
            }
            else if (ModuleParameters.Protocol.Equals("FSK"))
            {
                if (!protocolType.Equals("FSK with Static Routing"))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Protocol, protocolType));
                    return paramName;
                }
            }
            else
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Protocol, protocolType));
                return paramName;
            }

            // ノード種別
            paramName = "Node";
            // Node checks compare the CSV text with the echo word; node text other than these
            // three is not checked.
            if (ModuleParameters.Node.Equals("Coordinator(親機)") && !WroteModuleParameter[paramName].Equals("Coordinator"))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Node, WroteModuleParameter[paramName]));
                return paramName;
            }
            if (ModuleParameters.Node.Equals("EndDevice(子機)") && !WroteModuleParameter[paramName].Equals("EndDevice"))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Node, WroteModuleParameter[paramName]));
                return paramName;
            }
            if (ModuleParameters.Node.Equals("Router(中継機)") && !WroteModuleParameter[paramName].Equals("Router"))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Node, WroteModuleParameter[paramName]));
                return paramName;
            }
            // The node type read back from the module decides the low-power checks below.
            string nodeType = WroteModuleParameter[paramName];

            // プロトコル固有パラメータ
            if (protocolType.Equals("Private LoRa") || protocolType.Equals("Private LoRa with Static Routing"))
            {
                paramName = "Band Width";
                // For LoRa, bandwidth and spreading factor are compared as exact strings.
                if (!ModuleParameters.BandWidth.Equals(WroteModuleParameter[paramName]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.BandWidth, WroteModuleParameter[paramName]));
                    return paramName;
                }
                paramName = "Spreading Factor";
                if (!ModuleParameters.SpreadingFactor.Equals(WroteModuleParameter[paramName]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.SpreadingFactor, WroteModuleParameter[paramName]));
                    return paramName;
                }
            }
            else if (protocolType.Equals("FSK with Static Routing"))
            {
                paramName = "Data Rate";
                // For FSK, the data rate text must match exactly.
                if (!ModuleParameters.DataRateFsk.Equals(WroteModuleParameter[paramName]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.DataRateFsk, WroteModuleParameter[paramName]));
                    return paramName;
                }
            }

            paramName = "Channel";
            // Numbers are compared through their default ToString text.
            if (!ModuleParameters.Channel.ToString().Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Channel.ToString(), WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "PAN ID";
            // The PAN ID is compared in upper case, matching how it was sent.
            if (!ModuleParameters.PanId.ToUpper().Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.PanId.ToUpper(), WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Own Node ID";
            // The ID written and the ID read back are both upper-case four-digit hex, for example
            // "0100".
            if (!currentOwnId.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, currentOwnId, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Destination ID";
            if (!ModuleParameters.DstId.ToUpper().Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.DstId.ToUpper(), WroteModuleParameter[paramName]));
                return paramName;
            }

            // 中継設定
            if (protocolType.Equals("Private LoRa with Static Routing") || protocolType.Equals("FSK with Static Routing"))
            {
                // Relay settings are checked only for the two relay protocols, mirroring the
                // write.
                paramName = "Hop Count";
                if (!ModuleParameters.HopCount.ToString().Equals(WroteModuleParameter[paramName]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.HopCount.ToString(), WroteModuleParameter[paramName]));
                    return paramName;
                }
                paramName = "1st Route ID";
                if (!ModuleParameters.Router_1st_Id.Equals(WroteModuleParameter[paramName]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Router_1st_Id, WroteModuleParameter[paramName]));
                    return paramName;
                }
                paramName = "2nd Route ID";
                if (!ModuleParameters.Router_2nd_Id.Equals(WroteModuleParameter[paramName]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Router_2nd_Id, WroteModuleParameter[paramName]));
                    return paramName;
                }
                if (protocolType.Equals("FSK with Static Routing"))
                {
                    // The third route is checked only for FSK, as it is only written there.
                    paramName = "3rd Route ID";
                    if (!ModuleParameters.Router_3rd_Id.Equals(WroteModuleParameter[paramName]))
                    {
                        Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Router_3rd_Id, WroteModuleParameter[paramName]));
                        return paramName;
                    }
                }
                paramName = "End ID";
                if (!ModuleParameters.Router_End_Id.Equals(WroteModuleParameter[paramName]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Router_End_Id, WroteModuleParameter[paramName]));
                    return paramName;
                }
            }

            paramName = "Acknowledge";
            // Flag settings are compared directly with the module's ON/OFF text.
            if (!ModuleParameters.Ack.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Ack, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Retry count";
            if (!ModuleParameters.Retry.ToString().Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Retry.ToString(), WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Transfer Mode";
            if (!ModuleParameters.Transmode.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Transmode, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Receive Node ID information";
            if (!ModuleParameters.RcvId.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.RcvId, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "RSSI information";
            if (!ModuleParameters.RssiInf.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.RssiInf, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Config/Operation";
            // "Configuration" must read back as Configuration; both Operation variants must read
            // back as Operation.
            if (ModuleParameters.Operation.Equals("Configuration"))
            {
                if (!WroteModuleParameter[paramName].Equals("Configuration"))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Operation, WroteModuleParameter[paramName]));
                    return paramName;
                }
            }
            else if (!WroteModuleParameter[paramName].Equals("Operation"))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Operation, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "UART baudrate";
            // The baud rate is compared as text, for example 115200 as "115200".
            if (!ModuleParameters.Baudrate.ToString().Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Baudrate.ToString(), WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Sleep Mode";
            if (!ModuleParameters.SleepMode.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.SleepMode, WroteModuleParameter[paramName]));
                return paramName;
            }

            // 子機かつスリープありの場合のみ低消費電力設定を比較
            if (nodeType.Equals("EndDevice") && !ModuleParameters.SleepMode.Equals("No Sleep"))
            {
                paramName = "MCU Low Power Mode";
                // Each CSV value is mapped to the module's wording; an McuLowPowMode outside these
                // three strings is not checked.
                if ((ModuleParameters.McuLowPowMode.Equals("STOP") && !WroteModuleParameter[paramName].Equals("STOP Mode"))
                    || (ModuleParameters.McuLowPowMode.Equals("STOP UART clock ON") && !WroteModuleParameter[paramName].Equals("STOP Mode, UART clock keeped ON"))
                    || (ModuleParameters.McuLowPowMode.Equals("SLEEP") && !WroteModuleParameter[paramName].Equals("SLEEP Mode")))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.McuLowPowMode, WroteModuleParameter[paramName]));
                    return paramName;
                }

                paramName = "RF Low Power Mode";
                // The module's wording uses a lower-case "start" where the CSV has "Start".
                if ((ModuleParameters.RfLowPowMode.Equals("Sleep with Cold Start") && !WroteModuleParameter[paramName].Equals("Sleep with Cold start"))
                    || (ModuleParameters.RfLowPowMode.Equals("Sleep with Warm Start") && !WroteModuleParameter[paramName].Equals("Sleep with Warm start"))
                    || (ModuleParameters.RfLowPowMode.Equals("Active") && !WroteModuleParameter[paramName].Equals("Active")))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.RfLowPowMode, WroteModuleParameter[paramName]));
                    return paramName;
                }
            }

            paramName = "RF Mode";
            if (!ModuleParameters.RfMode.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.RfMode, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Rx Boosted";
            if (!ModuleParameters.RxBoost.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.RxBoost, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Output Power";
            // Output power is shown with a unit, so for example 13 must read back as "13dBm".
            if (!(ModuleParameters.Power.ToString() + "dBm").Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Power.ToString(), WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Format";
            if (!ModuleParameters.Format.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.Format, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Send Time";
            if (!ModuleParameters.SendTime.ToString().Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.SendTime.ToString(), WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "Send Data";
            if (!ModuleParameters.SendData.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.SendData, WroteModuleParameter[paramName]));
                return paramName;
            }

            paramName = "AES Key";
            // The AES key is compared against the CSV text as it is, with no padding added.
            if (!ModuleParameters.AesKey.Equals(WroteModuleParameter[paramName]))
            {
                Log.Write(Log.LogLevel.ERROR, string.Format(errorFormat, paramName, ModuleParameters.AesKey, WroteModuleParameter[paramName]));
                return paramName;
            }

            // null tells the caller that every compared setting matched.
            return null;
        }

        /// <summary>
        /// 書き込んだIDをモジュールから読み出して比較する
        /// </summary>
        /// <returns>比較結果</returns>
        private Boolean CompareWroteOwnId()
        {
            // parameter stays empty until the ID comparison. The catch uses it to show a fixed ID
            // message for a mismatch, and the exception text for any earlier failure such as a
            // timeout.
            string parameter = "";
            try
            {
                string[] separator = new string[] { "\r\n" };

                // 現在の設定値を表示させて読み出す
                TargetPort.WriteLine("show");
                string showResult = TargetPort.ReadTo("Rx Boosted                  : ");
                // Everything after the Rx Boosted label is discarded, because only the own ID
                // matters here.
                TargetPort.ReadExisting();
                string[] lines = showResult.Split(separator, StringSplitOptions.None);

                // The same shared dictionary is rebuilt, with the same colon-splitting rule and
                // the same duplicate-key behaviour.
                if (WroteModuleParameter.Count != 0)
                {
                    WroteModuleParameter.Clear();
                }
                foreach (string line in lines)
                {
                    if (!line.Equals("") && line.Contains(':'))
                    {
                        string[] items = line.Split(':');
                        WroteModuleParameter.Add(items[0].Trim(), items[1].Trim());
                    }
                }

                parameter = "Own Node ID";
                // A missing "Own Node ID" label throws before any comparison, while parameter is
                // already set.
                if (!currentOwnId.Equals(WroteModuleParameter[parameter]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", parameter, currentOwnId, WroteModuleParameter[parameter]));
                    // The throw sends control to the catch, which shows the dialog and returns
                    // false.
                    throw new Exception();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Invoke blocks the worker thread until the user closes the dialog.
                this.Invoke(new Action(() =>
                {
                    using (CustomOperationMessageForm msg = new CustomOperationMessageForm())
                    {
                        msg.MessageIcon = SystemIcons.Error;
                        msg.Title = "ID書き込みエラー";
                        if (!string.IsNullOrEmpty(parameter))
                        {
                            msg.MessageText = "IDの書き込みに失敗しました。";
                        }
                        else
                        {
                            msg.MessageText = ex.Message;
                        }
                        msg.ButtonText = "OK";
                        msg.ShowDialog(this);
                    }
                }));
                // false makes DoWork cancel the pass so the same ID is retried.
                return false;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定します。それ以外の場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container created in InitializeComponent is disposed here; the base class
            // disposes everything else.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs after the container, whatever disposing is.
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
