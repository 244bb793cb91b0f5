/*
 * Fills the caller's dictionary with a COM port name to FTDI device-list index entry for each
 * FT232R device that opens and reports a COM port. The index is the form FTDI.OpenByIndex accepts.
 * The dictionary is cleared first, so a failed count or no devices leaves it empty.
 */
using FTD2XX_NET;
using System;
using System.Collections.Generic;

namespace ES920LRx_SettingTool.Util
{
    class ComPortFTDI
    {
        public static void FTDIPortScan(ref Dictionary<string, int> PortIndex)
        {
            //検索FTDIポートリスト
            PortIndex.Clear();
            uint numDevices = 0;

            //FTDI,USB-UARTの検索
            FTDI ftdi = new FTDI();
            FTDI.FT_STATUS ftdiStatus = ftdi.GetNumberOfDevices(ref numDevices);
            if ((ftdiStatus != FTDI.FT_STATUS.FT_OK) || (numDevices == 0))
            {
                return;
            }
            FTDI.FT_DEVICE_INFO_NODE[] devicelist = new FTDI.FT_DEVICE_INFO_NODE[numDevices];

            try
            {
                ftdi.GetDeviceList(devicelist);     //接続されたデバイスリストの取得

                for (var i = 0; i < numDevices; i++)
                {

                    if (devicelist[i].Type == FTDI.FT_DEVICE.FT_DEVICE_232R)      //TypeがFT_DEVICE_232Rは、USB-UART変換
                    {
                        //シリアル番号でデバイスを開く
                        if (ftdi.OpenBySerialNumber(devicelist[i].SerialNumber) == FTDI.FT_STATUS.FT_OK)
                        {
                            string comPortName;
                            ftdi.GetCOMPort(out comPortName);

                            if (!String.IsNullOrEmpty(comPortName))
                            {
                                // Add throws on a repeated COM name, and the catch below then ends
                                // the scan with only the entries added so far.
                                PortIndex.Add(comPortName, i);
                            }
                            ftdi.Close();
                        }
                    }
                }
                ftdi.Close();
            }
            catch (Exception)
            {
                //シリアルポートスキャン。例外はスルーする。
            }
        }

    }
}
