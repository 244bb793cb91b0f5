/*
 * Lists the three protocol choices this form's code can pick between: LoRa, LoRa with routing, or
 * FSK.
 */
using ES920LRx_SettingTool.Forms;
using System.IO.Ports;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR2FirmSetting : Form
    {
        private enum Protocol
        {
            LoRa,
            LoRaRouting,
            Fsk,
        }
    }
}
