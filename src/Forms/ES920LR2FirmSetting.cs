/*
 * Edits the parameter set of an ES920LR2 module, and the result is later saved to a file. The form
 * is opened with an ES920LR2IdContinusWriterForm as its Owner. On load it asks the owner whether a
 * parameter file is being edited. If so, it fills the controls from the parameters the owner
 * already read; otherwise, or when that read gave null, it falls back to initial values. It also
 * takes the owner's serial port, and the module-read button is enabled only when that port is set.
 * The enabled state of the save button marks unsaved edits: field handlers switch it on, and
 * closing asks for confirmation while it is on. The displayed data rate is looked up from the
 * selected indices of comboBox_bw and comboBox_sf.
 */
using ES920LRx_SettingTool.Forms.UserControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ES920LRx_SettingTool.Data.Database;
using System.IO;
using ES920LRx_SettingTool.Util;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR2FirmSetting : Form
    {
        //  LoRa
        private Dictionary<string, string> ModuleParameter = new Dictionary<string, string>();
        /// <summary>
        /// Rows are indexed by comboBox_bw.SelectedIndex (0 to 3) and columns by
        /// comboBox_sf.SelectedIndex (0 to 7); values are in bps. For example, row 1 and column 2
        /// give 5469, shown as "5469bps". Within a column each row roughly doubles the one above,
        /// as in 7813, 15625, 31250, 62500. An index outside these bounds throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly uint[,] DataRate = {
                                                { 7813, 4688, 2734, 1563, 879, 488, 269, 146 },
                                                { 15625, 9375, 5469, 3125, 1758, 977, 537, 293 },
                                                { 31250, 18750, 10938, 6250, 3516, 1953, 1074, 586 },
                                                { 62500, 37500, 21875, 12500, 7031, 3906, 2148, 1172 },
                                            };
        public int retryCount;

        /// <summary>
        /// Captured in the Load handler from the form's width at that time, after the constructor
        /// has set it to INITIAL_WIDTH.
        /// </summary>
        private int defaultFormWidth;
        /// <summary>
        /// Created once in the constructor, so it exists for the form's whole lifetime.
        /// </summary>
        private OperationMessageForm msgForm;
        /// <summary>
        /// Copied from the owner on load; null means no COM port is set, and module reading stays
        /// disabled.
        /// </summary>
        private SerialPort_ES920LR2 port;
        public string ExportFileName;
        private bool saveGuardFlag;
        /// <summary>
        /// Parameters the owner read from the file being edited; null means that read failed and
        /// initial values are used instead.
        /// </summary>
        private Es920lr2Param FileModuleParameters;
        /// <summary>
        /// Copied from the owner in edit mode; only its file name, not the directory, is shown in
        /// label_version.
        /// </summary>
        public string ModuleParameterFilePath;
        private List<string> noRoutingNodeList = new List<string> { "Coordinator(親機)", "EndDevice(子機)" };
        /// <summary>
        /// Same as noRoutingNodeList plus a third Router entry, so the two lists agree on the order
        /// of the first two items.
        /// </summary>
        private List<string> routingNodeList = new List<string> { "Coordinator(親機)", "EndDevice(子機)", "Router(中継機)" };
        private const string CmdPromptLoRa = "LORA > ";
        /// <summary>
        /// Both prompts end in "&gt; " and differ only in their prefix.
        /// </summary>
        private const string CmdPromptFsk = "FSK > ";
        private string CmdPrompt;
        #region Initializing
        // コンポーネント初期化
        private const int INITIAL_WIDTH = 560;
        private const int EXTENDED_WIDTH = 1180;
        private Protocol protocolType;

        private IContainer components;
        private NumericUpDown numericUpDown_ch;
        private ComboBox comboBox_node;
        private ComboBox comboBox_bw;
        private Label label_dstid;
        private Label label_ownid;
        private Label label_ch;
        private Label label_bw;
        private Label label_node;
        private Button button_fileOpen;
        private Button button_saveToFile;
        private Label label_ownIdRange;
        private Label label2;
        private Label label_versionTitle;
        private Label label_version;
        private Panel panel_node;
        private Panel panel_bw;
        private Panel panel_ch;
        private Panel panel_ownid;
        private Panel panel_dstid;
        private Panel panel12;
        private Label label_uartBaurate;
        private Panel panel19;
        private Label label_aesKey;
        private Panel panel1;
        private Panel panel2;
        private ComboBox comboBox_protocol;
        private Label label_protocol;
        private ComboBox comboBox_baudRate;
        private GroupBox groupBox_detailParam;
        private GroupBox groupBox_Routing;
        private Panel panel_3rdRouteId;
        private Label label_3rdRouteId;
        private Label label_3rdRouteIdRange;
        private Panel panel_hopCount;
        private Label label_hopCount;
        private NumericUpDown numericUpDown_hopCount;
        private Panel panel_2ndRouteId;
        private Label label_2ndRouteId;
        private Label label_2ndRouteIdRange;
        private Panel panel_endRouteId;
        private Label label_endId;
        private Label label_endIdRange;
        private Panel panel_1stRouteId;
        private Label label_1stRouteId;
        private Label label_1stRouteIdRange;
        private Panel panel11;
        private RadioButton radioButton_confOperationTerminal;
        private RadioButton radioButton_confOpeConf;
        private Label label_confOpe;
        private Panel panel18;
        private TextBox textBox_sendData;
        private Label label_sendData;
        private Panel panel17;
        private NumericUpDown numericUpDown_sendTime;
        private Label label1_sendTime;
        private Panel panel16;
        private RadioButton radioButton_formatBinary;
        private RadioButton radioButton_formatAscii;
        private Label label_formatType;
        private Panel panel15;
        private Label label_outputPowerUnit;
        private NumericUpDown numericUpDown_outputPow;
        private Label label_outputPow;
        private Panel panel8;
        private RadioButton radioButton_transFrame;
        private Label label_transferMode;
        private RadioButton radioButton_transPayload;
        private Panel panel_retryCount;
        private Label label_retryCount;
        private NumericUpDown numericUpDown_retryCount;
        private Panel panel6;
        private RadioButton radioButton_ackOff;
        private RadioButton radioButton_ackOn;
        private Label label_ack;
        private Panel panel_panid;
        private Label label_panId;
        private Button button_load;
        private Label label_sendTimeUnit;
        private Label label_panIdRange;
        private Label label_chRange;
        private CheckBox checkBox_detailParam;
        private GroupBox groupBox_networkAddress;
        private GroupBox groupBox_lowPower;
        private GroupBox groupBox1;
        private GroupBox groupBox_autoSendSetting;
        private GroupBox groupBox_comSetting;
        private GroupBox groupBox_startMode;
        private GroupBox groupBox_uart;
        private GroupBox groupBox_rcvDataInfo;
        private Panel panel10;
        private RadioButton radioButton_rssiInfOff;
        private RadioButton radioButton_rssiInfOn;
        private Label label_RssiInfo;
        private Panel panel9;
        private Label label_receiveNodeInd;
        private RadioButton radioButton_rcvNodeIndOn;
        private RadioButton radioButton_rcvNodeIndOff;
        private GroupBox groupBox_current;
        private Panel panel4;
        private Label label_sendingCurrentValue;
        private Label label_sendingCurrent;
        private Panel panel3;
        private Label label_idleCurrentValue;
        private Label label_idleCurrentConsumptionHeader;
        private TableLayoutPanel tableLayoutPanel_receiveInfo;
        private Panel panel_rssiInfoHeader;
        private Panel panel_rcvNodeInfHeader;
        private TableLayoutPanel tableLayoutPanel_currentConsummption;
        private Panel panel_idleCurrentConsumptionHeader;
        private Panel panel_sendingCurrentCousumption;
        private TableLayoutPanel tableLayoutPanel_commSetting;
        private Panel panel_ackHeader;
        private Panel panel_retryCountHeader;
        private Panel panel_transModeHeader;
        private Panel panel_formatHeader;
        private Panel panel_outputPowerHeader;
        private TableLayoutPanel tableLayoutPanel_sendSetting;
        private Panel panel_sendTimeHeader;
        private Panel panel_sendDataHeader;
        private Panel panel_versionHeader;
        private Panel panel_protocolHeader;
        private Panel panel_nodeHeader;
        private Panel panel_bwHeader;
        private Panel panel_chHeader;
        private TableLayoutPanel tableLayoutPanel_networkAddr;
        private Panel panel_dstIdHeader;
        private Panel panel_ownidHeader;
        private Panel panel_panIdHeader;
        private TableLayoutPanel tableLayoutPanel_Routing;
        private Panel panel_endIdHeader;
        private Panel panel_2ndRouterIdHeader;
        private Panel panel_1stRouteIdHeader;
        private Panel panel_hopCounterHeader;
        private Panel panel_3rdRouterIdHeader;
        private Label label_dataRate;
        private Panel panel_dataRateHeader;
        private ComboBox comboBox_dataRate;
        private Panel panel_dataRate;
        private ComboBox comboBox_sf;
        private Panel panel_sf;
        private Label label_sf;
        private Panel panel_sfHeader;
        private TableLayoutPanel tableLayoutPanel_basicSetting;
        private TableLayoutPanel tableLayoutPanel8;
        private Panel panel_configopeHeader;
        private TableLayoutPanel tableLayoutPanel9;
        private Panel panel_aesKeyHeader;
        private TableLayoutPanel tableLayoutPanel10;
        private Panel panel_baudrateHeader;
        private Panel panel_sleepCurrentConsumptionHeader;
        private Label label_sleepCurrentHeader;
        private Panel panel_sleepCurrent;
        private Label label_sleepCurrentValue;
        private Label label_bps;
        private Button button_moduleRead;
        private TableLayoutPanel tableLayoutPanel_lowPowSetting;
        private Panel panel_sleepModeHeader;
        private Label label_sleepMode;
        private Panel panel_sleepTime;
        private Label label_sleepTimeUnit;
        private NumericUpDown numericUpDown_sleepTime;
        private Panel panel_rfLpMode;
        private RadioButton radioButton_rfLpModeColdStart;
        private RadioButton radioButton_rfLpModeActive;
        private RadioButton radioButton_rfLpModeSleepWarmStart;
        private Panel panel_mcuLpMode;
        private RadioButton radioButton_mcuLpModeStop;
        private RadioButton radioButton_mcuLpModeSleep;
        private RadioButton radioButton_mcuLpModeStopKeepUartClkOn;
        private Panel panel_rxBoost;
        private RadioButton radioButton_rxBoostOff;
        private RadioButton radioButton_rxBoostOn;
        private Panel panel_rfMode;
        private RadioButton radioButton_rfModeTxOnly;
        private RadioButton radioButton_rfModeTxRx;
        private Panel panel_sleepMode;
        private ComboBox comboBox_sleepMode;
        private Panel panel_sleepTimeHeader;
        private Label label_sleepTime;
        private Panel panel_rfModeHeader;
        private Label label_rfMode;
        private Panel panel_rBoostHeader;
        private Label label_rxBoostHeader;
        private Panel panel_rfLpmHeader;
        private Label label_rfLpMode;
        private Panel panel_mculpmodeHeader;
        private Label label_mcuLpMode;
        private Label label_rfStatusAtIdle;
        private Label label_rfStatusAtSending;
        private Label label_rfStatusAtSleep;
        private Button button_generateAesKey;
        private RadioButton radioButton_confOperationProcessor;
        /// <summary>
        /// IdTextBox exposes Diff, which the KeyPress and Leave handlers check before enabling the
        /// save button.
        /// </summary>
        private IdTextBox idTextBox_ownId;
        private IdTextBox idTextBox_dstId;
        private IdTextBox idTextBox_panId;
        private IdTextBox idTextBox_endId;
        private IdTextBox idTextBox_3rdRouteId;
        private IdTextBox idTextBox_2ndRouteId;
        private IdTextBox idTextBox_1stRouteId;
        /// <summary>
        /// Any TextChanged on this box enables the save button, with no Diff check like the ID
        /// boxes have.
        /// </summary>
        private AesKeyTextBox aesKeyTextBox;

        /// <summary>
        /// InitializeComponent must run first so the designer controls exist before
        /// checkBox_detailParam and the size are touched.
        /// </summary>
        public ES920LR2FirmSetting()
            {
            InitializeComponent();
            msgForm = new OperationMessageForm();
            Width = INITIAL_WIDTH;
            // A fixed single border stops the user from resizing the form, so the window keeps the
            // width the code sets.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
            // The ">>" label goes with the detail group starting hidden in the Load handler.
            checkBox_detailParam.Text = "詳細>>";
            }

        /// <summary>
        /// Everything depends on Owner being an ES920LR2IdContinusWriterForm. A null Owner, a
        /// failed cast or a null ParameterFileOpenKind throws inside the try, and the catch logs
        /// the error and closes the form.
        /// </summary>
        private void ES920LRFirmSetting_Load(object sender, EventArgs e)
            {
                try
                {
                    Util.Log.Write(Util.Log.LogLevel.INFO, "ES902LR2パラメータ設定画面起動");
                    defaultFormWidth = this.Width;
                    // The detail parameters start hidden, matching the "詳細>>" caption set in the
                    // constructor.
                    groupBox_detailParam.Visible = false;

                    numericUpDown_ch.Minimum = 1;
                    // Channels 1 to 38 need at most two digits. Controls[1] of each NumericUpDown
                    // is its inner text box, and capping MaxLength limits how many characters can
                    // be typed: 2 for channel, 1 for hop count, 2 for output power and retry
                    // count, 5 for send time and 6 for sleep time.
                    numericUpDown_ch.Maximum = 38;
                    ((TextBox)(numericUpDown_ch.Controls[1])).MaxLength = 2;
                    ((TextBox)(numericUpDown_hopCount.Controls[1])).MaxLength = 1;
                    ((TextBox)(numericUpDown_outputPow.Controls[1])).MaxLength = 2;
                    ((TextBox)(numericUpDown_retryCount.Controls[1])).MaxLength = 2;
                    ((TextBox)(numericUpDown_sendTime.Controls[1])).MaxLength = 5;
                    ((TextBox)(numericUpDown_sleepTime.Controls[1])).MaxLength = 6;

                    // True whenever initial values are used instead of file contents, because
                    // those values do not exist in any file yet.
                    var initializeMode = false;
                    // Only the exact string "Edit" selects edit mode; any other value is treated
                    // as creating a new file.
                    if (((ES920LR2IdContinusWriterForm)Owner).ParameterFileOpenKind.Equals("Edit"))
                    {
                        Util.Log.Write(Util.Log.LogLevel.INFO, "パラメータファイル編集からの起動");
                        ModuleParameterFilePath = ((ES920LR2IdContinusWriterForm)Owner).ModuleParameterFilePath;
                        FileModuleParameters = ((ES920LR2IdContinusWriterForm)Owner).ReadModuleParameters;
                        // A failed read is not fatal: it is logged as a warning and the form
                        // continues with initial values, as for a new file.
                        if (FileModuleParameters != null)
                        {
                            // Fills the controls from the file's parameters.
                            SetData(FileModuleParameters);
                            label_versionTitle.Text = "ファイル";
                            // GetFileName strips the directory, so "C:\dir\a.txt" would show as
                            // "a.txt".
                            label_version.Text = Path.GetFileName(ModuleParameterFilePath);
                        }
                        else
                        {
                            Util.Log.Write(Util.Log.LogLevel.WARN, "パラメータファイル読み出しエラー");
                            // The labels then show "モジュール" and "初期値" instead of a file name.
                            InitialLoRaModuleParameter();
                            label_versionTitle.Text = "モジュール";
                            label_version.Text = "初期値";
                            initializeMode = true;
                        }
                    }
                    else
                    {
                        Util.Log.Write(Util.Log.LogLevel.INFO, "パラメータファイル新規作成からの起動");
                        InitialLoRaModuleParameter();
                        label_versionTitle.Text = "モジュール";
                        label_version.Text = "初期値";
                        initializeMode = true;
                    }
                    // The port is shared with the owner, not opened here; its PortName is logged
                    // when present.
                    port = ((ES920LR2IdContinusWriterForm)Owner).ContinusTargetPort;
                    if (port == null)
                    {
                        Util.Log.Write(Util.Log.LogLevel.INFO, "COMポート未設定");
                        button_moduleRead.Enabled = false;
                    }
                    else
                    {
                        Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("COMポート設定済み COM:{0}", port.PortName));
                        button_moduleRead.Enabled = true;
                    }

                    // A new or default parameter set enables saving at once. Values just loaded
                    // from a file match that file, so saving starts disabled. This runs last, so
                    // control change events raised while filling the form cannot leave the button
                    // in the wrong state.
                    if (initializeMode) button_saveToFileEnable();
                    else button_saveToFileDisable();
                }
                catch (System.Exception ex)
                {
                    // Any failure during load is logged as fatal and the form closes instead of
                    // showing partly filled values.
                    Util.Log.FatalErrorMessage(ex);
                    Close();
                }
            }

        private void ES920LR2FirmSetting_Shown(object sender, EventArgs e)
            {
            }
        #endregion // Initializing

        #region Operation
        /// <summary>
        /// ファイル保存が確認でキャンセルされたらフォーム閉じない
        /// </summary>
        private void ES920LR2FirmSetting_FormClosing(object sender, FormClosingEventArgs e)
            {
            // An enabled save button means there are edits not yet written to a file, so only then
            // does closing need confirmation.
            try
                {
                    Util.Log.Write(Util.Log.LogLevel.INFO, "ES902LR2パラメータ設定画面終了");
                    if (button_saveToFile.Enabled)
                    {
                        // 保存ボタンが押されていない場合、確認ダイアログを表示
                        var res = DialogResult.No;
                        // The using block disposes the dialog after ShowDialog returns, before its
                        // result is examined.
                        using (var form = new CustomOperationMessageTwoButtonsForm())
                        {
                            Util.Log.Write(Util.Log.LogLevel.INFO, "ES902LR2パラメータ設定画面終了時、保存確認ダイアログ表示");
                            form.MessageIcon = SystemIcons.Question;
                            form.Title = "保存確認";
                            form.MessageText = "編集した内容は保存されていません。\r\n編集した内容を破棄して画面を閉じますか？";
                            form.ButtonFirstText = "はい";
                            form.ButtonSecondText = "いいえ";
                            // Passing this as owner keeps the dialog modal over this form.
                            res = form.ShowDialog(this);
                        }

                        // Only DialogResult.No cancels the close. Any other result, such as the
                        // first button "はい", lets the form close and drops the edits.
                        if (res == DialogResult.No)
                        {
                            // 「いいえ」が押されたとき
                            Util.Log.Write(Util.Log.LogLevel.INFO, "ES902LRパラメータ設定画面終了キャンセル");
                            e.Cancel = true;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                // An exception here is only logged. e.Cancel is left unchanged, so the form still
                // closes.
                Util.Log.FatalErrorMessage(ex);
                }
            }

        private void idTextBox_KeyDown(object sender, KeyEventArgs e)
            {
            }

        /// <summary>
        /// KeyPress is raised before the typed character reaches the text, so Diff reflects the
        /// text before this key. The Leave handler catches the final value. Neither handler ever
        /// disables the button again.
        /// </summary>
        private void idTextBox_KeyPress(object sender, KeyPressEventArgs e)
            {
            if (((IdTextBox)sender).Diff) button_saveToFileEnable();
            }

        private void idTextBox_Leave(object sender, EventArgs e)
            {
            // Catches edits that KeyPress misses, such as the last typed character or pasted text,
            // once focus moves away.
            if (((IdTextBox)sender).Diff) button_saveToFileEnable();
            }

        private void aesKeyTextBox_TextChanged(object sender, EventArgs e)
            {
            // Any change to the text enables saving, even a change back to the earlier value.
            button_saveToFileEnable();
            }
        /// <summary>
        /// Shows the rate for the current pair of comboBox_bw and comboBox_sf selections. If either
        /// combo has nothing selected (index -1), the display is left as it was.
        /// </summary>
        private void SelectDatarate()
            {
                if (comboBox_bw.SelectedIndex != -1 && comboBox_sf.SelectedIndex != -1)
                {
                uint datarate;
                datarate = DataRate[comboBox_bw.SelectedIndex, comboBox_sf.SelectedIndex];
                // The Simple style lets arbitrary text be shown instead of a list item. Disabling
                // the combo makes the computed rate read-only, so it cannot be edited separately
                // from its two inputs.
                comboBox_dataRate.DropDownStyle = ComboBoxStyle.Simple;
                // For example, comboBox_bw index 3 and comboBox_sf index 0 give 62500, displayed
                // as "62500bps".
                comboBox_dataRate.Text = datarate.ToString() + "bps";
                comboBox_dataRate.Enabled = false;
                }
            }
        #endregion // Operation
        }
    }
