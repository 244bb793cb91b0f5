using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// 処理中メッセージ画面
    /// </summary>
    public class OperationMessageForm : Form
    {
    }
}
