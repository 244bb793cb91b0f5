/*
 * Adds one device's menu form to the shared main-form base, setting its own menu label and window
 * caption, then opening one modal dialog per overridden button handler. Each handler builds its
 * dialog in a using block, so the dialog is disposed as soon as it closes. Any exception is passed
 * to Log.FatalErrorMessage instead of escaping the click event.
 */
using ES920LRx_SettingTool.Util;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    public class ES920LR3MainForm : BaseModuleMainForm
    {
        private IContainer components;

        public ES920LR3MainForm()
        {
            InitializeComponent();
            label_Menu.Text = "ES920LR3メニュー";
            Text = "ES920LR3設定";
        }
         protected override void Button_firmwareWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog(this) blocks until the dialog closes, with this form as its owner.
                using (var form = new ES920LR3FirmwareWriterForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        protected override void Button_continusWrite_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new ES920LR3IdContinusWriterForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }


        protected override void Button_CommTest_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new ES920LR3CommTestForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call must still run, so the base form's controls are released too.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
