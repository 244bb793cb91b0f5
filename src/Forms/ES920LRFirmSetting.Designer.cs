namespace ES920LRx_SettingTool.Forms
{
    partial class ES920LRFirmSetting
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.numericUpDown_ch = new System.Windows.Forms.NumericUpDown();
            this.comboBox_sf = new System.Windows.Forms.ComboBox();
            this.comboBox_node = new System.Windows.Forms.ComboBox();
            this.comboBox_bw = new System.Windows.Forms.ComboBox();
            this.label_dstid = new System.Windows.Forms.Label();
            this.label_ownid = new System.Windows.Forms.Label();
            this.label_ch = new System.Windows.Forms.Label();
            this.label_sf = new System.Windows.Forms.Label();
            this.label_bw = new System.Windows.Forms.Label();
            this.label_node = new System.Windows.Forms.Label();
            this.button_fileOpen = new System.Windows.Forms.Button();
            this.button_saveToFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_versionTitle = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.panel_node = new System.Windows.Forms.Panel();
            this.panel_bw = new System.Windows.Forms.Panel();
            this.panel_sf = new System.Windows.Forms.Panel();
            this.panel_ch = new System.Windows.Forms.Panel();
            this.label_chRange = new System.Windows.Forms.Label();
            this.panel_ownid = new System.Windows.Forms.Panel();
            this.idTextBox_ownId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.panel_dstid = new System.Windows.Forms.Panel();
            this.idTextBox_dstId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.panel_version = new System.Windows.Forms.Panel();
            this.groupBox_detailParam = new System.Windows.Forms.GroupBox();
            this.groupBox_uart = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_baudrate = new System.Windows.Forms.Panel();
            this.label_bps = new System.Windows.Forms.Label();
            this.comboBox_baudRate = new System.Windows.Forms.ComboBox();
            this.panel_baudrateHeader = new System.Windows.Forms.Panel();
            this.label_uartBaurate = new System.Windows.Forms.Label();
            this.groupBox_startMode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_confOpe = new System.Windows.Forms.Panel();
            this.radioButton_confOperationProcessor = new System.Windows.Forms.RadioButton();
            this.radioButton_confOperationTerminal = new System.Windows.Forms.RadioButton();
            this.radioButton_confOpeConf = new System.Windows.Forms.RadioButton();
            this.panel_confiOpeHeader = new System.Windows.Forms.Panel();
            this.label_confOpe = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_generateAesKey = new System.Windows.Forms.Button();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_aesKey = new System.Windows.Forms.Panel();
            this.aesKeyTextBox = new ES920LRx_SettingTool.Forms.UserControl.AesKeyTextBox();
            this.panel_aesHeader = new System.Windows.Forms.Panel();
            this.label_aesKey = new System.Windows.Forms.Label();
            this.groupBox_autoSendSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_sendData = new System.Windows.Forms.Panel();
            this.textBox_sendData = new System.Windows.Forms.TextBox();
            this.panel_sendTime = new System.Windows.Forms.Panel();
            this.label_sendTimeUnit = new System.Windows.Forms.Label();
            this.numericUpDown_sendTime = new System.Windows.Forms.NumericUpDown();
            this.panel_sndTimeHeader = new System.Windows.Forms.Panel();
            this.label1_sendTime = new System.Windows.Forms.Label();
            this.panel_sndDataHeader = new System.Windows.Forms.Panel();
            this.label_sendData = new System.Windows.Forms.Label();
            this.groupBox_transferFormat = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_commSetting = new System.Windows.Forms.TableLayoutPanel();
            this.panel_outputPower = new System.Windows.Forms.Panel();
            this.label_outputPowerUnit = new System.Windows.Forms.Label();
            this.numericUpDown_outputPow = new System.Windows.Forms.NumericUpDown();
            this.panel_format = new System.Windows.Forms.Panel();
            this.radioButton_formatBinary = new System.Windows.Forms.RadioButton();
            this.radioButton_formatAscii = new System.Windows.Forms.RadioButton();
            this.panel_transferMode = new System.Windows.Forms.Panel();
            this.radioButton_transFrame = new System.Windows.Forms.RadioButton();
            this.radioButton_transPayload = new System.Windows.Forms.RadioButton();
            this.panel_ackHeader = new System.Windows.Forms.Panel();
            this.label_ack = new System.Windows.Forms.Label();
            this.panel_ack = new System.Windows.Forms.Panel();
            this.radioButton_ackOff = new System.Windows.Forms.RadioButton();
            this.radioButton_ackOn = new System.Windows.Forms.RadioButton();
            this.panel_retryCount = new System.Windows.Forms.Panel();
            this.numericUpDown_retryCount = new System.Windows.Forms.NumericUpDown();
            this.panel_retryCountHeader = new System.Windows.Forms.Panel();
            this.label_retryCount = new System.Windows.Forms.Label();
            this.panel_transHeader = new System.Windows.Forms.Panel();
            this.label_transferMode = new System.Windows.Forms.Label();
            this.panel_formatHeader = new System.Windows.Forms.Panel();
            this.label_formatType = new System.Windows.Forms.Label();
            this.panel_outputPowHeader = new System.Windows.Forms.Panel();
            this.label_outputPow = new System.Windows.Forms.Label();
            this.groupBox_rcvDataInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_rssi = new System.Windows.Forms.Panel();
            this.radioButton_RssiInfOff = new System.Windows.Forms.RadioButton();
            this.radioButton_RssiInfOn = new System.Windows.Forms.RadioButton();
            this.panel_rcvNodeIndHeader = new System.Windows.Forms.Panel();
            this.label_receiveNodeInd = new System.Windows.Forms.Label();
            this.panel_rcvid = new System.Windows.Forms.Panel();
            this.radioButton_rcvNodeIndOn = new System.Windows.Forms.RadioButton();
            this.radioButton_rcvNodeIndOff = new System.Windows.Forms.RadioButton();
            this.panel_rssiInfHeader = new System.Windows.Forms.Panel();
            this.label_RssiInfo = new System.Windows.Forms.Label();
            this.groupBox_lowPower = new System.Windows.Forms.GroupBox();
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
            this.tableLayoutPanel_lowPowHeader = new System.Windows.Forms.TableLayoutPanel();
            this.panel_sleepMode = new System.Windows.Forms.Panel();
            this.comboBox_sleepMode = new System.Windows.Forms.ComboBox();
            this.panel_sleepModeHeader = new System.Windows.Forms.Panel();
            this.label_sleepMode = new System.Windows.Forms.Label();
            this.panel_sleepTime = new System.Windows.Forms.Panel();
            this.label_sleepTimeUnit = new System.Windows.Forms.Label();
            this.numericUpDown_sleepTime = new System.Windows.Forms.NumericUpDown();
            this.panel_sleepTimeHeader = new System.Windows.Forms.Panel();
            this.label_sleepTime = new System.Windows.Forms.Label();
            this.panel_panId = new System.Windows.Forms.Panel();
            this.idTextBox_panId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_panIdRange = new System.Windows.Forms.Label();
            this.label_panId = new System.Windows.Forms.Label();
            this.button_load = new System.Windows.Forms.Button();
            this.checkBox_detailParam = new System.Windows.Forms.CheckBox();
            this.groupBox_networkAddress = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_networkAddressHeader = new System.Windows.Forms.TableLayoutPanel();
            this.panel_panIdHeader = new System.Windows.Forms.Panel();
            this.panel_ownIdHeader = new System.Windows.Forms.Panel();
            this.panel_dstIdHeader = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_nodeHeader = new System.Windows.Forms.Panel();
            this.panel_bwHeader = new System.Windows.Forms.Panel();
            this.panel_dataRateHeader = new System.Windows.Forms.Panel();
            this.label_dataRateHeader = new System.Windows.Forms.Label();
            this.panel_sfHeader = new System.Windows.Forms.Panel();
            this.panel_chHeader = new System.Windows.Forms.Panel();
            this.panel_datarate = new System.Windows.Forms.Panel();
            this.comboBox_dataRate = new System.Windows.Forms.ComboBox();
            this.panel_FromHeader = new System.Windows.Forms.Panel();
            this.button_moduleRead = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).BeginInit();
            this.panel_node.SuspendLayout();
            this.panel_bw.SuspendLayout();
            this.panel_sf.SuspendLayout();
            this.panel_ch.SuspendLayout();
            this.panel_ownid.SuspendLayout();
            this.panel_dstid.SuspendLayout();
            this.panel_version.SuspendLayout();
            this.groupBox_detailParam.SuspendLayout();
            this.groupBox_uart.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel_baudrate.SuspendLayout();
            this.panel_baudrateHeader.SuspendLayout();
            this.groupBox_startMode.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel_confOpe.SuspendLayout();
            this.panel_confiOpeHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panel_aesKey.SuspendLayout();
            this.panel_aesHeader.SuspendLayout();
            this.groupBox_autoSendSetting.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel_sendData.SuspendLayout();
            this.panel_sendTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sendTime)).BeginInit();
            this.panel_sndTimeHeader.SuspendLayout();
            this.panel_sndDataHeader.SuspendLayout();
            this.groupBox_transferFormat.SuspendLayout();
            this.tableLayoutPanel_commSetting.SuspendLayout();
            this.panel_outputPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).BeginInit();
            this.panel_format.SuspendLayout();
            this.panel_transferMode.SuspendLayout();
            this.panel_ackHeader.SuspendLayout();
            this.panel_ack.SuspendLayout();
            this.panel_retryCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).BeginInit();
            this.panel_retryCountHeader.SuspendLayout();
            this.panel_transHeader.SuspendLayout();
            this.panel_formatHeader.SuspendLayout();
            this.panel_outputPowHeader.SuspendLayout();
            this.groupBox_rcvDataInfo.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel_rssi.SuspendLayout();
            this.panel_rcvNodeIndHeader.SuspendLayout();
            this.panel_rcvid.SuspendLayout();
            this.panel_rssiInfHeader.SuspendLayout();
            this.groupBox_lowPower.SuspendLayout();
            this.groupBox_current.SuspendLayout();
            this.tableLayoutPanel_currentConsummption.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_idleCurrentConsumptionHeader.SuspendLayout();
            this.panel_sendingCurrentCousumption.SuspendLayout();
            this.panel_sleepCurrentConsumptionHeader.SuspendLayout();
            this.panel_sleepCurrent.SuspendLayout();
            this.tableLayoutPanel_lowPowHeader.SuspendLayout();
            this.panel_sleepMode.SuspendLayout();
            this.panel_sleepModeHeader.SuspendLayout();
            this.panel_sleepTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sleepTime)).BeginInit();
            this.panel_sleepTimeHeader.SuspendLayout();
            this.panel_panId.SuspendLayout();
            this.groupBox_networkAddress.SuspendLayout();
            this.tableLayoutPanel_networkAddressHeader.SuspendLayout();
            this.panel_panIdHeader.SuspendLayout();
            this.panel_ownIdHeader.SuspendLayout();
            this.panel_dstIdHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel_nodeHeader.SuspendLayout();
            this.panel_bwHeader.SuspendLayout();
            this.panel_dataRateHeader.SuspendLayout();
            this.panel_sfHeader.SuspendLayout();
            this.panel_chHeader.SuspendLayout();
            this.panel_datarate.SuspendLayout();
            this.panel_FromHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDown_ch
            // 
            this.numericUpDown_ch.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_ch.Location = new System.Drawing.Point(0, 1);
            this.numericUpDown_ch.Maximum = new decimal(new int[] {
            15,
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
            this.numericUpDown_ch.TabIndex = 4;
            this.numericUpDown_ch.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ch.ValueChanged += new System.EventHandler(this.numericUpDown_ch_ValueChanged);
            // 
            // comboBox_sf
            // 
            this.comboBox_sf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sf.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_sf.FormattingEnabled = true;
            this.comboBox_sf.Items.AddRange(new object[] {
            "7",
            "8",
            "9",
            "10",
            "11",
            "12"});
            this.comboBox_sf.Location = new System.Drawing.Point(0, 0);
            this.comboBox_sf.Name = "comboBox_sf";
            this.comboBox_sf.Size = new System.Drawing.Size(182, 23);
            this.comboBox_sf.TabIndex = 2;
            this.comboBox_sf.SelectionChangeCommitted += new System.EventHandler(this.comboBox_sf_SelectionChangeCommitted);
            // 
            // comboBox_node
            // 
            this.comboBox_node.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_node.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_node.FormattingEnabled = true;
            this.comboBox_node.Items.AddRange(new object[] {
            "Coordinator(親機)",
            "EndDevice(子機)"});
            this.comboBox_node.Location = new System.Drawing.Point(0, 0);
            this.comboBox_node.Name = "comboBox_node";
            this.comboBox_node.Size = new System.Drawing.Size(182, 23);
            this.comboBox_node.TabIndex = 0;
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
            "250kHz",
            "500kHz"});
            this.comboBox_bw.Location = new System.Drawing.Point(0, 0);
            this.comboBox_bw.Name = "comboBox_bw";
            this.comboBox_bw.Size = new System.Drawing.Size(182, 23);
            this.comboBox_bw.TabIndex = 1;
            this.comboBox_bw.SelectionChangeCommitted += new System.EventHandler(this.comboBox_bw_SelectionChangeCommitted);
            // 
            // label_dstid
            // 
            this.label_dstid.AutoSize = true;
            this.label_dstid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_dstid.Location = new System.Drawing.Point(1, 3);
            this.label_dstid.Name = "label_dstid";
            this.label_dstid.Size = new System.Drawing.Size(87, 15);
            this.label_dstid.TabIndex = 15;
            this.label_dstid.Text = "送信先ノード ID";
            // 
            // label_ownid
            // 
            this.label_ownid.AutoSize = true;
            this.label_ownid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ownid.Location = new System.Drawing.Point(1, 3);
            this.label_ownid.Name = "label_ownid";
            this.label_ownid.Size = new System.Drawing.Size(63, 15);
            this.label_ownid.TabIndex = 13;
            this.label_ownid.Text = "自ノード ID";
            // 
            // label_ch
            // 
            this.label_ch.AutoSize = true;
            this.label_ch.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ch.Location = new System.Drawing.Point(7, 4);
            this.label_ch.Name = "label_ch";
            this.label_ch.Size = new System.Drawing.Size(77, 15);
            this.label_ch.TabIndex = 14;
            this.label_ch.Text = "無線チャンネル";
            // 
            // label_sf
            // 
            this.label_sf.AutoSize = true;
            this.label_sf.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sf.Location = new System.Drawing.Point(7, 2);
            this.label_sf.Name = "label_sf";
            this.label_sf.Size = new System.Drawing.Size(43, 15);
            this.label_sf.TabIndex = 12;
            this.label_sf.Text = "拡散率";
            // 
            // label_bw
            // 
            this.label_bw.AutoSize = true;
            this.label_bw.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_bw.Location = new System.Drawing.Point(7, 2);
            this.label_bw.Name = "label_bw";
            this.label_bw.Size = new System.Drawing.Size(43, 15);
            this.label_bw.TabIndex = 11;
            this.label_bw.Text = "帯域幅";
            // 
            // label_node
            // 
            this.label_node.AutoSize = true;
            this.label_node.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_node.Location = new System.Drawing.Point(9, 2);
            this.label_node.Name = "label_node";
            this.label_node.Size = new System.Drawing.Size(33, 15);
            this.label_node.TabIndex = 10;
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
            this.button_saveToFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_saveToFile.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_saveToFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_saveToFile.Location = new System.Drawing.Point(434, 10);
            this.button_saveToFile.Name = "button_saveToFile";
            this.button_saveToFile.Size = new System.Drawing.Size(100, 46);
            this.button_saveToFile.TabIndex = 14;
            this.button_saveToFile.Text = "保存";
            this.button_saveToFile.UseVisualStyleBackColor = true;
            this.button_saveToFile.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(86, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 15);
            this.label1.TabIndex = 18;
            this.label1.Text = "(0000 ～ FFFE)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(86, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 15);
            this.label2.TabIndex = 20;
            this.label2.Text = "(0000 ～ FFFF)";
            // 
            // label_versionTitle
            // 
            this.label_versionTitle.AutoSize = true;
            this.label_versionTitle.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_versionTitle.Location = new System.Drawing.Point(7, 5);
            this.label_versionTitle.Name = "label_versionTitle";
            this.label_versionTitle.Size = new System.Drawing.Size(52, 15);
            this.label_versionTitle.TabIndex = 0;
            this.label_versionTitle.Text = "バージョン";
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_version.Location = new System.Drawing.Point(-3, 6);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(148, 15);
            this.label_version.TabIndex = 0;
            this.label_version.Text = "FileName or module ver";
            this.label_version.UseMnemonic = false;
            // 
            // panel_node
            // 
            this.panel_node.Controls.Add(this.comboBox_node);
            this.panel_node.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_node.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_node.Location = new System.Drawing.Point(127, 2);
            this.panel_node.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_node.Name = "panel_node";
            this.panel_node.Size = new System.Drawing.Size(216, 26);
            this.panel_node.TabIndex = 45;
            // 
            // panel_bw
            // 
            this.panel_bw.Controls.Add(this.comboBox_bw);
            this.panel_bw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bw.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_bw.Location = new System.Drawing.Point(127, 32);
            this.panel_bw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_bw.Name = "panel_bw";
            this.panel_bw.Size = new System.Drawing.Size(216, 26);
            this.panel_bw.TabIndex = 46;
            // 
            // panel_sf
            // 
            this.panel_sf.Controls.Add(this.comboBox_sf);
            this.panel_sf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sf.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sf.Location = new System.Drawing.Point(127, 62);
            this.panel_sf.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sf.Name = "panel_sf";
            this.panel_sf.Size = new System.Drawing.Size(216, 26);
            this.panel_sf.TabIndex = 47;
            // 
            // panel_ch
            // 
            this.panel_ch.Controls.Add(this.numericUpDown_ch);
            this.panel_ch.Controls.Add(this.label_chRange);
            this.panel_ch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ch.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_ch.Location = new System.Drawing.Point(127, 122);
            this.panel_ch.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_ch.Name = "panel_ch";
            this.panel_ch.Size = new System.Drawing.Size(216, 26);
            this.panel_ch.TabIndex = 48;
            // 
            // label_chRange
            // 
            this.label_chRange.AutoSize = true;
            this.label_chRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_chRange.Location = new System.Drawing.Point(76, 5);
            this.label_chRange.Name = "label_chRange";
            this.label_chRange.Size = new System.Drawing.Size(139, 15);
            this.label_chRange.TabIndex = 25;
            this.label_chRange.Text = "(中心周波数:920.6MHz)";
            // 
            // panel_ownid
            // 
            this.panel_ownid.Controls.Add(this.label1);
            this.panel_ownid.Controls.Add(this.idTextBox_ownId);
            this.panel_ownid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ownid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_ownid.Location = new System.Drawing.Point(105, 32);
            this.panel_ownid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_ownid.Name = "panel_ownid";
            this.panel_ownid.Size = new System.Drawing.Size(192, 26);
            this.panel_ownid.TabIndex = 19;
            // 
            // idTextBox_ownId
            // 
            this.idTextBox_ownId.Location = new System.Drawing.Point(0, 2);
            this.idTextBox_ownId.MaxLength = 4;
            this.idTextBox_ownId.Name = "idTextBox_ownId";
            this.idTextBox_ownId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_ownId.TabIndex = 1;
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
            this.panel_dstid.Location = new System.Drawing.Point(105, 62);
            this.panel_dstid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_dstid.Name = "panel_dstid";
            this.panel_dstid.Size = new System.Drawing.Size(192, 26);
            this.panel_dstid.TabIndex = 21;
            // 
            // idTextBox_dstId
            // 
            this.idTextBox_dstId.Location = new System.Drawing.Point(0, 1);
            this.idTextBox_dstId.MaxLength = 4;
            this.idTextBox_dstId.Name = "idTextBox_dstId";
            this.idTextBox_dstId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_dstId.TabIndex = 2;
            this.idTextBox_dstId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.idTextBox_KeyDown);
            this.idTextBox_dstId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.idTextBox_KeyPress);
            this.idTextBox_dstId.Leave += new System.EventHandler(this.idTextBox_Leave);
            // 
            // panel_version
            // 
            this.panel_version.Controls.Add(this.label_version);
            this.panel_version.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_version.Location = new System.Drawing.Point(138, 74);
            this.panel_version.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_version.Name = "panel_version";
            this.panel_version.Size = new System.Drawing.Size(396, 26);
            this.panel_version.TabIndex = 52;
            // 
            // groupBox_detailParam
            // 
            this.groupBox_detailParam.Controls.Add(this.groupBox_uart);
            this.groupBox_detailParam.Controls.Add(this.groupBox_startMode);
            this.groupBox_detailParam.Controls.Add(this.groupBox1);
            this.groupBox_detailParam.Controls.Add(this.groupBox_autoSendSetting);
            this.groupBox_detailParam.Controls.Add(this.groupBox_transferFormat);
            this.groupBox_detailParam.Controls.Add(this.groupBox_rcvDataInfo);
            this.groupBox_detailParam.Controls.Add(this.groupBox_lowPower);
            this.groupBox_detailParam.Location = new System.Drawing.Point(362, 62);
            this.groupBox_detailParam.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_detailParam.Name = "groupBox_detailParam";
            this.groupBox_detailParam.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_detailParam.Size = new System.Drawing.Size(790, 657);
            this.groupBox_detailParam.TabIndex = 7;
            this.groupBox_detailParam.TabStop = false;
            this.groupBox_detailParam.Text = "詳細パラメータ";
            // 
            // groupBox_uart
            // 
            this.groupBox_uart.Controls.Add(this.tableLayoutPanel3);
            this.groupBox_uart.Location = new System.Drawing.Point(10, 429);
            this.groupBox_uart.Name = "groupBox_uart";
            this.groupBox_uart.Size = new System.Drawing.Size(416, 58);
            this.groupBox_uart.TabIndex = 10;
            this.groupBox_uart.TabStop = false;
            this.groupBox_uart.Text = "UART転送速度";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel_baudrate, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel_baudrateHeader, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 22);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(404, 30);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // panel_baudrate
            // 
            this.panel_baudrate.Controls.Add(this.label_bps);
            this.panel_baudrate.Controls.Add(this.comboBox_baudRate);
            this.panel_baudrate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_baudrate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_baudrate.Location = new System.Drawing.Point(167, 2);
            this.panel_baudrate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_baudrate.Name = "panel_baudrate";
            this.panel_baudrate.Size = new System.Drawing.Size(234, 26);
            this.panel_baudrate.TabIndex = 66;
            // 
            // label_bps
            // 
            this.label_bps.AutoSize = true;
            this.label_bps.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_bps.Location = new System.Drawing.Point(191, 4);
            this.label_bps.Name = "label_bps";
            this.label_bps.Size = new System.Drawing.Size(37, 15);
            this.label_bps.TabIndex = 88;
            this.label_bps.Text = "(bps)";
            // 
            // comboBox_baudRate
            // 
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
            this.comboBox_baudRate.Location = new System.Drawing.Point(6, 1);
            this.comboBox_baudRate.Name = "comboBox_baudRate";
            this.comboBox_baudRate.Size = new System.Drawing.Size(182, 23);
            this.comboBox_baudRate.TabIndex = 0;
            this.comboBox_baudRate.SelectionChangeCommitted += new System.EventHandler(this.comboBox_baudRate_SelectionChangeCommitted);
            // 
            // panel_baudrateHeader
            // 
            this.panel_baudrateHeader.Controls.Add(this.label_uartBaurate);
            this.panel_baudrateHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_baudrateHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_baudrateHeader.Name = "panel_baudrateHeader";
            this.panel_baudrateHeader.Size = new System.Drawing.Size(158, 24);
            this.panel_baudrateHeader.TabIndex = 0;
            // 
            // label_uartBaurate
            // 
            this.label_uartBaurate.AutoSize = true;
            this.label_uartBaurate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_uartBaurate.Location = new System.Drawing.Point(3, 4);
            this.label_uartBaurate.Name = "label_uartBaurate";
            this.label_uartBaurate.Size = new System.Drawing.Size(96, 15);
            this.label_uartBaurate.TabIndex = 0;
            this.label_uartBaurate.Text = "UART baudrate";
            // 
            // groupBox_startMode
            // 
            this.groupBox_startMode.Controls.Add(this.tableLayoutPanel4);
            this.groupBox_startMode.Location = new System.Drawing.Point(10, 300);
            this.groupBox_startMode.Name = "groupBox_startMode";
            this.groupBox_startMode.Size = new System.Drawing.Size(416, 123);
            this.groupBox_startMode.TabIndex = 9;
            this.groupBox_startMode.TabStop = false;
            this.groupBox_startMode.Text = "起動モード";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.panel_confOpe, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel_confiOpeHeader, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(6, 20);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(377, 92);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // panel_confOpe
            // 
            this.panel_confOpe.Controls.Add(this.radioButton_confOperationProcessor);
            this.panel_confOpe.Controls.Add(this.radioButton_confOperationTerminal);
            this.panel_confOpe.Controls.Add(this.radioButton_confOpeConf);
            this.panel_confOpe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_confOpe.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_confOpe.Location = new System.Drawing.Point(165, 2);
            this.panel_confOpe.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_confOpe.Name = "panel_confOpe";
            this.panel_confOpe.Size = new System.Drawing.Size(209, 88);
            this.panel_confOpe.TabIndex = 65;
            // 
            // radioButton_confOperationProcessor
            // 
            this.radioButton_confOperationProcessor.AutoSize = true;
            this.radioButton_confOperationProcessor.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_confOperationProcessor.Location = new System.Drawing.Point(9, 56);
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
            this.radioButton_confOperationTerminal.Location = new System.Drawing.Point(9, 33);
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
            this.radioButton_confOpeConf.Location = new System.Drawing.Point(9, 10);
            this.radioButton_confOpeConf.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_confOpeConf.Name = "radioButton_confOpeConf";
            this.radioButton_confOpeConf.Size = new System.Drawing.Size(102, 19);
            this.radioButton_confOpeConf.TabIndex = 0;
            this.radioButton_confOpeConf.TabStop = true;
            this.radioButton_confOpeConf.Text = "Configuration";
            this.radioButton_confOpeConf.UseVisualStyleBackColor = true;
            this.radioButton_confOpeConf.CheckedChanged += new System.EventHandler(this.radioButton_confOpeConf_CheckedChanged);
            // 
            // panel_confiOpeHeader
            // 
            this.panel_confiOpeHeader.Controls.Add(this.label_confOpe);
            this.panel_confiOpeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_confiOpeHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_confiOpeHeader.Name = "panel_confiOpeHeader";
            this.panel_confiOpeHeader.Size = new System.Drawing.Size(156, 86);
            this.panel_confiOpeHeader.TabIndex = 0;
            // 
            // label_confOpe
            // 
            this.label_confOpe.AutoSize = true;
            this.label_confOpe.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_confOpe.Location = new System.Drawing.Point(3, 36);
            this.label_confOpe.Name = "label_confOpe";
            this.label_confOpe.Size = new System.Drawing.Size(106, 15);
            this.label_confOpe.TabIndex = 0;
            this.label_confOpe.Text = "Config/Operation";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_generateAesKey);
            this.groupBox1.Controls.Add(this.tableLayoutPanel6);
            this.groupBox1.Location = new System.Drawing.Point(10, 587);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(759, 64);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "データ暗号化";
            // 
            // button_generateAesKey
            // 
            this.button_generateAesKey.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_generateAesKey.Location = new System.Drawing.Point(547, 13);
            this.button_generateAesKey.Name = "button_generateAesKey";
            this.button_generateAesKey.Size = new System.Drawing.Size(100, 46);
            this.button_generateAesKey.TabIndex = 1;
            this.button_generateAesKey.Text = "KEY生成";
            this.button_generateAesKey.UseVisualStyleBackColor = true;
            this.button_generateAesKey.Click += new System.EventHandler(this.button_generateAesKey_Click);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.panel_aesKey, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.panel_aesHeader, 0, 0);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(6, 22);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(535, 30);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // panel_aesKey
            // 
            this.panel_aesKey.Controls.Add(this.aesKeyTextBox);
            this.panel_aesKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_aesKey.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_aesKey.Location = new System.Drawing.Point(165, 2);
            this.panel_aesKey.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_aesKey.Name = "panel_aesKey";
            this.panel_aesKey.Size = new System.Drawing.Size(367, 26);
            this.panel_aesKey.TabIndex = 73;
            // 
            // aesKeyTextBox
            // 
            this.aesKeyTextBox.Location = new System.Drawing.Point(8, 2);
            this.aesKeyTextBox.MaxLength = 32;
            this.aesKeyTextBox.Name = "aesKeyTextBox";
            this.aesKeyTextBox.Size = new System.Drawing.Size(355, 23);
            this.aesKeyTextBox.TabIndex = 0;
            this.aesKeyTextBox.Text = "00000000000000000000000000000000";
            this.aesKeyTextBox.TextChanged += new System.EventHandler(this.aesKeyTextBox_TextChanged);
            // 
            // panel_aesHeader
            // 
            this.panel_aesHeader.Controls.Add(this.label_aesKey);
            this.panel_aesHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_aesHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_aesHeader.Name = "panel_aesHeader";
            this.panel_aesHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_aesHeader.TabIndex = 0;
            // 
            // label_aesKey
            // 
            this.label_aesKey.AutoSize = true;
            this.label_aesKey.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_aesKey.Location = new System.Drawing.Point(3, 4);
            this.label_aesKey.Name = "label_aesKey";
            this.label_aesKey.Size = new System.Drawing.Size(57, 15);
            this.label_aesKey.TabIndex = 23;
            this.label_aesKey.Text = "AES KEY";
            // 
            // groupBox_autoSendSetting
            // 
            this.groupBox_autoSendSetting.Controls.Add(this.tableLayoutPanel5);
            this.groupBox_autoSendSetting.Location = new System.Drawing.Point(10, 493);
            this.groupBox_autoSendSetting.Name = "groupBox_autoSendSetting";
            this.groupBox_autoSendSetting.Size = new System.Drawing.Size(759, 88);
            this.groupBox_autoSendSetting.TabIndex = 11;
            this.groupBox_autoSendSetting.TabStop = false;
            this.groupBox_autoSendSetting.Text = "自動送信設定";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.panel_sendData, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.panel_sendTime, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel_sndTimeHeader, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel_sndDataHeader, 0, 1);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(6, 20);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(740, 60);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // panel_sendData
            // 
            this.panel_sendData.Controls.Add(this.textBox_sendData);
            this.panel_sendData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sendData.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sendData.Location = new System.Drawing.Point(165, 32);
            this.panel_sendData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sendData.Name = "panel_sendData";
            this.panel_sendData.Size = new System.Drawing.Size(572, 26);
            this.panel_sendData.TabIndex = 72;
            // 
            // textBox_sendData
            // 
            this.textBox_sendData.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox_sendData.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_sendData.Location = new System.Drawing.Point(8, 2);
            this.textBox_sendData.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox_sendData.MaxLength = 50;
            this.textBox_sendData.Name = "textBox_sendData";
            this.textBox_sendData.Size = new System.Drawing.Size(558, 23);
            this.textBox_sendData.TabIndex = 0;
            this.textBox_sendData.TextChanged += new System.EventHandler(this.textBox_sendData_TextChanged);
            // 
            // panel_sendTime
            // 
            this.panel_sendTime.Controls.Add(this.label_sendTimeUnit);
            this.panel_sendTime.Controls.Add(this.numericUpDown_sendTime);
            this.panel_sendTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sendTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sendTime.Location = new System.Drawing.Point(165, 2);
            this.panel_sendTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sendTime.Name = "panel_sendTime";
            this.panel_sendTime.Size = new System.Drawing.Size(572, 26);
            this.panel_sendTime.TabIndex = 71;
            // 
            // label_sendTimeUnit
            // 
            this.label_sendTimeUnit.AutoSize = true;
            this.label_sendTimeUnit.Location = new System.Drawing.Point(80, 4);
            this.label_sendTimeUnit.Name = "label_sendTimeUnit";
            this.label_sendTimeUnit.Size = new System.Drawing.Size(29, 15);
            this.label_sendTimeUnit.TabIndex = 61;
            this.label_sendTimeUnit.Text = "(秒)";
            // 
            // numericUpDown_sendTime
            // 
            this.numericUpDown_sendTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_sendTime.Location = new System.Drawing.Point(7, 2);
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
            // panel_sndTimeHeader
            // 
            this.panel_sndTimeHeader.Controls.Add(this.label1_sendTime);
            this.panel_sndTimeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sndTimeHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_sndTimeHeader.Name = "panel_sndTimeHeader";
            this.panel_sndTimeHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_sndTimeHeader.TabIndex = 0;
            // 
            // label1_sendTime
            // 
            this.label1_sendTime.AutoSize = true;
            this.label1_sendTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1_sendTime.Location = new System.Drawing.Point(3, 5);
            this.label1_sendTime.Name = "label1_sendTime";
            this.label1_sendTime.Size = new System.Drawing.Size(70, 15);
            this.label1_sendTime.TabIndex = 3;
            this.label1_sendTime.Text = "Send Time";
            // 
            // panel_sndDataHeader
            // 
            this.panel_sndDataHeader.Controls.Add(this.label_sendData);
            this.panel_sndDataHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sndDataHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_sndDataHeader.Name = "panel_sndDataHeader";
            this.panel_sndDataHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_sndDataHeader.TabIndex = 72;
            // 
            // label_sendData
            // 
            this.label_sendData.AutoSize = true;
            this.label_sendData.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sendData.Location = new System.Drawing.Point(3, 4);
            this.label_sendData.Name = "label_sendData";
            this.label_sendData.Size = new System.Drawing.Size(68, 15);
            this.label_sendData.TabIndex = 23;
            this.label_sendData.Text = "Send Data";
            // 
            // groupBox_transferFormat
            // 
            this.groupBox_transferFormat.Controls.Add(this.tableLayoutPanel_commSetting);
            this.groupBox_transferFormat.Location = new System.Drawing.Point(10, 20);
            this.groupBox_transferFormat.Name = "groupBox_transferFormat";
            this.groupBox_transferFormat.Size = new System.Drawing.Size(416, 180);
            this.groupBox_transferFormat.TabIndex = 7;
            this.groupBox_transferFormat.TabStop = false;
            this.groupBox_transferFormat.Text = "通信設定";
            // 
            // tableLayoutPanel_commSetting
            // 
            this.tableLayoutPanel_commSetting.ColumnCount = 2;
            this.tableLayoutPanel_commSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel_commSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_outputPower, 1, 4);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_format, 1, 3);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_transferMode, 1, 2);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_ackHeader, 0, 0);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_ack, 1, 0);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_retryCount, 1, 1);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_retryCountHeader, 0, 1);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_transHeader, 0, 2);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_formatHeader, 0, 3);
            this.tableLayoutPanel_commSetting.Controls.Add(this.panel_outputPowHeader, 0, 4);
            this.tableLayoutPanel_commSetting.Location = new System.Drawing.Point(6, 20);
            this.tableLayoutPanel_commSetting.Name = "tableLayoutPanel_commSetting";
            this.tableLayoutPanel_commSetting.RowCount = 5;
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_commSetting.Size = new System.Drawing.Size(336, 150);
            this.tableLayoutPanel_commSetting.TabIndex = 0;
            // 
            // panel_outputPower
            // 
            this.panel_outputPower.Controls.Add(this.label_outputPowerUnit);
            this.panel_outputPower.Controls.Add(this.numericUpDown_outputPow);
            this.panel_outputPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_outputPower.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_outputPower.Location = new System.Drawing.Point(165, 122);
            this.panel_outputPower.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_outputPower.Name = "panel_outputPower";
            this.panel_outputPower.Size = new System.Drawing.Size(168, 26);
            this.panel_outputPower.TabIndex = 34;
            // 
            // label_outputPowerUnit
            // 
            this.label_outputPowerUnit.AutoSize = true;
            this.label_outputPowerUnit.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_outputPowerUnit.Location = new System.Drawing.Point(85, 3);
            this.label_outputPowerUnit.Name = "label_outputPowerUnit";
            this.label_outputPowerUnit.Size = new System.Drawing.Size(44, 15);
            this.label_outputPowerUnit.TabIndex = 35;
            this.label_outputPowerUnit.Text = "(dBm)";
            // 
            // numericUpDown_outputPow
            // 
            this.numericUpDown_outputPow.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_outputPow.Location = new System.Drawing.Point(9, 1);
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
            this.numericUpDown_outputPow.TabIndex = 1;
            this.numericUpDown_outputPow.ValueChanged += new System.EventHandler(this.numericUpDown_outputPow_ValueChanged);
            // 
            // panel_format
            // 
            this.panel_format.Controls.Add(this.radioButton_formatBinary);
            this.panel_format.Controls.Add(this.radioButton_formatAscii);
            this.panel_format.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_format.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_format.Location = new System.Drawing.Point(165, 92);
            this.panel_format.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_format.Name = "panel_format";
            this.panel_format.Size = new System.Drawing.Size(168, 26);
            this.panel_format.TabIndex = 33;
            // 
            // radioButton_formatBinary
            // 
            this.radioButton_formatBinary.AutoSize = true;
            this.radioButton_formatBinary.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_formatBinary.Location = new System.Drawing.Point(88, 4);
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
            this.radioButton_formatAscii.Location = new System.Drawing.Point(9, 4);
            this.radioButton_formatAscii.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_formatAscii.Name = "radioButton_formatAscii";
            this.radioButton_formatAscii.Size = new System.Drawing.Size(59, 19);
            this.radioButton_formatAscii.TabIndex = 0;
            this.radioButton_formatAscii.TabStop = true;
            this.radioButton_formatAscii.Text = "ASCII";
            this.radioButton_formatAscii.UseVisualStyleBackColor = true;
            this.radioButton_formatAscii.CheckedChanged += new System.EventHandler(this.radioButton_formatAscii_CheckedChanged);
            // 
            // panel_transferMode
            // 
            this.panel_transferMode.Controls.Add(this.radioButton_transFrame);
            this.panel_transferMode.Controls.Add(this.radioButton_transPayload);
            this.panel_transferMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_transferMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_transferMode.Location = new System.Drawing.Point(165, 62);
            this.panel_transferMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_transferMode.Name = "panel_transferMode";
            this.panel_transferMode.Size = new System.Drawing.Size(168, 26);
            this.panel_transferMode.TabIndex = 32;
            // 
            // radioButton_transFrame
            // 
            this.radioButton_transFrame.AutoSize = true;
            this.radioButton_transFrame.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_transFrame.Location = new System.Drawing.Point(88, 3);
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
            this.radioButton_transPayload.Location = new System.Drawing.Point(9, 3);
            this.radioButton_transPayload.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_transPayload.Name = "radioButton_transPayload";
            this.radioButton_transPayload.Size = new System.Drawing.Size(70, 19);
            this.radioButton_transPayload.TabIndex = 0;
            this.radioButton_transPayload.TabStop = true;
            this.radioButton_transPayload.Text = "Payload";
            this.radioButton_transPayload.UseVisualStyleBackColor = true;
            this.radioButton_transPayload.CheckedChanged += new System.EventHandler(this.radioButton_transPayload_CheckedChanged);
            // 
            // panel_ackHeader
            // 
            this.panel_ackHeader.Controls.Add(this.label_ack);
            this.panel_ackHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ackHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_ackHeader.Name = "panel_ackHeader";
            this.panel_ackHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_ackHeader.TabIndex = 21;
            // 
            // label_ack
            // 
            this.label_ack.AutoSize = true;
            this.label_ack.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ack.Location = new System.Drawing.Point(3, 5);
            this.label_ack.Name = "label_ack";
            this.label_ack.Size = new System.Drawing.Size(83, 15);
            this.label_ack.TabIndex = 20;
            this.label_ack.Text = "Acknowledge";
            // 
            // panel_ack
            // 
            this.panel_ack.Controls.Add(this.radioButton_ackOff);
            this.panel_ack.Controls.Add(this.radioButton_ackOn);
            this.panel_ack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ack.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_ack.Location = new System.Drawing.Point(165, 2);
            this.panel_ack.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_ack.Name = "panel_ack";
            this.panel_ack.Size = new System.Drawing.Size(168, 26);
            this.panel_ack.TabIndex = 30;
            // 
            // radioButton_ackOff
            // 
            this.radioButton_ackOff.AutoSize = true;
            this.radioButton_ackOff.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_ackOff.Location = new System.Drawing.Point(88, 4);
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
            this.radioButton_ackOn.Location = new System.Drawing.Point(9, 4);
            this.radioButton_ackOn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_ackOn.Name = "radioButton_ackOn";
            this.radioButton_ackOn.Size = new System.Drawing.Size(43, 19);
            this.radioButton_ackOn.TabIndex = 0;
            this.radioButton_ackOn.TabStop = true;
            this.radioButton_ackOn.Text = "ON";
            this.radioButton_ackOn.UseVisualStyleBackColor = true;
            this.radioButton_ackOn.CheckedChanged += new System.EventHandler(this.radioButton_ackOn_CheckedChanged);
            // 
            // panel_retryCount
            // 
            this.panel_retryCount.Controls.Add(this.numericUpDown_retryCount);
            this.panel_retryCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_retryCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_retryCount.Location = new System.Drawing.Point(165, 32);
            this.panel_retryCount.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_retryCount.Name = "panel_retryCount";
            this.panel_retryCount.Size = new System.Drawing.Size(168, 26);
            this.panel_retryCount.TabIndex = 31;
            // 
            // numericUpDown_retryCount
            // 
            this.numericUpDown_retryCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_retryCount.Location = new System.Drawing.Point(9, 2);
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
            // panel_retryCountHeader
            // 
            this.panel_retryCountHeader.Controls.Add(this.label_retryCount);
            this.panel_retryCountHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_retryCountHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_retryCountHeader.Name = "panel_retryCountHeader";
            this.panel_retryCountHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_retryCountHeader.TabIndex = 23;
            // 
            // label_retryCount
            // 
            this.label_retryCount.AutoSize = true;
            this.label_retryCount.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_retryCount.Location = new System.Drawing.Point(3, 4);
            this.label_retryCount.Name = "label_retryCount";
            this.label_retryCount.Size = new System.Drawing.Size(75, 15);
            this.label_retryCount.TabIndex = 22;
            this.label_retryCount.Text = "Retry count";
            // 
            // panel_transHeader
            // 
            this.panel_transHeader.Controls.Add(this.label_transferMode);
            this.panel_transHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_transHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_transHeader.Name = "panel_transHeader";
            this.panel_transHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_transHeader.TabIndex = 25;
            // 
            // label_transferMode
            // 
            this.label_transferMode.AutoSize = true;
            this.label_transferMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_transferMode.Location = new System.Drawing.Point(4, 4);
            this.label_transferMode.Name = "label_transferMode";
            this.label_transferMode.Size = new System.Drawing.Size(90, 15);
            this.label_transferMode.TabIndex = 24;
            this.label_transferMode.Text = "Transfer Mode";
            // 
            // panel_formatHeader
            // 
            this.panel_formatHeader.Controls.Add(this.label_formatType);
            this.panel_formatHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_formatHeader.Location = new System.Drawing.Point(3, 93);
            this.panel_formatHeader.Name = "panel_formatHeader";
            this.panel_formatHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_formatHeader.TabIndex = 27;
            // 
            // label_formatType
            // 
            this.label_formatType.AutoSize = true;
            this.label_formatType.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_formatType.Location = new System.Drawing.Point(3, 5);
            this.label_formatType.Name = "label_formatType";
            this.label_formatType.Size = new System.Drawing.Size(50, 15);
            this.label_formatType.TabIndex = 26;
            this.label_formatType.Text = "Format";
            // 
            // panel_outputPowHeader
            // 
            this.panel_outputPowHeader.Controls.Add(this.label_outputPow);
            this.panel_outputPowHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_outputPowHeader.Location = new System.Drawing.Point(3, 123);
            this.panel_outputPowHeader.Name = "panel_outputPowHeader";
            this.panel_outputPowHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_outputPowHeader.TabIndex = 29;
            // 
            // label_outputPow
            // 
            this.label_outputPow.AutoSize = true;
            this.label_outputPow.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_outputPow.Location = new System.Drawing.Point(5, 2);
            this.label_outputPow.Name = "label_outputPow";
            this.label_outputPow.Size = new System.Drawing.Size(87, 15);
            this.label_outputPow.TabIndex = 28;
            this.label_outputPow.Text = "Output Power";
            // 
            // groupBox_rcvDataInfo
            // 
            this.groupBox_rcvDataInfo.Controls.Add(this.tableLayoutPanel2);
            this.groupBox_rcvDataInfo.Location = new System.Drawing.Point(10, 203);
            this.groupBox_rcvDataInfo.Name = "groupBox_rcvDataInfo";
            this.groupBox_rcvDataInfo.Size = new System.Drawing.Size(416, 91);
            this.groupBox_rcvDataInfo.TabIndex = 8;
            this.groupBox_rcvDataInfo.TabStop = false;
            this.groupBox_rcvDataInfo.Text = "受信データ付加情報出力";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel_rssi, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel_rcvNodeIndHeader, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel_rcvid, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel_rssiInfHeader, 0, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(377, 60);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panel_rssi
            // 
            this.panel_rssi.Controls.Add(this.radioButton_RssiInfOff);
            this.panel_rssi.Controls.Add(this.radioButton_RssiInfOn);
            this.panel_rssi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rssi.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_rssi.Location = new System.Drawing.Point(165, 32);
            this.panel_rssi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_rssi.Name = "panel_rssi";
            this.panel_rssi.Size = new System.Drawing.Size(209, 26);
            this.panel_rssi.TabIndex = 14;
            // 
            // radioButton_RssiInfOff
            // 
            this.radioButton_RssiInfOff.AutoSize = true;
            this.radioButton_RssiInfOff.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_RssiInfOff.Location = new System.Drawing.Point(88, 3);
            this.radioButton_RssiInfOff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_RssiInfOff.Name = "radioButton_RssiInfOff";
            this.radioButton_RssiInfOff.Size = new System.Drawing.Size(48, 19);
            this.radioButton_RssiInfOff.TabIndex = 3;
            this.radioButton_RssiInfOff.TabStop = true;
            this.radioButton_RssiInfOff.Text = "OFF";
            this.radioButton_RssiInfOff.UseVisualStyleBackColor = true;
            this.radioButton_RssiInfOff.CheckedChanged += new System.EventHandler(this.radioButton_RssiInfOff_CheckedChanged);
            // 
            // radioButton_RssiInfOn
            // 
            this.radioButton_RssiInfOn.AutoSize = true;
            this.radioButton_RssiInfOn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_RssiInfOn.Location = new System.Drawing.Point(9, 3);
            this.radioButton_RssiInfOn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_RssiInfOn.Name = "radioButton_RssiInfOn";
            this.radioButton_RssiInfOn.Size = new System.Drawing.Size(43, 19);
            this.radioButton_RssiInfOn.TabIndex = 2;
            this.radioButton_RssiInfOn.TabStop = true;
            this.radioButton_RssiInfOn.Text = "ON";
            this.radioButton_RssiInfOn.UseVisualStyleBackColor = true;
            this.radioButton_RssiInfOn.CheckedChanged += new System.EventHandler(this.radioButton_RssiInfOn_CheckedChanged);
            // 
            // panel_rcvNodeIndHeader
            // 
            this.panel_rcvNodeIndHeader.Controls.Add(this.label_receiveNodeInd);
            this.panel_rcvNodeIndHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rcvNodeIndHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_rcvNodeIndHeader.Name = "panel_rcvNodeIndHeader";
            this.panel_rcvNodeIndHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_rcvNodeIndHeader.TabIndex = 10;
            // 
            // label_receiveNodeInd
            // 
            this.label_receiveNodeInd.AutoSize = true;
            this.label_receiveNodeInd.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_receiveNodeInd.Location = new System.Drawing.Point(3, 5);
            this.label_receiveNodeInd.Name = "label_receiveNodeInd";
            this.label_receiveNodeInd.Size = new System.Drawing.Size(147, 15);
            this.label_receiveNodeInd.TabIndex = 0;
            this.label_receiveNodeInd.Text = "Receive Node Indication";
            // 
            // panel_rcvid
            // 
            this.panel_rcvid.Controls.Add(this.radioButton_rcvNodeIndOn);
            this.panel_rcvid.Controls.Add(this.radioButton_rcvNodeIndOff);
            this.panel_rcvid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rcvid.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_rcvid.Location = new System.Drawing.Point(165, 2);
            this.panel_rcvid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_rcvid.Name = "panel_rcvid";
            this.panel_rcvid.Size = new System.Drawing.Size(209, 26);
            this.panel_rcvid.TabIndex = 13;
            // 
            // radioButton_rcvNodeIndOn
            // 
            this.radioButton_rcvNodeIndOn.AutoSize = true;
            this.radioButton_rcvNodeIndOn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton_rcvNodeIndOn.Location = new System.Drawing.Point(9, 3);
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
            this.radioButton_rcvNodeIndOff.Location = new System.Drawing.Point(88, 4);
            this.radioButton_rcvNodeIndOff.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_rcvNodeIndOff.Name = "radioButton_rcvNodeIndOff";
            this.radioButton_rcvNodeIndOff.Size = new System.Drawing.Size(48, 19);
            this.radioButton_rcvNodeIndOff.TabIndex = 1;
            this.radioButton_rcvNodeIndOff.TabStop = true;
            this.radioButton_rcvNodeIndOff.Text = "OFF";
            this.radioButton_rcvNodeIndOff.UseVisualStyleBackColor = true;
            // 
            // panel_rssiInfHeader
            // 
            this.panel_rssiInfHeader.Controls.Add(this.label_RssiInfo);
            this.panel_rssiInfHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_rssiInfHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_rssiInfHeader.Name = "panel_rssiInfHeader";
            this.panel_rssiInfHeader.Size = new System.Drawing.Size(156, 24);
            this.panel_rssiInfHeader.TabIndex = 11;
            // 
            // label_RssiInfo
            // 
            this.label_RssiInfo.AutoSize = true;
            this.label_RssiInfo.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_RssiInfo.Location = new System.Drawing.Point(3, 5);
            this.label_RssiInfo.Name = "label_RssiInfo";
            this.label_RssiInfo.Size = new System.Drawing.Size(109, 15);
            this.label_RssiInfo.TabIndex = 22;
            this.label_RssiInfo.Text = "RSSI Information";
            // 
            // groupBox_lowPower
            // 
            this.groupBox_lowPower.Controls.Add(this.groupBox_current);
            this.groupBox_lowPower.Controls.Add(this.tableLayoutPanel_lowPowHeader);
            this.groupBox_lowPower.Location = new System.Drawing.Point(432, 20);
            this.groupBox_lowPower.Name = "groupBox_lowPower";
            this.groupBox_lowPower.Size = new System.Drawing.Size(337, 208);
            this.groupBox_lowPower.TabIndex = 13;
            this.groupBox_lowPower.TabStop = false;
            this.groupBox_lowPower.Text = "低消費電力設定";
            // 
            // groupBox_current
            // 
            this.groupBox_current.Controls.Add(this.tableLayoutPanel_currentConsummption);
            this.groupBox_current.Location = new System.Drawing.Point(6, 82);
            this.groupBox_current.Name = "groupBox_current";
            this.groupBox_current.Size = new System.Drawing.Size(318, 120);
            this.groupBox_current.TabIndex = 80;
            this.groupBox_current.TabStop = false;
            this.groupBox_current.Text = "<消費電流>";
            // 
            // tableLayoutPanel_currentConsummption
            // 
            this.tableLayoutPanel_currentConsummption.ColumnCount = 2;
            this.tableLayoutPanel_currentConsummption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.45819F));
            this.tableLayoutPanel_currentConsummption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.54181F));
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
            this.tableLayoutPanel_currentConsummption.Size = new System.Drawing.Size(299, 90);
            this.tableLayoutPanel_currentConsummption.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label_idleCurrentValue);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(114, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(182, 24);
            this.panel4.TabIndex = 2;
            // 
            // label_idleCurrentValue
            // 
            this.label_idleCurrentValue.AutoSize = true;
            this.label_idleCurrentValue.Location = new System.Drawing.Point(5, 5);
            this.label_idleCurrentValue.Name = "label_idleCurrentValue";
            this.label_idleCurrentValue.Size = new System.Drawing.Size(41, 15);
            this.label_idleCurrentValue.TabIndex = 0;
            this.label_idleCurrentValue.Text = "20mA";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label_sendingCurrentValue);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(114, 33);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(182, 24);
            this.panel3.TabIndex = 1;
            // 
            // label_sendingCurrentValue
            // 
            this.label_sendingCurrentValue.AutoSize = true;
            this.label_sendingCurrentValue.Location = new System.Drawing.Point(5, 4);
            this.label_sendingCurrentValue.Name = "label_sendingCurrentValue";
            this.label_sendingCurrentValue.Size = new System.Drawing.Size(132, 15);
            this.label_sendingCurrentValue.TabIndex = 0;
            this.label_sendingCurrentValue.Text = "43mA (出力13dBm時)";
            // 
            // panel_idleCurrentConsumptionHeader
            // 
            this.panel_idleCurrentConsumptionHeader.Controls.Add(this.label_rfStatusAtIdle);
            this.panel_idleCurrentConsumptionHeader.Controls.Add(this.label_idleCurrentConsumptionHeader);
            this.panel_idleCurrentConsumptionHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_idleCurrentConsumptionHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_idleCurrentConsumptionHeader.Name = "panel_idleCurrentConsumptionHeader";
            this.panel_idleCurrentConsumptionHeader.Size = new System.Drawing.Size(105, 24);
            this.panel_idleCurrentConsumptionHeader.TabIndex = 0;
            // 
            // label_rfStatusAtIdle
            // 
            this.label_rfStatusAtIdle.AutoSize = true;
            this.label_rfStatusAtIdle.Location = new System.Drawing.Point(52, 5);
            this.label_rfStatusAtIdle.Name = "label_rfStatusAtIdle";
            this.label_rfStatusAtIdle.Size = new System.Drawing.Size(33, 15);
            this.label_rfStatusAtIdle.TabIndex = 7;
            this.label_rfStatusAtIdle.Text = "(RX)";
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
            this.panel_sendingCurrentCousumption.Size = new System.Drawing.Size(105, 24);
            this.panel_sendingCurrentCousumption.TabIndex = 1;
            // 
            // label_rfStatusAtSending
            // 
            this.label_rfStatusAtSending.AutoSize = true;
            this.label_rfStatusAtSending.Location = new System.Drawing.Point(52, 4);
            this.label_rfStatusAtSending.Name = "label_rfStatusAtSending";
            this.label_rfStatusAtSending.Size = new System.Drawing.Size(33, 15);
            this.label_rfStatusAtSending.TabIndex = 7;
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
            this.panel_sleepCurrentConsumptionHeader.Size = new System.Drawing.Size(105, 24);
            this.panel_sleepCurrentConsumptionHeader.TabIndex = 3;
            // 
            // label_rfStatusAtSleep
            // 
            this.label_rfStatusAtSleep.AutoSize = true;
            this.label_rfStatusAtSleep.Location = new System.Drawing.Point(52, 5);
            this.label_rfStatusAtSleep.Name = "label_rfStatusAtSleep";
            this.label_rfStatusAtSleep.Size = new System.Drawing.Size(49, 15);
            this.label_rfStatusAtSleep.TabIndex = 8;
            this.label_rfStatusAtSleep.Text = "(Sleep)";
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
            this.panel_sleepCurrent.Location = new System.Drawing.Point(114, 63);
            this.panel_sleepCurrent.Name = "panel_sleepCurrent";
            this.panel_sleepCurrent.Size = new System.Drawing.Size(182, 24);
            this.panel_sleepCurrent.TabIndex = 4;
            // 
            // label_sleepCurrentValue
            // 
            this.label_sleepCurrentValue.AutoSize = true;
            this.label_sleepCurrentValue.Location = new System.Drawing.Point(5, 5);
            this.label_sleepCurrentValue.Name = "label_sleepCurrentValue";
            this.label_sleepCurrentValue.Size = new System.Drawing.Size(41, 15);
            this.label_sleepCurrentValue.TabIndex = 0;
            this.label_sleepCurrentValue.Text = "1.7μA";
            // 
            // tableLayoutPanel_lowPowHeader
            // 
            this.tableLayoutPanel_lowPowHeader.ColumnCount = 2;
            this.tableLayoutPanel_lowPowHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.3871F));
            this.tableLayoutPanel_lowPowHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.6129F));
            this.tableLayoutPanel_lowPowHeader.Controls.Add(this.panel_sleepMode, 1, 0);
            this.tableLayoutPanel_lowPowHeader.Controls.Add(this.panel_sleepModeHeader, 0, 0);
            this.tableLayoutPanel_lowPowHeader.Controls.Add(this.panel_sleepTime, 1, 1);
            this.tableLayoutPanel_lowPowHeader.Controls.Add(this.panel_sleepTimeHeader, 0, 1);
            this.tableLayoutPanel_lowPowHeader.Location = new System.Drawing.Point(6, 18);
            this.tableLayoutPanel_lowPowHeader.Name = "tableLayoutPanel_lowPowHeader";
            this.tableLayoutPanel_lowPowHeader.RowCount = 2;
            this.tableLayoutPanel_lowPowHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_lowPowHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_lowPowHeader.Size = new System.Drawing.Size(325, 60);
            this.tableLayoutPanel_lowPowHeader.TabIndex = 58;
            // 
            // panel_sleepMode
            // 
            this.panel_sleepMode.Controls.Add(this.comboBox_sleepMode);
            this.panel_sleepMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sleepMode.Location = new System.Drawing.Point(127, 2);
            this.panel_sleepMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sleepMode.Name = "panel_sleepMode";
            this.panel_sleepMode.Size = new System.Drawing.Size(195, 26);
            this.panel_sleepMode.TabIndex = 67;
            // 
            // comboBox_sleepMode
            // 
            this.comboBox_sleepMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sleepMode.FormattingEnabled = true;
            this.comboBox_sleepMode.Items.AddRange(new object[] {
            "No Sleep",
            "Timer Wakeup",
            "INT Wakeup"});
            this.comboBox_sleepMode.Location = new System.Drawing.Point(10, 2);
            this.comboBox_sleepMode.Name = "comboBox_sleepMode";
            this.comboBox_sleepMode.Size = new System.Drawing.Size(182, 23);
            this.comboBox_sleepMode.TabIndex = 7;
            this.comboBox_sleepMode.SelectedValueChanged += new System.EventHandler(this.comboBox_sleepMode_SelectedValueChanged);
            // 
            // panel_sleepModeHeader
            // 
            this.panel_sleepModeHeader.Controls.Add(this.label_sleepMode);
            this.panel_sleepModeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepModeHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_sleepModeHeader.Name = "panel_sleepModeHeader";
            this.panel_sleepModeHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_sleepModeHeader.TabIndex = 0;
            this.panel_sleepModeHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_sleepModeHeader_Paint);
            // 
            // label_sleepMode
            // 
            this.label_sleepMode.AutoSize = true;
            this.label_sleepMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sleepMode.Location = new System.Drawing.Point(4, 4);
            this.label_sleepMode.Name = "label_sleepMode";
            this.label_sleepMode.Size = new System.Drawing.Size(74, 15);
            this.label_sleepMode.TabIndex = 22;
            this.label_sleepMode.Text = "Sleep Mode";
            this.label_sleepMode.Click += new System.EventHandler(this.label_sleepMode_Click);
            // 
            // panel_sleepTime
            // 
            this.panel_sleepTime.Controls.Add(this.label_sleepTimeUnit);
            this.panel_sleepTime.Controls.Add(this.numericUpDown_sleepTime);
            this.panel_sleepTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_sleepTime.Location = new System.Drawing.Point(127, 32);
            this.panel_sleepTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_sleepTime.Name = "panel_sleepTime";
            this.panel_sleepTime.Size = new System.Drawing.Size(195, 26);
            this.panel_sleepTime.TabIndex = 68;
            // 
            // label_sleepTimeUnit
            // 
            this.label_sleepTimeUnit.AutoSize = true;
            this.label_sleepTimeUnit.Location = new System.Drawing.Point(86, 3);
            this.label_sleepTimeUnit.Name = "label_sleepTimeUnit";
            this.label_sleepTimeUnit.Size = new System.Drawing.Size(71, 15);
            this.label_sleepTimeUnit.TabIndex = 1;
            this.label_sleepTimeUnit.Text = "(x100ミリ秒)";
            // 
            // numericUpDown_sleepTime
            // 
            this.numericUpDown_sleepTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numericUpDown_sleepTime.Location = new System.Drawing.Point(10, 1);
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
            this.numericUpDown_sleepTime.TabIndex = 0;
            this.numericUpDown_sleepTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_sleepTime.ValueChanged += new System.EventHandler(this.numericUpDown_sleepTime_ValueChanged);
            // 
            // panel_sleepTimeHeader
            // 
            this.panel_sleepTimeHeader.Controls.Add(this.label_sleepTime);
            this.panel_sleepTimeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sleepTimeHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_sleepTimeHeader.Name = "panel_sleepTimeHeader";
            this.panel_sleepTimeHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_sleepTimeHeader.TabIndex = 1;
            // 
            // label_sleepTime
            // 
            this.label_sleepTime.AutoSize = true;
            this.label_sleepTime.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_sleepTime.Location = new System.Drawing.Point(3, 4);
            this.label_sleepTime.Name = "label_sleepTime";
            this.label_sleepTime.Size = new System.Drawing.Size(73, 15);
            this.label_sleepTime.TabIndex = 3;
            this.label_sleepTime.Text = "Sleep Time";
            // 
            // panel_panId
            // 
            this.panel_panId.Controls.Add(this.idTextBox_panId);
            this.panel_panId.Controls.Add(this.label_panIdRange);
            this.panel_panId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_panId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.panel_panId.Location = new System.Drawing.Point(105, 2);
            this.panel_panId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_panId.Name = "panel_panId";
            this.panel_panId.Size = new System.Drawing.Size(192, 26);
            this.panel_panId.TabIndex = 17;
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
            // label_panIdRange
            // 
            this.label_panIdRange.AutoSize = true;
            this.label_panIdRange.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_panIdRange.Location = new System.Drawing.Point(86, 3);
            this.label_panIdRange.Name = "label_panIdRange";
            this.label_panIdRange.Size = new System.Drawing.Size(93, 15);
            this.label_panIdRange.TabIndex = 16;
            this.label_panIdRange.Text = "(0001 ～ FFFE)";
            // 
            // label_panId
            // 
            this.label_panId.AutoSize = true;
            this.label_panId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_panId.Location = new System.Drawing.Point(1, 2);
            this.label_panId.Name = "label_panId";
            this.label_panId.Size = new System.Drawing.Size(49, 15);
            this.label_panId.TabIndex = 10;
            this.label_panId.Text = "PAN ID";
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
            this.checkBox_detailParam.TabIndex = 6;
            this.checkBox_detailParam.Text = "詳細>>";
            this.checkBox_detailParam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_detailParam.UseVisualStyleBackColor = true;
            this.checkBox_detailParam.CheckedChanged += new System.EventHandler(this.checkBox_detailParam_CheckedChanged);
            this.checkBox_detailParam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBox_detailParam_KeyPress);
            // 
            // groupBox_networkAddress
            // 
            this.groupBox_networkAddress.Controls.Add(this.tableLayoutPanel_networkAddressHeader);
            this.groupBox_networkAddress.Location = new System.Drawing.Point(12, 260);
            this.groupBox_networkAddress.Name = "groupBox_networkAddress";
            this.groupBox_networkAddress.Size = new System.Drawing.Size(332, 120);
            this.groupBox_networkAddress.TabIndex = 5;
            this.groupBox_networkAddress.TabStop = false;
            this.groupBox_networkAddress.Text = "ネットワークアドレス設定";
            // 
            // tableLayoutPanel_networkAddressHeader
            // 
            this.tableLayoutPanel_networkAddressHeader.ColumnCount = 2;
            this.tableLayoutPanel_networkAddressHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.02367F));
            this.tableLayoutPanel_networkAddressHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.97633F));
            this.tableLayoutPanel_networkAddressHeader.Controls.Add(this.panel_dstid, 1, 2);
            this.tableLayoutPanel_networkAddressHeader.Controls.Add(this.panel_ownid, 1, 1);
            this.tableLayoutPanel_networkAddressHeader.Controls.Add(this.panel_panId, 1, 0);
            this.tableLayoutPanel_networkAddressHeader.Controls.Add(this.panel_panIdHeader, 0, 0);
            this.tableLayoutPanel_networkAddressHeader.Controls.Add(this.panel_ownIdHeader, 0, 1);
            this.tableLayoutPanel_networkAddressHeader.Controls.Add(this.panel_dstIdHeader, 0, 2);
            this.tableLayoutPanel_networkAddressHeader.Location = new System.Drawing.Point(6, 20);
            this.tableLayoutPanel_networkAddressHeader.Name = "tableLayoutPanel_networkAddressHeader";
            this.tableLayoutPanel_networkAddressHeader.RowCount = 3;
            this.tableLayoutPanel_networkAddressHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_networkAddressHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_networkAddressHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_networkAddressHeader.Size = new System.Drawing.Size(300, 90);
            this.tableLayoutPanel_networkAddressHeader.TabIndex = 58;
            // 
            // panel_panIdHeader
            // 
            this.panel_panIdHeader.Controls.Add(this.label_panId);
            this.panel_panIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_panIdHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_panIdHeader.Name = "panel_panIdHeader";
            this.panel_panIdHeader.Size = new System.Drawing.Size(96, 24);
            this.panel_panIdHeader.TabIndex = 11;
            // 
            // panel_ownIdHeader
            // 
            this.panel_ownIdHeader.Controls.Add(this.label_ownid);
            this.panel_ownIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ownIdHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_ownIdHeader.Name = "panel_ownIdHeader";
            this.panel_ownIdHeader.Size = new System.Drawing.Size(96, 24);
            this.panel_ownIdHeader.TabIndex = 14;
            // 
            // panel_dstIdHeader
            // 
            this.panel_dstIdHeader.Controls.Add(this.label_dstid);
            this.panel_dstIdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dstIdHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_dstIdHeader.Name = "panel_dstIdHeader";
            this.panel_dstIdHeader.Size = new System.Drawing.Size(96, 24);
            this.panel_dstIdHeader.TabIndex = 16;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.88235F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.11765F));
            this.tableLayoutPanel1.Controls.Add(this.panel_nodeHeader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_node, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_bwHeader, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel_bw, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel_dataRateHeader, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel_sf, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel_sfHeader, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel_chHeader, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel_ch, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel_datarate, 1, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 103);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(346, 150);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel_nodeHeader
            // 
            this.panel_nodeHeader.Controls.Add(this.label_node);
            this.panel_nodeHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_nodeHeader.Location = new System.Drawing.Point(3, 3);
            this.panel_nodeHeader.Name = "panel_nodeHeader";
            this.panel_nodeHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_nodeHeader.TabIndex = 0;
            // 
            // panel_bwHeader
            // 
            this.panel_bwHeader.Controls.Add(this.label_bw);
            this.panel_bwHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_bwHeader.Location = new System.Drawing.Point(3, 33);
            this.panel_bwHeader.Name = "panel_bwHeader";
            this.panel_bwHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_bwHeader.TabIndex = 0;
            // 
            // panel_dataRateHeader
            // 
            this.panel_dataRateHeader.Controls.Add(this.label_dataRateHeader);
            this.panel_dataRateHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dataRateHeader.Location = new System.Drawing.Point(3, 93);
            this.panel_dataRateHeader.Name = "panel_dataRateHeader";
            this.panel_dataRateHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_dataRateHeader.TabIndex = 57;
            // 
            // label_dataRateHeader
            // 
            this.label_dataRateHeader.AutoSize = true;
            this.label_dataRateHeader.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_dataRateHeader.Location = new System.Drawing.Point(7, 4);
            this.label_dataRateHeader.Name = "label_dataRateHeader";
            this.label_dataRateHeader.Size = new System.Drawing.Size(62, 15);
            this.label_dataRateHeader.TabIndex = 13;
            this.label_dataRateHeader.Text = "データレート";
            // 
            // panel_sfHeader
            // 
            this.panel_sfHeader.Controls.Add(this.label_sf);
            this.panel_sfHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sfHeader.Location = new System.Drawing.Point(3, 63);
            this.panel_sfHeader.Name = "panel_sfHeader";
            this.panel_sfHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_sfHeader.TabIndex = 55;
            // 
            // panel_chHeader
            // 
            this.panel_chHeader.Controls.Add(this.label_ch);
            this.panel_chHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_chHeader.Location = new System.Drawing.Point(3, 123);
            this.panel_chHeader.Name = "panel_chHeader";
            this.panel_chHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_chHeader.TabIndex = 56;
            // 
            // panel_datarate
            // 
            this.panel_datarate.Controls.Add(this.comboBox_dataRate);
            this.panel_datarate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_datarate.Location = new System.Drawing.Point(127, 93);
            this.panel_datarate.Name = "panel_datarate";
            this.panel_datarate.Size = new System.Drawing.Size(216, 24);
            this.panel_datarate.TabIndex = 58;
            // 
            // comboBox_dataRate
            // 
            this.comboBox_dataRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dataRate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_dataRate.FormattingEnabled = true;
            this.comboBox_dataRate.Items.AddRange(new object[] {
            "50kbps",
            "100kbps",
            "150kbps",
            "200kbps",
            "250kbps"});
            this.comboBox_dataRate.Location = new System.Drawing.Point(0, 0);
            this.comboBox_dataRate.Name = "comboBox_dataRate";
            this.comboBox_dataRate.Size = new System.Drawing.Size(182, 23);
            this.comboBox_dataRate.TabIndex = 3;
            // 
            // panel_FromHeader
            // 
            this.panel_FromHeader.Controls.Add(this.label_versionTitle);
            this.panel_FromHeader.Location = new System.Drawing.Point(15, 76);
            this.panel_FromHeader.Name = "panel_FromHeader";
            this.panel_FromHeader.Size = new System.Drawing.Size(118, 24);
            this.panel_FromHeader.TabIndex = 0;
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
            // ES920LRFirmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1164, 730);
            this.Controls.Add(this.groupBox_detailParam);
            this.Controls.Add(this.panel_FromHeader);
            this.Controls.Add(this.button_moduleRead);
            this.Controls.Add(this.panel_version);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupBox_networkAddress);
            this.Controls.Add(this.checkBox_detailParam);
            this.Controls.Add(this.button_load);
            this.Controls.Add(this.button_saveToFile);
            this.Controls.Add(this.button_fileOpen);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ES920LRFirmSetting";
            this.ShowIcon = false;
            this.Text = "ES920LR パラメータ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ES920LRFirmSetting_FormClosing);
            this.Load += new System.EventHandler(this.ES920LRFirmSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).EndInit();
            this.panel_node.ResumeLayout(false);
            this.panel_bw.ResumeLayout(false);
            this.panel_sf.ResumeLayout(false);
            this.panel_ch.ResumeLayout(false);
            this.panel_ch.PerformLayout();
            this.panel_ownid.ResumeLayout(false);
            this.panel_ownid.PerformLayout();
            this.panel_dstid.ResumeLayout(false);
            this.panel_dstid.PerformLayout();
            this.panel_version.ResumeLayout(false);
            this.panel_version.PerformLayout();
            this.groupBox_detailParam.ResumeLayout(false);
            this.groupBox_uart.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel_baudrate.ResumeLayout(false);
            this.panel_baudrate.PerformLayout();
            this.panel_baudrateHeader.ResumeLayout(false);
            this.panel_baudrateHeader.PerformLayout();
            this.groupBox_startMode.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel_confOpe.ResumeLayout(false);
            this.panel_confOpe.PerformLayout();
            this.panel_confiOpeHeader.ResumeLayout(false);
            this.panel_confiOpeHeader.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.panel_aesKey.ResumeLayout(false);
            this.panel_aesKey.PerformLayout();
            this.panel_aesHeader.ResumeLayout(false);
            this.panel_aesHeader.PerformLayout();
            this.groupBox_autoSendSetting.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel_sendData.ResumeLayout(false);
            this.panel_sendData.PerformLayout();
            this.panel_sendTime.ResumeLayout(false);
            this.panel_sendTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sendTime)).EndInit();
            this.panel_sndTimeHeader.ResumeLayout(false);
            this.panel_sndTimeHeader.PerformLayout();
            this.panel_sndDataHeader.ResumeLayout(false);
            this.panel_sndDataHeader.PerformLayout();
            this.groupBox_transferFormat.ResumeLayout(false);
            this.tableLayoutPanel_commSetting.ResumeLayout(false);
            this.panel_outputPower.ResumeLayout(false);
            this.panel_outputPower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).EndInit();
            this.panel_format.ResumeLayout(false);
            this.panel_format.PerformLayout();
            this.panel_transferMode.ResumeLayout(false);
            this.panel_transferMode.PerformLayout();
            this.panel_ackHeader.ResumeLayout(false);
            this.panel_ackHeader.PerformLayout();
            this.panel_ack.ResumeLayout(false);
            this.panel_ack.PerformLayout();
            this.panel_retryCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).EndInit();
            this.panel_retryCountHeader.ResumeLayout(false);
            this.panel_retryCountHeader.PerformLayout();
            this.panel_transHeader.ResumeLayout(false);
            this.panel_transHeader.PerformLayout();
            this.panel_formatHeader.ResumeLayout(false);
            this.panel_formatHeader.PerformLayout();
            this.panel_outputPowHeader.ResumeLayout(false);
            this.panel_outputPowHeader.PerformLayout();
            this.groupBox_rcvDataInfo.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel_rssi.ResumeLayout(false);
            this.panel_rssi.PerformLayout();
            this.panel_rcvNodeIndHeader.ResumeLayout(false);
            this.panel_rcvNodeIndHeader.PerformLayout();
            this.panel_rcvid.ResumeLayout(false);
            this.panel_rcvid.PerformLayout();
            this.panel_rssiInfHeader.ResumeLayout(false);
            this.panel_rssiInfHeader.PerformLayout();
            this.groupBox_lowPower.ResumeLayout(false);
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
            this.tableLayoutPanel_lowPowHeader.ResumeLayout(false);
            this.panel_sleepMode.ResumeLayout(false);
            this.panel_sleepModeHeader.ResumeLayout(false);
            this.panel_sleepModeHeader.PerformLayout();
            this.panel_sleepTime.ResumeLayout(false);
            this.panel_sleepTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sleepTime)).EndInit();
            this.panel_sleepTimeHeader.ResumeLayout(false);
            this.panel_sleepTimeHeader.PerformLayout();
            this.panel_panId.ResumeLayout(false);
            this.panel_panId.PerformLayout();
            this.groupBox_networkAddress.ResumeLayout(false);
            this.tableLayoutPanel_networkAddressHeader.ResumeLayout(false);
            this.panel_panIdHeader.ResumeLayout(false);
            this.panel_panIdHeader.PerformLayout();
            this.panel_ownIdHeader.ResumeLayout(false);
            this.panel_ownIdHeader.PerformLayout();
            this.panel_dstIdHeader.ResumeLayout(false);
            this.panel_dstIdHeader.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel_nodeHeader.ResumeLayout(false);
            this.panel_nodeHeader.PerformLayout();
            this.panel_bwHeader.ResumeLayout(false);
            this.panel_bwHeader.PerformLayout();
            this.panel_dataRateHeader.ResumeLayout(false);
            this.panel_dataRateHeader.PerformLayout();
            this.panel_sfHeader.ResumeLayout(false);
            this.panel_sfHeader.PerformLayout();
            this.panel_chHeader.ResumeLayout(false);
            this.panel_chHeader.PerformLayout();
            this.panel_datarate.ResumeLayout(false);
            this.panel_FromHeader.ResumeLayout(false);
            this.panel_FromHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numericUpDown_ch;
        private System.Windows.Forms.ComboBox comboBox_sf;
        private System.Windows.Forms.ComboBox comboBox_node;
        private System.Windows.Forms.ComboBox comboBox_bw;
        private System.Windows.Forms.Label label_dstid;
        private System.Windows.Forms.Label label_ownid;
        private System.Windows.Forms.Label label_ch;
        private System.Windows.Forms.Label label_sf;
        private System.Windows.Forms.Label label_bw;
        private System.Windows.Forms.Label label_node;
        private System.Windows.Forms.Button button_fileOpen;
        private System.Windows.Forms.Button button_saveToFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_versionTitle;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Panel panel_node;
        private System.Windows.Forms.Panel panel_bw;
        private System.Windows.Forms.Panel panel_sf;
        private System.Windows.Forms.Panel panel_ch;
        private System.Windows.Forms.Panel panel_ownid;
        private System.Windows.Forms.Panel panel_dstid;
        private System.Windows.Forms.Label label_chRange;
        private System.Windows.Forms.Panel panel_version;
        private System.Windows.Forms.GroupBox groupBox_detailParam;
        private System.Windows.Forms.Panel panel_panId;
        private System.Windows.Forms.Label label_panId;
        private System.Windows.Forms.Panel panel_aesKey;
        private System.Windows.Forms.Label label_aesKey;
        private System.Windows.Forms.Panel panel_sendData;
        private System.Windows.Forms.TextBox textBox_sendData;
        private System.Windows.Forms.Label label_sendData;
        private System.Windows.Forms.Panel panel_sendTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_sendTime;
        private System.Windows.Forms.Label label1_sendTime;
        private System.Windows.Forms.Panel panel_format;
        private System.Windows.Forms.RadioButton radioButton_formatBinary;
        private System.Windows.Forms.RadioButton radioButton_formatAscii;
        private System.Windows.Forms.Label label_formatType;
        private System.Windows.Forms.Panel panel_outputPower;
        private System.Windows.Forms.Label label_outputPowerUnit;
        private System.Windows.Forms.NumericUpDown numericUpDown_outputPow;
        private System.Windows.Forms.Label label_outputPow;
        private System.Windows.Forms.Panel panel_sleepTime;
        private System.Windows.Forms.NumericUpDown numericUpDown_sleepTime;
        private System.Windows.Forms.Label label_sleepTime;
        private System.Windows.Forms.Panel panel_sleepMode;
        private System.Windows.Forms.Label label_sleepMode;
        private System.Windows.Forms.Panel panel_baudrate;
        private System.Windows.Forms.ComboBox comboBox_baudRate;
        private System.Windows.Forms.Label label_uartBaurate;
        private System.Windows.Forms.Label label_confOpe;
        private System.Windows.Forms.Panel panel_rssi;
        private System.Windows.Forms.RadioButton radioButton_RssiInfOff;
        private System.Windows.Forms.RadioButton radioButton_RssiInfOn;
        private System.Windows.Forms.Label label_RssiInfo;
        private System.Windows.Forms.Panel panel_rcvid;
        private System.Windows.Forms.Label label_receiveNodeInd;
        private System.Windows.Forms.RadioButton radioButton_rcvNodeIndOn;
        private System.Windows.Forms.RadioButton radioButton_rcvNodeIndOff;
        private System.Windows.Forms.Panel panel_transferMode;
        private System.Windows.Forms.RadioButton radioButton_transFrame;
        private System.Windows.Forms.Label label_transferMode;
        private System.Windows.Forms.RadioButton radioButton_transPayload;
        private System.Windows.Forms.Panel panel_retryCount;
        private System.Windows.Forms.Label label_retryCount;
        private System.Windows.Forms.NumericUpDown numericUpDown_retryCount;
        private System.Windows.Forms.Panel panel_ack;
        private System.Windows.Forms.RadioButton radioButton_ackOff;
        private System.Windows.Forms.RadioButton radioButton_ackOn;
        private System.Windows.Forms.Label label_ack;
        private System.Windows.Forms.Button button_load;
        private System.Windows.Forms.Label label_panIdRange;
        private System.Windows.Forms.Label label_sendTimeUnit;
        private System.Windows.Forms.Label label_sleepTimeUnit;
        private System.Windows.Forms.CheckBox checkBox_detailParam;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_autoSendSetting;
        private System.Windows.Forms.GroupBox groupBox_transferFormat;
        private System.Windows.Forms.GroupBox groupBox_rcvDataInfo;
        private System.Windows.Forms.GroupBox groupBox_lowPower;
        private System.Windows.Forms.GroupBox groupBox_networkAddress;
        private System.Windows.Forms.GroupBox groupBox_uart;
        private System.Windows.Forms.GroupBox groupBox_startMode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_networkAddressHeader;
        private System.Windows.Forms.Panel panel_panIdHeader;
        private System.Windows.Forms.Panel panel_ownIdHeader;
        private System.Windows.Forms.Panel panel_dstIdHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel_FromHeader;
        private System.Windows.Forms.Panel panel_nodeHeader;
        private System.Windows.Forms.Panel panel_bwHeader;
        private System.Windows.Forms.Panel panel_sfHeader;
        private System.Windows.Forms.Panel panel_chHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_commSetting;
        private System.Windows.Forms.Panel panel_ackHeader;
        private System.Windows.Forms.Panel panel_retryCountHeader;
        private System.Windows.Forms.Panel panel_transHeader;
        private System.Windows.Forms.Panel panel_formatHeader;
        private System.Windows.Forms.Panel panel_outputPowHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel_rcvNodeIndHeader;
        private System.Windows.Forms.Panel panel_rssiInfHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_lowPowHeader;
        private System.Windows.Forms.Panel panel_sleepModeHeader;
        private System.Windows.Forms.Panel panel_sleepTimeHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel_baudrateHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel_confiOpeHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Panel panel_aesHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel_sndTimeHeader;
        private System.Windows.Forms.Panel panel_sndDataHeader;
        private System.Windows.Forms.Panel panel_dataRateHeader;
        private System.Windows.Forms.Label label_dataRateHeader;
        private System.Windows.Forms.Panel panel_datarate;
        private System.Windows.Forms.Label label_bps;
        private System.Windows.Forms.Button button_moduleRead;
        private System.Windows.Forms.GroupBox groupBox_current;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_currentConsummption;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label_idleCurrentValue;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label_sendingCurrentValue;
        private System.Windows.Forms.Panel panel_idleCurrentConsumptionHeader;
        private System.Windows.Forms.Label label_idleCurrentConsumptionHeader;
        private System.Windows.Forms.Panel panel_sendingCurrentCousumption;
        private System.Windows.Forms.Label label_sendingCurrent;
        private System.Windows.Forms.Panel panel_sleepCurrentConsumptionHeader;
        private System.Windows.Forms.Label label_sleepCurrentHeader;
        private System.Windows.Forms.Panel panel_sleepCurrent;
        private System.Windows.Forms.Label label_sleepCurrentValue;
        private System.Windows.Forms.Panel panel_confOpe;
        private System.Windows.Forms.RadioButton radioButton_confOperationTerminal;
        private System.Windows.Forms.RadioButton radioButton_confOpeConf;
        private System.Windows.Forms.Button button_generateAesKey;
        private System.Windows.Forms.RadioButton radioButton_confOperationProcessor;
        private System.Windows.Forms.ComboBox comboBox_sleepMode;
        private System.Windows.Forms.Label label_rfStatusAtSending;
        private System.Windows.Forms.Label label_rfStatusAtSleep;
        private System.Windows.Forms.Label label_rfStatusAtIdle;
        private ES920LRx_SettingTool.Forms.UserControl.IdTextBox idTextBox_ownId;
        private ES920LRx_SettingTool.Forms.UserControl.IdTextBox idTextBox_panId;
        private ES920LRx_SettingTool.Forms.UserControl.IdTextBox idTextBox_dstId;
        private ES920LRx_SettingTool.Forms.UserControl.AesKeyTextBox aesKeyTextBox;
        private System.Windows.Forms.ComboBox comboBox_dataRate;
    }
}
