/*
 * Base menu form with firmware-write, continuous-ID-write and communication-test buttons. Their
 * click handlers are empty virtual methods, so a derived form decides what each button opens.
 */
using System;
using System.Windows.Forms;
using ES920LRx_SettingTool.Util;

namespace ES920LRx_SettingTool.Forms
{
    public partial class BaseModuleMainForm: Form
    {
        public BaseModuleMainForm()
        {
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        protected virtual void Button_firmwareWrite_Click(object sender, EventArgs e)
        {

        }

        protected virtual void Button_continusWrite_Click(object sender, EventArgs e)
        {

        }

        protected virtual void Button_CommTest_Click(object sender, EventArgs e)
        {

        }
    }
}
