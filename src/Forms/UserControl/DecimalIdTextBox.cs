/*
 * TextBox for decimal IDs that accepts only typed digits 0 to 9 and control keys such as
 * Backspace. Pasted text is not filtered by this check.
 */
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms.UserControl
{
    /// <summary>
    /// ID入力欄（10進数）
    /// </summary>
    public class DecimalIdTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // 制御文字（BackSpace等）と数字以外は受け付けない
            if (!char.IsControl(e.KeyChar) && (e.KeyChar < '0' || e.KeyChar > '9'))
            {
                // Handled is set before the base method raises KeyPress, so subscribers see the
                // key as already rejected.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
