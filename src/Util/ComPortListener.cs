/*
 * Keeps a snapshot of COM port names. Each CheckIfAccepted call reports only names missing from
 * the previous snapshot, then replaces the snapshot.
 */
using System;
using System.Linq;
using System.IO.Ports;              // comポートを検索のため

namespace ES920LRx_SettingTool.Util
{
    class ComPortListener
    {
        private string[] m_allPorts;

        public string[] AllPorts
        {
            get { return m_allPorts; }
        }

        public ComPortListener()
        {
            m_allPorts = SerialPort.GetPortNames(); //初回起動時のPort番号を格納
        }

        //返り値　変更後の配列　or　null(変更なし)
        public string[] CheckIfAccepted()
        {
            string[] newPorts = SerialPort.GetPortNames(); //新しいPort一覧を格納
            // Except yields distinct names present now but not before, so removed ports are never
            // reported, only dropped from the snapshot.
            string[] newAddedPorts = newPorts.Except(m_allPorts).ToArray(); //新規追加Portのみ抜き出す
            m_allPorts = newPorts; //比較した一覧を保存
            if (newAddedPorts.Length != 0)  //新規追加Portがあれば追加分の配列を返す、なければnull
            {
                return newAddedPorts;
            }
            else
            {
                // Returns null rather than an empty array, so callers must test for null.
                return null;
            }
        }

        public static bool IsConnected(string portName) //指定したPortが現在繋がっているかどうかを返す
        {
            return SerialPort.GetPortNames().Contains(portName);
        }

    }
}
