/*
 * Two-button message dialog. It adds a second button to the one-button form, and both labels go
 * through SetButtonText so each button returns a result that matches its text.
 */
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// 操作メッセージ画面（ボタン２つ）
    /// </summary>
    public class CustomOperationMessageTwoButtonsForm : CustomOperationMessageForm
    {
        private Button button_second;

        public CustomOperationMessageTwoButtonsForm()
        {
            this.button_second = AddButton();
        }

        /// <summary>
        /// Alias of ButtonText, which gives the first button a name that pairs with
        /// ButtonSecondText.
        /// </summary>
        public string ButtonFirstText
        {
            get { return this.ButtonText; }
            set { this.ButtonText = value; }
        }

        public string ButtonSecondText
        {
            get { return this.button_second.Text; }
            set { SetButtonText(this.button_second, value); }
        }
    }
}
