using System.Windows.Forms;
using System.Drawing;

namespace ES920LRx_SettingTool.Forms
{
    public partial class BaseModuleCommTestForm : Form
    {
        #region フォーム コンポーネント

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_comMode = new System.Windows.Forms.GroupBox();
            this.panel_comMode = new System.Windows.Forms.Panel();
            this.radioButton_comSendMode = new System.Windows.Forms.RadioButton();
            this.radioButton_comRcvMode = new System.Windows.Forms.RadioButton();
            this.radioButton_comSndRcvMode = new System.Windows.Forms.RadioButton();
            this.groupBox_testPattern = new System.Windows.Forms.GroupBox();
            this.panel_testPattern = new System.Windows.Forms.Panel();
            this.radioButton_testOneDirection = new System.Windows.Forms.RadioButton();
            this.radioButton_testReverse = new System.Windows.Forms.RadioButton();
            this.groupBox_protocol = new System.Windows.Forms.GroupBox();
            this.panel_protocol = new System.Windows.Forms.Panel();
            this.radioButton_LoRa = new System.Windows.Forms.RadioButton();
            this.radioButton_FSK = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_param = new System.Windows.Forms.Button();
            this.checkBox_detailParam = new System.Windows.Forms.CheckBox();
            this.groupBox_sender = new System.Windows.Forms.GroupBox();
            this.label_senderComPort = new System.Windows.Forms.Label();
            this.comboBox_senderComPort = new System.Windows.Forms.ComboBox();
            this.button_sndComCheck = new System.Windows.Forms.Button();
            this.label_senderOwnId = new System.Windows.Forms.Label();
            this.idTextBox_senderOwnId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_senderOwnIdRange = new System.Windows.Forms.Label();
            this.groupBox_sendParamSetting = new System.Windows.Forms.GroupBox();
            this.panel_sendParameters = new System.Windows.Forms.Panel();
            this.panel_sndCount = new System.Windows.Forms.Panel();
            this.label_sndCountHeader = new System.Windows.Forms.Label();
            this.numericUpDown_sndcount = new System.Windows.Forms.NumericUpDown();
            this.label_sndCountUnit = new System.Windows.Forms.Label();
            this.panel_sndInterval = new System.Windows.Forms.Panel();
            this.label_sndIntervalHeader = new System.Windows.Forms.Label();
            this.numericUpDown_sndintval = new System.Windows.Forms.NumericUpDown();
            this.label_sndIntervalUnit = new System.Windows.Forms.Label();
            this.panel_testSendData = new System.Windows.Forms.Panel();
            this.label_testSendDataHeader = new System.Windows.Forms.Label();
            this.textBox_sendTestData = new System.Windows.Forms.TextBox();
            this.groupBox_sndStatus = new System.Windows.Forms.GroupBox();
            this.panel_sendCount = new System.Windows.Forms.Panel();
            this.label_sendCountHeader = new System.Windows.Forms.Label();
            this.label_sendCountValue = new System.Windows.Forms.Label();
            this.panel_ackTimeoutHeader = new System.Windows.Forms.Panel();
            this.label_ackTimeoutHeader = new System.Windows.Forms.Label();
            this.label_ackTimeoutCount = new System.Windows.Forms.Label();
            this.label_ccaFailedHeader = new System.Windows.Forms.Label();
            this.label_ccaFailedCount = new System.Windows.Forms.Label();
            this.label_otherSendFailHeader = new System.Windows.Forms.Label();
            this.label_otherSendFailCount = new System.Windows.Forms.Label();
            this.panel_per = new System.Windows.Forms.Panel();
            this.label_perHeader = new System.Windows.Forms.Label();
            this.label_perValue = new System.Windows.Forms.Label();
            this.label_senderUartData = new System.Windows.Forms.Label();
            this.textBox_SenderUartData = new System.Windows.Forms.TextBox();
            this.groupBox_receiver = new System.Windows.Forms.GroupBox();
            this.label_receiverComPort = new System.Windows.Forms.Label();
            this.comboBox_receiverComPort = new System.Windows.Forms.ComboBox();
            this.button_rcvComCheck = new System.Windows.Forms.Button();
            this.label_receiverOwnId = new System.Windows.Forms.Label();
            this.idTextBox_receiverOwnId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_receiverOwnIdRange = new System.Windows.Forms.Label();
            this.groupBox_rcvStatus = new System.Windows.Forms.GroupBox();
            this.label_recvCountHeader = new System.Windows.Forms.Label();
            this.label_recvCount = new System.Windows.Forms.Label();
            this.label_lastRssiHeader = new System.Windows.Forms.Label();
            this.label_lastRssiValue = new System.Windows.Forms.Label();
            this.label_maxRssiHeader = new System.Windows.Forms.Label();
            this.label_maxRssiValue = new System.Windows.Forms.Label();
            this.label_minRssiHeader = new System.Windows.Forms.Label();
            this.label_minRssiValue = new System.Windows.Forms.Label();
            this.label_avgRssiHeader = new System.Windows.Forms.Label();
            this.label_avgRssiValue = new System.Windows.Forms.Label();
            this.label_receiverUartData = new System.Windows.Forms.Label();
            this.textBox_reciverUartData = new System.Windows.Forms.TextBox();
            this.button_start = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.groupBox_detailParam = new System.Windows.Forms.GroupBox();
            this.label_panId = new System.Windows.Forms.Label();
            this.idTextBox_panId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.label_bw = new System.Windows.Forms.Label();
            this.comboBox_bw = new System.Windows.Forms.ComboBox();
            this.label_sf = new System.Windows.Forms.Label();
            this.comboBox_sf = new System.Windows.Forms.ComboBox();
            this.label_dataRate = new System.Windows.Forms.Label();
            this.comboBox_dataRate = new System.Windows.Forms.ComboBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label_ch = new System.Windows.Forms.Label();
            this.numericUpDown_ch = new System.Windows.Forms.NumericUpDown();
            this.label_chRange = new System.Windows.Forms.Label();
            this.label_outputPow = new System.Windows.Forms.Label();
            this.numericUpDown_outputPow = new System.Windows.Forms.NumericUpDown();
            this.panel_ack = new System.Windows.Forms.Panel();
            this.label_ack = new System.Windows.Forms.Label();
            this.radioButton_ackOn = new System.Windows.Forms.RadioButton();
            this.radioButton_ackOff = new System.Windows.Forms.RadioButton();
            this.label_retryCount = new System.Windows.Forms.Label();
            this.numericUpDown_retryCount = new System.Windows.Forms.NumericUpDown();
            this.groupBox_comMode.SuspendLayout();
            this.panel_comMode.SuspendLayout();
            this.groupBox_testPattern.SuspendLayout();
            this.panel_testPattern.SuspendLayout();
            this.groupBox_protocol.SuspendLayout();
            this.panel_protocol.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_sender.SuspendLayout();
            this.groupBox_sendParamSetting.SuspendLayout();
            this.panel_sendParameters.SuspendLayout();
            this.panel_sndCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndcount)).BeginInit();
            this.panel_sndInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndintval)).BeginInit();
            this.panel_testSendData.SuspendLayout();
            this.groupBox_sndStatus.SuspendLayout();
            this.panel_sendCount.SuspendLayout();
            this.panel_ackTimeoutHeader.SuspendLayout();
            this.panel_per.SuspendLayout();
            this.groupBox_receiver.SuspendLayout();
            this.groupBox_rcvStatus.SuspendLayout();
            this.groupBox_detailParam.SuspendLayout();
            this.panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).BeginInit();
            this.panel_ack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_comMode
            // 
            this.groupBox_comMode.Controls.Add(this.panel_comMode);
            this.groupBox_comMode.Location = new System.Drawing.Point(12, 8);
            this.groupBox_comMode.Name = "groupBox_comMode";
            this.groupBox_comMode.Size = new System.Drawing.Size(250, 58);
            this.groupBox_comMode.TabIndex = 0;
            this.groupBox_comMode.TabStop = false;
            this.groupBox_comMode.Text = "通信モード";
            // 
            // panel_comMode
            // 
            this.panel_comMode.Controls.Add(this.radioButton_comSndRcvMode);
            this.panel_comMode.Controls.Add(this.radioButton_comRcvMode);
            this.panel_comMode.Controls.Add(this.radioButton_comSendMode);
            this.panel_comMode.Location = new System.Drawing.Point(6, 20);
            this.panel_comMode.Name = "panel_comMode";
            this.panel_comMode.Size = new System.Drawing.Size(238, 32);
            this.panel_comMode.TabIndex = 0;
            // 
            // radioButton_comSendMode
            // 
            this.radioButton_comSendMode.AutoSize = true;
            this.radioButton_comSendMode.Location = new System.Drawing.Point(4, 6);
            this.radioButton_comSendMode.Name = "radioButton_comSendMode";
            this.radioButton_comSendMode.TabIndex = 0;
            this.radioButton_comSendMode.Text = "送信";
            this.radioButton_comSendMode.UseVisualStyleBackColor = true;
            this.radioButton_comSendMode.CheckedChanged += new System.EventHandler(this.radioButton_comMode_CheckedChanged);
            // 
            // radioButton_comRcvMode
            // 
            this.radioButton_comRcvMode.AutoSize = true;
            this.radioButton_comRcvMode.Location = new System.Drawing.Point(70, 6);
            this.radioButton_comRcvMode.Name = "radioButton_comRcvMode";
            this.radioButton_comRcvMode.TabIndex = 1;
            this.radioButton_comRcvMode.Text = "受信";
            this.radioButton_comRcvMode.UseVisualStyleBackColor = true;
            this.radioButton_comRcvMode.CheckedChanged += new System.EventHandler(this.radioButton_comMode_CheckedChanged);
            // 
            // radioButton_comSndRcvMode
            // 
            this.radioButton_comSndRcvMode.AutoSize = true;
            this.radioButton_comSndRcvMode.Checked = true;
            this.radioButton_comSndRcvMode.TabStop = true;
            this.radioButton_comSndRcvMode.Location = new System.Drawing.Point(136, 6);
            this.radioButton_comSndRcvMode.Name = "radioButton_comSndRcvMode";
            this.radioButton_comSndRcvMode.TabIndex = 2;
            this.radioButton_comSndRcvMode.Text = "送受信";
            this.radioButton_comSndRcvMode.UseVisualStyleBackColor = true;
            this.radioButton_comSndRcvMode.CheckedChanged += new System.EventHandler(this.radioButton_comMode_CheckedChanged);
            // 
            // groupBox_testPattern
            // 
            this.groupBox_testPattern.Controls.Add(this.panel_testPattern);
            this.groupBox_testPattern.Location = new System.Drawing.Point(268, 8);
            this.groupBox_testPattern.Name = "groupBox_testPattern";
            this.groupBox_testPattern.Size = new System.Drawing.Size(180, 58);
            this.groupBox_testPattern.TabIndex = 1;
            this.groupBox_testPattern.TabStop = false;
            this.groupBox_testPattern.Text = "テストパターン";
            // 
            // panel_testPattern
            // 
            this.panel_testPattern.Controls.Add(this.radioButton_testReverse);
            this.panel_testPattern.Controls.Add(this.radioButton_testOneDirection);
            this.panel_testPattern.Location = new System.Drawing.Point(6, 20);
            this.panel_testPattern.Name = "panel_testPattern";
            this.panel_testPattern.Size = new System.Drawing.Size(168, 32);
            this.panel_testPattern.TabIndex = 0;
            // 
            // radioButton_testOneDirection
            // 
            this.radioButton_testOneDirection.AutoSize = true;
            this.radioButton_testOneDirection.Checked = true;
            this.radioButton_testOneDirection.TabStop = true;
            this.radioButton_testOneDirection.Location = new System.Drawing.Point(4, 6);
            this.radioButton_testOneDirection.Name = "radioButton_testOneDirection";
            this.radioButton_testOneDirection.TabIndex = 0;
            this.radioButton_testOneDirection.Text = "単方向";
            this.radioButton_testOneDirection.UseVisualStyleBackColor = true;
            this.radioButton_testOneDirection.Click += new System.EventHandler(this.radioButton_testOneDirection_Click);
            // 
            // radioButton_testReverse
            // 
            this.radioButton_testReverse.AutoSize = true;
            this.radioButton_testReverse.Location = new System.Drawing.Point(84, 6);
            this.radioButton_testReverse.Name = "radioButton_testReverse";
            this.radioButton_testReverse.TabIndex = 1;
            this.radioButton_testReverse.Text = "折り返し";
            this.radioButton_testReverse.UseVisualStyleBackColor = true;
            this.radioButton_testReverse.Click += new System.EventHandler(this.radioButton_testReverse_Click);
            // 
            // groupBox_protocol
            // 
            this.groupBox_protocol.Controls.Add(this.panel_protocol);
            this.groupBox_protocol.Location = new System.Drawing.Point(454, 8);
            this.groupBox_protocol.Name = "groupBox_protocol";
            this.groupBox_protocol.Size = new System.Drawing.Size(130, 58);
            this.groupBox_protocol.TabIndex = 2;
            this.groupBox_protocol.TabStop = false;
            this.groupBox_protocol.Text = "プロトコル";
            // 
            // panel_protocol
            // 
            this.panel_protocol.Controls.Add(this.radioButton_FSK);
            this.panel_protocol.Controls.Add(this.radioButton_LoRa);
            this.panel_protocol.Location = new System.Drawing.Point(6, 20);
            this.panel_protocol.Name = "panel_protocol";
            this.panel_protocol.Size = new System.Drawing.Size(118, 32);
            this.panel_protocol.TabIndex = 0;
            // 
            // radioButton_LoRa
            // 
            this.radioButton_LoRa.AutoSize = true;
            this.radioButton_LoRa.Location = new System.Drawing.Point(4, 6);
            this.radioButton_LoRa.Name = "radioButton_LoRa";
            this.radioButton_LoRa.TabIndex = 0;
            this.radioButton_LoRa.Text = "LoRa";
            this.radioButton_LoRa.UseVisualStyleBackColor = true;
            this.radioButton_LoRa.CheckedChanged += new System.EventHandler(this.radioButton_LoRa_CheckedChanged);
            // 
            // radioButton_FSK
            // 
            this.radioButton_FSK.AutoSize = true;
            this.radioButton_FSK.Location = new System.Drawing.Point(64, 6);
            this.radioButton_FSK.Name = "radioButton_FSK";
            this.radioButton_FSK.TabIndex = 1;
            this.radioButton_FSK.Text = "FSK";
            this.radioButton_FSK.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox_detailParam);
            this.groupBox2.Controls.Add(this.button_param);
            this.groupBox2.Location = new System.Drawing.Point(590, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(242, 58);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "通信パラメータ";
            // 
            // button_param
            // 
            this.button_param.Location = new System.Drawing.Point(8, 20);
            this.button_param.Name = "button_param";
            this.button_param.Size = new System.Drawing.Size(130, 30);
            this.button_param.TabIndex = 0;
            this.button_param.Text = "パラメータ読込";
            this.button_param.UseVisualStyleBackColor = true;
            this.button_param.Click += new System.EventHandler(this.button_param_Click);
            // 
            // checkBox_detailParam
            // 
            this.checkBox_detailParam.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_detailParam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_detailParam.Location = new System.Drawing.Point(146, 20);
            this.checkBox_detailParam.Name = "checkBox_detailParam";
            this.checkBox_detailParam.Size = new System.Drawing.Size(88, 30);
            this.checkBox_detailParam.TabIndex = 1;
            this.checkBox_detailParam.Text = "詳細>>";
            this.checkBox_detailParam.UseVisualStyleBackColor = true;
            this.checkBox_detailParam.CheckedChanged += new System.EventHandler(this.checkBox_detailParam_CheckedChanged);
            // 
            // groupBox_sender
            // 
            this.groupBox_sender.Controls.Add(this.textBox_SenderUartData);
            this.groupBox_sender.Controls.Add(this.label_senderUartData);
            this.groupBox_sender.Controls.Add(this.groupBox_sndStatus);
            this.groupBox_sender.Controls.Add(this.groupBox_sendParamSetting);
            this.groupBox_sender.Controls.Add(this.label_senderOwnIdRange);
            this.groupBox_sender.Controls.Add(this.idTextBox_senderOwnId);
            this.groupBox_sender.Controls.Add(this.label_senderOwnId);
            this.groupBox_sender.Controls.Add(this.button_sndComCheck);
            this.groupBox_sender.Controls.Add(this.comboBox_senderComPort);
            this.groupBox_sender.Controls.Add(this.label_senderComPort);
            this.groupBox_sender.Location = new System.Drawing.Point(12, 72);
            this.groupBox_sender.Name = "groupBox_sender";
            this.groupBox_sender.Size = new System.Drawing.Size(406, 532);
            this.groupBox_sender.TabIndex = 4;
            this.groupBox_sender.TabStop = false;
            this.groupBox_sender.Text = "送信側";
            // 
            // label_senderComPort
            // 
            this.label_senderComPort.AutoSize = true;
            this.label_senderComPort.Location = new System.Drawing.Point(10, 27);
            this.label_senderComPort.Name = "label_senderComPort";
            this.label_senderComPort.TabIndex = 0;
            this.label_senderComPort.Text = "COMポート";
            // 
            // comboBox_senderComPort
            // 
            this.comboBox_senderComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_senderComPort.FormattingEnabled = true;
            this.comboBox_senderComPort.Location = new System.Drawing.Point(86, 23);
            this.comboBox_senderComPort.Name = "comboBox_senderComPort";
            this.comboBox_senderComPort.Size = new System.Drawing.Size(182, 23);
            this.comboBox_senderComPort.TabIndex = 1;
            this.comboBox_senderComPort.DropDown += new System.EventHandler(this.comboBox_senderComPort_DropDown);
            this.comboBox_senderComPort.SelectionChangeCommitted += new System.EventHandler(this.comboBox_senderComPort_SelectionChangeCommitted);
            // 
            // button_sndComCheck
            // 
            this.button_sndComCheck.Location = new System.Drawing.Point(276, 19);
            this.button_sndComCheck.Name = "button_sndComCheck";
            this.button_sndComCheck.Size = new System.Drawing.Size(120, 30);
            this.button_sndComCheck.TabIndex = 2;
            this.button_sndComCheck.Text = "接続確認";
            this.button_sndComCheck.UseVisualStyleBackColor = true;
            this.button_sndComCheck.Click += new System.EventHandler(this.button_sndComCheck_Click);
            // 
            // label_senderOwnId
            // 
            this.label_senderOwnId.AutoSize = true;
            this.label_senderOwnId.Location = new System.Drawing.Point(10, 59);
            this.label_senderOwnId.Name = "label_senderOwnId";
            this.label_senderOwnId.TabIndex = 3;
            this.label_senderOwnId.Text = "ノードID";
            // 
            // idTextBox_senderOwnId
            // 
            this.idTextBox_senderOwnId.MaxLength = 4;
            this.idTextBox_senderOwnId.Location = new System.Drawing.Point(86, 55);
            this.idTextBox_senderOwnId.Name = "idTextBox_senderOwnId";
            this.idTextBox_senderOwnId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_senderOwnId.TabIndex = 4;
            this.idTextBox_senderOwnId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commIdTextBox_KeyPress);
            this.idTextBox_senderOwnId.Leave += new System.EventHandler(this.commIdTextBox_Leave);
            // 
            // label_senderOwnIdRange
            // 
            this.label_senderOwnIdRange.AutoSize = true;
            this.label_senderOwnIdRange.Location = new System.Drawing.Point(172, 59);
            this.label_senderOwnIdRange.Name = "label_senderOwnIdRange";
            this.label_senderOwnIdRange.TabIndex = 5;
            this.label_senderOwnIdRange.Text = "(0000～FFFE)";
            // 
            // groupBox_sendParamSetting
            // 
            this.groupBox_sendParamSetting.Controls.Add(this.panel_sendParameters);
            this.groupBox_sendParamSetting.Location = new System.Drawing.Point(8, 86);
            this.groupBox_sendParamSetting.Name = "groupBox_sendParamSetting";
            this.groupBox_sendParamSetting.Size = new System.Drawing.Size(390, 116);
            this.groupBox_sendParamSetting.TabIndex = 6;
            this.groupBox_sendParamSetting.TabStop = false;
            this.groupBox_sendParamSetting.Text = "送信設定";
            // 
            // panel_sendParameters
            // 
            this.panel_sendParameters.Controls.Add(this.panel_testSendData);
            this.panel_sendParameters.Controls.Add(this.panel_sndInterval);
            this.panel_sendParameters.Controls.Add(this.panel_sndCount);
            this.panel_sendParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_sendParameters.Location = new System.Drawing.Point(3, 19);
            this.panel_sendParameters.Name = "panel_sendParameters";
            this.panel_sendParameters.Size = new System.Drawing.Size(384, 94);
            this.panel_sendParameters.TabIndex = 0;
            // 
            // panel_sndCount
            // 
            this.panel_sndCount.Controls.Add(this.label_sndCountUnit);
            this.panel_sndCount.Controls.Add(this.numericUpDown_sndcount);
            this.panel_sndCount.Controls.Add(this.label_sndCountHeader);
            this.panel_sndCount.Location = new System.Drawing.Point(0, 0);
            this.panel_sndCount.Name = "panel_sndCount";
            this.panel_sndCount.Size = new System.Drawing.Size(384, 30);
            this.panel_sndCount.TabIndex = 0;
            // 
            // label_sndCountHeader
            // 
            this.label_sndCountHeader.AutoSize = true;
            this.label_sndCountHeader.Location = new System.Drawing.Point(6, 7);
            this.label_sndCountHeader.Name = "label_sndCountHeader";
            this.label_sndCountHeader.TabIndex = 0;
            this.label_sndCountHeader.Text = "送信回数";
            // 
            // numericUpDown_sndcount
            // 
            this.numericUpDown_sndcount.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numericUpDown_sndcount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_sndcount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_sndcount.Location = new System.Drawing.Point(100, 3);
            this.numericUpDown_sndcount.Name = "numericUpDown_sndcount";
            this.numericUpDown_sndcount.Size = new System.Drawing.Size(80, 23);
            this.numericUpDown_sndcount.TabIndex = 1;
            // 
            // label_sndCountUnit
            // 
            this.label_sndCountUnit.AutoSize = true;
            this.label_sndCountUnit.Location = new System.Drawing.Point(186, 7);
            this.label_sndCountUnit.Name = "label_sndCountUnit";
            this.label_sndCountUnit.TabIndex = 2;
            this.label_sndCountUnit.Text = "回";
            // 
            // panel_sndInterval
            // 
            this.panel_sndInterval.Controls.Add(this.label_sndIntervalUnit);
            this.panel_sndInterval.Controls.Add(this.numericUpDown_sndintval);
            this.panel_sndInterval.Controls.Add(this.label_sndIntervalHeader);
            this.panel_sndInterval.Location = new System.Drawing.Point(0, 30);
            this.panel_sndInterval.Name = "panel_sndInterval";
            this.panel_sndInterval.Size = new System.Drawing.Size(384, 30);
            this.panel_sndInterval.TabIndex = 1;
            // 
            // label_sndIntervalHeader
            // 
            this.label_sndIntervalHeader.AutoSize = true;
            this.label_sndIntervalHeader.Location = new System.Drawing.Point(6, 7);
            this.label_sndIntervalHeader.Name = "label_sndIntervalHeader";
            this.label_sndIntervalHeader.TabIndex = 0;
            this.label_sndIntervalHeader.Text = "送信間隔";
            // 
            // numericUpDown_sndintval
            // 
            this.numericUpDown_sndintval.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDown_sndintval.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown_sndintval.Location = new System.Drawing.Point(100, 3);
            this.numericUpDown_sndintval.Name = "numericUpDown_sndintval";
            this.numericUpDown_sndintval.Size = new System.Drawing.Size(80, 23);
            this.numericUpDown_sndintval.TabIndex = 1;
            // 
            // label_sndIntervalUnit
            // 
            this.label_sndIntervalUnit.AutoSize = true;
            this.label_sndIntervalUnit.Location = new System.Drawing.Point(186, 7);
            this.label_sndIntervalUnit.Name = "label_sndIntervalUnit";
            this.label_sndIntervalUnit.TabIndex = 2;
            this.label_sndIntervalUnit.Text = "秒";
            // 
            // panel_testSendData
            // 
            this.panel_testSendData.Controls.Add(this.textBox_sendTestData);
            this.panel_testSendData.Controls.Add(this.label_testSendDataHeader);
            this.panel_testSendData.Location = new System.Drawing.Point(0, 60);
            this.panel_testSendData.Name = "panel_testSendData";
            this.panel_testSendData.Size = new System.Drawing.Size(384, 30);
            this.panel_testSendData.TabIndex = 2;
            // 
            // label_testSendDataHeader
            // 
            this.label_testSendDataHeader.AutoSize = true;
            this.label_testSendDataHeader.Location = new System.Drawing.Point(6, 7);
            this.label_testSendDataHeader.Name = "label_testSendDataHeader";
            this.label_testSendDataHeader.TabIndex = 0;
            this.label_testSendDataHeader.Text = "送信データ";
            // 
            // textBox_sendTestData
            // 
            this.textBox_sendTestData.MaxLength = 50;
            this.textBox_sendTestData.Location = new System.Drawing.Point(100, 3);
            this.textBox_sendTestData.Name = "textBox_sendTestData";
            this.textBox_sendTestData.Size = new System.Drawing.Size(274, 23);
            this.textBox_sendTestData.TabIndex = 1;
            this.textBox_sendTestData.Text = "0123456789";
            // 
            // groupBox_sndStatus
            // 
            this.groupBox_sndStatus.Controls.Add(this.panel_per);
            this.groupBox_sndStatus.Controls.Add(this.label_otherSendFailCount);
            this.groupBox_sndStatus.Controls.Add(this.label_otherSendFailHeader);
            this.groupBox_sndStatus.Controls.Add(this.label_ccaFailedCount);
            this.groupBox_sndStatus.Controls.Add(this.label_ccaFailedHeader);
            this.groupBox_sndStatus.Controls.Add(this.label_ackTimeoutCount);
            this.groupBox_sndStatus.Controls.Add(this.panel_ackTimeoutHeader);
            this.groupBox_sndStatus.Controls.Add(this.panel_sendCount);
            this.groupBox_sndStatus.Location = new System.Drawing.Point(8, 208);
            this.groupBox_sndStatus.Name = "groupBox_sndStatus";
            this.groupBox_sndStatus.Size = new System.Drawing.Size(390, 142);
            this.groupBox_sndStatus.TabIndex = 7;
            this.groupBox_sndStatus.TabStop = false;
            this.groupBox_sndStatus.Text = "送信状況";
            // 
            // panel_sendCount
            // 
            this.panel_sendCount.Controls.Add(this.label_sendCountValue);
            this.panel_sendCount.Controls.Add(this.label_sendCountHeader);
            this.panel_sendCount.Location = new System.Drawing.Point(6, 18);
            this.panel_sendCount.Name = "panel_sendCount";
            this.panel_sendCount.Size = new System.Drawing.Size(378, 22);
            this.panel_sendCount.TabIndex = 0;
            // 
            // label_sendCountHeader
            // 
            this.label_sendCountHeader.AutoSize = true;
            this.label_sendCountHeader.Location = new System.Drawing.Point(4, 3);
            this.label_sendCountHeader.Name = "label_sendCountHeader";
            this.label_sendCountHeader.TabIndex = 0;
            this.label_sendCountHeader.Text = "送信回数";
            // 
            // label_sendCountValue
            // 
            this.label_sendCountValue.AutoSize = true;
            this.label_sendCountValue.Location = new System.Drawing.Point(194, 3);
            this.label_sendCountValue.Name = "label_sendCountValue";
            this.label_sendCountValue.TabIndex = 1;
            this.label_sendCountValue.Text = "0";
            // 
            // panel_ackTimeoutHeader
            // 
            this.panel_ackTimeoutHeader.Controls.Add(this.label_ackTimeoutHeader);
            this.panel_ackTimeoutHeader.Location = new System.Drawing.Point(6, 40);
            this.panel_ackTimeoutHeader.Name = "panel_ackTimeoutHeader";
            this.panel_ackTimeoutHeader.Size = new System.Drawing.Size(188, 22);
            this.panel_ackTimeoutHeader.TabIndex = 1;
            // 
            // label_ackTimeoutHeader
            // 
            this.label_ackTimeoutHeader.AutoSize = true;
            this.label_ackTimeoutHeader.Location = new System.Drawing.Point(4, 3);
            this.label_ackTimeoutHeader.Name = "label_ackTimeoutHeader";
            this.label_ackTimeoutHeader.TabIndex = 0;
            this.label_ackTimeoutHeader.Text = "ACKタイムアウト";
            // 
            // label_ackTimeoutCount
            // 
            this.label_ackTimeoutCount.AutoSize = true;
            this.label_ackTimeoutCount.Location = new System.Drawing.Point(200, 43);
            this.label_ackTimeoutCount.Name = "label_ackTimeoutCount";
            this.label_ackTimeoutCount.TabIndex = 2;
            this.label_ackTimeoutCount.Text = "0回";
            // 
            // label_ccaFailedHeader
            // 
            this.label_ccaFailedHeader.AutoSize = true;
            this.label_ccaFailedHeader.Location = new System.Drawing.Point(10, 65);
            this.label_ccaFailedHeader.Name = "label_ccaFailedHeader";
            this.label_ccaFailedHeader.TabIndex = 3;
            this.label_ccaFailedHeader.Text = "キャリアセンス失敗";
            // 
            // label_ccaFailedCount
            // 
            this.label_ccaFailedCount.AutoSize = true;
            this.label_ccaFailedCount.Location = new System.Drawing.Point(200, 65);
            this.label_ccaFailedCount.Name = "label_ccaFailedCount";
            this.label_ccaFailedCount.TabIndex = 4;
            this.label_ccaFailedCount.Text = "0回";
            // 
            // label_otherSendFailHeader
            // 
            this.label_otherSendFailHeader.AutoSize = true;
            this.label_otherSendFailHeader.Location = new System.Drawing.Point(10, 87);
            this.label_otherSendFailHeader.Name = "label_otherSendFailHeader";
            this.label_otherSendFailHeader.TabIndex = 5;
            this.label_otherSendFailHeader.Text = "その他送信失敗";
            // 
            // label_otherSendFailCount
            // 
            this.label_otherSendFailCount.AutoSize = true;
            this.label_otherSendFailCount.Location = new System.Drawing.Point(200, 87);
            this.label_otherSendFailCount.Name = "label_otherSendFailCount";
            this.label_otherSendFailCount.TabIndex = 6;
            this.label_otherSendFailCount.Text = "0回";
            // 
            // panel_per
            // 
            this.panel_per.Controls.Add(this.label_perValue);
            this.panel_per.Controls.Add(this.label_perHeader);
            this.panel_per.Location = new System.Drawing.Point(6, 106);
            this.panel_per.Name = "panel_per";
            this.panel_per.Size = new System.Drawing.Size(378, 22);
            this.panel_per.TabIndex = 7;
            // 
            // label_perHeader
            // 
            this.label_perHeader.AutoSize = true;
            this.label_perHeader.Location = new System.Drawing.Point(4, 3);
            this.label_perHeader.Name = "label_perHeader";
            this.label_perHeader.TabIndex = 0;
            this.label_perHeader.Text = "パケットエラー率(PER)";
            // 
            // label_perValue
            // 
            this.label_perValue.AutoSize = true;
            this.label_perValue.Location = new System.Drawing.Point(194, 3);
            this.label_perValue.Name = "label_perValue";
            this.label_perValue.TabIndex = 1;
            this.label_perValue.Text = "0%";
            // 
            // label_senderUartData
            // 
            this.label_senderUartData.AutoSize = true;
            this.label_senderUartData.Location = new System.Drawing.Point(10, 358);
            this.label_senderUartData.Name = "label_senderUartData";
            this.label_senderUartData.TabIndex = 8;
            this.label_senderUartData.Text = "送受信データ";
            // 
            // textBox_SenderUartData
            // 
            this.textBox_SenderUartData.Multiline = true;
            this.textBox_SenderUartData.ReadOnly = true;
            this.textBox_SenderUartData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_SenderUartData.TabStop = false;
            this.textBox_SenderUartData.Location = new System.Drawing.Point(8, 376);
            this.textBox_SenderUartData.Name = "textBox_SenderUartData";
            this.textBox_SenderUartData.Size = new System.Drawing.Size(390, 146);
            this.textBox_SenderUartData.TabIndex = 9;
            // 
            // groupBox_receiver
            // 
            this.groupBox_receiver.Controls.Add(this.textBox_reciverUartData);
            this.groupBox_receiver.Controls.Add(this.label_receiverUartData);
            this.groupBox_receiver.Controls.Add(this.groupBox_rcvStatus);
            this.groupBox_receiver.Controls.Add(this.label_receiverOwnIdRange);
            this.groupBox_receiver.Controls.Add(this.idTextBox_receiverOwnId);
            this.groupBox_receiver.Controls.Add(this.label_receiverOwnId);
            this.groupBox_receiver.Controls.Add(this.button_rcvComCheck);
            this.groupBox_receiver.Controls.Add(this.comboBox_receiverComPort);
            this.groupBox_receiver.Controls.Add(this.label_receiverComPort);
            this.groupBox_receiver.Location = new System.Drawing.Point(426, 72);
            this.groupBox_receiver.Name = "groupBox_receiver";
            this.groupBox_receiver.Size = new System.Drawing.Size(406, 532);
            this.groupBox_receiver.TabIndex = 5;
            this.groupBox_receiver.TabStop = false;
            this.groupBox_receiver.Text = "受信側";
            // 
            // label_receiverComPort
            // 
            this.label_receiverComPort.AutoSize = true;
            this.label_receiverComPort.Location = new System.Drawing.Point(10, 27);
            this.label_receiverComPort.Name = "label_receiverComPort";
            this.label_receiverComPort.TabIndex = 0;
            this.label_receiverComPort.Text = "COMポート";
            // 
            // comboBox_receiverComPort
            // 
            this.comboBox_receiverComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_receiverComPort.FormattingEnabled = true;
            this.comboBox_receiverComPort.Location = new System.Drawing.Point(86, 23);
            this.comboBox_receiverComPort.Name = "comboBox_receiverComPort";
            this.comboBox_receiverComPort.Size = new System.Drawing.Size(182, 23);
            this.comboBox_receiverComPort.TabIndex = 1;
            this.comboBox_receiverComPort.DropDown += new System.EventHandler(this.comboBox_receiverComPort_DropDown);
            this.comboBox_receiverComPort.SelectionChangeCommitted += new System.EventHandler(this.comboBox_receiverComPort_SelectionChangeCommitted);
            // 
            // button_rcvComCheck
            // 
            this.button_rcvComCheck.Location = new System.Drawing.Point(276, 19);
            this.button_rcvComCheck.Name = "button_rcvComCheck";
            this.button_rcvComCheck.Size = new System.Drawing.Size(120, 30);
            this.button_rcvComCheck.TabIndex = 2;
            this.button_rcvComCheck.Text = "接続確認";
            this.button_rcvComCheck.UseVisualStyleBackColor = true;
            this.button_rcvComCheck.Click += new System.EventHandler(this.button_rcvComCheck_Click);
            // 
            // label_receiverOwnId
            // 
            this.label_receiverOwnId.AutoSize = true;
            this.label_receiverOwnId.Location = new System.Drawing.Point(10, 59);
            this.label_receiverOwnId.Name = "label_receiverOwnId";
            this.label_receiverOwnId.TabIndex = 3;
            this.label_receiverOwnId.Text = "ノードID";
            // 
            // idTextBox_receiverOwnId
            // 
            this.idTextBox_receiverOwnId.MaxLength = 4;
            this.idTextBox_receiverOwnId.Location = new System.Drawing.Point(86, 55);
            this.idTextBox_receiverOwnId.Name = "idTextBox_receiverOwnId";
            this.idTextBox_receiverOwnId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_receiverOwnId.TabIndex = 4;
            this.idTextBox_receiverOwnId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commIdTextBox_KeyPress);
            this.idTextBox_receiverOwnId.Leave += new System.EventHandler(this.commIdTextBox_Leave);
            // 
            // label_receiverOwnIdRange
            // 
            this.label_receiverOwnIdRange.AutoSize = true;
            this.label_receiverOwnIdRange.Location = new System.Drawing.Point(172, 59);
            this.label_receiverOwnIdRange.Name = "label_receiverOwnIdRange";
            this.label_receiverOwnIdRange.TabIndex = 5;
            this.label_receiverOwnIdRange.Text = "(0000～FFFE)";
            // 
            // groupBox_rcvStatus
            // 
            this.groupBox_rcvStatus.Controls.Add(this.label_avgRssiValue);
            this.groupBox_rcvStatus.Controls.Add(this.label_avgRssiHeader);
            this.groupBox_rcvStatus.Controls.Add(this.label_minRssiValue);
            this.groupBox_rcvStatus.Controls.Add(this.label_minRssiHeader);
            this.groupBox_rcvStatus.Controls.Add(this.label_maxRssiValue);
            this.groupBox_rcvStatus.Controls.Add(this.label_maxRssiHeader);
            this.groupBox_rcvStatus.Controls.Add(this.label_lastRssiValue);
            this.groupBox_rcvStatus.Controls.Add(this.label_lastRssiHeader);
            this.groupBox_rcvStatus.Controls.Add(this.label_recvCount);
            this.groupBox_rcvStatus.Controls.Add(this.label_recvCountHeader);
            this.groupBox_rcvStatus.Location = new System.Drawing.Point(8, 86);
            this.groupBox_rcvStatus.Name = "groupBox_rcvStatus";
            this.groupBox_rcvStatus.Size = new System.Drawing.Size(390, 142);
            this.groupBox_rcvStatus.TabIndex = 6;
            this.groupBox_rcvStatus.TabStop = false;
            this.groupBox_rcvStatus.Text = "受信状況";
            // 
            // label_recvCountHeader
            // 
            this.label_recvCountHeader.AutoSize = true;
            this.label_recvCountHeader.Location = new System.Drawing.Point(10, 21);
            this.label_recvCountHeader.Name = "label_recvCountHeader";
            this.label_recvCountHeader.TabIndex = 0;
            this.label_recvCountHeader.Text = "受信回数";
            // 
            // label_recvCount
            // 
            this.label_recvCount.AutoSize = true;
            this.label_recvCount.Location = new System.Drawing.Point(200, 21);
            this.label_recvCount.Name = "label_recvCount";
            this.label_recvCount.TabIndex = 1;
            this.label_recvCount.Text = "0";
            // 
            // label_lastRssiHeader
            // 
            this.label_lastRssiHeader.AutoSize = true;
            this.label_lastRssiHeader.Location = new System.Drawing.Point(10, 43);
            this.label_lastRssiHeader.Name = "label_lastRssiHeader";
            this.label_lastRssiHeader.TabIndex = 2;
            this.label_lastRssiHeader.Text = "最終RSSI";
            // 
            // label_lastRssiValue
            // 
            this.label_lastRssiValue.AutoSize = true;
            this.label_lastRssiValue.Location = new System.Drawing.Point(200, 43);
            this.label_lastRssiValue.Name = "label_lastRssiValue";
            this.label_lastRssiValue.TabIndex = 3;
            this.label_lastRssiValue.Text = "-";
            // 
            // label_maxRssiHeader
            // 
            this.label_maxRssiHeader.AutoSize = true;
            this.label_maxRssiHeader.Location = new System.Drawing.Point(10, 65);
            this.label_maxRssiHeader.Name = "label_maxRssiHeader";
            this.label_maxRssiHeader.TabIndex = 4;
            this.label_maxRssiHeader.Text = "最大RSSI";
            // 
            // label_maxRssiValue
            // 
            this.label_maxRssiValue.AutoSize = true;
            this.label_maxRssiValue.Location = new System.Drawing.Point(200, 65);
            this.label_maxRssiValue.Name = "label_maxRssiValue";
            this.label_maxRssiValue.TabIndex = 5;
            this.label_maxRssiValue.Text = "-";
            // 
            // label_minRssiHeader
            // 
            this.label_minRssiHeader.AutoSize = true;
            this.label_minRssiHeader.Location = new System.Drawing.Point(10, 87);
            this.label_minRssiHeader.Name = "label_minRssiHeader";
            this.label_minRssiHeader.TabIndex = 6;
            this.label_minRssiHeader.Text = "最小RSSI";
            // 
            // label_minRssiValue
            // 
            this.label_minRssiValue.AutoSize = true;
            this.label_minRssiValue.Location = new System.Drawing.Point(200, 87);
            this.label_minRssiValue.Name = "label_minRssiValue";
            this.label_minRssiValue.TabIndex = 7;
            this.label_minRssiValue.Text = "-";
            // 
            // label_avgRssiHeader
            // 
            this.label_avgRssiHeader.AutoSize = true;
            this.label_avgRssiHeader.Location = new System.Drawing.Point(10, 109);
            this.label_avgRssiHeader.Name = "label_avgRssiHeader";
            this.label_avgRssiHeader.TabIndex = 8;
            this.label_avgRssiHeader.Text = "平均RSSI";
            // 
            // label_avgRssiValue
            // 
            this.label_avgRssiValue.AutoSize = true;
            this.label_avgRssiValue.Location = new System.Drawing.Point(200, 109);
            this.label_avgRssiValue.Name = "label_avgRssiValue";
            this.label_avgRssiValue.TabIndex = 9;
            this.label_avgRssiValue.Text = "-";
            // 
            // label_receiverUartData
            // 
            this.label_receiverUartData.AutoSize = true;
            this.label_receiverUartData.Location = new System.Drawing.Point(10, 236);
            this.label_receiverUartData.Name = "label_receiverUartData";
            this.label_receiverUartData.TabIndex = 7;
            this.label_receiverUartData.Text = "受信データ";
            // 
            // textBox_reciverUartData
            // 
            this.textBox_reciverUartData.Multiline = true;
            this.textBox_reciverUartData.ReadOnly = true;
            this.textBox_reciverUartData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_reciverUartData.TabStop = false;
            this.textBox_reciverUartData.Location = new System.Drawing.Point(8, 254);
            this.textBox_reciverUartData.Name = "textBox_reciverUartData";
            this.textBox_reciverUartData.Size = new System.Drawing.Size(390, 268);
            this.textBox_reciverUartData.TabIndex = 8;
            // 
            // button_start
            // 
            this.button_start.Location = new System.Drawing.Point(612, 614);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(106, 36);
            this.button_start.TabIndex = 6;
            this.button_start.Text = "テスト開始";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_start_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Enabled = false;
            this.button_cancel.Location = new System.Drawing.Point(726, 614);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(106, 36);
            this.button_cancel.TabIndex = 7;
            this.button_cancel.Text = "テスト中断";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // groupBox_detailParam
            // 
            this.groupBox_detailParam.Controls.Add(this.numericUpDown_retryCount);
            this.groupBox_detailParam.Controls.Add(this.label_retryCount);
            this.groupBox_detailParam.Controls.Add(this.panel_ack);
            this.groupBox_detailParam.Controls.Add(this.numericUpDown_outputPow);
            this.groupBox_detailParam.Controls.Add(this.label_outputPow);
            this.groupBox_detailParam.Controls.Add(this.panel10);
            this.groupBox_detailParam.Controls.Add(this.comboBox_dataRate);
            this.groupBox_detailParam.Controls.Add(this.label_dataRate);
            this.groupBox_detailParam.Controls.Add(this.comboBox_sf);
            this.groupBox_detailParam.Controls.Add(this.label_sf);
            this.groupBox_detailParam.Controls.Add(this.comboBox_bw);
            this.groupBox_detailParam.Controls.Add(this.label_bw);
            this.groupBox_detailParam.Controls.Add(this.idTextBox_panId);
            this.groupBox_detailParam.Controls.Add(this.label_panId);
            this.groupBox_detailParam.Location = new System.Drawing.Point(850, 8);
            this.groupBox_detailParam.Name = "groupBox_detailParam";
            this.groupBox_detailParam.Size = new System.Drawing.Size(286, 596);
            this.groupBox_detailParam.TabIndex = 8;
            this.groupBox_detailParam.TabStop = false;
            this.groupBox_detailParam.Text = "詳細設定";
            // 
            // label_panId
            // 
            this.label_panId.AutoSize = true;
            this.label_panId.Location = new System.Drawing.Point(12, 30);
            this.label_panId.Name = "label_panId";
            this.label_panId.TabIndex = 0;
            this.label_panId.Text = "PAN ID";
            // 
            // idTextBox_panId
            // 
            this.idTextBox_panId.MaxLength = 4;
            this.idTextBox_panId.Location = new System.Drawing.Point(120, 26);
            this.idTextBox_panId.Name = "idTextBox_panId";
            this.idTextBox_panId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_panId.TabIndex = 1;
            this.idTextBox_panId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commIdTextBox_KeyPress);
            this.idTextBox_panId.Leave += new System.EventHandler(this.commIdTextBox_Leave);
            // 
            // label_bw
            // 
            this.label_bw.AutoSize = true;
            this.label_bw.Location = new System.Drawing.Point(12, 64);
            this.label_bw.Name = "label_bw";
            this.label_bw.TabIndex = 2;
            this.label_bw.Text = "帯域幅(BW)";
            // 
            // comboBox_bw
            // 
            this.comboBox_bw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_bw.FormattingEnabled = true;
            this.comboBox_bw.Items.AddRange(new object[] {
            "62.5kHz",
            "125kHz",
            "250kHz",
            "500kHz"});
            this.comboBox_bw.Location = new System.Drawing.Point(120, 60);
            this.comboBox_bw.Name = "comboBox_bw";
            this.comboBox_bw.Size = new System.Drawing.Size(150, 23);
            this.comboBox_bw.TabIndex = 3;
            this.comboBox_bw.SelectionChangeCommitted += new System.EventHandler(this.comboBox_bw_SelectionChangeCommitted);
            // 
            // label_sf
            // 
            this.label_sf.AutoSize = true;
            this.label_sf.Location = new System.Drawing.Point(12, 98);
            this.label_sf.Name = "label_sf";
            this.label_sf.TabIndex = 4;
            this.label_sf.Text = "拡散率(SF)";
            // 
            // comboBox_sf
            // 
            this.comboBox_sf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.comboBox_sf.Location = new System.Drawing.Point(120, 94);
            this.comboBox_sf.Name = "comboBox_sf";
            this.comboBox_sf.Size = new System.Drawing.Size(150, 23);
            this.comboBox_sf.TabIndex = 5;
            this.comboBox_sf.SelectionChangeCommitted += new System.EventHandler(this.comboBox_sf_SelectionChangeCommitted);
            // 
            // label_dataRate
            // 
            this.label_dataRate.AutoSize = true;
            this.label_dataRate.Location = new System.Drawing.Point(12, 132);
            this.label_dataRate.Name = "label_dataRate";
            this.label_dataRate.TabIndex = 6;
            this.label_dataRate.Text = "データレート";
            // 
            // comboBox_dataRate
            // 
            this.comboBox_dataRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dataRate.FormattingEnabled = true;
            this.comboBox_dataRate.Items.AddRange(new object[] {
            "50kbps",
            "100kbps",
            "150kbps",
            "200kbps",
            "250kbps"});
            this.comboBox_dataRate.Location = new System.Drawing.Point(120, 128);
            this.comboBox_dataRate.Name = "comboBox_dataRate";
            this.comboBox_dataRate.Size = new System.Drawing.Size(150, 23);
            this.comboBox_dataRate.TabIndex = 7;
            this.comboBox_dataRate.SelectionChangeCommitted += new System.EventHandler(this.comboBox_dataRate_SelectionChangeCommitted);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label_chRange);
            this.panel10.Controls.Add(this.numericUpDown_ch);
            this.panel10.Controls.Add(this.label_ch);
            this.panel10.Location = new System.Drawing.Point(6, 160);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(274, 52);
            this.panel10.TabIndex = 8;
            // 
            // label_ch
            // 
            this.label_ch.AutoSize = true;
            this.label_ch.Location = new System.Drawing.Point(6, 6);
            this.label_ch.Name = "label_ch";
            this.label_ch.TabIndex = 0;
            this.label_ch.Text = "チャンネル";
            // 
            // numericUpDown_ch
            // 
            this.numericUpDown_ch.Maximum = new decimal(new int[] { 38, 0, 0, 0 });
            this.numericUpDown_ch.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_ch.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_ch.Location = new System.Drawing.Point(114, 2);
            this.numericUpDown_ch.Name = "numericUpDown_ch";
            this.numericUpDown_ch.Size = new System.Drawing.Size(60, 23);
            this.numericUpDown_ch.TabIndex = 1;
            this.numericUpDown_ch.ValueChanged += new System.EventHandler(this.numericUpDown_ch_ValueChanged);
            // 
            // label_chRange
            // 
            this.label_chRange.AutoSize = true;
            this.label_chRange.Location = new System.Drawing.Point(112, 30);
            this.label_chRange.Name = "label_chRange";
            this.label_chRange.TabIndex = 2;
            this.label_chRange.Text = "(中心周波数:920.6MHz)";
            // 
            // label_outputPow
            // 
            this.label_outputPow.AutoSize = true;
            this.label_outputPow.Location = new System.Drawing.Point(12, 224);
            this.label_outputPow.Name = "label_outputPow";
            this.label_outputPow.TabIndex = 9;
            this.label_outputPow.Text = "送信出力(dBm)";
            // 
            // numericUpDown_outputPow
            // 
            this.numericUpDown_outputPow.Maximum = new decimal(new int[] { 13, 0, 0, 0 });
            this.numericUpDown_outputPow.Minimum = new decimal(new int[] { 4, 0, 0, -2147483648 });
            this.numericUpDown_outputPow.Value = new decimal(new int[] { 13, 0, 0, 0 });
            this.numericUpDown_outputPow.Location = new System.Drawing.Point(120, 220);
            this.numericUpDown_outputPow.Name = "numericUpDown_outputPow";
            this.numericUpDown_outputPow.Size = new System.Drawing.Size(60, 23);
            this.numericUpDown_outputPow.TabIndex = 10;
            // 
            // panel_ack
            // 
            this.panel_ack.Controls.Add(this.radioButton_ackOff);
            this.panel_ack.Controls.Add(this.radioButton_ackOn);
            this.panel_ack.Controls.Add(this.label_ack);
            this.panel_ack.Location = new System.Drawing.Point(6, 252);
            this.panel_ack.Name = "panel_ack";
            this.panel_ack.Size = new System.Drawing.Size(274, 30);
            this.panel_ack.TabIndex = 11;
            // 
            // label_ack
            // 
            this.label_ack.AutoSize = true;
            this.label_ack.Location = new System.Drawing.Point(6, 6);
            this.label_ack.Name = "label_ack";
            this.label_ack.TabIndex = 0;
            this.label_ack.Text = "ACK";
            // 
            // radioButton_ackOn
            // 
            this.radioButton_ackOn.AutoSize = true;
            this.radioButton_ackOn.Checked = true;
            this.radioButton_ackOn.TabStop = true;
            this.radioButton_ackOn.Location = new System.Drawing.Point(114, 4);
            this.radioButton_ackOn.Name = "radioButton_ackOn";
            this.radioButton_ackOn.TabIndex = 1;
            this.radioButton_ackOn.Text = "ON";
            this.radioButton_ackOn.UseVisualStyleBackColor = true;
            this.radioButton_ackOn.CheckedChanged += new System.EventHandler(this.radioButton_ackOn_CheckedChanged);
            // 
            // radioButton_ackOff
            // 
            this.radioButton_ackOff.AutoSize = true;
            this.radioButton_ackOff.Location = new System.Drawing.Point(174, 4);
            this.radioButton_ackOff.Name = "radioButton_ackOff";
            this.radioButton_ackOff.TabIndex = 2;
            this.radioButton_ackOff.Text = "OFF";
            this.radioButton_ackOff.UseVisualStyleBackColor = true;
            // 
            // label_retryCount
            // 
            this.label_retryCount.AutoSize = true;
            this.label_retryCount.Location = new System.Drawing.Point(12, 296);
            this.label_retryCount.Name = "label_retryCount";
            this.label_retryCount.TabIndex = 12;
            this.label_retryCount.Text = "再送回数";
            // 
            // numericUpDown_retryCount
            // 
            this.numericUpDown_retryCount.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown_retryCount.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericUpDown_retryCount.Location = new System.Drawing.Point(120, 292);
            this.numericUpDown_retryCount.Name = "numericUpDown_retryCount";
            this.numericUpDown_retryCount.Size = new System.Drawing.Size(60, 23);
            this.numericUpDown_retryCount.TabIndex = 13;
            // 
            // BaseModuleCommTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(844, 659);
            this.Controls.Add(this.groupBox_detailParam);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.groupBox_receiver);
            this.Controls.Add(this.groupBox_sender);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox_protocol);
            this.Controls.Add(this.groupBox_testPattern);
            this.Controls.Add(this.groupBox_comMode);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.Name = "BaseModuleCommTestForm";
            this.ShowIcon = false;
            this.Text = "通信テスト";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommTestForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CommTestForm_FormClosed);
            this.Load += new System.EventHandler(this.CommTestForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).EndInit();
            this.panel_ack.ResumeLayout(false);
            this.panel_ack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.groupBox_detailParam.ResumeLayout(false);
            this.groupBox_detailParam.PerformLayout();
            this.groupBox_rcvStatus.ResumeLayout(false);
            this.groupBox_rcvStatus.PerformLayout();
            this.groupBox_receiver.ResumeLayout(false);
            this.groupBox_receiver.PerformLayout();
            this.panel_per.ResumeLayout(false);
            this.panel_per.PerformLayout();
            this.panel_ackTimeoutHeader.ResumeLayout(false);
            this.panel_ackTimeoutHeader.PerformLayout();
            this.panel_sendCount.ResumeLayout(false);
            this.panel_sendCount.PerformLayout();
            this.groupBox_sndStatus.ResumeLayout(false);
            this.groupBox_sndStatus.PerformLayout();
            this.panel_testSendData.ResumeLayout(false);
            this.panel_testSendData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndintval)).EndInit();
            this.panel_sndInterval.ResumeLayout(false);
            this.panel_sndInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndcount)).EndInit();
            this.panel_sndCount.ResumeLayout(false);
            this.panel_sndCount.PerformLayout();
            this.panel_sendParameters.ResumeLayout(false);
            this.groupBox_sendParamSetting.ResumeLayout(false);
            this.groupBox_sender.ResumeLayout(false);
            this.groupBox_sender.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel_protocol.ResumeLayout(false);
            this.panel_protocol.PerformLayout();
            this.groupBox_protocol.ResumeLayout(false);
            this.panel_testPattern.ResumeLayout(false);
            this.panel_testPattern.PerformLayout();
            this.groupBox_testPattern.ResumeLayout(false);
            this.panel_comMode.ResumeLayout(false);
            this.panel_comMode.PerformLayout();
            this.groupBox_comMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected Button button_cancel;
        protected Button button_param;
        protected Button button_rcvComCheck;
        protected Button button_sndComCheck;
        protected Button button_start;
        protected CheckBox checkBox_detailParam;
        protected ComboBox comboBox_bw;
        protected ComboBox comboBox_dataRate;
        protected ComboBox comboBox_receiverComPort;
        protected ComboBox comboBox_senderComPort;
        protected ComboBox comboBox_sf;
        protected GroupBox groupBox2;
        protected GroupBox groupBox_comMode;
        protected GroupBox groupBox_detailParam;
        protected GroupBox groupBox_protocol;
        protected GroupBox groupBox_rcvStatus;
        protected GroupBox groupBox_receiver;
        protected GroupBox groupBox_sendParamSetting;
        protected GroupBox groupBox_sender;
        protected GroupBox groupBox_sndStatus;
        protected GroupBox groupBox_testPattern;
        protected ES920LRx_SettingTool.Forms.UserControl.IdTextBox idTextBox_panId;
        protected ES920LRx_SettingTool.Forms.UserControl.IdTextBox idTextBox_receiverOwnId;
        protected ES920LRx_SettingTool.Forms.UserControl.IdTextBox idTextBox_senderOwnId;
        protected Label label_ackTimeoutCount;
        protected Label label_avgRssiValue;
        protected Label label_ccaFailedCount;
        protected Label label_chRange;
        protected Label label_lastRssiValue;
        protected Label label_maxRssiValue;
        protected Label label_minRssiValue;
        protected Label label_otherSendFailCount;
        protected Label label_perValue;
        protected Label label_recvCount;
        protected Label label_sendCountValue;
        protected NumericUpDown numericUpDown_ch;
        protected NumericUpDown numericUpDown_outputPow;
        protected NumericUpDown numericUpDown_retryCount;
        protected NumericUpDown numericUpDown_sndcount;
        protected NumericUpDown numericUpDown_sndintval;
        protected Panel panel10;
        protected Panel panel_ack;
        protected Panel panel_ackTimeoutHeader;
        protected Panel panel_comMode;
        protected Panel panel_per;
        protected Panel panel_protocol;
        protected Panel panel_sendCount;
        protected Panel panel_sendParameters;
        protected Panel panel_sndCount;
        protected Panel panel_sndInterval;
        protected Panel panel_testPattern;
        protected Panel panel_testSendData;
        protected RadioButton radioButton_FSK;
        protected RadioButton radioButton_LoRa;
        protected RadioButton radioButton_ackOff;
        protected RadioButton radioButton_ackOn;
        protected RadioButton radioButton_comRcvMode;
        protected RadioButton radioButton_comSendMode;
        protected RadioButton radioButton_comSndRcvMode;
        protected RadioButton radioButton_testOneDirection;
        protected RadioButton radioButton_testReverse;
        protected TextBox textBox_SenderUartData;
        protected TextBox textBox_reciverUartData;
        protected TextBox textBox_sendTestData;
        private Label label_ack;
        private Label label_ackTimeoutHeader;
        private Label label_avgRssiHeader;
        private Label label_bw;
        private Label label_ccaFailedHeader;
        private Label label_ch;
        private Label label_dataRate;
        private Label label_lastRssiHeader;
        private Label label_maxRssiHeader;
        private Label label_minRssiHeader;
        private Label label_otherSendFailHeader;
        private Label label_outputPow;
        private Label label_panId;
        private Label label_perHeader;
        private Label label_receiverComPort;
        private Label label_receiverOwnId;
        private Label label_receiverOwnIdRange;
        private Label label_receiverUartData;
        private Label label_recvCountHeader;
        private Label label_retryCount;
        private Label label_sendCountHeader;
        private Label label_senderComPort;
        private Label label_senderOwnId;
        private Label label_senderOwnIdRange;
        private Label label_senderUartData;
        private Label label_sf;
        private Label label_sndCountHeader;
        private Label label_sndCountUnit;
        private Label label_sndIntervalHeader;
        private Label label_sndIntervalUnit;
        private Label label_testSendDataHeader;

        #endregion
    }
}
