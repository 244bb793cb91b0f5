namespace ES920LRx_SettingTool.Forms
{
    partial class BaseModuleFirmwareWriterForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_write = new System.Windows.Forms.Button();
            this.progressBar_firmWriting = new System.Windows.Forms.ProgressBar();
            this.textBox_firmwarePath = new System.Windows.Forms.TextBox();
            this.button_openFileDialog = new System.Windows.Forms.Button();
            this.backgroundWriterWorker = new System.ComponentModel.BackgroundWorker();
            this.button_toolOpenDialog = new System.Windows.Forms.Button();
            this.textBox_toolPath = new System.Windows.Forms.TextBox();
            this.comboBox_comPort = new System.Windows.Forms.ComboBox();
            this.label_comPort = new System.Windows.Forms.Label();
            this.button_comCheck = new System.Windows.Forms.Button();
            this.label_binFile = new System.Windows.Forms.Label();
            this.label_tool = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //  button_write
            //
            this.button_write.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_write.Location = new System.Drawing.Point(571, 204);
            this.button_write.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_write.Name = "button_write";
            this.button_write.Size = new System.Drawing.Size(100, 46);
            this.button_write.TabIndex = 6;
            this.button_write.Text = "書き込み";
            this.button_write.UseVisualStyleBackColor = true;
            this.button_write.Click += new System.EventHandler(this.button_write_Click);
            //
            //  progressBar_firmWriting
            //
            this.progressBar_firmWriting.Location = new System.Drawing.Point(12, 268);
            this.progressBar_firmWriting.Name = "progressBar_firmWriting";
            this.progressBar_firmWriting.Size = new System.Drawing.Size(660, 27);
            this.progressBar_firmWriting.TabIndex = 1;
            //
            //  textBox_firmwarePath
            //
            this.textBox_firmwarePath.Location = new System.Drawing.Point(10, 34);
            this.textBox_firmwarePath.Name = "textBox_firmwarePath";
            this.textBox_firmwarePath.Size = new System.Drawing.Size(553, 23);
            this.textBox_firmwarePath.TabIndex = 0;
            //
            //  button_openFileDialog
            //
            this.button_openFileDialog.Enabled = false;
            this.button_openFileDialog.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_openFileDialog.Location = new System.Drawing.Point(570, 21);
            this.button_openFileDialog.Name = "button_openFileDialog";
            this.button_openFileDialog.Size = new System.Drawing.Size(100, 46);
            this.button_openFileDialog.TabIndex = 1;
            this.button_openFileDialog.Text = "ファイル選択";
            this.button_openFileDialog.UseVisualStyleBackColor = true;
            this.button_openFileDialog.Click += new System.EventHandler(this.button_openFileDialog_Click);
            //
            //  button_toolOpenDialog
            //
            this.button_toolOpenDialog.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_toolOpenDialog.Location = new System.Drawing.Point(571, 80);
            this.button_toolOpenDialog.Name = "button_toolOpenDialog";
            this.button_toolOpenDialog.Size = new System.Drawing.Size(100, 46);
            this.button_toolOpenDialog.TabIndex = 3;
            this.button_toolOpenDialog.Text = "ツール選択";
            this.button_toolOpenDialog.UseVisualStyleBackColor = true;
            this.button_toolOpenDialog.Click += new System.EventHandler(this.button_toolOpenDialog_Click);
            //
            //  textBox_toolPath
            //
            this.textBox_toolPath.Location = new System.Drawing.Point(10, 93);
            this.textBox_toolPath.Name = "textBox_toolPath";
            this.textBox_toolPath.Size = new System.Drawing.Size(553, 23);
            this.textBox_toolPath.TabIndex = 2;
            //
            //  comboBox_comPort
            //
            this.comboBox_comPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_comPort.FormattingEnabled = true;
            this.comboBox_comPort.Location = new System.Drawing.Point(381, 154);
            this.comboBox_comPort.Name = "comboBox_comPort";
            this.comboBox_comPort.Size = new System.Drawing.Size(182, 23);
            this.comboBox_comPort.TabIndex = 4;
            this.comboBox_comPort.DropDown += new System.EventHandler(this.comboBox_comPort_DropDown);
            this.comboBox_comPort.SelectedIndexChanged += new System.EventHandler(this.comboBox_comPort_SelectedIndexChanged);
            //
            //  label_comPort
            //
            this.label_comPort.AutoSize = true;
            this.label_comPort.Location = new System.Drawing.Point(341, 157);
            this.label_comPort.Name = "label_comPort";
            this.label_comPort.Size = new System.Drawing.Size(34, 15);
            this.label_comPort.TabIndex = 6;
            this.label_comPort.Text = "COM";
            //
            //  button_comCheck
            //
            this.button_comCheck.Location = new System.Drawing.Point(571, 141);
            this.button_comCheck.Name = "button_comCheck";
            this.button_comCheck.Size = new System.Drawing.Size(100, 46);
            this.button_comCheck.TabIndex = 5;
            this.button_comCheck.Text = "テスト";
            this.button_comCheck.UseVisualStyleBackColor = true;
            this.button_comCheck.Click += new System.EventHandler(this.button_comCheck_Click);
            //
            //  label_binFile
            //
            this.label_binFile.AutoSize = true;
            this.label_binFile.Location = new System.Drawing.Point(7, 16);
            this.label_binFile.Name = "label_binFile";
            this.label_binFile.Size = new System.Drawing.Size(137, 15);
            this.label_binFile.TabIndex = 8;
            this.label_binFile.Text = "書き込み対象ファイル(*.*)";
            //
            //  label_tool
            //
            this.label_tool.AutoSize = true;
            this.label_tool.Location = new System.Drawing.Point(7, 75);
            this.label_tool.Name = "label_tool";
            this.label_tool.Size = new System.Drawing.Size(122, 15);
            this.label_tool.TabIndex = 8;
            this.label_tool.Text = "書き込みツール(*.exe)";
            //
            //  BaseModuleFirmwareWriterForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(680, 313);
            this.Controls.Add(this.label_tool);
            this.Controls.Add(this.label_binFile);
            this.Controls.Add(this.button_comCheck);
            this.Controls.Add(this.label_comPort);
            this.Controls.Add(this.comboBox_comPort);
            this.Controls.Add(this.button_toolOpenDialog);
            this.Controls.Add(this.button_openFileDialog);
            this.Controls.Add(this.textBox_toolPath);
            this.Controls.Add(this.textBox_firmwarePath);
            this.Controls.Add(this.progressBar_firmWriting);
            this.Controls.Add(this.button_write);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseModuleFirmwareWriterForm";
            this.ShowIcon = false;
            this.Text = "ES920LRxファームウェア書き込み";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareWriterForm_FormClosing);
            this.Load += new System.EventHandler(this.FirmwareWriterForm_Load);
            this.Shown += new System.EventHandler(this.FirmwareWriterForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ES920LRx_SettingTool.Util.ComPortListener portListener;
        protected System.Windows.Forms.Button button_write;
        protected System.Windows.Forms.ProgressBar progressBar_firmWriting;
        protected System.Windows.Forms.TextBox textBox_firmwarePath;
        protected System.Windows.Forms.Button button_openFileDialog;
        protected System.ComponentModel.BackgroundWorker backgroundWriterWorker;
        protected System.Windows.Forms.Button button_toolOpenDialog;
        protected System.Windows.Forms.TextBox textBox_toolPath;
        protected System.Windows.Forms.ComboBox comboBox_comPort;
        protected System.Windows.Forms.Label label_comPort;
        protected System.Windows.Forms.Button button_comCheck;
        protected System.Windows.Forms.Label label_binFile;
        protected System.Windows.Forms.Label label_tool;
    }
}
