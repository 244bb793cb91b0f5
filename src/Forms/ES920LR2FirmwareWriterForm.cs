/*
 * Lets the user pick a hex image, the writer tool executable and one serial port, then flashes the
 * module by running that tool as a child process on a BackgroundWorker. Load fills the port and
 * both paths from saved settings or defaults and hooks up the worker handlers. The write button
 * re-checks everything through CheckBinaryFile and CheckToolFile, which set IsBinaryFile and
 * IsToolFile, before it starts the worker. The tool's standard output lines are matched by prefix
 * in OutputDataReceived, which sets ToolErrorFlag and writeProgress and reports fixed progress
 * steps. ProgressChanged and RunWorkerCompleted then read those shared fields on the form side to
 * choose which dialog to show. Closing saves both paths for the next session and can kill a
 * running tool.
 */
using ES920LRx_SettingTool.Forms;
using ES920LRx_SettingTool.Properties;
using ES920LRx_SettingTool.Util;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR2(モジュール・本体)のファーム書き込み画面の処理
    /// </summary>
    public partial class ES920LR2FirmwareWriterForm : BaseModuleFirmwareWriterForm
    {
        /// <summary>
        /// 書き込みバイナリファイルOK状態
        /// </summary>
        private bool IsBinaryFile = false;

        /// <summary>
        /// 書き込みツールファイル状態
        /// </summary>
        private bool IsToolFile = false;

        /// <summary>
        /// プログレスバーの表示値
        /// </summary>
        private int progressBarVal = Constants.WRITER_INIT_ZERO;

        /// <summary>
        /// 書き込み対象のCOMポート
        /// </summary>
        private SerialPort_ES920LR2 TargetPort;

        /// <summary>
        /// 書き込みツール実行プロセス
        /// </summary>
        private Process WriterProc;

        /// <summary>
        /// 書き込み状態
        /// </summary>
        private int writeProgress = Constants.WRITER_INIT_ZERO;

        /// <summary>
        /// ツールエラーフラグ
        /// </summary>
        private bool ToolErrorFlag = false;

        /// <summary>
        /// 書き込み終了フラグ
        /// </summary>
        private bool firmwareWriteFinished = false;

        /// <summary>
        /// バックグラウンド書き込み途中キャンセル
        /// </summary>
        private bool backgroungWriterWorkerCancel = false;

        /// <summary>
        /// Install locations that Load tries in order when no tool path has been saved; the first
        /// one that exists is used. If neither exists, the tool path stays empty and Shown warns.
        /// </summary>
        private string defaultExeFilePath_1 = @"C:\Program Files\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";
        /// <summary>
        /// Checked only when the first location does not exist.
        /// </summary>
        private string defaultExeFilePath_2 = @"C:\Program Files (x86)\STMicroelectronics\STM32Cube\STM32CubeProgrammer\bin\STM32_Programmer_CLI.exe";

        /// <summary>
        /// 書き込みツール実行ファイル名
        /// </summary>
        private string exeFileName = @"STM32_Programmer_CLI.exe";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LR2FirmwareWriterForm()
        {
            // Applies this form's designer overrides, the port box width and the client size, on
            // top of the base form's layout.
            InitializeComponent();

            // バイナリファイル選択ラベルに書き込み対象ファイルの名称を表示する
            label_binFile.Text = @"書き込み対象ファイル(*.hex)";

            // 書き込みツール選択ラベルに書き込みツールの名称を表示する
            label_tool.Text = @"書き込みツール(" + exeFileName + ")";

            this.Text = @"ES920LR2書き込み";
        }

        /// <summary>
        /// 画面LOADイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void FirmwareWriterForm_Load(object sender, EventArgs e)
        {
            try
            {
                // ログ起動ログ出力
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2ファーム書き込み画面起動"));

                //各ボタン有効
                button_openFileDialog.Enabled = true;
                button_toolOpenDialog.Enabled = true;

                // ファイル状態を初期化
                IsBinaryFile = false;
                // Both flags start false here, and only CheckBinaryFile and CheckToolFile ever set
                // them true.
                IsToolFile = false;

                // COMポート初期化
                ComPortListener comListener = new ComPortListener();
                // A port is preselected only when exactly one COM port is present. With zero or
                // several ports, the combo box stays empty and TargetPort stays null until the
                // user picks one from the dropdown.
                if (comListener.AllPorts.Length == 1)
                {
                    // ポートを開くことができたら、候補に入れる
                    try
                    {
                        // A trial open and close on a throwaway SerialPort shows whether the port
                        // can be opened right now. An UnauthorizedAccessException or IOException
                        // just skips the preselection and leaves TargetPort null. Any other
                        // exception reaches the outer catch, which logs it and closes the form.
                        using (SerialPort sp = new SerialPort(comListener.AllPorts[0]))
                        {
                            sp.Open();
                            sp.Close();
                        }
                        // The test port has already been disposed by the using block, so a
                        // separate SerialPort_ES920LR2 is built for the same name and kept in
                        // TargetPort. This code does not open it.
                        this.TargetPort = new SerialPort_ES920LR2(comListener.AllPorts[0]);
                        comboBox_comPort.Items.Add(this.TargetPort.PortName);
                        comboBox_comPort.SelectedIndex = 0;
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // 開けない時は何もしない
                    }
                    catch (System.IO.IOException)
                    {
                        // 開けない時は何もしない
                    }
                }

                // 保存された.hexファイルの場所から、なければ初期位置を表示する
                string firmwarepath = Settings.Default.ES920LR2HexPath;
                // A saved hex path wins. Otherwise the relative folder below is resolved against
                // the process's current directory, not against the executable's folder.
                if (!String.IsNullOrEmpty(firmwarepath))
                {
                    this.textBox_firmwarePath.Text = firmwarepath;
                }
                else
                {
                    this.textBox_firmwarePath.Text = System.IO.Path.GetFullPath(@"..\05. 実行ファイル\");
                }

                // 書き込みツールのパスを表示する
                string writerpath = Settings.Default.ES920LR2WritingToolPath;
                // Only an empty saved tool path triggers the default search. A saved path that no
                // longer exists is kept as it is, and Shown then reports it.
                if( String.IsNullOrEmpty( writerpath ) )
                {
                    // File.Exists returns false on any error as well as on absence, so an
                    // unreadable location counts as missing.
                    if( System.IO.File.Exists(defaultExeFilePath_1) )
                    {
                        writerpath = defaultExeFilePath_1;
                    }
                    else if( System.IO.File.Exists( defaultExeFilePath_2 ) )
                    {
                        writerpath = defaultExeFilePath_2;
                    }
                }
                textBox_toolPath.Text = writerpath;



                // 書き込みツール用バックグラウンド処理の初期設定
                backgroundWriterWorker.DoWork += new DoWorkEventHandler(BackgroundWriterWorker_DoWork);
                // All three handlers must be attached before the write button can call
                // RunWorkerAsync, because DoWork carries the whole write and the other two drive
                // the dialogs.
                backgroundWriterWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWriterWorker_ProgressChanged);
                backgroundWriterWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWriterWorker_RunWorkerCompleted);
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);

                // 画面終了
                Close();
            }
        }



        /// <summary>
        /// 画面初期処理終了後イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void FirmwareWriterForm_Shown(object sender, EventArgs e)
        {
            // The warning appears when the tool path is empty, points to a missing file, or names
            // a file other than exeFileName. The name comparison is ordinal and case-sensitive, so
            // a differently cased name also triggers it. It is only a warning: the form stays open
            // and the user can still pick a tool.
            try
            {
                // ツール場所のエラー確認
                if (string.IsNullOrEmpty(textBox_toolPath.Text)
                    || (!System.IO.File.Exists(textBox_toolPath.Text))
                    || (!(System.IO.Path.GetFileName(textBox_toolPath.Text).Equals(exeFileName))))
                {
                    // 警告表示
                    using (CustomOperationMessageForm toolMissingForm = new CustomOperationMessageForm())
                    {
                        toolMissingForm.MessageIcon = SystemIcons.Exclamation;
                        toolMissingForm.Title = @"書き込みツールが見つかりませんでした。";
                        toolMissingForm.MessageText = "ファーム書き込みには、STマイクロエレクトロニクス社製の\r\n" +
                            "STM32CubeProgrammerが必要です。\r\n" +
                            "ES920LR2ソフトウェア開発環境手順書の「FlashROM書込み方法」に従ってインストールしてください。";
                        toolMissingForm.ButtonText = "OK";
                        toolMissingForm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);

                // 画面終了
                Close();
            }
        }


        /// <summary>
        /// 画面FormClosingイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void FirmwareWriterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // ファーム書き込み画面終了ログ出力
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2ファーム書き込み画面終了"));

                // 書き込みバックグラウンド処理中は止めるか確認する
                if (backgroundWriterWorker.IsBusy)
                {
                    // 書き込みツール実行中であることを確認する
                    Process[] processes = System.Diagnostics.Process.GetProcessesByName(exeFileName.Split('.')[0]);
                    // The tool is looked up by process name, which is exeFileName cut at its first
                    // dot, giving the name without ".exe". If the worker is busy but no such
                    // process is running, no question is asked and closing goes ahead.
                    if (processes.Length > 0)
                    {
                        // No is the fallback, so any result other than Yes keeps the form open.
                        DialogResult dresult = DialogResult.No;
                        using (CustomOperationMessageTwoButtonsForm closeConfirmForm = new CustomOperationMessageTwoButtonsForm())
                        {
                            closeConfirmForm.MessageIcon = SystemIcons.Exclamation;
                            closeConfirmForm.Title = @"ファームウェア書き込み中";
                            closeConfirmForm.MessageText = "書き込み中です。終了しますか？";
                            closeConfirmForm.ButtonFirstText = "はい";
                            closeConfirmForm.ButtonSecondText = "いいえ";
                            dresult = closeConfirmForm.ShowDialog(this);
                        }

                        // YesならプログラムをKillする
                        if (dresult == DialogResult.Yes)
                        {
                            // ここでは、バックグラウンド処理のキャンセルのみにとどめて、実際の処理は後続で処理する
                            backgroundWriterWorker.CancelAsync();
                            // バックグラウンドワーカーをキャンセルしたかどうかフラグを真にする。
                            backgroungWriterWorkerCancel = true;
                            // Killing the tool makes WaitForExit in DoWork return, and that is
                            // what actually ends the worker; CancelAsync alone would not, because
                            // DoWork never checks CancellationPending. Only the first process
                            // found with that name is killed. Setting the cancel flag first lets
                            // RunWorkerCompleted skip the launch-failure dialog when the kill
                            // comes before any progress line.
                            processes[0].Kill();
                        }
                        else
                        {
                            // 処理を中止し、終了イベントをキャンセルする
                            e.Cancel = true;

                            // ファーム書き込み画面終了ログ出力
                            Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2ファーム書き込み終了キャンセル"));

                            // Returning here skips the port release and the settings save, so both
                            // run only on a close that actually proceeds.
                            return;
                        }
                    }
                }

                // ユーザーが選択したCOMポートは閉じる
                if (TargetPort != null)
                {
                    if (TargetPort.IsOpen)
                    {
                        TargetPort.Close();
                    }
                    TargetPort.Dispose();
                }

                // 次回画面起動時に保存されるパスがわかるように保存する。
                Settings.Default.ES920LR2HexPath = textBox_firmwarePath.Text;
                // Whatever is in the text boxes is saved, checked or not, including empty text.
                // Load then treats an empty tool path as unsaved and searches the default
                // locations.
                Settings.Default.ES920LR2WritingToolPath = textBox_toolPath.Text;
                // Save persists these values, so the next Load of this form starts from them.
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// .hexファイルが選択されているかどうか確認する
        /// </summary>
        /// <param name="FilePath"></param>
        private void CheckBinaryFile(string FilePath)
        {
            // 毎回IsBinaryFileはfalseとする。
            // 判定に失敗したらfalseを返す
            IsBinaryFile = false;

            // ファイルが存在しなければエラー
            if (!System.IO.File.Exists(FilePath))
            {
                // パスにファイルがない場合のエラー
                using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                {
                    errForm.MessageIcon = SystemIcons.Error;
                    errForm.Title = @"書き込みファイルエラー";
                    errForm.MessageText = @"選択されているパスから書き込みファイルがみつかりませんでした。";
                    errForm.ButtonText = "OK";
                    errForm.ShowDialog(this);
                }
            }
            else
            {
                // GetExtension returns only the last extension with its dot, so "fw.v2.hex" gives
                // ".hex". The comparison is case-sensitive, so "FW.HEX" is rejected.
                string extension = System.IO.Path.GetExtension(FilePath);
                string hexExtension = @".hex";
                if (extension.Equals(hexExtension))
                {
                    IsBinaryFile = true;
                    // The path text is updated only on success; a missing or wrong file leaves the
                    // text box as it was.
                    this.textBox_firmwarePath.Text = FilePath;
                }
                else
                {
                    // 選択されたファイルの拡張子が書き込みファイルのものでない場合
                    using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                    {
                        errForm.MessageIcon = SystemIcons.Error;
                        errForm.Title = @"書き込みファイルエラー";
                        errForm.MessageText = @"選択されたファイルは正しい書き込みファイルではありません。";
                        errForm.ButtonText = "OK";
                        errForm.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// 書き込みツールが選択されているかどうか確認する
        /// </summary>
        /// <param name="FilePath"></param>
        private void CheckToolFile(string FilePath)
        {
            // 毎回IsToolFileはfalseとする。
            // 判定に失敗したらfalseを返す
            IsToolFile = false;

            // ファイルが存在しなければエラー
            if (!System.IO.File.Exists(FilePath))
            {
                // パスにファイルがない場合のエラー
                using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                {
                    errForm.MessageIcon = SystemIcons.Error;
                    errForm.Title = @"書き込みツールエラー";
                    errForm.MessageText = @"選択されているパスから書き込みツールがみつかりませんでした。";
                    errForm.ButtonText = "OK";
                    errForm.ShowDialog(this);
                }
            }
            else
            {
                // 書き込みツールが選択できているなら・・
                if (System.IO.Path.GetFileName(FilePath).Equals(exeFileName))
                {
                    // Only the file name is compared, ordinally, so any folder is accepted as long
                    // as the file is named exactly exeFileName. A renamed copy or a different
                    // casing fails.
                    IsToolFile = true;
                    this.textBox_toolPath.Text = FilePath;
                }
                else
                {
                    // 選択されたツールが正しい実行ファイルでない場合
                    using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                    {
                        errForm.MessageIcon = SystemIcons.Error;
                        errForm.Title = @"書き込みツールエラー";
                        errForm.MessageText = @"選択されたツールは正しい実行ファイルではありません。";
                        errForm.ButtonText = "OK";
                        errForm.ShowDialog(this);
                    }
                }
            }
        }

        /// <summary>
        /// ファイル選択クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_openFileDialog_Click(object sender, EventArgs e)
        {
            try
            {
                // ファイルアップロードボタンクリックログ出力
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2ファームウェアファイル選択ボタンクリック"));

                // ファイル選択のファイル選択動作
                OpenFileDialog ofd = new OpenFileDialog();
                if (!String.IsNullOrEmpty(this.textBox_firmwarePath.Text))
                {
                    // For the Load default, which ends with a backslash, GetDirectoryName returns
                    // that folder itself, so the dialog opens inside it.
                    ofd.InitialDirectory = System.IO.Path.GetDirectoryName(this.textBox_firmwarePath.Text);
                }
                else
                {
                    ofd.InitialDirectory = "";
                }
                ofd.Filter = @"hexファイル(*.hex) | *.hex";
                ofd.RestoreDirectory = true;
                // Cancelling the dialog leaves IsBinaryFile and the path text untouched.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // hex選択確認
                    CheckBinaryFile(ofd.FileName);
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);

                // 画面終了
                Close();
            }
        }


        /// <summary>
        /// ツール選択クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
            try
            {
                // .exeファイル選択ボタンクリックログ出力
                Log.Write(Log.LogLevel.INFO, string.Format("ES920LR2書き込みツール選択ボタンクリック"));

                // ファイル選択のファイル選択動作
                OpenFileDialog ofd = new OpenFileDialog();
                if (!String.IsNullOrEmpty(this.textBox_toolPath.Text))
                {
                    ofd.InitialDirectory = System.IO.Path.GetDirectoryName(this.textBox_toolPath.Text);
                }
                else
                {
                    ofd.InitialDirectory = "";
                }
                // 実行ファイルを表示する
                ofd.Filter = @"exeファイル(*.exe) | *.exe";
                ofd.RestoreDirectory = true;
                // As with the hex file, cancelling changes nothing and OK hands the choice to
                // CheckToolFile.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // exe選択確認
                    CheckToolFile(ofd.FileName);
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);

                // 画面終了
                Close();
            }
        }

        /// <summary>
        /// 書き込みボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_write_Click(object sender, EventArgs e)
        {
            try
            {
                // ファームウェア書き込みボタンクリックログ出力
                Log.Write(Log.LogLevel.INFO, string.Format("書き込みボタンクリック"));

                // 終了フラグ初期化
                this.firmwareWriteFinished = false;

                // COMポートの選択確認
                if (this.TargetPort == null)
                {
                    // COMポートがなければエラー
                    using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                    {
                        errForm.MessageIcon = SystemIcons.Error;
                        errForm.Title = @"COM設定エラー";
                        errForm.MessageText = @"COMが選択されていません。";
                        errForm.ButtonText = "OK";
                        errForm.ShowDialog(this);
                    }
                    return;
                }
                // A selected port is not enough: ComPortListener must also report it as connected
                // at click time, so an unplugged module stops the write here.
                if (!ComPortListener.IsConnected(this.TargetPort.PortName))
                {
                    // モジュールが接続されていなければエラー
                    using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                    {
                        errForm.MessageIcon = SystemIcons.Error;
                        errForm.Title = @"モジュール接続エラー";
                        errForm.MessageText = @"モジュールが接続されていません。";
                        errForm.ButtonText = "OK";
                        errForm.ShowDialog(this);
                    }
                    return;
                }

                // バイナリファイルの確認を操作してから実施する
                CheckBinaryFile(textBox_firmwarePath.Text);
                // Both checks run before the flags are tested, so a bad hex file and a bad tool
                // each get their own dialog in one click. The checks use the current text, which
                // also catches files moved since they were chosen.
                CheckToolFile(textBox_toolPath.Text);
                if (!IsBinaryFile || !IsToolFile)
                {
                    // ファイルの設定基準を満たしていなければ処理を止める。メッセージはあえてだしていない
                    return;
                }

                // モジュールリセットとプルアップを外してBOOT0にショート有無を確認する
                DialogResult dresult = DialogResult.OK;
                // The tool is not launched until the user has confirmed that the module is
                // prepared as described and this dialog closes.
                using (CustomOperationMessageTwoButtonsForm startConfirmForm = new CustomOperationMessageTwoButtonsForm())
                {
                    startConfirmForm.Title = @"ファームウェア書き込み開始";

                    startConfirmForm.MessageIcon = SystemIcons.Exclamation;
                    startConfirmForm.MessageText = "1.モジュールの3番ピン(BOOT0)をVCCとショートしてください。\r\n" +
                        "  (ES920EBをご使用の場合は、CN4の3番ピンと5番ピンをショート)\r\n" +
                        "2.モジュールをリセットしてください。\r\n" +
                        "3.[OK]を押下すると書き込みを開始します。";
                    startConfirmForm.ButtonFirstText = "OK";
                    startConfirmForm.ButtonSecondText = "キャンセル";
                    dresult = startConfirmForm.ShowDialog(this);
                }

                // キャンセルなら処理を止める
                if (dresult == DialogResult.Cancel)
                {
                    // Only Cancel aborts; any other result, including OK, goes on to start the
                    // write.
                    return;
                }

                // すでにバックグラウンド処理実行中なら・・・
                if (backgroundWriterWorker.IsBusy)
                {
                    using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                    {
                        errForm.MessageIcon = SystemIcons.Error;
                        errForm.Title = @"二重起動エラー";
                        errForm.MessageText = @"書き込み処理実行中です。";
                        errForm.ButtonText = "OK";
                        errForm.ShowDialog(this);
                    }
                }
                else
                {
                    // バックグラウンド処理実行
                    ExecuteBackGroundWriter();

                    // 全ユーザー操作を無効にする
                    DisableUserOperation();
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// COMコンボボックスの選択値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_comPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // COMコンボボックスが変更された際、前のものは解放する
                string targetPortName = comboBox_comPort.SelectedItem.ToString();

                // 空なら一旦何もしない。
                if (String.IsNullOrEmpty(targetPortName))
                {
                    // An empty item name leaves the current TargetPort in place.
                    return;
                }

                // ユーザーが選択したCOMポートは閉じる
                if (this.TargetPort != null)
                {
                    if (this.TargetPort.IsOpen)
                    {
                        this.TargetPort.Close();
                    }
                    this.TargetPort.Dispose();
                }
                // Choosing the same name again still builds a fresh instance after the old one is
                // closed and disposed. This code does not open the new one.
                this.TargetPort = new SerialPort_ES920LR2(targetPortName);
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// COMテスト選択クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void button_comCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // ここでいう確認は、接続されたCOMポートの再確認と、試験に使えるCOMポートの開放である。
                if (this.TargetPort != null)
                {
                    // 今接続されているCOMポートが使われているかどうか確認する
                    if (!ComPortListener.IsConnected(this.TargetPort.PortName))
                    {
                        // モジュールが接続されていなければポートを解放する
                        this.TargetPort.Close();
                        this.TargetPort.Dispose();
                        // Clearing TargetPort makes the write button report that no COM is
                        // selected until the user picks a port again.
                        TargetPort = null;
                        // モジュールが接続されていなければエラー
                        using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                        {
                            errForm.MessageIcon = SystemIcons.Error;
                            errForm.Title = @"COMテストエラー";
                            errForm.MessageText = @"選択されたCOMがみつかりませんでした。" + "\r\n" + @"再度COMを選択してください。";
                            errForm.ButtonText = "OK";
                            errForm.ShowDialog(this);
                        }
                        return;
                    }

                    // それであればCOMを開放する
                    if (!this.TargetPort.IsOpen)
                    {
                        // The port is opened only if needed and is left open afterwards. DoWork
                        // closes it before launching the tool, so that the tool can use the same
                        // port.
                        this.TargetPort.Open();
                    }
                    // WriteLine with an empty string sends only the port's NewLine sequence. No
                    // success message follows, and an exception from Open or WriteLine is only
                    // logged.
                    this.TargetPort.WriteLine("");
                }
                else
                {
                    using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                    {
                        errForm.MessageIcon = SystemIcons.Error;
                        errForm.Title = @"COMテストエラー";
                        errForm.MessageText = @"COMを選択してください。";
                        errForm.ButtonText = "OK";
                        errForm.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// COMコンボボックスの選択値ドロップダウンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
            try
            {
                // ドロップダウン押下によるCOMポート再走査
                PortScan(this.TargetPort);
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// 書き込み処理
        /// バックグラウンド処理開始
        /// </summary>
        private void ExecuteBackGroundWriter()
        {
            // バックグラウンド処理実行
            backgroundWriterWorker.WorkerReportsProgress = true;
            // WorkerReportsProgress, set just above, must be true before RunWorkerAsync, because
            // ReportProgress throws InvalidOperationException otherwise. The bar is cleared so
            // that a bar left from an earlier run does not show.
            progressBarVal = Constants.WRITER_INIT_ZERO;
            progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;
            // RunWorkerAsync throws if the worker is already busy; button_write_Click checks
            // IsBusy before calling this.
            backgroundWriterWorker.RunWorkerAsync();
        }


        /// <summary>
        /// バックグラウンド起動時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. Any exception, such as a failed Start, is only logged; the
            // worker then completes normally, and RunWorkerCompleted infers the outcome from
            // ToolErrorFlag, firmwareWriteFinished and writeProgress.
            try
            {
                // WriterProcess 用プログレスバー変数初期化
                progressBarVal = Constants.WRITER_INIT_ZERO;
                // If writeProgress stays zero, RunWorkerCompleted knows the tool never reached a
                // download or verify line. ToolErrorFlag is cleared so an earlier failure does not
                // carry over into this run.
                writeProgress = Constants.WRITER_INIT_ZERO;
                ToolErrorFlag = false;
                // プロセス取得・初期化
                WriterProc = new System.Diagnostics.Process();
                // プロセスの標準出力をリダイレクト
                WriterProc.StartInfo.UseShellExecute = false;
                // Redirection needs UseShellExecute to be false, as set just above; with it true,
                // Start would throw InvalidOperationException.
                WriterProc.StartInfo.RedirectStandardOutput = true;
                WriterProc.StartInfo.RedirectStandardError = true;
                // Standard error is redirected and drained by BeginErrorReadLine, but
                // ErrorDataReceived discards every line. Only standard output affects progress and
                // error detection.
                WriterProc.ErrorDataReceived += new DataReceivedEventHandler(ErrorDataReceived);
                WriterProc.OutputDataReceived += new DataReceivedEventHandler(OutputDataReceived);
                // 書き込みツールをシェルを介さず直接起動するように指定
                WriterProc.StartInfo.FileName = this.textBox_toolPath.Text;
                // コンソール・ウィンドウを開かない
                WriterProc.StartInfo.RedirectStandardInput = false;  // 標準入力を受け付けない場合はfalse
                WriterProc.StartInfo.CreateNoWindow = true;

                // The tool opens the serial port itself, and a COM port can be held by only one
                // handle. So this program's handle, which the COM check button may have left open,
                // is released first.
                if (TargetPort.IsOpen)
                {
                    TargetPort.Close();
                }

                // The quotes keep a hex path that contains spaces together as a single argument.
                string filepath = "\"" + this.textBox_firmwarePath.Text + "\"";

                // 書き込み処理 
                string arguments = "-c port=" + TargetPort.PortName + " br=115200 P=EVEN -d " + filepath + " -v";
                // For port COM3 and the file C:\fw\a.hex, this gives: -c port=COM3 br=115200
                // P=EVEN -d "C:\fw\a.hex" -v.
                WriterProc.StartInfo.Arguments = arguments;
                // Start throws if the path cannot be run as a program. The catch below logs it,
                // writeProgress stays zero, and the user sees the launch-failure dialog.
                WriterProc.Start();
                // Asynchronous reads may begin only after Start. From here on, OutputDataReceived
                // runs on thread-pool threads while this thread waits.
                WriterProc.BeginOutputReadLine();
                WriterProc.BeginErrorReadLine();
                // Blocks until the tool exits, including when FormClosing kills it. The
                // parameterless WaitForExit also waits for the redirected streams to reach their
                // end, so every output line has been handled before the worker completes.
                WriterProc.WaitForExit();
                WriterProc.Close();
                System.Console.ReadLine();
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// バックグラウンド書き込み途中処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            // 途中に表示する値を渡す
            progressBar_firmWriting.Value = e.ProgressPercentage;
            // This runs on the thread that started the worker, the UI thread here, so controls can
            // be changed. Only the step of 100, sent on the success line, counts as success. The
            // finished flag is set before the modal dialog, because RunWorkerCompleted may be
            // dispatched while that dialog's message loop is running.
            if (e.ProgressPercentage == 100)
            {
                firmwareWriteFinished = true;
                // 書き込み成功の場合
                using (CustomOperationMessageForm infoForm = new CustomOperationMessageForm())
                {
                    infoForm.MessageIcon = SystemIcons.Information;
                    infoForm.Title = @"書き込み完了";
                    infoForm.MessageText = @"書き込みが完了しました。";
                    infoForm.ButtonText = "OK";
                    infoForm.ShowDialog(this);
                }
                // After the user confirms, the bar goes back to zero.
                progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;
            }
        }


        /// <summary>
        /// バックグラウンド処理完了時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWriterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The outcome is chosen in order. A tool error line wins even if 100 was reached.
            // Otherwise a finished write needs no further dialog. Otherwise a run with no progress
            // and no user cancel is reported as a launch failure. A run that stopped midway, for
            // example after "Download in Progress:" with writeProgress at 1, only clears the bar.
            try
            {
                // ツールエラーフラグ有無
                if (ToolErrorFlag)
                {
                    // 書き込み中に応答が帰ってこなかった場合
                    using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                    {
                        errForm.MessageIcon = SystemIcons.Error;
                        errForm.Title = @"ファームウェア書き込みエラー";
                        errForm.MessageText = "モジュールからの応答がありませんでした。\r\n処理を中断します。\r\nモジュールがブートローダーの設定になっているか確認してください。";
                        errForm.ButtonText = "OK";
                        errForm.ShowDialog(this);
                    }
                }
                else
                {
                    // 書き込みの終了フラグがなくかつ、中断以外の初期状態
                    if (!firmwareWriteFinished)
                    {
                        // backgroungWriterWorkerCancel is set only by FormClosing. writeProgress
                        // stays zero only when neither the download line nor the verify lines
                        // arrived, for instance after a Start failure caught in DoWork.
                        if (!backgroungWriterWorkerCancel && writeProgress == Constants.WRITER_INIT_ZERO)
                        {
                            // ツールを実行できなかった場合
                            using (CustomOperationMessageForm errForm = new CustomOperationMessageForm())
                            {
                                errForm.MessageIcon = SystemIcons.Error;
                                errForm.Title = @"ツール実行エラー";
                                errForm.MessageText = "ツールを実行できませんでした。" + "\r\n" +
                                "STM32CubeProgrammer配下の実行ファイルを指定していない可能性があります。";
                                errForm.ButtonText = "OK";
                                errForm.ShowDialog(this);
                            }
                        }

                        // プログレスバーを初期化
                        progressBar_firmWriting.Value = Constants.PROGRESS_BAR_ZERO;
                    }
                }
                // ユーザー操作を有効にする
                EnableUserOperation();
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// プロセスの出力結果の読み込みイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // A null Data marks the end of the output stream and is ignored.
                if (e.Data != null)
                {
                    string lineText = e.Data;

                    // Lines are matched by prefix in this order, and each line triggers at most
                    // one branch. Both error prefixes only set ToolErrorFlag. This code does not
                    // stop the tool; RunWorkerCompleted reports the error after the tool exits.
                    if (lineText.StartsWith("Error:"))
                    {
                        ToolErrorFlag = true;
                    }
                    else if (lineText.StartsWith("Warning: Wrong file path to be downloaded:"))
                    {
                        ToolErrorFlag = true;
                    }
                    else if (lineText.StartsWith("Download in Progress:"))
                    {
                        // The progress steps are fixed, not read from the line: download 25,
                        // verify 50, read 75, verified 100. ReportProgress posts the value to the
                        // UI thread, so the bar changes there and not on this thread.
                        writeProgress = 1;
                        progressBarVal = 25;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                    else if (lineText.StartsWith("Verifying ..."))
                    {
                        writeProgress = 2;
                        progressBarVal = 50;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                    else if (lineText.StartsWith("Read progress:"))
                    {
                        // This step moves only the bar; writeProgress keeps its earlier value.
                        progressBarVal = 75;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                    else if (lineText.StartsWith("Download verified successfully"))
                    {
                        // This is the only line that reports 100, which ProgressChanged treats as
                        // success.
                        writeProgress = 8;
                        progressBarVal = 100;
                        backgroundWriterWorker.ReportProgress(progressBarVal);
                    }
                }
            }
            catch (Exception ex)
            {
                // 例外が起きたらすぐストリームリード処理を終了する
                WriterProc.CancelOutputRead();

                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// プロセスのエラー出力結果の読み込みイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
        }
    }
}
