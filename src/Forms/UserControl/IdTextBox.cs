/*
 * Hex ID input box. It forces uppercase, accepts only typed hex digits and control keys, and
 * records its text on focus. Diff then reports whether the user changed the value since the box
 * gained focus.
 */
using System;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms.UserControl
{
    /// <summary>
    /// ID入力欄（16進数）
    /// </summary>
    public class IdTextBox : TextBox
    {
        // フォーカス取得時の値
        private string enterText = "";

        public IdTextBox()
        {
            // Uppercasing keeps typed letters consistent: typing "a1" shows "A1", so Diff compares
            // uppercase text only.
            this.CharacterCasing = CharacterCasing.Upper;
        }

        /// <summary>
        /// フォーカス取得時から値が変更されたか
        /// </summary>
        public bool Diff
        {
            // Exact, case-sensitive comparison. If the box had "0A" on focus, typing "0B" gives
            // true and changing it back to "0A" gives false. Before the first focus the baseline
            // is empty, so any non-empty text counts as changed.
            get { return !this.Text.Equals(this.enterText); }
        }

        protected override void OnEnter(EventArgs e)
        {
            // The baseline is saved before the base method raises Enter, so Enter handlers already
            // see the new baseline.
            this.enterText = this.Text;
            base.OnEnter(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // 制御文字（BackSpace等）と16進数以外は受け付けない
            if (!char.IsControl(e.KeyChar) && !Uri.IsHexDigit(e.KeyChar))
            {
                // Handled is set before the base method raises KeyPress, so subscribers see the
                // key as already rejected.
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
