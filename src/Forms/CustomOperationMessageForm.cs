/*
 * Message dialog with one button. Title, message, icon and button text are set through properties.
 * Setting the button text also sets the button's DialogResult, so ShowDialog returns a result that
 * matches the label. Derived dialogs add more buttons through AddButton. Every added button sets
 * IsButtonClicked, which lets a caller poll a modeless dialog. Hiding a modal dialog ends
 * ShowDialog with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// 操作メッセージ画面（ボタン１つ）
    /// </summary>
    public partial class CustomOperationMessageForm : Form
    {
        /// <summary>
        /// The original Icon is kept because the picture box only holds a bitmap made from it; the
        /// getter returns this field.
        /// </summary>
        private Icon messageIcon;

        public CustomOperationMessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// アイコン
        /// </summary>
        public Icon MessageIcon
        {
            get { return this.messageIcon; }
            set
            {
                this.messageIcon = value;
                // A new bitmap is made on each assignment, and null clears the picture.
                this.pictureBox_icon.Image = (value == null) ? null : value.ToBitmap();
            }
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// メッセージ（表示中も変更可）
        /// </summary>
        public string MessageText
        {
            get { return this.label_message.Text; }
            set { this.label_message.Text = value; }
        }

        /// <summary>
        /// ボタンの文言
        /// </summary>
        public string ButtonText
        {
            get { return this.button_first.Text; }
            // Goes through SetButtonText so the dialog result follows the new label.
            set { SetButtonText(this.button_first, value); }
        }

        /// <summary>
        /// ボタンが押されたか（モードレス表示中の監視用）
        /// </summary>
        public bool IsButtonClicked { get; private set; }

        /// <summary>
        /// ボタンの文言を設定し、ダイアログの結果を文言の意味に合わせる
        /// </summary>
        protected static void SetButtonText(Button button, string text)
        {
            button.Text = text;
            // Exact text match only: "はい" gives Yes, "いいえ" gives No and "キャンセル" gives Cancel. Any
            // other text, null included, falls to OK.
            switch (text)
            {
                case "はい":
                    button.DialogResult = DialogResult.Yes;
                    break;
                case "いいえ":
                    button.DialogResult = DialogResult.No;
                    break;
                case "キャンセル":
                    button.DialogResult = DialogResult.Cancel;
                    break;
                default:
                    button.DialogResult = DialogResult.OK;
                    break;
            }
        }

        /// <summary>
        /// ボタンを追加する（２つ、３つボタンの画面用）
        /// </summary>
        protected Button AddButton()
        {
            Button button = new Button();
            // The size is copied from the first button when this runs, so later changes to the
            // first button do not carry over.
            button.Size = this.button_first.Size;
            // Each added button sets the same IsButtonClicked flag.
            button.Click += new EventHandler(this.button_Click);
            // The flow panel places buttons in the order they are added.
            this.flowLayoutPanel_buttons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// モーダル表示中に非表示にされたらダイアログを閉じる（.NET Framework と同じく ShowDialog を終える）
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Setting DialogResult on a modal form closes it. The None check keeps a result
            // already chosen by a button, so Cancel is only set when the dialog is hidden without
            // one.
            if (this.Modal && !this.Visible && this.DialogResult == DialogResult.None)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        protected void button_Click(object sender, EventArgs e)
        {
            this.IsButtonClicked = true;
        }
    }
}
