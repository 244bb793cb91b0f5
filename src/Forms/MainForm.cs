/*
 * Top-level model picker. Each of its three buttons opens the menu form for ES920LR, ES920LR2 or
 * ES920LR3 as a modal dialog owned by this form, and disposes it when it closes. An exception from
 * that menu is written to the console and reported with a generic error box, so the picker stays
 * open.
 */
using System;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();

            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        private void ES920LR_button_Click(object sender, EventArgs e)
        {
            try
            {
              // ShowDialog(this) blocks until the model menu closes, and then the using block
              // disposes it.
              using (var form = new ES920LRMainForm())
              {
                form.ShowDialog(this);
              }
            }
            catch (Exception ex)
            {
                // The model menus pass errors to Log.FatalErrorMessage, but this form prints the
                // exception to the console before showing the message box.
                Console.Write(ex);
                MessageBox.Show("ツールに異常が検出されました。", "ツール異常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ES920LR2_button_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new ES920LR2MainForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                MessageBox.Show("ツールに異常が検出されました。", "ツール異常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void ES920LR3_button_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new ES920LR3MainForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                MessageBox.Show("ツールに異常が検出されました。", "ツール異常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
