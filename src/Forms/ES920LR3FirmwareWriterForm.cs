/*
 * Writes firmware to a module over a serial port by running an external command-line programmer in
 * a BackgroundWorker and turning its console output into progress and dialogs. Load picks a port
 * and restores the hex and tool paths; the write button rechecks port, connection and both files,
 * asks for boot mode, then starts the worker. DoWork closes the form's port, runs the tool with
 * that port name and file, and waits for exit, while OutputDataReceived sets flags and reports
 * progress. ProgressChanged and RunWorkerCompleted pick the closing dialog; FormClosing can kill
 * the tool and saves both paths.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using ES920LRx_SettingTool.Util;
using ES920LRx_SettingTool.Properties;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR3FirmwareWriterForm : BaseModuleFirmwareWriterForm
    {
        #region ### private メンバ変数 ###
        /// <summary>
        /// Set true only by CheckBinaryFile when the path exists and ends in the exact lowercase
        /// extension .hex; every call resets it first, so button_write_Click never acts on an
        /// earlier result.
        /// </summary>
        private bool IsBinaryFile;                  // バイナリファイルチェック判定
        /// <summary>
        /// Set true only by CheckToolFile when the file exists and its file name equals exeFileName
        /// exactly; like IsBinaryFile it is reset at the start of each check.
        /// </summary>
        private bool IsToolFile;                    // ツールチェック判定
        /// <summary>
        /// Last percentage passed to ReportProgress; OutputDataReceived sets it to 25, 50, 75 or
        /// 100 as recognised tool lines arrive.
        /// </summary>
        private int progressBarVal;                 // 進捗値
        /// <summary>
        /// Serial port the tool is told to use; null until a port is chosen or the single available
        /// port opens in Load, and disposed and replaced whenever the selection changes.
        /// </summary>
        private SerialPort_ES920LR3 TargetPort;     // ターゲットのポート
        /// <summary>
        /// Tool process for the current write, created afresh in each DoWork run and used by
        /// OutputDataReceived to stop reading output when handling a line throws.
        /// </summary>
        private Process WriterProc;                 // プロセス
        /// <summary>
        /// Stays at Constants.WRITER_INIT_ZERO until the tool prints its download line;
        /// RunWorkerCompleted reads an unchanged value, with no error flag and no cancel, as a sign
        /// that the tool never ran.
        /// </summary>
        private int writeProgress;                  // 書込み進捗
        /// <summary>
        /// Written on the output-reading thread when the tool prints an error or wrong-path line,
        /// and read in RunWorkerCompleted, where it takes priority over every other outcome.
        /// </summary>
        private bool ToolErrorFlag;                 // ツールエラーフラグ
        /// <summary>
        /// Tried first in Load when no tool path is saved in settings.
        /// </summary>
        private string defaultExeFilePath_1 = @"C:\Program Files\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";
        /// <summary>
        /// Tried second, only when the first default does not exist.
        /// </summary>
        private string defaultExeFilePath_2 = @"C:\Program Files (x86)\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";
        /// <summary>
        /// Exact file name, letter case included, that Shown and CheckToolFile require; FormClosing
        /// also derives the process name from it.
        /// </summary>
        private string exeFileName = "STM32_Programmer_CLI.exe";
        /// <summary>
        /// Set only by ProgressChanged at 100 percent, so RunWorkerCompleted can tell a finished
        /// write from one that stopped early; button_write_Click clears it before each write.
        /// </summary>
        private bool firmwareWriteFinished;         // ファームウェア書き込み完了
        /// <summary>
        /// Set only in FormClosing when the user confirms killing the running tool, which keeps
        /// RunWorkerCompleted from reporting that the tool could not be run.
        /// </summary>
        private bool backgroungWriterWorkerCancel;  // ファームウェア書き込みキャンセルフラグ
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LR3FirmwareWriterForm()
        {
            InitializeComponent();
            label_binFile.Text = "書き込み対象ファイル(*.hex)";
            label_tool.Text = "書き込みツール(" + exeFileName + ")";
            Text = "ES920LR3書き込み";
        }

        #region ### オーバーライドメソッド ###
        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void FirmwareWriterForm_Load(object sender, EventArgs e)
        {
            // Any exception other than the port-access case below is logged as fatal and closes
            // the form before it is shown.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3ファーム書き込み画面起動"));

                // 操作状態設定
                button_openFileDialog.Enabled = true;
                button_toolOpenDialog.Enabled = true;

                // 書き込みファイル設定状態(初期)
                IsBinaryFile = false;
                // 書き込みツール設定状態(初期)
                IsToolFile = false;

                ComPortListener listener = new ComPortListener();
                // A port is preselected only when exactly one exists; with none or several,
                // TargetPort stays null until the user picks one from the list.
                if (1 == listener.AllPorts.Length)
                {
                    // 利用可能なCOMポートが1つだけの場合、このポートが使われるはずなので
                    // そのポートが使えるかどうかを確認しておく
                    try
                    {
                        using (SerialPort testPort = new SerialPort(listener.AllPorts[0]))
                        {
                            // Opening and closing a throwaway SerialPort checks the port is free
                            // before the form keeps its own instance; if Open throws
                            // UnauthorizedAccessException because another program holds the port,
                            // the assignment below is skipped and TargetPort stays null, so the
                            // write and COM test buttons ask for a port.
                            testPort.Open();
                            testPort.Close();
                        }
                        // 使えるようだ
                        TargetPort = new SerialPort_ES920LR3(listener.AllPorts[0]);
                        comboBox_comPort.Items.Add(TargetPort.PortName);
                        comboBox_comPort.SelectedIndex = 0;
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        // 通信ポートが外部から使用されている場合、Open()に失敗するのでキャッチ
                        // SerialPort_ES920LR3のインスタンスを作成しない（この場合はNULLが入る）
                    }
                }
                
                // ファームウェア書き込みツールパス取得
                string firmwareFilePath = Settings.Default.ES920LR3HexPath;
                // A saved hex path is shown as is; otherwise the box gets a folder path resolved
                // against the process's current directory, which the file dialog later uses as its
                // starting folder.
                if (!string.IsNullOrEmpty(firmwareFilePath))
                {
                    textBox_firmwarePath.Text = firmwareFilePath;
                }
                else
                {
                    textBox_firmwarePath.Text = Path.GetFullPath(@"..\05. 実行ファイル\");
                }

                // 書き込みツールのデフォパス探索
                string writingToolFilePath = Settings.Default.ES920LR3WritingToolPath;
                // A saved tool path is kept even if the file has since been removed; only an empty
                // setting triggers the search of the two default locations, and if neither exists
                // the box stays empty and Shown warns.
                if(string.IsNullOrEmpty(writingToolFilePath))
                {
                    if(File.Exists(defaultExeFilePath_1))
                    {
                        writingToolFilePath = defaultExeFilePath_1;
                    }
                    else if (File.Exists(defaultExeFilePath_2))
                    {
                        writingToolFilePath = defaultExeFilePath_2;
                    }
                }
                textBox_toolPath.Text = writingToolFilePath;
                
                // ファーム書き込みスレッド初期化
                backgroundWriterWorker.DoWork += new DoWorkEventHandler(BackgroundWriterWorker_DoWork);
                // The worker handlers are attached here rather than in the designer; progress
                // reporting itself is switched on later in ExecuteBackGroundWriter before each
                // run.
                backgroundWriterWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWriterWorker_ProgressChanged);
                backgroundWriterWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWriterWorker_RunWorkerCompleted);
            }
            catch (Exception ex)
            {
                //フォームロードイベントで異常終了。
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// フォーム表示後の処理
        /// </summary>
        protected override void FirmwareWriterForm_Shown(object sender, EventArgs e)
        {
            // 書き込みツールが未設定または存在しない場合のエラー
            try
            {
                // All three conditions must pass to skip the warning: text present, file present,
                // and file name equal to exeFileName by case-sensitive comparison, so the same
                // name in another letter case still triggers the dialog. The warning only informs;
                // the path is checked again by CheckToolFile when writing.
                if (string.IsNullOrEmpty(textBox_toolPath.Text) || !File.Exists(textBox_toolPath.Text) || !Path.GetFileName(textBox_toolPath.Text).Equals(exeFileName))
                {
                    using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                    {
                        confirm.MessageIcon = SystemIcons.Exclamation;
                        confirm.Title = "書き込みツールが見つかりませんでした。";
                        confirm.MessageText = "ファーム書き込みには、STマイクロエレクトロニクス社製の\r\nSTM32CubeProgrammerが必要です。\r\nES920LR3ソフトウェア開発環境手順書の「FlashROM書込み方法」に従ってインストールしてください。";
                        confirm.ButtonText = "OK";
                        confirm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// フォーム終了時の処理
        /// </summary>
        protected override void FirmwareWriterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3ファーム書き込み画面終了"));

                // バックグラウンドワーカーが処理中の場合
                if (backgroundWriterWorker.IsBusy)
                {
                    // The process name is exeFileName cut at its first dot, which drops the .exe
                    // extension as GetProcessesByName expects; the tool is only looked for while
                    // the worker is busy.
                    System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(exeFileName.Split(new char[] { '.' })[0]);
                    // If the worker is busy but no such process is running, closing continues
                    // without a prompt.
                    if (0 < ps.Length)
                    {
                        DialogResult confirmInputResult = DialogResult.No;

                        using (CustomOperationMessageTwoButtonsForm confirm = new CustomOperationMessageTwoButtonsForm())
                        {
                            confirm.MessageIcon = SystemIcons.Exclamation;
                            confirm.Title = "ファームウェア書き込み中";
                            confirm.MessageText = "書き込み中です。終了しますか？";
                            confirm.ButtonFirstText = "はい";
                            confirm.ButtonSecondText = "いいえ";
                            confirmInputResult = confirm.ShowDialog(this);
                        }

                        if (confirmInputResult == DialogResult.Yes)
                        {
                            // 終了処理継続
                            backgroundWriterWorker.CancelAsync();
                            // The flag is set before killing the tool, so RunWorkerCompleted,
                            // which runs after DoWork's WaitForExit returns, skips the
                            // tool-execution dialog; only the first matching process is killed.
                            backgroungWriterWorkerCancel = true;
                            ps[0].Kill();
                        }
                        else
                        {
                            // Setting Cancel keeps the form open, and returning here also skips
                            // disposing the port and saving the paths, since the form is not
                            // closing.
                            e.Cancel = true;

                            Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3ファーム書き込み終了キャンセル"));
                            return;
                        }
                    }
                }

                // IOパス保存
                if (TargetPort != null)
                {
                    if (TargetPort.IsOpen)
                    {
                        TargetPort.Close();
                    }
                    TargetPort.Dispose();
                }
                // Both paths are saved as the boxes show them, whether or not they passed a check,
                // so the next Load restores them.
                Settings.Default.ES920LR3HexPath = textBox_firmwarePath.Text;
                Settings.Default.ES920LR3WritingToolPath = textBox_toolPath.Text;
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // Errors during closing are only logged; the close itself is not cancelled.
                Log.FatalErrorMessage(ex);
            }
        }
        #endregion

        #region ### private メソッド ###
        /// <summary>
        /// ファイルチェック(バイナリファイル（初期画面呼び出し時、ファイル選択ボタン押下時）)
        /// </summary>
        /// <param name="FilePath">ファイルパス</param>
        private void CheckBinaryFile(string FilePath)
        {
            // チェックフラグリセット
            IsBinaryFile = false;

            // A missing file shows an error and leaves IsBinaryFile false without touching the
            // text box.
            if (!File.Exists(FilePath))
            {
                //選択されたpathからファイルが見つからない。
                using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                {
                    confirm.MessageIcon = SystemIcons.Error;
                    confirm.Title = "書き込みファイルエラー";
                    confirm.MessageText = @"選択されているパスから書き込みファイルがみつかりませんでした。";
                    confirm.ButtonText = "OK";
                    confirm.ShowDialog(this);
                }
                return;
            }

            // Path.GetExtension keeps the dot and Equals is case-sensitive: for fw.hex it gives
            // .hex and passes, while FW.HEX gives .HEX and is rejected.
            string ext = Path.GetExtension(FilePath);
            string strHexExtensionFile = ".hex";
            //拡張子チェック
            if(ext.Equals(strHexExtensionFile))
            {
                // Only a passing file is written back to the text box, so a rejected choice from
                // the dialog leaves the previous path in place.
                IsBinaryFile = true;
                //パス設定
                textBox_firmwarePath.Text = FilePath;
            }
            else
            {
                //拡張子不正
                using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                {
                    confirm.MessageIcon = SystemIcons.Error;
                    confirm.Title = "書き込みファイルエラー";
                    confirm.MessageText = @"選択されたファイルは正しい書き込みファイルではありません。";
                    confirm.ButtonText = "OK";
                    confirm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// ファイルチェック(ツール（初期画面呼び出し時、ファイル選択ボタン押下時）)
        /// </summary>
        /// <param name="FilePath">ファイルパス</param>
        private void CheckToolFile(string FilePath)
        {
            // チェックフラグリセット
            IsToolFile = false;

            // Same pattern as CheckBinaryFile: a missing file shows an error and returns with
            // IsToolFile false.
            if (!File.Exists(FilePath))
            {
                //選択されたpathからファイルが見つからない。
                using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                {
                    confirm.MessageIcon = SystemIcons.Error;
                    confirm.Title = "書き込みツールエラー";
                    confirm.MessageText = @"選択されているパスから書き込みツールがみつかりませんでした。";
                    confirm.ButtonText = "OK";
                    confirm.ShowDialog(this);
                }
                return;
            }

            // ファイルチェック
            if (Path.GetFileName(FilePath).Equals(exeFileName))
            {
                // Only the file name is compared, so a file with the right name in any folder
                // passes, while a differently cased name fails.
                IsToolFile = true;
                //パス設定
                textBox_toolPath.Text = FilePath;
            }
            else
            {
                //ファイル不正
                using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                {
                    confirm.MessageIcon = SystemIcons.Error;
                    confirm.Title = "書き込みツールエラー";
                    confirm.MessageText = @"選択されたツールは正しい実行ファイルではありません。";
                    confirm.ButtonText = "OK";
                    confirm.ShowDialog(this);
                }
            }
        }
        #endregion

        #region ### イベントハンドラ ###
        /// <summary>
        /// ファイル選択ボタンクリック
        /// </summary>
        protected override void button_openFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3ファームウェアファイル選択ボタンクリック"));

                // ファイル選択ダイアログ
                OpenFileDialog dialog = new OpenFileDialog();
                if (!string.IsNullOrEmpty(textBox_firmwarePath.Text))
                {
                    // The dialog starts in the folder of the current path; for a path ending in a
                    // backslash, such as the Load default, GetDirectoryName returns that folder
                    // itself.
                    dialog.InitialDirectory = Path.GetDirectoryName(textBox_firmwarePath.Text);
                }
                else
                {
                    dialog.InitialDirectory = @"";
                }

                dialog.Filter = "hexファイル(*.hex) | *.hex";
                dialog.RestoreDirectory = true;

                // Cancelling the dialog leaves both the path and IsBinaryFile unchanged.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CheckBinaryFile(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                Close();
            }
        }

        /// <summary>
        /// 書込みツールファイル選択ボタンクリック
        /// </summary>
        protected override void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR3書き込みツール選択ボタンクリック"));

                // ファイル選択ダイアログ
                OpenFileDialog dialog = new OpenFileDialog();
                if (!string.IsNullOrEmpty(textBox_toolPath.Text))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(textBox_toolPath.Text);
                }
                else
                {
                    dialog.InitialDirectory = @"";
                }

                dialog.Filter = "exeファイル(*.exe) | *.exe";
                dialog.RestoreDirectory = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The chosen file is validated at once and shown only if it passes.
                    CheckToolFile(dialog.FileName);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
                Close();
            }
        }
        
        /// <summary>
        /// 書込みボタンクリック
        /// </summary>
        protected override void button_write_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("書き込みボタンクリック"));
                // Cleared first so RunWorkerCompleted for this run only sees a finish reported
                // during it.
                firmwareWriteFinished = false;

                // ポートが未設定
                if (null == TargetPort)
                {
                    //ポート不正エラー表示
                    using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                    {
                        confirm.MessageIcon = SystemIcons.Error;
                        confirm.Title = "COM設定エラー";
                        confirm.MessageText = @"COMが選択されていません。";
                        confirm.ButtonText = "OK";
                        confirm.ShowDialog(this);
                    }
                    return;
                }
                // ポートが切断されている
                if (ComPortListener.IsConnected(TargetPort.PortName) == false)
                {
                    //接続不正エラー表示
                    using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                    {
                        confirm.MessageIcon = SystemIcons.Error;
                        confirm.Title = "モジュール接続エラー";
                        confirm.MessageText = @"モジュールが接続されていません。";
                        confirm.ButtonText = "OK";
                        confirm.ShowDialog(this);
                    }
                    return;
                }

                // ファイルチェック(バイナリファイル)
                CheckBinaryFile(textBox_firmwarePath.Text);
                // ファイルチェック(ツール)
                CheckToolFile(textBox_toolPath.Text);

                // チェックエラー
                if (false == IsBinaryFile || false == IsToolFile) { return; }

                // Both file checks above always run, even when the first fails, so two error
                // dialogs may appear in turn; either flag false ends the click. The confirmation
                // result defaults to OK and only an explicit Cancel stops the write.
                DialogResult messageResult = DialogResult.OK;
                // ボードセット、モジュールリセット確認表示
                using (CustomOperationMessageTwoButtonsForm confirm = new CustomOperationMessageTwoButtonsForm())
                {
                    confirm.Title = "ファームウェア書き込み開始";
                    confirm.MessageIcon = SystemIcons.Exclamation;
                    // The text tells the user to tie pin 3 (BOOT0) to VCC and reset the module
                    // before confirming; RunWorkerCompleted's no-response dialog points back to
                    // this same boot setting.
                    confirm.MessageText = "1.モジュールの3番ピン(BOOT0)をVCCとショートしてください。\r\n  (ES920EBをご使用の場合は、CN4の3番ピンと5番ピンをショート)\r\n2.モジュールをリセットしてください。\r\n3.[OK]を押下すると書き込みを開始します。";
                    confirm.ButtonFirstText = "OK";
                    confirm.ButtonSecondText = "キャンセル";
                    messageResult = confirm.ShowDialog(this);
                }
                // 書き込みキャンセル
                if (DialogResult.Cancel == messageResult) { return; }

                // バックグラウンドワーカーが処理中の場合
                if (backgroundWriterWorker.IsBusy)
                {
                    //バックグラウンド処理中エラー表示
                    using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                    {
                        confirm.MessageIcon = SystemIcons.Error;
                        confirm.Title = "二重起動エラー";
                        confirm.MessageText = @"書き込み処理実行中です。";
                        confirm.ButtonText = "OK";
                        confirm.ShowDialog(this);
                    }
                    return;
                }

                // バックグラウンド処理実行
                ExecuteBackGroundWriter();
                // 操作不能状態
                DisableUserOperation();
            }
            catch (Exception ex)
            {
                // Exceptions here are logged but the form stays open, unlike Load and the file
                // dialog handlers, which close it.
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// ポート選択コンボボックス選択変更
        /// </summary>
        protected override void comboBox_comPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 選択ポートが変更された場合、セレクトインデックスチェンジで、一度前の値の nullが選択される
                // 値に空白が入ってる場合ガード
                string selectedItem = comboBox_comPort.SelectedItem?.ToString();
                // A null or empty selection returns before the current port is touched, so
                // TargetPort keeps the previous port.
                if(string.IsNullOrEmpty(selectedItem))
                {
                    return;
                }

                // The old port is closed and disposed before the new one replaces it, so only one
                // SerialPort_ES920LR3 is held at a time; the new port is created but not opened.
                if (TargetPort != null)
                {
                    if (TargetPort.IsOpen)
                    {
                        TargetPort.Close();
                    }
                    TargetPort.Dispose();
                }
                TargetPort = new SerialPort_ES920LR3(selectedItem);
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// COMテストボタンクリック
        /// </summary>
        protected override void button_comCheck_Click(object sender, EventArgs e)
        {
            try
            {
                if (TargetPort != null)
                {
                    // COMテスト時に、ポート選択に表示されているCOMポートがアタッチされているかを事前にチェック（USB描き込み等で存在するかも）
                    if (false == ComPortListener.IsConnected(TargetPort.PortName))
                    {
                        // A port that has gone from the system is closed, disposed and cleared, so
                        // the next write or test asks for a port again.
                        TargetPort.Close();
                        TargetPort.Dispose();
                        TargetPort = null;

                        using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                        {
                            confirm.MessageIcon = SystemIcons.Error;
                            confirm.Title = "COMテストエラー";
                            confirm.MessageText = "選択されたCOMがみつかりませんでした。\r\n再度COMを選択してください。";
                            confirm.ButtonText = "OK";
                            confirm.ShowDialog(this);
                        }
                        return;
                    }
                    // The port is opened only if needed and stays open after the test; DoWork
                    // closes it before launching the tool, which needs the same port.
                    if (!TargetPort.IsOpen)
                    {
                        TargetPort.Open();
                    }
                    // WriteLine with an empty string sends only the port's NewLine sequence.
                    TargetPort.WriteLine("");
                }
                else
                {
                    // With no port selected the test only shows an error.
                    using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                    {
                        confirm.MessageIcon = SystemIcons.Error;
                        confirm.Title = "COMテストエラー";
                        confirm.MessageText = @"COMを選択してください。";
                        confirm.ButtonText = "OK";
                        confirm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// ポート選択コンボボックスをクリック
        /// </summary>
        protected override void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                // The current port, possibly null, is handed to PortScan each time the list opens.
                PortScan(TargetPort);
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// バックグラウンド処理実行(ファーム書込み)
        /// </summary>
        private void ExecuteBackGroundWriter()
        {
            //バックグラウンド処理を実行
            backgroundWriterWorker.WorkerReportsProgress = true;
            // Reporting is enabled just above because ReportProgress throws
            // InvalidOperationException without it; the percentage and bar restart from their
            // reset constants for each write.
            progressBarVal = Constants.WRITER_INIT_ZERO;
            // RunWorkerAsync throws on a busy worker, which is why button_write_Click checks
            // IsBusy before calling this.
            progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;

            // ファーム書き込みスレッド開始
            backgroundWriterWorker.RunWorkerAsync();
        }

        /// <summary>
        /// ファーム書き込みスレッド開始
        /// </summary>
        private void BackgroundWriterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; any exception, including a failed Start, is only logged, so
            // RunWorkerCompleted still runs with writeProgress at its reset value and shows the
            // tool-execution error.
            try
            {
                // Per-run state is reset here, before the tool can print anything.
                progressBarVal = Constants.WRITER_INIT_ZERO;
                writeProgress = Constants.WRITER_INIT_ZERO;
                ToolErrorFlag = false;

                WriterProc = new System.Diagnostics.Process();

                // Shell execution must be off for standard output and error to be redirected;
                // without redirection no output events would arrive and no progress or error could
                // be detected.
                WriterProc.StartInfo.UseShellExecute = false;
                // "Error:"を取得するのに必要
                WriterProc.StartInfo.RedirectStandardOutput = true;
                // "Error:"を取得するのに必要
                WriterProc.StartInfo.RedirectStandardError = true;
                // エラー出力情報をプロセスに取り込む
                WriterProc.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(this.ErrorDataReceived);
                WriterProc.OutputDataReceived += new DataReceivedEventHandler(OutputDataReceived);
                // The tool path comes straight from the text box, which button_write_Click has
                // just checked with CheckToolFile.
                WriterProc.StartInfo.FileName = textBox_toolPath.Text;
                WriterProc.StartInfo.RedirectStandardInput = false;
                WriterProc.StartInfo.CreateNoWindow = true;

                // 書き込みツールがCOMポーを使うのでCOMポートをCloseする
                if (TargetPort.IsOpen)
                {
                    // The form's own handle on the port is closed so the tool can open it; a port
                    // left open by the COM test would otherwise stay held by this process.
                    TargetPort.Close();
                }

                string targetFilePath = "\"" + textBox_firmwarePath.Text + "\"";
                // The hex path is wrapped in quotes so spaces in it survive argument parsing; with
                // port COM3 and C:\fw\a.hex the arguments become -c port=COM3 br=115200 P=EVEN -d
                // "C:\fw\a.hex" -v.
                string strCommandLineArgs = "-c port=" + TargetPort.PortName + " br=115200 P=EVEN -d " + targetFilePath + " -v";
                WriterProc.StartInfo.Arguments = strCommandLineArgs;

                WriterProc.Start();

                // 非同期で出力の読み取りを開始する
                WriterProc.BeginOutputReadLine();
                // Asynchronous reading can only begin after Start; from here each line arrives in
                // OutputDataReceived or ErrorDataReceived on a thread-pool thread.
                WriterProc.BeginErrorReadLine();

                // The parameterless WaitForExit also waits for the redirected output to reach its
                // end, so every flag and progress report is set before DoWork returns and
                // RunWorkerCompleted reads them; if FormClosing kills the tool, this returns and
                // the worker finishes.
                WriterProc.WaitForExit();

                // The exit code is never read, so success is judged only from the output lines.
                WriterProc.Close();
                Console.ReadLine();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// ファーム書き込み状態変更
        /// </summary>
        private void BackgroundWriterWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // 進捗値設定
            progressBar_firmWriting.Value = e.ProgressPercentage;

            // Runs on the UI thread. Only the 100 step marks success: it sets
            // firmwareWriteFinished before the modal dialog, and the bar returns to its reset
            // value once the dialog closes.
            if (e.ProgressPercentage == 100)
            {
                firmwareWriteFinished = true;
                using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                {
                    confirm.MessageIcon = SystemIcons.Information;
                    confirm.Title = "書き込み完了";
                    confirm.MessageText = @"書き込みが完了しました。";
                    confirm.ButtonText = "OK";
                    confirm.ShowDialog(this);
                }
                progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;
            }
        }
        /// <summary>
        /// バックグラウンドワーカの処理が完了時
        /// </summary>
        private void BackgroundWriterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Outcomes are checked in priority order: a tool error line comes first, then an
                // unfinished write; a finished write without error shows nothing more here because
                // ProgressChanged already showed the completion dialog.
                if(true == ToolErrorFlag)
                {
                    using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                    {
                        confirm.MessageIcon = SystemIcons.Error;
                        confirm.Title = "ファームウェア書き込みエラー";
                        confirm.MessageText = "モジュールからの応答がありませんでした。\r\n処理を中断します。\r\nモジュールがブートローダーの設定になっているか確認してください。";
                        confirm.ButtonText = "OK";
                        confirm.ShowDialog(this);
                    }
                }
                else if(false == firmwareWriteFinished)
                {
                    // キャンセルしてないのにファーム書き込みしないで処理完了しているとき、ツール実行失敗
                    if (!backgroungWriterWorkerCancel && Constants.WRITER_INIT_ZERO == writeProgress)
                    {
                        using (CustomOperationMessageForm confirm = new CustomOperationMessageForm())
                        {
                            confirm.MessageIcon = SystemIcons.Error;
                            confirm.Title = "ツール実行エラー";
                            confirm.MessageText = "ツールを実行できませんでした。\r\nSTM32CubeProgrammer配下の実行ファイルを指定していない可能性があります。";
                            confirm.ButtonText = "OK";
                            confirm.ShowDialog(this);
                        }
                    }
                    progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;
                }

                // 操作可能状態
                EnableUserOperation();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// ツールの出力を受信し、エラーと進捗を判定する
        /// </summary>
        private void OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            // Called on a thread-pool thread for each line of standard output; ReportProgress
            // hands each step to ProgressChanged on the UI thread.
            try
            {
                //コマンドから受信した文字列
                if(e.Data != null)
                {
                    // Data is null once the stream ends, which the check above skips. Lines are
                    // matched by prefix in this order and the first match wins; unmatched lines
                    // are ignored.
                    string outputData = e.Data;
                    if(outputData.StartsWith("Error:"))
                    {
                        // Either error prefix sets ToolErrorFlag, which RunWorkerCompleted shows
                        // as a no-response error.
                        ToolErrorFlag = true;
                    }
                    else if (outputData.StartsWith("Warning: Wrong file path to be downloaded:"))
                    {
                        ToolErrorFlag = true;
                    }
                    else if (outputData.StartsWith("Download in Progress:"))
                    {
                        // Moving writeProgress off its reset value records that writing actually
                        // began, which suppresses the tool-execution error later.
                        writeProgress = 1;
                        progressBarVal = 25;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                    else if (outputData.StartsWith("Verifying ..."))
                    {
                        writeProgress = 2;
                        progressBarVal = 50;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                    else if (outputData.StartsWith("Read progress:"))
                    {
                        // This step moves the bar only; writeProgress keeps the value the verify
                        // step set.
                        progressBarVal = 75;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                    else if (outputData.StartsWith("Download verified successfully"))
                    {
                        writeProgress = 8;
                        // Only this line reaches 100, the one value ProgressChanged treats as a
                        // finished write.
                        progressBarVal = 100;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                }
            }
            catch(Exception ex)
            {
                // If handling a line throws, reading of standard output stops, so later progress
                // and error lines are no longer seen.
                WriterProc.CancelOutputRead();
                Log.FatalErrorMessage(ex);
            }
        }
        /// <summary>
        /// Standard error is read asynchronously, but this handler ignores every line; errors are
        /// detected only from standard output.
        /// </summary>
        private void ErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        { }
        #endregion
    }
}
