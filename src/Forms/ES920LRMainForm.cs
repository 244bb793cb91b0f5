/*
 * Adapts the base menu for the ES920LR by renaming the heading and the window title. Each
 * overridden button handler opens one dialog modally, owned by this menu.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using ES920LRx_SettingTool.Util;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LRMainForm: BaseModuleMainForm
    {
        public ES920LRMainForm()
        {
            // The base constructor has already built the controls, so label_Menu exists at this
            // point, and this designer method only creates the components container.
            InitializeComponent();

            this.label_Menu.Text = "ES920LRメニュー";
            this.Text = "ES920LR設定";
        }

        protected override void Button_firmwareWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // ShowDialog does not dispose the form when it closes, so using disposes it once
                // the dialog returns.
                using (var form = new ES920LRFirmwareWriterForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // Any exception from creating or showing the dialog is passed to
                // Log.FatalErrorMessage and does not leave the handler.
                Log.FatalErrorMessage(ex);
            }
        }

        protected override void Button_continusWrite_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new ES920LRIdContinusWriterForm())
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
                using (var form = new ES920LRCommTestForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }
    }
}
