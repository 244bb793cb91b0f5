/*
 * Drives a Windows Forms screen that writes a run of consecutive own-node IDs, one module at a
 * time, over a serial port. Each write can be preceded by flashing a hex firmware image with an
 * external command-line tool and by writing a full parameter set read from a CSV file. The start
 * buttons validate input and launch a BackgroundWorker whose DoWork talks to the module.
 * RunWorkerCompleted then advances currentOwnId and, unless the end ID has been passed, starts
 * waitNextModule on a task that waits for the next port and relaunches the worker. Settings go out
 * as interactive terminal-menu exchanges or as one-line processor commands, then are read back
 * with "show" and compared. The ID range, the last written ID and the file paths are saved to
 * Settings on closing and restored on load, so an interrupted run can resume.
 */
using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Properties;
using ES920LRx_SettingTool.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR2IdContinusWriterForm : BaseModuleContinusWriterForm
    {
        /// <summary>
        /// Hex text of the first ID of the whole run. It survives resumes, so the progress bar is
        /// always measured from the original start, and it is cleared when the range completes or
        /// the user resets the IDs.
        /// </summary>
        private string firstStartOwnId;
        /// <summary>
        /// Hex ID to write into the module now connected. It is taken from the start box, then
        /// advanced by UpdateContinusInfoDiaplay as a four-digit uppercase hex string: for example
        /// 00FE becomes 00FF.
        /// </summary>
        private string currentOwnId;
        /// <summary>
        /// Hex text of the inclusive last ID of the run; saved to and restored from Settings
        /// together with firstStartOwnId.
        /// </summary>
        private string endOwnId;
        /// <summary>
        /// Last ID whose write fully completed. FormClosing saves it as ES920LR2CurrentOwnId, and
        /// the load handler resumes one above it.
        /// </summary>
        private string lastWrittenOwnId;
        /// <summary>
        /// Set only by CheckBinaryFile (or by load when a saved hex path exists); executeWrite
        /// refuses to flash unless this and IsToolFile are both true.
        /// </summary>
        private bool IsBinaryFile;
        private bool IsToolFile;
        /// <summary>
        /// Fixed by executeWrite before the worker starts and read by DoWork and waitNextModule, so
        /// the same choice applies to every module of the run until the user starts again.
        /// </summary>
        private bool RequestWriteFirmware;
        private bool RequestWriteParameter;
        /// <summary>
        /// Raised by OutputDataReceived when the flashing tool prints a line starting with
        /// "Error:"; RunWorkerCompleted then shows the wiring hint dialog.
        /// </summary>
        private bool ToolErrorFlag;
        /// <summary>
        /// True only after the tool prints "Download verified successfully". When it is still false
        /// after flashing, DoWork returns without writing the ID.
        /// </summary>
        private bool firmwareUpdateComp;
        /// <summary>
        /// Cleared at the start of DoWork and set only as its last step, so RunWorkerCompleted can
        /// tell a finished module from any early exit or exception.
        /// </summary>
        private bool ModuleIdWriteComplete;
        /// <summary>
        /// Integer value of endOwnId, compared in UpdateContinusInfoDiaplay with the next ID to
        /// decide whether the run is over.
        /// </summary>
        private int decimalEndId;
        /// <summary>
        /// Either "Edit" or "New", set just before the parameter editor form opens, and readable
        /// through ParameterFileOpenKind.
        /// </summary>
        private string paramFileOpenKind;

        /// <summary>
        /// Rebuilt on every PortScan; its AllPorts list fills the COM combo box.
        /// </summary>
        private ComPortListener portListener;
        /// <summary>
        /// The single connection to the module. It is replaced when the user picks a port or when
        /// waitNextModule sees a new one, closed while the flashing tool runs, and disposed on form
        /// closing.
        /// </summary>
        private SerialPort_ES920LR2 TargetPort;

        /// <summary>
        /// Default install locations of the flashing tool, tried in this order on load; the first
        /// existing one fills the tool path box.
        /// </summary>
        private const string defaultExeFilePath_1 =
            @"C:\Program Files\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";

        private const string defaultExeFilePath_2 =
            @"C:\Program Files (x86)\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";

        /// <summary>
        /// CheckToolFile accepts a selected file only if its name equals this exactly, and the stop
        /// button looks up running processes by this name without its extension.
        /// </summary>
        private const string exeFileName = @"STM32_Programmer_CLI.exe";

        /// <summary>
        /// Non-modal dialog shown between modules. While it is visible, FormClosing refuses to
        /// close the form.
        /// </summary>
        private CustomOperationMessageForm msgNextWaitModuleForm;
        /// <summary>
        /// Read-only views of form state: the editor open kind, the current port, the last parsed
        /// parameters and the parameter file path.
        /// </summary>
        public string ParameterFileOpenKind { get { return this.paramFileOpenKind; } }
        public SerialPort_ES920LR2 ContinusTargetPort { get { return this.TargetPort; } }

        public Es920lr2Param ReadModuleParameters { get { return this.ModuleParameters; } }
        public string ModuleParameterFilePath { get { return this.textBox_parameterPath.Text; } }

        /// <summary>
        /// Name-to-value pairs parsed from the module's "show" output. Both compare methods clear
        /// and refill it before checking.
        /// </summary>
        private Dictionary<string, string> WroteModuleParameter = new Dictionary<string, String>();

        private Dictionary<string, int> PortIndex = new Dictionary<string, int>();

        /// <summary>
        /// Parameters parsed from the CSV file. executeWrite reloads them from disk before each
        /// run, so edits made after selection are the ones written.
        /// </summary>
        private Es920lr2Param ModuleParameters;
        /// <summary>
        /// Reuses the base form layout and only relabels the window and the file and tool selectors
        /// for hex images and the command-line flashing tool.
        /// </summary>
        public ES920LR2IdContinusWriterForm()
        {
            InitializeComponent();
            this.Text = "ES920LR2 ID連続書き込み";
            this.label_binFile.Text = "書き込み対象ファイル(*.hex)";
            this.label_tool.Text = "書き込みツール(STM32_Programmer_CLI.exe)";
        }

        /// <summary>
        /// Prepares the form: ID-only mode with the firmware and parameter groups disabled, an
        /// automatic port choice, default paths, and either a resume from saved IDs or a fresh
        /// range. Any exception is logged as fatal and the form closes.
        /// </summary>
        protected override void IdContinusWriteForm_Load(object sender, EventArgs e)
        {
            try {
              Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2 ID連続書き込み画面起動"));
                this.radioButton_writeIdOnly.Checked = true;
                this.groupBox_selectFirm.Enabled = false;
                this.groupBox_parameter.Enabled = false;
                // Only when exactly one COM port exists is it picked automatically; with zero or
                // several, the user chooses from the combo box.
                ComPortListener listener = new ComPortListener();
                if (listener.AllPorts.Length == 1) {
                    try {
                        // A throwaway open and close checks that the port can be opened at all. An
                        // UnauthorizedAccessException or IOException skips the selection and
                        // leaves TargetPort null.
                        using (SerialPort port = new SerialPort(listener.AllPorts[0])) {
                            port.Open();
                            port.Close();
                        }

                        // TargetPort is created here but not opened; DoWork or the COM test opens
                        // it when needed.
                        this.TargetPort = new SerialPort_ES920LR2(listener.AllPorts[0]);
                        this.comboBox_comPort.Items.Add(this.TargetPort.PortName);
                        this.comboBox_comPort.SelectedIndex = 0;
                    } catch (UnauthorizedAccessException) {
                    } catch (IOException) {
                    }
                }

                //バイナリファイルパス検索
                string hexPath = Settings.Default.ES920LR2HexPath;
                // A saved hex path is marked valid without checking that the file exists;
                // executeWrite runs CheckBinaryFile on it again before any flash.
                if (!string.IsNullOrEmpty(hexPath)) {
                  this.textBox_firmwarePath.Text = hexPath;
                  this.IsBinaryFile = true;
                } else {
                  // With no saved path, the box gets a folder resolved against the working
                  // directory, and IsBinaryFile stays false, so a file must be chosen before
                  // flashing.
                  this.textBox_firmwarePath.Text = Path.GetFullPath(@"..\05. 実行ファイル\02. Application");
                }
                //書き込みツールパス検索
                string toolPath = "";
                // If neither default path exists, the tool path stays empty and IsToolFile stays
                // false.
                if (File.Exists(defaultExeFilePath_1)) {
                  toolPath = defaultExeFilePath_1;
                  IsToolFile = true;
                } else if (File.Exists(defaultExeFilePath_2)) {
                  toolPath = defaultExeFilePath_2;
                  IsToolFile = true;
                }
                this.textBox_toolPath.Text = toolPath;
                string current_ownid = Settings.Default.ES920LR2CurrentOwnId;
                string end_ownid = Settings.Default.ES920LR2EndOwnId;
                string first_ownid = Settings.Default.ES920LR2FirstStartOwnId;

                // A resume needs all three saved IDs; if any one is empty, the form starts a fresh
                // range instead.
                if (!string.IsNullOrEmpty(current_ownid) && !string.IsNullOrEmpty(end_ownid) && !string.IsNullOrEmpty(first_ownid)) {              
                  Log.Write(Log.LogLevel.INFO, string.Format("連続ID書き込み\u3000前回からの再開設定"));
                  this.lastWrittenOwnId = current_ownid;
                  this.label_lastWriteId.Text += current_ownid + "(16進)";
                  // The next ID is one above the last written one. For example, a saved "00FF"
                  // gives 255, so the start boxes show 256 and "0100".
                  int currentId = Convert.ToInt32(current_ownid,16);
                  this.decimalIdTextBox_startId.Text = (currentId+1).ToString();
                  this.idTextBox_startId.Text = (currentId+1).ToString("X4");
                  this.currentOwnId = this.idTextBox_startId.Text;
                  this.decimalIdTextBox_endId.Text = Convert.ToInt32(end_ownid,16).ToString();
                  this.idTextBox_endId.Text = end_ownid;
                  this.firstStartOwnId = first_ownid;
                  this.endOwnId = end_ownid;
                  this.label_lastWriteId.Visible = true;
                  // The range boxes are locked during a resume so the saved end ID and first ID
                  // keep matching the progress shown.
                  this.decimalIdTextBox_startId.ReadOnly = true;
                  this.decimalIdTextBox_endId.ReadOnly = true;
                  this.idTextBox_startId.ReadOnly = true;
                  this.idTextBox_endId.ReadOnly = true;
                  // Restores the bar to where the interrupted run stopped, using the formula in
                  // UpdateProgressBarValue.
                  UpdateProgressBarValue(first_ownid,current_ownid,end_ownid);
                  this.restartMode = true;
                } else {
                  Log.Write(Log.LogLevel.INFO, string.Format("連続ID書き込み初回設定"));
                  this.decimalIdTextBox_startId.ReadOnly = false;
                  this.decimalIdTextBox_endId.ReadOnly = false;
                  this.idTextBox_startId.ReadOnly = false;
                  this.idTextBox_endId.ReadOnly = false;
                  this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                  this.label_lastWriteId.Visible = false;
                  this.restartMode = false;
                }

                // Restores the write mode that FormClosing saved through GetContinusMode.
                SetContinusMode(Settings.Default.ES920LR2ContinueMode);
                this.progressBar_continusWriting.Enabled = false;

                //backgroundWriterWorker作成
                this.backgroundWriterWorker.WorkerSupportsCancellation = true;
                // The handlers are attached once here, so each later RunWorkerAsync reuses them.
                this.backgroundWriterWorker.DoWork
                    += new DoWorkEventHandler(this.BackgroundWriterWorker_DoWork);
                this.backgroundWriterWorker.ProgressChanged
                  += new ProgressChangedEventHandler(this.BackgroundWriterWorker_ProgressChanged);
                this.backgroundWriterWorker.RunWorkerCompleted
                    += new RunWorkerCompletedEventHandler(this.BackgroundWriterWorker_RunWorkerCompleted);
                // Leaves the form in its idle state with the start controls available.
                EnableUserOperation();
                
              }catch (Exception ex) {
                // Any failure while preparing the form is treated as fatal, and the form closes.
                Log.FatalErrorMessage(ex);
                this.Close();
              }
        }
      
      protected override void IdContinusWriteForm_Shown(object sender,EventArgs e)
      {
        // After the form is visible, reloads the saved parameter CSV so that error dialogs have an
        // owner window. A read failure clears the path box so a broken file is not offered again.
        try {
        Log.Write(Log.LogLevel.INFO ,string.Format("連続ID書き込み画面表示後"));
        //[パラメータファイル選択データ反映]
        this.textBox_parameterPath.Text = Settings.Default.ES920LR2ParamPath;
        if (!string.IsNullOrEmpty(this.textBox_parameterPath.Text))      
        {
          if (File.Exists(this.textBox_parameterPath.Text))
          {
            try {
              // ImportCsv throws on a file it cannot parse; its message is shown as is.
              this.ModuleParameters = Es920lr2Param.ImportCsv(this.textBox_parameterPath.Text);
            }catch (Exception paramReadError) {    
              //パラメータ設定ファイル読み出しエラー
              Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ読み出しエラー：{0}",Path.GetFileName(this.textBox_parameterPath.Text))); 
              // Clearing the box also means FormClosing saves an empty parameter path.
              this.textBox_parameterPath.Text = "";
              using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                msgForm.MessageIcon = SystemIcons.Error;
                msgForm.Title = "パラメータ読出しエラー";
                msgForm.MessageText = paramReadError.Message;
                msgForm.ButtonText = "OK";
                msgForm.ShowDialog(this);
              }
            }
          }else{//パラメータファイルなし
            // A saved path to a missing file keeps the text in the box but leaves ModuleParameters
            // unset.
            Log.Write(Log.LogLevel.ERROR, string.Format("指定パスにパラメータファイルなし"));
            using(CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
            {
              msgForm.MessageIcon = SystemIcons.Error;
              msgForm.Title = "パラメータ読出しエラー";
              msgForm.MessageText = "指定されている場所にパラメータファイルがありませんでした。";
              msgForm.ButtonText = "OK";
              msgForm.ShowDialog(this);
            }
          }
        }
        }catch(Exception ex) {
          Log.FatalErrorMessage(ex);
          this.Close();
        }
      }

        //COM接続検出
        private void PortScan()
        {
            // Rebuilds the COM list each time the drop-down opens. The current target port is
            // re-selected without a test open, since this form may hold it open; every other port
            // is test-opened and removed from the list if that throws.
            this.portListener = new ComPortListener();
            this.comboBox_comPort.Items.Clear();
            foreach (string port in this.portListener.AllPorts) {
                try {
                    this.comboBox_comPort.Items.Add(port);
                    // The current port is kept without a test open, because opening a port already
                    // held would throw and wrongly drop it from the list.
                    if ((this.TargetPort != null) && this.TargetPort.PortName.Equals(port)) {
                        this.comboBox_comPort.SelectedItem = port;
                    } else {
                        using (SerialPort test = new SerialPort(port)) {
                            test.Open();
                            test.Close();
                        }
                    }
                } catch (UnauthorizedAccessException) {
                    // A port held by another program, or gone, is removed so it cannot be
                    // selected.
                    this.comboBox_comPort.Items.Remove(port);
                } catch (IOException) {
                    this.comboBox_comPort.Items.Remove(port);
                }
            }
        }

        //Form終了時クリーンアップ処理
        protected override void IdContinusWriteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
          // Blocks closing while a module write or the wait for the next module is in progress.
          // Otherwise it releases the port and saves the run state and paths so the next load can
          // resume.
          try {
              Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2 ID連続書き込み画面終了"));

            // Closing while the next-module dialog is visible is refused without a message; the
            // user must cancel that dialog first.
            if (this.msgNextWaitModuleForm != null) {
                if (this.msgNextWaitModuleForm.Visible) {
                    e.Cancel = true;
                    return;
                }
            }
            if (this.backgroundWriterWorker.IsBusy) {
                // FormClosing runs on the UI thread, so this Invoke shows the dialog at once.
                this.Invoke(new Action(() => {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                        form.MessageIcon = SystemIcons.Exclamation;
                        form.Title = "連続ID書き込み中";
                        form.MessageText = "中断ボタンで書き込み中断後に終了してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                }));
                // Setting Cancel keeps the form open; the user must press the stop button first.
                e.Cancel = true;
                  Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2 連続書き込み実行中終了のキャンセル"));
                return;
            }
            //後始末
            if (this.TargetPort != null) {
                // The port is closed before disposal so that the device is released for other
                // programs.
                if (this.TargetPort.IsOpen) {
                    this.TargetPort.Close();
                }
                this.TargetPort.Dispose();
            }
            // These values feed the resume check in the load handler. After a completed run or an
            // ID reset they are empty strings, and the next load then starts fresh.
            Settings.Default.ES920LR2FirstStartOwnId = this.firstStartOwnId;
            Settings.Default.ES920LR2CurrentOwnId = this.lastWrittenOwnId;
            Settings.Default.ES920LR2EndOwnId = this.endOwnId;
            Settings.Default.ES920LR2ContinueMode = GetContinusMode();
            Settings.Default.ES920LR2HexPath = this.textBox_firmwarePath.Text;
            Settings.Default.ES920LR2WritingToolPath = this.textBox_toolPath.Text;
            Settings.Default.ES920LR2ParamPath = this.textBox_parameterPath.Text;
            // Save is what makes the values, including any cleared by the ID reset, persist to the
            // next start.
            Settings.Default.Save();
          }catch(Exception ex) {
            Log.FatalErrorMessage(ex);
          }
        }

        //バックグラウンド書き込み実行
        private void ExecuteBackGroundWriter()
        {
            // Starts one module's write on the worker thread. RunWorkerAsync throws if the worker
            // is still busy, so callers go through PrecheckContinusStart or start only after a
            // completed run, as waitNextModule does.
            DisableUserOperation();
            this.progressBar_continusWriting.Enabled = true;
            // Progress reporting is switched on, but the ProgressChanged handler does nothing;
            // status text is sent through BeginInvoke instead.
            this.backgroundWriterWorker.WorkerReportsProgress = true;
            this.backgroundWriterWorker.RunWorkerAsync();
        }

        //バックグラウンド書き込み処理
        private void BackgroundWriterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
          // Runs on a worker thread and handles one module: optional flash, mode check, optional
          // parameter write, ID write with read-back, then save. Setting e.Cancel marks the result
          // as cancelled for RunWorkerCompleted. A plain return or a caught exception leaves
          // ModuleIdWriteComplete false, which the completion handler reports as not completed.
          try {
            this.ModuleIdWriteComplete = false;
            this.ToolErrorFlag = false;
            //ファームウェア書き込み
            if (this.backgroundWriterWorker.CancellationPending) {
                  Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                e.Cancel = true;
                return;
            }
            if (this.RequestWriteFirmware) {
                // ExecuteFirmwareUpdate blocks until the tool exits; the stop button can end it
                // early by killing the process.
                ExecuteFirmwareUpdate();
                if (this.backgroundWriterWorker.CancellationPending) {
                      Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                    e.Cancel = true;
                    return;
                }
                if (this.firmwareUpdateComp) {
                    // Invoke blocks the worker until the user confirms that the boot pin is
                    // released and the module was reset, because the serial exchange that follows
                    // needs the module out of its loader.
                    this.Invoke(new Action(() => {
                      using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                        form.MessageIcon = SystemIcons.Information;
                        form.Title = "ファーム書き込み完了";
                        form.MessageText = "ファームの書き込みが完了しました。\r\n" +
                            "以下の手順を実施してください。\r\n" +
                            "1:モジュールの3番ピン(BOOT0)のショートを解除してください。\r\n"+ 
                            " (ES920EBをご使用の場合は、CN4の3番ピンと5番ピンのショートを解除)\r\n" +
                            "2.モジュールをリセットしてください。\r\n" +
                            "3.[OK]を押下するとデータの書き込みが始まります。" + "\r\n";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                      }
                    }));
                } else {
                    // A failed or unverified flash returns without setting Cancel, so
                    // RunWorkerCompleted takes the "not complete" path, after the tool error
                    // dialog if ToolErrorFlag was set.
                    return;
                }
            }

            //設定書き込み
            if (this.backgroundWriterWorker.CancellationPending) {
                  Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                e.Cancel = true;
                return;
            }
            //Port接続開始
            if (!this.TargetPort.IsOpen) {
                // The port may still be closed, either because flashing closed it or because
                // waitNextModule reused a port name without reopening it.
                this.TargetPort.Open();
            }
            //モジュールモード取得
            string moduleMode = this.TargetPort.CheckOnce();
            if (this.backgroundWriterWorker.CancellationPending) {
                  Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                e.Cancel = true;
                return;
            }
            // Only the two named states accept the commands that follow; any other reply aborts
            // this module and re-enables the controls here and again in the completion handler.
            if (!(moduleMode.Equals("Initial Mode") || moduleMode.Equals("Terminal Mode"))) {
                Log.Write(Log.LogLevel.ERROR , string.Format("モジュール通信エラー:モジュールモード{0}",moduleMode));
                this.Invoke(new Action(() => {
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                        form.MessageIcon = SystemIcons.Error;
                        form.Title = "モジュール通信エラー";
                        form.MessageText = "モジュールと通信できませんでした。\r\n" +
                            "モジュールは電源投入時のモード選択要求状態、または\r\n" +
                            "ターミナルモードのコマンド受付状態である必要があります。\r\n" +
                            "処理を中断します。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                    this.EnableUserOperation();
                }));
                e.Cancel = true;
                return;
            }
            if (this.backgroundWriterWorker.CancellationPending) {
                  Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                e.Cancel = true;
                return;
            }
            bool isWroteId = false;
            // Default used for ID-only writes and for parameters whose Operation is
            // "Configuration"; it selects the terminal save path.
            string nextModuleOpr = "Terminal";
            if (this.RequestWriteParameter) {
                // Maps the CSV Operation value to how the module is driven and saved. For example,
                // "Operation(Processor)" selects the processor command set and
                // WriteSaveForProcessor. An unmatched value keeps "Terminal".
                if (this.ModuleParameters.Operation.Equals("Configuration")) {
                    nextModuleOpr = "Terminal";
                } else if (this.ModuleParameters.Operation.Equals("Operation(Terminal)")) {
                    nextModuleOpr = "OperationTerminal";
                } else if (this.ModuleParameters.Operation.Equals("Operation(Processor)")) {
                    nextModuleOpr = "OperationProcessor";
                }
                // BeginInvoke queues the text for the UI thread without blocking. Each status line
                // is prepended, so the newest line is at the top.
                this.BeginInvoke(new Action(() => {
                  string showStatus = "ID:" + this.currentOwnId + " パラメータ書き込み中..\r\n";
                    textBox_status.Text = showStatus + textBox_status.Text;
                }));
                if (nextModuleOpr.Equals("OperationProcessor")) {
                    // In processor flow, a module already in terminal mode must be reset by the
                    // user before EnterProcessorConfigurationMode. The 500 ms sleep follows the
                    // confirmation before the port is used again.
                    if (moduleMode.Equals("Terminal Mode")) {
                        this.Invoke(new Action(() => {
                            using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                              form.MessageIcon = SystemIcons.Exclamation;
                              form.Title = "モジュールリセット";
                              form.MessageText = "モジュールをリセットした後OKを押してください。";
                              form.ButtonText = "OK";
                              form.ShowDialog(this);
                            }
                        }));
                        Thread.Sleep(500);
                    }
                    if (this.backgroundWriterWorker.CancellationPending) {
                          Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                        e.Cancel = true;
                        return;
                    }
                    this.TargetPort.EnterProcessorConfigurationMode();
                    if (this.backgroundWriterWorker.CancellationPending) {
                          Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                        e.Cancel = true;
                        return;
                    }
                    // Returns false if any step or the read-back fails; that method has already
                    // shown its own error dialog.
                    isWroteId = WriteModuleParameterForProcessorMode();
                } else {
                    // From the power-on selection state the module is moved into configuration
                    // mode first; a module already in terminal mode is used as is.
                    if (moduleMode.Equals("Initial Mode")) {
                        this.TargetPort.EnterConfigurationMode();
                        if (this.backgroundWriterWorker.CancellationPending) {
                            e.Cancel = true;
                            return;
                        }
                    }
                    isWroteId = WriteModuleParameterForTerminalMode();
                }
                // A failed parameter write ends this module as cancelled, so the run stops and the
                // user can retry with the restart button.
                if (!isWroteId) {
                    e.Cancel = true;
                    this.BeginInvoke(new Action(() => {
                      string showStatus = "ID:" + this.currentOwnId + " ID書き込み失敗\r\n";
                      textBox_status.Text = showStatus + textBox_status.Text;
                    }));
                    return;
                }
                if (this.backgroundWriterWorker.CancellationPending) {
                      Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                    e.Cancel = true;
                    return;
                }
                // Two lines are prepended at once; within the added text, the "writing ID" line
                // ends up below the "complete" line.
                this.BeginInvoke(new Action(() => {
                  string showStatus = "ID:" + this.currentOwnId + " ID＆パラメータ書き込み完了\r\n"
                      + "ID:" + this.currentOwnId + " ID書き込み中..\r\n";
                  textBox_status.Text = showStatus + textBox_status.Text;
                }));
            }else {
              // ID-only path: only the own-node ID is set, checked by CompareWroteOwnId, and then
              // saved.
              this.BeginInvoke(new Action(() => {
                string showStatus =  "ID:" + this.currentOwnId + " ID書き込み中..\r\n";
                textBox_status.Text = showStatus + textBox_status.Text;
              }));
              if (nextModuleOpr.Equals("OperationProcessor")) {
                  this.TargetPort.EnterProcessorConfigurationMode();
                  this.TargetPort.WriteLine("ownid " + this.currentOwnId);
                  this.TargetPort.ReadTo("OK");
              } else {
                  //ターミナルモード対応
                  if (moduleMode.Equals("Initial Mode")) {
                      this.TargetPort.EnterConfigurationMode();
                      if (this.backgroundWriterWorker.CancellationPending) {
                          Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                          e.Cancel = true;
                          return;
                      }
                  }
                  // Terminal dialog: the command prompts for a value, and the echo "Own Node ID is
                  // 0x…" confirms it. ReadTo blocks until that text arrives or the port's read
                  // timeout throws, which the outer catch turns into an incomplete result.
                  this.TargetPort.WriteLine("ownid");
                  this.TargetPort.ReadTo("  please set Own Node ID (0000 - FFFE) >");
                  this.TargetPort.WriteLine(this.currentOwnId);
                  this.TargetPort.ReadTo("  Own Node ID is 0x" + this.currentOwnId);
              }

              // Reads the settings back with "show" and checks the own-node ID only.
              isWroteId = CompareWroteOwnId();
              if (!isWroteId) {
                  e.Cancel = true;
                  this.BeginInvoke(new Action(() => {
                    string showStatus =  "ID:" + this.currentOwnId + " ID書き込み失敗\r\n";
                    textBox_status.Text = showStatus + textBox_status.Text;
                  }));
                  return;
              }
              if (this.backgroundWriterWorker.CancellationPending) {
                    Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                  e.Cancel = true;
                  return;
              }
              this.BeginInvoke(new Action(() => {
                string showStatus =  "ID:" + this.currentOwnId + " ID書き込み完了\r\n";
                textBox_status.Text = showStatus + textBox_status.Text;
              }));
            }

            if (this.backgroundWriterWorker.CancellationPending) {
                  Log.Write(Log.LogLevel.INFO, string.Format("バックグラウンド書き込み：中断要求による中断"));
                e.Cancel = true;
                return;
            }
            // The save step makes the written values persist in the module; its form depends on
            // the command set chosen above.
            this.BeginInvoke(new Action(() => {
              string showStatus =  "ID:" + this.currentOwnId + " 設定保存中\r\n";
              textBox_status.Text = showStatus + textBox_status.Text;
            }));
            if (nextModuleOpr.Equals("OperationProcessor")) {
                // Processor flow: sets operation and saves with one-line commands answered by OK.
                WriteSaveForProcessor();
            } else {
                // Terminal flow: for "OperationTerminal" it selects operation before saving; for
                // "Terminal" it saves only.
                WriteSaveForTerminal(nextModuleOpr);
            }
            this.BeginInvoke(new Action(() => {
              string showStatus =  "ID:" + this.currentOwnId + " 設定保存完了\r\n";
              textBox_status.Text = showStatus + textBox_status.Text;
            }));
            // Reached only after every step succeeded; this is the one place that lets
            // RunWorkerCompleted advance to the next ID.
            this.ModuleIdWriteComplete = true;
          }catch(Exception ex){
            // Exceptions such as read timeouts are logged here and not rethrown. Cancel is not
            // set, so the completion handler sees an unfinished write rather than a cancel.
            Log.FatalErrorMessage(ex);
          }finally{
            // A parameter write may have switched the PC side to the module's new baud rate; the
            // port is put back to 115200 for the next module.
            if (this.TargetPort != null) {
              if (this.TargetPort.BaudRate != 115200) {
                this.TargetPort.BaudRate = 115200;
              }
           }
          }
        }
      /// <summary>
      /// Attached on load but intentionally empty; status is shown through BeginInvoke from DoWork
      /// instead.
      /// </summary>
      private void BackgroundWriterWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
      {
      }
      //バックグラウンド書き込み終了
      private void BackgroundWriterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
        // Runs on the UI thread after DoWork ends. A cancelled run, a tool error or an unfinished
        // write each set restartMode and re-enable the controls; only a finished write moves on
        // through UpdateContinusInfoDiaplay.
        try {
          // Cancelled covers the stop button, a wrong module mode and a failed parameter or ID
          // check, since DoWork sets e.Cancel in each case.
          if (e.Cancelled) {
				    string showStatus =  "ID:" + this.currentOwnId + " 書き込み中断\r\n";
				    this.textBox_status.Text = showStatus + this.textBox_status.Text;
            // Resets the wait cursor that the stop button set.
            this.Cursor = Cursors.Default;
            Log.Write(Log.LogLevel.INFO ,string.Format("バックグラウンド書き込み：中断により終了"));
            this.restartMode = true;
            this.EnableUserOperation();
            return;
          }

          // A tool error does not return here, so the check below also runs and takes its "not
          // complete" branch, because ModuleIdWriteComplete is false after a failed flash.
          if (this.ToolErrorFlag) {
            Log.Write(Log.LogLevel.ERROR , string.Format("バックグラウンド書き込み：ファームウェア書き込みツールエラーによる終了"));
            using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                form.MessageIcon = SystemIcons.Error;
                form.Title = "ファームウェア書き込みエラー";
                form.MessageText = "モジュールからの応答がありませんでした。\r\n" +
                    "処理を中断します。\r\n" +
                    "モジュールの3番ピン(BOOT0)がVCCとショートしてくていることを確認してください。\r\n" +
                    "(ES920EBをご使用の場合は、CN4の3番ピンと5番ピンをショートしていることを確認してください。)";
                form.ButtonText = "OK";
                form.ShowDialog(this);
            }
            this.restartMode = true;
            this.EnableUserOperation();
          }
            if (this.ModuleIdWriteComplete) {
            // Updates the progress and either finishes the run or starts waiting for the next
            // module.
            UpdateContinusInfoDiaplay();
          } else {
            Log.Write(Log.LogLevel.ERROR , string.Format("バックグラウンド書き込み：書き込み未完了"));
            this.restartMode = true;
            this.EnableUserOperation();
          }
        }catch(Exception ex){
          Log.FatalErrorMessage(this,ex);
        }finally{
          // Ensures the cursor is reset even if updating the display threw.
          this.Cursor = Cursors.Default;
        }
      }

		//HEX指定でのSTM32マイコンへの書き込み
        private void ExecuteFirmwareUpdate()
        {
          // Runs the flashing tool as a child process on the worker thread and follows its output
          // through OutputDataReceived, which sets firmwareUpdateComp or ToolErrorFlag. The serial
          // port is closed first so the tool can use the same COM port.
          try {
            // Both flags are cleared so that results from an earlier module cannot carry over.
            this.firmwareUpdateComp = false;
            this.ToolErrorFlag = false;
            Process p = new Process();
            // Shell execution must be off for standard output to be redirected.
            p.StartInfo.UseShellExecute = false;
            //標準出力をリダイレクト
            p.StartInfo.RedirectStandardOutput = true;
            //標準出力のリダイレクトで受け取るデータの処理方法を登録
            p.OutputDataReceived+=new DataReceivedEventHandler(OutputDataReceived);
            //起動するファイルのパスを指定
            p.StartInfo.FileName = this.textBox_toolPath.Text;
            //標準入力はリダイレクトしない
            p.StartInfo.RedirectStandardInput = false;
            //外部プロセスのウィンドウを表示しない
            p.StartInfo.CreateNoWindow = true;

            // The tool opens the COM port itself and would fail while this process holds it;
            // DoWork reopens the port after flashing.
            if (this.TargetPort.IsOpen) {
              this.TargetPort.Close();
            }

            // The path is quoted so folders with spaces stay one argument.
            string firmPath = "\"" + this.textBox_firmwarePath.Text + "\"";

            // For example, with port COM3 and the file C:\fw\app.hex, the arguments become: -c
            // port=COM3 br=115200 P=EVEN -d "C:\fw\app.hex" -v.
            string cmd = "-c port=" + this.TargetPort.PortName + " br=115200 P=EVEN -d " + firmPath + " -v";
            p.StartInfo.Arguments = cmd;

            p.Start();
            //非同期で出力
            p.BeginOutputReadLine();

            // Blocks the worker until the tool exits, either normally or because the stop button
            // killed it.
            p.WaitForExit();
            p.Close();
            Console.ReadLine();
          }catch(Exception ex) {
              Log.FatalErrorMessage(this,ex);
              this.Close();
          }
        }
        //IDリセットボタンクリック
        protected override void button_resetId_Click(object sender, EventArgs e)
        {
          // After confirmation, clears the range, the resume data, progress and status, and
          // unlocks the ID boxes. The cleared Settings values only reach disk when FormClosing
          // saves them.
          try {
            Log.Write(Log.LogLevel.INFO,string.Format("IDリセットボタンクリック"));
            DialogResult result = DialogResult.OK;
            using (CustomOperationMessageTwoButtonsForm msgForm = new CustomOperationMessageTwoButtonsForm()) {
                msgForm.Title = "IDリセット";
                msgForm.MessageIcon = SystemIcons.Question;
                msgForm.MessageText = "IDをリセットしますか？";
                msgForm.ButtonFirstText = "OK";
                msgForm.ButtonSecondText = "キャンセル";
                result = msgForm.ShowDialog(this);
            }
            // Any result other than Cancel, including closing the dialog another way, goes on to
            // reset.
            if (result == DialogResult.Cancel) {
              Log.Write(Log.LogLevel.INFO,string.Format("IDリセット確認ダイアログ：キャンセル"));
                return;
            }
            Log.Write(Log.LogLevel.INFO,string.Format("IDリセット確認ダイアログ：OK"));
            //書き込みID情報リセット
            this.idTextBox_startId.Clear();
            this.idTextBox_endId.Clear();
            this.decimalIdTextBox_startId.Clear();
            this.decimalIdTextBox_endId.Clear();

            this.lastWrittenOwnId = ""; 
            this.endOwnId = ""; 
            this.firstStartOwnId = "";

            // The fields and Settings are cleared together, so FormClosing cannot write back a
            // stale range.
            Settings.Default.ES920LR2CurrentOwnId = this.lastWrittenOwnId;
            Settings.Default.ES920LR2EndOwnId = this.endOwnId;
            Settings.Default.ES920LR2FirstStartOwnId = this.firstStartOwnId;

            //ID書き込み進捗状態
            this.label_lastWriteId.Visible = false;
            this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
            //処理結果欄
            this.textBox_status.Clear();
            //書き込みID情報リセット
            this.decimalIdTextBox_startId.ReadOnly = false;
            this.decimalIdTextBox_endId.ReadOnly = false;
            this.idTextBox_startId.ReadOnly = false;
            this.idTextBox_endId.ReadOnly = false;
            this.restartMode = false;

            EnableUserOperation();
            }catch(Exception ex) {
              Log.FatalErrorMessage(this,ex);
            }
        }

        //COMテストボタンクリック
        protected override void button_comCheck_Click(object sender, EventArgs e)
        {
            // Checks that the selected port still exists, opens it if needed and sends an empty
            // line. A port that has gone is disposed and TargetPort is set to null, which makes
            // PrecheckContinusStart refuse to start.
            try {
                if (this.TargetPort != null) {
                    if (!ComPortListener.IsConnected(this.TargetPort.PortName)) {
                        this.TargetPort.Close();
                        this.TargetPort.Dispose();
                        this.TargetPort = null;
                        Log.Write(Log.LogLevel.ERROR , string.Format("COMテスト：選択されたCOMが見つかりませんでした"));
                        using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                            form.MessageIcon = SystemIcons.Error;
                            form.Title = "COMテストエラー";
                            form.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            form.ButtonText = "OK";
                            form.ShowDialog(this);
                        }
                        return;
                    }
                    if (!this.TargetPort.IsOpen) {
                        this.TargetPort.Open();
                    }
                    this.TargetPort.WriteLine("");
                } else {
                  Log.Write(Log.LogLevel.ERROR , string.Format("COMテスト：COM未選択"));
                    using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                        form.MessageIcon = SystemIcons.Error;
                        form.Title = "COMテストエラー";
                        form.MessageText = "COMを選択してください。";
                        form.ButtonText = "OK";
                        form.ShowDialog(this);
                    }
                }
            } catch (Exception ex) {
                Log.FatalErrorMessage(this ,ex);
            }
        }

        //バイナリファイル選択ボタンクリック
        protected override void button_openFileDialog_Click(object sender, EventArgs e)
        {
            // Lets the user pick a hex file, starting in the folder of the current path, and
            // passes the choice to CheckBinaryFile.
            try {
              Log.Write(Log.LogLevel.INFO,string.Format("書き込みファイル選択ボタンクリック"));
                OpenFileDialog dialog = new OpenFileDialog();
                if (!string.IsNullOrEmpty(this.textBox_firmwarePath.Text)) {
                     // GetDirectoryName also works when the box holds a folder path, as set on
                     // load; it then opens the parent folder.
                     dialog.InitialDirectory = Path.GetDirectoryName(this.textBox_firmwarePath.Text);
                } else {
                    dialog.InitialDirectory = "";
                }
                dialog.Filter = "hexファイル(*.hex) | *.hex";
                dialog.RestoreDirectory = true; //はじめのファイル選択でパスを残す
                // Clears any firmware request; executeWrite sets it again only after its own
                // checks pass.
                this.RequestWriteFirmware = false;
                if (dialog.ShowDialog() == DialogResult.OK) {
                  CheckBinaryFile(dialog.FileName);
                }
            } catch (Exception ex) {
                Log.FatalErrorMessage(this ,ex);
            }
        }
        //バイナリファイルチェック
        private void CheckBinaryFile(string FilePath)
        {
          // Validates a firmware path and stores it only if it is valid. IsBinaryFile is cleared
          // first, so a missing file or a wrong extension leaves it false and the box unchanged.
          this.IsBinaryFile = false;
          if (!File.Exists(FilePath)) { 
            Log.Write(Log.LogLevel.ERROR , string.Format("選択されているパスからバイナリファイルがみつかりません。"));
            using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                form.MessageIcon = SystemIcons.Error;
                form.Title = "書き込みファイルエラー";
                form.MessageText = "選択されているパスから書き込みファイルがみつかりませんでした。";
                form.ButtonText = "OK";
                form.ShowDialog(this);
            }
            return;
          } 

          // The extension must equal ".hex" exactly: "app.HEX" fails this case-sensitive
          // comparison and gets the error dialog.
          string ext = Path.GetExtension(FilePath);
          string targetExt = ".hex";
          Log.Write(Log.LogLevel.INFO, string.Format("バイナリファイル:{0}",Path.GetFileName(FilePath)));
          if (ext.Equals(targetExt)) {    
            this.IsBinaryFile = true;
            this.textBox_firmwarePath.Text = FilePath;
            return;
          } 
          Log.Write(Log.LogLevel.ERROR , string.Format("選択されているファイルがsrecファイルではありません。"));
          using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
              form.MessageIcon = SystemIcons.Error;
              form.Title = "書き込みファイルエラー";
              form.MessageText = "選択されたファイルは正しい書き込みファイルではありません。";
              form.ButtonText = "OK";
              form.ShowDialog(this);
          }
        }

        //書き込みツール選択ボタンクリック 
        protected override void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
            // Lets the user pick the flashing tool executable and passes the choice to
            // CheckToolFile.
            try {
              Log.Write(Log.LogLevel.INFO,string.Format("書き込みツール選択ボタンクリック"));
                OpenFileDialog dialog = new OpenFileDialog();
                if (!string.IsNullOrEmpty(this.textBox_toolPath.Text)) {
                     dialog.InitialDirectory = Path.GetDirectoryName(this.textBox_toolPath.Text);
                } else {
                    dialog.InitialDirectory = "";
                }
                dialog.Filter = "exeファイル(*.exe) | *.exe";
                dialog.RestoreDirectory = true; //はじめのファイル選択でパスを残す
                if (dialog.ShowDialog() == DialogResult.OK) {
                  CheckToolFile(dialog.FileName);
                }
            } catch (Exception ex) {
                Log.FatalErrorMessage(this ,ex);
            }
        }
        //書き込みツールファイルチェック
        private void CheckToolFile(string FilePath)
        {
          // Accepts a tool only if the file exists and its name equals exeFileName exactly, with
          // the same case; IsToolFile is cleared first, so any rejection leaves it false.
          this.IsToolFile = false;
          if (!File.Exists(FilePath)) { 
            Log.Write(Log.LogLevel.ERROR , string.Format("選択されているパスから書き込みツールがみつかりません。"));
            using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                form.MessageIcon = SystemIcons.Error;
                form.Title = "書き込みツールエラー";
                form.MessageText = "選択されているパスから書き込みツールがみつかりませんでした。";
                form.ButtonText = "OK";
                form.ShowDialog(this);
            }
            return;
          } 
          Log.Write(Log.LogLevel.INFO ,string.Format("書き込みツール:{0}",Path.GetFileName(FilePath)));
          string fileName = Path.GetFileName(FilePath);
          if ( fileName.Equals(exeFileName)) {
            this.IsToolFile = true;
            this.textBox_toolPath.Text = FilePath;
            return;
          } 
          Log.Write(Log.LogLevel.ERROR ,string.Format("選択されているツールが正しい実行ファイルではありません。"));
          using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
              form.MessageIcon = SystemIcons.Error;
              form.Title = "書き込みツールエラー";
              form.MessageText = "選択されたツールは正しい実行ファイルではありません。";
              form.ButtonText = "OK";
              form.ShowDialog(this);
          }
        }

        //パラメータファイル選択ボタンクリック
        protected override void button_openParamFile_Click(object sender, EventArgs e)
        {
          // Lets the user pick a parameter CSV. The path is stored only after ImportCsv succeeds;
          // on failure the path box is cleared and the parser's message is shown.
          try {
            Log.Write(Log.LogLevel.INFO,string.Format("パラメータファイル選択ボタンクリック"));
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "csv file (*.csv)|*.csv";
            dialog.RestoreDirectory = true; //はじめのファイル選択でパスを残す
            if(dialog.ShowDialog() == DialogResult.OK)
            {
              //パラメータ設定ファイルオープン
              try {
                Log.Write(Log.LogLevel.INFO ,string.Format("ファイル名:{0}",Path.GetFileName(dialog.FileName)));
                this.ModuleParameters = Es920lr2Param.ImportCsv(dialog.FileName);
                this.textBox_parameterPath.Text = dialog.FileName;
              }catch(Exception paramReadError) {    
                //パラメータ設定ファイル読み出しエラー
                Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ読み出しエラー"));
                this.textBox_parameterPath.Text = "";
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                  msgForm.MessageIcon = SystemIcons.Error;
                  msgForm.Title = "パラメータ読出しエラー";
                  msgForm.MessageText = paramReadError.Message;
                  msgForm.ButtonText = "OK";
                  msgForm.ShowDialog(this);
                }
              }
            }
            }catch(Exception ex) {
              Log.FatalErrorMessage(this,ex);
            }
        }
        //編集ボタンクリック
        protected override void button_paramSetting_Click(object sender, EventArgs e)
        {
          // Reloads the selected CSV to check it, then opens the parameter editor with
          // paramFileOpenKind set to "Edit". Whatever file path the editor reports afterwards is
          // loaded and becomes the selected file.
          Log.Write(Log.LogLevel.INFO,string.Format("パラメータファイル編集ボタンクリック"));
          Log.Write(Log.LogLevel.INFO,string.Format("編集パラメータファイル:{0}",Path.GetFileName(this.textBox_parameterPath.Text)));
          // The return sits inside the using block, so the dialog is still disposed when the
          // method leaves.
          if (string.IsNullOrEmpty(this.textBox_parameterPath.Text)) {
                  Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルが指定されていません。"));
                  using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                          msgForm.MessageIcon = SystemIcons.Error;
                          msgForm.Title = "パラメータファイル指定エラー";
                          msgForm.MessageText = "編集するパラメータファイルを選択してください。";
                          msgForm.ButtonText = "OK";
                          msgForm.ShowDialog(this);
                          return;
                  }
          }
          if (!File.Exists(this.textBox_parameterPath.Text)) {
            Log.Write(Log.LogLevel.ERROR,string.Format("パラメータファイルがみつかりません。"));
            using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
              msgForm.MessageIcon = SystemIcons.Error;
              msgForm.Title = "パラメータファイル指定エラー";
              msgForm.MessageText = "パラメータファイルが見つかりませんでした。";
              msgForm.ButtonText = "OK";
              msgForm.ShowDialog(this);
            }
            return;
          }

          try {
                // A file that no longer parses stops here, before the editor opens.
                this.ModuleParameters = Es920lr2Param.ImportCsv(this.textBox_parameterPath.Text);
          }catch (Exception paramReadError) {    
                  //パラメータ設定ファイル読み出しエラー
                  Log.Write(Log.LogLevel.ERROR,string.Format("パラメータファイル読み出しエラー"));
                  using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                    msgForm.MessageIcon = SystemIcons.Error;
                    msgForm.Title = "パラメータファイルエラー";
                    msgForm.MessageText = paramReadError.Message;
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                  }
                  return;
          }
          try {
            this.paramFileOpenKind = "Edit";
            ES920LR2FirmSetting paramEditForm = new ES920LR2FirmSetting();
            paramEditForm.ShowDialog(this);
            // An empty path from the editor leaves the current selection unchanged.
            if(!string.IsNullOrEmpty(paramEditForm.ModuleParameterFilePath))
            {
              if (!File.Exists(paramEditForm.ModuleParameterFilePath)) {
                Log.Write(Log.LogLevel.ERROR ,string.Format("パラメータファイルがみつかりません。"));
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                  msgForm.MessageIcon = SystemIcons.Error;
                  msgForm.Title = "パラメータファイルエラー";
                  msgForm.MessageText = "パラメータファイルが見つかりませんでした。";
                  msgForm.ButtonText = "OK";
                  msgForm.ShowDialog(this);
                }
                // A reported file that does not exist clears the selection rather than keeping a
                // stale path.
                this.textBox_parameterPath.Text = "";
              }else {
                try {
                  Log.Write(Log.LogLevel.INFO ,string.Format("編集後適用パラメータファイル:{0}",Path.GetFileName(paramEditForm.ModuleParameterFilePath)));
                  this.ModuleParameters = Es920lr2Param.ImportCsv(paramEditForm.ModuleParameterFilePath);
                  this.textBox_parameterPath.Text = paramEditForm.ModuleParameterFilePath;
                }catch (Exception paramReadError) {    
                  this.textBox_parameterPath.Text = "";
                  //パラメータ設定ファイル読み出しエラー
                  using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                          msgForm.MessageIcon = SystemIcons.Error;
                          msgForm.Title = "パラメータファイル読み出しエラー";
                          msgForm.MessageText = paramReadError.Message;
                          msgForm.ButtonText = "OK";
                          msgForm.ShowDialog(this);
                  }
                }
              }
            }
            // Disposed explicitly, because a form shown with ShowDialog is hidden, not disposed,
            // when it closes.
            paramEditForm.Dispose();
          }catch(Exception ex) {
            Log.FatalErrorMessage(this,ex);
          }
        }
                //新規作成ボタンクリック
        protected override void button_newParamSetting_Click(object sender, EventArgs e)
        {
          // Same flow as the edit button, but with paramFileOpenKind set to "New" and no file
          // required beforehand.
          try {
            Log.Write(Log.LogLevel.INFO,string.Format("パラメータファイル新規作成ボタンクリック"));            
            this.paramFileOpenKind = "New";
            ES920LR2FirmSetting paramEditForm = new ES920LR2FirmSetting();
            paramEditForm.ShowDialog(this);
            if(!string.IsNullOrEmpty(paramEditForm.ModuleParameterFilePath))
            {
              if (!File.Exists(paramEditForm.ModuleParameterFilePath)) {
                Log.Write(Log.LogLevel.ERROR,string.Format("新規作成パラメータファイルが見つかりませんでした。"));
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                  msgForm.MessageIcon = SystemIcons.Error;
                  msgForm.Title = "パラメータファイル指定エラー";
                  msgForm.MessageText = "パラメータファイルが見つかりませんでした。";
                  msgForm.ButtonText = "OK";
                  msgForm.ShowDialog(this);
                }
                this.textBox_parameterPath.Text = "";
              }else {
                try {
                  Log.Write(Log.LogLevel.INFO,string.Format("新規作成パラメータファイル適用 ファイル：{0}",Path.GetFileName(paramEditForm.ModuleParameterFilePath)));
                  this.ModuleParameters = Es920lr2Param.ImportCsv(paramEditForm.ModuleParameterFilePath);
                  this.textBox_parameterPath.Text = paramEditForm.ModuleParameterFilePath;
                }catch (Exception paramReadError) {    
                  this.textBox_parameterPath.Text = "";
                  Log.Write(Log.LogLevel.ERROR,string.Format("新規作成パラメータファイルからのパラメータ読み出しに失敗しました。"));
                  using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                          msgForm.MessageIcon = SystemIcons.Error;
                          msgForm.Title = "パラメータ読出しエラー";
                          msgForm.MessageText = paramReadError.Message;
                          msgForm.ButtonText = "OK";
                          msgForm.ShowDialog(this);
                  }
                }
              }
            }
            paramEditForm.Dispose();
          }catch(Exception ex) {
            Log.FatalErrorMessage(this ,ex);
          }
        }

        /// <summary>
        /// Sets the bar to the share of IDs done, counting the current one: (current - first + 1) *
        /// 100 / (end - first + 1). For example, first 0010, current 0014 and end 001F give 5 * 100
        /// / 16 = 31 with integer division. A range of one ID shows zero here. A parse error or an
        /// out-of-range value throws and is logged.
        /// </summary>
        private void UpdateProgressBarValue(string first_start_ownId ,string current_ownId ,string end_ownId)
        {
          try {
            int first = Convert.ToInt32(first_start_ownId,16);
            int current = Convert.ToInt32(current_ownId,16);
            int end = Convert.ToInt32(end_ownId,16);
            if (end != first) {
              this.progressBar_continusWriting.Value = (current - first + 1) * 100 / (end - first + 1);
            } else {
              this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
            }
          }catch(Exception  ex) {
            Log.FatalErrorMessage(this ,ex);
          }
        }

        private bool PrecheckContinusStart()
        {
            // Start and restart both come through this check: a port must be chosen, still
            // present, and no write may be running.
            if (this.TargetPort == null) {
                Log.Write(Log.LogLevel.ERROR, string.Format("COMが選択されていません。"));
                using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "COM設定エラー";
                    form.MessageText = "COMが選択されていません。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                return false;
            }
            // Catches a module unplugged after selection, before any serial traffic is tried.
            if (!ComPortListener.IsConnected(this.TargetPort.PortName)) {
                Log.Write(Log.LogLevel.ERROR, string.Format("モジュールが接続されていません。"));
                using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "モジュール接続エラー";
                    form.MessageText = "モジュールが接続されていません。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                return false;
            }
            // Prevents a second RunWorkerAsync, which would throw while the worker is busy.
            if (this.backgroundWriterWorker.IsBusy) {
                  Log.Write(Log.LogLevel.ERROR, string.Format("書き込み処理実行中です。"));
                using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "二重起動";
                    form.MessageText = "書き込み処理実行中です。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                return false;
            }
            return true;
        }

      /// <summary>
      /// Turns the selected mode into RequestWriteFirmware and RequestWriteParameter after checking
      /// files, locks the ID boxes and starts the worker. Any failed check returns with both flags
      /// false and nothing started.
      /// </summary>
      private void executeWrite()
      {	
		// Cleared first so that an early return cannot leave a request from an earlier run.
		this.RequestWriteFirmware = false;
		this.RequestWriteParameter = false;
		//各種指定チェック
		//ファーム書き込み指定チェック
        if (this.radioButton_writeFwPlus.Checked || this.radioButton_writeAll.Checked) { 
		  //ファイル選択チェック
		  CheckBinaryFile(this.textBox_firmwarePath.Text);
		  // Both checks always run, so when both fail the user sees two error dialogs.
		  CheckToolFile(this.textBox_toolPath.Text);
		  if (!(this.IsBinaryFile && this.IsToolFile)) {
			return;
		  }
		  // The user must set the boot pin and reset the module before confirming, because
		  // flashing starts as soon as the worker runs.
		  DialogResult msgRes = DialogResult.OK;
		  using (CustomOperationMessageTwoButtonsForm form = new CustomOperationMessageTwoButtonsForm()) {
              form.Title = "ファームウェア書き込み開始";
              form.MessageIcon = SystemIcons.Exclamation;
			  form.MessageText = "ファームの書き込みを開始します。\r\n以下の手順を実施してください。\r\n"
                  + "1.モジュールの3番ピン(BOOT0)をVCCとショートしてください。\r\n"
                  + "  (ES920EBをご使用の場合は、CN4の3番ピンと5番ピンをショート)\r\n"
                  + "2.モジュールをリセットしてください。\r\n"
                  + "3.[OK]を押下すると書き込みを開始します。";
              form.ButtonFirstText = "OK";
              form.ButtonSecondText = "キャンセル";
                msgRes = form.ShowDialog(this);
          }
          if (msgRes == DialogResult.Cancel) {
            Log.Write(Log.LogLevel.INFO,string.Format("ファーム書き込み開始ダイアログ：キャンセル"));
            return;
          }
          Log.Write(Log.LogLevel.INFO,string.Format("ファーム書き込み開始ダイアログ：OK"));
		  this.RequestWriteFirmware = true;
		}

		//パラメータ書き込み指定チェック
		if (this.radioButton_writeParam.Checked || this.radioButton_writeAll.Checked) {
                  //パラメータファイル有無チェック
				if (!string.IsNullOrEmpty(this.textBox_parameterPath.Text)) {
					if (!File.Exists(this.textBox_parameterPath.Text)) {
                  Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルがみつかりませんでした。"));
					using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
						form.MessageIcon = SystemIcons.Error;
						form.Title = "パラメータファイル指定エラー";
						form.MessageText = "パラメータファイルが見つかりませんでした。";
						form.ButtonText = "OK";
						form.ShowDialog(this);
					}
					return;
					}
                    //パラメータファイル読み出しチェック
                    try {
                     this.ModuleParameters = Es920lr2Param.ImportCsv(this.textBox_parameterPath.Text);
                    }catch(Exception paramReadError) {
                      Log.Write(Log.LogLevel.ERROR, string.Format("パラメータファイルの読み出しに失敗しました。ファイル:{0}",Path.GetFileName(this.textBox_parameterPath.Text)));
                      // A file that no longer parses clears the selection, so the next start asks
                      // for a file.
                      this.textBox_parameterPath.Text = "";
                      //パラメータ設定ファイル読み出しエラー
                      using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm()) {
                          msgForm.MessageIcon = SystemIcons.Error;
                          msgForm.Title = "パラメータ読出しエラー";
                          msgForm.MessageText = paramReadError.Message;
                          msgForm.ButtonText = "OK";
                          msgForm.ShowDialog(this);
                      }
                      return;
                    }
                    // RequestWriteParameter is set only when parsing produced an object.
                    if (this.ModuleParameters != null) {
                        this.RequestWriteParameter = true;
                    }
				} else {
                  Log.Write(Log.LogLevel.ERROR ,string.Format("パラメータファイルが選択されていません"));
				  using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
							form.MessageIcon = SystemIcons.Error;
							form.Title = "パラメータファイル指定エラー";
							form.MessageText = "パラメータファイルが選択されていません。";
							form.ButtonText = "OK";
							form.ShowDialog(this);
				  }
				  return;
				}
		}
		// Logs which of the four modes was chosen; the final else is the "all" mode.
		if (radioButton_writeIdOnly.Checked) {
          Log.Write(Log.LogLevel.INFO,string.Format("ID連続書き込み開始：IDのみ書き込み"));
		} else if (radioButton_writeFwPlus.Checked) {
          Log.Write(Log.LogLevel.INFO,string.Format("ID連続書き込み開始：ID＋ファームウェア書き込み"));
		} else if (radioButton_writeParam.Checked) {
          Log.Write(Log.LogLevel.INFO,string.Format("ID連続書き込み開始：ID＋パラメータ書き込み"));
		} else {
          Log.Write(Log.LogLevel.INFO,string.Format("ID連続書き込み開始：ID＋ファーム＋パラメータ書き込み"));
        }
        //指定チェックNG以外での処理
        this.decimalIdTextBox_startId.ReadOnly = true;
        this.decimalIdTextBox_endId.ReadOnly = true;
        this.idTextBox_startId.ReadOnly = true;
        this.idTextBox_endId.ReadOnly = true;
        ExecuteBackGroundWriter();
      }
        /// <summary>
        /// Starts a run from the start and end boxes after PrecheckContinusStart. It rejects empty
        /// IDs and a start above the end, keeps any existing firstStartOwnId for the progress bar,
        /// and hands over to executeWrite.
        /// </summary>
        protected override void button_continusStart(object sender, EventArgs e) {
          Log.Write(Log.LogLevel.INFO,string.Format("ID連続書き込み開始ボタンクリック"));
            if (!PrecheckContinusStart()) {
                return;
            }
            try {
                // Clears the status log for a new run.
                this.textBox_status.ResetText();
                    this.currentOwnId = idTextBox_startId.Text;
                    this.endOwnId = idTextBox_endId.Text;
                        //書き込みID未指定
                        if (string.IsNullOrEmpty(this.currentOwnId) || string.IsNullOrEmpty(this.endOwnId)) {
                          Log.Write(Log.LogLevel.ERROR,string.Format("書き込み未指定エラー"));
                            using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                                form.MessageIcon = SystemIcons.Error;
                                form.Title = "書き込みIDエラー";
                                form.MessageText = "書き込みIDを設定してください。";
                                form.ButtonText = "OK";
                                form.ShowDialog(this);
                            }
                            return;
                        }
                        // The boxes hold hex text. For example, start "0010" and end "000F" give
                        // 16 and 15, so the start-above-end error is shown.
                        decimal currentIdVal = Convert.ToInt32(currentOwnId,16);
                        this.decimalEndId = Convert.ToInt32(endOwnId,16);
                        //書き込みID指定異常
                        if (currentIdVal > this.decimalEndId) {
                            Log.Write(Log.LogLevel.ERROR,string.Format("ID指定エラー 開始ID{0}:終了ID{1}", currentOwnId,endOwnId));
                            using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                                form.MessageIcon = SystemIcons.Error;
                                form.Title = "書き込みIDエラー";
                                form.MessageText = "書き込みIDは、終了値が開始値以上になるように設定してください。";
                                form.ButtonText = "OK";
                                form.ShowDialog(this);
                            }
                            return;
                        }
                        // firstStartOwnId is kept when already set, for example after a load that
                        // resumed, so the bar still counts from the original first ID.
                        if (string.IsNullOrEmpty(this.firstStartOwnId)) {
                            this.firstStartOwnId = this.currentOwnId;
                        }
                        // Starting at the first ID means nothing is done yet, so the bar starts at
                        // zero.
                        if (this.currentOwnId.Equals(this.firstStartOwnId)) {
                          this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                        }
                    executeWrite();
            } catch (Exception ex) {
                Log.FatalErrorMessage(this ,ex);
            }
        }

		//連続書き込みで再開ダイアログ
		private DialogResult showRestartDialog()
		{
          // Three-button prompt that names the ID the resume would start from. ShowDialog's result
          // is returned unchanged; button_restart_Click treats Cancel and No specially and any
          // other result as resume.
          DialogResult dialogRes = DialogResult.Cancel;
		  using (CustomOperationMessageThreeButtonsForm form = new CustomOperationMessageThreeButtonsForm()) {
              form.MessageIcon = SystemIcons.Exclamation;
              form.Title = "書き込み再開";
              form.MessageText = "再開しますか？\r\n「はい」の場合は、" + this.currentOwnId + "(16進)から書き込みを開始します。\r\n「いいえ」の場合は、開始IDから開始します。";
              form.ButtonFirstText = "はい";
              form.ButtonSecondText = "いいえ";
              form.ButtonThirdText = "キャンセル";
              dialogRes = form.ShowDialog(this);
		  }
	      return dialogRes;
		}
        /// <summary>
        /// Restart button. With a current ID known, it asks whether to continue from it, start over
        /// from the start box, or cancel; without one it starts from the boxes. Either way it ends
        /// in executeWrite.
        /// </summary>
        protected override void button_restart_Click(object sender, EventArgs e) {
          Log.Write(Log.LogLevel.INFO,string.Format("ID連続書き込み開始：再開ボタン押下"));
            try {
                if (!PrecheckContinusStart()) {
                    return;
                }

                //書き込みID指定済み 再開確認
                if (!string.IsNullOrEmpty(this.currentOwnId)) {
                        Log.Write(Log.LogLevel.INFO ,string.Format("ID連続書き込み開始：再開確認"));
						DialogResult dialogRes = showRestartDialog();
                        //連続書き込み再開開始=>キャンセル 
                        if (dialogRes == DialogResult.Cancel) {
                            Log.Write(Log.LogLevel.INFO , string.Format("ID連続書き込み開始：再開をキャンセル"));
                            return;
                        }
                        //連続書き込み開始=>開始IDから
                        if (dialogRes == DialogResult.No) {
                            Log.Write(Log.LogLevel.INFO , string.Format("ID連続書き込み開始：開始IDから再開"));
                            this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                            //[処理結果]欄クリア
                            this.textBox_status.ResetText();
                            //書き込みID指定
                            this.currentOwnId = this.idTextBox_startId.Text;
                            this.endOwnId = this.idTextBox_endId.Text;
                            this.decimalEndId = Convert.ToInt32(endOwnId,16);
                            this.firstStartOwnId = this.currentOwnId;
                        } else {
                        //連続書き込み開始=>前回からの再開
                            Log.Write(Log.LogLevel.INFO , string.Format("ID連続書き込み開始：前回からの再開"));
                            // Resume keeps currentOwnId and firstStartOwnId and only re-reads the
                            // end ID from its box.
                            this.endOwnId = this.idTextBox_endId.Text;
                            this.decimalEndId = Convert.ToInt32(endOwnId,16);
                        }
                } else {
                    //[処理結果]欄クリア
                    this.textBox_status.ResetText();
                    //書き込みID指定
                    this.currentOwnId = this.idTextBox_startId.Text;
                    this.endOwnId = this.idTextBox_endId.Text;
                    this.decimalEndId = Convert.ToInt32(endOwnId,16);
                }

                // Only fills in a missing first ID, so a resumed run keeps its original starting
                // point.
                if (string.IsNullOrEmpty(this.firstStartOwnId)) {
                    this.firstStartOwnId = this.currentOwnId;
                }
                if (this.currentOwnId.Equals(this.firstStartOwnId)) {
                    this.progressBar_continusWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }
                executeWrite();
            } catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }


		//連続書き込み中斷
        protected override void button_continusStop_Click(object sender, EventArgs e)
        {
            // Asks the worker to stop and kills a running flashing tool so that WaitForExit in
            // ExecuteFirmwareUpdate returns. The wait cursor stays until RunWorkerCompleted resets
            // it.
            try {
              Log.Write(Log.LogLevel.INFO,string.Format("ID連続書き込み中断ボタンクリック"));
                if (this.backgroundWriterWorker.IsBusy) {
                  // CancelAsync only sets CancellationPending; DoWork stops at its next check, so
                  // a serial exchange in progress still finishes.
                  this.backgroundWriterWorker.CancelAsync();
				  // 実行中の書き込みツールを終了
				  Process[] ps = Process.GetProcessesByName(exeFileName.Split('.')[0]);
				  if (ps.Length >= 1) {
					ps[0].Kill();
				  }
                }
              this.Cursor = Cursors.WaitCursor;
            } catch (Exception ex) {
                Log.FatalErrorMessage(this ,ex);
            }
        }

      //ターミナルモードでの開始設定書き込み
        private void WriteSaveForTerminal(string nextOperation)
        {
            // Saves in the terminal menu. For "OperationTerminal" it first picks menu option 2 and
            // waits for the confirmation and the prompt. The save reply may take longer than
            // normal reads, so the read timeout is raised to 2500 ms just for it and then
            // restored.
            if (nextOperation.Equals("OperationTerminal")) {
                TargetPort.WriteLine("operation");
                TargetPort.ReadTo("  select number > ");
                TargetPort.WriteLine("2");
                TargetPort.ReadTo("  Operation is selected.");
                TargetPort.ReadTo(" > ");
            }
            //セーブ
            TargetPort.WriteLine("save");
            int saveTimeout = TargetPort.ReadTimeout;
            TargetPort.ReadTimeout = 2500;
            TargetPort.ReadTo("save parameter ... Done");
            TargetPort.ReadTimeout = saveTimeout;
        }
      //プロセッサーモードでの開始設定書き込み
        private void WriteSaveForProcessor()
        {
            // Processor-mode counterpart: sets operation with "operation 2", then saves. Each
            // command expects "OK", and the save uses the same temporary 2500 ms read timeout as
            // the terminal version.
            TargetPort.WriteLine("operation 2");
            TargetPort.ReadTo("OK");
            //セーブ
            TargetPort.WriteLine("save");
            int saveTimeout = TargetPort.ReadTimeout;
            TargetPort.ReadTimeout = 2500;
            TargetPort.ReadTo("OK");
            TargetPort.ReadTimeout = saveTimeout;
        }

        //連続書き書き込み終了時の処理
        private void UpdateContinusInfoDiaplay()
        {
          // Runs on the UI thread after a finished module. It logs the ID, updates the progress
          // bar, records lastWrittenOwnId and either ends the run or advances currentOwnId and
          // starts waiting for the next module.
          try {
        string status = "ID:" + this.currentOwnId + " 書き込み完了\r\n";
        this.textBox_status.Text = status + this.textBox_status.Text;
        int intCurrentId = Convert.ToInt32(currentOwnId,16);
        int firstId = Convert.ToInt32(this.firstStartOwnId,16);
        // When decimalEndId equals the first ID, the bar is set straight to 100; otherwise
        // UpdateProgressBarValue computes the share.
        if (this.decimalEndId != firstId) {
            UpdateProgressBarValue(this.firstStartOwnId,this.currentOwnId,this.endOwnId);
        } else {
            this.progressBar_continusWriting.Value = 100;
        }
        // Recorded before the end check, so a run interrupted while waiting for the next module
        // resumes after this ID.
        this.lastWrittenOwnId = this.currentOwnId;
        intCurrentId += 1;
        // The run ends once the next ID passes the end. For example, with end 00FE and current
        // 00FE, next is 255 > 254, so the run ends; with end 00FF it continues at "00FF".
        if (this.decimalEndId < intCurrentId) {
          //連続書き込み完了場合
          status = "全台書き込み完了\r\n";
          this.textBox_status.Text = status + this.textBox_status.Text;
          this.progressBar_continusWriting.Value = 100;
          // Clearing the three IDs means FormClosing saves empty values, so the next load starts a
          // fresh range.
          this.lastWrittenOwnId = "";
          this.endOwnId = ""; 
          this.firstStartOwnId = "";
          
          using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
              form.MessageIcon = SystemIcons.Information;
              form.Title = "全台書き込み完了";
              form.MessageText = "全台書き込みが完了しました。";
              form.ButtonText = "OK";
              form.ShowDialog(this);
          }
          //書き込みID情報リセット
          this.decimalIdTextBox_startId.ReadOnly = false;
          this.decimalIdTextBox_endId.ReadOnly = false;
          this.idTextBox_startId.ReadOnly = false;
          this.idTextBox_endId.ReadOnly = false;
          this.restartMode = false;

          EnableUserOperation();
        } else {
          //次モジュール接続待ちダイアログ
          status =  "次モジュール接続待ち....\r\n";
          this.textBox_status.Text = status + this.textBox_status.Text;
          // X4 gives uppercase hex with at least four digits, matching how IDs are typed into the
          // module and compared with the "show" output.
          this.currentOwnId = intCurrentId.ToString("X4");
          // The wait loop blocks, so it runs on a thread-pool task to keep the UI responsive; it
          // restarts the worker itself when a module appears.
          Task.Run(()=>{waitNextModule();});
        }

          }catch(Exception ex) {
            Log.FatalErrorMessage(this ,ex);
          }
        }

        //STM32_Programmer_CLIアプリケーション書き込み出力受信時処理
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
          // Handles each output line of the flashing tool on a thread-pool thread. Lines starting
          // with "Error:" or "Download verified successfully" set the flags DoWork and
          // RunWorkerCompleted read; progress lines only add status text. A null Data marks the
          // end of output and is ignored.
          if (e.Data != null) {
            string outputTxt = e.Data;
            if (outputTxt.StartsWith("Error:")) {
              this.ToolErrorFlag = true;
                Log.Write(Log.LogLevel.ERROR,string.Format("ファームウェア書き込みエラー{0}",outputTxt));
              Action act = new Action(() => { 
                  string status = "ファーム書き込みエラー\r\n";
              this.textBox_status.Text = status + this.textBox_status.Text; });
              this.BeginInvoke(act);
            } else if (outputTxt.StartsWith("Download in Progress:")) {
              Action act = new Action(() => { 
                  string status = "ID:" + currentOwnId + " ファーム書き込み中..\r\n";
              this.textBox_status.Text = status + this.textBox_status.Text; });
              this.BeginInvoke(act);
            } else if (outputTxt.StartsWith("Download verified successfully")) {
              this.firmwareUpdateComp = true;
              Action act = new Action(() => { 
                  string status = "ID:" + currentOwnId + " ファーム書き込み完了\r\n";
              this.textBox_status.Text = status + this.textBox_status.Text; });
              this.BeginInvoke(act);
            }
          }
        }

        /// <summary>
        /// Runs on a thread-pool task between modules. It shows a non-modal dialog with a cancel
        /// button, then polls every 10 ms for a newly reported port or a cancel click. When a
        /// module is found it restarts the worker on the UI thread; on cancel or error it
        /// re-enables the controls for a restart.
        /// </summary>
        private void waitNextModule() {
          try {
            this.Invoke(new Action(()=>{
                            // The stop button is disabled while waiting, since no worker is
                            // running; the dialog's cancel button ends the wait instead.
                            this.button_stop.Enabled = false;
                          msgNextWaitModuleForm = new CustomOperationMessageForm()
                          {
                                   Title = "次のモジュールの接続",
                                   MessageIcon = SystemIcons.Exclamation,
                          };
                          // With firmware requested, the next module must also be put into its
                          // loader before it is plugged in, because DoWork starts flashing
                          // immediately.
                          if (this.RequestWriteFirmware) {
                              msgNextWaitModuleForm.MessageText = "次のモジュールの3番ピン(BOOT0)をVCCとショートしてください。\r\n"
                                  + "(ES920EBをご使用の場合は、CN4の3番ピンと5番ピンをショート)\r\n"
                                  + "3番ピンをショートした状態で、次のモジュールを接続してください。";
                          } else { 
                              msgNextWaitModuleForm.MessageText = "次のモジュールを接続してください。";
                          }
                          msgNextWaitModuleForm.ButtonText = "キャンセル";
                          msgNextWaitModuleForm.Show(this);
            }));
            // The listener is created once so that later checks can report ports added after this
            // point.
            ComPortListener pListener = new ComPortListener();
            while (true) {
              //キャンセル
              if (msgNextWaitModuleForm.IsButtonClicked) {
                break;
              }

                // Only a result of exactly one port name is acted on; none or several keep the
                // loop polling.
                string[] newAddedPorts = pListener.CheckIfAccepted();
                if ((newAddedPorts != null) && newAddedPorts.Length == 1) {
                    // If the new module enumerates under the same port name, the existing
                    // TargetPort is kept as is; DoWork reopens it if it is closed.
                    if (this.TargetPort.PortName.Equals(newAddedPorts[0])) {
                        break;
                    }
                  // The old port object is released before a new one is opened under the new name.
                  this.TargetPort.Close();
                  this.TargetPort.Dispose();
                  this.TargetPort = null;
                  // Up to five attempts: retry counts 0 to 4. The fifth failure rethrows to the
                  // outer catch, which re-enables the controls.
                  int retry = 0;
                  while (true) {
                    try {
                      this.TargetPort = new SerialPort_ES920LR2(newAddedPorts[0]);
                      this.TargetPort.Open();
                      break;
                    }catch( Exception ex) {
                      Log.Write(Log.LogLevel.ERROR ,string.Format("次モジュールCOMオープン失敗:{0}",ex.Message));
                      if (retry >= 4) {
                        throw;
                      }
                      retry++;
                      continue;
                    }
                  }

                  // After a successful open the wait ends; otherwise polling goes on.
                  if ((this.TargetPort != null) && this.TargetPort.IsOpen) {
                      break;
                  }
                }
                // The 10 ms sleep keeps the polling loop from spinning at full CPU.
                Thread.Sleep(10);
            }
            // The follow-up runs on the UI thread because it touches controls and starts the
            // BackgroundWorker there.
            this.Invoke(new Action(()=>{
                if (!msgNextWaitModuleForm.IsButtonClicked) {
                  this.button_stop.Enabled = true;
                  ExecuteBackGroundWriter();
                } else {
                  Log.Write(Log.LogLevel.INFO,string.Format("ES920LR2連続ID書き込み次回モジュール接続待ちキャンセル"));
                  // Cancelling the wait keeps currentOwnId already advanced, so the restart button
                  // offers to continue from it.
                  this.restartMode = true;
                  this.EnableUserOperation();
                }
                // The dialog is hidden and disposed here because it was shown non-modally.
                if (msgNextWaitModuleForm.Visible) {
                    msgNextWaitModuleForm.Hide();
                    msgNextWaitModuleForm.Dispose();
                }
            }));
          }catch( Exception ex) {
            // Any failure, including the fifth failed port open, ends the wait with the same
            // restart-ready state as a cancel.
            Log.FatalErrorMessage(ex);
            this.Invoke(new Action(()=>{
                this.restartMode = true;
                this.EnableUserOperation();
                if ((msgNextWaitModuleForm != null) && msgNextWaitModuleForm.Visible) {
                    msgNextWaitModuleForm.Hide();
                    msgNextWaitModuleForm.Dispose();
                }
            }));
          }
        }

        //以下　イベント継承処理
        protected override void radioButton_writeIdOnly_Click(object sender, EventArgs e)
        {   
            // Each write-mode radio button enables just the groups its mode needs; this one
            // disables both, since only the ID is written.
            this.groupBox_selectFirm.Enabled = false;
            this.groupBox_parameter.Enabled = false;
        }

        /// <summary>
        /// Firmware plus ID: only the firmware file group is enabled.
        /// </summary>
        protected override void radioButton_writeFwPlus_Click(object sender, EventArgs e)
        {
            this.groupBox_selectFirm.Enabled = true;
            this.groupBox_parameter.Enabled = false;
        }

        /// <summary>
        /// Parameters plus ID: only the parameter file group is enabled.
        /// </summary>
        protected override void radioButton_writeParam_Click(object sender, EventArgs e)
        {
            this.groupBox_selectFirm.Enabled = false;
            this.groupBox_parameter.Enabled = true;
        }

        /// <summary>
        /// All: both groups are enabled.
        /// </summary>
        protected override void radioButton_writeAll_Click(object sender, EventArgs e)
        {
            this.groupBox_selectFirm.Enabled = true;
            this.groupBox_parameter.Enabled = true;
        }

        /// <summary>
        /// Port changes are handled in SelectionChangeCommitted instead, which fires only for user
        /// picks and not when code sets SelectedItem during PortScan.
        /// </summary>
        protected override void comboBox_comPort_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches TargetPort to the port the user picked and opens it right away. On failure the
        /// port object is disposed and set to null, so starting is refused until a working port is
        /// chosen.
        /// </summary>
        protected override void comboBox_comPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try {
                string portName = this.comboBox_comPort.SelectedItem.ToString();
                if (string.IsNullOrEmpty(portName)) {
                    return;
                }
                //ポートのオープン・クローズで不正を起こすので、ポートが開いていたら
                //クローズする
                if (this.TargetPort != null) {
                    if (this.TargetPort.IsOpen) {
                        this.TargetPort.Close();
                    }
                }
                this.TargetPort = new SerialPort_ES920LR2(portName);
                this.TargetPort.Open();
                this.button_comCheck.Enabled = true;
            } catch (Exception ex) {
                Log.FatalErrorMessage(ex);
                if (this.TargetPort != null) {
                    this.TargetPort.Dispose();
                    this.TargetPort = null;
                }
            }
        }

        /// <summary>
        /// Refreshes the port list each time the drop-down opens, so newly connected modules
        /// appear.
        /// </summary>
        protected override void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
            try {
                PortScan();
            } catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// Overridden so that this form does no key filtering on the hex ID boxes.
        /// </summary>
        protected override void hexId_KeyPress(object sender, KeyPressEventArgs e)
        {
            //非処理
        }
        /// <summary>
        /// Keeps each decimal ID box in step with its hex box on every key release. For example,
        /// "00FF" in the start box shows 255 in the decimal start box. Text that does not parse as
        /// hex throws and is logged, and the decimal box keeps its old value.
        /// </summary>
        protected override void hexId_KeyUp(object sender, KeyEventArgs e)
        {
            try {
                string textName = ((UserControl.IdTextBox)sender).Name;
                if (textName.Equals("idTextBox_startId")) {
                    if (!string.IsNullOrEmpty(((UserControl.IdTextBox)sender).Text)) {
                        this.decimalIdTextBox_startId.Text = Convert.ToInt32(((UserControl.IdTextBox)sender).Text, 16).ToString();
                    } else {
                        this.decimalIdTextBox_startId.Text = ((UserControl.IdTextBox)sender).Text;
                    }
                } else if (textName.Equals("idTextBox_endId")) {
                    if (!string.IsNullOrEmpty(((UserControl.IdTextBox)sender).Text)) {
                        this.decimalIdTextBox_endId.Text = Convert.ToInt32(((UserControl.IdTextBox)sender).Text, 16).ToString();
                    } else {
                        this.decimalIdTextBox_endId.Text = ((UserControl.IdTextBox)sender).Text;
                    }
                }

            } catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Mirror of hexId_KeyUp. For example, typing 255 sets the hex box to "00FF", and 65534
        /// gives "FFFE". An empty box clears its partner.
        /// </summary>
        protected override void decId_KeyUp(object sender, KeyEventArgs e)
        {
            try {
                string textName = ((UserControl.DecimalIdTextBox)sender).Name;
                if (textName.Equals("decimalIdTextBox_startId")) {
                    if (!string.IsNullOrEmpty(((UserControl.DecimalIdTextBox)sender).Text)) {
                        this.idTextBox_startId.Text = Convert.ToInt32(((UserControl.DecimalIdTextBox)sender).Text, 10).ToString("X4");
                    } else {
                        this.idTextBox_startId.Text = ((UserControl.DecimalIdTextBox)sender).Text;
                    }
                } else if (textName.Equals("decimalIdTextBox_endId")) {
                    if (!string.IsNullOrEmpty(((UserControl.DecimalIdTextBox)sender).Text)) {
                        this.idTextBox_endId.Text = Convert.ToInt32(((UserControl.DecimalIdTextBox)sender).Text, 10).ToString("X4");
                    } else {
                        this.idTextBox_endId.Text = ((UserControl.DecimalIdTextBox)sender).Text;
                    }

                }
            } catch (Exception ex) {
                Log.FatalErrorMessage(ex);
            }
        }

      //FSK固有パラメータ(ターミナルモード)
      //Data Rate
      private void WriteFskSpecificParameterForTerminalMode(ref string paramKind)
      {
        // Terminal-menu settings for FSK. It selects protocol option 3, then the data rate menu
        // entry matching DataRateFsk, waiting each time for the confirmation and the "FSK > "
        // prompt. paramKind tracks the current step. Exceptions are logged and not passed up; the
        // read-back in CompareWroteModuleParameter then catches a wrong value.
        try {
          paramKind = "protocol";
          this.TargetPort.WriteLine("protocol");
          this.TargetPort.ReadTo("  select number > ");
          this.TargetPort.WriteLine("3");
          this.TargetPort.ReadTo("  FSK with Static Routing is selected.");
          this.TargetPort.ReadTo("FSK > ");
          //set datarate
          paramKind = "rate";
          this.TargetPort.WriteLine("rate");
          this.TargetPort.ReadTo("  select number > ");
          // Menu numbers follow the order 50, 100, 150, 200 kbps; any other text selects entry 5.
          // The echo read below expects the CSV value text, such as "  100kbps is selected.".
          if (this.ModuleParameters.DataRateFsk.Equals("50kbps")) {
            this.TargetPort.WriteLine("1");
          } else if (this.ModuleParameters.DataRateFsk.Equals("100kbps")) {
            this.TargetPort.WriteLine("2");
          } else if (this.ModuleParameters.DataRateFsk.Equals("150kbps")) {
            this.TargetPort.WriteLine("3");
          } else if (this.ModuleParameters.DataRateFsk.Equals("200kbps")) {
            this.TargetPort.WriteLine("4");
          } else {//250kbps
            this.TargetPort.WriteLine("5");
          }
          this.TargetPort.ReadTo("  " + this.ModuleParameters.DataRateFsk + " is selected.");
          this.TargetPort.ReadTo("FSK > ");
        }catch(Exception ex) {
          Log.FatalErrorMessage(ex);
        }
      }

      /// <summary>
      /// Processor-mode FSK settings with one-line commands, "protocol 3" and then "rate N", using
      /// the same rate-to-number mapping as the terminal version; each command waits for "OK".
      /// </summary>
      private void WriteFskSpecificParameterForProcessorMode(ref string paramKind)
      {
        try {
          paramKind = "protocol";
          this.TargetPort.WriteLine("protocol 3");
          this.TargetPort.ReadTo("OK");
          //set datarate
          paramKind = "rate";
          string paramTxtVal;
          if (this.ModuleParameters.DataRateFsk.Equals("50kbps")) {
            paramTxtVal = "1";
          } else if (this.ModuleParameters.DataRateFsk.Equals("100kbps")) {
            paramTxtVal = "2";
          } else if (this.ModuleParameters.DataRateFsk.Equals("150kbps")) {
            paramTxtVal = "3";
          } else if (this.ModuleParameters.DataRateFsk.Equals("200kbps")) {
            paramTxtVal = "4";
          } else {//250kbps
            paramTxtVal = "5";
          }
          TargetPort.WriteLine("rate " + paramTxtVal);
          this.TargetPort.ReadTo("OK");
        }catch(Exception ex) {
          Log.FatalErrorMessage(ex);
        }
      }
      //LoRa固有パラメータ(ターミナルモード)
      //Band Width
      //Spreading Factor    
      private void WriteLoraSpecificParameterForTerminalMode(ref string paramKind)
      {
        // Terminal-menu settings for LoRa: protocol 1 for "PrivateLoRa" and 2 for anything else,
        // then bandwidth and spreading factor. Each choice waits for its echo and the "LORA > "
        // prompt, and exceptions are logged as in the FSK version.
        try {
          //Protocol
          paramKind = "protocol";
          TargetPort.WriteLine("protocol");
          TargetPort.ReadTo("  select number > ");
          if (this.ModuleParameters.Protocol.Equals("PrivateLoRa")) {
            TargetPort.WriteLine("1");
            TargetPort.ReadTo("  Private LoRa is selected.");
          } else {
            TargetPort.WriteLine("2");
            TargetPort.ReadTo("  Private LoRa with Static Routing is selected.");
          }
          TargetPort.ReadTo("LORA > ");
          //Band Width
          paramKind = "bw";
          TargetPort.WriteLine("bw");
          TargetPort.ReadTo("  select number > ");
          string paramTxtVal = this.ModuleParameters.BandWidth;
          // Bandwidth menu numbers start at 3 here, for 62.5 kHz; any value not listed selects 6.
          // The echo check expects the CSV text followed by the effective bitrate wording.
          if (paramTxtVal.Equals("62.5kHz")) {
            TargetPort.WriteLine("3");
          } else if (paramTxtVal.Equals("125kHz")) {
            TargetPort.WriteLine("4");
          } else if (paramTxtVal.Equals("250kHz")) {
            TargetPort.WriteLine("5");
          } else { //"500kHz
            TargetPort.WriteLine("6");
          }
          TargetPort.ReadTo("  " + this.ModuleParameters.BandWidth
                     + " is selected.  Effective Bitrate is");
          TargetPort.ReadTo("LORA > ");
          //Spreading Factor
          paramKind = "sf";
          // The spreading factor is typed as the CSV string itself, and the echo must repeat it.
          TargetPort.WriteLine("sf");
          TargetPort.ReadTo(" please set Spreading Factor (5 - 12) >");
          TargetPort.WriteLine(this.ModuleParameters.SpreadingFactor);
          TargetPort.ReadTo("  spreading factor is "
                            + this.ModuleParameters.SpreadingFactor);
          TargetPort.ReadTo("LORA > ");
        }catch(Exception ex) {
          Log.FatalErrorMessage(ex);
        }
      }
      
      /// <summary>
      /// Processor-mode LoRa settings: "protocol 1/2", "bw 3-6" and "sf N", each waiting for "OK",
      /// with the same mappings as the terminal version.
      /// </summary>
      private void WriteLoraSpecificParameterForProcessorMode(ref string paramKind)
      {
        try {
          //Protocol
          paramKind = "protocol";
          if (this.ModuleParameters.Protocol.Equals("PrivateLoRa")) {
              this.TargetPort.WriteLine("protocol 1");
          } else {
              this.TargetPort.WriteLine("protocol 2");
          }
          this.TargetPort.ReadTo("OK");
          //"Band Width
          paramKind = "bw";
          string paramTxtVal;
          string paramVal = this.ModuleParameters.BandWidth;
          if (paramVal.Equals("62.5kHz")) {
            paramTxtVal = "3";
          } else if (paramVal.Equals("125kHz")) {
            paramTxtVal = "4";
          } else if (paramVal.Equals("250kHz")) {
            paramTxtVal = "5";
          } else { //"500kHz
            paramTxtVal = "6";
          }
          this.TargetPort.WriteLine("bw " + paramTxtVal);
          this.TargetPort.ReadTo("OK");
          //Spreading Factor
          paramKind = "sf";
          this.TargetPort.WriteLine("sf " + this.ModuleParameters.SpreadingFactor);
          this.TargetPort.ReadTo("OK");
        }catch(Exception ex) {
          Log.FatalErrorMessage(ex);
        }
      }

      //Loraモジュールパラメータ書き込み(ターミナルモード)
      private bool WriteModuleParameterForTerminalMode()
      {
        // Writes every parameter through the terminal menus, ending with the own-node ID, then
        // reads all of them back. Returns true only when the read-back matches. Any exception, or
        // a mismatch turned into one, shows an error dialog on the UI thread and returns false.
        string paramKind = "";
        string errorParam = null;

        try {
            //Port接続開始
            if (!this.TargetPort.IsOpen) {
                this.TargetPort.Open();
            }

          //重要:バッファを空にする
          this.TargetPort.DiscardInBuffer();
          string OprCheckText = null;
          // Protocol-specific settings come first; the prompt text they leave ("FSK > " or "LORA >
          // ") is then the marker every later step waits for.
          if (this.ModuleParameters.Protocol.Equals("FSK")) {
            //FSK_ローカル設定
            WriteFskSpecificParameterForTerminalMode(ref paramKind);
            OprCheckText = "FSK > ";
          } else {         
            //LORA_ローカル設定
            WriteLoraSpecificParameterForTerminalMode(ref paramKind);
            OprCheckText = "LORA > ";
          }
          // An empty line makes the module print its prompt again, which confirms the menu is back
          // at the top level before the shared settings.
          this.TargetPort.WriteLine("");
          this.TargetPort.ReadTo(OprCheckText);
          //共通設定

          paramKind = "node";
          //Node Type
          this.TargetPort.WriteLine("node");
          this.TargetPort.ReadTo("  select number > ");
          string nodeSetTextVal;
          // Node mapping: the Coordinator and EndDevice CSV values select 1 and 2, and anything
          // else selects Router (3). The chosen word is kept to decide later whether the low-power
          // settings apply.
          if (this.ModuleParameters.Node.Equals("Coordinator(親機)")) {
            this.TargetPort.WriteLine("1");
            nodeSetTextVal = "Coordinator";
          } else if (this.ModuleParameters.Node.Equals("EndDevice(子機)")) {
            this.TargetPort.WriteLine("2");
            nodeSetTextVal = "EndDevice";
          } else { //"Router(中継器)
            this.TargetPort.WriteLine("3");
            nodeSetTextVal = "Router";
          }
          this.TargetPort.ReadTo(" " + nodeSetTextVal + " is selected.");
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "channel";
          //Channel
          this.TargetPort.WriteLine("channel");
          // Only the start of the channel prompt is matched, so its upper limit can vary.
          this.TargetPort.ReadTo("  please set channel (1 -");
          this.TargetPort.WriteLine(this.ModuleParameters.Channel.ToString());
          this.TargetPort.ReadTo("  channel is " + this.ModuleParameters.Channel.ToString());
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "panid";
          //PAN ID
          this.TargetPort.WriteLine("panid");
          this.TargetPort.ReadTo("  please set PAN ID (0001 - FFFE) > ");
          // IDs are sent in uppercase because the echo and the read-back in
          // CompareWroteModuleParameter are compared in uppercase.
          this.TargetPort.WriteLine(this.ModuleParameters.PanId.ToUpper());
          this.TargetPort.ReadTo("  PAN ID is 0x" + this.ModuleParameters.PanId.ToUpper());
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "dstid";
          //Destination ID
          this.TargetPort.WriteLine("dstid");
          this.TargetPort.ReadTo("  please set Destination ID (0000 - FFFF) > ");
          this.TargetPort.WriteLine(this.ModuleParameters.DstId.ToUpper());
          this.TargetPort.ReadTo("  Destination ID is 0x" + this.ModuleParameters.DstId.ToUpper());
          this.TargetPort.ReadTo(OprCheckText);

          // Routing settings exist only for the routing protocols. LoRa with routing offers hop
          // counts 1 to 3 and two route IDs; FSK offers 1 to 4 and adds a third route ID.
          if (this.ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)")
              || this.ModuleParameters.Protocol.Equals("FSK")) {
            paramKind = "hopcount";
            //Hop Count
            this.TargetPort.WriteLine("hopcount");
            if (this.ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)")) {
              this.TargetPort.ReadTo("  please set hop count (1 - 3) >");
            } else {
              this.TargetPort.ReadTo("  please set hop count (1 - 4) >");
            }
            this.TargetPort.WriteLine(this.ModuleParameters.HopCount.ToString());
            this.TargetPort.ReadTo("  hop count is " + this.ModuleParameters.HopCount.ToString());
            this.TargetPort.ReadTo(OprCheckText);
            paramKind = "route1";
            //1st Route ID
            this.TargetPort.WriteLine("route1");
            this.TargetPort.ReadTo("  please set Router1 ID (0001 - FFFE) >");
            this.TargetPort.WriteLine(this.ModuleParameters.Router_1st_Id);
            this.TargetPort.ReadTo("  Router1 ID is 0x" + this.ModuleParameters.Router_1st_Id);
            this.TargetPort.ReadTo(OprCheckText);
            paramKind = "route2";
            //2nd Route ID
            this.TargetPort.WriteLine("route2");
            this.TargetPort.ReadTo("  please set Router2 ID (0001 - FFFE) >");
            this.TargetPort.WriteLine(this.ModuleParameters.Router_2nd_Id);
            this.TargetPort.ReadTo("  Router2 ID is 0x" + this.ModuleParameters.Router_2nd_Id);
            this.TargetPort.ReadTo(OprCheckText);

            if (this.ModuleParameters.Protocol.Equals("FSK")) {              
              paramKind = "route3";
              //3nd Route ID
              this.TargetPort.WriteLine("route3");
              this.TargetPort.ReadTo("  please set Router3 ID (0001 - FFFE) >");
              this.TargetPort.WriteLine(this.ModuleParameters.Router_3rd_Id);
              this.TargetPort.ReadTo("  Router3 ID is 0x" + this.ModuleParameters.Router_3rd_Id);
              this.TargetPort.ReadTo(OprCheckText);
            }
            paramKind = "endid";
            //End ID
            this.TargetPort.WriteLine("endid");
            this.TargetPort.ReadTo("  please set End ID (0000 - FFFE) >");
            this.TargetPort.WriteLine(this.ModuleParameters.Router_End_Id);
            this.TargetPort.ReadTo("  End ID is 0x" + this.ModuleParameters.Router_End_Id);
            this.TargetPort.ReadTo(OprCheckText);
          }

          paramKind = "ack";
          //Acknowledge
          this.TargetPort.WriteLine("ack");
          this.TargetPort.ReadTo("  select number > ");
          // On/off style menus use 1 for the first option (such as "ON") and 2 for any other
          // value.
          this.TargetPort.WriteLine(this.ModuleParameters.Ack.Equals("ON") ? "1" : "2");
          this.TargetPort.ReadTo("  Acknowledge is " + this.ModuleParameters.Ack);
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "retry";
          //Retry cnt
          this.TargetPort.WriteLine("retry");
          this.TargetPort.ReadTo("  please set retry count (0 - 10) > ");
          this.TargetPort.WriteLine(this.ModuleParameters.Retry.ToString());
          this.TargetPort.ReadTo("  retry count is " + this.ModuleParameters.Retry.ToString());
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "transmode";
          //Transmode
          this.TargetPort.WriteLine("transmode");
          this.TargetPort.ReadTo("  select number > ");
          this.TargetPort.WriteLine(this.ModuleParameters.Transmode.Equals("Payload") ? "1" : "2");
          this.TargetPort.ReadTo("  " + this.ModuleParameters.Transmode + " Mode is selected.");
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "rcvid";
          //ReceiveID
          this.TargetPort.WriteLine("rcvid");
          this.TargetPort.ReadTo("  select number > ");
          this.TargetPort.WriteLine(this.ModuleParameters.RcvId.Equals("ON") ? "1" : "2");
          this.TargetPort.ReadTo("  Receive Node ID information is " + this.ModuleParameters.RcvId);
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "rssi";
          //RSSI Info
          this.TargetPort.WriteLine("rssi");
          this.TargetPort.ReadTo("  select number > ");
          this.TargetPort.WriteLine(this.ModuleParameters.RssiInf.Equals("ON") ? "1" : "2");
          this.TargetPort.ReadTo("  RSSI information is " + this.ModuleParameters.RssiInf);
          this.TargetPort.ReadTo(OprCheckText);

          paramKind = "operation";
          //Operation
          this.TargetPort.WriteLine("operation");
          this.TargetPort.ReadTo("  select number > ");
          // "Configuration" selects 1 and any other operation selects 2; the expected echo differs
          // between the two.
          this.TargetPort.WriteLine(this.ModuleParameters.Operation.Equals("Configuration") ? "1" : "2");
          if (this.ModuleParameters.Operation.Equals("Configuration")) {
              this.TargetPort.ReadTo("  Configuration is selected.");
          } else {
              this.TargetPort.ReadTo("  Operation is selected.");
          }
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "baudrate";
          //Baudrate
          this.TargetPort.WriteLine("baudrate");
          this.TargetPort.ReadTo("  select number > ");
          // Baud rates map 9600→1, 19200→2, 38400→3, 57600→4, 115200→5; any other rate selects 6.
          if (this.ModuleParameters.Baudrate == 9600) {
            this.TargetPort.WriteLine("1");
          } else if (this.ModuleParameters.Baudrate == 19200) {
            this.TargetPort.WriteLine("2");
          } else if (this.ModuleParameters.Baudrate == 38400) {
            this.TargetPort.WriteLine("3");
          } else if (this.ModuleParameters.Baudrate == 57600) {
            this.TargetPort.WriteLine("4");
          } else if (this.ModuleParameters.Baudrate == 115200) {
            this.TargetPort.WriteLine("5");
          } else {
            this.TargetPort.WriteLine("6");
          }
          this.TargetPort.ReadTo("  " + this.ModuleParameters.Baudrate.ToString() + " baud is selected.");
          // After a rate change the module answers at the new speed, so the PC side discards what
          // is buffered and switches to the same rate instead of waiting for the prompt. DoWork's
          // finally block later returns the port to 115200.
          if (this.TargetPort.BaudRate != this.ModuleParameters.Baudrate) {
            this.TargetPort.DiscardInBuffer();
            this.TargetPort.BaudRate = (int)this.ModuleParameters.Baudrate;
          } else {
            this.TargetPort.ReadTo(OprCheckText);
          }
          paramKind = "sleep";
          //Sleep
          this.TargetPort.WriteLine("sleep");
          this.TargetPort.ReadTo("  select number > ");
          string paramTxtVal;
          // Sleep mode echoes differ from the CSV text, such as "INT Wakeup (One time Tx) Mode",
          // so each branch sets the exact text to wait for.
          if (this.ModuleParameters.SleepMode.Equals("No Sleep")) {
            this.TargetPort.WriteLine("1");
            paramTxtVal = "No Sleep Mode";
          } else if (this.ModuleParameters.SleepMode.Equals("Timer Wakeup")) {
            this.TargetPort.WriteLine("2");
            paramTxtVal = "Timer Wakeup Mode";
          } else if (this.ModuleParameters.SleepMode.Equals("INT Wakeup (Tx continue)")) {
            this.TargetPort.WriteLine("3");
            paramTxtVal = "INT Wakeup Mode (Tx continue)";
          } else if (this.ModuleParameters.SleepMode.Equals("INT Wakeup (One time Tx)")) {
            this.TargetPort.WriteLine("4");
            paramTxtVal = "INT Wakeup (One time Tx) Mode";
          } else { //"UART Wakeup"
            this.TargetPort.WriteLine("5");
            paramTxtVal = "UART Wakeup Mode";
          }
          this.TargetPort.ReadTo("  " + paramTxtVal + " is selected.");
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "sleeptime";
          //Sleep Time
          this.TargetPort.WriteLine("sleeptime");
          this.TargetPort.ReadTo("  please set sleep time (1 - 864000) > ");
          this.TargetPort.WriteLine(this.ModuleParameters.SleepTime.ToString());
          this.TargetPort.ReadTo("  sleep time is " + this.ModuleParameters.SleepTime.ToString());
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "power";
          //Output Power
          this.TargetPort.WriteLine("power");
          this.TargetPort.ReadTo("  please set output power (-4 - 13) > ");
          this.TargetPort.WriteLine(this.ModuleParameters.Power.ToString());
          this.TargetPort.ReadTo("  output power is " + this.ModuleParameters.Power.ToString());
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "format";
          //Format
          this.TargetPort.WriteLine("format");
          this.TargetPort.ReadTo("  select number > ");
          this.TargetPort.WriteLine(this.ModuleParameters.Format.Equals("ASCII") ? "1" : "2");
          this.TargetPort.ReadTo("  " + this.ModuleParameters.Format + " format is selected.");
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "sendtime";
          //Send Time
          this.TargetPort.WriteLine("sendtime");
          this.TargetPort.ReadTo("  please set send time (0 - 86400) >");
          this.TargetPort.WriteLine(this.ModuleParameters.SendTime.ToString());
          this.TargetPort.ReadTo("  send time is " + this.ModuleParameters.SendTime.ToString());
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "senddata";
          //Send Data
          this.TargetPort.WriteLine("senddata");
          this.TargetPort.ReadTo("  please set send data > ");
          this.TargetPort.WriteLine(this.ModuleParameters.SendData);
          this.TargetPort.ReadTo("  send data is " + this.ModuleParameters.SendData);
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "aeskey";
          //AESKey
          this.TargetPort.WriteLine("aeskey");
          this.TargetPort.ReadTo("  please set AES Key (16bytes Hex) > ");
          this.TargetPort.WriteLine(this.ModuleParameters.AesKey);
          // The module echoes the AES key padded on the left with zeros to 32 hex digits. For
          // example, a 30-digit key is expected back with two leading zeros.
          this.TargetPort.ReadTo("  AES Key is " + this.ModuleParameters.AesKey.PadLeft(32, '0'));
          this.TargetPort.ReadTo(OprCheckText);
          // MCU and RF low-power modes are set only for an EndDevice that sleeps; otherwise those
          // prompts are skipped.
          if (nodeSetTextVal.Equals("EndDevice") && (!this.ModuleParameters.SleepMode.Equals("No Sleep"))) {
            paramKind = "mculpmode";
            //MCULowPowerMode
            this.TargetPort.WriteLine("mculpmode");
            this.TargetPort.ReadTo("  select number > ");
            string txtVal;
            if (this.ModuleParameters.McuLowPowMode.Equals("STOP")) {
              this.TargetPort.WriteLine("1");
              txtVal = "STOP Mode";
            } else if (this.ModuleParameters.McuLowPowMode.Equals("STOP UART clock ON")) {
              this.TargetPort.WriteLine("2");
              txtVal = "STOP Mode, UART clock keeped ON";
            } else { //"Sleep"
              this.TargetPort.WriteLine("3");
              txtVal = "SLEEP Mode";
            }
            this.TargetPort.ReadTo("  " + txtVal + " is selected.");
            this.TargetPort.ReadTo(OprCheckText);
            paramKind = "rflpmode";
            //RFLowPowerMode
            this.TargetPort.WriteLine("rflpmode");
            this.TargetPort.ReadTo("  select number > ");
            if (this.ModuleParameters.RfLowPowMode.Equals("Sleep with Cold Start")) {
              this.TargetPort.WriteLine("1");
            } else if (this.ModuleParameters.RfLowPowMode.Equals("Sleep with Warm Start")) {
              this.TargetPort.WriteLine("2");
            } else { //"Active"
              this.TargetPort.WriteLine("3");
            }
            this.TargetPort.ReadTo("  " + this.ModuleParameters.RfLowPowMode + " is selected.");
            this.TargetPort.ReadTo(OprCheckText);
          }

          paramKind = "rfmode";
          //RFMode
          this.TargetPort.WriteLine("rfmode");
          this.TargetPort.ReadTo("  select number > ");
          this.TargetPort.WriteLine(this.ModuleParameters.RfMode.Equals("TxRx") ? "1" : "2");
          this.TargetPort.ReadTo("  " + this.ModuleParameters.RfMode + " Mode is selected.");
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "rxboost";
          //RxBoost
          this.TargetPort.WriteLine("rxboost");
          this.TargetPort.ReadTo("  select number > ");
          this.TargetPort.WriteLine(this.ModuleParameters.RxBoost.Equals("ON") ? "1" : "2");
          this.TargetPort.ReadTo("  Rx Boosted is " + this.ModuleParameters.RxBoost);
          this.TargetPort.ReadTo(OprCheckText);
          paramKind = "ownid";
          //OwnNode
          this.TargetPort.WriteLine("ownid");
          this.TargetPort.ReadTo("  please set Own Node ID (0000 - FFFE) > ");
          // The own-node ID is written last, after all shared settings, and read back with them
          // below.
          this.TargetPort.WriteLine(this.currentOwnId);
          this.TargetPort.ReadTo("  Own Node ID is 0x" + this.currentOwnId);
          this.TargetPort.ReadTo(OprCheckText);
          //読み出しチェック等
          errorParam = CompareWroteModuleParameter();
          if (!string.IsNullOrEmpty(errorParam)) {
            throw new Exception();
          }
          return true;
        } catch (Exception e) {
                // Invoke blocks the worker until the user closes the error dialog. For a timeout
                // or a missing read-back key, the exception message is shown instead of a field
                // name.
                this.Invoke(new Action(()=>{
                  //エラーフォームの表示
                  using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                          form.MessageIcon = SystemIcons.Error;
                          form.Title = "パラメータ書き込みエラー";
                          if (!string.IsNullOrEmpty(errorParam)) {
                            form.MessageText = (errorParam + "の書き込みに失敗しました。");
                          } else {
                            form.MessageText = e.Message;
                          }
                          form.ButtonText = "OK";
                          form.ShowDialog(this);
                  }
                }));
                return false;
        }
      }

      //Loraモジュールパラメータ書き込み(プロセッサーモード)
      private bool WriteModuleParameterForProcessorMode()
      {
        // Processor-mode counterpart of WriteModuleParameterForTerminalMode. It sends one "name
        // value" command per setting, waits for "OK", then runs the same read-back compare. The
        // result and error handling are the same.
        string paramKind = "";
        string paramTxtVal = "";
        string errorParam = null;
        try {
            //Port接続開始
            if (!this.TargetPort.IsOpen) {
                this.TargetPort.Open();
            }
          //重要:バッファを空にする
          this.TargetPort.DiscardInBuffer();

          //NG 001でプロセッサーモードにいることを確認する
          string OprCheckText = "NG 001";
          // The empty line must be answered with "NG 001"; if that text never arrives, ReadTo
          // times out and the write fails before any setting is sent.
          TargetPort.WriteLine("");
          TargetPort.ReadTo(OprCheckText);

          if (this.ModuleParameters.Protocol.Equals("FSK")) {
            //FSK_ローカル設定
            WriteFskSpecificParameterForProcessorMode(ref paramKind);
          } else {
            //LORA_ローカル設定
            WriteLoraSpecificParameterForProcessorMode(ref paramKind);
          }
          //共通設定

          paramKind = "node";
          //Node Type
          string nodeSetTextVal = "EndDevice";
          if (this.ModuleParameters.Node.Equals("Coordinator(親機)")) {
            this.TargetPort.WriteLine("node 1");
            nodeSetTextVal = "Coordinator";
          } else if (this.ModuleParameters.Node.Equals("EndDevice(子機)")) {
            this.TargetPort.WriteLine("node 2");
            nodeSetTextVal = "EndDevice";
          } else { //"Router(中継器)
            this.TargetPort.WriteLine("node 3");
            nodeSetTextVal = "Router";
          }
          this.TargetPort.ReadTo("OK");
          paramKind = "channel";
          //Channel
          this.TargetPort.WriteLine("channel " + this.ModuleParameters.Channel.ToString());
          this.TargetPort.ReadTo("OK");
          paramKind = "panid";
          //PAN ID
          this.TargetPort.WriteLine("panid " + this.ModuleParameters.PanId.ToUpper());
          this.TargetPort.ReadTo("OK");
          paramKind = "dstid";
          //Destination ID
          this.TargetPort.WriteLine("dstid " + this.ModuleParameters.DstId.ToUpper());
          this.TargetPort.ReadTo("OK");

          if (this.ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)")
              || this.ModuleParameters.Protocol.Equals("FSK")) {
            paramKind = "hopcount";
            //Hop Count
            this.TargetPort.WriteLine("hopcount " + this.ModuleParameters.HopCount.ToString());
            this.TargetPort.ReadTo("OK");
            paramKind = "route1";
            //1st Route ID
            this.TargetPort.WriteLine("route1 " + this.ModuleParameters.Router_1st_Id);
            this.TargetPort.ReadTo("OK");
            paramKind = "route2";
            //2nd Route ID
            this.TargetPort.WriteLine("route2 " + this.ModuleParameters.Router_2nd_Id);
            this.TargetPort.ReadTo("OK");
            if (this.ModuleParameters.Protocol.Equals("FSK")) {
              paramKind = "route3";
              //3rd Route ID
              this.TargetPort.WriteLine("route3 " + this.ModuleParameters.Router_3rd_Id);
              this.TargetPort.ReadTo("OK");
            }
            paramKind = "endid";
            //End ID
            this.TargetPort.WriteLine("endid " + this.ModuleParameters.Router_End_Id);
            this.TargetPort.ReadTo("OK");
          }

          paramKind = "ack";
          //Acknowledge
          this.TargetPort.WriteLine("ack " + (this.ModuleParameters.Ack.Equals("ON") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");
          paramKind = "retry";
          //Retry cnt
          this.TargetPort.WriteLine("retry " + this.ModuleParameters.Retry.ToString());
          this.TargetPort.ReadTo("OK");
          paramKind = "transmode";
          //Transmode
          this.TargetPort.WriteLine("transmode " + (this.ModuleParameters.Transmode.Equals("Payload") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");
          paramKind = "rcvid";
          //ReceiveID
          this.TargetPort.WriteLine("rcvid " + (this.ModuleParameters.RcvId.Equals("ON") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");
          paramKind = "rssi";
          //RSSI Info
          this.TargetPort.WriteLine("rssi " + (this.ModuleParameters.RssiInf.Equals("ON") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");

          paramKind = "operation";
          //Operation
          this.TargetPort.WriteLine("operation " + (this.ModuleParameters.Operation.Equals("Configuration") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");
          paramKind = "baudrate";
          //Baudrate
          if (this.ModuleParameters.Baudrate == 9600) {
            paramTxtVal = "1";
          } else if (this.ModuleParameters.Baudrate == 19200) {
            paramTxtVal = "2";
          } else if (this.ModuleParameters.Baudrate == 38400) {
            paramTxtVal = "3";
          } else if (this.ModuleParameters.Baudrate == 57600) {
            paramTxtVal = "4";
          } else if (this.ModuleParameters.Baudrate == 115200) {
            paramTxtVal = "5";
          } else {
            paramTxtVal = "6";
          }
          // No "OK" is awaited after the baud command. The PC side switches rate right away when
          // the module's new rate differs, and the next command's "OK" is read at that rate.
          this.TargetPort.WriteLine("baudrate " + paramTxtVal);
          if (this.TargetPort.BaudRate != this.ModuleParameters.Baudrate) {
            this.TargetPort.DiscardInBuffer();
            this.TargetPort.BaudRate = (int)this.ModuleParameters.Baudrate;
          }
          // Unlike the terminal flow, sleep time is sent before sleep mode here.
          paramKind = "sleeptime";
          //Sleep Time
          this.TargetPort.WriteLine("sleeptime " + this.ModuleParameters.SleepTime.ToString());
          this.TargetPort.ReadTo("OK");
          paramKind = "sleep";
          //Sleep
          if (this.ModuleParameters.SleepMode.Equals("No Sleep")) {
            this.TargetPort.WriteLine("sleep 1");
          } else if (this.ModuleParameters.SleepMode.Equals("Timer Wakeup")) {
            this.TargetPort.WriteLine("sleep 2");
          } else if (this.ModuleParameters.SleepMode.Equals("INT Wakeup (Tx continue)")) {
            this.TargetPort.WriteLine("sleep 3");
          } else if (this.ModuleParameters.SleepMode.Equals("INT Wakeup (One time Tx)")) {
            this.TargetPort.WriteLine("sleep 4");
          } else { //"UART Wakeup"
            this.TargetPort.WriteLine("sleep 5");
          }
          this.TargetPort.ReadTo("OK");
          paramKind = "power";
          //Output Power
          this.TargetPort.WriteLine("power " + this.ModuleParameters.Power.ToString());
          this.TargetPort.ReadTo("OK");
          paramKind = "format";
          //Format
          this.TargetPort.WriteLine("format " + (this.ModuleParameters.Format.Equals("ASCII") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");
          paramKind = "sendtime";
          //Send Time
          this.TargetPort.WriteLine("sendtime " + this.ModuleParameters.SendTime.ToString());
          this.TargetPort.ReadTo("OK");
          paramKind = "senddata";
          //Send Data
          this.TargetPort.WriteLine("senddata " + this.ModuleParameters.SendData);
          this.TargetPort.ReadTo("OK");
          paramKind = "aeskey";
          //AESKey
          this.TargetPort.WriteLine("aeskey " + this.ModuleParameters.AesKey);
          this.TargetPort.ReadTo("OK");

          // Same condition as in terminal mode: the low-power commands go only to a sleeping
          // EndDevice.
          if (nodeSetTextVal.Equals("EndDevice") && (!this.ModuleParameters.SleepMode.Equals("No Sleep"))) {
            paramKind = "mculpmode";
            //MCULowPowerMode
            if (this.ModuleParameters.McuLowPowMode.Equals("STOP")) {
              this.TargetPort.WriteLine("mculpmode 1");
            } else if (this.ModuleParameters.McuLowPowMode.Equals("STOP UART clock ON")) {
              this.TargetPort.WriteLine("mculpmode 2");
            } else { //"Sleep"
              this.TargetPort.WriteLine("mculpmode 3");
            }
            this.TargetPort.ReadTo("OK");
            paramKind = "rflpmode";
            //RFLowPowerMode
            if (this.ModuleParameters.RfLowPowMode.Equals("Sleep with Cold Start")) {
              this.TargetPort.WriteLine("rflpmode 1");
            } else if (this.ModuleParameters.RfLowPowMode.Equals("Sleep with Warm Start")) {
              this.TargetPort.WriteLine("rflpmode 2");
            } else { //"Active"
              this.TargetPort.WriteLine("rflpmode 3");
            }
            this.TargetPort.ReadTo("OK");
          }
          paramKind = "rfmode";
          //RFMode
          this.TargetPort.WriteLine("rfmode " + (this.ModuleParameters.RfMode.Equals("TxRx") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");
          paramKind = "rxboost";
          //RxBoost
          this.TargetPort.WriteLine("rxboost " + (this.ModuleParameters.RxBoost.Equals("ON") ? "1" : "2"));
          this.TargetPort.ReadTo("OK");
          paramKind = "ownid";
          //OwnNode
          this.TargetPort.WriteLine("ownid " + this.currentOwnId);
          this.TargetPort.ReadTo("OK");
          // Cleared so that a later exception message is not paired with the last parameter name.
          paramKind = "";
					//読み出しチェック等
          errorParam = CompareWroteModuleParameter();
          if(!string.IsNullOrEmpty(errorParam)) {
						throw new Exception();
					}
          return true;
        }
        catch (Exception e) {
                this.Invoke(new Action(()=>{
                  //エラーフォームの表示
                  using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                          form.MessageIcon = SystemIcons.Error;
                          form.Title = "パラメータ書き込みエラー";
                          if (!string.IsNullOrEmpty(errorParam)) {
                            form.MessageText = (errorParam + "の書き込みに失敗しました。");
                          } else {
                            form.MessageText = e.Message;
                          }
                          form.ButtonText = "OK";
                          form.ShowDialog(this);
                  }
                }));
                return false;
        }
      }


        //パラメータ書き込み後のパラメータチェック
        private string CompareWroteModuleParameter()
        {
          //書き込み後の読出し処理
          string[] newLine = { "\r\n" };
          //改行検出する
          this.TargetPort.WriteLine("show");
          // Sends "show" and parses every "name : value" line up to the Rx Boosted label into
          // WroteModuleParameter. It then checks each written field against ModuleParameters in
          // turn and returns the name of the first mismatch, or null when all match. Missing keys
          // throw KeyNotFoundException, which the calling write method catches.
          string result = TargetPort.ReadTo("Rx Boosted                  : ");

          // The Rx Boosted value follows the label on the same line, so it is read up to the line
          // end; ReadExisting also drains anything left so the next command starts with an empty
          // buffer.
          string afterReceived = this.TargetPort.ReadTo("\r\n") + this.TargetPort.ReadExisting();
          string[] resultSplit = result.Split(newLine, StringSplitOptions.None);
          if (WroteModuleParameter.Count != 0) {
            WroteModuleParameter.Clear();
          }
          // Each line is split at colons, and only the first two parts are kept, both trimmed. A
          // second line with the same name would make Add throw.
          foreach (string aLine in resultSplit) {
                   if (!aLine.Equals("") && aLine.Contains(':'))
                   {
                    string[] vals = aLine.Split(':');
                    WroteModuleParameter.Add(vals[0].Trim(), vals[1].Trim());
                   }
          }

          // Only the presence of "ON" is checked, so any other text counts as "OFF".
          if(!string.IsNullOrEmpty(afterReceived)) {
            if(afterReceived.Contains("ON")) {
              WroteModuleParameter.Add("Rx Boosted","ON");
            }else{
              WroteModuleParameter.Add("Rx Boosted","OFF");
            }
          }

          // The CSV protocol names differ from the module's wording, for example "PrivateLoRa"
          // versus "Private LoRa", so each one maps to its expected text. An unknown CSV protocol
          // is always reported as a mismatch.
          string chkParam = "Protocol Type";
          string wroteProtocol = WroteModuleParameter[chkParam];
          if (this.ModuleParameters.Protocol.Equals("PrivateLoRa")) {
           if(!wroteProtocol.Equals("Private LoRa")) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                   chkParam, this.ModuleParameters.Protocol, wroteProtocol));
              return chkParam;
           }
          } else if (this.ModuleParameters.Protocol.Equals("PrivateLoRa(中継対応)")) {
           if(!wroteProtocol.Equals("Private LoRa with Static Routing")) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                   chkParam, this.ModuleParameters.Protocol, wroteProtocol));
              return chkParam;
           }
          } else if (this.ModuleParameters.Protocol.Equals("FSK")) {
           if(!wroteProtocol.Equals("FSK with Static Routing")) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                   chkParam, this.ModuleParameters.Protocol, wroteProtocol));
              return chkParam;
           }
          } else {
                  Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                       chkParam, this.ModuleParameters.Protocol, wroteProtocol));
                  return chkParam;
          }
					// Node checks compare the module's word ("Coordinator", "EndDevice", "Router")
					// with the CSV value that carries a Japanese suffix.
					chkParam = "Node";
					if (this.ModuleParameters.Node.Equals("Coordinator(親機)")) {
						 if (!WroteModuleParameter[chkParam].Equals("Coordinator")) {
								Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
									 chkParam, this.ModuleParameters.Node, WroteModuleParameter["Node"]));
								return chkParam;
						 }
					} else if (this.ModuleParameters.Node.Equals("EndDevice(子機)")) {
						 if (!WroteModuleParameter[chkParam].Equals("EndDevice")) {
								Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
									 chkParam, this.ModuleParameters.Node, WroteModuleParameter["Node"]));
								return chkParam;
						 }
					} else if (this.ModuleParameters.Node.Equals("Router(中継機)")) {
						 if (!WroteModuleParameter[chkParam].Equals("Router")) {
                  Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                       chkParam, this.ModuleParameters.Node, WroteModuleParameter["Node"]));
								return chkParam;
						 }
					}
         	 // The read-back node word decides below whether the low-power fields are checked.
         	 string nodeTypeTxt = WroteModuleParameter[chkParam];

					// Which radio fields are checked follows the module's reported protocol:
					// bandwidth and spreading factor for LoRa, data rate for FSK.
					if (wroteProtocol.Equals("Private LoRa") || wroteProtocol.Equals("Private LoRa with Static Routing")) {
						chkParam = "Band Width";
						if(!this.ModuleParameters.BandWidth.Equals(WroteModuleParameter[chkParam])) {
							Log.Write(Log.LogLevel.ERROR, string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                  chkParam, this.ModuleParameters.BandWidth, WroteModuleParameter["Band Width"]));
							return chkParam;
						}
						chkParam = "Spreading Factor";
						if (!this.ModuleParameters.SpreadingFactor.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
									chkParam, this.ModuleParameters.SpreadingFactor, WroteModuleParameter["Spreading Factor"]));
							return chkParam;
						}
          } else if (wroteProtocol.Equals("FSK with Static Routing")) {
            chkParam = "Data Rate";
            if (!this.ModuleParameters.DataRateFsk.Equals(WroteModuleParameter[chkParam])) {
                Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                     chkParam, this.ModuleParameters.DataRateFsk, WroteModuleParameter["Data Rate"]));
              return chkParam;
            }
          }
					chkParam = "Channel";
					if (!this.ModuleParameters.Channel.ToString().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                  chkParam, this.ModuleParameters.Channel.ToString(),WroteModuleParameter["Channel"]));
							return chkParam;
					}
					chkParam = "PAN ID";
					if (!this.ModuleParameters.PanId.ToUpper().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                  chkParam, this.ModuleParameters.PanId.ToUpper(), WroteModuleParameter["PAN ID"]));
							return chkParam;
					}
					// The own-node ID read back must equal currentOwnId exactly, so the four-digit
					// uppercase form matters.
					chkParam = "Own Node ID";
					if (!this.currentOwnId.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                     chkParam, this.currentOwnId, WroteModuleParameter["Own Node ID"]));
							return chkParam;
					}
					chkParam = "Destination ID";
					if (!this.ModuleParameters.DstId.ToUpper().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
									chkParam,
									this.ModuleParameters.DstId.ToUpper(),
									WroteModuleParameter["Destination ID"]));
							return chkParam;
					}
					// Routing fields are checked only for the two routing protocols, and the third
					// route ID only for FSK, matching what was written.
					if (wroteProtocol.Equals("Private LoRa with Static Routing") ||
					    wroteProtocol.Equals("FSK with Static Routing")) {
						chkParam = "Hop Count";
						if (!this.ModuleParameters.HopCount.ToString().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
									chkParam, this.ModuleParameters.HopCount.ToString(),
									WroteModuleParameter["Hop Count"]));
							return chkParam;
						}
						chkParam = "1st Route ID";
						if (!this.ModuleParameters.Router_1st_Id.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Router_1st_Id,WroteModuleParameter["1st Route ID"]));

							return chkParam;
						}
						chkParam = "2nd Route ID";
						if (!this.ModuleParameters.Router_2nd_Id.Equals(WroteModuleParameter[chkParam])) {

              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Router_2nd_Id,WroteModuleParameter["2nd Route ID"]));

							return chkParam;
						}
            if (wroteProtocol.Equals("FSK with Static Routing")) {
              chkParam = "3rd Route ID";
              if (!this.ModuleParameters.Router_3rd_Id.Equals(WroteModuleParameter[chkParam])) {
                Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                chkParam, this.ModuleParameters.Router_3rd_Id,WroteModuleParameter["3rd Route ID"]));
                return chkParam;
              }
            }
						chkParam = "End ID";
						if (!this.ModuleParameters.Router_End_Id.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Router_End_Id,WroteModuleParameter["End ID"]));
							return chkParam;
						}
					}
					chkParam = "Acknowledge";
					if (!this.ModuleParameters.Ack.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Ack,WroteModuleParameter["Acknowledge"]));
							return chkParam;
					}
					chkParam = "Retry count";
					if (!this.ModuleParameters.Retry.ToString().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Retry.ToString(),WroteModuleParameter["Retry count"]));
							return chkParam;
					}
					chkParam = "Transfer Mode";
					if (!this.ModuleParameters.Transmode.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Transmode,WroteModuleParameter["Transfer Mode"]));
							return chkParam;
					}
					chkParam = "Receive Node ID information";
					if (!this.ModuleParameters.RcvId.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.RcvId,WroteModuleParameter["Receive Node ID information"]));
							return chkParam;
					}
					chkParam = "RSSI information";
					if (!this.ModuleParameters.RssiInf.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.RssiInf,WroteModuleParameter["RSSI information"]));
							return chkParam;
					}
					// Like the write step, "Configuration" expects "Configuration" and any other
					// CSV value expects "Operation".
					chkParam = "Config/Operation";
					if (this.ModuleParameters.Operation.Equals("Configuration")) {
						if (!WroteModuleParameter[chkParam].Equals("Configuration")) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Operation,WroteModuleParameter["Config/Operation"]));
							return chkParam;
						}
					} else { 
            if (!WroteModuleParameter[chkParam].Equals("Operation")) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Operation,WroteModuleParameter["Config/Operation"]));
							return chkParam;
            }
					}
					// The baud rate is compared as decimal text, for example 115200 against
					// "115200".
					chkParam = "UART baudrate";
					if (!this.ModuleParameters.Baudrate.ToString().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.Baudrate.ToString(),WroteModuleParameter["UART baudrate"]));
							return chkParam;
					}
					chkParam = "Sleep Mode";
					if (!this.ModuleParameters.SleepMode.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.SleepMode ,WroteModuleParameter["Sleep Mode"]));
							return chkParam;
					}
          // Low-power modes are compared with the module's longer wording. Each OR branch applies
          // only when the CSV value matches its name, so a value matching no branch passes.
          if (nodeTypeTxt.Equals("EndDevice") && (!this.ModuleParameters.SleepMode.Equals("No Sleep"))) {
						chkParam = "MCU Low Power Mode";
            if (this.ModuleParameters.McuLowPowMode.Equals("STOP")
						    && (!WroteModuleParameter[chkParam].Equals("STOP Mode"))
								|| (this.ModuleParameters.McuLowPowMode.Equals("STOP UART clock ON")
								    && (!WroteModuleParameter[chkParam].Equals("STOP Mode, UART clock keeped ON")))
								|| (this.ModuleParameters.McuLowPowMode.Equals("SLEEP")
								    && (!WroteModuleParameter[chkParam].Equals("SLEEP Mode")))) {
                Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                chkParam, this.ModuleParameters.McuLowPowMode ,WroteModuleParameter["MCU Low Power Mode"]));
								return chkParam;
						}
						chkParam = "RF Low Power Mode";
						if (this.ModuleParameters.RfLowPowMode.Equals("Sleep with Cold Start")
								&& (!WroteModuleParameter[chkParam].Equals("Sleep with Cold start"))
								|| (this.ModuleParameters.RfLowPowMode.Equals("Sleep with Warm Start")
								    && (!WroteModuleParameter[chkParam].Equals("Sleep with Warm start")))
								|| (this.ModuleParameters.RfLowPowMode.Equals("Active")
								    && (!WroteModuleParameter[chkParam].Equals("Active")))) {
                  Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                  chkParam, this.ModuleParameters.McuLowPowMode ,WroteModuleParameter["MCU Low Power Mode"]));
									return chkParam;
						}
					}
					chkParam = "RF Mode";
					if (!this.ModuleParameters.RfMode.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.RfMode ,WroteModuleParameter["RF Mode"]));
							return chkParam;
					}
					chkParam = "Rx Boosted";
					if (!this.ModuleParameters.RxBoost.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
              chkParam, this.ModuleParameters.RxBoost ,WroteModuleParameter["Rx Boosted"]));
							return chkParam;
					}
					chkParam = "Output Power";
					// The module reports power with a unit: a CSV power of 13 must read back as
					// "13dBm".
					if (!(this.ModuleParameters.Power.ToString() + "dBm")
							.ToString().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                    chkParam, this.ModuleParameters.Power.ToString() ,WroteModuleParameter["Output Power"]));
							  return chkParam;
					}
					chkParam = "Format";
					if (!this.ModuleParameters.Format.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                    chkParam, this.ModuleParameters.Format ,WroteModuleParameter["Format"]));
							return chkParam;
					}
					chkParam = "Send Time";
					if (!this.ModuleParameters.SendTime.ToString().Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                    chkParam, this.ModuleParameters.SendTime.ToString() ,WroteModuleParameter["Send Time"]));
							return chkParam;
					}
					chkParam = "Send Data";
					if (!this.ModuleParameters.SendData.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                    chkParam, this.ModuleParameters.SendData ,WroteModuleParameter["Send Data"]));
							 return chkParam;
					}
					chkParam = "AES Key";
					// The AES key is compared as written, with no zero padding on this side.
					if (!this.ModuleParameters.AesKey.Equals(WroteModuleParameter[chkParam])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                    chkParam, this.ModuleParameters.AesKey ,WroteModuleParameter["AES Key"]));
							return chkParam;
					}
					// null tells the callers that every checked field matched.
					return null;
				}

        //OwnIdチェック
        private bool CompareWroteOwnId()
        {
          // Lighter read-back used for ID-only writes. It parses "show" the same way but checks
          // only the own-node ID against currentOwnId. Any mismatch, timeout or missing key shows
          // an error on the UI thread and returns false, which makes DoWork cancel the run.
          string paramKind = "";
          try {
            //書き込み後の読出し処理
            string[] newLine = { "\r\n" };
            TargetPort.WriteLine("show");
            string result = TargetPort.ReadTo("Rx Boosted                  : ");
            // The rest of the Rx Boosted line is drained and dropped, since only the own-node ID
            // matters here.
            TargetPort.ReadExisting();
            string[] resultSplit = result.Split(newLine, StringSplitOptions.None);
            if (WroteModuleParameter.Count != 0) {
              WroteModuleParameter.Clear();
            }
            foreach (string aLine in resultSplit) {
                     if (!aLine.Equals("") && aLine.Contains(':')) {
                        string[] vals = aLine.Split(':');
                        WroteModuleParameter.Add(vals[0].Trim(), vals[1].Trim());
                     }
            }
            paramKind = "Own Node ID";
            // For example, after writing "00FF" the "Own Node ID" line must read exactly "00FF".
            if (!this.currentOwnId.Equals(WroteModuleParameter[paramKind])) {
              Log.Write(Log.LogLevel.ERROR,string.Format("パラメータ書き込みエラー[{0}] 書込：{1}, 読出：{2}",
                     paramKind, this.currentOwnId, WroteModuleParameter["Own Node ID"]));
              throw new Exception();
            }
            return true;
          } catch (Exception e) {
              this.Invoke(new Action(()=>{
                //エラーフォームの表示
                using (CustomOperationMessageForm form = new CustomOperationMessageForm()) {
                  form.MessageIcon = SystemIcons.Error;
                  form.Title = "ID書き込みエラー";
                  // paramKind is set just before the ID check, so a parse failure shows the raw
                  // exception text while an ID mismatch shows the ID failure message.
                  if (!string.IsNullOrEmpty(paramKind)) {
                    form.MessageText = "IDの書き込みに失敗しました。";
                  } else {
                    form.MessageText = e.Message;
                  }
                  form.ButtonText = "OK";
                  form.ShowDialog(this);
                }
              }));
              return false;
          }
        }
      }
}
