namespace ES920LRx_SettingTool.Forms {
    partial class ES920LRCommTestForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox2.SuspendLayout();
            this.groupBox_receiver.SuspendLayout();
            this.groupBox_sender.SuspendLayout();
            this.panel_sndInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndintval)).BeginInit();
            this.panel_sndCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndcount)).BeginInit();
            this.panel_testSendData.SuspendLayout();
            this.panel_testPattern.SuspendLayout();
            this.groupBox_sndStatus.SuspendLayout();
            this.panel_per.SuspendLayout();
            this.panel_sendCount.SuspendLayout();
            this.groupBox_rcvStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).BeginInit();
            this.groupBox_protocol.SuspendLayout();
            this.panel10.SuspendLayout();
            this.groupBox_testPattern.SuspendLayout();
            this.groupBox_sendParamSetting.SuspendLayout();
            this.panel_protocol.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_receiverComPort
            // 
            this.comboBox_receiverComPort.Size = new System.Drawing.Size(182, 23);
            // 
            // comboBox_senderComPort
            // 
            this.comboBox_senderComPort.Size = new System.Drawing.Size(182, 23);
            // 
            // groupBox_protocol
            // 
            this.groupBox_protocol.Visible = false;
            // 
            // checkBox_detailParam
            // 
            this.checkBox_detailParam.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBox_detailParam_KeyPress);
            // 
            // ES920LRCommTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(844, 659);
            this.Name = "ES920LRCommTestForm";
            this.Text = "ES920LR 通信テスト";
            this.groupBox2.ResumeLayout(false);
            this.groupBox_receiver.ResumeLayout(false);
            this.groupBox_sender.ResumeLayout(false);
            this.panel_sndInterval.ResumeLayout(false);
            this.panel_sndInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndintval)).EndInit();
            this.panel_sndCount.ResumeLayout(false);
            this.panel_sndCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sndcount)).EndInit();
            this.panel_testSendData.ResumeLayout(false);
            this.panel_testSendData.PerformLayout();
            this.panel_testPattern.ResumeLayout(false);
            this.panel_testPattern.PerformLayout();
            this.groupBox_sndStatus.ResumeLayout(false);
            this.groupBox_sndStatus.PerformLayout();
            this.panel_per.ResumeLayout(false);
            this.panel_per.PerformLayout();
            this.panel_sendCount.ResumeLayout(false);
            this.panel_sendCount.PerformLayout();
            this.groupBox_rcvStatus.ResumeLayout(false);
            this.groupBox_rcvStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_outputPow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_retryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ch)).EndInit();
            this.groupBox_protocol.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.groupBox_testPattern.ResumeLayout(false);
            this.groupBox_sendParamSetting.ResumeLayout(false);
            this.panel_protocol.ResumeLayout(false);
            this.panel_protocol.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
