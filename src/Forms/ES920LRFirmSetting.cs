/*
 * Edits the parameter set of an ES920LR radio module and writes it to CSV. Values can come from
 * the owner form's chosen file, a CSV the user picks, the connected module over a serial port, or
 * built-in defaults. SetData and GetData map between Es920lrParam and the controls, and
 * loadModuleParameter parses the module's "show" output into the same controls. The save button's
 * Enabled state is shared across the form as the unsaved-changes flag: change handlers call
 * button_saveToFileEnable, successful saves and the edit-mode start call button_saveToFileDisable,
 * and FormClosing asks before closing while it is enabled. Loading depends on Owner being an
 * ES920LRIdContinusWriterForm, which supplies the open kind, file path, parsed parameters and
 * serial port.
 */
using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Forms.UserControl;
using ES920LRx_SettingTool.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LRファームウェア設定フォーム
    /// </summary>
    public partial class ES920LRFirmSetting : Form
    {
        /// <summary>初期画面幅</summary>
        private const int INITIAL_WIDTH = 560;

        /// <summary>最大画面幅</summary>
        private const int EXTENDED_WIDTH = 1224;

        /// <summary>エラー、確認ダイアログ</summary>
        private OperationMessageForm msgForm;

        /// <summary>turminalモードLoRa通信ポート</summary>
        private SerialPort_ES920LR port;
        public int retryCount;

        /// <summary>
        /// モジュールパラメータコンテナ
        /// </summary>
        Dictionary<string, string> ModuleParameter = new Dictionary<string, string>();

        /// <summary>
        /// データレート 帯域幅62.5,125,250,500kHzと拡散率7～12の組み合わせを固定設定の二次元配列で定義
        /// </summary>
        private readonly uint[,] DataRate = new uint[,]
        {
            {2735, 1563, 879, 489, 269, 147},
            {5469, 3125, 1758, 977, 538, 293},
            {10938, 6250, 3516, 1954, 1075, 586},
            {21875, 12500, 7032, 3907, 2149, 1172}
        };

        /// <summary>
        /// ノート：読みだしたパラメータファイルの内容
        /// </summary>
        private Es920lrParam FileModuleParameters;

        /// <summary>
        /// ファイルパス：読みだしたパラメータファイルのファイル名
        /// </summary>
        public string ModuleParameterFilePath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LRFirmSetting()
        {
            // Every control is created here, so this must run before the width, border style and
            // button text below are touched.
            InitializeComponent();

            msgForm = new OperationMessageForm();

            //画面縮小表示
            this.Width = INITIAL_WIDTH;

            //画面設定
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // FixedSingle stops the user resizing the window, so the width changes only through
            // the detail toggle, which switches between INITIAL_WIDTH (560) and EXTENDED_WIDTH
            // (1224).
            StartPosition = FormStartPosition.CenterScreen;

            // Starts in the collapsed state; checkbox_detailParam_CheckedChanged swaps this
            // caption and the width together.
            checkBox_detailParam.Text = "詳細>>";

        }

        /// <summary>
        /// 起動処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ES920LRFirmSetting_Load(object sender, EventArgs e)
        {
            // Load picks the value source, decides whether module reading is possible, and sets
            // the initial save state. Any exception is logged and the form closes itself.
            try
            {
                Log.Write(Log.LogLevel.INFO, $"ES920LRパラメータ設定画面起動");

                //Form表示初期化
                groupBox_detailParam.Visible = false;

                //テキストボックスのMaxlengthプロパティにアクセスするため取得
                ((TextBox)this.numericUpDown_ch.Controls[1]).MaxLength = 2;
                ((TextBox)this.numericUpDown_outputPow.Controls[1]).MaxLength = 2;
                ((TextBox)this.numericUpDown_retryCount.Controls[1]).MaxLength = 2;
                ((TextBox)this.numericUpDown_sendTime.Controls[1]).MaxLength = 5;
                ((TextBox)this.numericUpDown_sleepTime.Controls[1]).MaxLength = 6;

                //画面項目初期化
                bool initialValues = false;
                // Owner is cast directly. If the form is shown without an owner, or with another
                // owner type, this throws and the catch closes the form. Only the exact string
                // "Edit" selects file editing; any other value is treated as a new file.
                if(((ES920LRIdContinusWriterForm)Owner).ParameterFileOpenKind.Equals("Edit"))
                {
                    //編集から呼び出された場合
                    Log.Write(Log.LogLevel.INFO, $"パラメータファイル編集からの起動");

                    //ファイルパラメータをセット
                    ModuleParameterFilePath = ((ES920LRIdContinusWriterForm)Owner).ModuleParameterFilePath;
                    // The owner hands over parameters it has already parsed. Null here means that
                    // read failed, so the form falls back to defaults and shows "初期値" instead of a
                    // file name.
                    FileModuleParameters = ((ES920LRIdContinusWriterForm)Owner).ReadModuleParameters;
                    if (FileModuleParameters != null)
                    {
                        // SetData assigns values to controls whose change events call
                        // button_saveToFileEnable. That is why the save state is set again at the
                        // end of this method.
                        SetData(FileModuleParameters);
                        //ファイル情報表示
                        label_versionTitle.Text = "ファイル";
                        // Only the file name is shown; the full path stays in
                        // ModuleParameterFilePath for later overwrites.
                        label_version.Text = System.IO.Path.GetFileName(ModuleParameterFilePath);
                    }
                    else
                    {
                        //初期値データセット
                        Log.Write(Log.LogLevel.WARN, $"パラメータファイル読み出しエラー");
                        InitialLoRaModuleParameter();
                        //モジュール情報表示
                        label_versionTitle.Text = "モジュール";
                        // Shows that these values are defaults and were not read from a module or
                        // file.
                        label_version.Text = "初期値";
                        // Marks that the current values exist in no file yet. This decides below
                        // whether saving starts enabled.
                        initialValues = true;
                    }
                }
                else
                {
                    //新規作成から呼び出された場合
                    Log.Write(Log.LogLevel.INFO, $"パラメータファイル新規作成からの起動");

                    //初期値データセット
                    InitialLoRaModuleParameter();
                    //モジュール情報表示
                    label_versionTitle.Text = "モジュール";
                    // Same labels as the fallback branch above, so both default paths look the
                    // same.
                    label_version.Text = "初期値";
                    // A new file always starts as unsaved.
                    initialValues = true;
                }

                //読み出しを行うCOMポートの設定
                port = ((ES920LRIdContinusWriterForm)Owner).ContinusTargetPort;
                // Without a port from the owner, module reading is impossible, so its button is
                // disabled. button_moduleRead_Click relies on this and does not check port for
                // null.
                if (port == null )
                {
                    //オープンするポートはないのでボタン無効
                    Log.Write(Log.LogLevel.INFO, $"COMポート未設定");
                    button_moduleRead.Enabled = false;
                }
                else
                {
                    // PortName is read only after the null check above.
                    Log.Write(Log.LogLevel.INFO, $"COMポート設定済み COM:{port.PortName}");
                    button_moduleRead.Enabled = true;
                }

                // This call runs after SetData and InitialLoRaModuleParameter have fired change
                // handlers. It therefore overrides whatever those handlers did: defaults count as
                // unsaved, and a freshly opened file counts as saved.
                if (initialValues)
                {
                    //新規作成モード時点は保存可能
                    button_saveToFileEnable();
                }
                else
                {
                    //編集を起動したとき初期状態は読み出し状態
                    button_saveToFileDisable();
                }
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
                // Closing from Load ends the dialog before the user sees it half-initialised.
                Close();
            }
        }

        #region Events

        /// <summary>
        /// 詳細パラメータチェックボックスクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_detailParam_CheckedChanged(object sender, EventArgs e)
        {
            // Expands or collapses the detail area by changing the form width. The group box is
            // hidden as well, because at 560 pixels part of it would still overlap the visible
            // area.
            try
            {
                // Checked is the expanded state; the caption arrows point the way the next click
                // will move.
                if (checkBox_detailParam.Checked)
                {
                    // Expanding widens the window first, then reveals the detail group.
                    Log.Write(Log.LogLevel.INFO, $"詳細オープン");
                    //詳細表示
                    this.Width = EXTENDED_WIDTH;
                    groupBox_detailParam.Visible = true;
                    checkBox_detailParam.Text = "<<詳細";
                }
                else
                {
                    // Collapsing reverses the three steps above so the caption always matches the
                    // width.
                    Log.Write(Log.LogLevel.INFO, $"詳細クローズ");
                    //詳細非表示
                    this.Width = INITIAL_WIDTH;
                    groupBox_detailParam.Visible = false;
                    checkBox_detailParam.Text = "詳細>>";
                }
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// The checkbox is drawn as a button. Here Enter toggles it, so keyboard users can open and
        /// close the detail area with either Enter or the normal toggle key.
        /// </summary>
        private void checkBox_detailParam_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only carriage return is handled; other keys keep their default behaviour.
                if (e.KeyChar.Equals('\r'))
                {
                    // Changing Checked raises CheckedChanged, which resizes the form.
                    this.checkBox_detailParam.Checked = !this.checkBox_detailParam.Checked;
                }
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(this, ex);
            }
        }

        #endregion Events

        #region Private Methods

        /// <summary>
        /// パラメータ値をコンポーネントに設定
        /// </summary>
        /// <param name="newParam">設定するパラメータ</param>
        private void SetData(Es920lrParam newParam)
        {
            // Pushes an Es920lrParam into the controls. Any exception shows one error dialog;
            // fields set before the failure keep their new values.
            try
            {
                Log.Write(Log.LogLevel.INFO, $"読み出しデータをコンポーネントに設定");

                // The combo items must match these strings exactly, for example "EndDevice(子機)" or
                // "125kHz".
                comboBox_node.SelectedItem = newParam.Node;
                // Bandwidth and spreading factor must be selected before SelectDatarate, which
                // looks up DataRate by both SelectedIndex values. An index of -1 makes that lookup
                // throw.
                comboBox_bw.SelectedItem = newParam.BandWidth;
                comboBox_sf.SelectedItem = newParam.SpreadingFactor;
                // Example: 125kHz (row 1) with SF 7 (column 0) shows "5469bps".
                SelectDatarate();
                // The maximum is restored to 15 before Value is set. A previous 250kHz or 500kHz
                // choice may have lowered it to 7 or 5, and a Value above Maximum would throw. The
                // bandwidth handler is then called directly to re-apply the limit, clamp if
                // needed, refresh the frequency label and data rate.
                numericUpDown_ch.Maximum = 15;
                // For example, a file with 500kHz and channel 9 passes here because the maximum is
                // 15, and is then clamped to 5 with a warning dialog by the handler call.
                numericUpDown_ch.Value = newParam.Channel;
                //帯域幅に応じたチャンネル制限
                comboBox_bw_SelectionChangeCommitted(comboBox_bw, EventArgs.Empty);
                // These are the custom IdTextBox controls; the text is copied as stored, with no
                // range check here.
                idTextBox_panId.Text = newParam.PanId;
                idTextBox_ownId.Text = newParam.OwnId;
                idTextBox_dstId.Text = newParam.DstId;
                // Both buttons are set explicitly. A value that is neither "ON" nor "OFF" leaves
                // both unchecked, and GetData would then save it as "OFF".
                radioButton_ackOn.Checked = newParam.Ack.Equals("ON") ? true : false;
                radioButton_ackOff.Checked = newParam.Ack.Equals("OFF") ? true : false;
                // Retry is set before the panel state, so the count is kept even when acknowledge
                // is off and the panel is greyed out.
                numericUpDown_retryCount.Value = newParam.Retry;
                // The retry count is editable only with acknowledge on, matching
                // radioButton_ackOn_CheckedChanged.
                if (radioButton_ackOn.Checked)
                {
                    // Retries are only meaningful with acknowledge on, so the panel is enabled.
                    this.panel_retryCount.Enabled = true;
                }
                else
                {
                    // With acknowledge off, the retry panel is greyed out but keeps its value.
                    this.panel_retryCount.Enabled = false;
                }
                // Same two-button pattern; an unknown mode leaves both unchecked, and GetData then
                // writes "Frame".
                radioButton_transPayload.Checked = newParam.Transmode.Equals("Payload") ? true : false;
                radioButton_transFrame.Checked = newParam.Transmode.Equals("Frame") ? true : false;
                // Unknown values leave both receive-ID buttons unchecked.
                radioButton_rcvNodeIndOn.Checked = newParam.RcvId.Equals("ON") ? true : false;
                radioButton_rcvNodeIndOff.Checked = newParam.RcvId.Equals("OFF") ? true : false;
                // Unknown values leave both RSSI buttons unchecked.
                radioButton_RssiInfOn.Checked = newParam.RssiInf.Equals("ON") ? true : false;
                radioButton_RssiInfOff.Checked = newParam.RssiInf.Equals("OFF") ? true : false;

                // Three-way mapping for start mode. A string matching none of them leaves all
                // three unchecked, and GetData would then write "Configuration".
                radioButton_confOpeConf.Checked = newParam.Operation.Equals("Configuration") ? true : false;
                // Note the stored strings "Operation(Terminal)" and "Operation(Processor)" differ
                // from the radio button captions.
                radioButton_confOperationTerminal.Checked = newParam.Operation.Equals("Operation(Terminal)") ? true : false;
                // Processor mode is set only from file data; loadModuleParameter never checks this
                // button.
                radioButton_confOperationProcessor.Checked = newParam.Operation.Equals("Operation(Processor)") ? true : false;
                // Baudrate is numeric in Es920lrParam but the combo items are strings such as
                // "115200", so it is converted for matching.
                comboBox_baudRate.SelectedItem = newParam.Baudrate.ToString();
                // Any sleep mode other than "No Sleep" or "Timer Wakeup" is treated as index 2,
                // "INT Wakeup".
                if (newParam.SleepMode.Equals("No Sleep"))
                {
                    //無効設定
                    comboBox_sleepMode.SelectedIndex = 0;
                    // Changing SelectedIndex also raises comboBox_sleepMode_SelectedValueChanged.
                    // The panels are still set explicitly here so the result does not depend on
                    // whether the index actually changed.
                    panel_sleepMode.Enabled = true;
                    // No sleep means no sleep time to edit and no sleep current to show.
                    panel_sleepTime.Enabled = false;
                    // The sleep-current row of the consumption table is greyed out and shows
                    // dashes instead of 1.7μA.
                    this.panel_sleepCurrentConsumptionHeader.Enabled = false;
                    this.panel_sleepCurrent.Enabled = false;
                    this.label_rfStatusAtSleep.Text = "( - )";
                    this.label_sleepCurrentValue.Text = "-";
                }
                else if (newParam.SleepMode.Equals("Timer Wakeup"))
                {
                    //時間設定
                    comboBox_sleepMode.SelectedIndex = 1;
                    panel_sleepMode.Enabled = true;
                    // The sleep-time field is enabled only in this branch.
                    panel_sleepTime.Enabled = true;
                    // Sleep current is shown whenever some sleep mode is active.
                    this.panel_sleepCurrentConsumptionHeader.Enabled = true;
                    this.panel_sleepCurrent.Enabled = true;
                    this.label_rfStatusAtSleep.Text = "(Sleep)";
                    // The same value is shown for both sleep modes.
                    this.label_sleepCurrentValue.Text = "1.7μA";
                }
                else
                {
                    //割込み設定
                    comboBox_sleepMode.SelectedIndex = 2;
                    panel_sleepMode.Enabled = true;
                    // No timer is used, so the sleep-time field stays disabled.
                    panel_sleepTime.Enabled = false;
                    // The consumption row is still shown, because the module sleeps in this mode.
                    this.panel_sleepCurrentConsumptionHeader.Enabled = true;
                    this.panel_sleepCurrent.Enabled = true;
                    this.label_rfStatusAtSleep.Text = "(Sleep)";
                    this.label_sleepCurrentValue.Text = "1.7μA";
                }
                // This runs after the sleep-mode branch on purpose, so it overrides it: a
                // Coordinator never shows sleep settings, whatever sleep mode the file holds.
                if (comboBox_node.SelectedItem.Equals("Coordinator(親機)"))
                {
                    //親機はスリープ関連無効
                    panel_sleepMode.Enabled = false;
                    // The stored sleep mode and time are kept in their controls, only greyed out,
                    // so GetData still writes them.
                    panel_sleepTime.Enabled = false;
                    this.panel_sleepCurrentConsumptionHeader.Enabled = false;
                    this.panel_sleepCurrent.Enabled = false;
                    this.label_rfStatusAtSleep.Text = "( - )";
                    this.label_sleepCurrentValue.Text = "-";
                }
                // numericUpDown_sleepTime accepts 1 to 864000. A value outside that throws and
                // falls into the error dialog.
                numericUpDown_sleepTime.Value = newParam.SleepTime;
                // numericUpDown_outputPow accepts -4 to 13 (dBm); out-of-range values throw in the
                // same way.
                numericUpDown_outputPow.Value = newParam.Power;
                radioButton_formatAscii.Checked = newParam.Format.Equals("ASCII") ? true : false;
                radioButton_formatBinary.Checked = newParam.Format.Equals("BINARY") ? true : false;
                // numericUpDown_sendTime accepts 0 to 86400 (seconds).
                numericUpDown_sendTime.Value = newParam.SendTime;
                textBox_sendData.Text = newParam.SendData;
                // aesKeyTextBox has MaxLength 32; its handler enables saving.
                aesKeyTextBox.Text = newParam.AesKey;
            }
            catch (Exception)
            {
                // The dialog is disposed after it closes; its result is not used and the method
                // returns normally.
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = System.Drawing.SystemIcons.Error;
                    msgForm.Title = "パラメータ設定エラー";
                    msgForm.MessageText = "読み出したパラメータからの設定に失敗しました。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// 設定されているパラメータ値を取得
        /// </summary>
        /// <returns>コンポーネントのパラメータ値</returns>
        private Es920lrParam GetData()
        {
            // Builds a new Es920lrParam from the controls, the reverse of SetData. On failure it
            // shows a save-error dialog and returns null.
            try
            {
                Log.Write(Log.LogLevel.INFO, $"データをコンポーネントから読み出し");

                Es920lrParam newModuleParameters = new Es920lrParam();

                // SelectedItem must not be null here; an empty combo throws and goes to the catch.
                newModuleParameters.Node = comboBox_node.SelectedItem.ToString();
                newModuleParameters.BandWidth = comboBox_bw.SelectedItem.ToString();
                newModuleParameters.SpreadingFactor = comboBox_sf.SelectedItem.ToString();
                // Channel, retry, sleep time, power and send time are kept as the decimal values
                // of their NumericUpDown controls.
                newModuleParameters.Channel = numericUpDown_ch.Value;
                newModuleParameters.PanId = idTextBox_panId.Text;
                newModuleParameters.OwnId = idTextBox_ownId.Text;
                newModuleParameters.DstId = idTextBox_dstId.Text;
                // Each two-button pair is read from one side only; if the "on" side is unchecked,
                // the other value is written.
                newModuleParameters.Ack = radioButton_ackOn.Checked ? "ON" : "OFF";
                newModuleParameters.Retry = numericUpDown_retryCount.Value;
                newModuleParameters.Transmode = radioButton_transPayload.Checked ? "Payload" : "Frame";
                newModuleParameters.RcvId = radioButton_rcvNodeIndOn.Checked ? "ON" : "OFF";
                newModuleParameters.RssiInf = radioButton_RssiInfOn.Checked ? "ON" : "OFF";
                // Terminal and Processor are tested first, so with none of the three checked the
                // result is "Configuration".
                if (radioButton_confOperationTerminal.Checked)
                {
                    newModuleParameters.Operation = "Operation(Terminal)";
                }
                else if (radioButton_confOperationProcessor.Checked)
                {
                    newModuleParameters.Operation = "Operation(Processor)";
                }
                else
                {
                    newModuleParameters.Operation = "Configuration";
                }
                // The baud-rate item is parsed back to int, the reverse of the ToString in
                // SetData.
                newModuleParameters.Baudrate = int.Parse(comboBox_baudRate.SelectedItem.ToString());
                // The combo item text itself is stored, for example "Timer Wakeup". SetData
                // compares against these exact strings.
                newModuleParameters.SleepMode = comboBox_sleepMode.SelectedItem.ToString();
                newModuleParameters.SleepTime = numericUpDown_sleepTime.Value;
                newModuleParameters.Power = numericUpDown_outputPow.Value;
                newModuleParameters.Format = radioButton_formatAscii.Checked ? "ASCII" : "BINARY";
                newModuleParameters.SendTime = numericUpDown_sendTime.Value;
                newModuleParameters.SendData = textBox_sendData.Text;
                newModuleParameters.AesKey = aesKeyTextBox.Text;

                // Returns a fresh object; the controls keep no link to it.
                return newModuleParameters;
            }
            catch (Exception)
            {
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = System.Drawing.SystemIcons.Error;
                    msgForm.Title = "パラメータ保存エラー";
                    msgForm.MessageText = "パラメータの保存に失敗しました。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
            }

            // Reached only after the error dialog. Callers receive null.
            return null;
        }

        #endregion Private Methods

        #region Buttons

        /// <summary>
        /// Loads parameters from a CSV the user picks, then treats that file as the current one for
        /// later overwrites.
        /// </summary>
        private void ButtonImport_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, $"「別ファイルから読み出し」ボタンクリック");


                OpenFileDialog openFileDialog = new OpenFileDialog();
                // Only .csv files are offered; RestoreDirectory resets the working directory after
                // the dialog closes.
                openFileDialog.Filter = "csv file (*.csv)|*.csv";
                openFileDialog.RestoreDirectory = true;

                //ダイアログを表示する
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the file name is logged, not the full path.
                    Log.Write(Log.LogLevel.INFO, $"読み出しファイル:{Path.GetFileName(openFileDialog.FileName)}");

                    //ファイルからパラメータデータベースに読みこむ
                    SetData(Es920lrParam.ImportCsv(openFileDialog.FileName));

                    //ファイル名表示
                    //ファイル情報表示
                    label_versionTitle.Text = "ファイル";
                    // SetData catches its own errors. So the file name, path and save state below
                    // are updated even if some fields failed to apply; only a throw from ImportCsv
                    // skips them.
                    label_version.Text = System.IO.Path.GetFileName(openFileDialog.FileName);

                    //ファイル識別用にパスを保持
                    ModuleParameterFilePath = openFileDialog.FileName;

                    //保存有効ボタン黄色
                    button_saveToFileEnable();
                }
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Saves the current controls to CSV. If a file path is already known, the user chooses
        /// between overwriting it, saving a new file, or cancelling. Otherwise a save dialog opens
        /// directly.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, $"「保存」ボタンクリック");

                // Declared but not assigned on any path.
                string updateFilename;
                //ファイル名が保持出来ているかチェック

                if (!string.IsNullOrEmpty(ModuleParameterFilePath))
                {
                    //ファイルから保存した/保存を行ったことがある場合
                    //上書き:既存ファイルオーバーライド
                    //他ファイル:新規ファイル作成
                    //キャンセル:保存キャンセル
                    DialogResult dialogResult = DialogResult.Cancel;
                    // The three buttons map to DialogResult.Yes, No and anything else, handled
                    // below as overwrite, new file and cancel.
                    using (CustomOperationMessageThreeButtonsForm msgForm = new CustomOperationMessageThreeButtonsForm())
                    {
                        Log.Write(Log.LogLevel.INFO, $"保存確認ダイアログ表示");

                        msgForm.MessageIcon = System.Drawing.SystemIcons.Question;
                        msgForm.Title = "保存確認";
                        msgForm.MessageText = "現在のファイルに上書きしますか？\r\n「いいえ」の場合、新規ファイルを作成して保存します。";
                        msgForm.ButtonFirstText = "はい";
                        msgForm.ButtonSecondText = "いいえ";
                        msgForm.ButtonThirdText = "キャンセル";
                        // The result is copied out before the dialog is disposed; it starts as
                        // Cancel in case ShowDialog throws.
                        dialogResult = msgForm.ShowDialog(this);
                    }

                    // Overwrite writes straight to the stored path with no further prompt.
                    if (dialogResult == DialogResult.Yes)
                    {
                        Log.Write(Log.LogLevel.INFO, $"既存ファイル上書き");

                        //ファイルの存在チェック(ないと例外)
                        if (!System.IO.File.Exists(ModuleParameterFilePath))
                        {
                            Log.Write(Log.LogLevel.INFO, $"保存先のファイルパスが無い");

                            using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                            {
                                msgForm.MessageIcon = System.Drawing.SystemIcons.Error;
                                msgForm.Title = "ファイル保存エラー";
                                msgForm.MessageText = "保存先のファイルがみつかりませんでした。";
                                msgForm.ButtonText = "OK";
                                msgForm.ShowDialog(this);
                            }
                            return;
                        }

                        Log.Write(Log.LogLevel.INFO, $"上書き先ファイル：{Path.GetFileName(ModuleParameterFilePath)}");

                        // GetData reads all controls at this moment, and ExportCsv writes them to
                        // the remembered path.
                        GetData().ExportCsv(ModuleParameterFilePath);

                        //ファイル情報表示
                        label_versionTitle.Text = "ファイル";
                        // The label shows the file name again, in case it showed a module version
                        // before this save.
                        label_version.Text = System.IO.Path.GetFileName(ModuleParameterFilePath);

                        //保存無効ボタン
                        button_saveToFileDisable();

                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        // Saves to a new file, chosen through a save dialog with a date-based
                        // default name.
                        Log.Write(Log.LogLevel.INFO, $"新規ファイル作成");

                        //他ファイル(新規作成)選択
                        //新規でファイル名割り当て
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "csv file (*.csv)|*.csv";
                        // OverwritePrompt makes the dialog itself confirm replacing an existing
                        // file.
                        saveFileDialog.OverwritePrompt = true;
                        saveFileDialog.RestoreDirectory = true;

                        DateTime dt = DateTime.Now;
                        // The short date follows the current culture. Only "/" separators are
                        // removed, so cultures using "." or "-" keep them in the default name.
                        string datestr = dt.ToShortDateString();
                        datestr = datestr.Replace("/", "");
                        saveFileDialog.FileName = "ES920LR_Param_" + datestr + ".csv";

                        //ダイアログを表示する
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            Log.Write(Log.LogLevel.INFO, $"新規ファイル名：{Path.GetFileName(saveFileDialog.FileName)}");

                            // The new file replaces the remembered path, so the next save offers
                            // to overwrite this file.
                            GetData().ExportCsv(saveFileDialog.FileName);
                            //ファイル識別用にパス保持
                            ModuleParameterFilePath = saveFileDialog.FileName;

                            //ファイル情報表示
                            label_versionTitle.Text = "ファイル";
                            label_version.Text = System.IO.Path.GetFileName(ModuleParameterFilePath);

                            //保存無効ボタン
                            button_saveToFileDisable();
                        }
                        else
                        {
                            // Cancelling the file dialog keeps the unsaved state and the old path.
                            Log.Write(Log.LogLevel.INFO, $"新規ファイル作成保存キャンセル");
                        }
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.INFO, $"保存キャンセル");
                        // Cancel in the confirmation dialog writes nothing and keeps the save
                        // button enabled.
                        return;
                    }
                }
                else
                {
                    // No file is known yet, for example after starting from defaults or reading
                    // from a module, so the user must pick a name.
                    Log.Write(Log.LogLevel.INFO, $"新規ファイル作成");

                    //新規でファイル名割り当て
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "csv file (*.csv)|*.csv";
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.RestoreDirectory = true;

                    DateTime dt = DateTime.Now;
                    string datestr = dt.ToShortDateString();
                    datestr = datestr.Replace("/", "");
                    // Same default-name rule as the "No" branch above.
                    saveFileDialog.FileName = "ES920LR_Param_" + datestr + ".csv";

                    //ダイアログを表示する
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Log.Write(Log.LogLevel.INFO, $"新規ファイル名：{Path.GetFileName(saveFileDialog.FileName)}");

                        // After a successful write, the path is remembered, so later saves go
                        // through the overwrite dialog.
                        GetData().ExportCsv(saveFileDialog.FileName);
                        //ファイル識別用にパス保持
                        ModuleParameterFilePath = saveFileDialog.FileName;

                        //ファイル情報表示
                        label_versionTitle.Text = "ファイル";
                        label_version.Text = System.IO.Path.GetFileName(ModuleParameterFilePath);

                        //保存無効ボタン
                        button_saveToFileDisable();
                    }
                    else
                    {
                        // Nothing is written and the save button stays enabled.
                        Log.Write(Log.LogLevel.INFO, $"新規ファイル作成キャンセル");
                    }
                }
            }
            catch(Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
            }
        }

        #endregion Buttons

        #region NumericUpDown

        /// <summary>
        /// Shows the center frequency for a channel. Start frequency and step depend on the
        /// selected bandwidth, and a bandwidth must be selected or the Equals calls throw.
        /// </summary>
        private void changeLabelChFrequency(decimal channel)
        {
            double startFrequency = 0.0;
            double stepFrequency = 0.0;
            // 62.5kHz and 125kHz share one grid; wider bandwidths start higher and use larger
            // steps.
            if (comboBox_bw.SelectedItem.Equals("62.5kHz") || comboBox_bw.SelectedItem.Equals("125kHz"))
            {
                // Narrow grid: 920.6MHz plus 0.2MHz per channel.
                startFrequency = 920.6;
                stepFrequency = 0.2;
            }
            else if (comboBox_bw.SelectedItem.Equals("250kHz"))
            {
                // 250kHz grid: 920.7MHz plus 0.4MHz per channel.
                startFrequency = 920.7;
                stepFrequency = 0.4;
            }
            else if (comboBox_bw.SelectedItem.Equals("500kHz"))
            {
                // 500kHz grid: 920.8MHz plus 0.6MHz per channel.
                startFrequency = 920.8;
                stepFrequency = 0.6;
            }
            // Channel 1 is the start frequency. Example: 250kHz, channel 3 gives 920.7 + 0.4 × 2 =
            // 921.5, shown as "(中心周波数:921.5MHz)"; 125kHz, channel 15 gives 923.4. An unmatched
            // bandwidth leaves both values at 0 and shows "000.0".
            label_chRange.Text = "(中心周波数:" + (startFrequency + (stepFrequency * ((Double)channel - 1))).ToString("000.0") + "MHz)";
        }

        /// <summary>
        /// Runs for every Value change, including those made by SetData, loadModuleParameter, the
        /// defaults and the bandwidth clamp. Each of them therefore refreshes the label and enables
        /// saving.
        /// </summary>
        private void numericUpDown_ch_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Value is already within the current Minimum and Maximum, which the bandwidth
                // handler maintains.
                Decimal channel = this.numericUpDown_ch.Value;

                //無線チャンネル変更ラベル表示
                changeLabelChFrequency(channel);
                // Any channel change marks the form as unsaved.
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
            }
        }

        #endregion NumericUpDown

        #region ModuleReadSet

        /// <summary>
        /// showコマンドで取得したパラメータをモジュールパラメータに変換
        /// </summary>
        /// <param name="resultShow"></param>
        /// <returns>パラメータ変換ができるか否か</returns>
        private bool loadModuleParameter(string resultShow)
        {
            // Parses the text returned by the "show" command into ModuleParameter, writes each
            // value into its control, then sends "version" and shows the reply. Any failure shows
            // a dialog and returns false.
            try
            {
                Log.Write(Log.LogLevel.INFO, $"モジュールからパラメータ読み出し");

                //改行で分割
                string[] separator = { "\r\n" };
                // Lines are split on CRLF only; a line ending in a bare LF stays joined to the
                // next line.
                string[] lines = resultShow.Split(separator, StringSplitOptions.None);

                //Parameter Update
                if (ModuleParameter.Count != 0)
                {
                    // The dictionary is cleared so keys from an earlier read cannot mix with this
                    // one.
                    ModuleParameter.Clear();
                }

                //パラメータ登録
                foreach (string line in lines)
                {
                    //:を含む行をCSVリストとして登録
                    if (!line.Equals("") && line.Contains(':'))
                    {
                        // Only the parts before the first and second colon are used, so a value
                        // that itself contains ':' is cut at that colon. A key that repeats makes
                        // Add throw, which fails the whole read.
                        string[] kv = line.Split(':');
                        ModuleParameter.Add(kv[0].Trim(), kv[1].Trim());
                    }
                }

                //共通項目
                if (ModuleParameter.ContainsKey("Protocol Type"))
                {
                    // The presence of a "Protocol Type" line is taken to mean the module is not an
                    // ES920LR; the exception goes to the catch below.
                    throw new FormatException("ES920LR以外のモジュールから読み出しています。");
                }

                //パラメータ設定
                if (ModuleParameter["Node"].Equals("Coordinator"))
                {
                    //Coordinator:0
                    comboBox_node.SelectedIndex = 0;
                }
                else
                {
                    //EndDevice:1
                    comboBox_node.SelectedIndex = 1;
                }
                // Each key lookup below throws KeyNotFoundException if the module did not print
                // that line, which ends the read as failed. The bandwidth and SF text must match
                // combo items for SelectDatarate's index lookup.
                comboBox_bw.Text = ModuleParameter["Band Width"];
                comboBox_sf.Text = ModuleParameter["Spreading Factor"];
                // Recomputes the data-rate text from the bandwidth and SF just set.
                SelectDatarate();
                // The channel keeps whatever Minimum and Maximum the last bandwidth choice set. A
                // channel outside that range throws, and the read is reported as failed.
                numericUpDown_ch.Value = int.Parse(ModuleParameter["Channel"]);
                idTextBox_panId.Text = ModuleParameter["PAN ID"];
                idTextBox_ownId.Text = ModuleParameter["Own Node ID"];
                idTextBox_dstId.Text = ModuleParameter["Destination ID"];
                // Retry is set before the acknowledge check, so the value is kept even if the
                // panel then becomes disabled.
                numericUpDown_retryCount.Value = int.Parse(ModuleParameter["Retry count"]);
                //"ON"or"OFF"
                if (ModuleParameter["Acknowledge"].Equals("ON"))
                {
                    // Both buttons are set explicitly, and the retry panel follows acknowledge as
                    // in SetData.
                    radioButton_ackOn.Checked = true;
                    radioButton_ackOff.Checked = false;
                    panel_retryCount.Enabled = true;
                }
                else
                {
                    radioButton_ackOn.Checked = false;
                    radioButton_ackOff.Checked = true;
                    panel_retryCount.Enabled = false;
                }
                //"Payload"or"Frame"
                if (ModuleParameter["Transfer Mode"].Equals("Payload"))
                {
                    radioButton_transPayload.Checked = true;
                    radioButton_transFrame.Checked = false;
                }
                else
                {
                    radioButton_transPayload.Checked = false;
                    radioButton_transFrame.Checked = true;
                }
                //"ON"or"OFF"
                if (ModuleParameter["Receive Node ID information"].Equals("ON"))
                {
                    radioButton_rcvNodeIndOn.Checked = true;
                    radioButton_rcvNodeIndOff.Checked = false;
                }
                else
                {
                    radioButton_rcvNodeIndOn.Checked = false;
                    radioButton_rcvNodeIndOff.Checked = true;
                }
                //"ON"or"OFF"
                if (ModuleParameter["RSSI information"].Equals("ON"))
                {
                    radioButton_RssiInfOn.Checked = true;
                    radioButton_RssiInfOff.Checked = false;
                }
                else
                {
                    radioButton_RssiInfOn.Checked = false;
                    radioButton_RssiInfOff.Checked = true;
                }
                //"Operation"or"Configuration"
                if (ModuleParameter["Config/Operation"].Equals("Configuration"))
                {
                    radioButton_confOpeConf.Checked = true;
                    radioButton_confOperationTerminal.Checked = false;
                }
                else
                {
                    radioButton_confOpeConf.Checked = false;
                    radioButton_confOperationTerminal.Checked = true;
                }
                // IndexOf returns -1 for a baud rate not in the list, which clears the selection
                // instead of throwing.
                comboBox_baudRate.SelectedIndex = comboBox_baudRate.Items.IndexOf(ModuleParameter["UART baudrate"]);
                // Setting the index raises comboBox_sleepMode_SelectedValueChanged, which adjusts
                // the sleep panels before the node check below overrides them.
                comboBox_sleepMode.SelectedIndex = comboBox_sleepMode.Items.IndexOf(ModuleParameter["Sleep Mode"]);
                numericUpDown_sleepTime.Value = int.Parse(ModuleParameter["Sleep Time"]);
                // As in SetData, the node check comes last so a Coordinator never shows sleep
                // settings.
                if (comboBox_node.SelectedItem.Equals("Coordinator(親機)"))
                {
                    //スリープ関連無効
                    panel_sleepMode.Enabled = false;
                    panel_sleepTime.Enabled = false;
                    this.panel_sleepCurrentConsumptionHeader.Enabled = false;
                    this.panel_sleepCurrent.Enabled = false;
                    this.label_rfStatusAtSleep.Text = "( - )";
                    this.label_sleepCurrentValue.Text = "-";
                }
                else
                {
                    //子機
                    panel_sleepMode.Enabled = true;

                    // For an EndDevice the panels follow the sleep mode, repeating the logic of
                    // comboBox_sleepMode_SelectedValueChanged.
                    if (comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                    {
                        this.panel_sleepCurrentConsumptionHeader.Enabled = false;
                        this.panel_sleepCurrent.Enabled = false;
                        this.label_rfStatusAtSleep.Text = "( - )";
                        this.label_sleepCurrentValue.Text = "-";
                    }
                    else
                    {
                        this.panel_sleepCurrentConsumptionHeader.Enabled = true;
                        this.panel_sleepCurrent.Enabled = true;
                        this.label_rfStatusAtSleep.Text = "(Sleep)";
                        this.label_sleepCurrentValue.Text = "1.7μA";
                    }

                    if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                    {
                        panel_sleepTime.Enabled = true;
                    }
                    else
                    {
                        panel_sleepTime.Enabled = false;
                    }
                }
                // The power is printed with a unit; for example "13dBm" becomes 13 before parsing.
                numericUpDown_outputPow.Value = int.Parse(ModuleParameter["Output Power"].Replace("dBm", ""));
                // Any value other than "ASCII" is shown as BINARY.
                if (ModuleParameter["Format"].Equals("ASCII"))
                {
                    radioButton_formatAscii.Checked = true;
                    radioButton_formatBinary.Checked = false;
                }
                else
                {
                    radioButton_formatAscii.Checked = false;
                    radioButton_formatBinary.Checked = true;
                }
                // Send time must parse as an integer within 0 to 86400.
                numericUpDown_sendTime.Value = int.Parse(ModuleParameter["Send Time"]);
                textBox_sendData.Text = ModuleParameter["Send Data"];
                aesKeyTextBox.Text = ModuleParameter["AES Key"];

                //受信バッファをクリア
                port.DiscardInBuffer();

                //versionコマンドを送信
                port.WriteLine("version");

                //モジュールバージョンを取得
                string version = port.ReadTo("LORA > ");
                string[] versionLines = version.Split(separator, StringSplitOptions.None);

                //バージョン情報表示
                label_versionTitle.Text = "バージョン";
                // Line index 1 of the reply is shown. A reply with fewer than two lines throws and
                // the read is reported as failed.
                label_version.Text = versionLines[1];

            }
            catch (Exception ex)
            {
                //モジュール情報表示
                label_versionTitle.Text = "モジュール";
                // Fields set before the failure keep their new values; only the label and dialog
                // report the failure.
                label_version.Text = "読み出し失敗";

                Log.Write(Log.LogLevel.ERROR, ex.Message);
                string msg = "パラメーターの読み出しに失敗しました。";

                Log.Write(Log.LogLevel.ERROR, msg);
                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = System.Drawing.SystemIcons.Error;
                    msgForm.Title = "モジュール読み出しエラー";
                    msgForm.MessageText = msg;
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                // Returning false tells button_moduleRead_Click not to enable saving.
                return false;
            }

            return true;
        }

        #endregion ModuleReadSet

        /// <summary>
        /// "初期値"ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_load_Click(object sender, EventArgs e)
        {
            // Resets every control to the built-in defaults after confirmation.
            try
            {
                Log.Write(Log.LogLevel.INFO, $"「初期値」ボタンクリック");


                DialogResult dialogResult = DialogResult.Cancel;
                using (CustomOperationMessageTwoButtonsForm msgForm = new CustomOperationMessageTwoButtonsForm())
                {
                    Log.Write(Log.LogLevel.INFO, $"初期値設定確認ダイアログ表示");

                    msgForm.MessageIcon = System.Drawing.SystemIcons.Question;
                    msgForm.Title = "初期値設定";
                    msgForm.MessageText = "初期値を設定しますか？";
                    msgForm.ButtonFirstText = "OK";
                    msgForm.ButtonSecondText = "キャンセル";
                    dialogResult = msgForm.ShowDialog(this);
                }

                // Only Cancel aborts; any other dialog result applies the defaults.
                if (dialogResult == DialogResult.Cancel)
                {
                    Log.Write(Log.LogLevel.INFO, $"初期値設定確認ダイアログ:キャンセル");
                    return;
                }

                //初期値セット
                InitialLoRaModuleParameter();

                //保存ボタン黄色
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
            }
        }

        #region Module Parameter コンボボックス操作

        /// <summary>
        /// ノードコンボボックス操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_node_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted is raised only by user choices, so SetData and
            // loadModuleParameter repeat this panel logic themselves.
            try
            {
                string node = comboBox_node.SelectedItem.ToString();
                Log.Write(Log.LogLevel.INFO, $"Node:{node}選択");

                // A Coordinator has no sleep settings: all sleep panels are disabled and the sleep
                // current shows "-".
                if (node.Equals("Coordinator(親機)"))
                {
                    panel_sleepMode.Enabled = false;
                    panel_sleepTime.Enabled = false;
                    this.panel_sleepCurrentConsumptionHeader.Enabled = false;
                    this.panel_sleepCurrent.Enabled = false;
                    this.label_rfStatusAtSleep.Text = "( - )";
                    this.label_sleepCurrentValue.Text = "-";

                }
                else if (node.Equals("EndDevice(子機)"))
                {
                    // An EndDevice can choose a sleep mode; the rest follows the current sleep
                    // mode.
                    panel_sleepMode.Enabled = true;

                    // This requires a sleep mode to be selected; a null SelectedItem throws and is
                    // logged by the catch.
                    if (comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                    {
                        this.panel_sleepCurrentConsumptionHeader.Enabled = false;
                        this.panel_sleepCurrent.Enabled = false;
                        this.label_rfStatusAtSleep.Text = "( - )";
                        this.label_sleepCurrentValue.Text = "-";
                    }
                    else
                    {
                        this.panel_sleepCurrentConsumptionHeader.Enabled = true;
                        this.panel_sleepCurrent.Enabled = true;
                        this.label_rfStatusAtSleep.Text = "(Sleep)";
                        this.label_sleepCurrentValue.Text = "1.7μA";
                    }

                    // Sleep time is editable only for timer wakeup.
                    if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                    {
                        panel_sleepTime.Enabled = true;
                    }
                    else
                    {
                        panel_sleepTime.Enabled = false;
                    }

                }

                // Any node choice marks the form as unsaved, even re-selecting the same item.
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 帯域幅の選択肢コンボボックス操作
        /// </summary>
        /// <remarks>
        /// 帯域幅：62.5kHz,125kHzは、無線チャンネル1～15に対応
        /// 帯域幅：250kHzは、無線チャンネル1～7に対応（8以降は設定されるべきでない）
        /// 帯域幅：500kHzは、無線チャンネル1～5に対応（6以降は設定されるべきでない）
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_bw_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Called both by the user and directly by SetData. The channel range is first widened
            // to 1 to 15, then narrowed for 250kHz and 500kHz, clamping the current channel if
            // needed.
            try
            {
                // The channel is captured before the limits change, so the checks below see the
                // value the user had.
                Decimal channel = this.numericUpDown_ch.Value;
                this.numericUpDown_ch.Minimum = 1;
                // The range is widened first, so switching back to a narrow bandwidth makes
                // channels 8 to 15 selectable again.
                this.numericUpDown_ch.Maximum = 15;

                // A direct cast; the items are all strings.
                string bandWidth = (string)this.comboBox_bw.SelectedItem;
                Log.Write(Log.LogLevel.INFO, $"Band Width:{bandWidth}選択");

                // Narrow bandwidths keep the full 1 to 15 range and only refresh the label.
                if (bandWidth.Equals("62.5kHz") || bandWidth.Equals("125kHz"))
                {
                    //無線チャンネル変更ラベル表示
                    changeLabelChFrequency(channel);
                }
                else if (bandWidth.Equals("250kHz"))
                {
                    // Example: channel 12 with 250kHz shows the warning, sets 7, and the label
                    // becomes 920.7 + 0.4 × 6 = 923.1MHz.
                    if (7 < channel)
                    {
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            Log.Write(Log.LogLevel.INFO, $"無線チャンネル制限ダイアログ表示　channel={channel}");

                            msgForm.MessageIcon = System.Drawing.SystemIcons.Exclamation;
                            msgForm.Title = "無線チャンネル制限";
                            msgForm.MessageText = "帯域幅250kHzのときは無線チャンネルを1～7の範囲で\r\n設定してください。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        // Value is lowered before Maximum, so the new limit never sits below the
                        // current value.
                        this.numericUpDown_ch.Value = 7;
                    }
                    this.numericUpDown_ch.Minimum = 1;
                    // The up/down arrows now stop at 7.
                    this.numericUpDown_ch.Maximum = 7;
                    //無線チャンネル変更ラベル表示
                    changeLabelChFrequency(this.numericUpDown_ch.Value);
                }
                else if (bandWidth.Equals("500kHz"))
                {
                    // Example: channel 9 with 500kHz is clamped to 5, giving 920.8 + 0.6 × 4 =
                    // 923.2MHz.
                    if (5 < channel)
                    {
                        using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                        {
                            Log.Write(Log.LogLevel.INFO, $"無線チャンネル制限ダイアログ表示　channel={channel}");

                            msgForm.MessageIcon = System.Drawing.SystemIcons.Exclamation;
                            msgForm.Title = "無線チャンネル制限";
                            msgForm.MessageText = "帯域幅500kHzのときは無線チャンネルを1～5の範囲で\r\n設定してください。";
                            msgForm.ButtonText = "OK";
                            msgForm.ShowDialog(this);
                        }
                        // As above, Value is lowered before Maximum.
                        this.numericUpDown_ch.Value = 5;
                    }
                    this.numericUpDown_ch.Minimum = 1;
                    // The up/down arrows now stop at 5.
                    this.numericUpDown_ch.Maximum = 5;
                    //無線チャンネル変更ラベル表示
                    changeLabelChFrequency(this.numericUpDown_ch.Value);
                }
                else
                {
                    //なるはずが無いエラー
                    String msgText = string.Format("未定義エラーです。 bandWidth:{0}", bandWidth);
                    Log.Write(Log.LogLevel.ERROR, msgText);
                    new Exception(msgText);
                }

                //帯域幅と拡散率からデータレートに表示に変更
                SelectDatarate();
                // Saving is enabled even when the bandwidth did not actually change.
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 帯域幅と拡散率からデータレートを表示
        /// </summary>
        private void SelectDatarate()
        {
            // Rows are bandwidths 62.5, 125, 250, 500kHz and columns are SF 7 to 12, matching the
            // item order of both combos. Example: 500kHz and SF 12 gives row 3, column 5, which is
            // 1172. A -1 index throws IndexOutOfRangeException, which callers catch.
            uint dataRate = DataRate[comboBox_bw.SelectedIndex, comboBox_sf.SelectedIndex];

            // Simple style lets Text hold a value that is not one of the designer's items.
            // Disabling the combo makes it a read-only display.
            comboBox_dataRate.DropDownStyle = ComboBoxStyle.Simple;
            comboBox_dataRate.Text = dataRate.ToString() + "bps";
            comboBox_dataRate.Enabled = false;
        }

        /// <summary>
        /// 拡散コンボボックス操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_sf_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The log call sits outside the try, so it runs even if the data-rate update fails.
            Log.Write(Log.LogLevel.INFO, $"Spreading Factor選択:{comboBox_sf.SelectedItem}");

            try
            {
                //データレートを表示+変更
                SelectDatarate();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(ex);
            }
        }

        private void panel_sleepModeHeader_Paint(object sender, PaintEventArgs e)
        {

        }

        private void label_sleepMode_Click(object sender, EventArgs e)
        {

        }
        #endregion Module Parameter コンボボックス操作

        #region パラメータ初期値セット

        /// <summary>
        /// LoRaモジュールの初期値データセット
        /// </summary>
        private void InitialLoRaModuleParameter()
        {
            // Resets every control to the built-in defaults; any exception is logged.
            try
            {

                Log.Write(Log.LogLevel.INFO, $"初期値パラメータ設定");

                //パラメータ設定
                comboBox_node.SelectedIndex = 1;//EndDevice
                comboBox_bw.SelectedIndex = 1;//125khz
                // Index 0 is SF 7, so with 125kHz the data rate shows 5469bps.
                comboBox_sf.SelectedIndex = 0;
                //データレートを表示+変更
                SelectDatarate();
                // Channel 1 is valid under any bandwidth limit.
                numericUpDown_ch.Value = 1;
                // PAN ID 0001 is the low end of the "(0001 ～ FFFE)" range shown beside the box.
                idTextBox_panId.Text = "0001";
                idTextBox_ownId.Text = "0001";
                idTextBox_dstId.Text = "0000";
                radioButton_ackOn.Checked = true;
                radioButton_ackOff.Checked = false;
                // Three retries with acknowledge on; the retry panel becomes enabled through
                // radioButton_ackOn_CheckedChanged.
                numericUpDown_retryCount.Value = 3;
                //"Payload"or"Frame"
                radioButton_transPayload.Checked = true;
                radioButton_transFrame.Checked = false;
                //"ON"or"OFF"
                radioButton_rcvNodeIndOff.Checked = true;
                radioButton_rcvNodeIndOn.Checked = false;
                //"ON"or"OFF"
                radioButton_RssiInfOff.Checked = true;
                radioButton_RssiInfOn.Checked = false;
                //"Configuration"
                radioButton_confOpeConf.Checked = true;
                radioButton_confOperationTerminal.Checked = false;
                radioButton_confOperationProcessor.Checked = false;
                // Selected by string; this must match the item text exactly.
                comboBox_baudRate.SelectedItem = "115200";
                // 13 is the maximum allowed by numericUpDown_outputPow.
                numericUpDown_outputPow.Value = 13;
                //"ASCII"or"BINARY"
                radioButton_formatAscii.Checked = true;
                radioButton_formatBinary.Checked = false;
                // 0 is the minimum of numericUpDown_sendTime.
                numericUpDown_sendTime.Value = 0;
                textBox_sendData.Text = "";

                //スリープ関連設定
                panel_sleepMode.Enabled = true;
                // Index 0 is "No Sleep"; if this changes the index, the sleep-mode handler greys
                // out the sleep-current row.
                comboBox_sleepMode.SelectedIndex = 0;
                // 50 units; with the "(x100ミリ秒)" unit shown beside the field, that is 5 seconds.
                numericUpDown_sleepTime.Value = 50;
                // Set explicitly, because the sleep-mode handler does not run when the index was
                // already 0.
                panel_sleepTime.Enabled = false;

                aesKeyTextBox.Text = "00000000000000000000000000000000";
            }
            catch (Exception ex)
            {
                // Fields set before a failure keep their new values.
                Log.FatalErrorMessage(ex);
            }
        }
        #endregion パラメータ初期値セット

        /// <summary>
        /// "モジュールから読み出し"ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_moduleRead_Click(object sender, EventArgs e)
        {
            // The module is first checked and switched into configuration mode, then "show" is
            // sent and the reply is parsed. The wait cursor is reset on every exit path.
            Log.Write(Log.LogLevel.INFO, $"「モジュールから読み出し」ボタンクリック");

            //待機カーソル
            this.Cursor = Cursors.WaitCursor;

            //モジュール準備
            if (!ModuleReadPreperation(port))
            {
                //モジュール情報表示
                label_versionTitle.Text = "モジュール";
                // The label shows the failure before the explanatory dialog.
                label_version.Text = "読み出し失敗";

                //標準カーソル
                this.Cursor = Cursors.Default;

                //読み出しエラー
                Log.Write(Log.LogLevel.INFO, $"モジュール読み出し前のモジュール状態エラー");

                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = System.Drawing.SystemIcons.Exclamation;
                    msgForm.Title = "モジュール読み出しエラー";
                    // Lists the module states from which reading works, matching the two modes
                    // accepted by ModuleReadPreperation.
                    string msg = "モジュールからのデータを読み出す場合、"
                        + "\r\n"
                        + "モジュールを以下のいずれかの状態にしてください。"
                        + "\r\n"
                        + "・電源投入状態(ターミナルモード、プロセッサモード選択前)"
                        + "\r\n"
                        + "・ターミナルモードのコンフィギュレーションモード"
                        + "\r\n"
                        + "※プロセッサモード、オペレーションモードでの読み出しはできません。";
                    msgForm.MessageText = msg;
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
                // Nothing is read; the controls keep their values.
                return;
            }

            try
            {
                Log.Write(Log.LogLevel.INFO, $"モジュールから読み出し");

                //モジュール情報表示
                label_versionTitle.Text = "モジュール";
                // The label shows progress while the serial exchange runs.
                label_version.Text = "読み出し中..";

                //ポートのチェック
                if (!port.IsOpen)
                {
                    // ModuleReadPreperation normally opens the port already; this covers the case
                    // where it was closed in between.
                    port.Open();
                }

                //Enterを送信して、Timeoutの発生を防ぐ
                port.WriteLine("");
                // Each ReadTo waits for the "LORA > " prompt; any exception from the exchange
                // lands in the catch below.
                port.ReadTo("LORA > ");

                //受信バッファをクリア
                port.DiscardInBuffer();

                //showコマンドを送信
                port.WriteLine("show");

                //パラメータ取得
                string result = port.ReadTo("LORA > ");

                //パラメータ反映
                if (loadModuleParameter(result))
                {
                    //標準カーソル
                    this.Cursor = Cursors.Default;

                    // Saving is enabled only after a successful parse. On failure,
                    // loadModuleParameter has already shown its own dialog and the save state
                    // stays as it was.
                    button_saveToFileEnable();
                    Log.Write(Log.LogLevel.INFO, $"モジュールから読み出し成功");
                }
            }
            catch (Exception)
            {
                //モジュール情報表示
                label_versionTitle.Text = "モジュール";
                // Covers failures in the serial exchange itself, before or after parsing.
                label_version.Text = "読み出し失敗";

                using (CustomOperationMessageForm msgForm = new CustomOperationMessageForm())
                {
                    msgForm.MessageIcon = System.Drawing.SystemIcons.Error;
                    msgForm.Title = "モジュール読出し失敗";
                    msgForm.MessageText = "モジュールからの読み出しに失敗しました。";
                    msgForm.ButtonText = "OK";
                    msgForm.ShowDialog(this);
                }
            }
            finally
            {
                //標準カーソル
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The ON and OFF buttons share a panel, so checking either one changes
        /// radioButton_ackOn.Checked. This single handler therefore covers both directions.
        /// </summary>
        private void radioButton_ackOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioButton_ackOn.Checked)
                {
                    // Retry count is editable only with acknowledge on.
                    this.panel_retryCount.Enabled = true;
                }
                else
                {
                    this.panel_retryCount.Enabled = false;
                }

                // Any acknowledge change marks the form as unsaved.
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        private void button_generateAesKey_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes 32, the same length as aesKeyTextBox's MaxLength and its default text.
                aesKeyTextBox.Text = ES920LRx_SettingTool.Util.AesRandomKey.generateKey(32);
                // A new key counts as an unsaved change.
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// ES920LRパラメータ設定画面終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ES920LRFirmSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The save button's Enabled state is the only unsaved-changes test. Closing is blocked
            // only when the user answers "いいえ" to discarding.
            Log.Write(Log.LogLevel.INFO, $"ES902LRパラメータ設定画面終了");

            try
            {
                //保存ボタン(他ファイル保存ボタン)が有効な場合
                if (this.button_saveToFile.Enabled)
                {
                    // Starts as No, so a failed ShowDialog also keeps the form open.
                    DialogResult dialogResult = DialogResult.No;
                    using (CustomOperationMessageTwoButtonsForm msgForm = new CustomOperationMessageTwoButtonsForm())
                    {
                        Log.Write(Log.LogLevel.INFO, $"ES902LRパラメータ設定画面終了時、保存確認ダイアログ表示");

                        msgForm.MessageIcon = System.Drawing.SystemIcons.Question;
                        msgForm.Title = "保存確認";
                        msgForm.MessageText = "編集した内容は保存されていません。\r\n編集した内容を破棄して画面を閉じますか？";
                        msgForm.ButtonFirstText = "はい";
                        msgForm.ButtonSecondText = "いいえ";
                        dialogResult = msgForm.ShowDialog(this);
                    }
                    // "はい" means discard and close; "いいえ" returns No and cancels the close.
                    if (dialogResult == DialogResult.No)
                    {
                        Log.Write(Log.LogLevel.INFO, $"ES902LRパラメータ設定画面終了キャンセル");

                        // Setting Cancel keeps the form open with its current values.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        #region パラメータ変更で、"保存"ボタンを使用可能にする処理

        /// <summary>
        /// These handlers fire for programmatic changes as well as user edits, so loading data also
        /// marks the form as unsaved until the caller calls button_saveToFileDisable.
        /// </summary>
        private void numericUpDown_retryCount_ValueChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void numericUpDown_outputPow_ValueChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void radioButton_transPayload_CheckedChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void radioButton_formatAscii_CheckedChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void radioButton_rcvNodeIndOn_CheckedChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void radioButton_RssiInfOn_CheckedChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void radioButton_confOpeConf_CheckedChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        /// <summary>
        /// Only this combo logs the chosen value; SelectionChangeCommitted fires only for user
        /// choices.
        /// </summary>
        private void comboBox_baudRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Log.Write(Log.LogLevel.INFO, $"bard rate:{this.comboBox_baudRate.SelectedItem.ToString()}bps選択");

            button_saveToFileEnable();
        }

        private void numericUpDown_sleepTime_ValueChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void numericUpDown_sendTime_ValueChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void textBox_sendData_TextChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        private void aesKeyTextBox_TextChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }

        /// <summary>
        /// Marks unsaved changes: the button is enabled, bold, yellow with blue text.
        /// UseVisualStyleBackColor is turned off so the yellow BackColor is actually drawn.
        /// </summary>
        private void button_saveToFileEnable()
        {
            this.button_saveToFile.UseVisualStyleBackColor = false;
            this.button_saveToFile.Enabled = true;
            // A new Font object is created on each call, even when the button is already enabled.
            this.button_saveToFile.Font = new System.Drawing.Font("Meiryo UI", 9.0f, System.Drawing.FontStyle.Bold);
            this.button_saveToFile.BackColor = System.Drawing.Color.Yellow;
            this.button_saveToFile.ForeColor = System.Drawing.Color.Blue;

        }

        /// <summary>
        /// Restores the designer's look and disables saving. FormClosing then treats the form as
        /// saved.
        /// </summary>
        private void button_saveToFileDisable()
        {
            // The check skips the restyle when the button is already disabled.
            if (this.button_saveToFile.Enabled)
            {
                this.button_saveToFile.UseVisualStyleBackColor = false;
                this.button_saveToFile.Enabled = false;
                this.button_saveToFile.Font = new System.Drawing.Font("Meiryo UI", 9.0f, System.Drawing.FontStyle.Regular);
                this.button_saveToFile.BackColor = System.Drawing.SystemColors.Control;
                this.button_saveToFile.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }

        #endregion パラメータ変更で、"保存"ボタンを使用可能にする処理

        /// <summary>
        /// モジュールパラメータ読み出し可能状態チェック、コマンド送受信可能状態に移行
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        private bool ModuleReadPreperation(SerialPort_ES920LR port)
        {
            // Opens the port if needed and asks the module its mode. "Initial Mode" is switched
            // into configuration and accepted; "Terminal Mode" is accepted as is. Any other reply
            // or exception returns false.
            try
            {
                //ポートのチェック
                if (!port.IsOpen)
                {
                    port.Open();
                }

                //コンフィグモードチェック
                string mode = port.Check();
                Log.Write(Log.LogLevel.INFO, $"モジュール読み出し前チェック：{mode}");

                switch (mode)
                {
                    case "Initial Mode":
                        // Returns true right after the switch; success of the switch shows up
                        // later when the "show" exchange runs.
                        port.EnterConfigurationMode();
                        return true;
                    case "Terminal Mode":
                        return true;
                }
            }
            catch (Exception ex)
            {
                //エラーメッセージ
                Log.FatalErrorMessage(this, ex);
            }

            // Reached for unknown modes and after exceptions.
            return false;
        }

        /// <summary>
        /// Unlike the other combos, this uses SelectedValueChanged, so it also runs when code sets
        /// SelectedIndex in SetData, loadModuleParameter and the defaults. It does not look at the
        /// node; callers apply the Coordinator override after setting the index.
        /// </summary>
        private void comboBox_sleepMode_SelectedValueChanged(object sender, EventArgs e)
        {
            Log.Write(Log.LogLevel.INFO, $"Sleep Mode 選択{comboBox_sleepMode.SelectedItem}");

            // With no selection, SelectedItem is null and Equals throws. There is no catch here,
            // so the exception reaches whichever code changed the selection.
            if (comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
            {
                panel_sleepTime.Enabled = false;
                this.panel_sleepCurrentConsumptionHeader.Enabled = false;
                this.panel_sleepCurrent.Enabled = false;
                this.label_rfStatusAtSleep.Text = "( - )";
                this.label_sleepCurrentValue.Text = "-";
            }
            else
            {
                this.panel_sleepCurrentConsumptionHeader.Enabled = true;
                this.panel_sleepCurrent.Enabled = true;
                this.label_rfStatusAtSleep.Text = "(Sleep)";
                this.label_sleepCurrentValue.Text = "1.7μA";
            }

            // Sleep time is editable only for timer wakeup; both other modes disable it.
            if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
            {
                panel_sleepTime.Enabled = true;
            }
            else
            {
                panel_sleepTime.Enabled = false;
            }
            // Programmatic index changes also mark the form as unsaved.
            button_saveToFileEnable();
        }

        private void idTextBox_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// On leaving an ID box, saving is enabled only when the box reports Diff.
        /// </summary>
        private void idTextBox_Leave(object sender, EventArgs e)
        {
            if (((IdTextBox)sender).Diff)
            {
                button_saveToFileEnable();
            }
        }

        /// <summary>
        /// KeyPress is raised before the typed character reaches the text. Diff is therefore read
        /// before this keystroke is applied.
        /// </summary>
        private void idTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((IdTextBox)sender).Diff)
            {
                button_saveToFileEnable();
            }
        }

        private void radioButton_RssiInfOff_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
