namespace ES920LRx_SettingTool.Forms
{
    partial class ES920LR3FirmwareWriterForm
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
            this.SuspendLayout();
            // 
            // button_openFileDialog
            // 
            this.button_openFileDialog.Enabled = true;
            // 
            // comboBox_comPort
            // 
            this.comboBox_comPort.Size = new System.Drawing.Size(182, 23);
            // 
            // ES920LR3FirmwareWriterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(680, 313);
            this.Name = "ES920LR3FirmwareWriterForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
