namespace ES920LRx_SettingTool.Forms
{
    partial class MainForm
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
            this.ES920LR_button = new System.Windows.Forms.Button();
            this.ES920LR2_button = new System.Windows.Forms.Button();
            this.ES920LR3_button = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //  ES920LR_button
            //
            this.ES920LR_button.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ES920LR_button.Location = new System.Drawing.Point(56, 73);
            this.ES920LR_button.Name = "ES920LR_button";
            this.ES920LR_button.Size = new System.Drawing.Size(368, 67);
            this.ES920LR_button.TabIndex = 0;
            this.ES920LR_button.Text = "ES920LR";
            this.ES920LR_button.UseVisualStyleBackColor = true;
            this.ES920LR_button.Click += new System.EventHandler(this.ES920LR_button_Click);
            //
            //  ES920LR2_button
            //
            this.ES920LR2_button.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ES920LR2_button.Location = new System.Drawing.Point(56, 153);
            this.ES920LR2_button.Name = "ES920LR2_button";
            this.ES920LR2_button.Size = new System.Drawing.Size(368, 67);
            this.ES920LR2_button.TabIndex = 1;
            this.ES920LR2_button.Text = "ES920LR2";
            this.ES920LR2_button.UseVisualStyleBackColor = true;
            this.ES920LR2_button.Click += new System.EventHandler(this.ES920LR2_button_Click);
            //
            //  ES920LR3_button
            //
            this.ES920LR3_button.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ES920LR3_button.Location = new System.Drawing.Point(56, 233);
            this.ES920LR3_button.Name = "ES920LR3_button";
            this.ES920LR3_button.Size = new System.Drawing.Size(368, 67);
            this.ES920LR3_button.TabIndex = 2;
            this.ES920LR3_button.Text = "ES920LR3";
            this.ES920LR3_button.UseVisualStyleBackColor = true;
            this.ES920LR3_button.Click += new System.EventHandler(this.ES920LR3_button_Click);
            //
            //  label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Meiryo UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(65, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(359, 37);
            this.label1.TabIndex = 1;
            this.label1.Text = "ES920LRシリーズ設定ツール";
            //
            //  MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 337);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ES920LR3_button);
            this.Controls.Add(this.ES920LR2_button);
            this.Controls.Add(this.ES920LR_button);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Text = "ES920LRシリーズ設定ツール";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button ES920LR_button;
        private System.Windows.Forms.Button ES920LR2_button;
        private System.Windows.Forms.Button ES920LR3_button;
        private System.Windows.Forms.Label label1;
    }
}
