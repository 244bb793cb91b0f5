/*
 * Writes firmware to a module over a serial port by running the external writer tool named in
 * exeFileName through the command interpreter inside backgroundWriterWorker, then reads the tool's
 * standard output line by line to drive a reset countdown dialog and the progress bar. Validity
 * flags set by CheckBinaryFile and CheckToolFile gate each write. WaitModuleResetTimeout,
 * firmwareWriteFinished and backgroungWriterWorkerCancel are set while a run is in progress and
 * read in BackgroundWriterWorker_RunWorkerCompleted to choose between a timeout dialog, an error
 * dialog or a quiet finish. Load must run first because it wires the worker handlers and creates
 * the countdown timer, and closing stores both paths back into the settings.
 */
using ES920LRx_SettingTool.Util;
using System;
using System.Drawing;
using System.Diagnostics;
using System.Timers;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;


namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LRFirmwareWriterForm : BaseModuleFirmwareWriterForm
    {
        /// <summary>
        /// Percentage taken from the last parsed progress line of the tool; ExecuteBackGroundWriter
        /// resets it before each run.
        /// </summary>
        private int progressBarVal;
        /// <summary>
        /// Countdown dialog shown while waiting for the module reset. It is non-null only while
        /// that dialog exists, and several paths (dialog closed, timer reaching zero, programming
        /// started, worker completed) hide, dispose and null it, each checking for null first.
        /// </summary>
        private CustomOperationMessageForm msgModuleResetCountDownForm;
        /// <summary>
        /// Seconds left in the countdown; ShowCountDownDialog sets it to 10 and the timer's Elapsed
        /// handler lowers it by one per tick.
        /// </summary>
        private int CountDownSec = 10;
        /// <summary>
        /// Set only by CheckBinaryFile and CheckToolFile; button_write_Click starts a write only
        /// when both flags are true.
        /// </summary>
        private bool IsBinaryFile;
        private bool IsToolFile;
        private SerialPort_ES920LR TargetPort;
        private Process WriterProc;
        /// <summary>
        /// Set when the tool reports waiting for reset with a zero timeout; RunWorkerCompleted
        /// reads it to show the timeout dialog, and ShowCountDownTimeoutDialog clears it.
        /// </summary>
        private bool WaitModuleResetTimeout;
        /// <summary>
        /// Becomes true after 100% progress, a cancel from the countdown dialog, or a forced stop
        /// in RunWorkerCompleted; cleared at the start of each write. If it is still false when the
        /// worker completes, the run is treated as failed.
        /// </summary>
        private bool firmwareWriteFinished;
        /// <summary>
        /// Set only when the user confirms closing during a write, so that the completion handler
        /// skips the failure dialog.
        /// </summary>
        private bool backgroungWriterWorkerCancel;
        private System.Timers.Timer moduleResetCountDownTimer;
        /// <summary>
        /// Used in two ways: the selected tool's file name must equal it exactly, and its part
        /// before the first dot ("hc08sprg") is the process name looked up when the running tool
        /// has to be killed.
        /// </summary>
        private const string exeFileName = "hc08sprg.exe";

        public ES920LRFirmwareWriterForm()
        {
            InitializeComponent();
            // The base form's controls are reused and relabelled here for an .srec file and this
            // writer tool.
            this.label_binFile.Text = "書き込み対象ファイル(*.srec)";
            this.label_tool.Text = "書き込みツール(hc08sprg.exe)";
            this.Text = "ES920LR書き込み";
        }


        /// <summary>
        /// Sets up the form once when it first loads: preselects a port if there is exactly one,
        /// fills both path boxes, creates the countdown timer and attaches the worker handlers.
        /// </summary>
        protected override void FirmwareWriterForm_Load(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LRファーム書き込み画面起動"));
                this.button_openFileDialog.Enabled = true;
                this.button_toolOpenDialog.Enabled = true;
                this.IsBinaryFile = false;
                this.IsToolFile = false;

                // COMポートの設定
                ComPortListener comPortListener = new ComPortListener();
                // A port is preselected only when exactly one exists; with none or several, the
                // user must pick one from the dropdown.
                if (comPortListener.AllPorts.Length == 1)
                {
                    try
                    {
                        // Opening and then closing the port checks that it can be used; a port
                        // that is busy (UnauthorizedAccessException) or fails with IOException is
                        // left unselected and no error is shown.
                        using (SerialPort port = new SerialPort(comPortListener.AllPorts[0]))
                        {
                            port.Open();
                            port.Close();
                        }
                        this.TargetPort = new SerialPort_ES920LR(comPortListener.AllPorts[0]);
                        this.comboBox_comPort.Items.Add(this.TargetPort.PortName);
                        this.comboBox_comPort.SelectedIndex = 0;
                    }
                    catch (UnauthorizedAccessException) { }
                    catch (IOException) { }
                }

                // Uses the saved path when there is one; otherwise falls back to a folder relative
                // to the current working directory.
                string BinPath = Properties.Settings.Default.ES920LRSrecPath;
                // 実行ファイルと書き込みツールのパス指定
                if (!string.IsNullOrEmpty(BinPath))
                {
                    this.textBox_firmwarePath.Text = BinPath;
                }
                else
                {
                    // GetFullPath resolves the relative path against the process's current working
                    // directory, not the executable's folder.
                    this.textBox_firmwarePath.Text = Path.GetFullPath(@"..\05. 実行ファイル\02. Application\");
                }

                string ToolPath = Properties.Settings.Default.ES920LRWritingToolPath;
                if (!string.IsNullOrEmpty(ToolPath))
                {
                    this.textBox_toolPath.Text = ToolPath;
                }
                else
                {
                    this.textBox_toolPath.Text = Path.GetFullPath(@".\hc08sprg.exe");
                }


                // カウントダウン用Timer作成と設定
                this.moduleResetCountDownTimer = CreateModuleResetCountDownTimer();

                // Handlers are attached once here rather than on each write, so each
                // RunWorkerAsync call fires each handler exactly once.
                backgroundWriterWorker.WorkerSupportsCancellation = true;
                backgroundWriterWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWriterWorker_DoWork);
                backgroundWriterWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWriterWorker_ProgressChanged);
                backgroundWriterWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWriterWorker_RunWorkerCompleted);
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged and the form is closed instead of being left
                // half-initialised.
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// Blocks closing while the countdown dialog is visible. During a write with the tool
        /// running, asks for confirmation: Yes cancels the worker and kills the tool, No keeps the
        /// form open. Then releases the port and saves both paths.
        /// </summary>
        protected override void FirmwareWriterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // ファーム書き込みメッセージ画面を表示したまま画面を閉じるのを防ぐ
                if (this.msgModuleResetCountDownForm != null && this.msgModuleResetCountDownForm.Visible)
                {
                    e.Cancel = true;
                    return;
                }

                Log.Write(Log.LogLevel.INFO, string.Format("ES920LRファーム書き込み画面終了"));

                if (this.moduleResetCountDownTimer != null)
                {
                    this.moduleResetCountDownTimer.Stop();
                    this.moduleResetCountDownTimer.Dispose();
                }

                // If the worker is busy but no process with the tool's name is found, closing goes
                // ahead without any prompt.
                if (this.backgroundWriterWorker.IsBusy)
                {
                    // 書き込みツール起動状態確認
                    Process[] processes = Process.GetProcessesByName(exeFileName.Split('.')[0]);
                    if (processes.Length > 0)
                    {
                        DialogResult result = DialogResult.No;
                        using (CustomOperationMessageTwoButtonsForm f = new CustomOperationMessageTwoButtonsForm())
                        {
                            f.MessageIcon = SystemIcons.Exclamation;
                            f.Title = "ファームウェア書き込み中";
                            f.MessageText = "書き込み中です。終了しますか？";
                            f.ButtonFirstText = "はい";
                            f.ButtonSecondText = "いいえ";
                            result = f.ShowDialog(this);
                        }
                        if (result == DialogResult.Yes)
                        {
                            this.backgroundWriterWorker.CancelAsync();
                            // Set before the kill so that, when WaitForExit returns and
                            // RunWorkerCompleted runs, the failure dialog is suppressed.
                            this.backgroungWriterWorkerCancel = true;
                            // プロセスによる書き込みツール強制終了
                            processes[0].Kill();
                        }
                        else
                        {
                            e.Cancel = true;
                            Log.Write(Log.LogLevel.INFO, string.Format("ES920LRファーム書き込み終了キャンセル"));
                            return;
                        }
                    }
                }

                // The port object is closed and disposed here because this form created it.
                if (this.TargetPort != null)
                {
                    if (this.TargetPort.IsOpen)
                    {
                        this.TargetPort.Close();
                    }
                    this.TargetPort.Dispose();
                    this.TargetPort = null;
                }

                // The text box contents are saved as they are, whether or not they passed
                // CheckBinaryFile or CheckToolFile.
                Properties.Settings.Default.ES920LRSrecPath = this.textBox_firmwarePath.Text;
                Properties.Settings.Default.ES920LRWritingToolPath = this.textBox_toolPath.Text;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Opens a dialog that starts in the folder of the current firmware path; the chosen file
        /// is copied into the text box only if CheckBinaryFile accepts it.
        /// </summary>
        protected override void button_openFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LRファームウェアファイル選択ボタンクリック"));
                OpenFileDialog ofd = new OpenFileDialog();
                if (!string.IsNullOrEmpty(this.textBox_firmwarePath.Text))
                {
                    // For the default path ending in a backslash, GetDirectoryName returns that
                    // folder without the trailing separator, e.g. "C:\a\b\" gives "C:\a\b".
                    ofd.InitialDirectory = Path.GetDirectoryName(this.textBox_firmwarePath.Text);
                }
                else
                {
                    ofd.InitialDirectory = "";
                }
                ofd.Filter = "S19ファイル(*.srec) | *.srec";
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    CheckBinaryFile(ofd.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// Clears IsToolFile first, so any failure leaves it false. The file must exist and its
        /// name must equal exeFileName; Equals is ordinal and case-sensitive, so "HC08SPRG.EXE" is
        /// rejected. On failure an error dialog is shown and the text box keeps its earlier value.
        /// </summary>
        private void CheckToolFile(string FilePath)
        {
            this.IsToolFile = false;
            if (!File.Exists(FilePath))
            {
                using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                {
                    f.MessageIcon = SystemIcons.Error;
                    f.Title = "書き込みツールエラー";
                    f.MessageText = "選択されているパスから書き込みツールがみつかりませんでした。";
                    f.ButtonText = "OK";
                    f.ShowDialog(this);
                }

                return;
            }

            if (Path.GetFileName(FilePath).Equals(exeFileName))
            {
                this.IsToolFile = true;
                this.textBox_toolPath.Text = FilePath;
            }
            else
            {
                using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                {
                    f.MessageIcon = SystemIcons.Error;
                    f.Title = "書き込みツールエラー";
                    f.MessageText = "選択されたツールは正しい実行ファイルではありません。";
                    f.ButtonText = "OK";
                    f.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Same flow as the firmware file button, but the chosen file is checked by CheckToolFile.
        /// </summary>
        protected override void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR書き込みツール選択ボタンクリック"));
                OpenFileDialog ofd = new OpenFileDialog();
                if (!string.IsNullOrEmpty(this.textBox_toolPath.Text))
                {
                    ofd.InitialDirectory = Path.GetDirectoryName(this.textBox_toolPath.Text);
                }
                else
                {
                    ofd.InitialDirectory = "";
                }
                ofd.Filter = "exeファイル(*.exe) | *.exe";
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    CheckToolFile(ofd.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                Close();
            }
        }


        /// <summary>
        /// Clears IsBinaryFile first, then requires an existing file whose extension is exactly
        /// ".srec". "fw.srec" passes, while "fw.SREC" fails because the comparison is
        /// case-sensitive. Only an accepted path is written to the text box.
        /// </summary>
        private void CheckBinaryFile(string FilePath)
        {
            this.IsBinaryFile = false;
            if (!File.Exists(FilePath))
            {
                using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                {
                    f.MessageIcon = SystemIcons.Error;
                    f.Title = "書き込みファイルエラー";
                    f.MessageText = "選択されているパスから書き込みファイルがみつかりませんでした。";
                    f.ButtonText = "OK";
                    f.ShowDialog(this);
                }

                return;
            }

            string extension = Path.GetExtension(FilePath);
            const string FirmwareFileExt = ".srec";
            if (extension.Equals(FirmwareFileExt))
            {
                this.IsBinaryFile = true;
                this.textBox_firmwarePath.Text = FilePath;
            }
            else
            {
                using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                {
                    f.MessageIcon = SystemIcons.Error;
                    f.Title = "書き込みファイルエラー";
                    f.MessageText = "選択されたファイルは正しい書き込みファイルではありません。";
                    f.ButtonText = "OK";
                    f.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Enables progress reporting and resets the value and the bar before starting.
        /// RunWorkerAsync throws if the worker is already busy, so the caller checks IsBusy first.
        /// </summary>
        private void ExecuteBackGroundWriter()
        {
            backgroundWriterWorker.WorkerReportsProgress = true;
            progressBarVal = Constants.WRITER_INIT_ZERO;
            this.progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;
            this.backgroundWriterWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Checks run in order: a port is selected, the port is connected, both files are valid,
        /// and no write is running. Only then does the worker start and the user controls get
        /// disabled. The completion, cancel and timeout paths turn the controls back on with
        /// EnableUserOperation.
        /// </summary>
        protected override void button_write_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR書き込みボタンクリック"));
                this.firmwareWriteFinished = false;
                if (this.TargetPort == null)
                {
                    using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                    {
                        f.MessageIcon = SystemIcons.Error;
                        f.Title = "COM設定エラー";
                        f.MessageText = "COMが選択されていません。";
                        f.ButtonText = "OK";
                        f.ShowDialog(this);
                    }
                    return;
                }
                else if (!ComPortListener.IsConnected(this.TargetPort.PortName))
                {
                    using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                    {
                        f.MessageIcon = SystemIcons.Error;
                        f.Title = "モジュール接続エラー";
                        f.MessageText = "モジュールが接続されていません。";
                        f.ButtonText = "OK";
                        f.ShowDialog(this);
                    }
                    return;
                }

                // Both checks always run, so when both paths are bad the user sees two error
                // dialogs one after the other.
                CheckBinaryFile(this.textBox_firmwarePath.Text);
                CheckToolFile(this.textBox_toolPath.Text);
                if (!this.IsBinaryFile || !this.IsToolFile)
                {
                    return;
                }

                if (this.backgroundWriterWorker.IsBusy)
                {
                    using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                    {
                        f.MessageIcon = SystemIcons.Error;
                        f.Title = "二重起動エラー";
                        f.MessageText = "書き込み処理実行中です。";
                        f.ButtonText = "OK";
                        f.ShowDialog(this);
                    }
                    return;
                }

                ExecuteBackGroundWriter();
                DisableUserOperation();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// Closes and disposes the previous port object before creating one for the newly selected
        /// name, so only one port object is held at a time.
        /// </summary>
        protected override void comboBox_comPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string selectedItem = this.comboBox_comPort.SelectedItem.ToString();
                if (string.IsNullOrEmpty(selectedItem))
                {
                    return;
                }

                if (this.TargetPort != null)
                {
                    if (this.TargetPort.IsOpen)
                    {
                        this.TargetPort.Close();
                    }
                    this.TargetPort.Dispose();
                }
                this.TargetPort = new SerialPort_ES920LR(selectedItem);
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// If the selected port is no longer connected, releases it and sets TargetPort to null, so
        /// a write then needs a new selection. Otherwise opens the port if needed and sends an
        /// empty line, which writes only the newline. The port stays open; DoWork closes it before
        /// the tool starts.
        /// </summary>
        protected override void button_comCheck_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.TargetPort != null)
                {
                    if (!ComPortListener.IsConnected(this.TargetPort.PortName))
                    {
                        this.TargetPort.Close();
                        this.TargetPort.Dispose();
                        this.TargetPort = null;
                        using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                        {
                            f.MessageIcon = SystemIcons.Error;
                            f.Title = "COMテストエラー";
                            f.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            f.ButtonText = "OK";
                            f.ShowDialog(this);
                        }
                        return;
                    }

                    if (!this.TargetPort.IsOpen)
                        this.TargetPort.Open();
                    this.TargetPort.WriteLine("");
                }
                else
                {
                    using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                    {
                        f.MessageIcon = SystemIcons.Error;
                        f.Title = "COMテストエラー";
                        f.MessageText = "COMを選択してください。";
                        f.ButtonText = "OK";
                        f.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Refreshes the port list each time the dropdown opens, passing the current port to
        /// PortScan.
        /// </summary>
        protected override void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                PortScan(TargetPort);
            }
            catch(Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It frees the serial port, starts the tool through the command
        /// interpreter, routes the tool's output lines to OutputDataReceived on thread-pool
        /// threads, and blocks until the tool exits. Exceptions are only logged, and
        /// RunWorkerCompleted still runs afterwards.
        /// </summary>
        private void BackgroundWriterWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The port is closed so that the external tool can open the same COM port itself.
                if (this.TargetPort.IsOpen)
                {
                    this.TargetPort.Close();
                }

                this.WriterProc = new Process();
                // ファームウェア書き込みツール プロセスオプション
                this.WriterProc.StartInfo.UseShellExecute = false;                    // シェル機能を使用しない
                this.WriterProc.StartInfo.RedirectStandardOutput = true;              // 標準出力のリダイレクト
                this.WriterProc.StartInfo.RedirectStandardError = true;               // 標準エラー出力のリダイレクト
                this.WriterProc.OutputDataReceived += this.OutputDataReceived;        // 標準出力用イベントハンドラ
                this.WriterProc.ErrorDataReceived += this.ErrorDataReceived;          // 標準エラー出力用イベントハンドラ
                // ComSpec holds the command interpreter's path, and the "/c" in the arguments
                // makes it run the tool once and then exit.
                this.WriterProc.StartInfo.FileName = Environment.GetEnvironmentVariable("ComSpec");
                this.WriterProc.StartInfo.RedirectStandardInput = false;              // 標準入力のリダイレクト
                this.WriterProc.StartInfo.CreateNoWindow = true;                      // コンソールウィンドウを開かない

                // 書き込みツールパスはスペースで区切られるため、パスにスペースや特殊文字が入っていた場合の対処
                string[] buf = this.textBox_toolPath.Text.Split('\\');
                // The pattern matches a space, a full-width space, & ^ < > | ( or ). Each path
                // segment that contains one is quoted on its own, e.g. C:\My Tools\hc08sprg.exe
                // becomes C:\"My Tools"\hc08sprg.exe.
                Regex pattern = new Regex(@"[ 　&^<>|()]");
                for (int i = 0; i < buf.Length; i++)
                {
                    if (pattern.IsMatch(buf[i]))
                        // 該当する場合、ダブルクオーテーションを付ける
                        buf[i] = "\"" + buf[i] + "\"";
                }
                string toolPath = string.Join("\\", buf);

                // ファームウェア書き込みツールに与えるパスは""で囲む必要がある
                string binPath = "\"" + this.textBox_firmwarePath.Text + "\"";

                // 書き込みツール起動時のパラメータ調整
                const string toolParam = "/c {0} {1}!d* 115200 {2}";
                // For port COM3 this gives: /c C:\tools\hc08sprg.exe COM3!d* 115200
                // "C:\fw\a.srec".
                this.WriterProc.StartInfo.Arguments = string.Format(toolParam, toolPath, this.TargetPort.PortName, binPath);

                // 起動
                this.WriterProc.Start();
                // Asynchronous reading has to begin after Start; without these calls the output
                // handlers would never fire.
                this.WriterProc.BeginOutputReadLine();      //非同期で標準出力を読み取る
                this.WriterProc.BeginErrorReadLine();       //非同期で標準エラー出力を読み取る
                // The parameterless WaitForExit also waits until the redirected output streams
                // reach end of file, so every output line has been handled before the worker
                // completes.
                this.WriterProc.WaitForExit();              // プロセス終了待ち
                this.WriterProc.Close();
                Console.ReadLine();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread, posted from OutputDataReceived. It starts the timer and then
        /// blocks in a modal dialog until the user cancels or another path hides it. If the dialog
        /// was closed by the user, stops the timer and releases the dialog; on Cancel it also marks
        /// the write finished, kills the tool and turns the controls back on.
        /// </summary>
        private void ShowCountDownDialog()
        {
            Log.Write(Log.LogLevel.INFO, string.Format("カウントダウンダイアログ表示"));
            this.CountDownSec = 10;
            this.moduleResetCountDownTimer.Start();
            this.msgModuleResetCountDownForm = new CustomOperationMessageForm();
            this.msgModuleResetCountDownForm.MessageIcon = SystemIcons.Information;
            this.msgModuleResetCountDownForm.Title = "モジュールのリセット";
            this.msgModuleResetCountDownForm.MessageText = "書き込みを開始します。\r\n" +
                "モジュールのリセットボタンを押下してください。" +
                "残り" + this.CountDownSec.ToString() + "秒";
            this.msgModuleResetCountDownForm.ButtonText = "キャンセル";

            DialogResult result = this.msgModuleResetCountDownForm.ShowDialog(this);
            // If the timer or the programming-start path has already released the dialog, the
            // field is null and this cleanup and cancel handling is skipped.
            if (this.msgModuleResetCountDownForm != null)
            {
                this.moduleResetCountDownTimer.Stop();
                this.msgModuleResetCountDownForm.Hide();
                this.msgModuleResetCountDownForm.Dispose();
                this.msgModuleResetCountDownForm = null;
                if (result == DialogResult.Cancel)
                {
                    // Marking the write finished makes RunWorkerCompleted, which runs after the
                    // killed tool exits, skip the failure dialog.
                    this.firmwareWriteFinished = true;
                    if (this.backgroundWriterWorker.IsBusy)
                    {
                        // 書き込みツール起動状態確認
                        Process[] processes = Process.GetProcessesByName(exeFileName.Split('.')[0]);
                        if (processes.Length > 0)
                        {
                            // プロセスの強制終了
                            processes[0].Kill();
                        }
                    }
                    EnableUserOperation();
                }
            }
        }

        private System.Timers.Timer CreateModuleResetCountDownTimer()
        {
            // Ticks every 1000 ms on a thread-pool thread and keeps repeating until stopped.
            // Starting from 10, the tenth tick stops it and the posted UI update shows "残り0秒" and
            // then releases the dialog.
            System.Timers.Timer timer = new System.Timers.Timer(1000);
            timer.Elapsed += new ElapsedEventHandler((object sender, ElapsedEventArgs e) =>
            {
                // The count is lowered on the timer thread; the UI lambda reads it when it runs,
                // so it shows the value current at that moment.
                this.CountDownSec -= 1;
                if (this.CountDownSec == 0)
                {
                    timer.Stop();
                }

                // BeginInvoke moves the dialog update onto the UI thread, which owns the dialog.
                this.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // カウントダウンダイアログ内メッセージ文言の変更
                            if (this.msgModuleResetCountDownForm != null)
                            {
                                this.msgModuleResetCountDownForm.MessageText = "書き込みを開始します。\r\n" +
                                    "モジュールのリセットボタンを押下してください。" +
                                    "残り" + this.CountDownSec.ToString() + "秒";
                                // カウントダウンが0になったとき，メッセージ表示画面を消す処理を書き込みツールが終了する前に入れる
                                if (this.CountDownSec == 0 &&
                                    this.msgModuleResetCountDownForm != null &&
                                    this.msgModuleResetCountDownForm.Visible)
                                {
                                    // Hiding the modal dialog ends its ShowDialog call, and
                                    // because the field is then null, ShowCountDownDialog skips
                                    // its cleanup and cancel branch.
                                    this.msgModuleResetCountDownForm.Hide();
                                    this.msgModuleResetCountDownForm.Dispose();
                                    this.msgModuleResetCountDownForm = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // On any failure while updating, the countdown stops and the dialog is
                            // released so that the modal wait ends.
                            timer.Stop();
                            if (this.msgModuleResetCountDownForm != null &&
                                this.msgModuleResetCountDownForm.Visible)
                            {
                                this.msgModuleResetCountDownForm.Hide();
                                this.msgModuleResetCountDownForm.Dispose();
                                this.msgModuleResetCountDownForm = null;
                            }
                            Log.FatalErrorMessage(ex);
                        }
                    }));
            });

            return timer;
        }

        /// <summary>
        /// Clears the timeout flag before showing the dialog so that a later completion does not
        /// show it again, then turns the controls back on.
        /// </summary>
        private void ShowCountDownTimeoutDialog()
        {
            Log.Write(Log.LogLevel.INFO, string.Format("カウントダウンタイムアウトダイアログ表示"));
            this.WaitModuleResetTimeout = false;
            using (CustomOperationMessageForm f = new CustomOperationMessageForm())
            {
                f.Title = "モジュールリセット待ちタイムアウト";
                f.MessageIcon = SystemIcons.Information;
                f.MessageText = "タイムアウトしました。\r\n再度「書き込み」ボタンから始めてください。";
                f.ButtonText = "OK";
                f.ShowDialog(this);
            }
            EnableUserOperation();
        }

        /// <summary>
        /// 書き込みツールの標準出力を受け取る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // Once the close-confirmation cancel has been requested, the remaining output
                // lines are ignored.
                if (this.backgroundWriterWorker.CancellationPending)
                {
                    return;
                }
                // Data is null when the tool's output stream ends.
                if (e.Data != null)
                {
                    string buf = e.Data;
                    // Lines are matched by their start; this one only sets the flag that
                    // RunWorkerCompleted later turns into the timeout dialog.
                    if (buf.StartsWith("Waiting for HC(S)08/ColdFire/Kinetis reset ACK (timeout: 0s)..."))
                    {
                        this.WaitModuleResetTimeout = true;
                    }
                    else if (buf.StartsWith("Program memory failed."))
                    {
                        // タイムアウトが0秒設定の場合，プログラムメモリ待ちタイムアウトが先にくるため何もしない
                    }
                    else if (buf.StartsWith("Source address range:"))
                    {
                        // リセット待ちでカウントダウン開始のダイアログ表示
                        this.BeginInvoke(new Action(() => {
                            // The countdown starts when the tool prints its source address range.
                            // BeginInvoke posts it so that this output thread is not blocked by
                            // the modal dialog.
                            ShowCountDownDialog();
                        }));
                    }

                    // These lines carry the progress value. Programming starting before the
                    // countdown ends stops the timer and releases the dialog at once.
                    if (buf.StartsWith("Memory programming block 0: W") ||
                        buf.StartsWith("Memory programmed"))
                    {
                        // 書き込み中にタイムアウトが来たときはカウント待ったなしで書き込み開始
                        this.moduleResetCountDownTimer.Stop();
                        // Invoke waits for the UI thread to release the dialog, which also ends
                        // the modal wait in ShowCountDownDialog.
                        if (this.msgModuleResetCountDownForm != null &&
                            this.msgModuleResetCountDownForm.Visible)
                        {
                            this.Invoke(new Action(() => {
                                if (this.msgModuleResetCountDownForm != null)
                                {
                                    this.msgModuleResetCountDownForm.Hide();
                                    this.msgModuleResetCountDownForm.Dispose();
                                    this.msgModuleResetCountDownForm = null;
                                }
                            }));
                        }

                        // The value is the last whitespace-separated token minus its final
                        // character, e.g. a line ending in "40%" gives the token "40%", then "40",
                        // then 40.
                        string[] data = buf.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        string sdata = data[data.Length - 1];
                        this.progressBarVal = int.Parse(sdata.Substring(0, sdata.Length - 1));

                        // 10の倍数の時だけ更新
                        if ((this.progressBarVal % 10) == 0)
                        {
                            // Only multiples of 10 reach the UI: 37 is skipped and 40 is reported.
                            // Reporting 100 triggers the completion dialog in ProgressChanged.
                            this.backgroundWriterWorker.ReportProgress(this.progressBarVal);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // If a line cannot be parsed, output reading stops, so no later lines are handled
                // for this run.
                this.WriterProc.CancelOutputRead();
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Attached so that standard error can be read asynchronously; every line it receives is
        /// discarded.
        /// </summary>
        private void ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the UI thread. At 100 it marks the write finished before showing the completion
        /// dialog, so RunWorkerCompleted shows no error, and then resets the bar.
        /// </summary>
        private void BackgroundWriterWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progressBar_firmWriting.Value = e.ProgressPercentage;
            if (e.ProgressPercentage == 100)
            {
                this.firmwareWriteFinished = true;
                using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                {
                    f.MessageIcon = SystemIcons.Information;
                    f.Title = "書き込み完了";
                    f.MessageText = "書き込みが完了しました。";
                    f.ButtonText = "OK";
                    f.ShowDialog(this);
                }
                this.progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;
            }
        }

        /// <summary>
        /// Chooses the outcome once the tool has exited. A timeout shows the timeout dialog, which
        /// itself turns the controls back on. An unfinished run force-closes any countdown still
        /// showing and reports failure unless the user chose to close. Every non-timeout path ends
        /// with EnableUserOperation.
        /// </summary>
        private void BackgroundWriterWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // タイムアウト発生
                if (this.WaitModuleResetTimeout)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        ShowCountDownTimeoutDialog();
                    }));
                }
                // それ以外
                else
                {
                    // 正常/異常以外に書き込みツール側で予期しない処理によって強制終了してしまった場合
                    if (!this.firmwareWriteFinished)
                    {
                        // カウントダウンダイアログ表示時は，バックグラウンド処理よりダイアログの方が先に終わってしまうため
                        // ダイアログにハマった処理が途中で抜けるように変更
                        if (!this.WaitModuleResetTimeout)
                        {
                            if (this.msgModuleResetCountDownForm != null &&
                                this.msgModuleResetCountDownForm.Visible)
                            {
                                // Marked finished first so that this branch runs only once, then
                                // the countdown is stopped and the tool is killed before the
                                // dialog is released.
                                this.firmwareWriteFinished = true;
                                this.moduleResetCountDownTimer.Stop();

                                Process[] processes = Process.GetProcessesByName(exeFileName.Split('.')[0]);
                                // プロセスの強制終了
                                if (processes.Length != 0)
                                {
                                    processes[0].Kill();
                                }

                                this.msgModuleResetCountDownForm.Hide();
                                this.msgModuleResetCountDownForm.Dispose();
                                this.msgModuleResetCountDownForm = null;
                            }
                        }

                        // Skipped when the user confirmed closing during the write, because that
                        // cancellation is not treated as a failure.
                        if (!this.backgroungWriterWorkerCancel)
                        {
                            // 書き込みエラーメッセージ
                            this.BeginInvoke(new Action(() =>
                            {
                                using (CustomOperationMessageForm f = new CustomOperationMessageForm())
                                {
                                    f.MessageIcon = SystemIcons.Error;
                                    f.Title = "書き込みエラー";
                                    f.MessageText = "書き込みに失敗しました。";
                                    f.ButtonText = "OK";
                                    f.ShowDialog(this);
                                }
                            }));
                        }
                    }

                    // Reached after success, after a countdown cancel (which has already turned
                    // the controls back on) and after failure, so the controls always end up
                    // enabled.
                    EnableUserOperation();
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }
    }
}
