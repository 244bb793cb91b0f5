using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Util;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR ID連続書き込み画面クラス
    /// </summary>
    public partial class ES920LRIdContinusWriterForm : BaseModuleContinusWriterForm
    {
        /// <summary>
        /// Hex text of the first ID of the current range; it is the base of the progress
        /// calculation and stays fixed across resumes until IDリセット or a finished range clears it to
        /// empty.
        /// </summary>
        private string firstStartOwnId;  // 初回開始ID設定値（勝手に変更できない値として保持）
        /// <summary>
        /// Hex text of the ID the worker writes into the attached module; UpdateContinusInfoDiaplay
        /// advances it by one after each success and reformats it with "X4", so it is always four
        /// uppercase digits once a run has advanced.
        /// </summary>
        private string currentOwnId;     // 本ツールを開いてからの実行中有効なID
        /// <summary>
        /// Hex text of the last ID of the range, inclusive; it is written to settings on close so a
        /// resumed session keeps the same end.
        /// </summary>
        private string endOwnId;         // 終了ID（勝手に変更できない値として保持）
        /// <summary>
        /// Hex text of the last ID confirmed written; it is saved as the current-ID setting, and
        /// the Load handler resumes at this value plus one.
        /// </summary>
        private string lastWrittenOwnId; // 本ツールを開いてから最後に書き込んだ有効なID
        /// <summary>
        /// Set by CheckBinaryFile and CheckToolFile, and by the Load handler when a saved path
        /// exists; executeWrite calls both checks again and starts firmware mode only when both
        /// flags end up true.
        /// </summary>
        private bool IsBinaryFile;
        private bool IsToolFile;
        /// <summary>
        /// Both request flags are reset and then set by executeWrite from the selected mode; the
        /// worker and the completion handler read them to decide which steps ran.
        /// </summary>
        private bool RequestWriteFirmware;
        private bool RequestWriteParameter;
        /// <summary>
        /// Set from the tool's output thread when the tool reports its reset wait timing out; the
        /// completion handler then shows the timeout dialog, which clears the flag again.
        /// </summary>
        private bool WaitModuleResetTimeout;
        /// <summary>
        /// Becomes true only when a progress line ends in exactly "100%"; ExecuteFirmwareUpdate
        /// resets it to false at the start of every flash.
        /// </summary>
        private bool firmwareWriteFinished;
        /// <summary>
        /// Reset at the start of each worker run and set only after the save step succeeds; the
        /// completion handler advances to the next ID only when it is true.
        /// </summary>
        private bool ModuleIdWriteComplete;
        /// <summary>
        /// One-shot guard so the "writing" status line and the closing of the countdown dialog
        /// happen once per flash, not on every progress line.
        /// </summary>
        private bool firmwareWriteStart;
        /// <summary>
        /// Integer value of endOwnId; UpdateContinusInfoDiaplay compares it with the incremented
        /// current ID to detect that the whole range is done.
        /// </summary>
        private int decimalEndId; // 終了IDの10進数値（アプリ実行中の比較用）
        /// <summary>
        /// Set by the stop button and by cancelling the countdown; the completion handler uses it
        /// to skip the firmware error dialog when the user aborted the flash.
        /// </summary>
        private bool backgroungWriterWorkerCancel;
        /// <summary>
        /// Holds "Edit" or "New", set just before the parameter settings dialog opens; exposed
        /// through ParameterFileOpenKind.
        /// </summary>
        private string paramFileOpenKind;
        /// <summary>
        /// Created once in the Load handler and restarted each time ShowCountDownDialog opens the
        /// reset dialog.
        /// </summary>
        private System.Timers.Timer moduleResetCountDownTimer;
        /// <summary>
        /// Seconds left in the reset dialog; ShowCountDownDialog sets it back to 10 and the timer
        /// counts it down once per second.
        /// </summary>
        private int CountDownSec = 10; // アラート画面のカウントダウン残り時間（10秒初期）
        /// <summary>
        /// Label-to-value pairs parsed from the module's "show" output; both compare methods clear
        /// and refill it before checking.
        /// </summary>
        private Dictionary<string, string> WroteModuleParameter = new Dictionary<string, string>();
        private Dictionary<string, int> PortIndex = new Dictionary<string, int>();
        /// <summary>
        /// Set by PortScan; the Load handler and waitNextModule use their own local listeners
        /// instead.
        /// </summary>
        private ComPortListener portListener;
        private SerialPort_ES920LR TargetPort;
        /// <summary>
        /// Required file name of the writer tool; CheckToolFile compares the chosen file's name
        /// with it exactly, and the stop handlers look up the running process by the part before
        /// its first '.'.
        /// </summary>
        private const string exeFileName = "hc08sprg.exe";
        /// <summary>
        /// The reset countdown dialog, shared by ShowCountDownDialog, the timer callback and
        /// OutputDataReceived; whichever closes it disposes it and sets the field to null, which is
        /// how ShowCountDownDialog tells a user click from an automatic close.
        /// </summary>
        private CustomOperationMessageForm msgForm;
        /// <summary>
        /// Modeless dialog shown while polling for the next module; its IsButtonClicked ends the
        /// wait loop, and FormClosing refuses to close the form while it is visible.
        /// </summary>
        private CustomOperationMessageForm msgNextWaitModuleForm;

        /// <summary>
        /// パラメータファイルのオープン種類
        /// </summary>
        public string ParameterFileOpenKind
        {
            get { return this.paramFileOpenKind; }
        }

        /// <summary>
        /// 連続ID書き込みモード利用時のターゲットポート
        /// </summary>
        public SerialPort_ES920LR ContinusTargetPort
        {
            // May be null, and waitNextModule replaces it when the next module appears on a
            // different port.
            get { return this.TargetPort; }
        }

        /// <summary>
        /// 必要に応じて読みだしたパラメータファイルから作成したオブジェクト
        /// </summary>
        private Es920lrParam ModuleParameters;
        /// <summary>
        /// パラメータ読み出しから設定したモジュールデータや空のデータを返す
        /// </summary>
        public Es920lrParam ReadModuleParameters
        {
            // Null until a CSV has been imported by one of the load or edit paths.
            get { return this.ModuleParameters; }
        }

        /// <summary>
        /// パラメータファイルのパス
        /// </summary>
        public string ModuleParameterFilePath
        {
            // Reads the text box directly, so it reflects whatever path is shown, including an
            // empty one after a failed import.
            get { return textBox_parameterPath.Text; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LRIdContinusWriterForm()
        {
            // The designer setup must run first, since the label assignments below need the
            // controls to exist.
            InitializeComponent();

            this.Text = "ES920LR ID連続書き込み";

            // Relabels the file pickers so they name the .srec image and the writer executable
            // this form checks for.
            this.label_binFile.Text = "書き込み対象ファイル(*.srec)";
            this.label_tool.Text = "書き込みツール(hc08sprg.exe)";
        }

        /// <summary>
        /// フォームロードイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void IdContinusWriteForm_Load(object sender, EventArgs e)
        {
            // Any exception during setup is logged as fatal and closes the form, so the form never
            // runs half-initialised.
            try
            {
                Log.Write(Log.LogLevel.INFO, "ES920LR ID連続書き込み画面起動");
                // 書き込みモード 「IDのみ書き込み」を選択
                this.radioButton_writeIdOnly.Checked = true;
                // ID-only mode is the starting state; SetContinusMode below replaces it with the
                // saved mode.
                this.groupBox_selectFirm.Enabled = false;
                this.groupBox_parameter.Enabled = false;

                // A local listener is used here; the portListener field is only filled later by
                // PortScan.
                ComPortListener portListener = new ComPortListener();
                // The port is picked automatically only when exactly one exists; with none or
                // several, the list stays empty until the dropdown runs PortScan.
                if (portListener.AllPorts.Length == 1)
                {
                    try
                    {   // USBが接続されているか確認する
                        // Opening and closing the port proves it is usable; only
                        // UnauthorizedAccessException is caught here, and it leaves TargetPort
                        // null and the list empty.
                        using (System.IO.Ports.SerialPort p = new System.IO.Ports.SerialPort(portListener.AllPorts[0]))
                        {
                            p.Open();
                            p.Close();
                        }
                        // The port object is created but left closed; the worker or the COM check
                        // opens it when needed.
                        this.TargetPort = new SerialPort_ES920LR(portListener.AllPorts[0]);
                        this.comboBox_comPort.Items.Add(this.TargetPort.PortName);
                        this.comboBox_comPort.SelectedIndex = 0;
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        // アクセスが不正とされる場合は、USBのポートを使えない状態にする
                    }
                }

                // 書き込みファイルパス
                string firmwarePath = Properties.Settings.Default.ES920LRSrecPath;
                // A saved firmware path marks IsBinaryFile true without checking the file;
                // executeWrite runs CheckBinaryFile on it again before any flash.
                if (!string.IsNullOrEmpty(firmwarePath) == true)
                {   // 前回書き込みファイルパスが保持されていれば、それを使用する
                    this.textBox_firmwarePath.Text = firmwarePath;
                    IsBinaryFile = true;
                }
                else
                {   // 保持されてなければ、05. 実行ファイル\02. Applicationの中身を見に行く
                    // With no saved path, a folder beside the working directory is resolved to an
                    // absolute path, and IsBinaryFile stays false.
                    this.textBox_firmwarePath.Text = System.IO.Path.GetFullPath(@"..\05. 実行ファイル\02. Application");
                }

                // 書き込みツールパス
                string toolPath = Properties.Settings.Default.ES920LRWritingToolPath;
                if (!string.IsNullOrEmpty(toolPath) == true)
                {   // 前回書き込みツールパスが保持されていれば、それを使用する
                    // A saved tool path marks IsToolFile true; it is still rechecked by
                    // CheckToolFile in executeWrite.
                    this.textBox_toolPath.Text = toolPath;
                    IsToolFile = true;
                }
                else
                {   // 保持されていなければ、起動中ディレクトリ内のhc08sprg.exeを見に行く
                    // The default tool path is resolved against the working directory, and
                    // IsToolFile stays false until the path is checked.
                    this.textBox_toolPath.Text = System.IO.Path.GetFullPath(@".\hc08sprg.exe");
                }

                // 前回連続ID書き込みで使用したIDの保持があるかチェックし、なければ初回設定として連続書き込みを実行する
                string CurrentOwnId = Properties.Settings.Default.ES920LRCurrentOwnId;
                string EndOwnId = Properties.Settings.Default.ES920LREndOwnId;
                string FirstStartOwnId = Properties.Settings.Default.ES920LRFirstStartOwnId;

                if (!string.IsNullOrEmpty(CurrentOwnId) && !string.IsNullOrEmpty(EndOwnId) && !string.IsNullOrEmpty(FirstStartOwnId))
                {
                    Log.Write(Log.LogLevel.INFO, "連続ID書き込み\u3000前回からの再開設定");
                    // Keeping the saved value means closing without writing saves the same last ID
                    // again instead of an empty one.
                    this.lastWrittenOwnId = CurrentOwnId;
                    // Appends to the label's existing text, so the label reads its designer prefix
                    // followed by the ID.
                    this.label_lastWriteId.Text = this.label_lastWriteId.Text + CurrentOwnId + "(16進)";

                    // The next start is one past the last written ID: a saved "00FF" parses to
                    // 255, the decimal box shows "256" and the hex box "0100".
                    int intCurrentId = Convert.ToInt32(CurrentOwnId, 16);
                    this.decimalIdTextBox_startId.Text = (intCurrentId + 1).ToString();
                    this.idTextBox_startId.Text = (intCurrentId + 1).ToString("X4");
                    // Taken from the formatted box, so currentOwnId is four uppercase digits,
                    // matching how the compare methods check the module's reply.
                    this.currentOwnId = this.idTextBox_startId.Text;

                    this.decimalIdTextBox_endId.Text = Convert.ToInt32(EndOwnId, 16).ToString();
                    this.idTextBox_endId.Text = EndOwnId;

                    this.firstStartOwnId = FirstStartOwnId;
                    this.endOwnId = EndOwnId;
                    this.label_lastWriteId.Visible = true;

                    // 前回の連続書き込みを再開するためIDを編集不可にする
                    this.decimalIdTextBox_startId.ReadOnly = true;
                    this.decimalIdTextBox_endId.ReadOnly = true;
                    this.idTextBox_startId.ReadOnly = true;
                    this.idTextBox_endId.ReadOnly = true;

                    // Example: first start "0010", last written "0014", end "0019" gives (20 − 16
                    // + 1) × 100 / (25 − 16 + 1) = 50.
                    UpdateProgressBarValue(this.firstStartOwnId, CurrentOwnId, EndOwnId);
                    // restartMode is set true on every path where an unfinished range can be
                    // continued and false where a new range must be entered.
                    base.restartMode = true;
                }
                else
                {   // 初回起動
                    Log.Write(Log.LogLevel.INFO, "連続ID書き込み初回設定");
                    this.decimalIdTextBox_startId.ReadOnly = false;
                    this.decimalIdTextBox_endId.ReadOnly = false;
                    this.idTextBox_startId.ReadOnly = false;
                    this.idTextBox_endId.ReadOnly = false;
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                    this.label_lastWriteId.Visible = false;
                    base.restartMode = false;
                }
                // The saved mode drives the radio buttons and group boxes; SetContinusMode treats
                // a saved 0 the same as 1.
                SetContinusMode(Properties.Settings.Default.ES920LRContinueMode);
                // The bar stays disabled until ExecuteBackGroundWriter starts a run.
                this.progressBar_continusWriting.Enabled = false;

                // カウントダウンタイマー作成
                this.moduleResetCountDownTimer = CreateModuleResetCountDownTimer();

                // バックグラウンドで実行するワーカーを定義
                this.backgroundWriterWorker.WorkerSupportsCancellation = true; // 中断応答割り込みを有効にする
                // The handlers are attached once here, and every later RunWorkerAsync reuses them.
                this.backgroundWriterWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWriterWorker_DoWork);
                this.backgroundWriterWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWriterWorker_ProgressChanged);
                this.backgroundWriterWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWriterWorker_RunWorkerCompleted);
                base.EnableUserOperation();
            }
            catch (Exception ex)
            {
                // Setup failures end the form after logging, so the controls are never left in a
                // partial state.
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// フォームの表示後処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void IdContinusWriteForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Runs after the form is visible, so the error dialogs below open over it.
                Log.Write(Log.LogLevel.INFO, "連続ID書き込み画面表示後");

                // 過去のパラメータファイルの情報を見て、モジュールに書き込むためのパラメータを取得する
                this.textBox_parameterPath.Text = Properties.Settings.Default.ES920LRParamPath;
                if (!string.IsNullOrEmpty(this.textBox_parameterPath.Text))
                {
                    // A missing file only warns and keeps the path text, while an unreadable file
                    // also clears it.
                    if (System.IO.File.Exists(this.textBox_parameterPath.Text))
                    {
                        try
                        {
                            // On an import exception ModuleParameters keeps its previous value,
                            // which is null at startup.
                            this.ModuleParameters = Es920lrParam.ImportCsv(this.textBox_parameterPath.Text);
                        }
                        catch (Exception ex)
                        {
                            Log.Write(Log.LogLevel.ERROR, "パラメータ読み出しエラー");
                            // Clearing the path means FormClosing saves it empty, so the failing
                            // file is not tried again on the next start.
                            this.textBox_parameterPath.Text = "";
                            using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                            {
                                Log.Write(Log.LogLevel.WARN, "パラメータ読み出しエラー");
                                msgForm.MessageIcon = SystemIcons.Error;
                                msgForm.Title = "パラメータ読出しエラー";
                                msgForm.MessageText = ex.Message;
                                msgForm.ButtonText = "OK";
                                msgForm.ShowDialog(this);
                            }
                        }
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.ERROR, "指定パスにパラメータファイルなし");
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "パラメータ読出しエラー";
                            msgForm.MessageText = "指定されている場所にパラメータファイルがありませんでした。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged as fatal and close the form, like those in the Load
                // handler.
                Log.FatalErrorMessage(ex);
                Close();
            }

        }

        /// <summary>
        /// COMポートのスキャンを行う
        /// </summary>
        private void PortScan()
        {
            // Each dropdown rebuilds the list from scratch with a fresh listener.
            this.portListener = new ComPortListener();
            this.comboBox_comPort.Items.Clear();

            foreach (string port in portListener.AllPorts)
            {
                try // モジュールのアクセスの有無
                {
                    // モジュールとの接続を確認する
                    this.comboBox_comPort.Items.Add(port);
                    // The current target is kept without probing, since this form may hold it open
                    // and probing it would fail.
                    if (this.TargetPort != null && this.TargetPort.PortName.Equals(port) == true)
                    {   // 以前選択されていたポートであれば
                        this.comboBox_comPort.SelectedItem = port;
                        continue;
                    }
                    // すでにオープンされていてクローズしていなくても、元からクローズされているような場合には、オープンデバイスと見做さずポーラー検出にする
                    using (System.IO.Ports.SerialPort p = new System.IO.Ports.SerialPort(port))
                    {
                        p.Open();
                        p.Close();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // アクセスが不正とされる場合は、USBのポートを使えない状態にする
                    this.comboBox_comPort.Items.Remove(port);
                }
                catch (System.IO.IOException)
                {
                    // 開けないポートの場合も、USBのポートを使えない状態にする
                    this.comboBox_comPort.Items.Remove(port);
                }
            }
        }

        /// <summary>
        /// フォームの終了時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void IdContinusWriteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, "ES920LR ID連続書き込み画面終了");
                // Closing is refused while the next-module dialog is shown; the user must cancel
                // that wait first.
                if (this.msgNextWaitModuleForm != null && this.msgNextWaitModuleForm.Visible == true)
                {   // 次モジュールを待っている時はキャンセルする。
                    e.Cancel = true;
                    return;
                }
                // バックグラウンド処理実行状態の場合
                if (this.backgroundWriterWorker.IsBusy == true)
                {
                    // メッセージダイアログで通知する
                    this.Invoke(new Action(() =>
                    {
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Exclamation;
                            msgForm.Title = "連続ID書き込み中";
                            msgForm.MessageText = "中断ボタンで書き込み中断後に終了してください。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        return;
                    }));
                    e.Cancel = true;
                    Log.Write(Log.LogLevel.INFO, "ES920LR2 連続書き込み実行中終了のキャンセル");
                    return;
                }

                // The port is closed and released before the state is saved.
                if (this.TargetPort != null)
                {
                    if (this.TargetPort.IsOpen == true)
                    {
                        this.TargetPort.Close();
                    }
                    this.TargetPort.Dispose();
                    this.TargetPort = null;
                }

                // 終了時に書き込んだ情報を記憶する
                Properties.Settings.Default.ES920LRFirstStartOwnId = this.firstStartOwnId;
                Properties.Settings.Default.ES920LRCurrentOwnId = this.lastWrittenOwnId;
                Properties.Settings.Default.ES920LREndOwnId = this.endOwnId;
                Properties.Settings.Default.ES920LRContinueMode = GetContinusMode();
                Properties.Settings.Default.ES920LRSrecPath = this.textBox_firmwarePath.Text;
                Properties.Settings.Default.ES920LRWritingToolPath = this.textBox_toolPath.Text;
                Properties.Settings.Default.ES920LRParamPath = this.textBox_parameterPath.Text;
                // Settings are written to disk only here, so changes made by IDリセット persist only
                // when the form closes.
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // Errors are logged and the close still goes ahead.
                Log.FatalErrorMessage(ex);
            }
        }

        #region 画面コントロール制御関連メソッド

        /// <summary>
        /// 現在の連続書き込みモードの値を取得する
        /// 0:ID＆ファーム書き込み / 1:IDのみ書き込み / 2:ID＋ファーム書き込み / 3:ID＋パラメータ書き込み / 4:ID＋ファーム＋パラメータ書き込み
        /// </summary>
        /// <returns></returns>
        protected override int GetContinusMode()
        {
            // Returns 1 to 4 from the radio buttons; 0 is never produced, and writeAll is the
            // fallback when none of the first three is checked.
            int retvalue = 1;

            // 連続書き込みモードの状態に応じた書き込みモード保存種類値を返す
            if (this.radioButton_writeIdOnly.Checked == true)
            {
                retvalue = 1;
            }
            else if (this.radioButton_writeFwPlus.Checked == true)
            {
                retvalue = 2;
            }
            else if (this.radioButton_writeParam.Checked == true)
            {
                retvalue = 3;
            }
            else
            {
                retvalue = 4;
            }
            return retvalue;
        }

        /// <summary>
        /// 指定された連続書き込みモードを画面に設定する
        /// 0:ID＆ファーム書き込み / 1:IDのみ書き込み / 2:ID＋ファーム書き込み / 3:ID＋パラメータ書き込み / 4:ID＋ファーム＋パラメータ書き込み
        /// </summary>
        /// <param name="mode"></param>
        protected override void SetContinusMode(int mode)
        {
            // Modes 0 and 1 both mean ID only; any value other than 0 to 3, including negative
            // ones, selects the all-in-one mode.
            if (mode == 0 || mode == 1)
            {
                this.radioButton_writeIdOnly.Checked = true;
                this.radioButton_writeFwPlus.Checked = false;
                this.radioButton_writeParam.Checked = false;
                this.radioButton_writeAll.Checked = false;
                this.groupBox_selectFirm.Enabled = false;
                this.groupBox_parameter.Enabled = false;
            }
            else if (mode == 2)
            {
                this.radioButton_writeIdOnly.Checked = false;
                this.radioButton_writeFwPlus.Checked = true;
                this.radioButton_writeParam.Checked = false;
                this.radioButton_writeAll.Checked = false;
                this.groupBox_selectFirm.Enabled = true;
                this.groupBox_parameter.Enabled = false;
            }
            else if (mode == 3)
            {
                this.radioButton_writeIdOnly.Checked = false;
                this.radioButton_writeFwPlus.Checked = false;
                this.radioButton_writeParam.Checked = true;
                this.radioButton_writeAll.Checked = false;
                this.groupBox_selectFirm.Enabled = false;
                this.groupBox_parameter.Enabled = true;
            }
            else
            {
                this.radioButton_writeIdOnly.Checked = false;
                this.radioButton_writeFwPlus.Checked = false;
                this.radioButton_writeParam.Checked = false;
                this.radioButton_writeAll.Checked = true;
                this.groupBox_selectFirm.Enabled = true;
                this.groupBox_parameter.Enabled = true;
            }
        }


        #region バックグラウンドワーカー

        /// <summary>
        /// バックグラウンドで実行するワーカーの実行メソッド
        /// </summary>
        private void ExecuteBackGroundWriter()
        {
            // User controls stay disabled for the whole run; the completion handler, dialogs and
            // wait code re-enable them on each exit path.
            base.DisableUserOperation();
            progressBar_continusWriting.Enabled = true;
            // Clears the user-abort flag so a previous stop does not suppress this run's firmware
            // error dialog.
            this.backgroungWriterWorkerCancel = false;
            // バックグラウンドで実行する
            this.backgroundWriterWorker.WorkerReportsProgress = true; // 進捗状況を報告することをtrueにする
            // RunWorkerAsync throws if the worker is still busy; PrecheckContinusStart checks
            // IsBusy before the button paths get here.
            this.backgroundWriterWorker.RunWorkerAsync(); // バックグラウンドで実行
        }

        /// <summary>
        /// ワーカの実行メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Operation values from the parameter file; each picks the command dialect and the
            // save sequence used below.
            const string OPERATION_CONFIGURATION = "Configuration";
            const string OPERATION_OPERATION = "Operation(Terminal)";
            const string OPERATION_OPERATION_DIRECT = "Operation(Processor)";
            // Status lines are prefixed with "ID:" and the current ID, and are prepended so the
            // newest line is on top.
            const string STATUS_START = "ID:";
            const string STATUS_MODE_ERR = "モジュール通信エラー";
            const string STATUS_PARAM_WRITE = " パラメータ書き込み失敗\r\n";
            const string STATUS_ID_WRITE = " ID書き込み失敗\r\n";

            try
            {
                // Reset first so the completion handler only advances after this run's own save
                // step.
                this.ModuleIdWriteComplete = false;

                // Cancellation is checked between the blocking steps; a send or read already in
                // progress is not interrupted, and only the next check stops the run.
                if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                {
                    Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                    e.Cancel = true;
                    return;
                }

                // Firmware goes first; ExecuteFirmwareUpdate blocks this thread until the writer
                // process exits.
                if (this.RequestWriteFirmware == true)
                {
                    this.ExecuteFirmwareUpdate();
                    if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                    {
                        Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                        e.Cancel = true;
                        return;
                    }
                    // Success is judged only from the tool's output reaching "100%", as parsed by
                    // OutputDataReceived.
                    if (this.firmwareWriteFinished == true)
                    {
                        // Pauses two seconds after a completed flash before the serial steps
                        // continue.
                        Thread.Sleep(2000);
                        this.BeginInvoke(new Action(() =>
                        {
                            string startMsg = STATUS_START + this.currentOwnId + " ファーム書き込み完了\r\n";
                            this.textBox_status.Text = startMsg + this.textBox_status.Text;
                            return;
                        }));

                    }
                    else
                    {
                        // A failed flash returns without setting e.Cancel, so the completion
                        // handler sees an uncancelled run and uses the firmware flags to show the
                        // timeout or error dialog.
                        Log.Write(Log.LogLevel.ERROR, "バックグラウンド書き込み：ファームウェア書き込みエラー");
                        return;
                    }
                }

                if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                {
                    Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                    e.Cancel = true;
                    return;
                }

                string ModuleMode = null;

                // ExecuteFirmwareUpdate closes the port for the tool, so it is reopened here
                // before talking to the module.
                if (this.TargetPort.IsOpen == false)
                {
                    this.TargetPort.Open();
                }

                // Only "Initial Mode" or "Terminal Mode" lets the run continue; any other reply
                // aborts it.
                ModuleMode = this.TargetPort.CheckOnce();

                if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                {
                    Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                    e.Cancel = true;
                    return;
                }

                if (ModuleMode.Equals("Initial Mode") == false &&
                    ModuleMode.Equals("Terminal Mode") == false)
                {
                    Log.Write(Log.LogLevel.ERROR, "モジュール通信エラー:モジュールモード" + ModuleMode);
                    // Invoke blocks this thread until the user closes the dialog, then the run is
                    // cancelled with controls already re-enabled.
                    this.Invoke(new Action(() =>
                    {
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = STATUS_MODE_ERR;
                            msgForm.MessageText = "モジュールと通信できませんでした。\r\nモジュールは電源投入時のモード選択要求状態、または\r\nターミナルモードのコマンド受付状態である必要があります。\r\n処理を中断します。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        base.EnableUserOperation();
                        return;
                    }));
                    e.Cancel = true;
                    return;
                }

                if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                {
                    Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                    e.Cancel = true;
                    return;
                }

                bool writeComplete = false;
                // Stays "Terminal" when no parameter file is written, so the ID-only path and the
                // save both use the terminal dialect.
                string writePreStatus = "Terminal";

                #region パラメータ＋ID書き込み処理
                // With parameters, the ID is written as the last step of the parameter sequence
                // instead of separately.
                if (this.RequestWriteParameter == true)
                {
                    // The file's Operation value selects the dialect: Configuration and
                    // Operation(Terminal) use the terminal prompts, Operation(Processor) uses
                    // one-line commands answered with OK.
                    if (this.ModuleParameters.Operation.Equals(OPERATION_CONFIGURATION) == true)
                    {
                        writePreStatus = "Terminal";
                    }
                    else if (this.ModuleParameters.Operation.Equals(OPERATION_OPERATION) == true)
                    {
                        writePreStatus = "OperationTerminal";
                    }
                    else if (this.ModuleParameters.Operation.Equals(OPERATION_OPERATION_DIRECT) == true)
                    {
                        writePreStatus = "OperationProcessor";
                    }

                    if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                    {
                        Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                        e.Cancel = true;
                        return;
                    }

                    this.Invoke(new Action(() =>
                    {
                        string startMsg = STATUS_START + this.currentOwnId + " パラメータ書き込み中..\r\n";
                        this.textBox_status.Text = startMsg + this.textBox_status.Text;
                        return;
                    }));

                    // For the processor dialect a module still in terminal mode must be reset by
                    // the user first; the dialog blocks this thread until OK, then two seconds
                    // pass before switching.
                    if (writePreStatus.Equals("OperationProcessor"))
                    {
                        if (ModuleMode.Equals("Terminal Mode"))
                        {
                            this.Invoke(new Action(() =>
                            {   // モジュールのリセットを促す
                                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                                {
                                    msgForm.MessageIcon = SystemIcons.Exclamation;
                                    msgForm.Title = "モジュールリセット";
                                    msgForm.MessageText = "モジュールをリセットした後OKを押してください。";
                                    msgForm.ButtonText = "OK";
                                    msgForm.ShowDialog(this);
                                }
                                return;
                            }));
                            Thread.Sleep(2000);
                        }
                        if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                        {
                            Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                            e.Cancel = true;
                            return;
                        }
                        this.TargetPort.EnterProcessorConfigurationMode();
                        if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                        {
                            Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                            e.Cancel = true;
                            return;
                        }
                        writeComplete = WriteModuleParameterForProcessorMode();
                    }
                    else
                    {
                        // A module at the initial mode selection must be moved into configuration
                        // first; one already at the terminal prompt is written to directly.
                        if (ModuleMode.Equals("Initial Mode"))
                        {
                            this.TargetPort.EnterConfigurationMode();
                            if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                            {
                                Log.Write(Log.LogLevel.ERROR, "バックグラウンド書き込み：中断要求による中断");
                                e.Cancel = true;
                                return;
                            }
                        }
                        writeComplete = WriteModuleParameterForTerminalMode();
                    }
                    // Both write methods have already shown their own error dialog, so only the
                    // status line is added here before cancelling.
                    if (writeComplete == false)
                    {
                        Log.Write(Log.LogLevel.ERROR, "バックグラウンド書き込み：ID&パラメータ書き込み失敗");
                        e.Cancel = true;
                        this.BeginInvoke(new Action(() =>
                        {
                            string startMsg = STATUS_START + this.currentOwnId + STATUS_PARAM_WRITE;
                            this.textBox_status.Text = startMsg + this.textBox_status.Text;
                            return;
                        }));
                        return;
                    }
                    else
                    {
                        if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                        {
                            Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                            e.Cancel = true;
                            return;
                        }

                        // The success line reports ID and parameters together, since the ID was
                        // written inside the parameter sequence.
                        this.BeginInvoke(new Action(() =>
                        {
                            string startMsg = STATUS_START + this.currentOwnId + " ID＆パラメータ書き込み完了\r\n" + STATUS_START + this.currentOwnId + " ID書き込み中..\r\n";
                            this.textBox_status.Text = startMsg + this.textBox_status.Text;
                            return;
                        }));
                    }
                }
                #endregion
                else
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        string startMsg = STATUS_START + this.currentOwnId + " ID書き込み中..\r\n";
                        this.textBox_status.Text = startMsg + this.textBox_status.Text;
                        return;
                    }));

                    // Only reached when writePreStatus was set by the parameter branch, which this
                    // branch never does, so the terminal prompts below handle ID-only writes.
                    if (writePreStatus.Equals("OperationProcessor") == true)
                    {
                        this.TargetPort.EnterProcessorConfigurationMode();

                        if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                        {
                            Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                            e.Cancel = true;
                            return;
                        }

                        this.TargetPort.WriteLine("ownid " + this.currentOwnId);
                        this.TargetPort.ReadTo("OK");
                    }
                    else
                    {
                        if (ModuleMode.Equals("Initial Mode"))
                        {
                            this.TargetPort.EnterConfigurationMode();
                            if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                            {
                                Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                                e.Cancel = true;
                                return;
                            }
                        }

                        // The terminal dialect asks for the ID at a prompt and then echoes it back
                        // as "0x" plus the same four digits; each ReadTo returns only once its
                        // text has arrived.
                        this.TargetPort.WriteLine("ownid");
                        this.TargetPort.ReadTo("  please set Own Node ID (0000 - FFFE) >");
                        this.TargetPort.WriteLine(this.currentOwnId);
                        this.TargetPort.ReadTo("  Own Node ID is 0x" + this.currentOwnId);
                    }
                    // The ID is verified by reading the module's settings back rather than
                    // trusting the echo alone.
                    writeComplete = CompareWroteOwnId();

                    if (writeComplete == false)
                    {
                        e.Cancel = true;
                        Log.Write(Log.LogLevel.ERROR, "バックグラウンド書き込み：IDのみ書き込み失敗");
                        this.BeginInvoke(new Action(() =>
                        {
                            string startMsg = STATUS_START + this.currentOwnId + STATUS_ID_WRITE;
                            this.textBox_status.Text = startMsg + this.textBox_status.Text;
                            return;
                        }));
                        return;
                    }
                    else
                    {
                        if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                        {
                            Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                            e.Cancel = true;
                            return;
                        }

                        this.BeginInvoke(new Action(() =>
                        {
                            string startMsg = STATUS_START + this.currentOwnId + " ID書き込み完了\r\n";
                            this.textBox_status.Text = startMsg + this.textBox_status.Text;
                            return;
                        }));
                    }
                }

                if (this.backgroundWriterWorker.CancellationPending == true) // 中断要求チェック
                {
                    Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断要求による中断");
                    e.Cancel = true;
                    return;
                }

                // The save step runs only after every write and check has passed, so a failed
                // module is not left with partly saved settings by this code.
                this.BeginInvoke(new Action(() =>
                {
                    string startMsg = STATUS_START + this.currentOwnId + " 設定保存中\r\n";
                    this.textBox_status.Text = startMsg + this.textBox_status.Text;
                    return;
                }));

                // The save sequence follows the dialect chosen from the parameter file.
                if (writePreStatus.Equals("OperationProcessor") == true)
                {
                    WriteSaveForOperationProcessor();
                }
                else
                {
                    WriteSaveForTerminall(writePreStatus);
                }
                this.BeginInvoke(new Action(() =>
                {
                    string startMsg = STATUS_START + this.currentOwnId + " 設定保存完了\r\n";
                    this.textBox_status.Text = startMsg + this.textBox_status.Text;
                    return;
                }));
                // Set as the last step, so any exception or early return leaves it false and stops
                // the range from advancing.
                this.ModuleIdWriteComplete = true;
                return;
            }
            catch (Exception ex)
            {
                // Any communication or parsing failure ends the run as cancelled, which makes it
                // resumable.
                Log.FatalErrorMessage(this, ex);
                e.Cancel = true;
                return;
            }
            finally
            {
                // The parameter writes can switch the port to the module's new baud rate; it is
                // put back to 115200 for the next module whether the run succeeded or not.
                if (this.TargetPort != null)
                {
                    if (TargetPort.BaudRate != 115200)
                    {
                        TargetPort.BaudRate = 115200;
                    }
                }
            }
        }

        /// <summary>
        /// ワーカの進行状態を通知不要なため処理を空にする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// ワーカの終了時にメッセージボックスで通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled run only reports and unlocks the controls; currentOwnId is
                // unchanged, so a resume rewrites the same ID.
                if (e.Cancelled == true)
                {
                    string startMsg = "ID:" + this.currentOwnId + " 書き込み中断\r\n";
                    this.textBox_status.Text = startMsg + this.textBox_status.Text;
                    this.Cursor = Cursors.Default;
                    Log.Write(Log.LogLevel.INFO, "バックグラウンド書き込み：中断により終了");
                    base.restartMode = true;
                    base.EnableUserOperation();
                    return;
                }

                // ファームウェア書き込み中のカウントダウンダイアログがまだ残っていれば閉じる //
                if (this.RequestWriteFirmware == true && this.firmwareWriteFinished == false)
                {
                    if (this.WaitModuleResetTimeout == true)
                    {
                        // The timeout dialog is posted instead of shown inline, so this handler
                        // returns first.
                        Action closeForm = new Action(() =>
                        {
                            ShowCountDownTimeoutDialog();
                            return;
                        });
                        BeginInvoke(closeForm);
                        return;
                    }
                    else
                    {
                        // After a user abort no error dialog is shown, and the handler falls
                        // through without advancing because the write did not complete.
                        if (this.backgroungWriterWorkerCancel == false)
                        {
                            Log.Write(Log.LogLevel.ERROR, "バックグラウンド書き込み：ファームウェア書き込みエラーによる終了");
                            using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                            {
                                msgForm.MessageIcon = SystemIcons.Error;
                                msgForm.Title = "ファームウェア書き込みエラー";
                                msgForm.MessageText = "ファームウェアの書き込みに失敗しました。";
                                msgForm.ButtonText = "OK";
                                msgForm.ShowDialog(this);
                            }
                            base.EnableUserOperation();
                            return;
                        }
                    }
                }

                // Only a run that reached the save step advances to the next ID.
                if (this.ModuleIdWriteComplete == true)
                {
                    UpdateContinusInfoDiaplay();
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// ファームウェアの書き込みを実行する処理のスレッドプロシージャ部
        /// </summary>
        private void ExecuteFirmwareUpdate()
        {
            try
            {
                // Both flags are reset so the output handler starts this flash fresh.
                this.firmwareWriteFinished = false;
                this.firmwareWriteStart = false;
                Process writerProcess = new Process();

                // Shell execution must be off for output redirection; the tool runs with no
                // console window.
                writerProcess.StartInfo.UseShellExecute = false;
                writerProcess.StartInfo.RedirectStandardOutput = true;
                // Output lines arrive on a pool thread, where OutputDataReceived drives the
                // countdown dialog and the completion flag.
                writerProcess.OutputDataReceived += this.OutputDataReceived;
                writerProcess.StartInfo.FileName = this.textBox_toolPath.Text; // 書き込みツールを直接起動する
                writerProcess.StartInfo.RedirectStandardInput = false;
                writerProcess.StartInfo.CreateNoWindow = true;

                if (this.TargetPort.IsOpen == true)
                {
                    // The tool opens the same COM port itself, so this form's handle is released
                    // first.
                    this.TargetPort.Close();
                }
                // Arguments are the port name, fixed tool options and the firmware path in quotes,
                // so paths with spaces stay one argument.
                writerProcess.StartInfo.Arguments = this.TargetPort.PortName + "!d* 115200 \"" + this.textBox_firmwarePath.Text + "\"";
                writerProcess.Start();

                // Asynchronous reading must start before the wait, or no output events would fire
                // while the worker thread is blocked.
                writerProcess.BeginOutputReadLine();
                writerProcess.WaitForExit();
                writerProcess.Close();
                Console.ReadLine();
            }
            catch (Exception ex)
            {
                // A failure to start or run the tool is logged and closes the form.
                Log.FatalErrorMessage(this, ex);
                this.Close();
            }
        }

        #endregion バックグラウンドワーカー

        #region ボタンクリックイベントハンドラ

        /// <summary>
        ///  IDリセットのクリック(モードの参照、本ツールで扱った有効IDを取り消す)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_resetId_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, "IDリセットボタンクリック");

                // Nothing changes unless the user confirms; any result other than Cancel goes
                // ahead.
                DialogResult msgresult = DialogResult.OK;
                using (CustomOperationMessageTwoButtonsForm msgForm = new CustomOperationMessageTwoButtonsForm())
                {
                    msgForm.MessageIcon = SystemIcons.Question;
                    msgForm.Title = "IDリセット";
                    msgForm.MessageText = "IDをリセットしますか？";
                    msgForm.ButtonFirstText = "OK";
                    msgForm.ButtonSecondText = "キャンセル";
                    msgresult = msgForm.ShowDialog(this);
                }

                if (msgresult == DialogResult.Cancel)
                {
                    Log.Write(Log.LogLevel.INFO, "IDリセット確認ダイアログ：キャンセル");
                    return;
                }

                Log.Write(Log.LogLevel.INFO, "IDリセット確認ダイアログ：OK");

                // All range state is cleared, so the next start records a new first ID.
                this.idTextBox_startId.Clear();
                this.idTextBox_endId.Clear();
                this.decimalIdTextBox_startId.Clear();
                this.decimalIdTextBox_endId.Clear();
                this.lastWrittenOwnId = "";
                this.endOwnId = "";
                this.firstStartOwnId = "";
                // Settings are changed only in memory; they are written to disk when the form
                // closes.
                Properties.Settings.Default.ES920LRCurrentOwnId = this.lastWrittenOwnId;
                Properties.Settings.Default.ES920LREndOwnId = this.endOwnId;
                Properties.Settings.Default.ES920LRFirstStartOwnId = this.firstStartOwnId;
                this.label_lastWriteId.Visible = false;
                this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                this.textBox_status.Clear();

                // テキストボックスをアクティブ化する
                this.decimalIdTextBox_startId.ReadOnly = false;
                this.decimalIdTextBox_endId.ReadOnly = false;
                this.idTextBox_startId.ReadOnly = false;
                this.idTextBox_endId.ReadOnly = false;

                // Marks the form as having no resumable range.
                base.restartMode = false;
                base.EnableUserOperation();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// COM ポートチェックボタンの挙動(COMを使って最低限の接続ができるかを確認する。)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_comCheck_Click(object sender, EventArgs e)
        {
            const string COM_CHECK_ERROR = "COMテストエラー";

            try
            {
                if (this.TargetPort != null)
                {
                    // A port that has disappeared is released so the next check reports that no
                    // COM is selected.
                    if (!ComPortListener.IsConnected(this.TargetPort.PortName))
                    {
                        this.TargetPort.Close();
                        this.TargetPort.Dispose();
                        this.TargetPort = null;
                        Log.Write(Log.LogLevel.ERROR, "COMテスト：選択されたCOMが見つかりませんでした");
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = COM_CHECK_ERROR;
                            msgForm.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        return;
                    }
                    // Sends an empty line without reading any reply, so success only shows that
                    // the port opens and accepts a write.
                    if (TargetPort.IsOpen == false)
                    {
                        TargetPort.Open();
                    }
                    TargetPort.WriteLine("");
                }
                else
                {   // 選択されているCOMが見つからない場合など
                    // Reached when no port was picked or a previous check released it.
                    Log.Write(Log.LogLevel.ERROR, "COMテスト：COM未選択");
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = COM_CHECK_ERROR;
                        msgForm.MessageText = "COMを選択してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// 書き込みファイル選択ボタンの挙動としてファイルダイアログを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_openFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, "書き込みファイル選択ボタンクリック");

                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (!string.IsNullOrEmpty(this.textBox_firmwarePath.Text))
                {
                    // The dialog starts in the folder of the current path; for the default folder
                    // path this is its parent folder.
                    openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.textBox_firmwarePath.Text);
                }
                else
                {
                    openFileDialog.InitialDirectory = "";
                }
                openFileDialog.Filter = "S19ファイル(*.srec) | *.srec";
                openFileDialog.RestoreDirectory = true;
                // Cleared here as well, although executeWrite sets it again from the mode on every
                // start.
                this.RequestWriteFirmware = false;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // CheckBinaryFile updates the text box only when the chosen file passes its
                    // checks.
                    CheckBinaryFile(openFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 書き込みツール選択ボタンの挙動としてファイルダイアログを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, "書き込みツール選択ボタンクリック");

                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (!string.IsNullOrEmpty(this.textBox_toolPath.Text))
                {
                    // Starts in the folder of the current tool path, the same way as the firmware
                    // picker.
                    openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.textBox_toolPath.Text);
                }
                else
                {
                    openFileDialog.InitialDirectory = "";
                }
                openFileDialog.Filter = "exeファイル(*.exe) | *.exe";
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // CheckToolFile accepts only a file whose name matches exeFileName exactly.
                    CheckToolFile(openFileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// パラメータファイル選択ボタンの挙動としてファイルダイアログを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_openParamFile_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, "パラメータファイル選択ボタンクリック");

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "csv file (*.csv)|*.csv";
                openFileDialog.RestoreDirectory = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Log.Write(Log.LogLevel.INFO, "ファイル名:" + System.IO.Path.GetFileName(openFileDialog.FileName));
                    // The import runs before the path is shown, so a failing file leaves the
                    // previous path and parameters in place.
                    this.ModuleParameters = Es920lrParam.ImportCsv(openFileDialog.FileName);
                    this.textBox_parameterPath.Text = openFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// パラメータファイル編集ボタンの挙動としてパラメータ編集ダイアログを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_paramSetting_Click(object sender, EventArgs e)
        {
            Log.Write(Log.LogLevel.INFO, "パラメータファイル編集ボタンクリック");
            Log.Write(Log.LogLevel.INFO, "編集パラメータファイル:" + System.IO.Path.GetFileName(this.textBox_parameterPath.Text));

            // The edit dialog needs an existing, readable file, so the three checks below return
            // early with their own message.
            if (string.IsNullOrEmpty(this.textBox_parameterPath.Text) == true)
            {
                Log.Write(Log.LogLevel.ERROR, "パラメータファイルが指定されていません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "パラメータファイル指定エラー";
                    msgForm.MessageText = "編集するパラメータファイルを選択してください。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return;
            }
            if (System.IO.File.Exists(this.textBox_parameterPath.Text) == false)
            {
                Log.Write(Log.LogLevel.ERROR, "パラメータファイルがみつかりません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "パラメータファイル指定エラー";
                    msgForm.MessageText = "パラメータファイルが見つかりませんでした。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return;
            }

            try
            {
                // The file is re-imported to confirm it still parses before it is edited.
                this.ModuleParameters = Es920lrParam.ImportCsv(this.textBox_parameterPath.Text);
            }
            catch (Exception ex)
            {
                Log.Write(Log.LogLevel.ERROR, "パラメータファイル読み出しエラー");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "パラメータファイルエラー";
                    msgForm.MessageText = ex.Message;
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return;
            }

            try
            {
                // Set before the settings dialog is created, so it is in place for anything that
                // reads ParameterFileOpenKind during that dialog.
                this.paramFileOpenKind = "Edit";
                ES920LRFirmSetting esSettingForm = new ES920LRFirmSetting();
                esSettingForm.ShowDialog(this);
                // An empty result path means the dialog produced no file, and the current
                // parameters stay unchanged.
                if (!string.IsNullOrEmpty(esSettingForm.ModuleParameterFilePath))
                {
                    if (System.IO.File.Exists(esSettingForm.ModuleParameterFilePath) == false)
                    {
                        Log.Write(Log.LogLevel.ERROR, "パラメータファイルがみつかりません。");
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "パラメータファイルエラー";
                            msgForm.MessageText = "パラメータファイルが見つかりませんでした。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        // A returned path with no file behind it clears the path text, so later
                        // starts report that no file is selected.
                        this.textBox_parameterPath.Text = "";
                    }
                    else
                    {
                        try
                        {
                            Log.Write(Log.LogLevel.INFO, "編集後適用パラメータファイル:" + System.IO.Path.GetFileName(esSettingForm.ModuleParameterFilePath));
                            // The saved result is imported at once, so the next start writes the
                            // edited values.
                            this.ModuleParameters = Es920lrParam.ImportCsv(esSettingForm.ModuleParameterFilePath);
                            this.textBox_parameterPath.Text = esSettingForm.ModuleParameterFilePath;
                        }
                        catch (Exception ex)
                        {
                            Log.Write(Log.LogLevel.ERROR, "パラメータファイル読み出しエラー");
                            this.textBox_parameterPath.Text = "";
                            using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                            {
                                msgForm.MessageIcon = SystemIcons.Error;
                                msgForm.Title = "パラメータファイル読み出しエラー";
                                msgForm.MessageText = ex.Message;
                                msgForm.ButtonText = "OK";
                                msgForm.ShowDialog(this);
                            }
                        }
                    }
                }
                esSettingForm.Dispose();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// パラメータファイルを新規作成ボタンの挙動としてパラメータ編集ダイアログを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_newParamSetting_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, "パラメータファイル新規作成ボタンクリック");

                // Same flow as editing, but marked "New" and without needing an existing file
                // first.
                this.paramFileOpenKind = "New";
                ES920LRFirmSetting esSettingForm = new ES920LRFirmSetting();
                esSettingForm.ShowDialog(this);
                if (!string.IsNullOrEmpty(esSettingForm.ModuleParameterFilePath))
                {
                    if (System.IO.File.Exists(esSettingForm.ModuleParameterFilePath) == false)
                    {
                        Log.Write(Log.LogLevel.ERROR, "新規作成パラメータファイルが見つかりませんでした。");
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "パラメータファイル指定エラー";
                            msgForm.MessageText = "パラメータファイルが見つかりませんでした。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        // The path is cleared when the created file cannot be found.
                        this.textBox_parameterPath.Text = "";
                    }
                    else
                    {
                        try
                        {
                            Log.Write(Log.LogLevel.INFO, "新規作成パラメータファイル適用 ファイル：" + System.IO.Path.GetFileName(esSettingForm.ModuleParameterFilePath));
                            this.ModuleParameters = Es920lrParam.ImportCsv(esSettingForm.ModuleParameterFilePath);
                            this.textBox_parameterPath.Text = esSettingForm.ModuleParameterFilePath;
                        }
                        catch (Exception ex)
                        {
                            this.textBox_parameterPath.Text = "";
                            Log.Write(Log.LogLevel.ERROR, "新規作成パラメータファイルからのパラメータ読み出しに失敗しました。");
                            using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                            {
                                msgForm.MessageIcon = SystemIcons.Error;
                                msgForm.Title = "パラメータ読出しエラー";
                                msgForm.MessageText = ex.Message;
                                msgForm.ButtonText = "OK";
                                msgForm.ShowDialog(this);
                            }
                        }
                    }
                }
                esSettingForm.Dispose();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }
        #endregion ボタンクリックイベントハンドラ

        /// <summary>
        /// 書き込み途中のIDと終了予定のIDからプログレスバーに表示する進捗を更新する
        /// </summary>
        /// <param name="first_start_ownId"></param>
        /// <param name="current_ownId"></param>
        /// <param name="end_ownId"></param>
        private void UpdateProgressBarValue(string first_start_ownId, string current_ownId, string end_ownId)
        {
            try
            {
                // All three IDs are parsed as hex; an invalid one throws and is logged, leaving
                // the bar as it was.
                int startId = Convert.ToInt32(first_start_ownId, 16);
                int currentId = Convert.ToInt32(current_ownId, 16);
                int endId = Convert.ToInt32(end_ownId, 16);

                if (endId != startId)
                {
                    // Counts are inclusive: start "0010", current "0014", end "0019" gives 5
                    // written of 10, so 50; the final ID gives 100.
                    this.progressBar_continusWriting.Value = ((currentId - startId + 1) * 100) / (endId - startId + 1);
                }
                else
                {
                    // A range of one ID shows 0 here; UpdateContinusInfoDiaplay sets 100 itself
                    // for that case.
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 連続書き込み開始前チェック
        /// </summary>
        /// <returns></returns>
        private bool PrecheckContinusStart()
        {
            // 書き込み対象のポートが選択されているかを確認する
            if (this.TargetPort == null)
            {
                // The null check must come before IsConnected, which reads PortName from the
                // target.
                Log.Write(Log.LogLevel.ERROR, "COMが選択されていません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "COM設定エラー";
                    msgForm.MessageText = "COMが選択されていません。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return false;
            }

            // 使用しているCOMポートがPCに繫がっているか
            if (!ComPortListener.IsConnected(this.TargetPort.PortName))
            {
                // A port that was selected but is no longer connected stops the start.
                Log.Write(Log.LogLevel.ERROR, "モジュールが接続されていません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "モジュール接続エラー";
                    msgForm.MessageText = "モジュールが接続されていません。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return false;
            }

            // 前回の連続書き込みが動作中かを確認する(前回の書き込みジョブが残っているかの確認)
            if (this.backgroundWriterWorker.IsBusy == true)
            {
                // A run still in progress would make RunWorkerAsync throw, so it is refused here
                // with a message.
                Log.Write(Log.LogLevel.ERROR, "書き込み処理実行中です。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "二重起動";
                    msgForm.MessageText = "書き込み処理実行中です。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 連続書き込み開始ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_continusStart(object sender, EventArgs e)
        {
            Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始ボタンクリック");
            try
            {
                if (PrecheckContinusStart() == false)
                {
                    return;
                }

                // 初回連続書き込みか判断し、書き込み情報をクリアする
                this.textBox_status.ResetText();

                // ID欄の前チェックで16進数が設定されているかを確認する
                this.currentOwnId = this.idTextBox_startId.Text;
                this.endOwnId = this.idTextBox_endId.Text;

                if (string.IsNullOrEmpty(this.currentOwnId) || string.IsNullOrEmpty(this.endOwnId))
                {
                    Log.Write(Log.LogLevel.ERROR, "書き込み未指定エラー");
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "書き込みIDエラー";
                        msgForm.MessageText = "書き込みIDを設定してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    return;
                }
                // A non-hex ID throws here and is only logged; start equal to end is allowed,
                // which writes a single module.
                decimal start = Convert.ToInt32(this.currentOwnId, 16);
                this.decimalEndId = Convert.ToInt32(this.endOwnId, 16);
                if (start > this.decimalEndId)
                {
                    Log.Write(Log.LogLevel.ERROR, "ID指定エラー 開始ID" + this.currentOwnId + ":終了ID" + this.endOwnId);
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "書き込みIDエラー";
                        msgForm.MessageText = "書き込みIDは、終了値が開始値以上になるように設定してください。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    return;
                }

                // 初回の場合は開始IDを記録する
                if (string.IsNullOrEmpty(this.firstStartOwnId))
                {
                    this.firstStartOwnId = this.currentOwnId;
                }

                // 指定された開始IDが前回書き込みで利用したIDが同じか、初回実行かを判断する。
                if (this.currentOwnId.Equals(this.firstStartOwnId))
                {   // 開始IDが初回開始IDと同じであればプログレスバーを初期化する
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }

                executeWrite();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 連続書き込みの処理を実行する
        /// </summary>
        private void executeWrite()
        {
            // Both requests are recomputed from the mode on every start.
            this.RequestWriteFirmware = false;
            this.RequestWriteParameter = false;

            // ファームウェア書き込みファイルにパスがあるか確認する
            if (this.radioButton_writeFwPlus.Checked == true || this.radioButton_writeAll.Checked == true)
            {
                // Both checks show their own dialogs; firmware is requested only when the image
                // and the tool both pass.
                CheckBinaryFile(this.textBox_firmwarePath.Text);
                CheckToolFile(this.textBox_toolPath.Text);

                if (!(this.IsBinaryFile == true && this.IsToolFile == true))
                {
                    return;
                }
                this.RequestWriteFirmware = true;
            }

            // パラメータファイルの指定と読込確認する
            if (this.radioButton_writeParam.Checked == true || this.radioButton_writeAll.Checked == true)
            {
                // Parameter modes need a selected, existing, readable file; each failure shows a
                // message and nothing starts.
                if (!string.IsNullOrEmpty(this.textBox_parameterPath.Text))
                {
                    if (System.IO.File.Exists(this.textBox_parameterPath.Text) == false)
                    {
                        Log.Write(Log.LogLevel.ERROR, "パラメータファイルがみつかりませんでした。");
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "パラメータファイル指定エラー";
                            msgForm.MessageText = "パラメータファイルが見つかりませんでした";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        return;
                    }
                    try
                    {
                        // The file is re-imported at start, so edits saved since it was selected
                        // are used.
                        this.ModuleParameters = Es920lrParam.ImportCsv(this.textBox_parameterPath.Text);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(Log.LogLevel.ERROR, "パラメータファイルの読み出しに失敗しました。ファイル:" + System.IO.Path.GetFileName(this.textBox_parameterPath.Text));
                        // A file that fails to parse clears the path so it is not offered again.
                        this.textBox_parameterPath.Text = "";
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            msgForm.MessageIcon = SystemIcons.Error;
                            msgForm.Title = "パラメータ読出しエラー";
                            msgForm.MessageText = ex.Message;
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        return;
                    }

                    // Parameters are requested only when the import produced an object.
                    if (this.ModuleParameters != null)
                    {
                        this.RequestWriteParameter = true;
                    }
                }
                else
                {
                    Log.Write(Log.LogLevel.ERROR, "パラメータファイルが選択されていません");
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "パラメータファイル指定エラー";
                        msgForm.MessageText = "パラメータファイルが選択されていません。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    return;
                }
            }

            // 開始までの動作切り分けログ
            if (this.radioButton_writeIdOnly.Checked)
            {
                Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：IDのみ書き込み");
            }
            else if (this.radioButton_writeFwPlus.Checked)
            {
                Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：ID＋ファームウェア書き込み");
            }
            else if (this.radioButton_writeParam.Checked)
            {
                Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：ID＋パラメータ書き込み");
            }
            else
            {
                Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：ID＋ファーム＋パラメータ書き込み");
            }

            // テキストボックスを編集できないように制御する
            this.decimalIdTextBox_startId.ReadOnly = true;
            this.decimalIdTextBox_endId.ReadOnly = true;
            this.idTextBox_startId.ReadOnly = true;
            this.idTextBox_endId.ReadOnly = true;

            this.ExecuteBackGroundWriter();
        }

        /// <summary>
        /// 連続書き込み再開確認メッセージボックスを表示する
        /// </summary>
        /// <returns></returns>
        private DialogResult showRestartDialog()
        {
            // button_restart_Click treats Cancel and No specially and handles any other result as
            // continuing from currentOwnId.
            DialogResult msgResult = DialogResult.Cancel;
            using (CustomOperationMessageThreeButtonsForm msgForm = new CustomOperationMessageThreeButtonsForm())
            {
                msgForm.MessageIcon = SystemIcons.Exclamation;
                msgForm.Title = "書き込み再開";
                msgForm.MessageText = "再開しますか？\r\n「はい」の場合は、" + this.currentOwnId + "(16進)から書き込みを開始します。\r\n「いいえ」の場合は、開始IDから開始します。";
                msgForm.ButtonFirstText = "はい";
                msgForm.ButtonSecondText = "いいえ";
                msgForm.ButtonThirdText = "キャンセル";
                msgResult = msgForm.ShowDialog(this);
            }
            return msgResult;
        }

        /// <summary>
        /// 再開ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_restart_Click(object sender, EventArgs e)
        {
            Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：再開ボタン押下");

            try
            {
                //　再開の前チェックと最終書き込み対象IDがある場合はその書き込みの継続確認をする
                if (PrecheckContinusStart() == false)
                {
                    return;
                }

                // currentOwnId is non-empty once a run or the Load handler has set it, which is
                // when there is something to resume.
                if (!string.IsNullOrEmpty(this.currentOwnId))
                {
                    var result = this.showRestartDialog();
                    if (result == DialogResult.Cancel)
                    {
                        Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：再開キャンセル");
                        return;
                    }
                    else if (result == DialogResult.No)
                    {
                        Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：開始IDから再開");
                        // No restarts from the start box, clearing the status log.
                        this.textBox_status.ResetText();
                        this.currentOwnId = this.idTextBox_startId.Text;
                        this.endOwnId = this.idTextBox_endId.Text;
                        this.decimalEndId = Convert.ToInt32(this.endOwnId, 16); // 終了IDの変更があるのかの確認用に取得
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.INFO, "ID連続書き込み開始：続きから再開");
                        // Continuing keeps currentOwnId and only re-reads the end box, which the
                        // ID boxes' read-only state normally keeps unchanged.
                        this.endOwnId = this.idTextBox_endId.Text;
                        this.decimalEndId = Convert.ToInt32(this.endOwnId, 16); // 終了IDの変更があるのかの確認用に取得
                    }
                }
                else
                {   // 書き込み対象IDが未設定の場合
                    // With no current ID the range is taken from the boxes, as a first start
                    // would.
                    this.textBox_status.ResetText();
                    this.currentOwnId = this.idTextBox_startId.Text;
                    this.endOwnId = this.idTextBox_endId.Text;
                    this.decimalEndId = Convert.ToInt32(this.endOwnId, 16); // 終了IDの変更があるのかの確認用に取得
                }

                // 初回の場合は開始IDを記録する
                if (string.IsNullOrEmpty(this.firstStartOwnId))
                {
                    // The first ID is recorded only once per range, so progress stays relative to
                    // the original start.
                    this.firstStartOwnId = this.currentOwnId;
                }
                // 指定された開始IDが前回書き込みで利用したIDが同じか、初回実行かを判断する。
                if (this.currentOwnId.Equals(this.firstStartOwnId))
                {   // 開始IDが初回開始IDと同じであればプログレスバーを初期化する
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }

                // The rest of the checks and the launch are shared with the start button.
                executeWrite();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 中断ボタンアクション
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_continusStop_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, "連続書き込み中断ボタンクリック");
                // 中止フラグを立てて、書き込みを中断する
                if (this.backgroundWriterWorker.IsBusy == true)
                {
                    // Setting the flag before CancelAsync suppresses the firmware error dialog
                    // when the aborted flash ends.
                    this.backgroungWriterWorkerCancel = true;
                    this.backgroundWriterWorker.CancelAsync();  // キャンセル命令

                    // Processが取得できたらファイル書き込み中なのでKill
                    Process[] myProcesses = Process.GetProcessesByName(exeFileName.Split('.')[0]);
                    if (myProcesses.Length != 0)
                    {
                        myProcesses[0].Kill();
                    }
                }
                // The wait cursor stays until the cancelled branch of the completion handler puts
                // back the default.
                this.Cursor = Cursors.WaitCursor;
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                base.EnableUserOperation();
            }
        }
        #endregion 画面コントロール制御関連メソッド

        #region モジュールリセット待ちダイアログ

        /// <summary>
        /// カウントダウン表示ダイアログ
        /// </summary>
        private void ShowCountDownDialog()
        {
            try
            {
                // The count is reset before the timer starts, so each dialog shows a full ten
                // seconds.
                this.CountDownSec = 10;
                this.moduleResetCountDownTimer.Start();

                this.msgForm = new CustomOperationMessageForm();
                this.msgForm.MessageIcon = SystemIcons.Information;
                this.msgForm.Title = "モジュールのリセット";
                this.msgForm.MessageText = "書き込みを開始します。\r\nモジュールのリセットボタンを押下してください。残り" + this.CountDownSec.ToString() + "秒";
                this.msgForm.ButtonText = "キャンセル";

                // ShowDialog blocks this UI call while still handling the timer's posted updates,
                // which can close the dialog from outside.
                DialogResult msgResult = this.msgForm.ShowDialog(this);
                // A null msgForm means the timer or OutputDataReceived already closed and disposed
                // it; otherwise the user pressed the dialog's button.
                if (this.msgForm != null)
                {
                    this.moduleResetCountDownTimer.Stop();
                    this.msgForm.Hide();
                    this.msgForm.Dispose();
                    this.msgForm = null;
                    // Cancelling the countdown aborts the run like the stop button, and the range
                    // stays resumable.
                    if (msgResult == DialogResult.Cancel)
                    {
                        Log.Write(Log.LogLevel.INFO, "連続書き込みファーム書き込みカウントダウンのキャンセル");
                        if (this.backgroundWriterWorker.IsBusy == true)
                        {
                            this.backgroungWriterWorkerCancel = true;
                            this.backgroundWriterWorker.CancelAsync();  // キャンセル命令

                            // Processが取得できたらファイル書き込み中なのでKill
                            Process[] myProcesses = Process.GetProcessesByName(exeFileName.Split('.')[0]);
                            if (myProcesses.Length != 0)
                            {
                                myProcesses[0].Kill();
                            }
                        }
                        base.restartMode = true;
                        base.EnableUserOperation();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// モジュールリセット待ちカウントダウンタイマー作成
        /// </summary>
        /// <returns></returns>
        private System.Timers.Timer CreateModuleResetCountDownTimer()
        {
            // System.Timers raises Elapsed on a pool thread every 1000 ms, so the UI update below
            // is marshalled with BeginInvoke.
            System.Timers.Timer timer = new System.Timers.Timer(1000);
            timer.Elapsed += (sender, e) =>
            {
                // Starting at 10, the tenth tick reaches 0 and stops the timer, about ten seconds
                // after ShowCountDownDialog started it.
                this.CountDownSec--;
                if (this.CountDownSec == 0)
                {
                    timer.Stop();
                }
                Action countDown = new Action(() =>
                {
                    this.msgForm.MessageText = "書き込みを開始します。\r\nモジュールのリセットボタンを押下してください。残り" + this.CountDownSec.ToString() + "秒";
                    // At zero the dialog is closed and nulled, so ShowCountDownDialog returns
                    // without treating it as a cancel; the run then depends on the tool's own
                    // outcome.
                    if (this.CountDownSec == 0)
                    {
                        if (this.msgForm != null && this.msgForm.Visible == true)
                        {
                            this.msgForm.Hide();
                            this.msgForm.Dispose();
                            this.msgForm = null;
                        }
                        Log.Write(Log.LogLevel.INFO, "連続書き込みファーム書き込みカウントダウンダイアログ：タイムアウトによるクローズ");
                    }
                    return;
                });
                this.BeginInvoke(countDown);
            };
            return timer;
        }

        /// <summary>
        /// カウントダウンタイムアウトダイアログ
        /// </summary>
        private void ShowCountDownTimeoutDialog()
        {
            Log.Write(Log.LogLevel.INFO, "カウントダウンタイムアウトダイアログ表示");

            // カウントダウン内でModuleResetTimeoutを捉えた場合の処理
            this.WaitModuleResetTimeout = false;
            using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
            {
                msgForm.MessageIcon = SystemIcons.Information;
                msgForm.Title = "モジュールリセット待ちタイムアウト";
                msgForm.MessageText = "タイムアウトしました。";
                msgForm.ShowDialog(this);
            }
            // A timeout leaves the range resumable at the same ID.
            base.restartMode = true;
            base.EnableUserOperation();
        }

        #endregion モジュールリセット待ちダイアログ

        #region ツールの実行関連メソッド

        /// <summary>
        /// ツールの実行中の出力を参照する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // A null Data line marks the end of the tool's output stream.
            if (e.Data != null)
            {
                string buf = e.Data;
                // Only the flag is set here; the timeout dialog is shown by the completion handler
                // after the tool exits.
                if (buf.StartsWith("Waiting for HC(S)08/ColdFire/Kinetis reset ACK (timeout: 0s)..."))
                {
                    this.WaitModuleResetTimeout = true;
                    return;
                }
                // The address range line is taken as the tool being ready, which opens the reset
                // countdown on the UI thread.
                if (buf.StartsWith("Source address range:"))
                {   // アドレスレンジの出力で書き込み準備が完了したと判断し、カウントダウンを表示する
                    Action countDown = new Action(() =>
                    {
                        this.ShowCountDownDialog();
                        return;
                    });
                    this.BeginInvoke(countDown);
                }
                else if (buf.StartsWith("Memory programming block 0: W") || buf.StartsWith("Memory programmed"))
                {
                    // The first programming progress line stops the countdown, since the module
                    // has responded.
                    if (moduleResetCountDownTimer.Enabled == true)
                    {
                        moduleResetCountDownTimer.Stop();
                    }

                    if (this.firmwareWriteStart == false)
                    {
                        this.firmwareWriteStart = true;
                        Action showWritingStatus = new Action(() =>
                        {
                            string startMsg = "ID:" + this.currentOwnId + " ファーム書き込み中..\r\n";
                            this.textBox_status.Text = startMsg + this.textBox_status.Text;
                            if (this.msgForm != null && this.msgForm.Visible == true)
                            {
                                this.msgForm.Hide();
                                this.msgForm.Dispose();
                                this.msgForm = null;
                            }
                            return;
                        });
                        this.BeginInvoke(showWritingStatus);
                    }

                    // The percentage is the last space-separated token; for "37%" endIndex is 2
                    // and length 2, so Substring gives "37".
                    string[] sub = buf.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    string substr = sub[sub.Length - 1];
                    int startIndex = 0;
                    int endIndex = substr.Length - 1;
                    int length = endIndex - startIndex;

                    int percent = int.Parse(substr.Substring(0, length));  // %を除いた状態にし、数値変換できるようにする
                    // Only the exact token "100%" marks the flash as finished.
                    if (substr.Equals("100%") == true)
                    {
                        this.firmwareWriteFinished = true;
                    }
                }
            }
        }

        /// <summary>
        /// 端末モードの書き込み処理
        /// </summary>
        /// <param name="nextOperation"></param>
        private void WriteSaveForTerminall(string nextOperation)
        {
            // For Operation(Terminal) the module is switched to operation before saving, waiting
            // for the confirmation and the next prompt.
            if (nextOperation.Equals("OperationTerminal"))
            {
                this.TargetPort.WriteLine("operation");
                this.TargetPort.ReadTo("  select number > ");
                this.TargetPort.WriteLine("2");
                this.TargetPort.ReadTo("  Operation is selected.");
                this.TargetPort.ReadTo("LORA > ");
            }

            // The save command must be confirmed before the run counts as complete.
            this.TargetPort.WriteLine("save");
            this.TargetPort.ReadTo("save parameter ... Done");
        }


        /// <summary>
        /// Configurationで通信した状態から通信モードに切り替えるコマンド送信と設定の保存
        /// </summary>
        private void WriteSaveForOperationProcessor()
        {
            // The processor dialect needs one OK for the mode switch and one for the save.
            this.TargetPort.WriteLine("operation 2");
            this.TargetPort.ReadTo("OK");
            this.TargetPort.WriteLine("save");
            this.TargetPort.ReadTo("OK");
        }

        /// <summary>
        /// 現在のステータスを参照して一括書き込み終了時の表示内容をコントロールする
        /// </summary>
        private void UpdateContinusInfoDiaplay()
        {
            try
            {
                // Reports the finished ID before any progress or range update.
                string startMsg = "ID:" + this.currentOwnId + " 書き込み完了\r\n";
                this.textBox_status.Text = startMsg + this.textBox_status.Text;

                int currentOwnId_int = Convert.ToInt32(this.currentOwnId, 16);
                int startOwnId_int = Convert.ToInt32(this.firstStartOwnId, 16);

                // A range of one ID would give 0 from UpdateProgressBarValue, so the bar is set to
                // 100 directly.
                if (this.decimalEndId != startOwnId_int)
                {
                    UpdateProgressBarValue(this.firstStartOwnId, this.currentOwnId, this.endOwnId);
                }
                else
                {
                    this.progressBar_continusWriting.Value = 100;
                }
                // The written ID is recorded before advancing, so settings save the last finished
                // ID rather than the next one.
                this.lastWrittenOwnId = this.currentOwnId;
                currentOwnId_int++;
                // The range ends once the next ID passes the end: with end "0019" (25), finishing
                // 25 gives 26, which is greater.
                if (this.decimalEndId < currentOwnId_int)
                {
                    startMsg = "全台書き込み完了\r\n";
                    this.textBox_status.Text = startMsg + this.textBox_status.Text;
                    this.progressBar_continusWriting.Value = 100;
                    // Clearing the range state makes the settings saved on close empty, so the
                    // next start takes the first-run branch.
                    this.lastWrittenOwnId = "";
                    this.endOwnId = "";
                    this.firstStartOwnId = "";
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Information;
                        msgForm.Title = "全台書き込み完了";
                        msgForm.MessageText = "全台書き込みが完了しました。";
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    base.restartMode = false;
                    this.decimalIdTextBox_startId.ReadOnly = false;
                    this.decimalIdTextBox_endId.ReadOnly = false;
                    this.idTextBox_startId.ReadOnly = false;
                    this.idTextBox_endId.ReadOnly = false;
                    base.EnableUserOperation();
                }
                else
                {
                    startMsg = "次モジュール接続待ち....\r\n";
                    this.textBox_status.Text = startMsg + this.textBox_status.Text;
                    // Formatted the same way as the boxes, e.g. 255 plus one becomes "0100".
                    this.currentOwnId = currentOwnId_int.ToString("X4");
                    // 次モジュールの接続確認をバックグラウンドで行う
                    Task.Run(() =>
                    {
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
        /// 次モジュールを待つ
        /// </summary>
        private void waitNextModule()
        {
            try
            {
                // The dialog is created and shown on the UI thread; the stop button is disabled so
                // the wait can only end through the dialog's own button.
                this.Invoke(new Action(() =>
                        {
                            this.button_stop.Enabled = false;
                            this.msgNextWaitModuleForm = new CustomOperationMessageForm();
                            this.msgNextWaitModuleForm.Title = "モジュールの接続";
                            this.msgNextWaitModuleForm.MessageIcon = SystemIcons.Exclamation;
                            this.msgNextWaitModuleForm.MessageText = "次のモジュールを接続してください。";
                            this.msgNextWaitModuleForm.ButtonText = "キャンセル";
                            this.msgNextWaitModuleForm.Show(this);
                        }));

                // A fresh listener is used for the wait; the loop acts only when CheckIfAccepted
                // returns exactly one port.
                ComPortListener portListener = new ComPortListener();

                while (true)
                {
                    // The dialog's click flag is polled from this thread to end the wait.
                    if (this.msgNextWaitModuleForm.IsButtonClicked == true)
                    {
                        break;
                    }
                    // モジュール認識確認 AddDeviceが行われるのを待つ
                    string[] newPorts = portListener.CheckIfAccepted();
                    // 接続ポートがこれまでと同じならそのまま、異なっていればポートを開き直す
                    if (newPorts != null && newPorts.Length == 1)
                    {
                        // The same port name means the current object is kept and reopened on the
                        // UI thread below.
                        if (this.TargetPort.PortName.Equals(newPorts[0]) == true)
                        {
                            break;
                        }
                        else
                        {   // ポートが別ポートの新規デバイスで上がっていれば書き込み対象を書き換える
                            // A new port name replaces TargetPort; it is nulled first so a failed
                            // open leaves no stale port behind.
                            this.TargetPort.Close();
                            this.TargetPort.Dispose();
                            this.TargetPort = null;  // 次ポートの自動取得に失敗したとき用

                            int retryCount = 0;
                            while (true)
                            {
                                try
                                {
                                    // 取得に失敗した可能性がある
                                    this.TargetPort = new SerialPort_ES920LR(newPorts[0]);
                                    this.TargetPort.Open();
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    Log.Write(Log.LogLevel.ERROR, "次モジュールCOMオープン失敗:" + ex.Message);
                                    // Up to five attempts are made with no pause between them; the
                                    // fifth failure rethrows into the outer handler.
                                    if (retryCount >= 4)
                                    {
                                        throw;
                                    }
                                }
                                retryCount++;
                            }

                            if (this.TargetPort != null && this.TargetPort.IsOpen == true)
                            {
                                break;
                            }
                        }
                    }
                    // A 10 ms pause keeps the polling loop from spinning.
                    Thread.Sleep(10);   // ポーリングによる負荷軽減
                }

                this.Invoke(new Action(() =>
                   {   // 次モジュール接続待ち処理がキャンセルの場合は、そのまま終了
                       // Runs on the UI thread: a module not yet at a ready mode gets three more
                       // seconds, and then the next worker run starts with the stop button enabled
                       // again.
                       if (this.msgNextWaitModuleForm.IsButtonClicked == false)
                       {
                           if (this.TargetPort.IsOpen == false)
                           {
                               this.TargetPort.Open();
                           }
                           string ModuleMode = TargetPort.CheckOnce();
                           if (!(ModuleMode.Equals("Initial Mode") || ModuleMode.Equals("Terminal Mode")))
                           {   // ファームウェア書き込み完了画面内で検出した場合は、モジュール状態が不定のため、モジュール反応可能まで待つ
                               Thread.Sleep(3000);
                           }
                           this.button_stop.Enabled = true; // 中止ボタンをアクティブ化
                           ExecuteBackGroundWriter();       // 次モジュールのIDなどの書込シーケンス
                       }
                       else
                       {   // キャンセルされた場合
                           Log.Write(Log.LogLevel.INFO, "ES920LR ID連続書き込み 次回モジュール接続待ちキャンセル");

                           // A cancelled wait leaves the range resumable from the next ID.
                           base.restartMode = true;
                           base.EnableUserOperation();
                       }
                       // The wait dialog is closed on both outcomes once the next step has been
                       // chosen.
                       if (this.msgNextWaitModuleForm.Visible == true)
                       {
                           this.msgNextWaitModuleForm.Hide();
                           this.msgNextWaitModuleForm.Dispose();
                       }
                   }));
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
                this.Invoke(new Action(() =>
                   {   // 次モジュールのポートを開けなかった場合は、中断として再開可能にする
                       // A failure to open the next port also ends as a resumable interruption.
                       base.restartMode = true;
                       base.EnableUserOperation();
                       if (this.msgNextWaitModuleForm != null && this.msgNextWaitModuleForm.Visible == true)
                       {
                           this.msgNextWaitModuleForm.Hide();
                           this.msgNextWaitModuleForm.Dispose();
                       }
                   }));
            }
        }

        #endregion ツールの実行関連メソッド

        #region ラジオボタンクリックイベントハンドラ

        /// <summary>
        /// IDのみ書き込み選択ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeIdOnly_Click(object sender, EventArgs e)
        {
            // Enables the same groups as SetContinusMode does for mode 1; the click handlers below
            // mirror its other modes.
            this.groupBox_selectFirm.Enabled = false;
            this.groupBox_parameter.Enabled = false;
        }

        /// <summary>
        /// ID＋FW選択ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeFwPlus_Click(object sender, EventArgs e)
        {
            this.groupBox_selectFirm.Enabled = true;
            this.groupBox_parameter.Enabled = false;
        }

        /// <summary>
        /// ID＋パラメータ書込ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeParam_Click(object sender, EventArgs e)
        {
            this.groupBox_selectFirm.Enabled = false;
            this.groupBox_parameter.Enabled = true;
        }

        /// <summary>
        /// ID＋FW+パラメータ書込選択ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void radioButton_writeAll_Click(object sender, EventArgs e)
        {
            this.groupBox_selectFirm.Enabled = true;
            this.groupBox_parameter.Enabled = true;
        }
        #endregion ラジオボタンクリックイベントハンドラ

        #region その他イベントハンドラ

        /// <summary>
        /// COMポート選択の値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_comPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The chosen port is opened right away, so a busy port is reported here instead of
                // at start.
                string port = this.comboBox_comPort.SelectedItem.ToString();
                if (string.IsNullOrEmpty(port))
                {
                    return;
                }
                if (this.TargetPort != null && this.TargetPort.IsOpen == true)
                {   // 前回のポートに接続中ならクローズする。一応クリアしておく
                    // Any port this form already has open is closed before switching.
                    this.TargetPort.Close();
                }
                this.TargetPort = new SerialPort_ES920LR(port);
                this.TargetPort.Open();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
                if (this.TargetPort != null)
                {
                    // A port that fails to open is dropped, so the prechecks report that no COM is
                    // selected.
                    this.TargetPort.Dispose();
                    this.TargetPort = null;
                }
            }
        }

        /// <summary>
        /// COMポート選択のドロップダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                // The list is rescanned every time it opens, so it follows ports that appear and
                // disappear.
                this.PortScan();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// ID入力欄（16進数）のキー入力イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void hexId_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// ID入力欄（16進数）のキーアップ後のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void hexId_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The sender's control name decides which decimal box mirrors the hex text.
                string controlName = ((UserControl.IdTextBox)sender).Name;
                // 入力欄４桁持たずにkeyPressを離すと入力欄が２桁から離れるたびにparse例外が起きるため制御する
                if (controlName.Equals("idTextBox_startId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.IdTextBox)sender).Text))
                    {
                        // Hex to decimal, e.g. "1A" gives "26"; text that does not parse throws
                        // and is logged, leaving the decimal box as it was.
                        this.decimalIdTextBox_startId.Text = Convert.ToInt32(((UserControl.IdTextBox)sender).Text, 16).ToString();
                    }
                    else
                    {
                        // An empty hex box empties its decimal box as well.
                        this.decimalIdTextBox_startId.Text = ((UserControl.IdTextBox)sender).Text;
                    }
                }
                else if (controlName.Equals("idTextBox_endId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.IdTextBox)sender).Text))
                    {
                        this.decimalIdTextBox_endId.Text = Convert.ToInt32(((UserControl.IdTextBox)sender).Text, 16).ToString();
                    }
                    else
                    {
                        this.decimalIdTextBox_endId.Text = ((UserControl.IdTextBox)sender).Text;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// ID入力欄（16進数）のフォーカスを失った時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void hexId_Leave(object sender, EventArgs e)
        {
            try
            {
                string controlName = ((UserControl.IdTextBox)sender).Name;
                // 入力形式として保障されていないときの値の確保用に処理する(keyUPのみだと入力保障されていないものが代わりになるため)
                if (controlName.Equals("idTextBox_startId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.IdTextBox)sender).Text))
                    {
                        // Repeats the conversion on leaving the box, so the decimal box matches
                        // the final text.
                        this.decimalIdTextBox_startId.Text = Convert.ToInt32(((UserControl.IdTextBox)sender).Text, 16).ToString();
                    }
                    else
                    {
                        this.decimalIdTextBox_startId.Text = ((UserControl.IdTextBox)sender).Text;
                    }
                }
                else if (controlName.Equals("idTextBox_endId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.IdTextBox)sender).Text))
                    {
                        this.decimalIdTextBox_endId.Text = Convert.ToInt32(((UserControl.IdTextBox)sender).Text, 16).ToString();
                    }
                    else
                    {
                        this.decimalIdTextBox_endId.Text = ((UserControl.IdTextBox)sender).Text;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// ID入力欄（10進数）のキーアップ後のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void decId_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                string controlName = ((UserControl.DecimalIdTextBox)sender).Name;
                if (controlName.Equals("decimalIdTextBox_startId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.DecimalIdTextBox)sender).Text))
                    {
                        // Decimal to four hex digits, e.g. "26" gives "001A", the same format the
                        // start button reads.
                        this.idTextBox_startId.Text = Convert.ToInt32(((UserControl.DecimalIdTextBox)sender).Text, 10).ToString("X4");
                    }
                    else
                    {
                        this.idTextBox_startId.Text = ((UserControl.DecimalIdTextBox)sender).Text;
                    }
                }
                else if (controlName.Equals("decimalIdTextBox_endId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.DecimalIdTextBox)sender).Text))
                    {
                        this.idTextBox_endId.Text = Convert.ToInt32(((UserControl.DecimalIdTextBox)sender).Text, 10).ToString("X4");
                    }
                    else
                    {
                        this.idTextBox_endId.Text = ((UserControl.DecimalIdTextBox)sender).Text;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// ID入力欄（10進数）のフォーカスを失った時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void decId_Leave(object sender, EventArgs e)
        {
            try
            {
                string controlName = ((UserControl.DecimalIdTextBox)sender).Name;
                // 入力形式として保障されていないときの値の確保用に処理する(keyUPのみだと入力保障されていないものが代わりになるため)
                if (controlName.Equals("decimalIdTextBox_startId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.DecimalIdTextBox)sender).Text))
                    {
                        // Repeats the conversion on leaving the decimal box, so the hex box holds
                        // the final value.
                        this.idTextBox_startId.Text = Convert.ToInt32(((UserControl.DecimalIdTextBox)sender).Text, 10).ToString("X4");
                    }
                    else
                    {
                        this.idTextBox_startId.Text = ((UserControl.DecimalIdTextBox)sender).Text;
                    }
                }
                else if (controlName.Equals("decimalIdTextBox_endId"))
                {
                    if (!string.IsNullOrEmpty(((UserControl.DecimalIdTextBox)sender).Text))
                    {
                        this.idTextBox_endId.Text = Convert.ToInt32(((UserControl.DecimalIdTextBox)sender).Text, 10).ToString("X4");
                    }
                    else
                    {
                        this.idTextBox_endId.Text = ((UserControl.DecimalIdTextBox)sender).Text;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }
        #endregion その他イベントハンドラ

        #region ファイルチェックメソッド

        /// <summary>
        /// バイナリファイルの正しさをチェックし、有効であれば記録する
        /// </summary>
        /// <param name="FilePath"></param>
        private void CheckBinaryFile(string FilePath)
        {
            // Cleared first, so any failing check leaves the image marked invalid.
            IsBinaryFile = false;
            if (System.IO.File.Exists(FilePath) == false)
            {
                Log.Write(Log.LogLevel.ERROR, "選択されているパスからバイナリファイルがみつかりません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Text = "書き込みファイルエラー";
                    msgForm.MessageText = "選択されているパスから書き込みファイルがみつかりませんでした。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return;
            }

            string FileExtension = System.IO.Path.GetExtension(FilePath);
            string SrecExtension = ".srec";

            Log.Write(Log.LogLevel.INFO, "バイナリファイル:" + System.IO.Path.GetFileName(FilePath));
            // The extension comparison is case-sensitive, so only a lowercase ".srec" passes.
            if (FileExtension.Equals(SrecExtension))
            {
                IsBinaryFile = true;
                // The text box is updated only when the file passes.
                this.textBox_firmwarePath.Text = FilePath; // GUI上の対象パスの指定を決定する
            }
            else
            {
                Log.Write(Log.LogLevel.ERROR, "選択されているファイルがsrecファイルではありません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Text = "書き込みファイルエラー";
                    msgForm.MessageText = "選択されたファイルは正しい書き込みファイルではありません。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// ファームウェア書き込みツールファイルの実行部分の正しさをチェックし、有効であれば記録する
        /// </summary>
        /// <param name="FilePath"></param>
        private void CheckToolFile(string FilePath)
        {
            // Cleared first, so any failing check leaves the tool marked invalid.
            IsToolFile = false;
            if (System.IO.File.Exists(FilePath) == false)
            {
                Log.Write(Log.LogLevel.ERROR, "選択されているパスから書き込みツールがみつかりません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Text = "書き込みツールエラー";
                    msgForm.MessageText = "選択されているパスから書き込みツールがみつかりませんでした。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                return;
            }

            Log.Write(Log.LogLevel.INFO, "書き込みツール:" + System.IO.Path.GetFileName(FilePath));
            // Only the file name is compared, case-sensitively; the folder can be anywhere.
            if (System.IO.Path.GetFileName(FilePath).Equals(exeFileName))
            {
                IsToolFile = true;
                this.textBox_toolPath.Text = FilePath; // GUI上の対象パスの指定を決定する
            }
            else
            {
                Log.Write(Log.LogLevel.ERROR, "選択されているツールが正しい実行ファイルではありません。");
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Text = "書き込みツールエラー";
                    msgForm.MessageText = "選択されたツールは正しい実行ファイルではありません。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
            }
        }
        #endregion ファイルチェックメソッド

        #region ターミナルモードでの書き込み

        /// <summary>
        /// 端末モードの書き込み処理
        /// </summary>
        /// <returns></returns>
        private bool WriteModuleParameterForTerminalMode()
        {
            // Non-null only when the read-back check fails, which lets the catch name the setting
            // instead of showing an exception message.
            string compareErrorParam = null;
            try
            {
                if (this.TargetPort.IsOpen == false)
                {
                    this.TargetPort.Open();
                }

                // 受信バッファを破棄する
                this.TargetPort.DiscardInBuffer();

                // 端末モードに入っていることを前提に設定項目を通して書き込んでいく
                this.TargetPort.WriteLine("");
                this.TargetPort.ReadTo("LORA > ");

                #region パラメータ書込

                // terminalのnode
                this.TargetPort.WriteLine("node");
                this.TargetPort.ReadTo("  select number > ");
                // "Coordinator(親機)" selects 1 and any other value 2; the echo is awaited with the
                // matching English node name.
                this.TargetPort.WriteLine((this.ModuleParameters.Node.Equals("Coordinator(親機)") == true) ? "1" : "2");
                string nodeMsg = "Coordinator";
                if (this.ModuleParameters.Node.Equals("Coordinator(親機)") == true)
                {
                    nodeMsg = "Coordinator";
                }
                else
                {
                    nodeMsg = "EndDevice";
                }
                this.TargetPort.ReadTo("  " + nodeMsg + " is selected.");
                this.TargetPort.ReadTo("LORA > ");

                // terminalのbw
                this.TargetPort.WriteLine("bw");
                this.TargetPort.ReadTo("  select number > ");
                string inputSetting = this.ModuleParameters.BandWidth;
                // 62.5kHz, 125kHz and 250kHz map to menu items 3, 4 and 5, and anything else to 6;
                // the echo is awaited with the file's own text.
                if (inputSetting.Equals("62.5kHz"))
                {
                    this.TargetPort.WriteLine("3");
                }
                else if (inputSetting.Equals("125kHz"))
                {
                    this.TargetPort.WriteLine("4");
                }
                else if (inputSetting.Equals("250kHz"))
                {
                    this.TargetPort.WriteLine("5");
                }
                else
                {
                    this.TargetPort.WriteLine("6");
                }
                this.TargetPort.ReadTo("  " + this.ModuleParameters.BandWidth + " is selected.  Effective Bitrate is");
                this.TargetPort.ReadTo("LORA > ");


                // terminalのsf
                this.TargetPort.WriteLine("sf");
                this.TargetPort.ReadTo(" please set Spreading Factor (7 - 12) >");
                // The spreading factor is sent as text from the file and must come back unchanged
                // in the echo.
                this.TargetPort.WriteLine(this.ModuleParameters.SpreadingFactor);
                this.TargetPort.ReadTo("  spreading factor is " + this.ModuleParameters.SpreadingFactor);
                this.TargetPort.ReadTo("LORA > ");

                // terminalのchannel
                this.TargetPort.WriteLine("channel");
                this.TargetPort.ReadTo("  please set channel (1 -");
                this.TargetPort.WriteLine(this.ModuleParameters.Channel.ToString());
                this.TargetPort.ReadTo("  channel is " + this.ModuleParameters.Channel.ToString());
                this.TargetPort.ReadTo("LORA > ");

                // terminalのpanid
                this.TargetPort.WriteLine("panid");
                this.TargetPort.ReadTo("  please set PAN ID (0001 - FFFE) > ");
                // PAN ID is uppercased so the echo after "0x" matches the module's uppercase hex.
                this.TargetPort.WriteLine(this.ModuleParameters.PanId.ToUpper());
                this.TargetPort.ReadTo("  PAN ID is 0x" + this.ModuleParameters.PanId.ToUpper());
                this.TargetPort.ReadTo("LORA > ");

                // terminalのdstid
                this.TargetPort.WriteLine("dstid");
                this.TargetPort.ReadTo("  please set Destination ID (0000 - FFFF) > ");
                // The destination ID is uppercased for the same echo match as the PAN ID.
                this.TargetPort.WriteLine(this.ModuleParameters.DstId.ToUpper());
                this.TargetPort.ReadTo("  Destination ID is 0x" + this.ModuleParameters.DstId.ToUpper());
                this.TargetPort.ReadTo("LORA > ");

                // terminalのack
                this.TargetPort.WriteLine("ack");
                this.TargetPort.ReadTo("  select number > ");
                // "ON" selects 1 and anything else 2; the expected echo repeats the file's text as
                // it is.
                this.TargetPort.WriteLine((this.ModuleParameters.Ack.Equals("ON") == true) ? "1" : "2");
                this.TargetPort.ReadTo("  Acknowledge is " + this.ModuleParameters.Ack);
                this.TargetPort.ReadTo("LORA > ");

                // terminalのretry
                this.TargetPort.WriteLine("retry");
                this.TargetPort.ReadTo("  please set retry count (0 - 10) > ");
                this.TargetPort.WriteLine(this.ModuleParameters.Retry.ToString());
                this.TargetPort.ReadTo("  retry count is " + this.ModuleParameters.Retry.ToString());
                this.TargetPort.ReadTo("LORA > ");

                // terminalのtransmode
                this.TargetPort.WriteLine("transmode");
                this.TargetPort.ReadTo("  select number > ");
                // "Payload" selects 1 and anything else 2; the echo must name the file's mode.
                this.TargetPort.WriteLine((this.ModuleParameters.Transmode.Equals("Payload") == true) ? "1" : "2");
                this.TargetPort.ReadTo("  " + this.ModuleParameters.Transmode + " Mode is selected.");
                this.TargetPort.ReadTo("LORA > ");

                // terminalのrcvid
                this.TargetPort.WriteLine("rcvid");
                this.TargetPort.ReadTo("  select number > ");
                // "ON" selects 1 and anything else 2, as for ack and rssi.
                this.TargetPort.WriteLine((this.ModuleParameters.RcvId.Equals("ON") == true) ? "1" : "2");
                this.TargetPort.ReadTo("  Receive Node ID information is " + this.ModuleParameters.RcvId);
                this.TargetPort.ReadTo("LORA > ");

                // terminalのrssi
                this.TargetPort.WriteLine("rssi");
                this.TargetPort.ReadTo("  select number > ");
                this.TargetPort.WriteLine((this.ModuleParameters.RssiInf.Equals("ON") == true) ? "1" : "2");
                this.TargetPort.ReadTo("  RSSI information is " + this.ModuleParameters.RssiInf);
                this.TargetPort.ReadTo("LORA > ");

                // terminalのoperation
                this.TargetPort.WriteLine("operation");
                this.TargetPort.ReadTo("  select number > ");
                // "Configuration" selects 1 and anything else 2; the expected echo differs between
                // the two.
                this.TargetPort.WriteLine((this.ModuleParameters.Operation.Equals("Configuration") == true) ? "1" : "2");
                if (this.ModuleParameters.Operation.Equals("Configuration"))
                {
                    this.TargetPort.ReadTo("  Configuration is selected.");
                }
                else
                {
                    this.TargetPort.ReadTo("  Operation is selected.");
                }
                this.TargetPort.ReadTo("LORA > ");

                // terminalのbaudrate
                this.TargetPort.WriteLine("baudrate");
                this.TargetPort.ReadTo("  select number > ");
                // 9600, 19200, 38400, 57600 and 115200 map to items 1 to 5, and any other rate to
                // 6.
                if (this.ModuleParameters.Baudrate == 9600)
                {
                    this.TargetPort.WriteLine("1");
                }
                else if (this.ModuleParameters.Baudrate == 19200)
                {
                    this.TargetPort.WriteLine("2");
                }
                else if (this.ModuleParameters.Baudrate == 38400)
                {
                    this.TargetPort.WriteLine("3");
                }
                else if (this.ModuleParameters.Baudrate == 57600)
                {
                    this.TargetPort.WriteLine("4");
                }
                else if (this.ModuleParameters.Baudrate == 115200)
                {
                    this.TargetPort.WriteLine("5");
                }
                else
                {
                    this.TargetPort.WriteLine("6");
                }
                this.TargetPort.ReadTo("  " + this.ModuleParameters.Baudrate.ToString() + " baud is selected.");
                // When the rate changes, the next prompt is not waited for, since it comes at the
                // new rate; the input buffer is discarded and the port switched to match.
                if (this.TargetPort.BaudRate != this.ModuleParameters.Baudrate)
                {
                    this.TargetPort.DiscardInBuffer();
                    this.TargetPort.BaudRate = (int)(this.ModuleParameters.Baudrate);
                }
                else
                {
                    this.TargetPort.ReadTo("LORA > ");
                }

                // terminalのsleep
                this.TargetPort.WriteLine("sleep");
                this.TargetPort.ReadTo("  select number > ");
                // "No Sleep" selects 1, "Timer Wakeup" 2 and anything else 3.
                if (this.ModuleParameters.SleepMode.Equals("No Sleep"))
                {
                    this.TargetPort.WriteLine("1");
                }
                else if (this.ModuleParameters.SleepMode.Equals("Timer Wakeup"))
                {
                    this.TargetPort.WriteLine("2");
                }
                else
                {
                    this.TargetPort.WriteLine("3");
                }
                this.TargetPort.ReadTo("  " + this.ModuleParameters.SleepMode + " Mode is selected.");
                this.TargetPort.ReadTo("LORA > ");

                // terminalのsleeptime
                this.TargetPort.WriteLine("sleeptime");
                this.TargetPort.ReadTo("  please set sleep time (1 - 864000) > ");
                this.TargetPort.WriteLine(this.ModuleParameters.SleepTime.ToString());
                this.TargetPort.ReadTo("  sleep time is " + this.ModuleParameters.SleepTime.ToString());
                this.TargetPort.ReadTo("LORA > ");

                // terminalのpower
                this.TargetPort.WriteLine("power");
                this.TargetPort.ReadTo("  please set output power (-4 - 13) > ");
                this.TargetPort.WriteLine(this.ModuleParameters.Power.ToString());
                this.TargetPort.ReadTo("  output power is " + this.ModuleParameters.Power.ToString());
                this.TargetPort.ReadTo("LORA > ");

                // terminalのformat
                this.TargetPort.WriteLine("format");
                this.TargetPort.ReadTo("  select number > ");
                this.TargetPort.WriteLine((this.ModuleParameters.Format.Equals("ASCII") == true) ? "1" : "2");
                this.TargetPort.ReadTo("  " + this.ModuleParameters.Format + " format is selected.");
                this.TargetPort.ReadTo("LORA > ");

                // terminalのsendtime
                this.TargetPort.WriteLine("sendtime");
                this.TargetPort.ReadTo("  please set send time (0 - 86400) >");
                this.TargetPort.WriteLine(this.ModuleParameters.SendTime.ToString());
                this.TargetPort.ReadTo("  send time is " + this.ModuleParameters.SendTime.ToString());
                this.TargetPort.ReadTo("LORA > ");

                // terminalのsenddata
                this.TargetPort.WriteLine("senddata");
                this.TargetPort.ReadTo("  please set send data > ");
                this.TargetPort.WriteLine(this.ModuleParameters.SendData);
                this.TargetPort.ReadTo("  send data is " + this.ModuleParameters.SendData);
                this.TargetPort.ReadTo("LORA > ");

                // terminalのaeskey
                this.TargetPort.WriteLine("aeskey");
                this.TargetPort.ReadTo("  please set AES Key (16byte) > ");
                this.TargetPort.WriteLine(this.ModuleParameters.AesKey);
                // The echo shows the key left-padded with '0' to 32 characters, e.g. a
                // 30-character key comes back with two leading zeros.
                this.TargetPort.ReadTo("  AES Key is " + this.ModuleParameters.AesKey.PadLeft(32, '0'));
                this.TargetPort.ReadTo("LORA > ");


                // ターゲットモジュールのOwnIdを書き込む
                this.TargetPort.WriteLine("ownid");
                this.TargetPort.ReadTo("  please set Own Node ID (0000 - FFFE) > ");
                this.TargetPort.WriteLine(this.currentOwnId);
                this.TargetPort.ReadTo("  Own Node ID is 0x" + this.currentOwnId);
                this.TargetPort.ReadTo("LORA > ");
                #endregion パラメータ書込

                #region 書き込んだ値をチェックする
                compareErrorParam = CompareWroteModuleParameter();
                if (string.IsNullOrEmpty(compareErrorParam) == false)
                {
                    // An exception with no message moves control to the catch, where
                    // compareErrorParam names the failing setting.
                    throw new Exception();
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // The error dialog blocks the worker thread until it is closed, then the caller
                // cancels the run.
                this.Invoke(new Action(() =>
                {
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "パラメータ書き込みエラー";
                        if (string.IsNullOrEmpty(compareErrorParam) == false)
                        {
                            msgForm.MessageText = compareErrorParam + "の書き込みに失敗しました。\r\n連続書き込みを中断します。";
                        }
                        else
                        {
                            msgForm.MessageText = ex.Message;
                        }
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    return;
                }));
                return false;
            }
        }
        #endregion ターミナルモードでの書き込み


        #region プロセッサコンフィグレーションモードでの書き込み

        /// <summary>
        /// プロセッサコンフィグレーションモードの書き込み処理
        /// </summary>
        /// <returns></returns>
        private bool WriteModuleParameterForProcessorMode()
        {
            // Tracks the command in progress so the catch can name it; it is cleared before the
            // read-back so a check failure is reported through compareErrorParam.
            string paramKind = "";
            string compareErrorParam = null;
            try
            {
                if (this.TargetPort.IsOpen == false)
                {
                    this.TargetPort.Open();
                }

                // 受信バッファを破棄する
                this.TargetPort.DiscardInBuffer();
                // Stale input is discarded, and an empty line must get the fixed reply text the
                // code expects, which confirms the module answers in the processor dialect.
                this.TargetPort.WriteLine("");
                this.TargetPort.ReadTo("NG 001");

                #region パラメータ書込

                // terminalのnode
                paramKind = "node";
                // Each setting is one "command value" line answered with OK, using the same
                // mappings as the terminal dialect.
                this.TargetPort.WriteLine("node " + ((this.ModuleParameters.Node.Equals("Coordinator(親機)") == true) ? "1" : "2"));
                this.TargetPort.ReadTo("OK");

                // terminalのbw
                paramKind = "bw";
                string inputSetting = this.ModuleParameters.BandWidth;
                string writeValue;
                if (inputSetting.Equals("62.5kHz"))
                {
                    writeValue = "3";
                }
                else if (inputSetting.Equals("125kHz"))
                {
                    writeValue = "4";
                }
                else if (inputSetting.Equals("250kHz"))
                {
                    writeValue = "5";
                }
                else
                {
                    writeValue = "6";
                }
                this.TargetPort.WriteLine("bw " + writeValue);
                this.TargetPort.ReadTo("OK");

                // terminalのsf
                paramKind = "sf";
                this.TargetPort.WriteLine("sf " + this.ModuleParameters.SpreadingFactor);
                this.TargetPort.ReadTo("OK");

                // terminalのchannel
                paramKind = "channel";
                this.TargetPort.WriteLine("channel " + this.ModuleParameters.Channel.ToString());
                this.TargetPort.ReadTo("OK");

                // terminalのpanid
                paramKind = "panid";
                this.TargetPort.WriteLine("panid " + this.ModuleParameters.PanId.ToUpper());
                this.TargetPort.ReadTo("OK");

                // terminalのdstid
                paramKind = "dstid";
                this.TargetPort.WriteLine("dstid " + this.ModuleParameters.DstId.ToUpper());
                this.TargetPort.ReadTo("OK");

                // terminalのack
                paramKind = "ack";
                this.TargetPort.WriteLine("ack " + ((this.ModuleParameters.Ack.Equals("ON") == true) ? "1" : "2"));
                this.TargetPort.ReadTo("OK");

                // terminalのretry
                paramKind = "retry";
                this.TargetPort.WriteLine("retry " + this.ModuleParameters.Retry.ToString());
                this.TargetPort.ReadTo("OK");

                // terminalのtransmode
                paramKind = "transmode";
                this.TargetPort.WriteLine("transmode " + ((this.ModuleParameters.Transmode.Equals("Payload") == true) ? "1" : "2"));
                this.TargetPort.ReadTo("OK");

                // terminalのrcvid
                paramKind = "rcvid";
                this.TargetPort.WriteLine("rcvid " + ((this.ModuleParameters.RcvId.Equals("ON") == true) ? "1" : "2"));
                this.TargetPort.ReadTo("OK");

                // terminalのrssi
                paramKind = "rssi";
                this.TargetPort.WriteLine("rssi " + ((this.ModuleParameters.RssiInf.Equals("ON") == true) ? "1" : "2"));
                this.TargetPort.ReadTo("OK");

                // terminalのoperation
                paramKind = "operation";
                this.TargetPort.WriteLine("operation " + ((this.ModuleParameters.Operation.Equals("Configuration") == true) ? "1" : "2"));
                this.TargetPort.ReadTo("OK");

                // terminalのbaudrate
                paramKind = "baudrate";
                if (this.ModuleParameters.Baudrate == 9600)
                {
                    writeValue = "1";
                }
                else if (this.ModuleParameters.Baudrate == 19200)
                {
                    writeValue = "2";
                }
                else if (this.ModuleParameters.Baudrate == 38400)
                {
                    writeValue = "3";
                }
                else if (this.ModuleParameters.Baudrate == 57600)
                {
                    writeValue = "4";
                }
                else if (this.ModuleParameters.Baudrate == 115200)
                {
                    writeValue = "5";
                }
                else
                {
                    writeValue = "6";
                }

                this.TargetPort.WriteLine("baudrate " + writeValue);
                this.TargetPort.ReadTo("OK");


                // After the module acknowledges a new rate, the port switches to it before the
                // next command is sent.
                if (this.TargetPort.BaudRate != this.ModuleParameters.Baudrate)
                {
                    this.TargetPort.DiscardInBuffer();
                    this.TargetPort.BaudRate = (int)(this.ModuleParameters.Baudrate);
                }

                // terminalのsleep
                paramKind = "sleep";
                if (this.ModuleParameters.SleepMode.Equals("No Sleep"))
                {
                    writeValue = "1";
                }
                else if (this.ModuleParameters.SleepMode.Equals("Timer Wakeup"))
                {
                    writeValue = "2";
                }
                else
                {
                    writeValue = "3";
                }
                this.TargetPort.WriteLine("sleep " + writeValue);
                this.TargetPort.ReadTo("OK");

                // terminalのsleeptime
                paramKind = "sleeptime";
                this.TargetPort.WriteLine("sleeptime " + this.ModuleParameters.SleepTime.ToString());
                this.TargetPort.ReadTo("OK");

                // terminalのpower
                paramKind = "power";
                this.TargetPort.WriteLine("power " + this.ModuleParameters.Power.ToString());
                this.TargetPort.ReadTo("OK");

                // terminalのformat
                paramKind = "format";
                this.TargetPort.WriteLine("format " + ((this.ModuleParameters.Format.Equals("ASCII") == true) ? "1" : "2"));
                this.TargetPort.ReadTo("OK");

                // terminalのsendtime
                paramKind = "sendtime";
                this.TargetPort.WriteLine("sendtime " + this.ModuleParameters.SendTime.ToString());
                this.TargetPort.ReadTo("OK");

                // terminalのsenddata
                paramKind = "senddata";
                this.TargetPort.WriteLine("senddata " + this.ModuleParameters.SendData);
                this.TargetPort.ReadTo("OK");

                // terminalのaeskey
                paramKind = "aeskey";
                this.TargetPort.WriteLine("aeskey " + this.ModuleParameters.AesKey);
                this.TargetPort.ReadTo("OK");

                // ターゲットモジュールのOwnIdを書き込む
                paramKind = "ownid";
                // The ID goes last, as in the terminal dialect.
                this.TargetPort.WriteLine("ownid " + this.currentOwnId);
                this.TargetPort.ReadTo("OK");
                #endregion パラメータ書込
                paramKind = "";
                #region 書いた値をチェックする
                compareErrorParam = CompareWroteModuleParameter();
                if (string.IsNullOrEmpty(compareErrorParam) == false)
                {
                    throw new Exception();
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "パラメータ書き込みエラー";
                        if (string.IsNullOrEmpty(paramKind) == false)
                        {
                            msgForm.MessageText = paramKind + "の書き込みに失敗しました。\r\n連続書き込みを中断します。";
                        }
                        else if (string.IsNullOrEmpty(compareErrorParam) == false)
                        {
                            msgForm.MessageText = compareErrorParam + "の書き込みに失敗しました。\r\n連続書き込みを中断します。";
                        }
                        else
                        {
                            msgForm.MessageText = ex.Message;
                        }
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    return;
                }));
                return false;
            }
        }

        #endregion プロセッサコンフィグレーションモードでの書き込み

        #region 書込みチェックメソッド

        /// <summary>
        /// 書き込んだパラメータと、書き込んだはずのパラメータで異常がないかチェックする
        /// </summary>
        /// <returns></returns>
        private string CompareWroteModuleParameter()
        {
            // showコマンドでモジュールに書き込まれた値を読み出す
            string[] split_arry = new string[] { "\r\n" };
            // The show output is read up to the AES Key label, and the rest of that line is read
            // separately as the key value.
            this.TargetPort.WriteLine("show");
            string WroteMessage = this.TargetPort.ReadTo("AES Key                     : ");
            // ReadExisting appends whatever has already arrived after the line; only the first 32
            // characters are kept as the key.
            string WroteMessage_aeskey = this.TargetPort.ReadTo("\r\n") + this.TargetPort.ReadExisting(); // AES Keyの値
            // 改行毎に分割
            string[] message_arry = WroteMessage.Split(split_arry, StringSplitOptions.None);
            if (this.WroteModuleParameter.Count != 0)
            {
                this.WroteModuleParameter.Clear();
            }
            foreach (string message in message_arry)
            {
                if (!message.Equals("") &&
                    message.Contains(':'))
                {
                    string[] keyvalue = message.Split(':');
                    // A label that appears twice makes Add throw, which the calling write method
                    // catches as a failure.
                    this.WroteModuleParameter.Add(keyvalue[0].Trim(), keyvalue[1].Trim());
                }
            }
            if (!string.IsNullOrEmpty(WroteMessage_aeskey))
            {
                this.WroteModuleParameter.Add("AES Key", WroteMessage_aeskey.Substring(0, 32));
            }

            // 読み出したパラメータと設定値の比較を行い、異常であったパラメータ名または値 不正なし:null
            {
                // Settings are checked in a fixed order, and the label of the first mismatch is
                // returned; null means all matched, and a missing label throws
                // KeyNotFoundException to the caller.
                string errorParam = "Node";
                // Only the two known node texts are checked against their display names; any other
                // node value skips this check.
                if (this.ModuleParameters.Node.Equals("Coordinator(親機)") &&
                    !this.WroteModuleParameter[errorParam].Equals("Coordinator"))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.Node, this.WroteModuleParameter["Node"]));
                    return errorParam;
                }
                if (this.ModuleParameters.Node.Equals("EndDevice(子機)") &&
                    !this.WroteModuleParameter[errorParam].Equals("EndDevice"))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.Node, this.WroteModuleParameter["Node"]));
                    return errorParam;
                }
                errorParam = "Band Width";
                if (!this.ModuleParameters.BandWidth.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.BandWidth, this.WroteModuleParameter["Band Width"]));
                    return errorParam;
                }
                errorParam = "Spreading Factor";
                if (!this.ModuleParameters.SpreadingFactor.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.SpreadingFactor, this.WroteModuleParameter["Spreading Factor"]));
                    return errorParam;
                }
                errorParam = "Channel";
                if (!this.ModuleParameters.Channel.ToString().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.Channel.ToString(), this.WroteModuleParameter["Channel"]));
                    return errorParam;
                }
                errorParam = "PAN ID";
                // Both IDs are compared in uppercase, matching how they were sent.
                if (!this.ModuleParameters.PanId.ToUpper().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.PanId.ToUpper(), this.WroteModuleParameter["PAN ID"]));
                    return errorParam;
                }
                errorParam = "Own Node ID";
                // currentOwnId is compared as stored, in its four-digit uppercase form.
                if (!this.currentOwnId.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.currentOwnId, this.WroteModuleParameter["Own Node ID"]));
                    return errorParam;
                }
                errorParam = "Destination ID";
                if (!this.ModuleParameters.DstId.ToUpper().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.DstId.ToUpper(), this.WroteModuleParameter["Destination ID"]));
                    return errorParam;
                }
                errorParam = "Acknowledge";
                if (!this.ModuleParameters.Ack.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.Ack, this.WroteModuleParameter["Acknowledge"]));
                    return errorParam;
                }
                errorParam = "Retry count";
                if (!this.ModuleParameters.Retry.ToString().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.Retry.ToString(), this.WroteModuleParameter["Retry count"]));
                    return errorParam;
                }
                errorParam = "Transfer Mode";
                if (!this.ModuleParameters.Transmode.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.Transmode, this.WroteModuleParameter["Transfer Mode"]));
                    return errorParam;
                }
                errorParam = "Receive Node ID information";
                if (!this.ModuleParameters.RcvId.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.RcvId, this.WroteModuleParameter["Receive Node ID information"]));
                    return errorParam;
                }
                errorParam = "RSSI information";
                if (!this.ModuleParameters.RssiInf.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                        this.ModuleParameters.RssiInf, this.WroteModuleParameter["RSSI information"]));
                    return errorParam;
                }
                errorParam = "Config/Operation";
                // "Configuration" must read back as "Configuration", and every other operation
                // value as "Operation".
                if (this.ModuleParameters.Operation.Equals("Configuration"))
                {
                    if (!this.WroteModuleParameter[errorParam].Equals("Configuration"))
                    {
                        Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                            this.ModuleParameters.Operation, this.WroteModuleParameter["Config/Operation"]));
                        return errorParam;
                    }
                }
                else
                {
                    if (!this.WroteModuleParameter[errorParam].Equals("Operation"))
                    {
                        Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                            this.ModuleParameters.Operation, this.WroteModuleParameter["Config/Operation"]));
                        return errorParam;
                    }
                }

                errorParam = "UART baudrate";
                if (!this.ModuleParameters.Baudrate.ToString().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                    this.ModuleParameters.Baudrate.ToString(), this.WroteModuleParameter["UART baudrate"]));
                    return errorParam;
                }
                errorParam = "Sleep Mode";
                if (!this.ModuleParameters.SleepMode.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                    this.ModuleParameters.SleepMode, this.WroteModuleParameter["Sleep Mode"]));
                    return errorParam;
                }
                errorParam = "Sleep Time";
                if (!this.ModuleParameters.SleepTime.ToString().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                    this.ModuleParameters.SleepTime.ToString(), this.WroteModuleParameter["Sleep Time"]));
                    return errorParam;
                }
                errorParam = "Output Power";
                // Power is displayed with a unit, so 13 must read back as "13dBm".
                if (!(this.ModuleParameters.Power.ToString() + "dBm").ToString().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                    this.ModuleParameters.Power.ToString(), this.WroteModuleParameter["Output Power"]));
                    return errorParam;
                }
                errorParam = "Format";
                if (!this.ModuleParameters.Format.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                    this.ModuleParameters.Format, this.WroteModuleParameter["Format"]));
                    return errorParam;
                }
                errorParam = "Send Time";
                if (!this.ModuleParameters.SendTime.ToString().Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                    this.ModuleParameters.SendTime.ToString(), this.WroteModuleParameter["Send Time"]));
                    return errorParam;
                }
                errorParam = "Send Data";
                if (!this.ModuleParameters.SendData.Equals(this.WroteModuleParameter[errorParam]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", errorParam,
                    this.ModuleParameters.SendData, this.WroteModuleParameter["Send Data"]));
                    return errorParam;
                }
                errorParam = "AES Key";
                if (!this.ModuleParameters.AesKey.Equals(this.WroteModuleParameter[errorParam]))
                {
                    // Only the label is logged for this check, unlike the others which also log
                    // both values.
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}]", errorParam));
                    return errorParam;
                }
            }
            return null;
        }

        /// <summary>
        /// OwnIDを書き込んだ結果をチェックする
        /// </summary>
        private bool CompareWroteOwnId()
        {
            // Set just before the comparison, so the catch can tell a mismatched ID from a
            // communication or parsing failure.
            string parameter = "";
            try
            {
                string[] split_arry = new string[] { "\r\n" };
                this.TargetPort.WriteLine("show");
                string WroteMessage = this.TargetPort.ReadTo("AES Key                     : ");
                // The AES key line is read and discarded, since only the ID is checked here.
                this.TargetPort.ReadExisting(); // AES Keyの値を読み捨てる
                // 改行毎に分割
                string[] message_arry = WroteMessage.Split(split_arry, StringSplitOptions.None);
                if (this.WroteModuleParameter.Count != 0)
                {
                    this.WroteModuleParameter.Clear();
                }
                foreach (string message in message_arry)
                {
                    if (!message.Equals("") &&
                        message.Contains(':'))
                    {
                        string[] keyvalue = message.Split(':');
                        // Parsed the same way as in CompareWroteModuleParameter: label before the
                        // first ':', value up to the second.
                        this.WroteModuleParameter.Add(keyvalue[0].Trim(), keyvalue[1].Trim());
                    }
                }

                parameter = "Own Node ID";
                if (!this.currentOwnId.Equals(this.WroteModuleParameter[parameter]))
                {
                    Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}", parameter,
                    this.currentOwnId, this.WroteModuleParameter["Own Node ID"]));
                    // A mismatch is logged with both values and then turned into an exception, so
                    // a single catch shows the dialog.
                    throw new Exception();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The dialog blocks the worker until closed, then false makes the worker cancel
                // the run.
                this.Invoke(new Action(() =>
                {
                    using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                    {
                        msgForm.MessageIcon = SystemIcons.Error;
                        msgForm.Title = "ID書き込みエラー";
                        if (string.IsNullOrEmpty(parameter) == false)
                        {
                            msgForm.MessageText = "IDの書き込みに失敗しました。";
                        }
                        else
                        {
                            msgForm.MessageText = ex.Message;
                        }
                        msgForm.ButtonText = "OK";
                        msgForm.ShowDialog(this);
                    }
                    return;
                }));
                return false;
            }
        }

        #endregion 書込みチェックメソッド        
    }
}
