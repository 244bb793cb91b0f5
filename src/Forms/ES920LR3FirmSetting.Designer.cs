using System;
using System.Drawing;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    partial class ES920LR3FirmSetting
    {

		private void InitializeComponent()
		{
            this.numericUpDown_ch = new System.Windows.Forms.NumericUpDown();
            this.comboBox_node = new System.Windows.Forms.ComboBox();
            this.comboBox_bw = new System.Windows.Forms.ComboBox();
            this.label_dstid = new System.Windows.Forms.Label();
            this.label_ownid = new System.Windows.Forms.Label();
            this.label_ch = new System.Windows.Forms.Label();
            this.label_bw = new System.Windows.Forms.Label();
            this.label_node = new System.Windows.Forms.Label();
            this.button_fileOpen = new System.Windows.Forms.Button();
            this.button_saveToFile = new System.Windows.Forms.Button();
            this.label_ownIdRange = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_versionTitle = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.panel_node = new System.Windows.Forms.Panel();
            this.panel_bw = new System.Windows.Forms.Panel();
            this.panel_ch = new System.Windows.Forms.Panel();
            this.label_chRange = new System.Windows.Forms.Label();
            this.panel_ownid = new System.Windows.Forms.Panel();
            this.idTextBox_ownId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.panel_dstid = new System.Windows.Forms.Panel();
            this.idTextBox_dstId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label_bps = new System.Windows.Forms.Label();
            this.comboBox_baudRate = new System.Windows.Forms.ComboBox();
            this.label_uartBaurate = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.aesKeyTextBox = new ES920LRx_SettingTool.Forms.UserControl.AesKeyTextBox();
            this.label_aesKey = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBox_protocol = new System.Windows.Forms.ComboBox();
            this.label_protocol = new System.Windows.Forms.Label();
            this.groupBox_detailParam = new System.Windows.Forms.GroupBox();
            this.groupBox_startMode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_configopeHeader = new System.Windows.Forms.Panel();
            this.label_confOpe = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.radioButton_confOperationProcessor = new System.Windows.Forms.RadioButton();
            this.radioButton_confOperationTerminal = new System.Windows.Forms.RadioButton();
            this.radioButton_confOpeConf = new System.Windows.Forms.RadioButton();
            this.groupBox_rcvDataInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_receiveInfo = new System.Windows.Forms.TableLayoutPanel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.radioButton_rssiInfOff = new System.Windows.Forms.RadioButton();
            this.radioButton_rssiInfOn = new System.Windows.Forms.RadioButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.radioButton_rcvNodeIndOn = new System.Windows.Forms.RadioButton();
            this.radioButton_rcvNodeIndOff = new System.Windows.Forms.RadioButton();
            this.panel_rssiInfoHeader = new System.Windows.Forms.Panel();
            this.label_RssiInfo = new System.Windows.Forms.Label();
            this.panel_rcvNodeInfHeader = new System.Windows.Forms.Panel();
            this.label_receiveNodeInd = new System.Windows.Forms.Label();
            this.groupBox_uart = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_baudrateHeader = new System.Windows.Forms.Panel();
            this.groupBox_comSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_commSetting = new System.Windows.Forms.TableLayoutPanel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.label_outputPowerUnit = new System.Windows.Forms.Label();
            this.numericUpDown_outputPow = new System.Windows.Forms.NumericUpDown();
            this.panel8 = new System.Windows.Forms.Panel();
            this.radioButton_transFrame = new System.Windows.Forms.RadioButton();
            this.radioButton_transPayload = new System.Windows.Forms.RadioButton();
            this.panel16 = new System.Windows.Forms.Panel();
            this.radioButton_formatBinary = new System.Windows.Forms.RadioButton();
            this.radioButton_formatAscii = new System.Windows.Forms.RadioButton();
            this.panel_ackHeader = new System.Windows.Forms.Panel();
            this.label_ack = new System.Windows.Forms.Label();
            this.panel_retryCount = new System.Windows.Forms.Panel();
            this.numericUpDown_retryCount = new System.Windows.Forms.NumericUpDown();
            this.panel6 = new System.Windows.Forms.Panel();
            this.radioButton_ackOff = new System.Windows.Forms.RadioButton();
            this.radioButton_ackOn = new System.Windows.Forms.RadioButton();
            this.panel_retryCountHeader = new System.Windows.Forms.Panel();
            this.label_retryCount = new System.Windows.Forms.Label();
            this.panel_transModeHeader = new System.Windows.Forms.Panel();
            this.label_transferMode = new System.Windows.Forms.Label();
            this.panel_formatHeader = new System.Windows.Forms.Panel();
            this.label_formatType = new System.Windows.Forms.Label();
            this.panel_outputPowerHeader = new System.Windows.Forms.Panel();
            this.label_outputPow = new System.Windows.Forms.Label();
            this.groupBox_autoSendSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_sendSetting = new System.Windows.Forms.TableLayoutPanel();
            this.panel_sendTimeHeader = new System.Windows.Forms.Panel();
            this.label1_sendTime = new System.Windows.Forms.Label();
            this.panel18 = new System.Windows.Forms.Panel();
            this.textBox_sendData = new System.Windows.Forms.TextBox();
            this.panel17 = new System.Windows.Forms.Panel();
            this.label_sendTimeUnit = new System.Windows.Forms.Label();
            this.numericUpDown_sendTime = new System.Windows.Forms.NumericUpDown();
            this.panel_sendDataHeader = new System.Windows.Forms.Panel();
            this.label_sendData = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_generateAesKey = new System.Windows.Forms.Button();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_aesKeyHeader = new System.Windows.Forms.Panel();
            this.groupBox_lowPower = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_lowPowSetting = new System.Windows.Forms.TableLayoutPanel();
            this.panel_sleepModeHeader = new System.Windows.Forms.Panel();
            this.label_sleepMode = new System.Windows.Forms.Label();
            this.panel_sleepTime = new System.Windows.Forms.Panel();
            this.label_sleepTimeUnit = new System.Windows.Forms.Label();
            this.numericUpDown_sleepTime = new System.Windows.Forms.NumericUpDown();
            this.panel_rfLpMode = new System.Windows.Forms.Panel();
            this.radioButton_rfLpModeColdStart = new System.Windows.Forms.RadioButton();
            this.radioButton_rfLpModeActive = new System.Windows.Forms.RadioButton();
            this.radioButton_rfLpModeSleepWarmStart = new System.Windows.Forms.RadioButton();
            this.panel_mcuLpMode = new System.Windows.Forms.Panel();
            this.radioButton_mcuLpModeStop = new System.Windows.Forms.RadioButton();
            this.radioButton_mcuLpModeSleep = new System.Windows.Forms.RadioButton();
            this.panel_rxBoost = new System.Windows.Forms.Panel();
            this.radioButton_rxBoostOff = new System.Windows.Forms.RadioButton();
            this.radioButton_rxBoostOn = new System.Windows.Forms.RadioButton();
            this.panel_rfMode = new System.Windows.Forms.Panel();
            this.radioButton_rfModeTxOnly = new System.Windows.Forms.RadioButton();
            this.radioButton_rfModeTxRx = new System.Windows.Forms.RadioButton();
            this.panel_sleepMode = new System.Windows.Forms.Panel();
            this.comboBox_sleepMode = new System.Windows.Forms.ComboBox();
            this.panel_sleepTimeHeader = new System.Windows.Forms.Panel();
            this.label_sleepTime = new System.Windows.Forms.Label();
            this.panel_rfModeHeader = new System.Windows.Forms.Panel();
            this.label_rfMode = new System.Windows.Forms.Label();
            this.panel_rBoostHeader = new System.Windows.Forms.Panel();
            this.label_rxBoostHeader = new System.Windows.Forms.Label();
            this.panel_rfLpmHeader = new System.Windows.Forms.Panel();
            this.label_rfLpMode = new System.Windows.Forms.Label();
            this.panel_mculpmodeHeader = new System.Windows.Forms.Panel();
            this.label_mcuLpMode = new System.Windows.Forms.Label();
            this.groupBox_current = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_currentConsummption = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label_idleCurrentValue = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label_sendingCurrentValue = new System.Windows.Forms.Label();
            this.panel_idleCurrentConsumptionHeader = new System.Windows.Forms.Panel();
            this.label_rfStatusAtIdle = new System.Windows.Forms.Label();
            this.label_idleCurrentConsumptionHeader = new System.Windows.Forms.Label();
            this.panel_sendingCurrentCousumption = new System.Windows.Forms.Panel();
            this.label_rfStatusAtSending = new System.Windows.Forms.Label();
            this.label_sendingCurrent = new System.Windows.Forms.Label();
            this.panel_sleepCurrentConsumptionHeader = new System.Windows.Forms.Panel();
            this.label_rfStatusAtSleep = new System.Windows.Forms.Label();
            this.label_sleepCurrentHeader = new System.Windows.Forms.Label();
            this.panel_sleepCurrent = new System.Windows.Forms.Panel();
            this.label_sleepCurrentValue = new System.Windows.Forms.Label();
            this.panel_panid = new System.Windows.Forms.Panel();
            this.label_panIdRange = new System.Windows.Forms.Label();
            this.idTextBox_panId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_panId = new System.Windows.Forms.Label();
            this.groupBox_Routing = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_Routing = new System.Windows.Forms.TableLayoutPanel();
            this.panel_endRouteId = new System.Windows.Forms.Panel();
            this.idTextBox_endId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_endIdRange = new System.Windows.Forms.Label();
            this.panel_endIdHeader = new System.Windows.Forms.Panel();
            this.label_endId = new System.Windows.Forms.Label();
            this.panel_2ndRouterIdHeader = new System.Windows.Forms.Panel();
            this.label_2ndRouteId = new System.Windows.Forms.Label();
            this.panel_3rdRouteId = new System.Windows.Forms.Panel();
            this.idTextBox_3rdRouteId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_3rdRouteIdRange = new System.Windows.Forms.Label();
            this.panel_1stRouteIdHeader = new System.Windows.Forms.Panel();
            this.label_1stRouteId = new System.Windows.Forms.Label();
            this.panel_hopCounterHeader = new System.Windows.Forms.Panel();
            this.label_hopCount = new System.Windows.Forms.Label();
            this.panel_2ndRouteId = new System.Windows.Forms.Panel();
            this.idTextBox_2ndRouteId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_2ndRouteIdRange = new System.Windows.Forms.Label();
            this.panel_hopCount = new System.Windows.Forms.Panel();
            this.numericUpDown_hopCount = new System.Windows.Forms.NumericUpDown();
            this.panel_1stRouteId = new System.Windows.Forms.Panel();
            this.idTextBox_1stRouteId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_1stRouteIdRange = new System.Windows.Forms.Label();
            this.panel_3rdRouterIdHeader = new System.Windows.Forms.Panel();
            this.label_3rdRouteId = new System.Windows.Forms.Label();
            this.button_load = new System.Windows.Forms.Button();
            this.checkBox_detailParam = new System.Windows.Forms.CheckBox();
            this.groupBox_networkAddress = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_networkAddr = new System.Windows.Forms.TableLayoutPanel();
            this.panel_dstIdHeader = new System.Windows.Forms.Panel();
            this.panel_ownidHeader = new System.Windows.Forms.Panel();
            this.panel_panIdHeader = new System.Windows.Forms.Panel();
            this.panel_versionHeader = new System.Windows.Forms.Panel();
            this.panel_protocolHeader = new System.Windows.Forms.Panel();
            this.panel_nodeHeader = new System.Windows.Forms.Panel();
            this.panel_bwHeader = new System.Windows.Forms.Panel();
            this.panel_chHeader = new System.Windows.Forms.Panel();
            this.label_dataRate = new System.Windows.Forms.Label();
            this.panel_dataRateHeader = new System.Windows.Forms.Panel();
            this.comboBox_dataRate = new System.Windows.Forms.ComboBox();
            this.panel_dataRate = new System.Windows.Forms.Panel();
            this.comboBox_sf = new System.Windows.Forms.ComboBox();
            this.panel_sf = new System.Windows.Forms.Panel();
            this.label_sf = new System.Windows.Forms.Label();
            this.panel_sfHeader = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_basicSetting = new System.Windows.Forms.TableLayoutPanel();
            this.button_moduleRead = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).BeginInit();
            this.panel_node.SuspendLayout();
            this.panel_bw.SuspendLayout();
            this.panel_ch.SuspendLayout();
            this.panel_ownid.SuspendLayout();
            this.panel_dstid.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox_detailParam.SuspendLayout();
            this.groupBox_startMode.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.panel_configopeHeader.SuspendLayout();
            this.panel11.SuspendLayout();
            this.groupBox_rcvDataInfo.SuspendLayout();
            this.tableLayoutPanel_receiveInfo.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel_rssiInfoHeader.SuspendLayout();
            this.panel_rcvNodeInfHeader.SuspendLayout();
            this.groupBox_uart.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.panel_baudrateHeader.SuspendLayout();
            this.groupBox_comSetting.SuspendLayout();
            this.tableLayoutPanel_commSetting.SuspendLayout();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).BeginInit();
            this.panel8.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel_ackHeader.SuspendLayout();
            this.panel_retryCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel_retryCountHeader.SuspendLayout();
            this.panel_transModeHeader.SuspendLayout();
            this.panel_formatHeader.SuspendLayout();
            this.panel_outputPowerHeader.SuspendLayout();
            this.groupBox_autoSendSetting.SuspendLayout();
            this.tableLayoutPanel_sendSetting.SuspendLayout();
            this.panel_sendTimeHeader.SuspendLayout();
            this.panel18.SuspendLayout();
            this.panel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sendTime)).BeginInit();
            this.panel_sendDataHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.panel_aesKeyHeader.SuspendLayout();
            this.groupBox_lowPower.SuspendLayout();
            this.tableLayoutPanel_lowPowSetting.SuspendLayout();
            this.panel_sleepModeHeader.SuspendLayout();
            this.panel_sleepTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sleepTime)).BeginInit();
            this.panel_rfLpMode.SuspendLayout();
            this.panel_mcuLpMode.SuspendLayout();
            this.panel_rxBoost.SuspendLayout();
            this.panel_rfMode.SuspendLayout();
            this.panel_sleepMode.SuspendLayout();
            this.panel_sleepTimeHeader.SuspendLayout();
            this.panel_rfModeHeader.SuspendLayout();
            this.panel_rBoostHeader.SuspendLayout();
            this.panel_rfLpmHeader.SuspendLayout();
            this.panel_mculpmodeHeader.SuspendLayout();
            this.groupBox_current.SuspendLayout();
            this.tableLayoutPanel_currentConsummption.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_idleCurrentConsumptionHeader.SuspendLayout();
            this.panel_sendingCurrentCousumption.SuspendLayout();
            this.panel_sleepCurrentConsumptionHeader.SuspendLayout();
            this.panel_sleepCurrent.SuspendLayout();
            this.panel_panid.SuspendLayout();
            this.groupBox_Routing.SuspendLayout();
            this.tableLayoutPanel_Routing.SuspendLayout();
            this.panel_endRouteId.SuspendLayout();
            this.panel_endIdHeader.SuspendLayout();
            this.panel_2ndRouterIdHeader.SuspendLayout();
            this.panel_3rdRouteId.SuspendLayout();
            this.panel_1stRouteIdHeader.SuspendLayout();
            this.panel_hopCounterHeader.SuspendLayout();
            this.panel_2ndRouteId.SuspendLayout();
            this.panel_hopCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_hopCount)).BeginInit();
            this.panel_1stRouteId.SuspendLayout();
            this.panel_3rdRouterIdHeader.SuspendLayout();
            this.groupBox_networkAddress.SuspendLayout();
            this.tableLayoutPanel_networkAddr.SuspendLayout();
            this.panel_dstIdHeader.SuspendLayout();
            this.panel_ownidHeader.SuspendLayout();
            this.panel_panIdHeader.SuspendLayout();
            this.panel_versionHeader.SuspendLayout();
            this.panel_protocolHeader.SuspendLayout();
            this.panel_nodeHeader.SuspendLayout();
            this.panel_bwHeader.SuspendLayout();
            this.panel_chHeader.SuspendLayout();
            this.panel_dataRateHeader.SuspendLayout();
            this.panel_dataRate.SuspendLayout();
            this.panel_sf.SuspendLayout();
            this.panel_sfHeader.SuspendLayout();
            this.tableLayoutPanel_basicSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDown_ch
            // 
            this.numericUpDown_ch.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_ch.Location = new System.Drawing.Point(0, 3);
            this.numericUpDown_ch.Maximum = new decimal(new int[] {
            38,
            0,
            0,
            0});
            this.numericUpDown_ch.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ch.Name = "numericUpDown_ch";
            this.numericUpDown_ch.Size = new System.Drawing.Size(70, 23);
            this.numericUpDown_ch.TabIndex = 5;
            this.numericUpDown_ch.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ch.ValueChanged += new System.EventHandler(this.numericUpDown_ch_ValueChanged);
            // 
            // comboBox_node
            // 
            this.comboBox_node.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_node.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_node.FormattingEnabled = true;
            this.comboBox_node.Location = new System.Drawing.Point(0, 0);
            this.comboBox_node.Name = "comboBox_node";
            this.comboBox_node.Size = new System.Drawing.Size(182, 23);
            this.comboBox_node.TabIndex = 1;
            this.comboBox_node.SelectionChangeCommitted += new System.EventHandler(this.comboBox_node_SelectionChangeCommitted);
            // 
            // comboBox_bw
            // 
            this.comboBox_bw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bw.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_bw.FormattingEnabled = true;
            this.comboBox_bw.Items.AddRange(new object[] {
            "62.5kHz",
            "125kHz",
            "250kHz"});
            this.comboBox_bw.Location = new System.Drawing.Point(0, 0);
            this.comboBox_bw.Name = "comboBox_bw";
            this.comboBox_bw.Size = new System.Drawing.Size(182, 23);
            this.comboBox_bw.TabIndex = 2;
            this.comboBox_bw.SelectionChangeCommitted += new System.EventHandler(this.comboBox_bw_SelectionChangeCommitted);
            // 
            // label_dstid
            // 
            this.label_dstid.AutoSize = true;
            this.label_dstid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_dstid.Location = new System.Drawing.Point(2, 4);
            this.label_dstid.Name = "label_dstid";
            this.label_dstid.Size = new System.Drawing.Size(87, 15);
            this.label_dstid.TabIndex = 18;
            this.label_dstid.Text = "送信先ノード ID";
            // 
            // label_ownid
            // 
            this.label_ownid.AutoSize = true;
            this.label_ownid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ownid.Location = new System.Drawing.Point(2, 5);
            this.label_ownid.Name = "label_ownid";
            this.label_ownid.Size = new System.Drawing.Size(63, 15);
            this.label_ownid.TabIndex = 15;
            this.label_ownid.Text = "自ノード ID";
            // 
            // label_ch
            // 
            this.label_ch.AutoSize = true;
            this.label_ch.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ch.Location = new System.Drawing.Point(4, 4);
            this.label_ch.Name = "label_ch";
            this.label_ch.Size = new System.Drawing.Size(77, 15);
            this.label_ch.TabIndex = 19;
            this.label_ch.Text = "無線チャンネル";
            // 
            // label_bw
            // 
            this.label_bw.AutoSize = true;
            this.label_bw.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_bw.Location = new System.Drawing.Point(4, 2);
            this.label_bw.Name = "label_bw";
            this.label_bw.Size = new System.Drawing.Size(43, 15);
            this.label_bw.TabIndex = 14;
            this.label_bw.Text = "帯域幅";
            // 
            // label_node
            // 
            this.label_node.AutoSize = true;
            this.label_node.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_node.Location = new System.Drawing.Point(4, 2);
            this.label_node.Name = "label_node";
            this.label_node.Size = new System.Drawing.Size(33, 15);
            this.label_node.TabIndex = 12;
            this.label_node.Text = "ノード";
            // 
            // button_fileOpen
            // 
            this.button_fileOpen.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_fileOpen.Location = new System.Drawing.Point(10, 10);
            this.button_fileOpen.Name = "button_fileOpen";
            this.button_fileOpen.Size = new System.Drawing.Size(100, 46);
            this.button_fileOpen.TabIndex = 0;
            this.button_fileOpen.Text = "別ファイルから\r\n読出";
            this.button_fileOpen.UseVisualStyleBackColor = true;
            this.button_fileOpen.Click += new System.EventHandler(this.ButtonImport_Click);
            // 
            // button_saveToFile
            // 
            this.button_saveToFile.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_saveToFile.Location = new System.Drawing.Point(434, 10);
            this.button_saveToFile.Name = "button_saveToFile";
            this.button_saveToFile.Size = new System.Drawing.Size(100, 46);
            this.button_saveToFile.TabIndex = 8;
            this.button_saveToFile.Text = "保存";
            this.button_saveToFile.UseVisualStyleBackColor = true;
            this.button_saveToFile.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // label_ownIdRange
            // 
            this.label_ownIdRange.AutoSize = true;
            this.label_ownIdRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ownIdRange.Location = new System.Drawing.Point(86, 6);
            this.label_ownIdRange.Name = "label_ownIdRange";
            this.label_ownIdRange.Size = new System.Drawing.Size(93, 15);
            this.label_ownIdRange.TabIndex = 17;
            this.label_ownIdRange.Text = "(0000 ～ FFFE)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(86, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 15);
            this.label2.TabIndex = 20;
            this.label2.Text = "(0000 ～ FFFF)";
            // 
            // label_versionTitle
            // 
            this.label_versionTitle.AutoSize = true;
            this.label_versionTitle.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_versionTitle.Location = new System.Drawing.Point(7, 6);
            this.label_versionTitle.Name = "label_versionTitle";
            this.label_versionTitle.Size = new System.Drawing.Size(52, 15);
            this.label_versionTitle.TabIndex = 0;
            this.label_versionTitle.Text = "バージョン";
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_version.Location = new System.Drawing.Point(0, 5);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(26, 15);
            this.label_version.TabIndex = 0;
            this.label_version.Text = "Ver";
            // 
            // panel_node
            // 
            this.panel_node.Controls.Add(this.comboBox_node);
            this.panel_node.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_node.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_node.Location = new System.Drawing.Point(129, 32);
            this.panel_node.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_node.Name = "panel_node";
            this.panel_node.Size = new System.Drawing.Size(214, 26);
            this.panel_node.TabIndex = 22;
            // 
            // panel_bw
            // 
            this.panel_bw.Controls.Add(this.comboBox_bw);
            this.panel_bw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bw.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_bw.Location = new System.Drawing.Point(129, 62);
            this.panel_bw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_bw.Name = "panel_bw";
            this.panel_bw.Size = new System.Drawing.Size(214, 26);
            this.panel_bw.TabIndex = 23;
            // 
            // panel_ch
            // 
            this.panel_ch.Controls.Add(this.label_chRange);
            this.panel_ch.Controls.Add(this.numericUpDown_ch);
            this.panel_ch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ch.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_ch.Location = new System.Drawing.Point(129, 152);
            this.panel_ch.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_ch.Name = "panel_ch";
            this.panel_ch.Size = new System.Drawing.Size(214, 28);
            this.panel_ch.TabIndex = 26;
            // 
            // label_chRange
            // 
            this.label_chRange.AutoSize = true;
            this.label_chRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_chRange.Location = new System.Drawing.Point(72, 5);
            this.label_chRange.Name = "label_chRange";
            this.label_chRange.Size = new System.Drawing.Size(139, 15);
            this.label_chRange.TabIndex = 27;
            this.label_chRange.Text = "(中心周波数:920.6MHz)";
            // 
            // panel_ownid
            // 
            this.panel_ownid.Controls.Add(this.idTextBox_ownId);
            this.panel_ownid.Controls.Add(this.label_ownIdRange);
            this.panel_ownid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ownid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_ownid.Location = new System.Drawing.Point(113, 32);
            this.panel_ownid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_ownid.Name = "panel_ownid";
            this.panel_ownid.Size = new System.Drawing.Size(184, 26);
            this.panel_ownid.TabIndex = 18;
            // 
            // idTextBox_ownId
            // 
            this.idTextBox_ownId.Location = new System.Drawing.Point(0, 1);
            this.idTextBox_ownId.MaxLength = 4;
            this.idTextBox_ownId.Name = "idTextBox_ownId";
            this.idTextBox_ownId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_ownId.TabIndex = 0;
            this.idTextBox_ownId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_ownId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_ownId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // panel_dstid
            // 
            this.panel_dstid.Controls.Add(this.idTextBox_dstId);
            this.panel_dstid.Controls.Add(this.label2);
            this.panel_dstid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dstid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_dstid.Location = new System.Drawing.Point(113, 62);
            this.panel_dstid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_dstid.Name = "panel_dstid";
            this.panel_dstid.Size = new System.Drawing.Size(184, 26);
            this.panel_dstid.TabIndex = 21;
            // 
            // idTextBox_dstId
            // 
            this.idTextBox_dstId.Location = new System.Drawing.Point(0, 0);
            this.idTextBox_dstId.MaxLength = 4;
            this.idTextBox_dstId.Name = "idTextBox_dstId";
            this.idTextBox_dstId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_dstId.TabIndex = 0;
            this.idTextBox_dstId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_dstId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_dstId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.label_bps);
            this.panel12.Controls.Add(this.comboBox_baudRate);
            this.panel12.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel12.Location = new System.Drawing.Point(163, 2);
            this.panel12.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(203, 26);
            this.panel12.TabIndex = 52;
            // 
            // label_bps
            // 
            this.label_bps.AutoSize = true;
            this.label_bps.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_bps.Location = new System.Drawing.Point(170, 5);
            this.label_bps.Name = "label_bps";
            this.label_bps.Size = new System.Drawing.Size(37, 15);
            this.label_bps.TabIndex = 87;
            this.label_bps.Text = "(bps)";
            // 
            // comboBox_baudRate
            // 
            this.comboBox_baudRate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_baudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_baudRate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_baudRate.FormattingEnabled = true;
            this.comboBox_baudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400"});
            this.comboBox_baudRate.Location = new System.Drawing.Point(12, 1);
            this.comboBox_baudRate.Name = "comboBox_baudRate";
            this.comboBox_baudRate.Size = new System.Drawing.Size(150, 24);
            this.comboBox_baudRate.TabIndex = 0;
            this.comboBox_baudRate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_baudRate_DrawItem);
            this.comboBox_baudRate.SelectionChangeCommitted += new System.EventHandler(this.comboBox_baudRate_SelectionChangeCommitted);
            // 
            // label_uartBaurate
            // 
            this.label_uartBaurate.AutoSize = true;
            this.label_uartBaurate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_uartBaurate.Location = new System.Drawing.Point(3, 5);
            this.label_uartBaurate.Name = "label_uartBaurate";
            this.label_uartBaurate.Size = new System.Drawing.Size(96, 15);
            this.label_uartBaurate.TabIndex = 0;
            this.label_uartBaurate.Text = "UART baudrate";
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.aesKeyTextBox);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel19.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel19.Location = new System.Drawing.Point(165, 2);
            this.panel19.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(370, 27);
            this.panel19.TabIndex = 13;
            // 
            // aesKeyTextBox
            // 
            this.aesKeyTextBox.Location = new System.Drawing.Point(10, 1);
            this.aesKeyTextBox.MaxLength = 32;
            this.aesKeyTextBox.Name = "aesKeyTextBox";
            this.aesKeyTextBox.Size = new System.Drawing.Size(355, 23);
            this.aesKeyTextBox.TabIndex = 0;
            this.aesKeyTextBox.Text = "00000000000000000000000000000000";
            this.aesKeyTextBox.TextChanged += new System.EventHandler(this.aesKeyTextBox_TextChanged);
            // 
            // label_aesKey
            // 
            this.label_aesKey.AutoSize = true;
            this.label_aesKey.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_aesKey.Location = new System.Drawing.Point(3, 3);
            this.label_aesKey.Name = "label_aesKey";
            this.label_aesKey.Size = new System.Drawing.Size(57, 15);
            this.label_aesKey.TabIndex = 11;
            this.label_aesKey.Text = "AES KEY";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_version);
            this.panel1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel1.Location = new System.Drawing.Point(136, 74);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(398, 26);
            this.panel1.TabIndex = 52;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboBox_protocol);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel2.Location = new System.Drawing.Point(129, 2);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(214, 26);
            this.panel2.TabIndex = 21;
            // 
            // comboBox_protocol
            // 
            this.comboBox_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_protocol.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_protocol.FormattingEnabled = true;
            this.comboBox_protocol.Items.AddRange(new object[] {
            "PrivateLoRa",
            "PrivateLoRa(中継対応)",
            "FSK"});
            this.comboBox_protocol.Location = new System.Drawing.Point(0, 0);
            this.comboBox_protocol.Name = "comboBox_protocol";
            this.comboBox_protocol.Size = new System.Drawing.Size(182, 23);
            this.comboBox_protocol.TabIndex = 0;
            this.comboBox_protocol.SelectionChangeCommitted += new System.EventHandler(this.comboBox_protocol_SelectionChangeCommitted);
            // 
            // label_protocol
            // 
            this.label_protocol.AutoSize = true;
            this.label_protocol.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_protocol.Location = new System.Drawing.Point(4, 2);
            this.label_protocol.Name = "label_protocol";
            this.label_protocol.Size = new System.Drawing.Size(75, 15);
            this.label_protocol.TabIndex = 10;
            this.label_protocol.Text = "通信プロトコル";
            // 
            // groupBox_detailParam
            // 
            this.groupBox_detailParam.Controls.Add(this.groupBox_startMode);
            this.groupBox_detailParam.Controls.Add(this.groupBox_rcvDataInfo);
            this.groupBox_detailParam.Controls.Add(this.groupBox_uart);
            this.groupBox_detailParam.Controls.Add(this.groupBox_comSetting);
            this.groupBox_detailParam.Controls.Add(this.groupBox_autoSendSetting);
            this.groupBox_detailParam.Controls.Add(this.groupBox1);
            this.groupBox_detailParam.Controls.Add(this.groupBox_lowPower);
            this.groupBox_detailParam.Location = new System.Drawing.Point(362, 62);
            this.groupBox_detailParam.Name = "groupBox_detailParam";
            this.groupBox_detailParam.Size = new System.Drawing.Size(790, 658);
            this.groupBox_detailParam.TabIndex = 7;
            this.groupBox_detailParam.TabStop = false;
            this.groupBox_detailParam.Text = "詳細パラメータ";
            // 
            // groupBox_startMode
            // 
            this.groupBox_startMode.Controls.Add(this.tableLayoutPanel8);
            this.groupBox_startMode.Location = new System.Drawing.Point(6, 292);
            this.groupBox_startMode.Name = "groupBox_startMode";
            this.groupBox_startMode.Size = new System.Drawing.Size(391, 118);
            this.groupBox_startMode.TabIndex = 8;
            this.groupBox_startMode.TabStop = false;
            this.groupBox_startMode.Text = "起動モード";
            this.groupBox_startMode.Enter += new System.EventHandler(this.groupBox_startMode_Enter);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.6F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.4F));
            this.tableLayoutPanel8.Controls.Add(this.panel_configopeHeader, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.panel11, 1, 0);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(375, 89);
            this.tableLayoutPanel8.TabIndex = 10;
            // 
            // panel_configopeHeader
            // 
            this.panel_configopeHeader.Controls.Add(this.label_confOpe);
            this.panel_configopeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_configopeHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_configopeHeader.Name = "panel_configopeHeader";
            this.panel_configopeHeader.Size = new System.Drawing.Size(149, 83);
            this.panel_configopeHeader.TabIndex = 12;
            // 
            // label_confOpe
            // 
            this.label_confOpe.AutoSize = true;
            this.label_confOpe.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_confOpe.Location = new System.Drawing.Point(3, 33);
            this.label_confOpe.Name = "label_confOpe";
            this.label_confOpe.Size = new System.Drawing.Size(106, 15);
            this.label_confOpe.TabIndex = 11;
            this.label_confOpe.Text = "Config/Operation";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.radioButton_confOperationProcessor);
            this.panel11.Controls.Add(this.radioButton_confOperationTerminal);
            this.panel11.Controls.Add(this.radioButton_confOpeConf);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel11.Location = new System.Drawing.Point(158, 2);
            this.panel11.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(214, 85);
            this.panel11.TabIndex = 13;
            // 
            // radioButton_confOperationProcessor
            // 
            this.radioButton_confOperationProcessor.AutoSize = true;
            this.radioButton_confOperationProcessor.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_confOperationProcessor.Location = new System.Drawing.Point(17, 55);
            this.radioButton_confOperationProcessor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_confOperationProcessor.Name = "radioButton_confOperationProcessor";
            this.radioButton_confOperationProcessor.Size = new System.Drawing.Size(183, 19);
            this.radioButton_confOperationProcessor.TabIndex = 2;
            this.radioButton_confOperationProcessor.TabStop = true;
            this.radioButton_confOperationProcessor.Text = "Operation(Processor Mode)";
            this.radioButton_confOperationProcessor.UseVisualStyleBackColor = true;
            this.radioButton_confOperationProcessor.CheckedChanged += new System.EventHandler(this.radioButton_confOpeConf_CheckedChanged);
            // 
            // radioButton_confOperationTerminal
            // 
            this.radioButton_confOperationTerminal.AutoSize = true;
            this.radioButton_confOperationTerminal.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_confOperationTerminal.Location = new System.Drawing.Point(17, 32);
            this.radioButton_confOperationTerminal.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_confOperationTerminal.Name = "radioButton_confOperationTerminal";
            this.radioButton_confOperationTerminal.Size = new System.Drawing.Size(178, 19);
            this.radioButton_confOperationTerminal.TabIndex = 1;
            this.radioButton_confOperationTerminal.TabStop = true;
            this.radioButton_confOperationTerminal.Text = "Operation(Terminal Mode)";
            this.radioButton_confOperationTerminal.UseVisualStyleBackColor = true;
            this.radioButton_confOperationTerminal.CheckedChanged += new System.EventHandler(this.radioButton_confOpeConf_CheckedChanged);
            // 
            // radioButton_confOpeConf
            // 
            this.radioButton_confOpeConf.AutoSize = true;
            this.radioButton_confOpeConf.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_confOpeConf.Location = new System.Drawing.Point(17, 9);
            this.radioButton_confOpeConf.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_confOpeConf.Name = "radioButton_confOpeConf";
            this.radioButton_confOpeConf.Size = new System.Drawing.Size(102, 19);
            this.radioButton_confOpeConf.TabIndex = 0;
            this.radioButton_confOpeConf.TabStop = true;
            this.radioButton_confOpeConf.Text = "Configuration";
            this.radioButton_confOpeConf.UseVisualStyleBackColor = true;
            this.radioButton_confOpeConf.CheckedChanged += new System.EventHandler(this.radioButton_confOpeConf_CheckedChanged);
            // 
            // groupBox_rcvDataInfo
            // 
            this.groupBox_rcvDataInfo.Controls.Add(this.tableLayoutPanel_receiveInfo);
            this.groupBox_rcvDataInfo.Location = new System.Drawing.Point(6, 200);
            this.groupBox_rcvDataInfo.Name = "groupBox_rcvDataInfo";
            this.groupBox_rcvDataInfo.Size = new System.Drawing.Size(391, 90);
            this.groupBox_rcvDataInfo.TabIndex = 7;
            this.groupBox_rcvDataInfo.TabStop = false;
            this.groupBox_rcvDataInfo.Text = "受信データ付加情報出力";
            // 
            // tableLayoutPanel_receiveInfo
            // 
            this.tableLayoutPanel_receiveInfo.ColumnCount = 2;
            this.tableLayoutPanel_receiveInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.02381F));
            this.tableLayoutPanel_receiveInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.97619F));
            this.tableLayoutPanel_receiveInfo.Controls.Add(this.panel10, 1, 1);
            this.tableLayoutPanel_receiveInfo.Controls.Add(this.panel9, 1, 0);
            this.tableLayoutPanel_receiveInfo.Controls.Add(this.panel_rssiInfoHeader, 0, 1);
            this.tableLayoutPanel_receiveInfo.Controls.Add(this.panel_rcvNodeInfHeader, 0, 0);
            this.tableLayoutPanel_receiveInfo.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel_receiveInfo.Name = "tableLayoutPanel_receiveInfo";
            this.tableLayoutPanel_receiveInfo.RowCount = 2;
            this.tableLayoutPanel_receiveInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_receiveInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_receiveInfo.Size = new System.Drawing.Size(336, 60);
            this.tableLayoutPanel_receiveInfo.TabIndex = 10;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.radioButton_rssiInfOff);
            this.panel10.Controls.Add(this.radioButton_rssiInfOn);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel10.Location = new System.Drawing.Point(161, 32);
            this.panel10.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(172, 26);
            this.panel10.TabIndex = 16;
            // 
            // radioButton_rssiInfOff
            // 
            this.radioButton_rssiInfOff.AutoSize = true;
            this.radioButton_rssiInfOff.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rssiInfOff.Location = new System.Drawing.Point(85, 4);
            this.radioButton_rssiInfOff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rssiInfOff.Name = "radioButton_rssiInfOff";
            this.radioButton_rssiInfOff.Size = new System.Drawing.Size(48, 19);
            this.radioButton_rssiInfOff.TabIndex = 3;
            this.radioButton_rssiInfOff.TabStop = true;
            this.radioButton_rssiInfOff.Text = "OFF";
            this.radioButton_rssiInfOff.UseVisualStyleBackColor = true;
            // 
            // radioButton_rssiInfOn
            // 
            this.radioButton_rssiInfOn.AutoSize = true;
            this.radioButton_rssiInfOn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rssiInfOn.Location = new System.Drawing.Point(15, 4);
            this.radioButton_rssiInfOn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rssiInfOn.Name = "radioButton_rssiInfOn";
            this.radioButton_rssiInfOn.Size = new System.Drawing.Size(43, 19);
            this.radioButton_rssiInfOn.TabIndex = 2;
            this.radioButton_rssiInfOn.TabStop = true;
            this.radioButton_rssiInfOn.Text = "ON";
            this.radioButton_rssiInfOn.UseVisualStyleBackColor = true;
            this.radioButton_rssiInfOn.CheckedChanged += new System.EventHandler(this.radioButton_rssiInfOn_CheckedChanged);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.radioButton_rcvNodeIndOn);
            this.panel9.Controls.Add(this.radioButton_rcvNodeIndOff);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel9.Location = new System.Drawing.Point(161, 2);
            this.panel9.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(172, 26);
            this.panel9.TabIndex = 13;
            // 
            // radioButton_rcvNodeIndOn
            // 
            this.radioButton_rcvNodeIndOn.AutoSize = true;
            this.radioButton_rcvNodeIndOn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rcvNodeIndOn.Location = new System.Drawing.Point(15, 4);
            this.radioButton_rcvNodeIndOn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rcvNodeIndOn.Name = "radioButton_rcvNodeIndOn";
            this.radioButton_rcvNodeIndOn.Size = new System.Drawing.Size(43, 19);
            this.radioButton_rcvNodeIndOn.TabIndex = 0;
            this.radioButton_rcvNodeIndOn.TabStop = true;
            this.radioButton_rcvNodeIndOn.Text = "ON";
            this.radioButton_rcvNodeIndOn.UseVisualStyleBackColor = true;
            this.radioButton_rcvNodeIndOn.CheckedChanged += new System.EventHandler(this.radioButton_rcvNodeIndOn_CheckedChanged);
            // 
            // radioButton_rcvNodeIndOff
            // 
            this.radioButton_rcvNodeIndOff.AutoSize = true;
            this.radioButton_rcvNodeIndOff.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rcvNodeIndOff.Location = new System.Drawing.Point(85, 4);
            this.radioButton_rcvNodeIndOff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rcvNodeIndOff.Name = "radioButton_rcvNodeIndOff";
            this.radioButton_rcvNodeIndOff.Size = new System.Drawing.Size(48, 19);
            this.radioButton_rcvNodeIndOff.TabIndex = 1;
            this.radioButton_rcvNodeIndOff.TabStop = true;
            this.radioButton_rcvNodeIndOff.Text = "OFF";
            this.radioButton_rcvNodeIndOff.UseVisualStyleBackColor = true;
            // 
            // panel_rssiInfoHeader
            // 
            this.panel_rssiInfoHeader.Controls.Add(this.label_RssiInfo);
            this.panel_rssiInfoHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rssiInfoHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_rssiInfoHeader.Name = "panel_rssiInfoHeader";
            this.panel_rssiInfoHeader.Size = new System.Drawing.Size(152, 24);
            this.panel_rssiInfoHeader.TabIndex = 15;
            // 
            // label_RssiInfo
            // 
            this.label_RssiInfo.AutoSize = true;
            this.label_RssiInfo.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_RssiInfo.Location = new System.Drawing.Point(3, 5);
            this.label_RssiInfo.Name = "label_RssiInfo";
            this.label_RssiInfo.Size = new System.Drawing.Size(109, 15);
            this.label_RssiInfo.TabIndex = 14;
            this.label_RssiInfo.Text = "RSSI Information";
            // 
            // panel_rcvNodeInfHeader
            // 
            this.panel_rcvNodeInfHeader.Controls.Add(this.label_receiveNodeInd);
            this.panel_rcvNodeInfHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rcvNodeInfHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_rcvNodeInfHeader.Name = "panel_rcvNodeInfHeader";
            this.panel_rcvNodeInfHeader.Size = new System.Drawing.Size(152, 24);
            this.panel_rcvNodeInfHeader.TabIndex = 12;
            // 
            // label_receiveNodeInd
            // 
            this.label_receiveNodeInd.AutoSize = true;
            this.label_receiveNodeInd.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_receiveNodeInd.Location = new System.Drawing.Point(3, 6);
            this.label_receiveNodeInd.Name = "label_receiveNodeInd";
            this.label_receiveNodeInd.Size = new System.Drawing.Size(147, 15);
            this.label_receiveNodeInd.TabIndex = 11;
            this.label_receiveNodeInd.Text = "Receive Node Indication";
            // 
            // groupBox_uart
            // 
            this.groupBox_uart.Controls.Add(this.tableLayoutPanel10);
            this.groupBox_uart.Location = new System.Drawing.Point(6, 416);
            this.groupBox_uart.Name = "groupBox_uart";
            this.groupBox_uart.Size = new System.Drawing.Size(391, 61);
            this.groupBox_uart.TabIndex = 9;
            this.groupBox_uart.TabStop = false;
            this.groupBox_uart.Text = "UART転送速度";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.7027F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.2973F));
            this.tableLayoutPanel10.Controls.Add(this.panel_baudrateHeader, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.panel12, 1, 0);
            this.tableLayoutPanel10.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(375, 30);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // panel_baudrateHeader
            // 
            this.panel_baudrateHeader.Controls.Add(this.label_uartBaurate);
            this.panel_baudrateHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_baudrateHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_baudrateHeader.Name = "panel_baudrateHeader";
            this.panel_baudrateHeader.Size = new System.Drawing.Size(154, 24);
            this.panel_baudrateHeader.TabIndex = 53;
            // 
            // groupBox_comSetting
            // 
            this.groupBox_comSetting.Controls.Add(this.tableLayoutPanel_commSetting);
            this.groupBox_comSetting.Location = new System.Drawing.Point(6, 20);
            this.groupBox_comSetting.Name = "groupBox_comSetting";
            this.groupBox_comSetting.Size = new System.Drawing.Size(391, 178);
            this.groupBox_comSetting.TabIndex = 6;
            this.groupBox_comSetting.TabStop = false;
            this.groupBox_comSetting.Text = "通信設定";
            // 
            // tableLayoutPanel_commSetting
            // 
            this.tableLayoutPanel_commSetting.ColumnCount = 2;
            this.tableLayoutPanel_commSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.52187F));
            this.tableLayoutPanel_commSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.47813F));
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel15, 1, 4);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel8, 1, 2);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel16, 1, 3);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_ackHeader, 0, 0);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_retryCount, 1, 1);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel6, 1, 0);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_retryCountHeader, 0, 1);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_transModeHeader, 0, 2);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_formatHeader, 0, 3);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_outputPowerHeader, 0, 4);
            this.tableLayoutPanel_commSetting.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel_commSetting.Name = "tableLayoutPanel_commSetting";
            this.tableLayoutPanel_commSetting.RowCount = 5;
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.Size = new System.Drawing.Size(343, 150);
            this.tableLayoutPanel_commSetting.TabIndex = 75;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.label_outputPowerUnit);
            this.panel15.Controls.Add(this.numericUpDown_outputPow);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel15.Location = new System.Drawing.Point(166, 122);
            this.panel15.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(174, 26);
            this.panel15.TabIndex = 24;
            // 
            // label_outputPowerUnit
            // 
            this.label_outputPowerUnit.AutoSize = true;
            this.label_outputPowerUnit.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_outputPowerUnit.Location = new System.Drawing.Point(92, 3);
            this.label_outputPowerUnit.Name = "label_outputPowerUnit";
            this.label_outputPowerUnit.Size = new System.Drawing.Size(34, 15);
            this.label_outputPowerUnit.TabIndex = 25;
            this.label_outputPowerUnit.Text = "dBm";
            // 
            // numericUpDown_outputPow
            // 
            this.numericUpDown_outputPow.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_outputPow.Location = new System.Drawing.Point(10, 1);
            this.numericUpDown_outputPow.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDown_outputPow.Maximum = new decimal(new int[] {
            13,
            0,
            0,
            0});
            this.numericUpDown_outputPow.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            -2147483648});
            this.numericUpDown_outputPow.Name = "numericUpDown_outputPow";
            this.numericUpDown_outputPow.Size = new System.Drawing.Size(70, 23);
            this.numericUpDown_outputPow.TabIndex = 7;
            this.numericUpDown_outputPow.ValueChanged += new System.EventHandler(this.numericUpDown_outputPow_ValueChanged);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.radioButton_transFrame);
            this.panel8.Controls.Add(this.radioButton_transPayload);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel8.Location = new System.Drawing.Point(166, 62);
            this.panel8.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(174, 26);
            this.panel8.TabIndex = 18;
            // 
            // radioButton_transFrame
            // 
            this.radioButton_transFrame.AutoSize = true;
            this.radioButton_transFrame.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_transFrame.Location = new System.Drawing.Point(80, 4);
            this.radioButton_transFrame.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_transFrame.Name = "radioButton_transFrame";
            this.radioButton_transFrame.Size = new System.Drawing.Size(63, 19);
            this.radioButton_transFrame.TabIndex = 4;
            this.radioButton_transFrame.TabStop = true;
            this.radioButton_transFrame.Text = "Frame";
            this.radioButton_transFrame.UseVisualStyleBackColor = true;
            // 
            // radioButton_transPayload
            // 
            this.radioButton_transPayload.AutoSize = true;
            this.radioButton_transPayload.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_transPayload.Location = new System.Drawing.Point(10, 5);
            this.radioButton_transPayload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_transPayload.Name = "radioButton_transPayload";
            this.radioButton_transPayload.Size = new System.Drawing.Size(70, 19);
            this.radioButton_transPayload.TabIndex = 3;
            this.radioButton_transPayload.TabStop = true;
            this.radioButton_transPayload.Text = "Payload";
            this.radioButton_transPayload.UseVisualStyleBackColor = true;
            this.radioButton_transPayload.CheckedChanged += new System.EventHandler(this.radioButton_transPayload_CheckedChanged);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.radioButton_formatBinary);
            this.panel16.Controls.Add(this.radioButton_formatAscii);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel16.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel16.Location = new System.Drawing.Point(166, 92);
            this.panel16.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(174, 26);
            this.panel16.TabIndex = 21;
            // 
            // radioButton_formatBinary
            // 
            this.radioButton_formatBinary.AutoSize = true;
            this.radioButton_formatBinary.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_formatBinary.Location = new System.Drawing.Point(80, 5);
            this.radioButton_formatBinary.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_formatBinary.Name = "radioButton_formatBinary";
            this.radioButton_formatBinary.Size = new System.Drawing.Size(71, 19);
            this.radioButton_formatBinary.TabIndex = 6;
            this.radioButton_formatBinary.TabStop = true;
            this.radioButton_formatBinary.Text = "BINARY";
            this.radioButton_formatBinary.UseVisualStyleBackColor = true;
            // 
            // radioButton_formatAscii
            // 
            this.radioButton_formatAscii.AutoSize = true;
            this.radioButton_formatAscii.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_formatAscii.Location = new System.Drawing.Point(10, 5);
            this.radioButton_formatAscii.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_formatAscii.Name = "radioButton_formatAscii";
            this.radioButton_formatAscii.Size = new System.Drawing.Size(59, 19);
            this.radioButton_formatAscii.TabIndex = 5;
            this.radioButton_formatAscii.TabStop = true;
            this.radioButton_formatAscii.Text = "ASCII";
            this.radioButton_formatAscii.UseVisualStyleBackColor = true;
            this.radioButton_formatAscii.CheckedChanged += new System.EventHandler(this.radioButton_formatAscii_CheckedChanged);
            // 
            // panel_ackHeader
            // 
            this.panel_ackHeader.Controls.Add(this.label_ack);
            this.panel_ackHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ackHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_ackHeader.Name = "panel_ackHeader";
            this.panel_ackHeader.Size = new System.Drawing.Size(157, 24);
            this.panel_ackHeader.TabIndex = 11;
            // 
            // label_ack
            // 
            this.label_ack.AutoSize = true;
            this.label_ack.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ack.Location = new System.Drawing.Point(3, 6);
            this.label_ack.Name = "label_ack";
            this.label_ack.Size = new System.Drawing.Size(83, 15);
            this.label_ack.TabIndex = 10;
            this.label_ack.Text = "Acknowledge";
            // 
            // panel_retryCount
            // 
            this.panel_retryCount.Controls.Add(this.numericUpDown_retryCount);
            this.panel_retryCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_retryCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_retryCount.Location = new System.Drawing.Point(166, 32);
            this.panel_retryCount.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_retryCount.Name = "panel_retryCount";
            this.panel_retryCount.Size = new System.Drawing.Size(174, 26);
            this.panel_retryCount.TabIndex = 15;
            // 
            // numericUpDown_retryCount
            // 
            this.numericUpDown_retryCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_retryCount.Location = new System.Drawing.Point(9, 1);
            this.numericUpDown_retryCount.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDown_retryCount.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_retryCount.Name = "numericUpDown_retryCount";
            this.numericUpDown_retryCount.Size = new System.Drawing.Size(70, 23);
            this.numericUpDown_retryCount.TabIndex = 2;
            this.numericUpDown_retryCount.ValueChanged += new System.EventHandler(this.numericUpDown_retryCount_ValueChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.radioButton_ackOff);
            this.panel6.Controls.Add(this.radioButton_ackOn);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel6.Location = new System.Drawing.Point(166, 2);
            this.panel6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(174, 26);
            this.panel6.TabIndex = 12;
            // 
            // radioButton_ackOff
            // 
            this.radioButton_ackOff.AutoSize = true;
            this.radioButton_ackOff.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_ackOff.Location = new System.Drawing.Point(80, 3);
            this.radioButton_ackOff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_ackOff.Name = "radioButton_ackOff";
            this.radioButton_ackOff.Size = new System.Drawing.Size(48, 19);
            this.radioButton_ackOff.TabIndex = 1;
            this.radioButton_ackOff.TabStop = true;
            this.radioButton_ackOff.Text = "OFF";
            this.radioButton_ackOff.UseVisualStyleBackColor = true;
            // 
            // radioButton_ackOn
            // 
            this.radioButton_ackOn.AutoSize = true;
            this.radioButton_ackOn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_ackOn.Location = new System.Drawing.Point(9, 2);
            this.radioButton_ackOn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_ackOn.Name = "radioButton_ackOn";
            this.radioButton_ackOn.Size = new System.Drawing.Size(43, 19);
            this.radioButton_ackOn.TabIndex = 0;
            this.radioButton_ackOn.TabStop = true;
            this.radioButton_ackOn.Text = "ON";
            this.radioButton_ackOn.UseVisualStyleBackColor = true;
            this.radioButton_ackOn.CheckedChanged += new System.EventHandler(this.radioButton_ackOn_CheckedChanged);
            // 
            // panel_retryCountHeader
            // 
            this.panel_retryCountHeader.Controls.Add(this.label_retryCount);
            this.panel_retryCountHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_retryCountHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_retryCountHeader.Name = "panel_retryCountHeader";
            this.panel_retryCountHeader.Size = new System.Drawing.Size(157, 24);
            this.panel_retryCountHeader.TabIndex = 14;
            // 
            // label_retryCount
            // 
            this.label_retryCount.AutoSize = true;
            this.label_retryCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_retryCount.Location = new System.Drawing.Point(3, 6);
            this.label_retryCount.Name = "label_retryCount";
            this.label_retryCount.Size = new System.Drawing.Size(75, 15);
            this.label_retryCount.TabIndex = 13;
            this.label_retryCount.Text = "Retry count";
            // 
            // panel_transModeHeader
            // 
            this.panel_transModeHeader.Controls.Add(this.label_transferMode);
            this.panel_transModeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_transModeHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_transModeHeader.Name = "panel_transModeHeader";
            this.panel_transModeHeader.Size = new System.Drawing.Size(157, 24);
            this.panel_transModeHeader.TabIndex = 17;
            // 
            // label_transferMode
            // 
            this.label_transferMode.AutoSize = true;
            this.label_transferMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_transferMode.Location = new System.Drawing.Point(3, 6);
            this.label_transferMode.Name = "label_transferMode";
            this.label_transferMode.Size = new System.Drawing.Size(90, 15);
            this.label_transferMode.TabIndex = 16;
            this.label_transferMode.Text = "Transfer Mode";
            // 
            // panel_formatHeader
            // 
            this.panel_formatHeader.Controls.Add(this.label_formatType);
            this.panel_formatHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_formatHeader.Location = new System.Drawing.Point(3, 93);
            this.panel_formatHeader.Name = "panel_formatHeader";
            this.panel_formatHeader.Size = new System.Drawing.Size(157, 24);
            this.panel_formatHeader.TabIndex = 20;
            // 
            // label_formatType
            // 
            this.label_formatType.AutoSize = true;
            this.label_formatType.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_formatType.Location = new System.Drawing.Point(3, 5);
            this.label_formatType.Name = "label_formatType";
            this.label_formatType.Size = new System.Drawing.Size(50, 15);
            this.label_formatType.TabIndex = 19;
            this.label_formatType.Text = "Format";
            // 
            // panel_outputPowerHeader
            // 
            this.panel_outputPowerHeader.Controls.Add(this.label_outputPow);
            this.panel_outputPowerHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_outputPowerHeader.Location = new System.Drawing.Point(3, 123);
            this.panel_outputPowerHeader.Name = "panel_outputPowerHeader";
            this.panel_outputPowerHeader.Size = new System.Drawing.Size(157, 24);
            this.panel_outputPowerHeader.TabIndex = 23;
            // 
            // label_outputPow
            // 
            this.label_outputPow.AutoSize = true;
            this.label_outputPow.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_outputPow.Location = new System.Drawing.Point(3, 3);
            this.label_outputPow.Name = "label_outputPow";
            this.label_outputPow.Size = new System.Drawing.Size(87, 15);
            this.label_outputPow.TabIndex = 22;
            this.label_outputPow.Text = "Output Power";
            // 
            // groupBox_autoSendSetting
            // 
            this.groupBox_autoSendSetting.Controls.Add(this.tableLayoutPanel_sendSetting);
            this.groupBox_autoSendSetting.Location = new System.Drawing.Point(6, 483);
            this.groupBox_autoSendSetting.Name = "groupBox_autoSendSetting";
            this.groupBox_autoSendSetting.Size = new System.Drawing.Size(771, 90);
            this.groupBox_autoSendSetting.TabIndex = 10;
            this.groupBox_autoSendSetting.TabStop = false;
            this.groupBox_autoSendSetting.Text = "自動送信設定";
            // 
            // tableLayoutPanel_sendSetting
            // 
            this.tableLayoutPanel_sendSetting.ColumnCount = 2;
            this.tableLayoutPanel_sendSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.58177F));
            this.tableLayoutPanel_sendSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.41823F));
            this.tableLayoutPanel_sendSetting.Controls.Add(this.panel_sendTimeHeader, 0, 0);
            this.tableLayoutPanel_sendSetting.Controls.Add(this.panel18, 1, 1);
            this.tableLayoutPanel_sendSetting.Controls.Add(this.panel17, 1, 0);
            this.tableLayoutPanel_sendSetting.Controls.Add(this.panel_sendDataHeader, 0, 1);
            this.tableLayoutPanel_sendSetting.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel_sendSetting.Name = "tableLayoutPanel_sendSetting";
            this.tableLayoutPanel_sendSetting.RowCount = 2;
            this.tableLayoutPanel_sendSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_sendSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_sendSetting.Size = new System.Drawing.Size(746, 60);
            this.tableLayoutPanel_sendSetting.TabIndex = 77;
            // 
            // panel_sendTimeHeader
            // 
            this.panel_sendTimeHeader.Controls.Add(this.label1_sendTime);
            this.panel_sendTimeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sendTimeHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_sendTimeHeader.Name = "panel_sendTimeHeader";
            this.panel_sendTimeHeader.Size = new System.Drawing.Size(155, 24);
            this.panel_sendTimeHeader.TabIndex = 6;
            // 
            // label1_sendTime
            // 
            this.label1_sendTime.AutoSize = true;
            this.label1_sendTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1_sendTime.Location = new System.Drawing.Point(3, 4);
            this.label1_sendTime.Name = "label1_sendTime";
            this.label1_sendTime.Size = new System.Drawing.Size(70, 15);
            this.label1_sendTime.TabIndex = 5;
            this.label1_sendTime.Text = "Send Time";
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.textBox_sendData);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel18.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel18.Location = new System.Drawing.Point(164, 32);
            this.panel18.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(579, 26);
            this.panel18.TabIndex = 11;
            // 
            // textBox_sendData
            // 
            this.textBox_sendData.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox_sendData.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_sendData.Location = new System.Drawing.Point(11, 1);
            this.textBox_sendData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox_sendData.MaxLength = 50;
            this.textBox_sendData.Multiline = true;
            this.textBox_sendData.Name = "textBox_sendData";
            this.textBox_sendData.Size = new System.Drawing.Size(558, 23);
            this.textBox_sendData.TabIndex = 1;
            this.textBox_sendData.WordWrap = false;
            this.textBox_sendData.TextChanged += new System.EventHandler(this.textBox_sendData_TextChanged);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.label_sendTimeUnit);
            this.panel17.Controls.Add(this.numericUpDown_sendTime);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel17.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel17.Location = new System.Drawing.Point(164, 2);
            this.panel17.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(579, 26);
            this.panel17.TabIndex = 8;
            // 
            // label_sendTimeUnit
            // 
            this.label_sendTimeUnit.AutoSize = true;
            this.label_sendTimeUnit.Location = new System.Drawing.Point(84, 3);
            this.label_sendTimeUnit.Name = "label_sendTimeUnit";
            this.label_sendTimeUnit.Size = new System.Drawing.Size(29, 15);
            this.label_sendTimeUnit.TabIndex = 7;
            this.label_sendTimeUnit.Text = "(秒)";
            // 
            // numericUpDown_sendTime
            // 
            this.numericUpDown_sendTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_sendTime.Location = new System.Drawing.Point(11, 0);
            this.numericUpDown_sendTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDown_sendTime.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.numericUpDown_sendTime.Name = "numericUpDown_sendTime";
            this.numericUpDown_sendTime.Size = new System.Drawing.Size(70, 23);
            this.numericUpDown_sendTime.TabIndex = 0;
            this.numericUpDown_sendTime.ValueChanged += new System.EventHandler(this.numericUpDown_sendTime_ValueChanged);
            // 
            // panel_sendDataHeader
            // 
            this.panel_sendDataHeader.Controls.Add(this.label_sendData);
            this.panel_sendDataHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sendDataHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_sendDataHeader.Name = "panel_sendDataHeader";
            this.panel_sendDataHeader.Size = new System.Drawing.Size(155, 24);
            this.panel_sendDataHeader.TabIndex = 10;
            // 
            // label_sendData
            // 
            this.label_sendData.AutoSize = true;
            this.label_sendData.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sendData.Location = new System.Drawing.Point(3, 2);
            this.label_sendData.Name = "label_sendData";
            this.label_sendData.Size = new System.Drawing.Size(68, 15);
            this.label_sendData.TabIndex = 9;
            this.label_sendData.Text = "Send Data";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_generateAesKey);
            this.groupBox1.Controls.Add(this.tableLayoutPanel9);
            this.groupBox1.Location = new System.Drawing.Point(6, 579);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(771, 67);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "データ暗号化";
            // 
            // button_generateAesKey
            // 
            this.button_generateAesKey.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_generateAesKey.Location = new System.Drawing.Point(554, 15);
            this.button_generateAesKey.Name = "button_generateAesKey";
            this.button_generateAesKey.Size = new System.Drawing.Size(100, 46);
            this.button_generateAesKey.TabIndex = 1;
            this.button_generateAesKey.Text = "KEY生成";
            this.button_generateAesKey.UseVisualStyleBackColor = true;
            this.button_generateAesKey.Click += new System.EventHandler(this.button_generateAesKey_Click);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.panel19, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.panel_aesKeyHeader, 0, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(10, 21);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(538, 31);
            this.tableLayoutPanel9.TabIndex = 0;
            // 
            // panel_aesKeyHeader
            // 
            this.panel_aesKeyHeader.Controls.Add(this.label_aesKey);
            this.panel_aesKeyHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_aesKeyHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_aesKeyHeader.Name = "panel_aesKeyHeader";
            this.panel_aesKeyHeader.Size = new System.Drawing.Size(156, 25);
            this.panel_aesKeyHeader.TabIndex = 12;
            // 
            // groupBox_lowPower
            // 
            this.groupBox_lowPower.Controls.Add(this.tableLayoutPanel_lowPowSetting);
            this.groupBox_lowPower.Controls.Add(this.groupBox_current);
            this.groupBox_lowPower.Location = new System.Drawing.Point(403, 19);
            this.groupBox_lowPower.Name = "groupBox_lowPower";
            this.groupBox_lowPower.Size = new System.Drawing.Size(374, 391);
            this.groupBox_lowPower.TabIndex = 12;
            this.groupBox_lowPower.TabStop = false;
            this.groupBox_lowPower.Text = "低消費電力設定";
            // 
            // tableLayoutPanel_lowPowSetting
            // 
            this.tableLayoutPanel_lowPowSetting.ColumnCount = 2;
            this.tableLayoutPanel_lowPowSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.05556F));
            this.tableLayoutPanel_lowPowSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.94444F));
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_sleepModeHeader, 0, 0);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_sleepTime, 1, 1);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_rfLpMode, 1, 4);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_mcuLpMode, 1, 5);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_rxBoost, 1, 3);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_rfMode, 1, 2);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_sleepMode, 1, 0);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_sleepTimeHeader, 0, 1);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_rfModeHeader, 0, 2);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_rBoostHeader, 0, 3);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_rfLpmHeader, 0, 4);
            this.tableLayoutPanel_lowPowSetting.Controls.Add(this.panel_mculpmodeHeader, 0, 5);
            this.tableLayoutPanel_lowPowSetting.Location = new System.Drawing.Point(8, 21);
            this.tableLayoutPanel_lowPowSetting.Name = "tableLayoutPanel_lowPowSetting";
            this.tableLayoutPanel_lowPowSetting.RowCount = 6;
            this.tableLayoutPanel_lowPowSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_lowPowSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_lowPowSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_lowPowSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_lowPowSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel_lowPowSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_lowPowSetting.Size = new System.Drawing.Size(360, 233);
            this.tableLayoutPanel_lowPowSetting.TabIndex = 0;
            // 
            // panel_sleepModeHeader
            // 
            this.panel_sleepModeHeader.Controls.Add(this.label_sleepMode);
            this.panel_sleepModeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepModeHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_sleepModeHeader.Name = "panel_sleepModeHeader";
            this.panel_sleepModeHeader.Size = new System.Drawing.Size(149, 24);
            this.panel_sleepModeHeader.TabIndex = 21;
            // 
            // label_sleepMode
            // 
            this.label_sleepMode.AutoSize = true;
            this.label_sleepMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sleepMode.Location = new System.Drawing.Point(3, 4);
            this.label_sleepMode.Name = "label_sleepMode";
            this.label_sleepMode.Size = new System.Drawing.Size(74, 15);
            this.label_sleepMode.TabIndex = 20;
            this.label_sleepMode.Text = "Sleep Mode";
            // 
            // panel_sleepTime
            // 
            this.panel_sleepTime.Controls.Add(this.label_sleepTimeUnit);
            this.panel_sleepTime.Controls.Add(this.numericUpDown_sleepTime);
            this.panel_sleepTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sleepTime.Location = new System.Drawing.Point(158, 32);
            this.panel_sleepTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sleepTime.Name = "panel_sleepTime";
            this.panel_sleepTime.Size = new System.Drawing.Size(199, 26);
            this.panel_sleepTime.TabIndex = 25;
            // 
            // label_sleepTimeUnit
            // 
            this.label_sleepTimeUnit.AutoSize = true;
            this.label_sleepTimeUnit.Location = new System.Drawing.Point(91, 3);
            this.label_sleepTimeUnit.Name = "label_sleepTimeUnit";
            this.label_sleepTimeUnit.Size = new System.Drawing.Size(71, 15);
            this.label_sleepTimeUnit.TabIndex = 26;
            this.label_sleepTimeUnit.Text = "(x100ミリ秒)";
            // 
            // numericUpDown_sleepTime
            // 
            this.numericUpDown_sleepTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_sleepTime.Location = new System.Drawing.Point(15, 1);
            this.numericUpDown_sleepTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDown_sleepTime.Maximum = new decimal(new int[] {
            864000,
            0,
            0,
            0});
            this.numericUpDown_sleepTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_sleepTime.Name = "numericUpDown_sleepTime";
            this.numericUpDown_sleepTime.Size = new System.Drawing.Size(70, 23);
            this.numericUpDown_sleepTime.TabIndex = 1;
            this.numericUpDown_sleepTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_sleepTime.ValueChanged += new System.EventHandler(this.numericUpDown_sleepTime_ValueChanged);
            // 
            // panel_rfLpMode
            // 
            this.panel_rfLpMode.Controls.Add(this.radioButton_rfLpModeColdStart);
            this.panel_rfLpMode.Controls.Add(this.radioButton_rfLpModeActive);
            this.panel_rfLpMode.Controls.Add(this.radioButton_rfLpModeSleepWarmStart);
            this.panel_rfLpMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rfLpMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_rfLpMode.Location = new System.Drawing.Point(158, 122);
            this.panel_rfLpMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_rfLpMode.Name = "panel_rfLpMode";
            this.panel_rfLpMode.Size = new System.Drawing.Size(199, 76);
            this.panel_rfLpMode.TabIndex = 35;
            // 
            // radioButton_rfLpModeColdStart
            // 
            this.radioButton_rfLpModeColdStart.AutoSize = true;
            this.radioButton_rfLpModeColdStart.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rfLpModeColdStart.Location = new System.Drawing.Point(15, 7);
            this.radioButton_rfLpModeColdStart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rfLpModeColdStart.Name = "radioButton_rfLpModeColdStart";
            this.radioButton_rfLpModeColdStart.Size = new System.Drawing.Size(149, 19);
            this.radioButton_rfLpModeColdStart.TabIndex = 6;
            this.radioButton_rfLpModeColdStart.TabStop = true;
            this.radioButton_rfLpModeColdStart.Text = "Sleep with Cold Start";
            this.radioButton_rfLpModeColdStart.UseVisualStyleBackColor = true;
            this.radioButton_rfLpModeColdStart.Click += new System.EventHandler(this.radioButton_rfLpMode_Click);
            // 
            // radioButton_rfLpModeActive
            // 
            this.radioButton_rfLpModeActive.AutoSize = true;
            this.radioButton_rfLpModeActive.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rfLpModeActive.Location = new System.Drawing.Point(15, 53);
            this.radioButton_rfLpModeActive.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rfLpModeActive.Name = "radioButton_rfLpModeActive";
            this.radioButton_rfLpModeActive.Size = new System.Drawing.Size(61, 19);
            this.radioButton_rfLpModeActive.TabIndex = 8;
            this.radioButton_rfLpModeActive.TabStop = true;
            this.radioButton_rfLpModeActive.Text = "Active";
            this.radioButton_rfLpModeActive.UseVisualStyleBackColor = true;
            this.radioButton_rfLpModeActive.Click += new System.EventHandler(this.radioButton_rfLpMode_Click);
            // 
            // radioButton_rfLpModeSleepWarmStart
            // 
            this.radioButton_rfLpModeSleepWarmStart.AutoSize = true;
            this.radioButton_rfLpModeSleepWarmStart.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rfLpModeSleepWarmStart.Location = new System.Drawing.Point(15, 30);
            this.radioButton_rfLpModeSleepWarmStart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rfLpModeSleepWarmStart.Name = "radioButton_rfLpModeSleepWarmStart";
            this.radioButton_rfLpModeSleepWarmStart.Size = new System.Drawing.Size(159, 19);
            this.radioButton_rfLpModeSleepWarmStart.TabIndex = 7;
            this.radioButton_rfLpModeSleepWarmStart.TabStop = true;
            this.radioButton_rfLpModeSleepWarmStart.Text = "Sleep with Warm Start";
            this.radioButton_rfLpModeSleepWarmStart.UseVisualStyleBackColor = true;
            this.radioButton_rfLpModeSleepWarmStart.Click += new System.EventHandler(this.radioButton_rfLpMode_Click);
            // 
            // panel_mcuLpMode
            // 
            this.panel_mcuLpMode.Controls.Add(this.radioButton_mcuLpModeStop);
            this.panel_mcuLpMode.Controls.Add(this.radioButton_mcuLpModeSleep);
            this.panel_mcuLpMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_mcuLpMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_mcuLpMode.Location = new System.Drawing.Point(158, 202);
            this.panel_mcuLpMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_mcuLpMode.Name = "panel_mcuLpMode";
            this.panel_mcuLpMode.Size = new System.Drawing.Size(199, 29);
            this.panel_mcuLpMode.TabIndex = 38;
            // 
            // radioButton_mcuLpModeStop
            // 
            this.radioButton_mcuLpModeStop.AutoSize = true;
            this.radioButton_mcuLpModeStop.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_mcuLpModeStop.Location = new System.Drawing.Point(15, 5);
            this.radioButton_mcuLpModeStop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_mcuLpModeStop.Name = "radioButton_mcuLpModeStop";
            this.radioButton_mcuLpModeStop.Size = new System.Drawing.Size(57, 19);
            this.radioButton_mcuLpModeStop.TabIndex = 9;
            this.radioButton_mcuLpModeStop.TabStop = true;
            this.radioButton_mcuLpModeStop.Text = "STOP";
            this.radioButton_mcuLpModeStop.UseVisualStyleBackColor = true;
            this.radioButton_mcuLpModeStop.Click += new System.EventHandler(this.radioButton_mcuLpModeStop_Click);
            // 
            // radioButton_mcuLpModeSleep
            // 
            this.radioButton_mcuLpModeSleep.AutoSize = true;
            this.radioButton_mcuLpModeSleep.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_mcuLpModeSleep.Location = new System.Drawing.Point(85, 5);
            this.radioButton_mcuLpModeSleep.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_mcuLpModeSleep.Name = "radioButton_mcuLpModeSleep";
            this.radioButton_mcuLpModeSleep.Size = new System.Drawing.Size(61, 19);
            this.radioButton_mcuLpModeSleep.TabIndex = 11;
            this.radioButton_mcuLpModeSleep.TabStop = true;
            this.radioButton_mcuLpModeSleep.Text = "SLEEP";
            this.radioButton_mcuLpModeSleep.UseVisualStyleBackColor = true;
            this.radioButton_mcuLpModeSleep.Click += new System.EventHandler(this.radioButton_mcuLpModeSleep_Click);
            // 
            // panel_rxBoost
            // 
            this.panel_rxBoost.Controls.Add(this.radioButton_rxBoostOff);
            this.panel_rxBoost.Controls.Add(this.radioButton_rxBoostOn);
            this.panel_rxBoost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rxBoost.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_rxBoost.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel_rxBoost.Location = new System.Drawing.Point(158, 92);
            this.panel_rxBoost.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_rxBoost.Name = "panel_rxBoost";
            this.panel_rxBoost.Size = new System.Drawing.Size(199, 26);
            this.panel_rxBoost.TabIndex = 32;
            // 
            // radioButton_rxBoostOff
            // 
            this.radioButton_rxBoostOff.AutoSize = true;
            this.radioButton_rxBoostOff.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rxBoostOff.Location = new System.Drawing.Point(85, 4);
            this.radioButton_rxBoostOff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rxBoostOff.Name = "radioButton_rxBoostOff";
            this.radioButton_rxBoostOff.Size = new System.Drawing.Size(48, 19);
            this.radioButton_rxBoostOff.TabIndex = 5;
            this.radioButton_rxBoostOff.TabStop = true;
            this.radioButton_rxBoostOff.Text = "OFF";
            this.radioButton_rxBoostOff.UseVisualStyleBackColor = true;
            // 
            // radioButton_rxBoostOn
            // 
            this.radioButton_rxBoostOn.AutoSize = true;
            this.radioButton_rxBoostOn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rxBoostOn.Location = new System.Drawing.Point(15, 4);
            this.radioButton_rxBoostOn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rxBoostOn.Name = "radioButton_rxBoostOn";
            this.radioButton_rxBoostOn.Size = new System.Drawing.Size(43, 19);
            this.radioButton_rxBoostOn.TabIndex = 4;
            this.radioButton_rxBoostOn.TabStop = true;
            this.radioButton_rxBoostOn.Text = "ON";
            this.radioButton_rxBoostOn.UseVisualStyleBackColor = true;
            this.radioButton_rxBoostOn.CheckedChanged += new System.EventHandler(this.radioButton_rxBoostOn_CheckedChanged);
            // 
            // panel_rfMode
            // 
            this.panel_rfMode.Controls.Add(this.radioButton_rfModeTxOnly);
            this.panel_rfMode.Controls.Add(this.radioButton_rfModeTxRx);
            this.panel_rfMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rfMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_rfMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel_rfMode.Location = new System.Drawing.Point(158, 62);
            this.panel_rfMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_rfMode.Name = "panel_rfMode";
            this.panel_rfMode.Size = new System.Drawing.Size(199, 26);
            this.panel_rfMode.TabIndex = 29;
            // 
            // radioButton_rfModeTxOnly
            // 
            this.radioButton_rfModeTxOnly.AutoSize = true;
            this.radioButton_rfModeTxOnly.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rfModeTxOnly.Location = new System.Drawing.Point(85, 4);
            this.radioButton_rfModeTxOnly.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rfModeTxOnly.Name = "radioButton_rfModeTxOnly";
            this.radioButton_rfModeTxOnly.Size = new System.Drawing.Size(69, 19);
            this.radioButton_rfModeTxOnly.TabIndex = 3;
            this.radioButton_rfModeTxOnly.TabStop = true;
            this.radioButton_rfModeTxOnly.Text = "Tx Only";
            this.radioButton_rfModeTxOnly.UseVisualStyleBackColor = true;
            // 
            // radioButton_rfModeTxRx
            // 
            this.radioButton_rfModeTxRx.AutoSize = true;
            this.radioButton_rfModeTxRx.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rfModeTxRx.Location = new System.Drawing.Point(15, 4);
            this.radioButton_rfModeTxRx.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rfModeTxRx.Name = "radioButton_rfModeTxRx";
            this.radioButton_rfModeTxRx.Size = new System.Drawing.Size(54, 19);
            this.radioButton_rfModeTxRx.TabIndex = 2;
            this.radioButton_rfModeTxRx.TabStop = true;
            this.radioButton_rfModeTxRx.Text = "TxRx";
            this.radioButton_rfModeTxRx.UseVisualStyleBackColor = true;
            this.radioButton_rfModeTxRx.CheckedChanged += new System.EventHandler(this.radioButton_rfModeTxRx_CheckedChanged);
            // 
            // panel_sleepMode
            // 
            this.panel_sleepMode.Controls.Add(this.comboBox_sleepMode);
            this.panel_sleepMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sleepMode.Location = new System.Drawing.Point(158, 2);
            this.panel_sleepMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sleepMode.Name = "panel_sleepMode";
            this.panel_sleepMode.Size = new System.Drawing.Size(199, 26);
            this.panel_sleepMode.TabIndex = 22;
            // 
            // comboBox_sleepMode
            // 
            this.comboBox_sleepMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sleepMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_sleepMode.FormattingEnabled = true;
            this.comboBox_sleepMode.Items.AddRange(new object[] {
            "No Sleep",
            "Timer Wakeup",
            "INT Wakeup (Tx continue)",
            "INT Wakeup (One time Tx)",
            "UART Wakeup"});
            this.comboBox_sleepMode.Location = new System.Drawing.Point(15, 0);
            this.comboBox_sleepMode.Name = "comboBox_sleepMode";
            this.comboBox_sleepMode.Size = new System.Drawing.Size(182, 23);
            this.comboBox_sleepMode.TabIndex = 0;
            this.comboBox_sleepMode.SelectedValueChanged += new System.EventHandler(this.comboBox_sleepMode_SelectedValueChanged);
            // 
            // panel_sleepTimeHeader
            // 
            this.panel_sleepTimeHeader.Controls.Add(this.label_sleepTime);
            this.panel_sleepTimeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepTimeHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_sleepTimeHeader.Name = "panel_sleepTimeHeader";
            this.panel_sleepTimeHeader.Size = new System.Drawing.Size(149, 24);
            this.panel_sleepTimeHeader.TabIndex = 24;
            // 
            // label_sleepTime
            // 
            this.label_sleepTime.AutoSize = true;
            this.label_sleepTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sleepTime.Location = new System.Drawing.Point(3, 5);
            this.label_sleepTime.Name = "label_sleepTime";
            this.label_sleepTime.Size = new System.Drawing.Size(73, 15);
            this.label_sleepTime.TabIndex = 23;
            this.label_sleepTime.Text = "Sleep Time";
            // 
            // panel_rfModeHeader
            // 
            this.panel_rfModeHeader.Controls.Add(this.label_rfMode);
            this.panel_rfModeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rfModeHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_rfModeHeader.Name = "panel_rfModeHeader";
            this.panel_rfModeHeader.Size = new System.Drawing.Size(149, 24);
            this.panel_rfModeHeader.TabIndex = 28;
            // 
            // label_rfMode
            // 
            this.label_rfMode.AutoSize = true;
            this.label_rfMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_rfMode.Location = new System.Drawing.Point(3, 3);
            this.label_rfMode.Name = "label_rfMode";
            this.label_rfMode.Size = new System.Drawing.Size(57, 15);
            this.label_rfMode.TabIndex = 27;
            this.label_rfMode.Text = "RF Mode";
            // 
            // panel_rBoostHeader
            // 
            this.panel_rBoostHeader.Controls.Add(this.label_rxBoostHeader);
            this.panel_rBoostHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rBoostHeader.Location = new System.Drawing.Point(3, 93);
            this.panel_rBoostHeader.Name = "panel_rBoostHeader";
            this.panel_rBoostHeader.Size = new System.Drawing.Size(149, 24);
            this.panel_rBoostHeader.TabIndex = 31;
            // 
            // label_rxBoostHeader
            // 
            this.label_rxBoostHeader.AutoSize = true;
            this.label_rxBoostHeader.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_rxBoostHeader.Location = new System.Drawing.Point(4, 5);
            this.label_rxBoostHeader.Name = "label_rxBoostHeader";
            this.label_rxBoostHeader.Size = new System.Drawing.Size(59, 15);
            this.label_rxBoostHeader.TabIndex = 30;
            this.label_rxBoostHeader.Text = "Rx Boost";
            // 
            // panel_rfLpmHeader
            // 
            this.panel_rfLpmHeader.Controls.Add(this.label_rfLpMode);
            this.panel_rfLpmHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rfLpmHeader.Location = new System.Drawing.Point(3, 123);
            this.panel_rfLpmHeader.Name = "panel_rfLpmHeader";
            this.panel_rfLpmHeader.Size = new System.Drawing.Size(149, 74);
            this.panel_rfLpmHeader.TabIndex = 34;
            // 
            // label_rfLpMode
            // 
            this.label_rfLpMode.AutoSize = true;
            this.label_rfLpMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_rfLpMode.Location = new System.Drawing.Point(4, 31);
            this.label_rfLpMode.Name = "label_rfLpMode";
            this.label_rfLpMode.Size = new System.Drawing.Size(125, 15);
            this.label_rfLpMode.TabIndex = 33;
            this.label_rfLpMode.Text = "RF Low Power Mode";
            // 
            // panel_mculpmodeHeader
            // 
            this.panel_mculpmodeHeader.Controls.Add(this.label_mcuLpMode);
            this.panel_mculpmodeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_mculpmodeHeader.Location = new System.Drawing.Point(3, 203);
            this.panel_mculpmodeHeader.Name = "panel_mculpmodeHeader";
            this.panel_mculpmodeHeader.Size = new System.Drawing.Size(149, 27);
            this.panel_mculpmodeHeader.TabIndex = 37;
            // 
            // label_mcuLpMode
            // 
            this.label_mcuLpMode.AutoSize = true;
            this.label_mcuLpMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_mcuLpMode.Location = new System.Drawing.Point(3, 7);
            this.label_mcuLpMode.Name = "label_mcuLpMode";
            this.label_mcuLpMode.Size = new System.Drawing.Size(137, 15);
            this.label_mcuLpMode.TabIndex = 36;
            this.label_mcuLpMode.Text = "MCU Low Power Mode";
            // 
            // groupBox_current
            // 
            this.groupBox_current.Controls.Add(this.tableLayoutPanel_currentConsummption);
            this.groupBox_current.Location = new System.Drawing.Point(8, 262);
            this.groupBox_current.Name = "groupBox_current";
            this.groupBox_current.Size = new System.Drawing.Size(360, 120);
            this.groupBox_current.TabIndex = 79;
            this.groupBox_current.TabStop = false;
            this.groupBox_current.Text = "<消費電流>";
            // 
            // tableLayoutPanel_currentConsummption
            // 
            this.tableLayoutPanel_currentConsummption.ColumnCount = 2;
            this.tableLayoutPanel_currentConsummption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.64706F));
            this.tableLayoutPanel_currentConsummption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.35294F));
            this.tableLayoutPanel_currentConsummption.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel_currentConsummption.Controls.Add(this.panel3, 1, 1);
            this.tableLayoutPanel_currentConsummption.Controls.Add(this.panel_idleCurrentConsumptionHeader, 0, 0);
            this.tableLayoutPanel_currentConsummption.Controls.Add(this.panel_sendingCurrentCousumption, 0, 1);
            this.tableLayoutPanel_currentConsummption.Controls.Add(this.panel_sleepCurrentConsumptionHeader, 0, 2);
            this.tableLayoutPanel_currentConsummption.Controls.Add(this.panel_sleepCurrent, 1, 2);
            this.tableLayoutPanel_currentConsummption.Location = new System.Drawing.Point(10, 20);
            this.tableLayoutPanel_currentConsummption.Name = "tableLayoutPanel_currentConsummption";
            this.tableLayoutPanel_currentConsummption.RowCount = 3;
            this.tableLayoutPanel_currentConsummption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_currentConsummption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_currentConsummption.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_currentConsummption.Size = new System.Drawing.Size(340, 90);
            this.tableLayoutPanel_currentConsummption.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label_idleCurrentValue);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(148, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(189, 24);
            this.panel4.TabIndex = 2;
            // 
            // label_idleCurrentValue
            // 
            this.label_idleCurrentValue.AutoSize = true;
            this.label_idleCurrentValue.Location = new System.Drawing.Point(5, 5);
            this.label_idleCurrentValue.Name = "label_idleCurrentValue";
            this.label_idleCurrentValue.Size = new System.Drawing.Size(27, 15);
            this.label_idleCurrentValue.TabIndex = 0;
            this.label_idleCurrentValue.Text = "mA";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label_sendingCurrentValue);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(148, 33);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(189, 24);
            this.panel3.TabIndex = 1;
            // 
            // label_sendingCurrentValue
            // 
            this.label_sendingCurrentValue.AutoSize = true;
            this.label_sendingCurrentValue.Location = new System.Drawing.Point(5, 4);
            this.label_sendingCurrentValue.Name = "label_sendingCurrentValue";
            this.label_sendingCurrentValue.Size = new System.Drawing.Size(27, 15);
            this.label_sendingCurrentValue.TabIndex = 0;
            this.label_sendingCurrentValue.Text = "mA";
            // 
            // panel_idleCurrentConsumptionHeader
            // 
            this.panel_idleCurrentConsumptionHeader.Controls.Add(this.label_rfStatusAtIdle);
            this.panel_idleCurrentConsumptionHeader.Controls.Add(this.label_idleCurrentConsumptionHeader);
            this.panel_idleCurrentConsumptionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_idleCurrentConsumptionHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_idleCurrentConsumptionHeader.Name = "panel_idleCurrentConsumptionHeader";
            this.panel_idleCurrentConsumptionHeader.Size = new System.Drawing.Size(139, 24);
            this.panel_idleCurrentConsumptionHeader.TabIndex = 0;
            // 
            // label_rfStatusAtIdle
            // 
            this.label_rfStatusAtIdle.AutoSize = true;
            this.label_rfStatusAtIdle.Location = new System.Drawing.Point(56, 5);
            this.label_rfStatusAtIdle.Name = "label_rfStatusAtIdle";
            this.label_rfStatusAtIdle.Size = new System.Drawing.Size(29, 15);
            this.label_rfStatusAtIdle.TabIndex = 0;
            this.label_rfStatusAtIdle.Text = "(－)";
            // 
            // label_idleCurrentConsumptionHeader
            // 
            this.label_idleCurrentConsumptionHeader.AutoSize = true;
            this.label_idleCurrentConsumptionHeader.Location = new System.Drawing.Point(7, 5);
            this.label_idleCurrentConsumptionHeader.Name = "label_idleCurrentConsumptionHeader";
            this.label_idleCurrentConsumptionHeader.Size = new System.Drawing.Size(39, 15);
            this.label_idleCurrentConsumptionHeader.TabIndex = 0;
            this.label_idleCurrentConsumptionHeader.Text = "IDLE ";
            // 
            // panel_sendingCurrentCousumption
            // 
            this.panel_sendingCurrentCousumption.Controls.Add(this.label_rfStatusAtSending);
            this.panel_sendingCurrentCousumption.Controls.Add(this.label_sendingCurrent);
            this.panel_sendingCurrentCousumption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sendingCurrentCousumption.Location = new System.Drawing.Point(3, 33);
            this.panel_sendingCurrentCousumption.Name = "panel_sendingCurrentCousumption";
            this.panel_sendingCurrentCousumption.Size = new System.Drawing.Size(139, 24);
            this.panel_sendingCurrentCousumption.TabIndex = 1;
            // 
            // label_rfStatusAtSending
            // 
            this.label_rfStatusAtSending.AutoSize = true;
            this.label_rfStatusAtSending.Location = new System.Drawing.Point(56, 4);
            this.label_rfStatusAtSending.Name = "label_rfStatusAtSending";
            this.label_rfStatusAtSending.Size = new System.Drawing.Size(33, 15);
            this.label_rfStatusAtSending.TabIndex = 0;
            this.label_rfStatusAtSending.Text = "(TX)";
            // 
            // label_sendingCurrent
            // 
            this.label_sendingCurrent.AutoSize = true;
            this.label_sendingCurrent.Location = new System.Drawing.Point(7, 4);
            this.label_sendingCurrent.Name = "label_sendingCurrent";
            this.label_sendingCurrent.Size = new System.Drawing.Size(43, 15);
            this.label_sendingCurrent.TabIndex = 0;
            this.label_sendingCurrent.Text = "送信中";
            // 
            // panel_sleepCurrentConsumptionHeader
            // 
            this.panel_sleepCurrentConsumptionHeader.Controls.Add(this.label_rfStatusAtSleep);
            this.panel_sleepCurrentConsumptionHeader.Controls.Add(this.label_sleepCurrentHeader);
            this.panel_sleepCurrentConsumptionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepCurrentConsumptionHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_sleepCurrentConsumptionHeader.Name = "panel_sleepCurrentConsumptionHeader";
            this.panel_sleepCurrentConsumptionHeader.Size = new System.Drawing.Size(139, 24);
            this.panel_sleepCurrentConsumptionHeader.TabIndex = 3;
            // 
            // label_rfStatusAtSleep
            // 
            this.label_rfStatusAtSleep.AutoSize = true;
            this.label_rfStatusAtSleep.Location = new System.Drawing.Point(56, 5);
            this.label_rfStatusAtSleep.Name = "label_rfStatusAtSleep";
            this.label_rfStatusAtSleep.Size = new System.Drawing.Size(29, 15);
            this.label_rfStatusAtSleep.TabIndex = 0;
            this.label_rfStatusAtSleep.Text = "(－)";
            // 
            // label_sleepCurrentHeader
            // 
            this.label_sleepCurrentHeader.AutoSize = true;
            this.label_sleepCurrentHeader.Location = new System.Drawing.Point(7, 5);
            this.label_sleepCurrentHeader.Name = "label_sleepCurrentHeader";
            this.label_sleepCurrentHeader.Size = new System.Drawing.Size(43, 15);
            this.label_sleepCurrentHeader.TabIndex = 0;
            this.label_sleepCurrentHeader.Text = "Sleep ";
            // 
            // panel_sleepCurrent
            // 
            this.panel_sleepCurrent.Controls.Add(this.label_sleepCurrentValue);
            this.panel_sleepCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepCurrent.Location = new System.Drawing.Point(148, 63);
            this.panel_sleepCurrent.Name = "panel_sleepCurrent";
            this.panel_sleepCurrent.Size = new System.Drawing.Size(189, 24);
            this.panel_sleepCurrent.TabIndex = 4;
            // 
            // label_sleepCurrentValue
            // 
            this.label_sleepCurrentValue.AutoSize = true;
            this.label_sleepCurrentValue.Location = new System.Drawing.Point(5, 5);
            this.label_sleepCurrentValue.Name = "label_sleepCurrentValue";
            this.label_sleepCurrentValue.Size = new System.Drawing.Size(27, 15);
            this.label_sleepCurrentValue.TabIndex = 0;
            this.label_sleepCurrentValue.Text = "mA";
            // 
            // panel_panid
            // 
            this.panel_panid.Controls.Add(this.label_panIdRange);
            this.panel_panid.Controls.Add(this.idTextBox_panId);
            this.panel_panid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_panid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_panid.Location = new System.Drawing.Point(113, 2);
            this.panel_panid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_panid.Name = "panel_panid";
            this.panel_panid.Size = new System.Drawing.Size(184, 26);
            this.panel_panid.TabIndex = 14;
            // 
            // label_panIdRange
            // 
            this.label_panIdRange.AutoSize = true;
            this.label_panIdRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_panIdRange.Location = new System.Drawing.Point(86, 6);
            this.label_panIdRange.Name = "label_panIdRange";
            this.label_panIdRange.Size = new System.Drawing.Size(93, 15);
            this.label_panIdRange.TabIndex = 13;
            this.label_panIdRange.Text = "(0001 ～ FFFE)";
            // 
            // idTextBox_panId
            // 
            this.idTextBox_panId.Location = new System.Drawing.Point(0, 2);
            this.idTextBox_panId.MaxLength = 4;
            this.idTextBox_panId.Name = "idTextBox_panId";
            this.idTextBox_panId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_panId.TabIndex = 0;
            this.idTextBox_panId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_panId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_panId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // label_panId
            // 
            this.label_panId.AutoSize = true;
            this.label_panId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_panId.Location = new System.Drawing.Point(2, 5);
            this.label_panId.Name = "label_panId";
            this.label_panId.Size = new System.Drawing.Size(49, 15);
            this.label_panId.TabIndex = 11;
            this.label_panId.Text = "PAN ID";
            // 
            // groupBox_Routing
            // 
            this.groupBox_Routing.Controls.Add(this.tableLayoutPanel_Routing);
            this.groupBox_Routing.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox_Routing.Location = new System.Drawing.Point(10, 117);
            this.groupBox_Routing.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_Routing.Name = "groupBox_Routing";
            this.groupBox_Routing.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_Routing.Size = new System.Drawing.Size(312, 182);
            this.groupBox_Routing.TabIndex = 30;
            this.groupBox_Routing.TabStop = false;
            this.groupBox_Routing.Text = "中継設定";
            // 
            // tableLayoutPanel_Routing
            // 
            this.tableLayoutPanel_Routing.ColumnCount = 2;
            this.tableLayoutPanel_Routing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.55172F));
            this.tableLayoutPanel_Routing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.44828F));
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_endRouteId, 1, 4);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_endIdHeader, 0, 4);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_2ndRouterIdHeader, 0, 2);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_3rdRouteId, 1, 3);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_1stRouteIdHeader, 0, 1);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_hopCounterHeader, 0, 0);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_2ndRouteId, 1, 2);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_hopCount, 1, 0);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_1stRouteId, 1, 1);
            this.tableLayoutPanel_Routing.Controls.Add(this.panel_3rdRouterIdHeader, 0, 3);
            this.tableLayoutPanel_Routing.Location = new System.Drawing.Point(6, 21);
            this.tableLayoutPanel_Routing.Name = "tableLayoutPanel_Routing";
            this.tableLayoutPanel_Routing.RowCount = 5;
            this.tableLayoutPanel_Routing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Routing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Routing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Routing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Routing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Routing.Size = new System.Drawing.Size(290, 150);
            this.tableLayoutPanel_Routing.TabIndex = 0;
            // 
            // panel_endRouteId
            // 
            this.panel_endRouteId.Controls.Add(this.idTextBox_endId);
            this.panel_endRouteId.Controls.Add(this.label_endIdRange);
            this.panel_endRouteId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_endRouteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_endRouteId.Location = new System.Drawing.Point(108, 122);
            this.panel_endRouteId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_endRouteId.Name = "panel_endRouteId";
            this.panel_endRouteId.Size = new System.Drawing.Size(179, 26);
            this.panel_endRouteId.TabIndex = 45;
            // 
            // idTextBox_endId
            // 
            this.idTextBox_endId.Location = new System.Drawing.Point(0, 2);
            this.idTextBox_endId.MaxLength = 4;
            this.idTextBox_endId.Name = "idTextBox_endId";
            this.idTextBox_endId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_endId.TabIndex = 7;
            this.idTextBox_endId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_endId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_endId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // label_endIdRange
            // 
            this.label_endIdRange.AutoSize = true;
            this.label_endIdRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_endIdRange.Location = new System.Drawing.Point(81, 5);
            this.label_endIdRange.Name = "label_endIdRange";
            this.label_endIdRange.Size = new System.Drawing.Size(93, 15);
            this.label_endIdRange.TabIndex = 49;
            this.label_endIdRange.Text = "(0000 ～ FFFE)";
            // 
            // panel_endIdHeader
            // 
            this.panel_endIdHeader.Controls.Add(this.label_endId);
            this.panel_endIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_endIdHeader.Location = new System.Drawing.Point(3, 123);
            this.panel_endIdHeader.Name = "panel_endIdHeader";
            this.panel_endIdHeader.Size = new System.Drawing.Size(99, 24);
            this.panel_endIdHeader.TabIndex = 40;
            // 
            // label_endId
            // 
            this.label_endId.AutoSize = true;
            this.label_endId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_endId.Location = new System.Drawing.Point(9, 4);
            this.label_endId.Name = "label_endId";
            this.label_endId.Size = new System.Drawing.Size(46, 15);
            this.label_endId.TabIndex = 39;
            this.label_endId.Text = "End ID";
            // 
            // panel_2ndRouterIdHeader
            // 
            this.panel_2ndRouterIdHeader.Controls.Add(this.label_2ndRouteId);
            this.panel_2ndRouterIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_2ndRouterIdHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_2ndRouterIdHeader.Name = "panel_2ndRouterIdHeader";
            this.panel_2ndRouterIdHeader.Size = new System.Drawing.Size(99, 24);
            this.panel_2ndRouterIdHeader.TabIndex = 36;
            // 
            // label_2ndRouteId
            // 
            this.label_2ndRouteId.AutoSize = true;
            this.label_2ndRouteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_2ndRouteId.Location = new System.Drawing.Point(7, 5);
            this.label_2ndRouteId.Name = "label_2ndRouteId";
            this.label_2ndRouteId.Size = new System.Drawing.Size(84, 15);
            this.label_2ndRouteId.TabIndex = 35;
            this.label_2ndRouteId.Text = "2nd Route ID";
            // 
            // panel_3rdRouteId
            // 
            this.panel_3rdRouteId.Controls.Add(this.idTextBox_3rdRouteId);
            this.panel_3rdRouteId.Controls.Add(this.label_3rdRouteIdRange);
            this.panel_3rdRouteId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_3rdRouteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_3rdRouteId.Location = new System.Drawing.Point(108, 92);
            this.panel_3rdRouteId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_3rdRouteId.Name = "panel_3rdRouteId";
            this.panel_3rdRouteId.Size = new System.Drawing.Size(179, 26);
            this.panel_3rdRouteId.TabIndex = 44;
            // 
            // idTextBox_3rdRouteId
            // 
            this.idTextBox_3rdRouteId.Location = new System.Drawing.Point(0, 2);
            this.idTextBox_3rdRouteId.MaxLength = 4;
            this.idTextBox_3rdRouteId.Name = "idTextBox_3rdRouteId";
            this.idTextBox_3rdRouteId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_3rdRouteId.TabIndex = 6;
            this.idTextBox_3rdRouteId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_3rdRouteId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_3rdRouteId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // label_3rdRouteIdRange
            // 
            this.label_3rdRouteIdRange.AutoSize = true;
            this.label_3rdRouteIdRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_3rdRouteIdRange.Location = new System.Drawing.Point(81, 4);
            this.label_3rdRouteIdRange.Name = "label_3rdRouteIdRange";
            this.label_3rdRouteIdRange.Size = new System.Drawing.Size(93, 15);
            this.label_3rdRouteIdRange.TabIndex = 48;
            this.label_3rdRouteIdRange.Text = "(0001 ～ FFFE)";
            // 
            // panel_1stRouteIdHeader
            // 
            this.panel_1stRouteIdHeader.Controls.Add(this.label_1stRouteId);
            this.panel_1stRouteIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_1stRouteIdHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_1stRouteIdHeader.Name = "panel_1stRouteIdHeader";
            this.panel_1stRouteIdHeader.Size = new System.Drawing.Size(99, 24);
            this.panel_1stRouteIdHeader.TabIndex = 34;
            // 
            // label_1stRouteId
            // 
            this.label_1stRouteId.AutoSize = true;
            this.label_1stRouteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_1stRouteId.Location = new System.Drawing.Point(7, 4);
            this.label_1stRouteId.Name = "label_1stRouteId";
            this.label_1stRouteId.Size = new System.Drawing.Size(81, 15);
            this.label_1stRouteId.TabIndex = 33;
            this.label_1stRouteId.Text = "1st Route ID";
            // 
            // panel_hopCounterHeader
            // 
            this.panel_hopCounterHeader.Controls.Add(this.label_hopCount);
            this.panel_hopCounterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_hopCounterHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_hopCounterHeader.Name = "panel_hopCounterHeader";
            this.panel_hopCounterHeader.Size = new System.Drawing.Size(99, 24);
            this.panel_hopCounterHeader.TabIndex = 31;
            // 
            // label_hopCount
            // 
            this.label_hopCount.AutoSize = true;
            this.label_hopCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_hopCount.Location = new System.Drawing.Point(7, 6);
            this.label_hopCount.Name = "label_hopCount";
            this.label_hopCount.Size = new System.Drawing.Size(68, 15);
            this.label_hopCount.TabIndex = 32;
            this.label_hopCount.Text = "Hop Count";
            // 
            // panel_2ndRouteId
            // 
            this.panel_2ndRouteId.Controls.Add(this.idTextBox_2ndRouteId);
            this.panel_2ndRouteId.Controls.Add(this.label_2ndRouteIdRange);
            this.panel_2ndRouteId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_2ndRouteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_2ndRouteId.Location = new System.Drawing.Point(108, 62);
            this.panel_2ndRouteId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_2ndRouteId.Name = "panel_2ndRouteId";
            this.panel_2ndRouteId.Size = new System.Drawing.Size(179, 26);
            this.panel_2ndRouteId.TabIndex = 43;
            // 
            // idTextBox_2ndRouteId
            // 
            this.idTextBox_2ndRouteId.Location = new System.Drawing.Point(0, 3);
            this.idTextBox_2ndRouteId.MaxLength = 4;
            this.idTextBox_2ndRouteId.Name = "idTextBox_2ndRouteId";
            this.idTextBox_2ndRouteId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_2ndRouteId.TabIndex = 5;
            this.idTextBox_2ndRouteId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_2ndRouteId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_2ndRouteId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // label_2ndRouteIdRange
            // 
            this.label_2ndRouteIdRange.AutoSize = true;
            this.label_2ndRouteIdRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_2ndRouteIdRange.Location = new System.Drawing.Point(81, 6);
            this.label_2ndRouteIdRange.Name = "label_2ndRouteIdRange";
            this.label_2ndRouteIdRange.Size = new System.Drawing.Size(93, 15);
            this.label_2ndRouteIdRange.TabIndex = 47;
            this.label_2ndRouteIdRange.Text = "(0001 ～ FFFE)";
            // 
            // panel_hopCount
            // 
            this.panel_hopCount.Controls.Add(this.numericUpDown_hopCount);
            this.panel_hopCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_hopCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_hopCount.Location = new System.Drawing.Point(108, 2);
            this.panel_hopCount.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_hopCount.Name = "panel_hopCount";
            this.panel_hopCount.Size = new System.Drawing.Size(179, 26);
            this.panel_hopCount.TabIndex = 41;
            // 
            // numericUpDown_hopCount
            // 
            this.numericUpDown_hopCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_hopCount.Location = new System.Drawing.Point(0, 2);
            this.numericUpDown_hopCount.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDown_hopCount.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown_hopCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_hopCount.Name = "numericUpDown_hopCount";
            this.numericUpDown_hopCount.Size = new System.Drawing.Size(70, 23);
            this.numericUpDown_hopCount.TabIndex = 3;
            this.numericUpDown_hopCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_hopCount.ValueChanged += new System.EventHandler(this.numericUpDown_hopCount_ValueChanged);
            // 
            // panel_1stRouteId
            // 
            this.panel_1stRouteId.Controls.Add(this.idTextBox_1stRouteId);
            this.panel_1stRouteId.Controls.Add(this.label_1stRouteIdRange);
            this.panel_1stRouteId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_1stRouteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_1stRouteId.Location = new System.Drawing.Point(108, 32);
            this.panel_1stRouteId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_1stRouteId.Name = "panel_1stRouteId";
            this.panel_1stRouteId.Size = new System.Drawing.Size(179, 26);
            this.panel_1stRouteId.TabIndex = 42;
            // 
            // idTextBox_1stRouteId
            // 
            this.idTextBox_1stRouteId.Location = new System.Drawing.Point(0, 2);
            this.idTextBox_1stRouteId.MaxLength = 4;
            this.idTextBox_1stRouteId.Name = "idTextBox_1stRouteId";
            this.idTextBox_1stRouteId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_1stRouteId.TabIndex = 4;
            this.idTextBox_1stRouteId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_1stRouteId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_1stRouteId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // label_1stRouteIdRange
            // 
            this.label_1stRouteIdRange.AutoSize = true;
            this.label_1stRouteIdRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_1stRouteIdRange.Location = new System.Drawing.Point(80, 5);
            this.label_1stRouteIdRange.Name = "label_1stRouteIdRange";
            this.label_1stRouteIdRange.Size = new System.Drawing.Size(93, 15);
            this.label_1stRouteIdRange.TabIndex = 46;
            this.label_1stRouteIdRange.Text = "(0001 ～ FFFE)";
            // 
            // panel_3rdRouterIdHeader
            // 
            this.panel_3rdRouterIdHeader.Controls.Add(this.label_3rdRouteId);
            this.panel_3rdRouterIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_3rdRouterIdHeader.Location = new System.Drawing.Point(3, 93);
            this.panel_3rdRouterIdHeader.Name = "panel_3rdRouterIdHeader";
            this.panel_3rdRouterIdHeader.Size = new System.Drawing.Size(99, 24);
            this.panel_3rdRouterIdHeader.TabIndex = 38;
            // 
            // label_3rdRouteId
            // 
            this.label_3rdRouteId.AutoSize = true;
            this.label_3rdRouteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_3rdRouteId.Location = new System.Drawing.Point(8, 5);
            this.label_3rdRouteId.Name = "label_3rdRouteId";
            this.label_3rdRouteId.Size = new System.Drawing.Size(83, 15);
            this.label_3rdRouteId.TabIndex = 37;
            this.label_3rdRouteId.Text = "3rd Route ID";
            // 
            // button_load
            // 
            this.button_load.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_load.Location = new System.Drawing.Point(222, 10);
            this.button_load.Name = "button_load";
            this.button_load.Size = new System.Drawing.Size(100, 46);
            this.button_load.TabIndex = 2;
            this.button_load.Text = "初期値";
            this.button_load.UseVisualStyleBackColor = true;
            this.button_load.Click += new System.EventHandler(this.button_load_Click);
            // 
            // checkBox_detailParam
            // 
            this.checkBox_detailParam.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_detailParam.Location = new System.Drawing.Point(328, 10);
            this.checkBox_detailParam.Name = "checkBox_detailParam";
            this.checkBox_detailParam.Size = new System.Drawing.Size(100, 46);
            this.checkBox_detailParam.TabIndex = 5;
            this.checkBox_detailParam.Text = "詳細";
            this.checkBox_detailParam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_detailParam.UseVisualStyleBackColor = true;
            this.checkBox_detailParam.CheckedChanged += new System.EventHandler(this.checkBox_detailParam_CheckedChanged);
            this.checkBox_detailParam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBox_detailParam_KeyPress);
            // 
            // groupBox_networkAddress
            // 
            this.groupBox_networkAddress.Controls.Add(this.tableLayoutPanel_networkAddr);
            this.groupBox_networkAddress.Controls.Add(this.groupBox_Routing);
            this.groupBox_networkAddress.Location = new System.Drawing.Point(10, 301);
            this.groupBox_networkAddress.Name = "groupBox_networkAddress";
            this.groupBox_networkAddress.Size = new System.Drawing.Size(332, 307);
            this.groupBox_networkAddress.TabIndex = 4;
            this.groupBox_networkAddress.TabStop = false;
            this.groupBox_networkAddress.Text = "ネットワークアドレス設定";
            // 
            // tableLayoutPanel_networkAddr
            // 
            this.tableLayoutPanel_networkAddr.ColumnCount = 2;
            this.tableLayoutPanel_networkAddr.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.66667F));
            this.tableLayoutPanel_networkAddr.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.33333F));
            this.tableLayoutPanel_networkAddr.Controls.Add(this.panel_dstid, 1, 2);
            this.tableLayoutPanel_networkAddr.Controls.Add(this.panel_dstIdHeader, 0, 2);
            this.tableLayoutPanel_networkAddr.Controls.Add(this.panel_ownidHeader, 0, 1);
            this.tableLayoutPanel_networkAddr.Controls.Add(this.panel_ownid, 1, 1);
            this.tableLayoutPanel_networkAddr.Controls.Add(this.panel_panIdHeader, 0, 0);
            this.tableLayoutPanel_networkAddr.Controls.Add(this.panel_panid, 1, 0);
            this.tableLayoutPanel_networkAddr.Location = new System.Drawing.Point(10, 22);
            this.tableLayoutPanel_networkAddr.Name = "tableLayoutPanel_networkAddr";
            this.tableLayoutPanel_networkAddr.RowCount = 3;
            this.tableLayoutPanel_networkAddr.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_networkAddr.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_networkAddr.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_networkAddr.Size = new System.Drawing.Size(300, 90);
            this.tableLayoutPanel_networkAddr.TabIndex = 10;
            // 
            // panel_dstIdHeader
            // 
            this.panel_dstIdHeader.Controls.Add(this.label_dstid);
            this.panel_dstIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dstIdHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_dstIdHeader.Name = "panel_dstIdHeader";
            this.panel_dstIdHeader.Size = new System.Drawing.Size(104, 24);
            this.panel_dstIdHeader.TabIndex = 19;
            // 
            // panel_ownidHeader
            // 
            this.panel_ownidHeader.Controls.Add(this.label_ownid);
            this.panel_ownidHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ownidHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_ownidHeader.Name = "panel_ownidHeader";
            this.panel_ownidHeader.Size = new System.Drawing.Size(104, 24);
            this.panel_ownidHeader.TabIndex = 16;
            // 
            // panel_panIdHeader
            // 
            this.panel_panIdHeader.Controls.Add(this.label_panId);
            this.panel_panIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_panIdHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_panIdHeader.Name = "panel_panIdHeader";
            this.panel_panIdHeader.Size = new System.Drawing.Size(104, 24);
            this.panel_panIdHeader.TabIndex = 12;
            // 
            // panel_versionHeader
            // 
            this.panel_versionHeader.Controls.Add(this.label_versionTitle);
            this.panel_versionHeader.Location = new System.Drawing.Point(10, 75);
            this.panel_versionHeader.Name = "panel_versionHeader";
            this.panel_versionHeader.Size = new System.Drawing.Size(120, 24);
            this.panel_versionHeader.TabIndex = 0;
            // 
            // panel_protocolHeader
            // 
            this.panel_protocolHeader.Controls.Add(this.label_protocol);
            this.panel_protocolHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_protocolHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_protocolHeader.Name = "panel_protocolHeader";
            this.panel_protocolHeader.Size = new System.Drawing.Size(120, 24);
            this.panel_protocolHeader.TabIndex = 11;
            // 
            // panel_nodeHeader
            // 
            this.panel_nodeHeader.Controls.Add(this.label_node);
            this.panel_nodeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_nodeHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_nodeHeader.Name = "panel_nodeHeader";
            this.panel_nodeHeader.Size = new System.Drawing.Size(120, 24);
            this.panel_nodeHeader.TabIndex = 13;
            // 
            // panel_bwHeader
            // 
            this.panel_bwHeader.Controls.Add(this.label_bw);
            this.panel_bwHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bwHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_bwHeader.Name = "panel_bwHeader";
            this.panel_bwHeader.Size = new System.Drawing.Size(120, 24);
            this.panel_bwHeader.TabIndex = 15;
            // 
            // panel_chHeader
            // 
            this.panel_chHeader.Controls.Add(this.label_ch);
            this.panel_chHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_chHeader.Location = new System.Drawing.Point(3, 153);
            this.panel_chHeader.Name = "panel_chHeader";
            this.panel_chHeader.Size = new System.Drawing.Size(120, 26);
            this.panel_chHeader.TabIndex = 20;
            // 
            // label_dataRate
            // 
            this.label_dataRate.AutoSize = true;
            this.label_dataRate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_dataRate.Location = new System.Drawing.Point(4, 4);
            this.label_dataRate.Name = "label_dataRate";
            this.label_dataRate.Size = new System.Drawing.Size(62, 15);
            this.label_dataRate.TabIndex = 17;
            this.label_dataRate.Text = "データレート";
            // 
            // panel_dataRateHeader
            // 
            this.panel_dataRateHeader.Controls.Add(this.label_dataRate);
            this.panel_dataRateHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dataRateHeader.Location = new System.Drawing.Point(3, 123);
            this.panel_dataRateHeader.Name = "panel_dataRateHeader";
            this.panel_dataRateHeader.Size = new System.Drawing.Size(120, 24);
            this.panel_dataRateHeader.TabIndex = 18;
            // 
            // comboBox_dataRate
            // 
            this.comboBox_dataRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dataRate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_dataRate.FormattingEnabled = true;
            this.comboBox_dataRate.Items.AddRange(new object[] {
            "50kbps",
            "100kbps",
            "150kbps"});
            this.comboBox_dataRate.Location = new System.Drawing.Point(0, 0);
            this.comboBox_dataRate.Name = "comboBox_dataRate";
            this.comboBox_dataRate.Size = new System.Drawing.Size(182, 23);
            this.comboBox_dataRate.TabIndex = 4;
            this.comboBox_dataRate.SelectionChangeCommitted += new System.EventHandler(this.comboBox_dataRate_SelectionChangeCommitted);
            // 
            // panel_dataRate
            // 
            this.panel_dataRate.Controls.Add(this.comboBox_dataRate);
            this.panel_dataRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dataRate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_dataRate.Location = new System.Drawing.Point(129, 122);
            this.panel_dataRate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_dataRate.Name = "panel_dataRate";
            this.panel_dataRate.Size = new System.Drawing.Size(214, 26);
            this.panel_dataRate.TabIndex = 25;
            // 
            // comboBox_sf
            // 
            this.comboBox_sf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sf.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_sf.FormattingEnabled = true;
            this.comboBox_sf.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.comboBox_sf.Location = new System.Drawing.Point(0, 0);
            this.comboBox_sf.Name = "comboBox_sf";
            this.comboBox_sf.Size = new System.Drawing.Size(182, 23);
            this.comboBox_sf.TabIndex = 3;
            this.comboBox_sf.SelectionChangeCommitted += new System.EventHandler(this.comboBox_sf_SelectionChangeCommitted);
            // 
            // panel_sf
            // 
            this.panel_sf.Controls.Add(this.comboBox_sf);
            this.panel_sf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sf.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sf.Location = new System.Drawing.Point(129, 92);
            this.panel_sf.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sf.Name = "panel_sf";
            this.panel_sf.Size = new System.Drawing.Size(214, 26);
            this.panel_sf.TabIndex = 24;
            // 
            // label_sf
            // 
            this.label_sf.AutoSize = true;
            this.label_sf.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sf.Location = new System.Drawing.Point(4, 2);
            this.label_sf.Name = "label_sf";
            this.label_sf.Size = new System.Drawing.Size(43, 15);
            this.label_sf.TabIndex = 16;
            this.label_sf.Text = "拡散率";
            // 
            // panel_sfHeader
            // 
            this.panel_sfHeader.Controls.Add(this.label_sf);
            this.panel_sfHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sfHeader.Location = new System.Drawing.Point(3, 93);
            this.panel_sfHeader.Name = "panel_sfHeader";
            this.panel_sfHeader.Size = new System.Drawing.Size(120, 24);
            this.panel_sfHeader.TabIndex = 16;
            // 
            // tableLayoutPanel_basicSetting
            // 
            this.tableLayoutPanel_basicSetting.ColumnCount = 2;
            this.tableLayoutPanel_basicSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 36.5625F));
            this.tableLayoutPanel_basicSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 63.4375F));
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_sf, 1, 3);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_bw, 1, 2);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_ch, 1, 5);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_dataRate, 1, 4);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_chHeader, 0, 5);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_protocolHeader, 0, 0);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_sfHeader, 0, 3);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_dataRateHeader, 0, 4);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_node, 1, 1);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_bwHeader, 0, 2);
            this.tableLayoutPanel_basicSetting.Controls.Add(this.panel_nodeHeader, 0, 1);
            this.tableLayoutPanel_basicSetting.Location = new System.Drawing.Point(10, 102);
            this.tableLayoutPanel_basicSetting.Name = "tableLayoutPanel_basicSetting";
            this.tableLayoutPanel_basicSetting.RowCount = 6;
            this.tableLayoutPanel_basicSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_basicSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_basicSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_basicSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_basicSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_basicSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_basicSetting.Size = new System.Drawing.Size(346, 182);
            this.tableLayoutPanel_basicSetting.TabIndex = 3;
            // 
            // button_moduleRead
            // 
            this.button_moduleRead.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_moduleRead.Location = new System.Drawing.Point(116, 10);
            this.button_moduleRead.Name = "button_moduleRead";
            this.button_moduleRead.Size = new System.Drawing.Size(100, 46);
            this.button_moduleRead.TabIndex = 1;
            this.button_moduleRead.Text = "モジュールから\r\n読出";
            this.button_moduleRead.UseVisualStyleBackColor = true;
            this.button_moduleRead.Click += new System.EventHandler(this.button_moduleRead_Click);
            // 
            // ES920LR3FirmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 726);
            this.Controls.Add(this.groupBox_detailParam);
            this.Controls.Add(this.panel_versionHeader);
            this.Controls.Add(this.button_moduleRead);
            this.Controls.Add(this.tableLayoutPanel_basicSetting);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox_networkAddress);
            this.Controls.Add(this.checkBox_detailParam);
            this.Controls.Add(this.button_load);
            this.Controls.Add(this.button_saveToFile);
            this.Controls.Add(this.button_fileOpen);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ES920LR3FirmSetting";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ES920LR3FirmSetting_FormClosing);
            this.Load += new System.EventHandler(this.ES920LRFirmSetting_Load);
            this.Shown += new System.EventHandler(this.ES920LR3FirmSetting_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).EndInit();
            this.panel_node.ResumeLayout(false);
            this.panel_bw.ResumeLayout(false);
            this.panel_ch.ResumeLayout(false);
            this.panel_ch.PerformLayout();
            this.panel_ownid.ResumeLayout(false);
            this.panel_ownid.PerformLayout();
            this.panel_dstid.ResumeLayout(false);
            this.panel_dstid.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBox_detailParam.ResumeLayout(false);
            this.groupBox_startMode.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.panel_configopeHeader.ResumeLayout(false);
            this.panel_configopeHeader.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.groupBox_rcvDataInfo.ResumeLayout(false);
            this.tableLayoutPanel_receiveInfo.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel_rssiInfoHeader.ResumeLayout(false);
            this.panel_rssiInfoHeader.PerformLayout();
            this.panel_rcvNodeInfHeader.ResumeLayout(false);
            this.panel_rcvNodeInfHeader.PerformLayout();
            this.groupBox_uart.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.panel_baudrateHeader.ResumeLayout(false);
            this.panel_baudrateHeader.PerformLayout();
            this.groupBox_comSetting.ResumeLayout(false);
            this.tableLayoutPanel_commSetting.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            this.panel_ackHeader.ResumeLayout(false);
            this.panel_ackHeader.PerformLayout();
            this.panel_retryCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel_retryCountHeader.ResumeLayout(false);
            this.panel_retryCountHeader.PerformLayout();
            this.panel_transModeHeader.ResumeLayout(false);
            this.panel_transModeHeader.PerformLayout();
            this.panel_formatHeader.ResumeLayout(false);
            this.panel_formatHeader.PerformLayout();
            this.panel_outputPowerHeader.ResumeLayout(false);
            this.panel_outputPowerHeader.PerformLayout();
            this.groupBox_autoSendSetting.ResumeLayout(false);
            this.tableLayoutPanel_sendSetting.ResumeLayout(false);
            this.panel_sendTimeHeader.ResumeLayout(false);
            this.panel_sendTimeHeader.PerformLayout();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sendTime)).EndInit();
            this.panel_sendDataHeader.ResumeLayout(false);
            this.panel_sendDataHeader.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.panel_aesKeyHeader.ResumeLayout(false);
            this.panel_aesKeyHeader.PerformLayout();
            this.groupBox_lowPower.ResumeLayout(false);
            this.tableLayoutPanel_lowPowSetting.ResumeLayout(false);
            this.panel_sleepModeHeader.ResumeLayout(false);
            this.panel_sleepModeHeader.PerformLayout();
            this.panel_sleepTime.ResumeLayout(false);
            this.panel_sleepTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sleepTime)).EndInit();
            this.panel_rfLpMode.ResumeLayout(false);
            this.panel_rfLpMode.PerformLayout();
            this.panel_mcuLpMode.ResumeLayout(false);
            this.panel_mcuLpMode.PerformLayout();
            this.panel_rxBoost.ResumeLayout(false);
            this.panel_rxBoost.PerformLayout();
            this.panel_rfMode.ResumeLayout(false);
            this.panel_rfMode.PerformLayout();
            this.panel_sleepMode.ResumeLayout(false);
            this.panel_sleepTimeHeader.ResumeLayout(false);
            this.panel_sleepTimeHeader.PerformLayout();
            this.panel_rfModeHeader.ResumeLayout(false);
            this.panel_rfModeHeader.PerformLayout();
            this.panel_rBoostHeader.ResumeLayout(false);
            this.panel_rBoostHeader.PerformLayout();
            this.panel_rfLpmHeader.ResumeLayout(false);
            this.panel_rfLpmHeader.PerformLayout();
            this.panel_mculpmodeHeader.ResumeLayout(false);
            this.panel_mculpmodeHeader.PerformLayout();
            this.groupBox_current.ResumeLayout(false);
            this.tableLayoutPanel_currentConsummption.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel_idleCurrentConsumptionHeader.ResumeLayout(false);
            this.panel_idleCurrentConsumptionHeader.PerformLayout();
            this.panel_sendingCurrentCousumption.ResumeLayout(false);
            this.panel_sendingCurrentCousumption.PerformLayout();
            this.panel_sleepCurrentConsumptionHeader.ResumeLayout(false);
            this.panel_sleepCurrentConsumptionHeader.PerformLayout();
            this.panel_sleepCurrent.ResumeLayout(false);
            this.panel_sleepCurrent.PerformLayout();
            this.panel_panid.ResumeLayout(false);
            this.panel_panid.PerformLayout();
            this.groupBox_Routing.ResumeLayout(false);
            this.tableLayoutPanel_Routing.ResumeLayout(false);
            this.panel_endRouteId.ResumeLayout(false);
            this.panel_endRouteId.PerformLayout();
            this.panel_endIdHeader.ResumeLayout(false);
            this.panel_endIdHeader.PerformLayout();
            this.panel_2ndRouterIdHeader.ResumeLayout(false);
            this.panel_2ndRouterIdHeader.PerformLayout();
            this.panel_3rdRouteId.ResumeLayout(false);
            this.panel_3rdRouteId.PerformLayout();
            this.panel_1stRouteIdHeader.ResumeLayout(false);
            this.panel_1stRouteIdHeader.PerformLayout();
            this.panel_hopCounterHeader.ResumeLayout(false);
            this.panel_hopCounterHeader.PerformLayout();
            this.panel_2ndRouteId.ResumeLayout(false);
            this.panel_2ndRouteId.PerformLayout();
            this.panel_hopCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_hopCount)).EndInit();
            this.panel_1stRouteId.ResumeLayout(false);
            this.panel_1stRouteId.PerformLayout();
            this.panel_3rdRouterIdHeader.ResumeLayout(false);
            this.panel_3rdRouterIdHeader.PerformLayout();
            this.groupBox_networkAddress.ResumeLayout(false);
            this.tableLayoutPanel_networkAddr.ResumeLayout(false);
            this.panel_dstIdHeader.ResumeLayout(false);
            this.panel_dstIdHeader.PerformLayout();
            this.panel_ownidHeader.ResumeLayout(false);
            this.panel_ownidHeader.PerformLayout();
            this.panel_panIdHeader.ResumeLayout(false);
            this.panel_panIdHeader.PerformLayout();
            this.panel_versionHeader.ResumeLayout(false);
            this.panel_versionHeader.PerformLayout();
            this.panel_protocolHeader.ResumeLayout(false);
            this.panel_protocolHeader.PerformLayout();
            this.panel_nodeHeader.ResumeLayout(false);
            this.panel_nodeHeader.PerformLayout();
            this.panel_bwHeader.ResumeLayout(false);
            this.panel_bwHeader.PerformLayout();
            this.panel_chHeader.ResumeLayout(false);
            this.panel_chHeader.PerformLayout();
            this.panel_dataRateHeader.ResumeLayout(false);
            this.panel_dataRateHeader.PerformLayout();
            this.panel_dataRate.ResumeLayout(false);
            this.panel_sf.ResumeLayout(false);
            this.panel_sfHeader.ResumeLayout(false);
            this.panel_sfHeader.PerformLayout();
            this.tableLayoutPanel_basicSetting.ResumeLayout(false);
            this.ResumeLayout(false);

		}

    }
}
