using System.Windows.Forms;
using System.Drawing;

namespace ES920LRx_SettingTool.Forms
{
    public partial class BaseModuleContinusWriterForm : Form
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
            this.label_startId = new System.Windows.Forms.Label();
            this.label_endId = new System.Windows.Forms.Label();
            this.button_start = new System.Windows.Forms.Button();
            this.textBox_status = new System.Windows.Forms.TextBox();
            this.progressBar_continusWriting = new System.Windows.Forms.ProgressBar();
            this.label_lastWriteId = new System.Windows.Forms.Label();
            this.groupBox_idArea = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_WriteId = new System.Windows.Forms.TableLayoutPanel();
            this.panel_decLabel = new System.Windows.Forms.Panel();
            this.label_dec = new System.Windows.Forms.Label();
            this.panel_hex = new System.Windows.Forms.Panel();
            this.label_hex = new System.Windows.Forms.Label();
            this.panel_dexStartId = new System.Windows.Forms.Panel();
            this.panel_hexStartId = new System.Windows.Forms.Panel();
            this.panel_labelStartId = new System.Windows.Forms.Panel();
            this.panel_decEndId = new System.Windows.Forms.Panel();
            this.panel_hexEndId = new System.Windows.Forms.Panel();
            this.panel_labelEndId = new System.Windows.Forms.Panel();
            this.button_resetId = new System.Windows.Forms.Button();
            this.groupBox_writeMode = new System.Windows.Forms.GroupBox();
            this.groupBox_parameter = new System.Windows.Forms.GroupBox();
            this.label_parameterFIle = new System.Windows.Forms.Label();
            this.button_newParamSetting = new System.Windows.Forms.Button();
            this.button_paramSetting = new System.Windows.Forms.Button();
            this.button_openParamFile = new System.Windows.Forms.Button();
            this.textBox_parameterPath = new System.Windows.Forms.TextBox();
            this.groupBox_selectFirm = new System.Windows.Forms.GroupBox();
            this.label_binFile = new System.Windows.Forms.Label();
            this.label_tool = new System.Windows.Forms.Label();
            this.button_toolOpenDialog = new System.Windows.Forms.Button();
            this.button_openFileDialog = new System.Windows.Forms.Button();
            this.textBox_toolPath = new System.Windows.Forms.TextBox();
            this.textBox_firmwarePath = new System.Windows.Forms.TextBox();
            this.panel_radioModeSelecter = new System.Windows.Forms.Panel();
            this.radioButton_writeIdOnly = new System.Windows.Forms.RadioButton();
            this.radioButton_writeFwPlus = new System.Windows.Forms.RadioButton();
            this.radioButton_writeAll = new System.Windows.Forms.RadioButton();
            this.radioButton_writeParam = new System.Windows.Forms.RadioButton();
            this.button_comCheck = new System.Windows.Forms.Button();
            this.label_comPort = new System.Windows.Forms.Label();
            this.comboBox_comPort = new System.Windows.Forms.ComboBox();
            this.backgroundWriterWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBox_comPort = new System.Windows.Forms.GroupBox();
            this.button_stop = new System.Windows.Forms.Button();
            this.button_restart = new System.Windows.Forms.Button();
            this.decimalIdTextBox_startId = new ES920LRx_SettingTool.Forms.UserControl.DecimalIdTextBox();
            this.idTextBox_startId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.decimalIdTextBox_endId = new ES920LRx_SettingTool.Forms.UserControl.DecimalIdTextBox();
            this.idTextBox_endId = new ES920LRx_SettingTool.Forms.UserControl.IdTextBox();
            this.groupBox_idArea.SuspendLayout();
            this.tableLayoutPanel_WriteId.SuspendLayout();
            this.panel_decLabel.SuspendLayout();
            this.panel_hex.SuspendLayout();
            this.panel_dexStartId.SuspendLayout();
            this.panel_hexStartId.SuspendLayout();
            this.panel_labelStartId.SuspendLayout();
            this.panel_decEndId.SuspendLayout();
            this.panel_hexEndId.SuspendLayout();
            this.panel_labelEndId.SuspendLayout();
            this.groupBox_writeMode.SuspendLayout();
            this.groupBox_parameter.SuspendLayout();
            this.groupBox_selectFirm.SuspendLayout();
            this.panel_radioModeSelecter.SuspendLayout();
            this.groupBox_comPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_startId
            // 
            this.label_startId.AutoSize = true;
            this.label_startId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_startId.Location = new System.Drawing.Point(19, 1);
            this.label_startId.Name = "label_startId";
            this.label_startId.Size = new System.Drawing.Size(45, 15);
            this.label_startId.TabIndex = 0;
            this.label_startId.Text = "開始ID";
            this.label_startId.Click += new System.EventHandler(this.label_startId_Click);
            // 
            // label_endId
            // 
            this.label_endId.AutoSize = true;
            this.label_endId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_endId.Location = new System.Drawing.Point(20, 1);
            this.label_endId.Name = "label_endId";
            this.label_endId.Size = new System.Drawing.Size(45, 15);
            this.label_endId.TabIndex = 0;
            this.label_endId.Text = "終了ID";
            this.label_endId.Click += new System.EventHandler(this.label_endId_Click);
            // 
            // button_start
            // 
            this.button_start.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_start.Location = new System.Drawing.Point(323, 487);
            this.button_start.Name = "button_start";
            this.button_start.Size = new System.Drawing.Size(100, 46);
            this.button_start.TabIndex = 5;
            this.button_start.Text = "開始";
            this.button_start.UseVisualStyleBackColor = true;
            this.button_start.Click += new System.EventHandler(this.button_continusStart);
            // 
            // textBox_status
            // 
            this.textBox_status.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox_status.Location = new System.Drawing.Point(12, 571);
            this.textBox_status.Multiline = true;
            this.textBox_status.Name = "textBox_status";
            this.textBox_status.ReadOnly = true;
            this.textBox_status.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_status.Size = new System.Drawing.Size(762, 100);
            this.textBox_status.TabIndex = 3;
            this.textBox_status.TabStop = false;
            // 
            // progressBar_continusWriting
            // 
            this.progressBar_continusWriting.Location = new System.Drawing.Point(12, 539);
            this.progressBar_continusWriting.Name = "progressBar_continusWriting";
            this.progressBar_continusWriting.Size = new System.Drawing.Size(762, 23);
            this.progressBar_continusWriting.TabIndex = 4;
            // 
            // label_lastWriteId
            // 
            this.label_lastWriteId.AutoSize = true;
            this.label_lastWriteId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_lastWriteId.Location = new System.Drawing.Point(53, 96);
            this.label_lastWriteId.Name = "label_lastWriteId";
            this.label_lastWriteId.Size = new System.Drawing.Size(135, 15);
            this.label_lastWriteId.TabIndex = 0;
            this.label_lastWriteId.Text = "前回の最終書き込みID：";
            // 
            // groupBox_idArea
            // 
            this.groupBox_idArea.Controls.Add(this.label_lastWriteId);
            this.groupBox_idArea.Controls.Add(this.tableLayoutPanel_WriteId);
            this.groupBox_idArea.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox_idArea.Location = new System.Drawing.Point(12, 14);
            this.groupBox_idArea.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_idArea.Name = "groupBox_idArea";
            this.groupBox_idArea.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_idArea.Size = new System.Drawing.Size(441, 117);
            this.groupBox_idArea.TabIndex = 0;
            this.groupBox_idArea.TabStop = false;
            this.groupBox_idArea.Text = "書き込みID";
            this.groupBox_idArea.Enter += new System.EventHandler(this.groupBox_idArea_Enter);
            // 
            // tableLayoutPanel_WriteId
            // 
            this.tableLayoutPanel_WriteId.ColumnCount = 3;
            this.tableLayoutPanel_WriteId.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 157F));
            this.tableLayoutPanel_WriteId.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel_WriteId.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel_WriteId.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_decLabel, 0, 1);
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_hex, 0, 2);
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_dexStartId, 1, 1);
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_hexStartId, 1, 2);
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_labelStartId, 1, 0);
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_decEndId, 2, 1);
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_hexEndId, 2, 2);
            this.tableLayoutPanel_WriteId.Controls.Add(this.panel_labelEndId, 2, 0);
            this.tableLayoutPanel_WriteId.Location = new System.Drawing.Point(51, 13);
            this.tableLayoutPanel_WriteId.Name = "tableLayoutPanel_WriteId";
            this.tableLayoutPanel_WriteId.RowCount = 3;
            this.tableLayoutPanel_WriteId.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_WriteId.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_WriteId.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel_WriteId.Size = new System.Drawing.Size(339, 80);
            this.tableLayoutPanel_WriteId.TabIndex = 0;
            this.tableLayoutPanel_WriteId.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel_WriteId_Paint);
            // 
            // panel_decLabel
            // 
            this.panel_decLabel.Controls.Add(this.label_dec);
            this.panel_decLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_decLabel.Location = new System.Drawing.Point(3, 23);
            this.panel_decLabel.Name = "panel_decLabel";
            this.panel_decLabel.Size = new System.Drawing.Size(151, 24);
            this.panel_decLabel.TabIndex = 6;
            // 
            // label_dec
            // 
            this.label_dec.AutoSize = true;
            this.label_dec.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_dec.Location = new System.Drawing.Point(-1, 4);
            this.label_dec.Name = "label_dec";
            this.label_dec.Size = new System.Drawing.Size(121, 15);
            this.label_dec.TabIndex = 0;
            this.label_dec.Text = "10進入力(0～65534)";
            this.label_dec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_dec.Click += new System.EventHandler(this.label_dec_Click);
            // 
            // panel_hex
            // 
            this.panel_hex.Controls.Add(this.label_hex);
            this.panel_hex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_hex.Location = new System.Drawing.Point(3, 53);
            this.panel_hex.Name = "panel_hex";
            this.panel_hex.Size = new System.Drawing.Size(151, 24);
            this.panel_hex.TabIndex = 7;
            // 
            // label_hex
            // 
            this.label_hex.AutoSize = true;
            this.label_hex.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_hex.Location = new System.Drawing.Point(-1, 3);
            this.label_hex.Name = "label_hex";
            this.label_hex.Size = new System.Drawing.Size(135, 15);
            this.label_hex.TabIndex = 0;
            this.label_hex.Text = "16進入力(0000～FFFE)";
            this.label_hex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_hex.Click += new System.EventHandler(this.label_hex_Click);
            // 
            // panel_dexStartId
            // 
            this.panel_dexStartId.Controls.Add(this.decimalIdTextBox_startId);
            this.panel_dexStartId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_dexStartId.Location = new System.Drawing.Point(160, 23);
            this.panel_dexStartId.Name = "panel_dexStartId";
            this.panel_dexStartId.Size = new System.Drawing.Size(84, 24);
            this.panel_dexStartId.TabIndex = 0;
            // 
            // panel_hexStartId
            // 
            this.panel_hexStartId.Controls.Add(this.idTextBox_startId);
            this.panel_hexStartId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_hexStartId.Location = new System.Drawing.Point(160, 53);
            this.panel_hexStartId.Name = "panel_hexStartId";
            this.panel_hexStartId.Size = new System.Drawing.Size(84, 24);
            this.panel_hexStartId.TabIndex = 0;
            // 
            // panel_labelStartId
            // 
            this.panel_labelStartId.Controls.Add(this.label_startId);
            this.panel_labelStartId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_labelStartId.Location = new System.Drawing.Point(160, 3);
            this.panel_labelStartId.Name = "panel_labelStartId";
            this.panel_labelStartId.Size = new System.Drawing.Size(84, 14);
            this.panel_labelStartId.TabIndex = 0;
            this.panel_labelStartId.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_labelStartId_Paint);
            // 
            // panel_decEndId
            // 
            this.panel_decEndId.Controls.Add(this.decimalIdTextBox_endId);
            this.panel_decEndId.Location = new System.Drawing.Point(250, 23);
            this.panel_decEndId.Name = "panel_decEndId";
            this.panel_decEndId.Size = new System.Drawing.Size(83, 24);
            this.panel_decEndId.TabIndex = 0;
            // 
            // panel_hexEndId
            // 
            this.panel_hexEndId.Controls.Add(this.idTextBox_endId);
            this.panel_hexEndId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_hexEndId.Location = new System.Drawing.Point(250, 53);
            this.panel_hexEndId.Name = "panel_hexEndId";
            this.panel_hexEndId.Size = new System.Drawing.Size(86, 24);
            this.panel_hexEndId.TabIndex = 0;
            // 
            // panel_labelEndId
            // 
            this.panel_labelEndId.Controls.Add(this.label_endId);
            this.panel_labelEndId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_labelEndId.Location = new System.Drawing.Point(250, 3);
            this.panel_labelEndId.Name = "panel_labelEndId";
            this.panel_labelEndId.Size = new System.Drawing.Size(86, 14);
            this.panel_labelEndId.TabIndex = 0;
            // 
            // button_resetId
            // 
            this.button_resetId.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_resetId.Location = new System.Drawing.Point(641, 487);
            this.button_resetId.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_resetId.Name = "button_resetId";
            this.button_resetId.Size = new System.Drawing.Size(100, 46);
            this.button_resetId.TabIndex = 7;
            this.button_resetId.Text = "IDリセット";
            this.button_resetId.UseVisualStyleBackColor = true;
            this.button_resetId.Click += new System.EventHandler(this.button_resetId_Click);
            // 
            // groupBox_writeMode
            // 
            this.groupBox_writeMode.Controls.Add(this.groupBox_parameter);
            this.groupBox_writeMode.Controls.Add(this.groupBox_selectFirm);
            this.groupBox_writeMode.Controls.Add(this.panel_radioModeSelecter);
            this.groupBox_writeMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox_writeMode.Location = new System.Drawing.Point(12, 136);
            this.groupBox_writeMode.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_writeMode.Name = "groupBox_writeMode";
            this.groupBox_writeMode.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_writeMode.Size = new System.Drawing.Size(762, 342);
            this.groupBox_writeMode.TabIndex = 2;
            this.groupBox_writeMode.TabStop = false;
            this.groupBox_writeMode.Text = "書き込みモード";
            // 
            // groupBox_parameter
            // 
            this.groupBox_parameter.Controls.Add(this.label_parameterFIle);
            this.groupBox_parameter.Controls.Add(this.button_newParamSetting);
            this.groupBox_parameter.Controls.Add(this.button_paramSetting);
            this.groupBox_parameter.Controls.Add(this.button_openParamFile);
            this.groupBox_parameter.Controls.Add(this.textBox_parameterPath);
            this.groupBox_parameter.Location = new System.Drawing.Point(10, 197);
            this.groupBox_parameter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_parameter.Name = "groupBox_parameter";
            this.groupBox_parameter.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_parameter.Size = new System.Drawing.Size(739, 135);
            this.groupBox_parameter.TabIndex = 4;
            this.groupBox_parameter.TabStop = false;
            this.groupBox_parameter.Text = "パラメータ";
            this.groupBox_parameter.Enter += new System.EventHandler(this.groupBox_parameter_Enter);
            // 
            // label_parameterFIle
            // 
            this.label_parameterFIle.AutoSize = true;
            this.label_parameterFIle.Location = new System.Drawing.Point(9, 21);
            this.label_parameterFIle.Name = "label_parameterFIle";
            this.label_parameterFIle.Size = new System.Drawing.Size(118, 15);
            this.label_parameterFIle.TabIndex = 4;
            this.label_parameterFIle.Text = "パラメータファイル(.csv)";
            this.label_parameterFIle.Click += new System.EventHandler(this.label_parameterFIle_Click);
            // 
            // button_newParamSetting
            // 
            this.button_newParamSetting.Location = new System.Drawing.Point(513, 76);
            this.button_newParamSetting.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_newParamSetting.Name = "button_newParamSetting";
            this.button_newParamSetting.Size = new System.Drawing.Size(100, 46);
            this.button_newParamSetting.TabIndex = 2;
            this.button_newParamSetting.Text = "新規ファイル作成";
            this.button_newParamSetting.UseVisualStyleBackColor = true;
            this.button_newParamSetting.Click += new System.EventHandler(this.button_newParamSetting_Click);
            // 
            // button_paramSetting
            // 
            this.button_paramSetting.Location = new System.Drawing.Point(619, 76);
            this.button_paramSetting.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_paramSetting.Name = "button_paramSetting";
            this.button_paramSetting.Size = new System.Drawing.Size(100, 46);
            this.button_paramSetting.TabIndex = 3;
            this.button_paramSetting.Text = "既存ファイル編集";
            this.button_paramSetting.UseVisualStyleBackColor = true;
            this.button_paramSetting.Click += new System.EventHandler(this.button_paramSetting_Click);
            // 
            // button_openParamFile
            // 
            this.button_openParamFile.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_openParamFile.Location = new System.Drawing.Point(619, 26);
            this.button_openParamFile.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_openParamFile.Name = "button_openParamFile";
            this.button_openParamFile.Size = new System.Drawing.Size(100, 46);
            this.button_openParamFile.TabIndex = 1;
            this.button_openParamFile.Text = "既存ファイル選択";
            this.button_openParamFile.UseVisualStyleBackColor = true;
            this.button_openParamFile.Click += new System.EventHandler(this.button_openParamFile_Click);
            // 
            // textBox_parameterPath
            // 
            this.textBox_parameterPath.Location = new System.Drawing.Point(11, 39);
            this.textBox_parameterPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox_parameterPath.Name = "textBox_parameterPath";
            this.textBox_parameterPath.Size = new System.Drawing.Size(596, 23);
            this.textBox_parameterPath.TabIndex = 0;
            // 
            // groupBox_selectFirm
            // 
            this.groupBox_selectFirm.Controls.Add(this.label_binFile);
            this.groupBox_selectFirm.Controls.Add(this.label_tool);
            this.groupBox_selectFirm.Controls.Add(this.button_toolOpenDialog);
            this.groupBox_selectFirm.Controls.Add(this.button_openFileDialog);
            this.groupBox_selectFirm.Controls.Add(this.textBox_toolPath);
            this.groupBox_selectFirm.Controls.Add(this.textBox_firmwarePath);
            this.groupBox_selectFirm.Location = new System.Drawing.Point(10, 56);
            this.groupBox_selectFirm.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_selectFirm.Name = "groupBox_selectFirm";
            this.groupBox_selectFirm.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_selectFirm.Size = new System.Drawing.Size(742, 140);
            this.groupBox_selectFirm.TabIndex = 3;
            this.groupBox_selectFirm.TabStop = false;
            this.groupBox_selectFirm.Text = "ファームウェア";
            // 
            // label_binFile
            // 
            this.label_binFile.AutoSize = true;
            this.label_binFile.Location = new System.Drawing.Point(9, 23);
            this.label_binFile.Name = "label_binFile";
            this.label_binFile.Size = new System.Drawing.Size(151, 15);
            this.label_binFile.TabIndex = 4;
            this.label_binFile.Text = "書き込み対象ファイル(*.exe)";
            // 
            // label_tool
            // 
            this.label_tool.AutoSize = true;
            this.label_tool.Location = new System.Drawing.Point(8, 73);
            this.label_tool.Name = "label_tool";
            this.label_tool.Size = new System.Drawing.Size(122, 15);
            this.label_tool.TabIndex = 4;
            this.label_tool.Text = "書き込みツール(*.exe)";
            this.label_tool.Click += new System.EventHandler(this.label_tool_Click);
            // 
            // button_toolOpenDialog
            // 
            this.button_toolOpenDialog.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_toolOpenDialog.Location = new System.Drawing.Point(619, 77);
            this.button_toolOpenDialog.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_toolOpenDialog.Name = "button_toolOpenDialog";
            this.button_toolOpenDialog.Size = new System.Drawing.Size(100, 46);
            this.button_toolOpenDialog.TabIndex = 3;
            this.button_toolOpenDialog.Text = "ツール選択";
            this.button_toolOpenDialog.UseVisualStyleBackColor = true;
            this.button_toolOpenDialog.Click += new System.EventHandler(this.button_toolOpenDialog_Click);
            // 
            // button_openFileDialog
            // 
            this.button_openFileDialog.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_openFileDialog.Location = new System.Drawing.Point(619, 27);
            this.button_openFileDialog.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_openFileDialog.Name = "button_openFileDialog";
            this.button_openFileDialog.Size = new System.Drawing.Size(100, 46);
            this.button_openFileDialog.TabIndex = 1;
            this.button_openFileDialog.Text = "ファイル選択";
            this.button_openFileDialog.UseVisualStyleBackColor = true;
            this.button_openFileDialog.Click += new System.EventHandler(this.button_openFileDialog_Click);
            // 
            // textBox_toolPath
            // 
            this.textBox_toolPath.Location = new System.Drawing.Point(11, 90);
            this.textBox_toolPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox_toolPath.Name = "textBox_toolPath";
            this.textBox_toolPath.Size = new System.Drawing.Size(597, 23);
            this.textBox_toolPath.TabIndex = 2;
            // 
            // textBox_firmwarePath
            // 
            this.textBox_firmwarePath.Location = new System.Drawing.Point(11, 40);
            this.textBox_firmwarePath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBox_firmwarePath.Name = "textBox_firmwarePath";
            this.textBox_firmwarePath.Size = new System.Drawing.Size(597, 23);
            this.textBox_firmwarePath.TabIndex = 0;
            // 
            // panel_radioModeSelecter
            // 
            this.panel_radioModeSelecter.Controls.Add(this.radioButton_writeIdOnly);
            this.panel_radioModeSelecter.Controls.Add(this.radioButton_writeFwPlus);
            this.panel_radioModeSelecter.Controls.Add(this.radioButton_writeAll);
            this.panel_radioModeSelecter.Controls.Add(this.radioButton_writeParam);
            this.panel_radioModeSelecter.Location = new System.Drawing.Point(10, 20);
            this.panel_radioModeSelecter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panel_radioModeSelecter.Name = "panel_radioModeSelecter";
            this.panel_radioModeSelecter.Size = new System.Drawing.Size(739, 33);
            this.panel_radioModeSelecter.TabIndex = 2;
            // 
            // radioButton_writeIdOnly
            // 
            this.radioButton_writeIdOnly.AutoSize = true;
            this.radioButton_writeIdOnly.Location = new System.Drawing.Point(11, 7);
            this.radioButton_writeIdOnly.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_writeIdOnly.Name = "radioButton_writeIdOnly";
            this.radioButton_writeIdOnly.Size = new System.Drawing.Size(104, 19);
            this.radioButton_writeIdOnly.TabIndex = 0;
            this.radioButton_writeIdOnly.TabStop = true;
            this.radioButton_writeIdOnly.Text = "IDのみ書き込み";
            this.radioButton_writeIdOnly.UseVisualStyleBackColor = true;
            this.radioButton_writeIdOnly.Click += new System.EventHandler(this.radioButton_writeIdOnly_Click);
            // 
            // radioButton_writeFwPlus
            // 
            this.radioButton_writeFwPlus.AutoSize = true;
            this.radioButton_writeFwPlus.Location = new System.Drawing.Point(165, 7);
            this.radioButton_writeFwPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_writeFwPlus.Name = "radioButton_writeFwPlus";
            this.radioButton_writeFwPlus.Size = new System.Drawing.Size(128, 19);
            this.radioButton_writeFwPlus.TabIndex = 1;
            this.radioButton_writeFwPlus.TabStop = true;
            this.radioButton_writeFwPlus.Text = "ID+ファーム書き込み";
            this.radioButton_writeFwPlus.UseVisualStyleBackColor = true;
            this.radioButton_writeFwPlus.Click += new System.EventHandler(this.radioButton_writeFwPlus_Click);
            // 
            // radioButton_writeAll
            // 
            this.radioButton_writeAll.AutoSize = true;
            this.radioButton_writeAll.Location = new System.Drawing.Point(521, 7);
            this.radioButton_writeAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_writeAll.Name = "radioButton_writeAll";
            this.radioButton_writeAll.Size = new System.Drawing.Size(184, 19);
            this.radioButton_writeAll.TabIndex = 3;
            this.radioButton_writeAll.TabStop = true;
            this.radioButton_writeAll.Text = "ID+ファーム＆パラメータ書き込み";
            this.radioButton_writeAll.UseVisualStyleBackColor = true;
            this.radioButton_writeAll.Click += new System.EventHandler(this.radioButton_writeAll_Click);
            // 
            // radioButton_writeParam
            // 
            this.radioButton_writeParam.AutoSize = true;
            this.radioButton_writeParam.Location = new System.Drawing.Point(341, 7);
            this.radioButton_writeParam.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButton_writeParam.Name = "radioButton_writeParam";
            this.radioButton_writeParam.Size = new System.Drawing.Size(137, 19);
            this.radioButton_writeParam.TabIndex = 2;
            this.radioButton_writeParam.TabStop = true;
            this.radioButton_writeParam.Text = "ID+パラメータ書き込み";
            this.radioButton_writeParam.UseVisualStyleBackColor = true;
            this.radioButton_writeParam.Click += new System.EventHandler(this.radioButton_writeParam_Click);
            // 
            // button_comCheck
            // 
            this.button_comCheck.Location = new System.Drawing.Point(182, 42);
            this.button_comCheck.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_comCheck.Name = "button_comCheck";
            this.button_comCheck.Size = new System.Drawing.Size(100, 46);
            this.button_comCheck.TabIndex = 1;
            this.button_comCheck.Text = "テスト";
            this.button_comCheck.UseVisualStyleBackColor = true;
            this.button_comCheck.Click += new System.EventHandler(this.button_comCheck_Click);
            // 
            // label_comPort
            // 
            this.label_comPort.AutoSize = true;
            this.label_comPort.Location = new System.Drawing.Point(15, 58);
            this.label_comPort.Name = "label_comPort";
            this.label_comPort.Size = new System.Drawing.Size(34, 15);
            this.label_comPort.TabIndex = 16;
            this.label_comPort.Text = "COM";
            // 
            // comboBox_comPort
            // 
            this.comboBox_comPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_comPort.FormattingEnabled = true;
            this.comboBox_comPort.Location = new System.Drawing.Point(55, 55);
            this.comboBox_comPort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBox_comPort.Name = "comboBox_comPort";
            this.comboBox_comPort.Size = new System.Drawing.Size(121, 23);
            this.comboBox_comPort.TabIndex = 0;
            this.comboBox_comPort.DropDown += new System.EventHandler(this.comboBox_comPort_DropDown);
            this.comboBox_comPort.SelectedIndexChanged += new System.EventHandler(this.comboBox_comPort_SelectedIndexChanged);
            this.comboBox_comPort.SelectionChangeCommitted += new System.EventHandler(this.comboBox_comPort_SelectionChangeCommitted);
            // 
            // groupBox_comPort
            // 
            this.groupBox_comPort.Controls.Add(this.button_comCheck);
            this.groupBox_comPort.Controls.Add(this.label_comPort);
            this.groupBox_comPort.Controls.Add(this.comboBox_comPort);
            this.groupBox_comPort.Location = new System.Drawing.Point(459, 14);
            this.groupBox_comPort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_comPort.Name = "groupBox_comPort";
            this.groupBox_comPort.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox_comPort.Size = new System.Drawing.Size(315, 117);
            this.groupBox_comPort.TabIndex = 1;
            this.groupBox_comPort.TabStop = false;
            this.groupBox_comPort.Text = "COMポート選択";
            // 
            // button_stop
            // 
            this.button_stop.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_stop.Location = new System.Drawing.Point(535, 487);
            this.button_stop.Name = "button_stop";
            this.button_stop.Size = new System.Drawing.Size(100, 46);
            this.button_stop.TabIndex = 6;
            this.button_stop.Text = "中断";
            this.button_stop.UseVisualStyleBackColor = true;
            this.button_stop.Click += new System.EventHandler(this.button_continusStop_Click);
            // 
            // button_restart
            // 
            this.button_restart.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_restart.Location = new System.Drawing.Point(429, 487);
            this.button_restart.Name = "button_restart";
            this.button_restart.Size = new System.Drawing.Size(100, 46);
            this.button_restart.TabIndex = 5;
            this.button_restart.Text = "再開";
            this.button_restart.UseVisualStyleBackColor = true;
            this.button_restart.Click += new System.EventHandler(this.button_restart_Click);
            // 
            // decimalIdTextBox_startId
            // 
            this.decimalIdTextBox_startId.Location = new System.Drawing.Point(0, 1);
            this.decimalIdTextBox_startId.MaxLength = 5;
            this.decimalIdTextBox_startId.Name = "decimalIdTextBox_startId";
            this.decimalIdTextBox_startId.Size = new System.Drawing.Size(80, 23);
            this.decimalIdTextBox_startId.TabIndex = 0;
            this.decimalIdTextBox_startId.KeyUp += new System.Windows.Forms.KeyEventHandler(this.decId_KeyUp);
            this.decimalIdTextBox_startId.Leave += new System.EventHandler(this.decId_Leave);
            // 
            // idTextBox_startId
            // 
            this.idTextBox_startId.Location = new System.Drawing.Point(0, 0);
            this.idTextBox_startId.MaxLength = 4;
            this.idTextBox_startId.Name = "idTextBox_startId";
            this.idTextBox_startId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_startId.TabIndex = 2;
            this.idTextBox_startId.KeyUp += new System.Windows.Forms.KeyEventHandler(this.hexId_KeyUp);
            this.idTextBox_startId.Leave += new System.EventHandler(this.hexId_Leave);
            // 
            // decimalIdTextBox_endId
            // 
            this.decimalIdTextBox_endId.Location = new System.Drawing.Point(0, 1);
            this.decimalIdTextBox_endId.MaxLength = 5;
            this.decimalIdTextBox_endId.Name = "decimalIdTextBox_endId";
            this.decimalIdTextBox_endId.Size = new System.Drawing.Size(80, 23);
            this.decimalIdTextBox_endId.TabIndex = 1;
            this.decimalIdTextBox_endId.KeyUp += new System.Windows.Forms.KeyEventHandler(this.decId_KeyUp);
            this.decimalIdTextBox_endId.Leave += new System.EventHandler(this.decId_Leave);
            // 
            // idTextBox_endId
            // 
            this.idTextBox_endId.Location = new System.Drawing.Point(0, 0);
            this.idTextBox_endId.MaxLength = 4;
            this.idTextBox_endId.Name = "idTextBox_endId";
            this.idTextBox_endId.Size = new System.Drawing.Size(80, 23);
            this.idTextBox_endId.TabIndex = 3;
            this.idTextBox_endId.KeyUp += new System.Windows.Forms.KeyEventHandler(this.hexId_KeyUp);
            this.idTextBox_endId.Leave += new System.EventHandler(this.hexId_Leave);
            // 
            // BaseModuleContinusWriterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 683);
            this.Controls.Add(this.groupBox_comPort);
            this.Controls.Add(this.groupBox_writeMode);
            this.Controls.Add(this.button_resetId);
            this.Controls.Add(this.progressBar_continusWriting);
            this.Controls.Add(this.textBox_status);
            this.Controls.Add(this.button_stop);
            this.Controls.Add(this.button_restart);
            this.Controls.Add(this.button_start);
            this.Controls.Add(this.groupBox_idArea);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseModuleContinusWriterForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IdContinusWriteForm_FormClosing);
            this.Load += new System.EventHandler(this.IdContinusWriteForm_Load);
            this.Shown += new System.EventHandler(this.IdContinusWriteForm_Shown);
            this.groupBox_idArea.ResumeLayout(false);
            this.groupBox_idArea.PerformLayout();
            this.tableLayoutPanel_WriteId.ResumeLayout(false);
            this.panel_decLabel.ResumeLayout(false);
            this.panel_decLabel.PerformLayout();
            this.panel_hex.ResumeLayout(false);
            this.panel_hex.PerformLayout();
            this.panel_dexStartId.ResumeLayout(false);
            this.panel_dexStartId.PerformLayout();
            this.panel_hexStartId.ResumeLayout(false);
            this.panel_hexStartId.PerformLayout();
            this.panel_labelStartId.ResumeLayout(false);
            this.panel_labelStartId.PerformLayout();
            this.panel_decEndId.ResumeLayout(false);
            this.panel_decEndId.PerformLayout();
            this.panel_hexEndId.ResumeLayout(false);
            this.panel_hexEndId.PerformLayout();
            this.panel_labelEndId.ResumeLayout(false);
            this.panel_labelEndId.PerformLayout();
            this.groupBox_writeMode.ResumeLayout(false);
            this.groupBox_parameter.ResumeLayout(false);
            this.groupBox_parameter.PerformLayout();
            this.groupBox_selectFirm.ResumeLayout(false);
            this.groupBox_selectFirm.PerformLayout();
            this.panel_radioModeSelecter.ResumeLayout(false);
            this.panel_radioModeSelecter.PerformLayout();
            this.groupBox_comPort.ResumeLayout(false);
            this.groupBox_comPort.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected Label label_startId;
        protected Label label_endId;
        protected Button button_start;
        protected TextBox textBox_status;
        protected ProgressBar progressBar_continusWriting;
        protected Label label_lastWriteId;
        protected GroupBox groupBox_idArea;
        protected GroupBox groupBox_writeMode;
        protected Panel panel_radioModeSelecter;
        protected RadioButton radioButton_writeIdOnly;
        protected RadioButton radioButton_writeFwPlus;
        protected RadioButton radioButton_writeAll;
        protected RadioButton radioButton_writeParam;
        protected GroupBox groupBox_parameter;
        protected Button button_paramSetting;
        protected Button button_openParamFile;
        protected TextBox textBox_parameterPath;
        protected GroupBox groupBox_selectFirm;
        protected Button button_toolOpenDialog;
        protected Button button_openFileDialog;
        protected TextBox textBox_toolPath;
        protected TextBox textBox_firmwarePath;
        protected Button button_comCheck;
        protected Label label_comPort;
        protected ComboBox comboBox_comPort;
        protected Button button_resetId;
        protected System.ComponentModel.BackgroundWorker backgroundWriterWorker;
        protected GroupBox groupBox_comPort;
        protected UserControl.IdTextBox idTextBox_endId;
        protected UserControl.IdTextBox idTextBox_startId;
        protected Button button_newParamSetting;
        private Panel panel_decLabel;
        private Panel panel_hex;
        private Panel panel_labelStartId;
        private Panel panel_labelEndId;
        private Panel panel_dexStartId;
        protected Label label_dec;
        protected Label label_hex;
        private Panel panel_hexStartId;
        private Panel panel_decEndId;
        private Panel panel_hexEndId;
        protected UserControl.DecimalIdTextBox decimalIdTextBox_startId;
        protected UserControl.DecimalIdTextBox decimalIdTextBox_endId;
        protected Button button_stop;
        protected TableLayoutPanel tableLayoutPanel_WriteId;
        private Label label_parameterFIle;
        protected Label label_tool;
        protected Label label_binFile;
        protected Button button_restart;

        #endregion
    }
}
