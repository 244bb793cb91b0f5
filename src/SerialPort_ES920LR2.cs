/*
 * Drives an ES920LR2 module with the same empty-line probing as the ES920LR class, but it
 * recognises terminal mode by a trailing " > " alone. EnterConfigurationMode and
 * EnterProcessorConfigurationMode leave the startup menu with "1" or "2". The operation-mode
 * methods send "start" and wait for their acknowledgement. Check retries replies that match
 * nothing, and CheckOnce probes once. ResetModule toggles a reset pin through FTDI CBUS bit-bang
 * mode and needs PortFTDIIndex assigned beforehand.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading; // Thread.Sleep 用

namespace ES920LRx_SettingTool
{
    /// <summary>
    /// ES920LR/FTDI をつかったシリアルポートの操作クラス
    /// </summary>
    public class SerialPort_ES920LR2 : SerialPort
    {
        /// <summary>
        /// FTDI用のUSB識別子
        /// </summary>
        private int portFtdiIndex;

        /// <summary>
        /// FTDI用のUSB識別子(set/get)
        /// </summary>
        public int PortFTDIIndex
        {
            set
            {
                portFtdiIndex = value;
            }

            get
            {
                return portFtdiIndex;
            }
        }

        Dictionary<string, int> PortIndex = new Dictionary<string, int>();

        /// <summary>
        /// シリアルポートコンストラクタ
        /// </summary>
        /// <param name="portName"></param>
        public SerialPort_ES920LR2(String portName) : base(portName, 115200, Parity.None, 8, StopBits.One)
        {
            // config mode なら応答が改行2つなので
            NewLine = "\r\n";
            // timeout 念のため設定
            ReadTimeout = 1000;

            // Until a caller sets PortFTDIIndex, this -1 makes ResetModule return -1 without
            // acting.
            portFtdiIndex = -1;

        }


        /// <summary>
        /// Write()を使って改行付きの文字列を送信する
        /// </summary>
        /// <param name="text"></param>
        public void WriteLine(string text)
        {
            // Writes CR LF itself and hides, rather than overrides, SerialPort.WriteLine.
            Write(text + "\r\n");
        }

        /// <summary>
        /// 受信済みのデータを読み出す（受信データがなければ空文字）
        /// Mono の ReadExisting() は受信データがないとタイムアウト例外になるため
        /// </summary>
        public new string ReadExisting()
        {
            // Checking BytesToRead first makes an idle port yield an empty string, which Check and
            // CheckOnce use to recognise silence.
            return (BytesToRead > 0) ? base.ReadExisting() : "";
        }


        /// <summary>
        /// comポートの状態を configモードにする
        /// </summary>
        public void EnterConfigurationMode()
        {
            // With 10 retries there are up to 11 attempts. Each can wait the 1000 ms ReadTimeout
            // plus a 500 ms sleep, about 11×1 + 10×0.5 = 16 s before the timeout is rethrown.
            int retryMax = 10; //リトライ数
            int retryCount = 0;
            while (true)
            {
                try
                {
                    DiscardInBuffer();  // バッファに残っているデータを破棄する
                    WriteLine("");
                    // Discarding input before each send means the NG 002 that is found answers
                    // this attempt's empty line, not an earlier one.
                    ReadTo("NG 002");   //意味のない情報だが受信しないとエラーになる
                    break;
                }
                catch (TimeoutException)
                {
                    if (retryCount < retryMax)
                    {
                        Thread.Sleep(500);
                        retryCount ++;
                        continue;   //リトライ数に達していなければ再送信する
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            //リトライ処理が終わったら command モードにして設定を入れれるようにする
            WriteLine("1");   //configuratorモードにしないと　OT.SYの送信ができない。
        }

        /// <summary>
        /// comポートの状態を プロセッサconfigモードにする
        /// </summary>
        public void EnterProcessorConfigurationMode()
        {
            // At most 6 attempts, 500 ms apart, about 8.5 s in the worst case. The ReadTo("OK")
            // that follows has no retry.
            int retryMax = 5; //リトライ数
            int retryCount = 0;
            while (true)
            {
                try
                {
                    DiscardInBuffer();  // バッファに残っているデータを破棄する
                    WriteLine("");
                    ReadTo("NG 002");   //意味のない情報だが受信しないとエラーになる
                    break;
                }
                catch (TimeoutException)
                {
                    if (retryCount < retryMax)
                    {
                        Thread.Sleep(500);
                        retryCount++;
                        continue;   //リトライ数に達していなければ再送信する
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            //リトライ処理が終わったら command モードにして設定を入れれるようにする
            WriteLine("2");   //処理モードにしないと　プロセッサパラメータの書き込みができない。
            ReadTo("OK");
        }


        /// <summary>
        /// ターミナルモードのプロンプト受信を確認する
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="ownid"></param>
        /// <param name="panid"></param>
        public void Configuration(UInt32 channel,UInt16 ownid,UInt16 panid)
        {
            // No reply is read after the "1" sent in EnterConfigurationMode. Dropping buffered
            // input here keeps any prompt left from that step from satisfying the ReadTo.
            DiscardInBuffer(); // バッファに残っているmode受信文字を廃棄する
            WriteLine("");
            // Matches any prompt ending in " > ", a shorter marker than the "LORA > " the ES920LR
            // class waits for.
            ReadTo(" > ");   //意味のない情報だが受信しないとエラーになる
        }

        /// <summary>
        /// ESP920LR の状態を　control mode に遷移する
        /// </summary>
        public void EnterOperationMode()
        {
            WriteLine("start");
            // If the operation-mode banner does not arrive within ReadTimeout, a TimeoutException
            // propagates to the caller.
            ReadTo(" ----- operation mode is ready ----- ");
        }

        /// <summary>
        /// プロセッサ制御モードに遷移する
        /// </summary>
        public void EnterProcessorOperationMode()
        {
            WriteLine("start");
            // Processor mode acknowledges "start" with OK instead of a banner.
            ReadTo("OK");
        }

        /// <summary>
        /// 現在モード判定
        /// </summary>
        public string Check()
        {
            // When replies keep matching no pattern, 4 probes of 700 ms take about 2.8 s plus
            // write time.
            int retryMax = 3; //リトライ数
            int retryCount = 0;
            while (true)
            {
                DiscardInBuffer(); // バッファに残っているデータを破棄する
                WriteLine("");
                Thread.Sleep(700);
                string rcvdata = ReadExisting();

                // The test is equality, not a prefix check: the reply must be exactly this line
                // with nothing after it.
                if (rcvdata.Equals("NG 002\r\n"))
                {
                    Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認:起動状態(Initial mode)"));
                    return "Initial Mode";
                }
                else if (rcvdata.EndsWith(" > "))
                {
                    Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認：Terminal mode"));
                    return "Terminal Mode";
                }
                else if (rcvdata.Equals("NG 001\r\n"))
                {
                    Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認：Processor mode"));
                    return "Processor Mode";
                }
                else if (rcvdata.Equals(""))
                {
                    // No bytes after 700 ms counts as operation mode immediately, without a retry.
                    return "Operation Mode";
                }
                else
                {
                    if (retryCount < retryMax)
                    {
                        Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認リトライ"));
                        retryCount++;
                        continue;   //リトライ数に達していなければ再送信する
                    }
                    else
                    {
                        // The loop is left only after the fourth unmatched reply.
                        break;      //リトライオーバーで判別終了
                    }
                }
            }
            Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認：Unknown"));
            return "Unknown";   //念のためリターン
        }

        /// <summary>
        /// 現在モードを確認用（リトライなし）
        /// </summary>
        public string CheckOnce()
        {
            // Every branch overwrites this value, and an empty reply ends up as "Other".
            string retCode = "Unknown";

            DiscardInBuffer(); // バッファに残っているデータを破棄する
            WriteLine("");
            Thread.Sleep(700);
            string rcvdata = ReadExisting();

            if (rcvdata.Equals("NG 002\r\n"))
            {
                Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認:起動状態(Initial mode)"));
                retCode = "Initial Mode";
            }
            else if (rcvdata.EndsWith(" > "))
            {
                Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認：Terminal mode"));
                retCode = "Terminal Mode";
            }
            else if (rcvdata.Equals("NG 001\r\n"))
            {
                Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認：Processor mode"));
                retCode = "Processor Mode";
            }
            else
            {
                Util.Log.Write(Util.Log.LogLevel.INFO, string.Format("モジュール状態確認：Unknown"));
                retCode = "Other";
            }
            return retCode;   //念のためリターン
        }

        /// <summary>
        /// ES920LR 再起動
        /// </summary>
        public int ResetModule()
        {
            // Tested before anything is closed, so with no index the port state is unchanged.
            if (PortFTDIIndex == -1)
            {
                return -1;
            }

            bool portReopenFlag = false;

            //comポートがopenしていたらいったんclose
            if (this.IsOpen)
            {
                portReopenFlag = true;
                this.DiscardInBuffer(); // バッファに残っている余計なデータを受信して破棄する
                // The COM handle is released so the FTDI driver can open the device, and it is
                // reopened afterwards only if it was open here.
                this.Close();
            }

            FTD2XX_NET.FTDI ftdiDevice = new FTD2XX_NET.FTDI();     //FTDI設定用のデバイスを作成

            ftdiDevice.OpenByIndex((uint)PortFTDIIndex);            //リセットをかけるFTDI対象モジュールを開く
            // 0x80 | 0x40 | 0x30 = 0xF0, the same direction nibble as the ES920LR class: all four
            // CBUS pins are outputs and their levels sit in the low nibble.
            byte FTDI_Byte0 = (0x80 | 0x40 | 0x30 | 0x00);          //FTDI 上位 bit 4 出力, 下位 bit 0～1 出力
            UInt32 FTDI_Port0 = 0x4;                                //FTDI bit3のみ1をセット(0100)

            //4bit目に要因をセットしたBitModeを算出
            FTDI_Port0 &= (0xF);
            // 0xF0 | 0x4 = 0xF4 drives the pin at mask 0x4 high; mode 0x20 in SetBitMode selects
            // CBUS bit-bang.
            byte FTDI_BitMode = (byte)(FTDI_Byte0 | FTDI_Port0);

            //FTDIの4bit目にHighを書き込んでリセット状態にする
            ftdiDevice.SetBitMode(FTDI_BitMode, 0x20);  // FTDI bit mode を設定

            //リセット解除
            FTDI_Port0 = (0x0);
            FTDI_Port0 &= (0xF);
            // 0xF0 | 0x0 = 0xF0 brings the pin back low, which completes the pulse.
            FTDI_BitMode = (byte)(FTDI_Byte0 | FTDI_Port0);

            //FTDIの4bit目にLowを書き込んでリセット解除状態にする
            ftdiDevice.SetBitMode(FTDI_BitMode, 0x20);  // FTDI bit mode を設定

            ftdiDevice.Close();

            if (portReopenFlag)
            {
                this.Open();
            }

            // 0 signals that the pulse was written and the port, if it had been open, was
            // reopened.
            return 0;
        }
    }
}
