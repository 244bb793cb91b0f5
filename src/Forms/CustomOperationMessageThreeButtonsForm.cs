/*
 * Three-button message dialog. It adds a third button after the two-button form's buttons and
 * exposes its label, which sets the dialog result in the same way as the other buttons.
 */
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// 操作メッセージ画面（ボタン３つ）
    /// </summary>
    public class CustomOperationMessageThreeButtonsForm : CustomOperationMessageTwoButtonsForm
    {
        private Button button_third;

        public CustomOperationMessageThreeButtonsForm()
        {
            // Base constructors run first, so this button is added after the first and second
            // ones.
            this.button_third = AddButton();
        }

        public string ButtonThirdText
        {
            get { return this.button_third.Text; }
            set { SetButtonText(this.button_third, value); }
        }
    }
}
