/*
 * Declares the private Protocol enumeration nested in ES920LR3FirmSetting, numbering LoRa,
 * LoRaRouting and Fsk from zero.
 */
using System.Windows.Forms;
using System.IO.Ports;
using ES920LRx_SettingTool.Util;
using ES920LRx_SettingTool.Properties;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR3FirmSetting : Form
    {
        private enum Protocol
        {
            LoRa = 0,
            LoRaRouting,
            Fsk
        }
    }
}
