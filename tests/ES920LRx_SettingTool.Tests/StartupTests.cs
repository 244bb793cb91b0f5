/*
 * Smoke test that starts from the main form and, for each of three module buttons, opens its menu,
 * then opens and closes each of the three windows behind it. Every click is posted to the UI
 * thread, so each step is confirmed by polling for the expected visible form. A wait fails on
 * timeout or when the tool's fatal error dialog appears.
 */
using System;
using System.Windows.Forms;
using ES920LRx_SettingTool.Forms;
using Xunit;

namespace ES920LRx_SettingTool.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainFormLeadsToEveryMenuAndEveryWindow()
        {
            // Created and shown on the UI thread, because every form must live on the thread that
            // runs the message loop.
            var main = Ui.Invoke(() => { var f = new MainForm(); f.Show(); return f; });
            try
            {
                Open(main, "ES920LR_button", typeof(ES920LRMainForm), typeof(ES920LRFirmwareWriterForm), typeof(ES920LRIdContinusWriterForm), typeof(ES920LRCommTestForm), typeof(ES920LRFirmSetting));
                Open(main, "ES920LR2_button", typeof(ES920LR2MainForm), typeof(ES920LR2FirmwareWriterForm), typeof(ES920LR2IdContinusWriterForm), typeof(ES920LR2CommTestForm), typeof(ES920LR2FirmSetting));
                Open(main, "ES920LR3_button", typeof(ES920LR3MainForm), typeof(ES920LR3FirmwareWriterForm), typeof(ES920LR3IdContinusWriterForm), typeof(ES920LR3CommTestForm), typeof(ES920LR3FirmSetting));
            }
            finally
            {
                // Runs in finally so the main form is disposed even when a wait throws.
                Ui.Invoke(() => main.Dispose());
            }
        }

        private static void Open(MainForm main, string button, Type menuType, Type firmType, Type idType, Type commType, Type settingType)
        {
            Ui.Click(main, button);
            Form menu = Ui.WaitForm(f => f.GetType() == menuType);
            foreach (var pair in new[] { Tuple.Create("button_firmwareWrite", firmType), Tuple.Create("button_continusWrite", idType), Tuple.Create("button_CommTest", commType) })
            {
                Ui.Click(menu, pair.Item1);
                Form window = Ui.WaitForm(f => f.GetType() == pair.Item2);
                if (window is BaseModuleContinusWriterForm)
                {
                    // パラメータ書き込みモードを選ぶと、新規ファイル作成からパラメータ設定画面が開く
                    Ui.Click(window, "radioButton_writeParam");
                    Ui.Click(window, "button_newParamSetting");
                    Ui.Close(Ui.WaitForm(f => f.GetType() == settingType));
                    Ui.WaitForm(f => f == window);
                }
                Ui.Close(window);
                // Waiting for the parent to be visible again confirms the child really closed
                // before the next button is clicked.
                Ui.WaitForm(f => f == menu);
            }
            Ui.Close(menu);
            Ui.WaitForm(f => f == main);
        }
    }
}
