/*
 * Provides the dialog for editing the parameter set that an ES920LR3IdContinusWriterForm owner
 * writes to modules; the owner supplies the open mode, the file path, the parsed parameters and
 * the serial port. On load the form fills its controls from the file's parameters through SetData,
 * or from defaults through InitialLoRaModuleParameter when creating new or when the file could not
 * be read. The enabled state of the save-to-file button serves as the unsaved-changes flag: edits
 * in ID and AES key boxes turn it on, and closing while it is on asks for confirmation. The
 * displayed data rate is looked up from the bandwidth and spreading-factor selections.
 */
using ES920LRx_SettingTool.Forms.UserControl;
using ES920LRx_SettingTool.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ES920LRx_SettingTool.Data.Database;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR3FirmSetting : Form
    {
        /// <summary>
        /// Node role choices: this list has two entries, and routingNodeList below adds a third,
        /// router entry after the same two.
        /// </summary>
        List<string> noRoutingNodeList = new List<string>(new string[] { "Coordinator(親機)", "EndDevice(子機)" });
        List<string> routingNodeList = new List<string>(new string[] { "Coordinator(親機)", "EndDevice(子機)", "Router(中継機)" });
        Dictionary<string, string> ModuleParameter = new Dictionary<string, string>();
        public int retryCount = 0;
        /// <summary>
        /// Set in Load to the form width at that moment, which is INITIAL_WIDTH as set by the
        /// constructor.
        /// </summary>
        private int defaultFormWidth;
        /// <summary>
        /// Created once in the constructor and kept for the life of the form.
        /// </summary>
        private OperationMessageForm msgForm;
        /// <summary>
        /// Taken from the owner's ContinusTargetPort in Load; a null port leaves the module-read
        /// button disabled.
        /// </summary>
        private SerialPort_ES920LR3 port;
        /// <summary>
        /// Lookup table read only by SelectDatarate: the row is the bandwidth combo's selected
        /// index (0 to 3) and the column is the spreading-factor combo's selected index (0 to 7).
        /// Each row holds double the values of the row above, for example column 0 goes 7813,
        /// 15625, 31250, 62500.
        /// </summary>
        private readonly uint[,] DataRate = new uint[4, 8] { { 7813, 4688, 2734, 1563, 879, 488, 269, 146 },
                                                             { 15625, 9375, 5469, 3125, 1758, 977, 537, 293},
                                                             { 31250, 18750, 10938, 6250, 3516, 1953, 1074, 586},
                                                             { 62500, 37500, 21875, 12500, 7031, 3906, 2148, 1172}
                                                            };
        public string ExportFileName;
        private bool saveGuardFlag = false;
        /// <summary>
        /// Holds the owner's ReadModuleParameters in Edit mode; a null value there makes Load fall
        /// back to defaults instead of calling SetData.
        /// </summary>
        private Es920lr3Param FileModuleParameters = null;
        public string ModuleParameterFilePath;
        private const string CmdPromptLoRa = "LORA > ";
        private const string CmdPromptFsk = "FSK > ";
        private string CmdPrompt;
        /// <summary>
        /// The constructor sets this as the starting width, and Load records it in
        /// defaultFormWidth.
        /// </summary>
        private const int INITIAL_WIDTH = 560;
        private const int EXTENDED_WIDTH = 1180;
        private Protocol protocolType;

        /// <summary>
        /// The controls below are referenced by the handlers in this class, so they must exist
        /// before any handler or constructor line touches them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown numericUpDown_ch;
        private System.Windows.Forms.ComboBox comboBox_node;
        private System.Windows.Forms.ComboBox comboBox_bw;
        private System.Windows.Forms.Label label_dstid;
        private System.Windows.Forms.Label label_ownid;
        private System.Windows.Forms.Label label_ch;
        private System.Windows.Forms.Label label_bw;
        private System.Windows.Forms.Label label_node;
        private System.Windows.Forms.Button button_fileOpen;
        private System.Windows.Forms.Button button_saveToFile;
        private System.Windows.Forms.Label label_ownIdRange;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_versionTitle;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Panel panel_node;
        private System.Windows.Forms.Panel panel_bw;
        private System.Windows.Forms.Panel panel_ch;
        private System.Windows.Forms.Panel panel_ownid;
        private System.Windows.Forms.Panel panel_dstid;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label_uartBaurate;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Label label_aesKey;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboBox_protocol;
        private System.Windows.Forms.Label label_protocol;
        private System.Windows.Forms.ComboBox comboBox_baudRate;
        private System.Windows.Forms.GroupBox groupBox_detailParam;
        private System.Windows.Forms.GroupBox groupBox_Routing;
        private System.Windows.Forms.Panel panel_3rdRouteId;
        private System.Windows.Forms.Label label_3rdRouteId;
        private System.Windows.Forms.Label label_3rdRouteIdRange;
        private System.Windows.Forms.Panel panel_hopCount;
        private System.Windows.Forms.Label label_hopCount;
        private System.Windows.Forms.NumericUpDown numericUpDown_hopCount;
        private System.Windows.Forms.Panel panel_2ndRouteId;
        private System.Windows.Forms.Label label_2ndRouteId;
        private System.Windows.Forms.Label label_2ndRouteIdRange;
        private System.Windows.Forms.Panel panel_endRouteId;
        private System.Windows.Forms.Label label_endId;
        private System.Windows.Forms.Label label_endIdRange;
        private System.Windows.Forms.Panel panel_1stRouteId;
        private System.Windows.Forms.Label label_1stRouteId;
        private System.Windows.Forms.Label label_1stRouteIdRange;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.RadioButton radioButton_confOperationTerminal;
        private System.Windows.Forms.RadioButton radioButton_confOpeConf;
        private System.Windows.Forms.Label label_confOpe;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.TextBox textBox_sendData;
        private System.Windows.Forms.Label label_sendData;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.NumericUpDown numericUpDown_sendTime;
        private System.Windows.Forms.Label label1_sendTime;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.RadioButton radioButton_formatBinary;
        private System.Windows.Forms.RadioButton radioButton_formatAscii;
        private System.Windows.Forms.Label label_formatType;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label label_outputPowerUnit;
        private System.Windows.Forms.NumericUpDown numericUpDown_outputPow;
        private System.Windows.Forms.Label label_outputPow;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton radioButton_transFrame;
        private System.Windows.Forms.Label label_transferMode;
        private System.Windows.Forms.RadioButton radioButton_transPayload;
        private System.Windows.Forms.Panel panel_retryCount;
        private System.Windows.Forms.Label label_retryCount;
        private System.Windows.Forms.NumericUpDown numericUpDown_retryCount;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton radioButton_ackOff;
        private System.Windows.Forms.RadioButton radioButton_ackOn;
        private System.Windows.Forms.Label label_ack;
        private System.Windows.Forms.Panel panel_panid;
        private System.Windows.Forms.Label label_panId;
        private System.Windows.Forms.Button button_load;
        private System.Windows.Forms.Label label_sendTimeUnit;
        private System.Windows.Forms.Label label_panIdRange;
        private System.Windows.Forms.Label label_chRange;
        private System.Windows.Forms.CheckBox checkBox_detailParam;
        private System.Windows.Forms.GroupBox groupBox_networkAddress;
        private System.Windows.Forms.GroupBox groupBox_lowPower;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_autoSendSetting;
        private System.Windows.Forms.GroupBox groupBox_comSetting;
        private System.Windows.Forms.GroupBox groupBox_startMode;
        private System.Windows.Forms.GroupBox groupBox_uart;
        private System.Windows.Forms.GroupBox groupBox_rcvDataInfo;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.RadioButton radioButton_rssiInfOff;
        private System.Windows.Forms.RadioButton radioButton_rssiInfOn;
        private System.Windows.Forms.Label label_RssiInfo;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label_receiveNodeInd;
        private System.Windows.Forms.RadioButton radioButton_rcvNodeIndOn;
        private System.Windows.Forms.RadioButton radioButton_rcvNodeIndOff;
        private System.Windows.Forms.GroupBox groupBox_current;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label_sendingCurrentValue;
        private System.Windows.Forms.Label label_sendingCurrent;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label_idleCurrentValue;
        private System.Windows.Forms.Label label_idleCurrentConsumptionHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_receiveInfo;
        private System.Windows.Forms.Panel panel_rssiInfoHeader;
        private System.Windows.Forms.Panel panel_rcvNodeInfHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_currentConsummption;
        private System.Windows.Forms.Panel panel_idleCurrentConsumptionHeader;
        private System.Windows.Forms.Panel panel_sendingCurrentCousumption;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_commSetting;
        private System.Windows.Forms.Panel panel_ackHeader;
        private System.Windows.Forms.Panel panel_retryCountHeader;
        private System.Windows.Forms.Panel panel_transModeHeader;
        private System.Windows.Forms.Panel panel_formatHeader;
        private System.Windows.Forms.Panel panel_outputPowerHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_sendSetting;
        private System.Windows.Forms.Panel panel_sendTimeHeader;
        private System.Windows.Forms.Panel panel_sendDataHeader;
        private System.Windows.Forms.Panel panel_versionHeader;
        private System.Windows.Forms.Panel panel_protocolHeader;
        private System.Windows.Forms.Panel panel_nodeHeader;
        private System.Windows.Forms.Panel panel_bwHeader;
        private System.Windows.Forms.Panel panel_chHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_networkAddr;
        private System.Windows.Forms.Panel panel_dstIdHeader;
        private System.Windows.Forms.Panel panel_ownidHeader;
        private System.Windows.Forms.Panel panel_panIdHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Routing;
        private System.Windows.Forms.Panel panel_endIdHeader;
        private System.Windows.Forms.Panel panel_2ndRouterIdHeader;
        private System.Windows.Forms.Panel panel_1stRouteIdHeader;
        private System.Windows.Forms.Panel panel_hopCounterHeader;
        private System.Windows.Forms.Panel panel_3rdRouterIdHeader;
        private System.Windows.Forms.Label label_dataRate;
        private System.Windows.Forms.Panel panel_dataRateHeader;
        private System.Windows.Forms.ComboBox comboBox_dataRate;
        private System.Windows.Forms.Panel panel_dataRate;
        private System.Windows.Forms.ComboBox comboBox_sf;
        private System.Windows.Forms.Panel panel_sf;
        private System.Windows.Forms.Label label_sf;
        private System.Windows.Forms.Panel panel_sfHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_basicSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Panel panel_configopeHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Panel panel_aesKeyHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Panel panel_baudrateHeader;
        private System.Windows.Forms.Panel panel_sleepCurrentConsumptionHeader;
        private System.Windows.Forms.Label label_sleepCurrentHeader;
        private System.Windows.Forms.Panel panel_sleepCurrent;
        private System.Windows.Forms.Label label_sleepCurrentValue;
        private System.Windows.Forms.Label label_bps;
        private System.Windows.Forms.Button button_moduleRead;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_lowPowSetting;
        private System.Windows.Forms.Panel panel_sleepModeHeader;
        private System.Windows.Forms.Label label_sleepMode;
        private System.Windows.Forms.Panel panel_sleepTime;
        private System.Windows.Forms.Label label_sleepTimeUnit;
        private System.Windows.Forms.NumericUpDown numericUpDown_sleepTime;
        private System.Windows.Forms.Panel panel_rfLpMode;
        private System.Windows.Forms.RadioButton radioButton_rfLpModeColdStart;
        private System.Windows.Forms.RadioButton radioButton_rfLpModeActive;
        private System.Windows.Forms.RadioButton radioButton_rfLpModeSleepWarmStart;
        private System.Windows.Forms.Panel panel_mcuLpMode;
        private System.Windows.Forms.RadioButton radioButton_mcuLpModeStop;
        private System.Windows.Forms.RadioButton radioButton_mcuLpModeSleep;
        private System.Windows.Forms.Panel panel_rxBoost;
        private System.Windows.Forms.RadioButton radioButton_rxBoostOff;
        private System.Windows.Forms.RadioButton radioButton_rxBoostOn;
        private System.Windows.Forms.Panel panel_rfMode;
        private System.Windows.Forms.RadioButton radioButton_rfModeTxOnly;
        private System.Windows.Forms.RadioButton radioButton_rfModeTxRx;
        private System.Windows.Forms.Panel panel_sleepMode;
        private System.Windows.Forms.ComboBox comboBox_sleepMode;
        private System.Windows.Forms.Panel panel_sleepTimeHeader;
        private System.Windows.Forms.Label label_sleepTime;
        private System.Windows.Forms.Panel panel_rfModeHeader;
        private System.Windows.Forms.Label label_rfMode;
        private System.Windows.Forms.Panel panel_rBoostHeader;
        private System.Windows.Forms.Label label_rxBoostHeader;
        private System.Windows.Forms.Panel panel_rfLpmHeader;
        private System.Windows.Forms.Label label_rfLpMode;
        private System.Windows.Forms.Panel panel_mculpmodeHeader;
        private System.Windows.Forms.Label label_mcuLpMode;
        private System.Windows.Forms.Label label_rfStatusAtIdle;
        private System.Windows.Forms.Label label_rfStatusAtSending;
        private System.Windows.Forms.Label label_rfStatusAtSleep;
        private System.Windows.Forms.Button button_generateAesKey;
        private System.Windows.Forms.RadioButton radioButton_confOperationProcessor;
        /// <summary>
        /// For each IdTextBox, the KeyPress and Leave handlers read its Diff property to decide
        /// whether to turn the save button on.
        /// </summary>
        private IdTextBox idTextBox_ownId;
        private IdTextBox idTextBox_dstId;
        private IdTextBox idTextBox_panId;
        private IdTextBox idTextBox_endId;
        private IdTextBox idTextBox_3rdRouteId;
        private IdTextBox idTextBox_2ndRouteId;
        private IdTextBox idTextBox_1stRouteId;
        /// <summary>
        /// Any text change in this box enables the save button, without a Diff check.
        /// </summary>
        private AesKeyTextBox aesKeyTextBox;

        /// <summary>
        /// InitializeComponent must run first, because the following lines set properties on the
        /// form and on checkBox_detailParam. FixedSingle keeps the user from resizing the window,
        /// so its width is changed only by code.
        /// </summary>
        public ES920LR3FirmSetting()
        {
            InitializeComponent();

            // A single message form is created here and reused rather than built per message.
            msgForm = new OperationMessageForm();
            this.Width = INITIAL_WIDTH;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterScreen;
            checkBox_detailParam.Text = "詳細>>";
        }

        /// <summary>
        /// Load reads state from Owner by casting it to ES920LR3IdContinusWriterForm, so the dialog
        /// must be shown with such an owner; any other owner makes the cast fail, and the catch
        /// block below then reports the error and closes the form.
        /// </summary>
        private void ES920LRFirmSetting_Load(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES902LR3パラメータ設定画面起動"));
                
                // Records the constructor's width before the detail group is hidden, so this value
                // matches the narrow layout.
                defaultFormWidth = this.Width;
                // The detailed parameter group starts hidden and the form starts at its narrow
                // width.
                groupBox_detailParam.Visible = false;

                // 出力パワー
                numericUpDown_outputPow.Enabled = false;

                // 使用チャネルの設定
                numericUpDown_ch.Minimum = 1;
                // The channel entry accepts 1 to 38; two characters, set on the next line, are
                // enough for the largest value, 38.
                numericUpDown_ch.Maximum = 38;
                ((TextBox)numericUpDown_ch.Controls[1]).MaxLength = 2;

                // ホップカウント
                ((TextBox)numericUpDown_hopCount.Controls[1]).MaxLength = 1;

                // 出力パワー
                ((TextBox)numericUpDown_outputPow.Controls[1]).MaxLength = 2;

                // リトライ回数
                ((TextBox)numericUpDown_retryCount.Controls[1]).MaxLength = 2;

                // 送信時間
                ((TextBox)numericUpDown_sendTime.Controls[1]).MaxLength = 5;

                // スリープ時間
                ((TextBox)numericUpDown_sleepTime.Controls[1]).MaxLength = 6;

                // True when defaults rather than file contents fill the form; the save button is
                // then enabled so that a new or replaced parameter set counts as unsaved.
                bool paramWasInitialized = false;
                // Only the exact value "Edit" opens the file path; every other value takes the
                // new-parameters branch.
                if (((ES920LR3IdContinusWriterForm)Owner).ParameterFileOpenKind.Equals("Edit"))
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("パラメータファイル編集からの起動"));
                    ModuleParameterFilePath = ((ES920LR3IdContinusWriterForm)Owner).ModuleParameterFilePath;
                    FileModuleParameters = ((ES920LR3IdContinusWriterForm)Owner).ReadModuleParameters;
                    // A null parameter object means the file could not be read, so the form falls
                    // back to defaults and reports the source as module defaults instead of the
                    // file name.
                    if (FileModuleParameters != null)
                    {
                        SetData(FileModuleParameters);
                        label_versionTitle.Text = "ファイル";
                        // Shows only the file name, not the directory part of
                        // ModuleParameterFilePath.
                        label_version.Text = Path.GetFileName(ModuleParameterFilePath);
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.WARN, string.Format("パラメータファイル読み出しエラー"));
                        InitialLoRaModuleParameter();
                        label_versionTitle.Text = "モジュール";
                        label_version.Text = "初期値";
                        paramWasInitialized = true;
                    }
                }
                else
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("パラメータファイル新規作成からの起動"));
                    InitialLoRaModuleParameter();
                    label_versionTitle.Text = "モジュール";
                    label_version.Text = "初期値";
                    paramWasInitialized = true;
                }

                // The port is read after the parameters are loaded; its only effect in Load is
                // whether the module-read button can be pressed.
                port = ((ES920LR3IdContinusWriterForm)Owner).ContinusTargetPort;
                if (port == null)
                { // モジュールから読み出しはCOMポート未設定で押下不可
                    Log.Write(Log.LogLevel.INFO, string.Format("COMポート未設定"));
                    button_moduleRead.Enabled = false;
                }
                else
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("COMポート設定済み COM:{0}", port.PortName));
                    button_moduleRead.Enabled = true;
                }

                // The save state is set last, after SetData or the defaults have filled the
                // controls, so change events raised while filling (such as
                // aesKeyTextBox_TextChanged) cannot leave the button enabled for a freshly loaded
                // file.
                if (paramWasInitialized)
                {
                    button_saveToFileEnable();
                }
                else
                {
                    button_saveToFileDisable();
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup is reported as fatal and the form closes instead of
                // showing half-initialised controls.
                ES920LRx_SettingTool.Util.Log.FatalErrorMessage(ex);
                Close();
            }
        }

        private void ES920LR3FirmSetting_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closing is questioned only while the save button is enabled, which is the form's
        /// unsaved-changes state.
        /// </summary>
        private void ES920LR3FirmSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("ES902LR2パラメータ設定画面終了"));
                if (button_saveToFile.Enabled)
                {
                    // Only a dialog result of No cancels the close; every other result, such as
                    // Yes or closing the dialog another way, lets the form close and discards the
                    // edits.
                    DialogResult result = DialogResult.No;
                    // The using block disposes the dialog once its result has been read.
                    using (var form = new CustomOperationMessageTwoButtonsForm())
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("ES902LR2パラメータ設定画面終了時、保存確認ダイアログ表示"));
                        form.MessageIcon = SystemIcons.Question;
                        form.Title = "保存確認";
                        form.MessageText = "編集した内容は保存されていません。" + Environment.NewLine + "編集した内容を破棄して画面を閉じますか？";
                        form.ButtonFirstText = "はい";
                        form.ButtonSecondText = "いいえ";
                        result = form.ShowDialog(this);
                    }
                    if (result == DialogResult.No)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("ES902LRパラメータ設定画面終了キャンセル"));

                        // Setting Cancel keeps the form open with the edits intact.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // If showing the dialog throws, Cancel is never set, so the form still closes
                // after the error is reported.
                ES920LRx_SettingTool.Util.Log.FatalErrorMessage(ex);
            }
        }

        private void idTextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// KeyPress fires before the typed character reaches the text, so Diff here reflects the
        /// text before this key; idTextBox_Leave rechecks when focus leaves the box. Neither
        /// handler disables saving when Diff is false, so once enabled the button stays on.
        /// </summary>
        private void idTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((IdTextBox)sender).Diff)
            {
                button_saveToFileEnable();
            }
        }

        /// <summary>
        /// Catches edits that KeyPress misses, such as the last typed character or pasted text, by
        /// checking Diff when focus moves away.
        /// </summary>
        private void idTextBox_Leave(object sender, EventArgs e)
        {
            if (((IdTextBox)sender).Diff)
            {
                button_saveToFileEnable();
            }
        }

        /// <summary>
        /// TextChanged also fires on text set from code, which is why Load decides the save state
        /// only after filling the controls.
        /// </summary>
        private void aesKeyTextBox_TextChanged(object sender, EventArgs e)
        {
            button_saveToFileEnable();
        }
        /// <summary>
        /// Needs both a bandwidth and a spreading factor selected; if either index is -1 the data
        /// rate display keeps its previous text. Example: bandwidth index 2 and spreading factor
        /// index 3 give DataRate[2, 3] = 6250, displayed as "6250bps". The bandwidth combo must not
        /// hold more than 4 items and the spreading-factor combo more than 8, or the lookup goes
        /// outside the table.
        /// </summary>
        private void SelectDatarate()
        {
            if ((comboBox_bw.SelectedIndex != -1) && (comboBox_sf.SelectedIndex != -1))
            {
                var dataRate = DataRate[comboBox_bw.SelectedIndex, comboBox_sf.SelectedIndex];
                // Simple style plus Enabled = false turns the combo box into a read-only display
                // of the computed rate rather than a choice list.
                comboBox_dataRate.DropDownStyle = ComboBoxStyle.Simple;
                comboBox_dataRate.Text = dataRate.ToString() + "bps";
                comboBox_dataRate.Enabled = false;
            }
        }
    }
}
