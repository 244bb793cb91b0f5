/*
 * Sets the title and menu label for this module's main screen, and opens the module's sub-screens
 * from the base form's buttons. Each handler creates its form, shows it modally over this one, and
 * disposes it when it closes. An exception is only logged, and this screen stays open.
 */
using ES920LRx_SettingTool.Forms;
using ES920LRx_SettingTool.Util;
using System;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR2(モジュール・本体)のESコンフィグ画面の処理
    /// </summary>
    public partial class ES920LR2MainForm : BaseModuleMainForm
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ES920LR2MainForm()
        {
            InitializeComponent();

            // ESConfigメニューの名称に入れる文字
            label_Menu.Text = "ES920LR2メニュー";
            this.Text = "ES920LR2設定";
        }



        #region メイン画面のボタン処理
        /// <summary>
        /// ファームウェア書込みクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Button_firmwareWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog blocks this form, so only one writer form is open at a time. Each
                // click builds a fresh form, so its Load runs again and reloads the saved paths
                // and ports.
                using (ES920LR2FirmwareWriterForm firmwareWriteForm = new ES920LR2FirmwareWriterForm())
                {
                    firmwareWriteForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }


        /// <summary>
        /// 連続書き込みクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Button_continusWrite_Click(Object sender, EventArgs e)
        {
            try
            {
                // Follows the same modal pattern: this screen takes no input until the writer form
                // closes.
                using (ES920LR2IdContinusWriterForm writeForm = new ES920LR2IdContinusWriterForm())
                {
                    writeForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }



        /// <summary>
        /// 通信テストクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Button_CommTest_Click(Object sender, EventArgs e)
        {
            try
            {
                using (ES920LR2CommTestForm testForm = new ES920LR2CommTestForm())
                {
                    testForm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // 致命的なエラーログ出力
                Log.FatalErrorMessage(ex);
            }
        }

        #endregion
    }
}
