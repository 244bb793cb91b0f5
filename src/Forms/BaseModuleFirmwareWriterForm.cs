/*
 * Base form for writing firmware. It lays out a firmware file path, a writer tool path, a COM port
 * list, test and write buttons and a progress bar, and binds every control event to a virtual
 * handler that a derived form can override. DisableUserOperation and EnableUserOperation switch
 * all input controls together, so a long operation can lock the form and then release it. PortScan
 * fills the COM list with a given port and any other port that can be opened.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using ES920LRx_SettingTool.Util;

namespace ES920LRx_SettingTool.Forms
{
    public partial class BaseModuleFirmwareWriterForm : Form
    {
        public BaseModuleFirmwareWriterForm()
        {
            InitializeComponent();
            // A fixed single border stops the window from being resized, and the designer already
            // hides the maximize and minimize boxes.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The designer binds this to Load, and because it is virtual a derived form can replace
        /// it, like the other handlers here.
        /// </summary>
        protected virtual void FirmwareWriterForm_Load(object sender, EventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void FirmwareWriterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void button_openFileDialog_Click(object sender, EventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void DisableUserOperation()
        {
            // GUI操作禁止
            button_write.Enabled = false;
            textBox_firmwarePath.Enabled = false;
            button_openFileDialog.Enabled = false;
            textBox_toolPath.Enabled = false;
            button_toolOpenDialog.Enabled = false;
            button_comCheck.Enabled = false;
            comboBox_comPort.Enabled = false;
        }

        /// <summary>
        /// Turns on every control that DisableUserOperation turns off. This includes
        /// button_openFileDialog, which the designer creates disabled, so a call here is what first
        /// enables it.
        /// </summary>
        protected virtual void EnableUserOperation()
        {
            button_write.Enabled = true;
            textBox_firmwarePath.Enabled = true;
            button_openFileDialog.Enabled = true;
            textBox_toolPath.Enabled = true;
            button_toolOpenDialog.Enabled = true;
            button_comCheck.Enabled = true;
            comboBox_comPort.Enabled = true;
        }

        protected virtual void button_write_Click(object sender, EventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void comboBox_comPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void button_comCheck_Click(object sender, EventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
            Console.WriteLine("not implemented.");
        }

        protected virtual void FirmwareWriterForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the COM list from ComPortListener.AllPorts and replaces portListener on each
        /// call. For example, with ports COM1 and COM3 and targetPort on COM3, COM3 is added and
        /// selected without being opened. COM1 is opened and closed at once, and dropped from the
        /// list if that throws UnauthorizedAccessException or IOException. Any other exception
        /// propagates out and leaves the list partly filled.
        /// </summary>
        protected void PortScan(SerialPort targetPort)
        {
            // COM ポート一覧取得
            portListener = new ComPortListener();

            //一旦COM一覧をクリア
            comboBox_comPort.Items.Clear();
            foreach (string port in portListener.AllPorts)
            {
                try
                {
                    //COM一覧を更新
                    comboBox_comPort.Items.Add(port);

                    // 指定のポート番号は必ずプルダウンに表示する
                    if (targetPort != null && targetPort.PortName.Equals(port))
                    {
                        // Setting SelectedItem changes the selection, which raises
                        // SelectedIndexChanged and runs comboBox_comPort_SelectedIndexChanged.
                        comboBox_comPort.SelectedItem = port; // プルダウンの選択をハイライト
                    }
                    // ポート番号の指定がない場合はポートアクセス可能なもの
                    else
                    {
                        using (var p = new SerialPort(port))
                        {// ポートを使用中でないか調べるために開いてみる
                            // すぐにポートを閉じる
                            p.Open();
                            p.Close();
                        }
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // 使用中(アクセス不能)の場合は、COM一覧から除去する
                    comboBox_comPort.Items.Remove(port);
                }
                catch (System.IO.IOException)
                {
                    // 開けないポートの場合は、COM一覧から除去する
                    comboBox_comPort.Items.Remove(port);
                }
            }
        }
    }
}
