namespace ES920LRx_SettingTool.Forms
{
    partial class BaseModuleMainForm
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
            this.button_continusWrite = new System.Windows.Forms.Button();
            this.button_CommTest = new System.Windows.Forms.Button();
            this.label_Menu = new System.Windows.Forms.Label();
            this.button_firmwareWrite = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //  button_continusWrite
            //
            this.button_continusWrite.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_continusWrite.Location = new System.Drawing.Point(30, 157);
            this.button_continusWrite.Name = "button_continusWrite";
            this.button_continusWrite.Size = new System.Drawing.Size(424, 60);
            this.button_continusWrite.TabIndex = 1;
            this.button_continusWrite.Text = "ID連続書き込み";
            this.button_continusWrite.UseVisualStyleBackColor = true;
            this.button_continusWrite.Click += new System.EventHandler(this.Button_continusWrite_Click);
            //
            //  button_CommTest
            //
            this.button_CommTest.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_CommTest.Location = new System.Drawing.Point(30, 235);
            this.button_CommTest.Name = "button_CommTest";
            this.button_CommTest.Size = new System.Drawing.Size(424, 60);
            this.button_CommTest.TabIndex = 2;
            this.button_CommTest.Text = "通信テスト";
            this.button_CommTest.UseVisualStyleBackColor = true;
            this.button_CommTest.Click += new System.EventHandler(this.Button_CommTest_Click);
            //
            //  label_Menu
            //
            this.label_Menu.AutoSize = true;
            this.label_Menu.Font = new System.Drawing.Font("Meiryo UI", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Menu.Location = new System.Drawing.Point(126, 20);
            this.label_Menu.Name = "label_Menu";
            this.label_Menu.Size = new System.Drawing.Size(244, 37);
            this.label_Menu.TabIndex = 1;
            this.label_Menu.Text = "ES920LRxメニュー";
            //
            //  button_firmwareWrite
            //
            this.button_firmwareWrite.Font = new System.Drawing.Font("Meiryo UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_firmwareWrite.Location = new System.Drawing.Point(30, 80);
            this.button_firmwareWrite.Name = "button_firmwareWrite";
            this.button_firmwareWrite.Size = new System.Drawing.Size(424, 60);
            this.button_firmwareWrite.TabIndex = 0;
            this.button_firmwareWrite.Text = "ファームウェア書き込み";
            this.button_firmwareWrite.UseVisualStyleBackColor = true;
            this.button_firmwareWrite.Click += new System.EventHandler(this.Button_firmwareWrite_Click);
            //
            //  BaseModuleMainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 321);
            this.Controls.Add(this.label_Menu);
            this.Controls.Add(this.button_CommTest);
            this.Controls.Add(this.button_continusWrite);
            this.Controls.Add(this.button_firmwareWrite);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseModuleMainForm";
            this.ShowIcon = false;
            this.Text = "ES920LRx設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Button button_continusWrite;
        protected System.Windows.Forms.Button button_CommTest;
        protected System.Windows.Forms.Label label_Menu;
        protected System.Windows.Forms.Button button_firmwareWrite;
    }
}
