/*
 * Starts the Windows Forms app on an STA thread, turns on visual styles and runs MainForm until it
 * closes.
 */
using System;
using System.Windows.Forms;
using ES920LRx_SettingTool.Forms;

namespace ES920LRx_SettingTool
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
