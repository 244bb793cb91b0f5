using System.Drawing;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// 処理中メッセージ画面
    /// </summary>
    public class OperationMessageForm : Form
    {
        public OperationMessageForm()
        {
            Label label_message = new Label();
            label_message.Dock = DockStyle.Fill;
            label_message.Text = "処理中です。しばらくお待ちください。";
            label_message.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(label_message);
            this.ClientSize = new Size(300, 80);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
