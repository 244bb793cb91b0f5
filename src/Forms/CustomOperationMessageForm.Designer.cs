namespace ES920LRx_SettingTool.Forms
{
    partial class CustomOperationMessageForm
    {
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
            this.tableLayoutPanel_message = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox_icon = new System.Windows.Forms.PictureBox();
            this.label_message = new System.Windows.Forms.Label();
            this.flowLayoutPanel_buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.button_first = new System.Windows.Forms.Button();
            this.tableLayoutPanel_message.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon)).BeginInit();
            this.flowLayoutPanel_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel_message
            // 
            this.tableLayoutPanel_message.AutoSize = true;
            this.tableLayoutPanel_message.ColumnCount = 2;
            this.tableLayoutPanel_message.Controls.Add(this.pictureBox_icon, 0, 0);
            this.tableLayoutPanel_message.Controls.Add(this.label_message, 1, 0);
            this.tableLayoutPanel_message.Controls.Add(this.flowLayoutPanel_buttons, 0, 1);
            this.tableLayoutPanel_message.SetColumnSpan(this.flowLayoutPanel_buttons, 2);
            this.tableLayoutPanel_message.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel_message.Name = "tableLayoutPanel_message";
            this.tableLayoutPanel_message.RowCount = 2;
            this.tableLayoutPanel_message.TabIndex = 0;
            // 
            // pictureBox_icon
            // 
            this.pictureBox_icon.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.pictureBox_icon.Name = "pictureBox_icon";
            this.pictureBox_icon.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_icon.TabStop = false;
            // 
            // label_message
            // 
            this.label_message.AutoSize = true;
            this.label_message.MaximumSize = new System.Drawing.Size(480, 0);
            this.label_message.MinimumSize = new System.Drawing.Size(240, 32);
            this.label_message.Name = "label_message";
            this.label_message.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel_buttons
            // 
            this.flowLayoutPanel_buttons.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel_buttons.AutoSize = true;
            this.flowLayoutPanel_buttons.Controls.Add(this.button_first);
            this.flowLayoutPanel_buttons.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.flowLayoutPanel_buttons.Name = "flowLayoutPanel_buttons";
            this.flowLayoutPanel_buttons.TabIndex = 0;
            // 
            // button_first
            // 
            this.button_first.Name = "button_first";
            this.button_first.Size = new System.Drawing.Size(90, 28);
            this.button_first.TabIndex = 0;
            this.button_first.Text = "OK";
            this.button_first.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_first.Click += new System.EventHandler(this.button_Click);
            // 
            // CustomOperationMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel_message);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomOperationMessageForm";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 12, 12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tableLayoutPanel_message.ResumeLayout(false);
            this.tableLayoutPanel_message.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon)).EndInit();
            this.flowLayoutPanel_buttons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_message;
        private System.Windows.Forms.PictureBox pictureBox_icon;
        private System.Windows.Forms.Label label_message;
        protected System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_buttons;
        private System.Windows.Forms.Button button_first;
    }
}
