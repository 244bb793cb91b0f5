/*
 * Holds one ES920LR2 module's settings and moves them to and from a Shift_JIS CSV file made of a
 * header line and one data line of 33 comma-separated cells in the header's column order.
 * ExportCsv writes the fields in that order and passes only the send data cell through
 * EncodeCsvCellText for quoting. ImportCsv skips the header and reads the data line one cell at a
 * time with DecodeCsvCellText, sharing a single reader, so call order equals column order. Each
 * value is checked against fixed option lists or numeric ranges, some of which depend on columns
 * read earlier such as protocol, bandwidth, data rate and sleep mode. A failed check is logged and
 * rethrown, so a caller gets a filled object, null for an empty data line, or an exception.
 */
using ES920LRx_SettingTool.Util;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ES920LRx_SettingTool.Data.Database
{
    /// <summary>
    /// ES920LR2パラメータデータクラス
    /// </summary>
    [Serializable]
    public class Es920lr2Param
    {
        /// <summary>
        /// CSVヘッダ
        /// </summary>
        private static readonly string CsvHeader = "module,protocol,node,bw,sf,datarate,channel,panid,ownid,dstid,hopcount,1st route id,2nd route id,3rd route id,end id,ack,retry,transmode,rcvid,rssi,operation,baudrate,sleep,sleeptime,rfmode,rxboost,mculpmode,rflpmode,power,format,sendtime,senddata,aeskey";

        /// <summary>
        /// モジュール名
        /// </summary>
        private static readonly string ModuleType = "ES920LR2";


        /// <summary>
        /// ノード
        /// </summary>
        private string node;

        /// <summary>
        /// BW
        /// </summary>
        private string bw;

        /// <summary>
        /// SF
        /// </summary>
        private string sf;

        /// <summary>
        /// データレート(FSK_50kbps, FSK_100kbps, FSK_150kbps, FSK_200kbps, FSK_250kbps)
        /// </summary>
        private string datarate;

        /// <summary>
        /// 無線ch
        /// </summary>
        private decimal channel;

        /// <summary>
        /// PAN ID
        /// </summary>
        private string panid;

        /// <summary>
        /// 自ノードID
        /// </summary>
        private string ownid;

        /// <summary>
        /// 送信先ID
        /// </summary>
        private string dstid;

        /// <summary>
        /// ホップ回数(中継動作時のみ)
        /// </summary>
        private decimal hopcount;

        /// <summary>
        /// 第1ルータ(中継動作時のみ)
        /// </summary>
        private string router_1st_id;

        /// <summary>
        /// 第2ルータ(中継動作時のみ)
        /// </summary>
        private string router_2nd_id;

        /// <summary>
        /// 第3ルータ(中継動作時のみ)
        /// </summary>
        private string router_3rd_id;

        /// <summary>
        /// 終端ID(中継動作時のみ)
        /// </summary>
        private string router_end_id;

        /// <summary>
        /// ACK
        /// </summary>
        private string ack;

        /// <summary>
        /// Retry
        /// </summary>
        private decimal retry;

        /// <summary>
        /// transmode ペイロード/フレーム設定
        /// </summary>
        private string transmode;

        /// <summary>
        /// rcvid 受信ノード情報付与設定
        /// </summary>
        private string rcvid;

        /// <summary>
        /// rssiInf 受信RSSI情報付与設定
        /// </summary>
        private string rssiInf;

        /// <summary>
        /// 動作モード
        /// </summary>
        private string operation;

        /// <summary>
        /// ポートレート
        /// </summary>
        private decimal baudrate;

        /// <summary>
        /// パワーモード
        /// </summary>
        private string sleepmode;

        /// <summary>
        /// スリープ時間
        /// </summary>
        private decimal sleeptime;

        /// <summary>
        /// 送信出力
        /// </summary>
        private decimal power;

        /// <summary>
        /// フォーマットモード
        /// </summary>
        private string format;

        /// <summary>
        /// 送信時間
        /// </summary>
        private decimal sendtime;

        /// <summary>
        /// 送信データ
        /// </summary>
        private string senddata;

        /// <summary>
        /// 暗号化AESキー
        /// </summary>
        private string aeskey;

        /// <summary>
        /// RFモード
        /// </summary>
        private string rfmode;

        /// <summary>
        /// MCU低消費モード
        /// </summary>
        private string mculpmode;

        /// <summary>
        /// RF低消費モード
        /// </summary>
        private string rflpmode;

        /// <summary>
        /// 通信プロトコル
        /// </summary>
        private string protocol;

        /// <summary>
        /// RxBoost
        /// </summary>
        private string rxboost;

        #region プロパティ

        /// <summary>
        /// ノード
        /// </summary>
        public string Node
        {
            // Import accepts only "Coordinator(親機)" or "EndDevice(子機)" here, plus "Router(中継機)"
            // unless the protocol is plain "PrivateLoRa"; the text is stored exactly as read.
            get
            {
                return this.node;
            }
            set
            {
                this.node = value;
            }
        }

        /// <summary>
        /// BW
        /// </summary>
        public string BandWidth
        {
            // Import checks this for every protocol, FSK included, against 62.5kHz, 125kHz, 250kHz
            // and 500kHz; for the LoRa protocols it also narrows the allowed channel range.
            get
            {
                return this.bw;
            }
            set
            {
                this.bw = value;
            }
        }

        /// <summary>
        /// SF
        /// </summary>
        public string SpreadingFactor
        {
            // Stored as text, but import parses it as an int and requires 5 to 12 whatever the
            // protocol.
            get
            {
                return this.sf;
            }
            set
            {
                this.sf = value;
            }
        }

        /// <summary>
        /// データレート(FSK_50kbps, FSK_100kbps, FSK_150kbps, FSK_200kbps, FSK_250kbps)
        /// </summary>
        public string DataRateFsk
        {
            // After import this is empty for every protocol except "FSK", because the cell is read
            // but discarded; an exported non-FSK object therefore writes an empty data rate cell.
            get
            {
                return this.datarate;
            }
            set
            {
                this.datarate = value;
            }
        }

        /// <summary>
        /// 無線ch
        /// </summary>
        public decimal Channel
        {
            // Declared decimal, but import fills it from int.Parse, so imported values are always
            // whole numbers between 1 and 38.
            get
            {
                return this.channel;
            }
            set
            {
                this.channel = value;
            }
        }

        /// <summary>
        /// PAN ID
        /// </summary>
        public string PanId
        {
            // Kept as the hex text from the file, not normalized; import only parses it to check
            // the range 0001 to FFFE.
            get
            {
                return this.panid;
            }
            set
            {
                this.panid = value;
            }
        }

        /// <summary>
        /// 自ノードID
        /// </summary>
        public string OwnId
        {
            get
            {
                return this.ownid;
            }
            set
            {
                this.ownid = value;
            }
        }

        /// <summary>
        /// 送信先ID
        /// </summary>
        public string DstId
        {
            get
            {
                return this.dstid;
            }
            set
            {
                this.dstid = value;
            }
        }

        /// <summary>
        /// ホップ回数(中継動作時のみ)
        /// </summary>
        public decimal HopCount
        {
            // Import forces this to 1 for plain "PrivateLoRa" no matter what the cell holds;
            // otherwise it is 0 to 3 for the relay protocol and 0 to 4 for FSK.
            get
            {
                return this.hopcount;
            }
            set
            {
                this.hopcount = value;
            }
        }

        /// <summary>
        /// 第1ルータ(中継動作時のみ)
        /// </summary>
        public string Router_1st_Id
        {
            // Import checks the three route IDs for every protocol, not only in relay operation,
            // each within 0001 to FFFE as hex.
            get
            {
                return this.router_1st_id;
            }
            set
            {
                this.router_1st_id = value;
            }
        }

        /// <summary>
        /// 第2ルータ(中継動作時のみ)
        /// </summary>
        public string Router_2nd_Id
        {
            get
            {
                return this.router_2nd_id;
            }
            set
            {
                this.router_2nd_id = value;
            }
        }

        /// <summary>
        /// 第3ルータ(中継動作時のみ)
        /// </summary>
        public string Router_3rd_Id
        {
            get
            {
                return this.router_3rd_id;
            }
            set
            {
                this.router_3rd_id = value;
            }
        }

        /// <summary>
        /// 終端ID(中継動作時のみ)
        /// </summary>
        public string Router_End_Id
        {
            get
            {
                return this.router_end_id;
            }
            set
            {
                this.router_end_id = value;
            }
        }

        /// <summary>
        /// ACK
        /// </summary>
        public string Ack
        {
            get
            {
                return this.ack;
            }
            set
            {
                this.ack = value;
            }
        }

        /// <summary>
        /// Retry
        /// </summary>
        public decimal Retry
        {
            // Import reads this through UInt16.Parse, so it is 0 to 10 and never negative.
            get
            {
                return this.retry;
            }
            set
            {
                this.retry = value;
            }
        }

        /// <summary>
        /// transmode ペイロード/フレーム設定
        /// </summary>
        public string Transmode
        {
            // Import accepts only "Payload" or "Frame" as the text of this setting.
            get
            {
                return this.transmode;
            }
            set
            {
                this.transmode = value;
            }
        }

        /// <summary>
        /// rcvid 受信ノード情報付与設定
        /// </summary>
        public string RcvId
        {
            get
            {
                return this.rcvid;
            }
            set
            {
                this.rcvid = value;
            }
        }

        /// <summary>
        /// rssiInf 受信RSSI情報付与設定
        /// </summary>
        public string RssiInf
        {
            get
            {
                return this.rssiInf;
            }
            set
            {
                this.rssiInf = value;
            }
        }

        /// <summary>
        /// 動作モード
        /// </summary>
        public string Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                this.operation = value;
            }
        }

        /// <summary>
        /// ポートレート
        /// </summary>
        public decimal Baudrate
        {
            // Import allows only 9600, 19200, 38400, 57600, 115200 or 230400, and for a
            // non-Coordinator node in UART Wakeup mode it caps the value further by MCU low power
            // mode.
            get
            {
                return this.baudrate;
            }
            set
            {
                this.baudrate = value;
            }
        }

        /// <summary>
        /// パワーモード
        /// </summary>
        public string SleepMode
        {
            // Other columns depend on this value: "No Sleep" makes import discard both low power
            // mode cells, and "UART Wakeup" triggers the final baud rate cross-check.
            get
            {
                return this.sleepmode;
            }
            set
            {
                this.sleepmode = value;
            }
        }

        /// <summary>
        /// スリープ時間
        /// </summary>
        public decimal SleepTime
        {
            // Import fills this through int.Parse and allows 1 to 864000, so zero is rejected here
            // although send time allows it.
            get
            {
                return this.sleeptime;
            }
            set
            {
                this.sleeptime = value;
            }
        }

        /// <summary>
        /// 送信出力
        /// </summary>
        public decimal Power
        {
            // Import reads this through sbyte.Parse and allows -4 to 13, so it can be negative.
            get
            {
                return this.power;
            }
            set
            {
                this.power = value;
            }
        }

        /// <summary>
        /// フォーマットモード
        /// </summary>
        public string Format
        {
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }

        /// <summary>
        /// 送信時間
        /// </summary>
        public decimal SendTime
        {
            // Import uses decimal.Parse, so a fractional value such as 0.5 can be held; the range
            // is 0 to 86400.
            get
            {
                return this.sendtime;
            }
            set
            {
                this.sendtime = value;
            }
        }
        /// <summary>
        /// 送信データ
        /// </summary>
        public string SendData
        {
            // The only text field quoted on export; import limits it to 50 characters counted
            // after CSV unescaping.
            get
            {
                return this.senddata;
            }
            set
            {
                this.senddata = value;
            }
        }


        /// <summary>
        /// 暗号化AESキー
        /// </summary>
        public string AesKey
        {
            // Import requires exactly 32 characters, each a hex digit, which the import message
            // describes as a 16-byte key.
            get
            {
                return this.aeskey;
            }
            set
            {
                this.aeskey = value;
            }
        }

        /// <summary>
        /// RFモード
        /// </summary>
        public string RfMode
        {
            get
            {
                return this.rfmode;
            }
            set
            {
                this.rfmode = value;
            }
        }

        /// <summary>
        /// MCU低消費モード
        /// </summary>
        public string McuLowPowMode
        {
            // Empty after import when sleep mode is "No Sleep"; otherwise one of "STOP", "STOP
            // UART clock ON" or "SLEEP".
            get
            {
                return this.mculpmode;
            }
            set
            {
                this.mculpmode = value;
            }
        }

        /// <summary>
        /// RF低消費モード
        /// </summary>
        public string RfLowPowMode
        {
            // Empty after import when sleep mode is "No Sleep"; otherwise one of the two sleep
            // start modes or "Active".
            get
            {
                return this.rflpmode;
            }
            set
            {
                this.rflpmode = value;
            }
        }

        /// <summary>
        /// 通信プロトコル
        /// </summary>
        public string Protocol
        {
            // Import accepts only "PrivateLoRa", "PrivateLoRa(中継対応)" or "FSK", and later checks
            // compare against these same literals.
            get
            {
                return this.protocol;
            }
            set
            {
                this.protocol = value;
            }
        }
        /// <summary>
        /// RxBoost
        /// </summary>
        public string RxBoost
        {
            get
            {
                return this.rxboost;
            }
            set
            {
                this.rxboost = value;
            }
        }


        #endregion


        #region 外部メソッド


        /// <summary>
        /// CSVエクスポート
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void ExportCsv(string filePath)
        {
            // The false argument overwrites any existing file at filePath; Shift_JIS is the same
            // encoding ImportCsv reads with, so Japanese option texts such as the node names
            // survive a round trip.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("shift_jis"));

            // ImportCsv discards the header without checking its text, so the data cells below
            // carry the meaning purely by position and must keep the header's order.
            sw.WriteLine(CsvHeader);                   //CSVヘッダデータ書き込み

            //モジュールタイプ
            sw.Write(Es920lr2Param.ModuleType);
            // The module type literal is always the first cell, and ImportCsv rejects any file
            // whose first cell differs from it.
            sw.Write(",");

            // 通信プロトコル
            sw.Write(this.protocol);
            sw.Write(",");

            // ノード
            sw.Write(this.node);
            sw.Write(",");

            // BW
            sw.Write(this.bw);
            sw.Write(",");

            // SF
            sw.Write(this.sf);
            sw.Write(",");

            // データレート
            sw.Write(this.datarate);
            sw.Write(",");

            // 無線ch
            sw.Write(this.channel);
            // The decimal is written with the writer's default formatting, so an imported channel
            // such as 24 comes out as "24" and parses back through int.Parse.
            sw.Write(",");

            // PAN ID
            sw.Write(this.panid);
            sw.Write(",");

            // 自ノードID
            sw.Write(this.ownid);
            sw.Write(",");

            // 送信先ID
            sw.Write(this.dstid);
            sw.Write(",");

            // ホップ回数(中継動作時のみ)
            sw.Write(this.hopcount);
            // Written for every protocol, even plain PrivateLoRa where import ignores the cell, so
            // that the data line always has the same column count.
            sw.Write(",");

            // 第1ルータ(中継動作時のみ)
            sw.Write(this.router_1st_id);
            sw.Write(",");

            // 第2ルータ(中継動作時のみ)
            sw.Write(this.router_2nd_id);
            sw.Write(",");

            // 第3ルータ(中継動作時のみ)
            sw.Write(this.router_3rd_id);
            sw.Write(",");

            // 終端ID(中継動作時のみ)
            sw.Write(this.router_end_id);
            sw.Write(",");

            // ACK
            sw.Write(this.ack);
            sw.Write(",");

            // Retry
            sw.Write(this.retry);
            sw.Write(",");

            // Transmode
            sw.Write(this.transmode);                   // 1:ペイロード 2:フレーム
            // Import expects "Payload" or "Frame" text in this cell.
            sw.Write(",");

            // RcvID
            sw.Write(this.rcvid);                       // 1:ON 2:OFF
            sw.Write(",");

            // RSSI Inf
            sw.Write(this.rssiInf);                     // 1:ON 2:OFF
            sw.Write(",");

            // 動作モード
            sw.Write(this.operation);
            sw.Write(",");

            // ポートレート
            sw.Write(this.baudrate);
            // Written as a plain number such as 115200, matching the exact-value list import
            // checks.
            sw.Write(",");

            // パワーモード
            sw.Write(this.sleepmode);
            sw.Write(",");

            // スリープ時間
            sw.Write(this.sleeptime);
            // Sleep time is the last cell before the RF group; from here the write order follows
            // CsvHeader rather than the field declarations.
            sw.Write(",");


            // RFモード
            sw.Write(this.rfmode);
            // RF mode precedes RxBoost and the two low power modes; this order must stay identical
            // in CsvHeader and ImportCsv because both use it positionally.
            sw.Write(",");

            // RxBoost
            sw.Write(this.rxboost);
            sw.Write(",");

            // MCU低消費モード
            sw.Write(this.mculpmode);
            sw.Write(",");

            // RF低消費モード
            sw.Write(this.rflpmode);
            sw.Write(",");

            // 送信出力
            sw.Write(this.power);
            // A negative output such as -4 is written as "-4", which sbyte.Parse accepts on
            // import.
            sw.Write(",");

            // フォーマットモード
            sw.Write(this.format);
            sw.Write(",");

            // 送信時間
            sw.Write(this.sendtime);
            sw.Write(",");

            // 送信データ
            sw.Write(Es920lr2Param.EncodeCsvCellText(this.senddata ?? ""));
            // The send data cell just written is the only one passed through EncodeCsvCellText, so
            // it may contain commas or quotes; a null value becomes an empty cell.
            sw.Write(",");

            // 暗号化AESキー
            sw.Write(this.aeskey);

            // The AES key is the last cell and gets no trailing comma, and no line break follows
            // it, so the file ends right after the key.
            sw.Flush();
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// CSVインポート
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>Es920lr2Paramクラス</returns>
        public static Es920lr2Param ImportCsv(string filePath)
        {
            // Uses the same Shift_JIS encoding that ExportCsv writes with.
            System.IO.StreamReader sr = new System.IO.StreamReader(filePath, System.Text.Encoding.GetEncoding("shift_jis"));

            int lineNo = 0;

            // CSV判定
            lineNo++;
            // The first line is taken as the header and discarded; its content is never compared
            // with CsvHeader.
            string line = sr.ReadLine();                                            //ヘッダ部
            // The second line is read only if a header line existed; an empty file leaves line
            // null.
            if (line != null)
            {
                lineNo++;
                line = sr.ReadLine();                                               //データ部
            }
            // Only an empty data line returns null; a null line passes this test and fails inside
            // the try when the StringReader is built, so it surfaces as a logged exception.
            if (line == "")
                return null;

            // Filled column by column; it is returned only if every check below passes.
            Es920lr2Param param = new Es920lr2Param();
            try
            {
                // wSrData is one cursor over the data line; each DecodeCsvCellText call consumes
                // one cell and its trailing comma, so the sequence of calls below must match the
                // column order.
                System.IO.StringReader wSrData = new System.IO.StringReader(line);
                // Each decode sets this to true only when its cell ended at a comma, so a false
                // value on any column but the last means the line ended too early. Example:
                // "ES920LR2,FSK" makes column 2 read "FSK" with false, and the message names カラム2.
                bool wIsContinue = true;

                // One-based column number used only in error messages; it is incremented after
                // each column is handled.
                int colNo = 1;

                // モジュールタイプ
                string colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                // The module type must match exactly, case included, or the file is rejected as
                // belonging to another module.
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                else
                    if (!colData.Equals(Es920lr2Param.ModuleType))
                        throw new FormatException(Es920lr2Param.ModuleType + "のファイルではありません。");
                colNo++;

                // 通信プロトコル
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.Protocol = colData;
                // Protocol strings are matched exactly; node, data rate, channel and hop count
                // checks below branch on these literals, so a new protocol needs all of those
                // branches updated.
                if (!param.Protocol.Equals("PrivateLoRa") && !param.Protocol.Equals("PrivateLoRa(中継対応)") && !param.Protocol.Equals("FSK")) 
                    throw new FormatException("通信プロトコルが不正です。");

                colNo++;

                // ノード
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.Node = colData;
                // Plain PrivateLoRa permits only Coordinator and EndDevice; the relay protocol and
                // FSK also permit Router.
                if ( param.Protocol.Equals("PrivateLoRa") ) 
                { 
                    // PrivateLoRa(中継対応以外）
                    if (!param.Node.Equals("Coordinator(親機)") && !param.Node.Equals("EndDevice(子機)"))
                        throw new FormatException("ノードが不正です。");
                }
                else
                {   // PrivateLoRa(中継対応)及びFSK
                    if (!param.Node.Equals("Coordinator(親機)") && !param.Node.Equals("EndDevice(子機)") && !param.Node.Equals("Router(中継機)"))
                        throw new FormatException("ノードが不正です。");
                }
                colNo++;

                // BW
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.BandWidth = colData;
                // Bandwidth is validated even for FSK, and for the LoRa protocols its value later
                // narrows the channel range.
                if (!param.BandWidth.Equals("62.5kHz") && !param.BandWidth.Equals("125kHz") && !param.BandWidth.Equals("250kHz") && !param.BandWidth.Equals("500kHz"))
                    throw new FormatException("帯域が不正です。");

                colNo++;

                // SF
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.SpreadingFactor = colData;
                // Non-numeric text makes int.Parse throw, which the catch logs and wraps like any
                // range failure.
                int sfVal = int.Parse(param.SpreadingFactor);
                if (sfVal < 5 || 12 < sfVal)
                    throw new FormatException("拡散率が不正です。");

                colNo++;

                // データレート
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                // The cell is always consumed to stay aligned, but only FSK validates and keeps
                // it; other protocols store an empty string.
                if ( param.Protocol.Equals("FSK")) 
                {   // FSK
                    if (colData == null || !wIsContinue)
                        throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.DataRateFsk = colData;
                    if (!param.DataRateFsk.Equals("50kbps") && !param.DataRateFsk.Equals("100kbps") && !param.DataRateFsk.Equals("150kbps") && !param.DataRateFsk.Equals("200kbps") && !param.DataRateFsk.Equals("250kbps"))
                        throw new FormatException("データレートが不正です。");
                }
                else
                {   // FSK以外
                    if (colData == null || !wIsContinue)
                        throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.DataRateFsk = "";
                }


                colNo++;

                // 無線ch
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                // int.Parse rejects a fractional channel such as "3.5" before any range check; the
                // first range check applies the widest limit, 1 to 38.
                param.Channel = int.Parse(colData);
                if (param.Channel < 1 || 38 < param.Channel)
                    throw new FormatException("無線チャンネルが不正です。");
                // The range is then narrowed: FSK at 100 or 150kbps and LoRa at 250kHz allow 1 to
                // 19, FSK at 200 or 250kbps and LoRa at 500kHz allow 1 to 12, others keep 1 to 38.
                // Example: LoRa, 500kHz, channel 15 passes the first check but fails here.
                if (param.Protocol.Equals("FSK"))
                {
                    if (param.DataRateFsk.Equals("100kbps") || param.DataRateFsk.Equals("150kbps"))
                    {
                        if (param.Channel < 1 || 19 < param.Channel)
                            throw new FormatException("無線チャンネルが不正です。");
                    }
                    else if (param.DataRateFsk.Equals("200kbps") || param.DataRateFsk.Equals("250kbps"))
                    {
                        if (param.Channel < 1 || 12 < param.Channel)
                            throw new FormatException("無線チャンネルが不正です。");
                    }
                }
                else
                {
                    if (param.BandWidth.Equals("250kHz"))
                    {
                        if (param.Channel < 1 || 19 < param.Channel)
                            throw new FormatException("無線チャンネルが不正です。");
                    }
                    else if (param.BandWidth.Equals("500kHz"))
                    {
                        if (param.Channel < 1 || 12 < param.Channel)
                            throw new FormatException("無線チャンネルが不正です。");
                    }
                }
                colNo++;

                // PAN ID
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.PanId = colData;
                // The text is parsed as hex into UInt16, so "1234" means 0x1234; 0000 and FFFF are
                // rejected, and more than 16 bits throws OverflowException from Parse.
                if (System.UInt16.Parse(param.PanId, System.Globalization.NumberStyles.HexNumber) < 0x0001)
                    throw new FormatException("PANIDの値が最小値(0001)未満です。");
                if (System.UInt16.Parse(param.PanId, System.Globalization.NumberStyles.HexNumber) > 0xfffe)
                    throw new FormatException("PANIDの値が最大値(FFFE)を超えています。");

                colNo++;

                // 自ノードID
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.OwnId = colData;
                // Own ID accepts 0000 but not FFFF.
                if (System.UInt16.Parse(param.OwnId, System.Globalization.NumberStyles.HexNumber) > 0xfffe)
                    throw new FormatException("自ノードIDの値が最大値(FFFE)を超えています。");

                colNo++;

                // 送信先ID
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.DstId = colData;
                // Any text that parses as a 16-bit hex number is kept here, FFFF included.
                if (System.UInt16.Parse(param.DstId, System.Globalization.NumberStyles.HexNumber) > 0xffff)
                    throw new FormatException("送信先IDの値が最大値(FFFF)を超えています。");

                colNo++;

                // ホップ回数(中継動作時のみ)
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                // Plain PrivateLoRa consumes this cell without any check and sets HopCount to 1;
                // the other protocols parse it with UInt32.Parse, which rejects negatives.
                if (!param.Protocol.Equals("PrivateLoRa"))
                {
                    if (colData == null || !wIsContinue)
                        throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.HopCount = System.UInt32.Parse(colData);
                    if (param.Protocol.Equals("PrivateLoRa(中継対応)"))
                    {
                        if (0x00000003 < param.HopCount)
                            throw new FormatException("Hop Countが最大値(3)を超えています。");
                    }
                    else
                    {
                        if (0x00000004 < param.HopCount)
                            throw new FormatException("Hop Countが最大値(4)を超えています。");
                    }
                }
                else
                    param.HopCount = 1;

                colNo++;

                // 第1ルータ(中継動作時のみ)
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                // Route IDs are checked for every protocol, so even a plain PrivateLoRa file needs
                // values from 0001 to FFFE in these three cells.
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.Router_1st_Id = colData;
                    if (System.UInt16.Parse(param.Router_1st_Id, System.Globalization.NumberStyles.HexNumber) < 0x0001)
                        throw new FormatException("1st Route IDの値が最小値(0001)未満です。");
                    if (System.UInt16.Parse(param.Router_1st_Id, System.Globalization.NumberStyles.HexNumber) > 0xfffe)
                        throw new FormatException("1st Route IDの値が最大値(FFFE)を超えています。");


                colNo++;

                // 第2ルータ(中継動作時のみ)
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.Router_2nd_Id = colData;
                    if (System.UInt16.Parse(param.Router_2nd_Id, System.Globalization.NumberStyles.HexNumber) < 0x0001)
                        throw new FormatException("2nd Route IDの値が最小値(0001)未満です。");
                    if (System.UInt16.Parse(param.Router_2nd_Id, System.Globalization.NumberStyles.HexNumber) > 0xfffe)
                        throw new FormatException("2nd Route IDの値が最大値(FFFE)を超えています。");


                colNo++;

                // 第3ルータ(中継動作時のみ)
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.Router_3rd_Id = colData;
                    if (System.UInt16.Parse(param.Router_3rd_Id, System.Globalization.NumberStyles.HexNumber) < 0x0001)
                        throw new FormatException("3rd Route IDの値が最小値(0001)未満です。");
                    if (System.UInt16.Parse(param.Router_3rd_Id, System.Globalization.NumberStyles.HexNumber) > 0xfffe)
                        throw new FormatException("3rd Route IDの値が最大値(FFFE)を超えています。");


                colNo++;

                // 終端ID(中継動作時のみ)
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.Router_End_Id = colData;
                    // The end ID allows 0000, like own ID, but not FFFF.
                    if (System.UInt16.Parse(param.Router_End_Id, System.Globalization.NumberStyles.HexNumber) > 0xfffe)
                        throw new FormatException("End IDのIDの値が最大値(FFFE)を超えています。");


                colNo++;

                // ACK
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.Ack = colData;
                    // Only uppercase "ON" or "OFF" is accepted.
                    if (!param.Ack.Equals("ON" ) && !param.Ack.Equals("OFF" ))
                        throw new FormatException("ACKが不正です。");

                colNo++;

                // Retry
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                // UInt16.Parse rejects negative text, so with the upper limit the retry count lies
                // in 0 to 10.
                param.Retry = System.UInt16.Parse(colData);
                if (0x000a < param.Retry)
                    throw new FormatException("Retrcy Countが最大値(10)を超えています。");
                colNo++;

                //transmode ペイロード/フレーム設定
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.Transmode = colData;
                // Transfer mode must be the exact text "Payload" or "Frame".
                if (!param.Transmode.Equals("Payload") && !param.Transmode.Equals("Frame"))
                    throw new FormatException("Transfer Modeが不正です。");
                colNo++;

                //rcvid 受信ノード情報付与設定
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.RcvId = colData;
                // Receive node indication takes the same uppercase ON or OFF as ACK.
                if ( !param.RcvId.Equals("ON") && !param.RcvId.Equals("OFF") )
                    throw new FormatException("Receive Node Indicationが不正です。");
                colNo++;

                //rssiInf 受信RSSI情報付与設定
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.RssiInf = colData;
                if (!param.RssiInf.Equals("ON") && !param.RssiInf.Equals("OFF"))
                    throw new FormatException("RSSI Informationが不正です。");
                colNo++;

                // 動作モード
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.Operation = colData;
                // Operation mode must be one of three exact texts, parentheses included.
                if ( !param.Operation.Equals("Configuration") && !param.Operation.Equals("Operation(Terminal)") && !param.Operation.Equals("Operation(Processor)"))
                    throw new FormatException("Config/Operationが不正です。");

                colNo++;

                // ポートレート
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.Baudrate = int.Parse(colData);
                // Only these six exact rates pass here; a further limit based on sleep mode is
                // applied after all columns are read.
                if (param.Baudrate != 9600 && param.Baudrate != 19200 && param.Baudrate != 38400 && param.Baudrate != 57600 && param.Baudrate != 115200 && param.Baudrate != 230400)
                    throw new FormatException("UART baudrateが不正です。");

                colNo++;

                // パワーモード
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));

                param.SleepMode = colData;
                // The message appends the rejected text, which helps when a spelling such as "INT
                // Wakeup (Tx continue)" differs only in spacing.
                if (!param.SleepMode.Equals("No Sleep") && !param.SleepMode.Equals("Timer Wakeup") && !param.SleepMode.Equals("INT Wakeup (Tx continue)") && !param.SleepMode.Equals("INT Wakeup (One time Tx)") && !param.SleepMode.Equals("UART Wakeup"))
                    throw new FormatException("sleepが不正です。" + param.SleepMode);

                colNo++;

                // スリープ時間
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                // NumberStyles.Number also lets int.Parse accept surrounding whitespace and a
                // sign, so the range check is what rejects 0 and negative values.
                param.SleepTime = int.Parse(colData, System.Globalization.NumberStyles.Number);
                if (param.SleepTime < 1 || 864000 < param.SleepTime)
                    throw new FormatException("sleeptimeが不正です。");

                colNo++;

                // RFモード
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.RfMode = colData;
                // RF mode must be "TxRx" or "Tx Only".
                if (!param.RfMode.Equals("TxRx") && !param.RfMode.Equals("Tx Only"))
                    throw new FormatException("RF Modeが不正です。");

                colNo++;

                // RxBoost
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.RxBoost = colData;
                if (!param.RxBoost.Equals("ON") && !param.RxBoost.Equals("OFF"))
                    throw new FormatException("Rx Boostが不正です。");

                colNo++;

                // MCU低消費モード
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                // With "No Sleep" the MCU low power cell is consumed to keep alignment but stored
                // as empty; any other sleep mode requires one of three exact texts.
                if (!param.SleepMode.Equals("No Sleep"))
                {
                    if (colData == null || !wIsContinue)
                        throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.McuLowPowMode = colData;
                    if (!param.McuLowPowMode.Equals("STOP") && !param.McuLowPowMode.Equals("STOP UART clock ON") && !param.McuLowPowMode.Equals("SLEEP"))
                        throw new FormatException("MCU Low Power Modeが不正です。");
                }
                else
                {
                    if (colData == null || !wIsContinue)
                        throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.McuLowPowMode = "";
                }
                colNo++;

                // RF低消費モード
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                // The same rule as the MCU cell applies: ignored and stored empty under "No
                // Sleep", otherwise one of three exact texts.
                if (!param.SleepMode.Equals("No Sleep"))
                {
                    if (colData == null || !wIsContinue)
                        throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.RfLowPowMode = colData;
                    if (!param.RfLowPowMode.Equals("Sleep with Cold Start") && !param.RfLowPowMode.Equals("Sleep with Warm Start") && !param.RfLowPowMode.Equals("Active"))
                        throw new FormatException("RF Low Power Modeが不正です。");
                }
                else
                {
                    if (colData == null || !wIsContinue)
                        throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                    param.RfLowPowMode = "";
                }
                colNo++;

                // 送信出力
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                // sbyte.Parse throws for text outside -128 to 127 before the -4 to 13 range check
                // runs.
                param.Power = sbyte.Parse(colData, System.Globalization.NumberStyles.Number);
                if (param.Power < -4 || 13 < param.Power)
                    throw new FormatException("powerが不正です。");

                colNo++;

                // フォーマットモード
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.Format = colData;
                // Only uppercase "ASCII" or "BINARY" is accepted.
                if (!param.Format.Equals("ASCII") && !param.Format.Equals("BINARY"))
                    throw new FormatException("formatが不正です。");

                colNo++;

                // 送信時間
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                // Zero is a valid send time, unlike sleep time, and fractions are allowed.
                param.SendTime = decimal.Parse(colData, System.Globalization.NumberStyles.Number);
                if (param.SendTime < 0 || 86400 < param.SendTime)
                    throw new FormatException("sendtimeが不正です。");

                colNo++;

                // 送信データ
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                if (colData == null || !wIsContinue)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.SendData = colData;
                // The length counts decoded characters, so a doubled quote in the file counts
                // once: the cell "a""b" in quotes decodes to a"b, length 3.
                if (50 < param.SendData.Length)
                    throw new FormatException("senddataが最大文字数(50)を超えています。");

                colNo++;

                // 暗号化AESキー
                colData = Es920lr2Param.DecodeCsvCellText(wSrData, ref wIsContinue);
                // The key is the last cell, so it normally ends at end of line with wIsContinue
                // false and only null is tested; cells after it are never read.
                if (colData == null)
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colNo));
                param.AesKey = colData;
                // Exactly 32 characters are required, and each is then tested by Uri.IsHexDigit,
                // which accepts 0 to 9 and both cases of A to F.
                if (param.AesKey.Length != 32)
                    throw new FormatException("AES KEYのデータ長(16BYTE)と異なります。");

                foreach (char ch in param.AesKey)
                {
                    if (!System.Uri.IsHexDigit(ch))
                    {
                        throw new FormatException("AES KEYのデータフォーマットが不正です。");
                    }
                }

                // UART Baudrate　UART Wakeup時の条件チェック
                if ( param.SleepMode.Equals("UART Wakeup") && !param.Node.Equals("Coordinator(親機)"))
                {
                    // This cross-column check runs last because it needs node, sleep mode, MCU
                    // mode and baud rate together: a non-Coordinator in UART Wakeup is capped at
                    // 38400 under STOP and 115200 under STOP UART clock ON, with no extra cap
                    // under SLEEP. Example: EndDevice, STOP, 57600 is rejected.
                    if (param.McuLowPowMode.Equals("STOP"))
                    {
                        if (param.Baudrate > 38400)
                            throw new FormatException("Baudrateのデータが不正です。");
                    }
                    else if (param.McuLowPowMode.Equals("STOP UART clock ON"))
                    {
                        if (param.Baudrate > 115200)
                            throw new FormatException("Baudrateのデータが不正です。");
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception from the block, whether a range check or a Parse failure, is
                // logged at ERROR with its message.
                Log.Write(Log.LogLevel.ERROR, string.Format(e.Message));
                // Rethrown as a plain Exception with the same message and the original as
                // InnerException, so callers see Exception rather than FormatException or
                // OverflowException.
                throw new Exception(e.Message, e);
            }

            // Reached only when every column passed its checks.
            sr.Close();
            sr.Dispose();

            return param;
        }

        #endregion

        #region 内部メソッド

        /// <summary>
        /// CSVセル文字列エンコード
        /// </summary>
        /// <param name="text">対象文字列</param>
        /// <returns>CSVエンコード済文字列</returns>
        private static string EncodeCsvCellText(string text)
        {
            // text must not be null because Contains is called on it; ExportCsv passes an empty
            // string in place of null.
            string result = text;
            // Quoting is applied only when the text contains a quote or a comma; other text is
            // written unchanged.
            if (text.Contains("\"") || text.Contains(","))
            {
                result = "\"";

                // Each quote is doubled inside the surrounding quotes, e.g. a,"b" becomes
                // "a,""b""", which DecodeCsvCellText turns back into a,"b".
                result += text.Replace("\"", "\"\"");

                result += "\"";
            }
            else
            {
                result = text;
            }
            return result;
        }

        /// <summary>
        /// CSVセル文字列フォーマット
        /// </summary>
        /// <param name="reader">文字リーダ</param>
        /// <param name="isContinue">継続判定フラグ</param>
        /// <returns>フォーマット済み文字列</returns>
        private static string DecodeCsvCellText(System.IO.StringReader reader, ref bool isContinue)
        {
            // The result starts empty and is returned on every path, so this method never returns
            // null.
            string result = "";

            // Cleared first so that every return path other than a cell-ending comma reports that
            // no more cells follow.
            isContinue = false;

            int readChar = reader.Read();
            // Reading past the last cell gives an empty string with the flag false.
            if (readChar < 0)
                return result;

            // A leading quote switches to quoted mode, where commas are text and the cell ends at
            // a closing quote.
            if (readChar == '"')
            {
                while (true)
                {
                    readChar = reader.Read();
                    // An unterminated quoted cell returns the text read so far with the flag
                    // false.
                    if (readChar < 0)
                        return result;
                    if (readChar == '"')
                    {
                        // One character of lookahead after a quote tells an escaped quote, the end
                        // of a cell before a comma, or the end of the line apart.
                        readChar = reader.Read();
                        // A closing quote at end of line ends the last cell, leaving the flag
                        // false.
                        if (readChar < 0)
                            break;
                        if (readChar == '"')
                        {
                            // A doubled quote inside a quoted cell becomes one literal quote.
                            result += "\"";
                        }
                        else if (readChar == ',')
                        {
                            // A closing quote followed by a comma ends the cell and tells the
                            // caller that another cell follows.
                            isContinue = true;
                            break;
                        }
                    }
                    else
                    {
                        // Commas inside quotes are added as text, which is how quoted send data
                        // containing commas survives import.
                        result += ((char)readChar).ToString();
                    }
                }
            }
            else
            {
                // Unquoted cells run until the next comma or the end of input; quotes in the
                // middle are kept literally. Example: "ab,cd" gives "ab" with true, then "cd" with
                // false.
                do
                {
                    if (readChar == ',')
                    {
                        isContinue = true;
                        break;
                    }
                    else
                    {
                        result += ((char)readChar).ToString();
                    }
                    readChar = reader.Read();
                } while (readChar >= 0);
            }
            // The returned text is neither trimmed nor unescaped any further, so surrounding
            // spaces stay part of the value.
            return result;
        }

        #endregion
    }
}
