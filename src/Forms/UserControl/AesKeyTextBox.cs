/*
 * TextBox for AES keys that accepts only typed hex digits and control keys. Ctrl+V is a control
 * character and passes, so pasted text is not checked here.
 */
using System;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms.UserControl
{
    /// <summary>
    /// AES鍵入力欄（16進数）
    /// </summary>
    public class AesKeyTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // 制御文字（BackSpace等）と16進数以外は受け付けない
            if (!char.IsControl(e.KeyChar) && !Uri.IsHexDigit(e.KeyChar))
            {
                // Marked handled before the base method raises KeyPress, so subscribers see the
                // key as already rejected.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
