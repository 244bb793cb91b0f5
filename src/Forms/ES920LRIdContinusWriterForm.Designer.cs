namespace ES920LRx_SettingTool.Forms
{
    partial class ES920LRIdContinusWriterForm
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_idArea.SuspendLayout();
            this.groupBox_writeMode.SuspendLayout();
            this.panel_radioModeSelecter.SuspendLayout();
            this.groupBox_parameter.SuspendLayout();
            this.groupBox_selectFirm.SuspendLayout();
            this.groupBox_comPort.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_comPort
            // 
            this.comboBox_comPort.Size = new System.Drawing.Size(121, 23);
            // 
            // ES920LRIdContinusWriterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(784, 683);
            this.Name = "ES920LRIdContinusWriterForm";
            this.groupBox_idArea.ResumeLayout(false);
            this.groupBox_idArea.PerformLayout();
            this.groupBox_writeMode.ResumeLayout(false);
            this.panel_radioModeSelecter.ResumeLayout(false);
            this.panel_radioModeSelecter.PerformLayout();
            this.groupBox_parameter.ResumeLayout(false);
            this.groupBox_parameter.PerformLayout();
            this.groupBox_selectFirm.ResumeLayout(false);
            this.groupBox_selectFirm.PerformLayout();
            this.groupBox_comPort.ResumeLayout(false);
            this.groupBox_comPort.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
