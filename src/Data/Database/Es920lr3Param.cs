/*
 * Holds one ES920LR3 module's radio, addressing, serial, sleep and send settings as plain
 * properties, and saves or loads them as a two-line Shift_JIS CSV file: a fixed header line
 * followed by one data row of 33 cells. ExportCsv writes the properties in header order and quotes
 * only the send-data cell, through EncodeCsvCellText. ImportCsv skips the header and takes the row
 * apart one cell at a time with DecodeCsvCellText, checking each value against its allowed set or
 * range as it goes. Several checks depend on values read earlier in the row, notably protocol,
 * bandwidth, data rate and sleep mode, so the writer and the reader must keep the same column
 * order. A rejected value stops the import with an exception, and a row that passes is returned as
 * a new instance.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace ES920LRx_SettingTool.Data.Database
{
    /*  
     *  データベースの1テーブルに相当します。
     *
     */
    [Serializable()]
    public class Es920lr3Param
    {

        /// <summary>
        /// Header line written by ExportCsv. Its 33 names follow the same order as the cells
        /// ExportCsv writes and ImportCsv reads. ImportCsv reads past this line without comparing
        /// it to this text, so the reader depends on cell order, not on the names.
        /// </summary>
        private static string CsvHeader = "module,protocol,node,bw,sf,datarate,channel,panid,ownid,dstid,hopcount,1st route id,2nd route id,3rd route id,end id,ack,retry,transmode,rcvid,rssi,operation,baudrate,sleep,sleeptime,rfmode,rxboost,mculpmode,rflpmode,power,format,sendtime,senddata,aeskey";
        /// <summary>
        /// Written as the first data cell on export, and it must match exactly on import. A file
        /// for another module type is therefore rejected before any setting is read.
        /// </summary>
        private static String ModuleType = "ES920LR3";

        /// <summary>
        /// Every string property starts as null and every decimal property as zero. ExportCsv
        /// writes a null string as an empty cell, except SendData, which is replaced by an empty
        /// string before encoding.
        /// </summary>
        public Es920lr3Param()
        {
        }

        /// <summary>
        /// Writes the header and one data row to filePath as Shift_JIS, replacing any existing file
        /// because append is false. Values go out exactly as the properties hold them, with no
        /// validation. The row ends without a line break, and ImportCsv's second ReadLine still
        /// returns it as the full data line.
        /// </summary>
        public void ExportCsv(string filePath)
        {
            StreamWriter writer = new StreamWriter(filePath, false, Encoding.GetEncoding("shift_jis"));
            writer.WriteLine(CsvHeader);

            // The module cell comes from the constant rather than a property, so an exported file
            // always passes ImportCsv's module check.
            writer.Write(ModuleType); writer.Write(",");            // module
            writer.Write(protocol); writer.Write(",");              // protocol
            writer.Write(node); writer.Write(",");                  // node
            writer.Write(bw); writer.Write(",");                    // bw
            writer.Write(sf); writer.Write(",");                    // sf
            writer.Write(datarate); writer.Write(",");              // datarate
            writer.Write(channel); writer.Write(",");               // channel
            writer.Write(panid); writer.Write(",");                 // panid
            writer.Write(ownid); writer.Write(",");                 // ownid
            writer.Write(dstid); writer.Write(",");                 // dstid
            writer.Write(hopcount); writer.Write(",");              // hopcount
            writer.Write(router_1st_id); writer.Write(",");         // 1st route id
            writer.Write(router_2nd_id); writer.Write(",");         // 2nd route id
            writer.Write(router_3rd_id); writer.Write(",");         // 3rd route id
            writer.Write(router_end_id); writer.Write(",");         // end id
            writer.Write(ack); writer.Write(",");                   // ack
            writer.Write(retry); writer.Write(",");               // retry
            writer.Write(transmode); writer.Write(",");             // transmode
            writer.Write(rcvid); writer.Write(",");                 // rcvid
            writer.Write(rssiInf); writer.Write(",");               // rssi
            writer.Write(operation); writer.Write(",");             // operation
            writer.Write(baudrate); writer.Write(",");              // baudrate
            writer.Write(sleepmode); writer.Write(",");             // sleep
            writer.Write(sleeptime); writer.Write(",");             // sleeptime
            writer.Write(rfmode); writer.Write(",");                // rfmode
            writer.Write(rxboost); writer.Write(",");               // rxboost
            writer.Write(mculpmode); writer.Write(",");             // mculpmode
            writer.Write(rflpmode); writer.Write(",");              // rflpmode
            writer.Write(power); writer.Write(",");               // power
            writer.Write(format); writer.Write(",");                // format
            writer.Write(sendtime); writer.Write(",");            // sendtime
            // Only the send-data cell goes through EncodeCsvCellText, because it is the one
            // free-text value. The other cells are written unquoted, and none of the values
            // ImportCsv accepts for them contains a comma or a quote.
            writer.Write(EncodeCsvCellText(senddata ?? "")); writer.Write(",");              // senddata
            // The AES key is the last cell, so no comma follows it. ImportCsv reads this cell up
            // to the end of the line.
            writer.Write(aeskey);              // aeskey

            writer.Flush();
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// Reads a file in ExportCsv's layout and returns a populated instance, or null when the
        /// second line is empty. The first line is treated as the header and not inspected; only
        /// the second line is parsed, and anything after it is ignored. The 33 cells are read in
        /// order, each stored on the new object and then checked. The first failure is logged and
        /// rethrown as a plain System.Exception wrapping the original. A failure can be a value
        /// outside its allowed set or a parse error from the int, UInt16, UInt32, SByte or Decimal
        /// parsing.
        /// </summary>
        public static Es920lr3Param ImportCsv(string filePath)
        {
            StreamReader reader = new StreamReader(filePath, Encoding.GetEncoding("shift_jis"));
            int colIndex = 0;
            colIndex++;

            // The first ReadLine consumes the header, and the data row is read only when a header
            // exists. A file with no data row leaves text null, which passes the empty-string test
            // below. The StringReader constructor inside the try then throws, so the caller gets
            // the wrapped exception rather than null.
            string text = reader.ReadLine();
            if (text != null)
            {
                colIndex++;
                text = reader.ReadLine();
            }
            // An empty second line is the only case treated as no data. The method returns null
            // without creating an instance.
            if (text == "")
            {
                return null;
            }

            Es920lr3Param es920lr3Param = new Es920lr3Param();
            try
            {
                StringReader stringReader = new StringReader(text);

                String textCell;
                bool isContinue = true;

                // colIndex2 is the 1-based column number of the cell just read, and the generic
                // format message includes it. For example, it is 5 when the spreading-factor cell
                // has no trailing comma.
                int colIndex2 = 1;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                // Every cell except the last must be followed by a comma. isContinue being false
                // here means the row ended early, so a row with too few cells fails at the first
                // missing column.
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                // Exact, case-sensitive comparison, so a file exported for another module type
                // stops here.
                if (textCell.Equals(ModuleType) == false)
                {
                    throw (new FormatException(ModuleType + "のファイルではありません。"));
                }


                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Protocol = textCell;
                // Protocol is read before node, data rate, channel and hop count because each of
                // those checks branches on it.
                if (es920lr3Param.Protocol.Equals("PrivateLoRa") == false &&
                    es920lr3Param.Protocol.Equals("PrivateLoRa(中継対応)") == false &&
                    es920lr3Param.Protocol.Equals("FSK") == false)
                {
                    throw (new FormatException("通信プロトコルが不正です。"));
                }
                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Node = textCell;
                // Router is accepted only with the two protocols other than plain PrivateLoRa.
                // Plain PrivateLoRa allows just Coordinator and EndDevice.
                if (es920lr3Param.Protocol.Equals("PrivateLoRa") == false)
                {
                    if (es920lr3Param.Node.Equals("Coordinator(親機)") == false &&
                        es920lr3Param.Node.Equals("EndDevice(子機)") == false &&
                        es920lr3Param.Node.Equals("Router(中継機)") == false)
                    {
                        throw (new FormatException("ノードが不正です。"));
                    }
                }
                else
                {
                    if (es920lr3Param.Node.Equals("Coordinator(親機)") == false &&
                        es920lr3Param.Node.Equals("EndDevice(子機)") == false)
                    {
                        throw (new FormatException("ノードが不正です。"));
                    }

                }



                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.BandWidth = textCell;
                // Checked as exact text including the unit, so 125 or 125 kHz is rejected. Only
                // these three bandwidths can reach the channel narrowing below.
                if (es920lr3Param.BandWidth.Equals("62.5kHz") == false &&
                    es920lr3Param.BandWidth.Equals("125kHz") == false &&
                    es920lr3Param.BandWidth.Equals("250kHz") == false)
                {
                    throw (new FormatException("帯域が不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.SpreadingFactor = textCell;
                // The value is stored as text but also parsed as an int, so non-numeric text makes
                // int.Parse throw. The accepted range is 5 to 12 inclusive.
                int sf = int.Parse(es920lr3Param.SpreadingFactor);
                if (sf < 5 || 12 < sf)
                {
                    throw (new FormatException("拡散率が不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                // The data-rate cell is always consumed so later columns stay aligned, but it is
                // validated and kept only for FSK. For the LoRa protocols DataRateFsk becomes an
                // empty string whatever the cell holds, and ExportCsv writes that back as an empty
                // cell.
                if (es920lr3Param.Protocol.Equals("FSK"))
                {
                    if (textCell == null || isContinue == false)
                    {
                        throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                    }
                    es920lr3Param.DataRateFsk = textCell;
                    if (es920lr3Param.DataRateFsk.Equals("50kbps") == false &&
                        es920lr3Param.DataRateFsk.Equals("100kbps") == false &&
                        es920lr3Param.DataRateFsk.Equals("150kbps") == false)
                    {
                        throw (new FormatException("データレートが不正です。"));
                    }
                }
                else
                {
                    if (textCell == null || isContinue == false)
                    {
                        throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                    }
                    es920lr3Param.DataRateFsk = "";
                }


                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                // The Int32 result is widened into the decimal Channel property. Every channel
                // must lie in 1..38, and the branches below narrow that by data rate or bandwidth.
                es920lr3Param.Channel = Int32.Parse(textCell);
                if (es920lr3Param.Channel < 1 || 38 < es920lr3Param.Channel)
                {
                    throw (new FormatException("無線チャンネルが不正です。"));
                }
                else
                {
                    // For FSK, 100kbps and 150kbps limit the channel to 1..19, while 50kbps keeps
                    // the full 1..38. For example, FSK at 100kbps with channel 25 passes the first
                    // range and fails here.
                    if (es920lr3Param.Protocol.Equals("FSK") == true)
                    {
                        if (es920lr3Param.DataRateFsk.Equals("100kbps") || es920lr3Param.DataRateFsk.Equals("150kbps"))
                        {
                            if (es920lr3Param.Channel < 1 || 19 < es920lr3Param.Channel)
                            {
                                throw (new FormatException("無線チャンネルが不正です。"));
                            }
                        }
                        else if (es920lr3Param.DataRateFsk.Equals("200kbps") || es920lr3Param.DataRateFsk.Equals("250kbps"))
                        {
                            if (es920lr3Param.Channel < 1 || 12 < es920lr3Param.Channel)
                            {
                                throw (new FormatException("無線チャンネルが不正です。"));
                            }
                        }
                    }
                    else
                    {
                        // For the LoRa protocols a 250kHz bandwidth limits the channel to 1..19,
                        // while 62.5kHz and 125kHz keep 1..38.
                        if (es920lr3Param.BandWidth.Equals("250kHz"))
                        {
                            if (es920lr3Param.Channel < 1 || 19 < es920lr3Param.Channel)
                            {
                                throw (new FormatException("無線チャンネルが不正です。"));
                            }
                        }
                        else if (es920lr3Param.BandWidth.Equals("500kHz"))
                        {
                            if (es920lr3Param.Channel < 1 || 12 < es920lr3Param.Channel)
                            {
                                throw (new FormatException("無線チャンネルが不正です。"));
                            }
                        }
                    }
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.PanId = textCell;
                // The PAN ID is kept as the original hex text and parsed with
                // NumberStyles.HexNumber only to check the range 0001..FFFE. A 0x prefix is not
                // accepted, and a value wider than 16 bits makes UInt16.Parse throw before the
                // range tests run. For example, 00FF gives 255 and passes, while FFFF gives 65535
                // and fails the maximum test.
                UInt16 panId = UInt16.Parse(es920lr3Param.PanId, System.Globalization.NumberStyles.HexNumber);
                if (panId < 0x0001)
                {
                    throw (new FormatException("PANIDの値が最小値(0001)未満です。"));
                }
                if (panId > 0xFFFE)
                {
                    throw (new FormatException("PANIDの値が最大値(FFFE)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.OwnId = textCell;
                // Own ID has only the upper bound, so 0000 is accepted here, unlike the PAN ID and
                // the first three route IDs.
                UInt16 ownId = UInt16.Parse(es920lr3Param.OwnId, System.Globalization.NumberStyles.HexNumber);
                if (ownId > 0xFFFE)
                {
                    throw (new FormatException("自ノードIDの値が最大値(FFFE)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.DstId = textCell;
                // Destination ID accepts any value that fits in 16 bits, FFFF included. Text that
                // is not hex, or is wider than four digits, still makes UInt16.Parse throw.
                UInt16 dstId = UInt16.Parse(es920lr3Param.DstId, System.Globalization.NumberStyles.HexNumber);
                if (dstId > 0xFFFF)
                {
                    throw (new FormatException("送信先IDの値が最大値(FFFF)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                // Hop count is parsed only for the protocols other than plain PrivateLoRa.
                // PrivateLoRa(中継対応) allows at most 3 and FSK at most 4, and UInt32.Parse rejects
                // negatives. With plain PrivateLoRa the cell is consumed but not checked at all,
                // and HopCount is set to 1.
                if (es920lr3Param.Protocol.Equals("PrivateLoRa") == false)
                {
                    if (textCell == null || isContinue == false)
                    {
                        throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                    }
                    es920lr3Param.HopCount = UInt32.Parse(textCell);
                    if (es920lr3Param.Protocol.Equals("PrivateLoRa(中継対応)"))
                    {
                        if (es920lr3Param.HopCount > 3)
                        {
                            throw (new FormatException("Hop Countが最大値(3)を超えています。"));
                        }
                    }
                    else
                    {
                        if (es920lr3Param.HopCount > 4)
                        {
                            throw (new FormatException("Hop Countが最大値(4)を超えています。"));
                        }
                    }
                }
                else
                {
                    es920lr3Param.HopCount = 1;
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Router_1st_Id = textCell;
                // The first three route IDs follow the PAN ID rule: the hex text is kept as
                // written and the parsed value must be 0001..FFFE. These cells are required and
                // checked for every protocol, even when HopCount ends up as 1.
                UInt16 router_1st_Id = UInt16.Parse(es920lr3Param.Router_1st_Id, System.Globalization.NumberStyles.HexNumber);
                if (router_1st_Id < 0x0001)
                {
                    throw (new FormatException("1st Route IDの値が最小値(0001)未満です。"));
                }
                if (router_1st_Id > 0xFFFE)
                {
                    throw (new FormatException("1st Route IDの値が最大値(FFFE)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Router_2nd_Id = textCell;
                UInt16 router_2nd_Id = UInt16.Parse(es920lr3Param.Router_2nd_Id, System.Globalization.NumberStyles.HexNumber);
                if (router_2nd_Id < 0x0001)
                {
                    throw (new FormatException("2nd Route IDの値が最小値(0001)未満です。"));
                }
                if (router_2nd_Id > 0xFFFE)
                {
                    throw (new FormatException("2nd Route IDの値が最大値(FFFE)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Router_3rd_Id = textCell;
                UInt16 router_3rd_Id = UInt16.Parse(es920lr3Param.Router_3rd_Id, System.Globalization.NumberStyles.HexNumber);
                if (router_3rd_Id < 0x0001)
                {
                    throw (new FormatException("3rd Route IDの値が最小値(0001)未満です。"));
                }
                if (router_3rd_Id > 0xFFFE)
                {
                    throw (new FormatException("3rd Route IDの値が最大値(FFFE)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Router_End_Id = textCell;
                // The end ID has only the upper bound, like the own ID, so 0000 passes.
                UInt16 router_End_Id = UInt16.Parse(es920lr3Param.Router_End_Id, System.Globalization.NumberStyles.HexNumber);
                if (router_End_Id > 0xFFFE)
                {
                    throw (new FormatException("End IDのIDの値が最大値(FFFE)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Ack = textCell;
                // Exact, case-sensitive match. DecodeCsvCellText does not trim, so on or a
                // space-padded ON is rejected. The same rule applies to every ON/OFF cell below.
                if (es920lr3Param.Ack.Equals("ON") == false &&
                    es920lr3Param.Ack.Equals("OFF") == false)
                {
                    throw (new FormatException("ACKが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                // UInt16.Parse rejects negatives and non-numbers, so 0 through 10 are accepted.
                es920lr3Param.Retry = UInt16.Parse(textCell);
                if (es920lr3Param.Retry > 10)
                {
                    throw (new FormatException("Retrcy Countが最大値(10)を超えています。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Transmode = textCell;
                // Transfer mode, receive-ID and RSSI flags, and operation mode all use the same
                // exact-text check against a short list.
                if (es920lr3Param.Transmode.Equals("Payload") == false &&
                    es920lr3Param.Transmode.Equals("Frame") == false)
                {
                    throw (new FormatException("Transfer Modeが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.RcvId = textCell;
                if (es920lr3Param.RcvId.Equals("ON") == false &&
                    es920lr3Param.RcvId.Equals("OFF") == false)
                {
                    throw (new FormatException("Receive Node Indicationが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.RssiInf = textCell;
                if (es920lr3Param.RssiInf.Equals("ON") == false &&
                    es920lr3Param.RssiInf.Equals("OFF") == false)
                {
                    throw (new FormatException("RSSI Informationが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Operation = textCell;
                if (es920lr3Param.Operation.Equals("Configuration") == false &&
                    es920lr3Param.Operation.Equals("Operation(Terminal)") == false &&
                    es920lr3Param.Operation.Equals("Operation(Processor)") == false)
                {
                    throw (new FormatException("Config/Operationが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }

                // Only the six listed UART rates are accepted, so 4800 or 460800 fail. The value
                // is also used by the consistency check at the end of the row.
                es920lr3Param.Baudrate = Int32.Parse(textCell);
                if ((es920lr3Param.Baudrate != 9600) &&
                    (es920lr3Param.Baudrate != 19200) &&
                    (es920lr3Param.Baudrate != 38400) &&
                    (es920lr3Param.Baudrate != 57600) &&
                    (es920lr3Param.Baudrate != 115200) &&
                    (es920lr3Param.Baudrate != 230400))
                {
                    throw (new FormatException("UART baudrateが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                // Sleep mode is needed later because the two low-power-mode cells and the final
                // consistency check branch on it. The text must match one of the five names
                // exactly, spaces and parentheses included, and the rejected text is appended to
                // the error message.
                es920lr3Param.SleepMode = textCell;

                if (es920lr3Param.SleepMode.Equals("No Sleep") == false &&
                    es920lr3Param.SleepMode.Equals("Timer Wakeup") == false &&
                    es920lr3Param.SleepMode.Equals("INT Wakeup (Tx continue)") == false &&
                    es920lr3Param.SleepMode.Equals("INT Wakeup (One time Tx)") == false &&
                    es920lr3Param.SleepMode.Equals("UART Wakeup") == false)
                {
                    throw (new FormatException("sleepが不正です。" + es920lr3Param.SleepMode));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                // Parsed with NumberStyles.Number and required to lie in 1..864000. The check does
                // not depend on SleepMode, so even a No Sleep file needs a positive value here.
                es920lr3Param.SleepTime = Int32.Parse(textCell, System.Globalization.NumberStyles.Number);
                if (es920lr3Param.SleepTime < 1 || 864000 < es920lr3Param.SleepTime)
                {
                    throw (new FormatException("sleeptimeが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.RfMode = textCell;
                if (es920lr3Param.RfMode.Equals("TxRx") == false &&
                    es920lr3Param.RfMode.Equals("Tx Only") == false)
                {
                    throw (new FormatException("RF Modeが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.RxBoost = textCell;
                if (es920lr3Param.RxBoost.Equals("ON") == false &&
                    es920lr3Param.RxBoost.Equals("OFF") == false)
                {
                    throw (new FormatException("Rx Boostが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                // Like the data rate, this cell is always consumed. It is validated only when a
                // sleep mode other than No Sleep is set; with No Sleep, McuLowPowMode becomes an
                // empty string whatever the cell holds.
                if (es920lr3Param.SleepMode.Equals("No Sleep") == false)
                {
                    if (textCell == null || isContinue == false)
                    {
                        throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                    }
                    es920lr3Param.McuLowPowMode = textCell;
                    if (es920lr3Param.McuLowPowMode.Equals("STOP") == false &&
                        es920lr3Param.McuLowPowMode.Equals("SLEEP") == false)
                    {
                        throw (new FormatException("MCU Low Power Modeが不正です。"));
                    }
                }
                else
                {
                    if (textCell == null || isContinue == false)
                    {
                        throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                    }
                    es920lr3Param.McuLowPowMode = "";
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                // Same pattern as the MCU mode: three allowed values when sleeping, and an empty
                // string when SleepMode is No Sleep.
                if (es920lr3Param.SleepMode.Equals("No Sleep") == false)
                {
                    if (textCell == null || isContinue == false)
                    {
                        throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                    }
                    es920lr3Param.RfLowPowMode = textCell;
                    if ((es920lr3Param.RfLowPowMode.Equals("Sleep with Cold Start") == false) &&
                        (es920lr3Param.RfLowPowMode.Equals("Sleep with Warm Start") == false) &&
                        (es920lr3Param.RfLowPowMode.Equals("Active") == false))
                    {
                        throw (new FormatException("RF Low Power Modeが不正です。"));
                    }
                }
                else
                {
                    if (textCell == null || isContinue == false)
                    {
                        throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                    }
                    es920lr3Param.RfLowPowMode = "";
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                // SByte.Parse throws outside -128..127, and within that range only 13 passes, so
                // power has a single acceptable value in the file.
                es920lr3Param.Power = SByte.Parse(textCell, System.Globalization.NumberStyles.Number);
                if (13 != es920lr3Param.Power)
                {
                    throw (new FormatException("powerが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.Format = textCell;
                // Only the upper-case names ASCII and BINARY are accepted.
                if (es920lr3Param.Format.Equals("ASCII") == false &&
                    es920lr3Param.Format.Equals("BINARY") == false)
                {
                    throw (new FormatException("formatが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                // Decimal.Parse allows a fractional send interval such as 0.5. The range is 0 to
                // 86400 inclusive, so 0 is valid here, unlike SleepTime.
                es920lr3Param.SendTime = Decimal.Parse(textCell, System.Globalization.NumberStyles.Number);
                if (es920lr3Param.SendTime < 0.0m || es920lr3Param.SendTime > 86400)
                {
                    throw (new FormatException("sendtimeが不正です。"));
                }

                colIndex2++;
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null || isContinue == false)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                es920lr3Param.SendData = textCell;
                // The limit counts characters of the decoded text. The surrounding quotes and
                // doubled inner quotes that EncodeCsvCellText adds do not count toward the 50.
                if (es920lr3Param.SendData.Length > 50)
                {
                    throw (new FormatException("senddataが最大文字数(50)を超えています。"));
                }

                colIndex2++;
                // If extra cells follow the key, this call stops at the next comma and the rest of
                // the line is ignored, so trailing cells do not cause an error.
                textCell = DecodeCsvCellText(stringReader, ref isContinue);
                if (textCell == null)
                {
                    throw (new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", colIndex2)));
                }
                else  //最終cellはisContinue==false
                {
                    es920lr3Param.AesKey = textCell;
                }
                // The key must be 32 hex characters, which encode 16 bytes. Each character must be
                // 0-9, a-f or A-F according to Uri.IsHexDigit. The key is kept as text and not
                // converted to bytes.
                if (es920lr3Param.AesKey.Length != 32)
                {
                    throw (new FormatException("AES KEYのデータ長(16BYTE)と異なります。"));
                }
                foreach (char ch in es920lr3Param.AesKey)
                {
                    if (Uri.IsHexDigit(ch) == false)
                    {
                        throw (new FormatException("AES KEYのデータフォーマットが不正です。"));
                    }
                }




                //整合性チェック
                if (es920lr3Param.SleepMode.Equals("UART Wakeup") &&
                    es920lr3Param.Node.Equals("Coordinator(親機)") == false &&
                    es920lr3Param.McuLowPowMode.Equals("STOP") &&
                    es920lr3Param.Baudrate > 38400)
                {
                    // This cross-field rule runs after every cell has passed. A Router or
                    // EndDevice in UART Wakeup whose MCU uses STOP may not use a UART rate above
                    // 38400. For example, EndDevice, UART Wakeup, STOP and 57600 is rejected. The
                    // same settings pass at 38400, with SLEEP, or on a Coordinator.
                    throw (new FormatException("Baudrateのデータが不正です。"));
                }

            }
            catch (System.Exception e)
            {
                // Each exception raised in the try, whether one of the FormatExceptions above or a
                // parse exception, is logged at ERROR. It is then rethrown as a System.Exception
                // with the same message and the original as InnerException, so callers cannot
                // catch FormatException specifically.
                ES920LRx_SettingTool.Util.Log.Write(ES920LRx_SettingTool.Util.Log.LogLevel.ERROR, string.Format(e.Message));
                throw (new System.Exception(e.Message, e));
            }

            reader.Close();
            reader.Dispose();

            return es920lr3Param;
        }

        /// <summary>
        /// Quotes a value only when it contains a double quote or a comma, and doubles each inner
        /// quote: a"b,c becomes "a""b,c", while HELLO is returned unchanged. DecodeCsvCellText
        /// reverses this. The text must not be null, which is why ExportCsv substitutes an empty
        /// string.
        /// </summary>
        private static string EncodeCsvCellText(string text)
        {
            string encodeText = text;
            if (text.Contains("\"") || text.Contains(","))
            {
                encodeText = "\"";
                encodeText += text.Replace("\"", "\"\"");
                encodeText += "\"";
            }
            else
            {
                encodeText = text;
            }
            return encodeText;
        }
        /// <summary>
        /// Reads one cell from the reader's current position and leaves the reader just after the
        /// cell's ending comma, so repeated calls walk the row left to right. isContinue is true
        /// when a comma ended the cell, meaning another cell follows. It is false at the end of the
        /// line, and when the reader is already exhausted an empty string is returned. The text is
        /// never trimmed.
        /// </summary>
        private static string DecodeCsvCellText(StringReader reader, ref bool isContinue)
        {
            string text = "";
            int data;
            isContinue = false;

            data = reader.Read();
            if (data < 0)
            {
                //項目なし
                return text;
            }
            // A cell that starts with a quote is read as quoted text: a doubled quote yields one
            // literal quote, and a quote followed by a comma closes the cell. For example,
            // "x""y",Z returns x"y with isContinue true and leaves Z for the next call.
            if ('\"' == (char)data)
            {
                //最初に見つけた文字が「"」ならば、nextまで繰り返す
                while (true)
                {
                    data = reader.Read();
                    // If the line ends inside an unclosed quote, the text collected so far is
                    // returned with isContinue false.
                    if (data < 0)
                    {
                        //ファイル終わり
                        return text;
                    }
                    if ('\"' == (char)data)
                    {
                        data = reader.Read();
                        // A closing quote at the end of the line ends the last cell normally, with
                        // isContinue false.
                        if (data < 0)
                        {
                            //ファイル終わり
                            break;
                        }
                        else
                        {
                            if ('\"' == (char)data)
                            {
                                //２つ以上の場合は1つに結合する
                                text += "\"";
                                continue;
                            }
                            else if (',' == (char)data)
                            {
                                isContinue = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        text += ((char)data).ToString();
                    }
                }
            }
            else
            {
                // An unquoted cell runs up to the next comma or the end of the line. The first
                // character was already read above, so the loop tests it before reading more. An
                // empty cell between two commas returns an empty string with isContinue true.
                do
                {
                    if (',' == (char)data)
                    {
                        isContinue = true;
                        break;
                    }
                    else
                    {
                        text += ((char)data).ToString();
                    }
                    data = reader.Read();

                } while (data >= 0);
            }

            return text;

        }
        /// <summary>
        /// Node role text. ImportCsv accepts Router only when Protocol is not plain PrivateLoRa.
        /// </summary>
        private string node;
        public string Node
        {
            get { return node; }
            set { this.node = value; }
        }

        /// <summary>
        /// Bandwidth text including its unit, for example 125kHz. For the LoRa protocols it narrows
        /// the allowed channels.
        /// </summary>
        private string bw;
        public string BandWidth
        {
            get { return bw; }
            set { this.bw = value; }
        }
        /// <summary>
        /// Kept as text, though ImportCsv requires it to parse as an integer from 5 to 12.
        /// </summary>
        private string sf;
        public string SpreadingFactor
        {
            get { return sf; }
            set { this.sf = value; }
        }
        /// <summary>
        /// After import, empty for the LoRa protocols and one of 50kbps, 100kbps or 150kbps for
        /// FSK.
        /// </summary>
        private string datarate;
        public string DataRateFsk
        {
            get { return datarate; }
            set { this.datarate = value; }
        }
        /// <summary>
        /// Decimal-typed, although ImportCsv fills it from an integer in 1..38.
        /// </summary>
        private decimal channel;
        public decimal Channel
        {
            get { return channel; }
            set { this.channel = value; }
        }
        /// <summary>
        /// Hex text without a prefix, kept exactly as read. ImportCsv parses it only to check the
        /// range and does not normalise case or width, so 1 and 0001 are both kept as written.
        /// </summary>
        private string panid;
        public string PanId
        {
            get { return panid; }
            set { this.panid = value; }
        }
        private string ownid;
        public string OwnId
        {
            get { return ownid; }
            set { this.ownid = value; }
        }
        private string dstid;
        public string DstId
        {
            get { return dstid; }
            set { this.dstid = value; }
        }
        /// <summary>
        /// 1 after importing a plain PrivateLoRa file; otherwise at most 3 or 4 depending on the
        /// protocol.
        /// </summary>
        private decimal hopcount;
        public decimal HopCount
        {
            get { return hopcount; }
            set { this.hopcount = value; }
        }
        /// <summary>
        /// Route IDs are stored as hex text, like the PAN ID, and ExportCsv writes them unchanged.
        /// </summary>
        private string router_1st_id;
        public string Router_1st_Id
        {
            get { return router_1st_id; }
            set { this.router_1st_id = value; }
        }
        private string router_2nd_id;
        public string Router_2nd_Id
        {
            get { return router_2nd_id; }
            set { this.router_2nd_id = value; }
        }
        private string router_3rd_id;
        public string Router_3rd_Id
        {
            get { return router_3rd_id; }
            set { this.router_3rd_id = value; }
        }
        private string router_end_id;
        public string Router_End_Id
        {
            get { return router_end_id; }
            set { this.router_end_id = value; }
        }
        private string ack;
        public string Ack
        {
            get { return ack; }
            set { this.ack = value; }
        }
        /// <summary>
        /// 0 to 10 after import, parsed as a UInt16 and widened to decimal.
        /// </summary>
        private decimal retry;
        public decimal Retry
        {
            get { return retry; }
            set { this.retry = value; }
        }
        private string transmode;
        public string Transmode
        {
            get { return transmode; }
            set { this.transmode = value; }
        }
        private string rcvid;
        public string RcvId
        {
            get { return rcvid; }
            set { this.rcvid = value; }
        }
        private string rssiInf;
        public string RssiInf
        {
            get { return rssiInf; }
            set { this.rssiInf = value; }
        }
        private string operation;
        public string Operation
        {
            get { return operation; }
            set { this.operation = value; }
        }

        /// <summary>
        /// ImportCsv compares it numerically in the final consistency check with sleep mode, node
        /// and MCU mode.
        /// </summary>
        private decimal baudrate;
        public decimal Baudrate
        {
            get { return baudrate; }
            set { this.baudrate = value; }
        }
        /// <summary>
        /// The text No Sleep turns off validation of McuLowPowMode and RfLowPowMode and sets both
        /// to empty.
        /// </summary>
        private string sleepmode;
        public string SleepMode
        {
            get { return sleepmode; }
            set { this.sleepmode = value; }
        }
        private decimal sleeptime;
        public decimal SleepTime
        {
            get { return sleeptime; }
            set { this.sleeptime = value; }
        }
        /// <summary>
        /// Always 13 after a successful import.
        /// </summary>
        private decimal power;
        public decimal Power
        {
            get { return power; }
            set { this.power = value; }
        }
        private string format;
        public string Format
        {
            get { return format; }
            set { this.format = value; }
        }
        /// <summary>
        /// May be fractional, from 0 to 86400 inclusive after import.
        /// </summary>
        private decimal sendtime;
        public decimal SendTime
        {
            get { return sendtime; }
            set { this.sendtime = value; }
        }
        /// <summary>
        /// Free text of at most 50 characters after import. It is the only field ExportCsv quotes,
        /// and a null value is written as an empty cell.
        /// </summary>
        private string senddata;
        public string SendData
        {
            get { return senddata; }
            set { this.senddata = value; }
        }
        /// <summary>
        /// After import, exactly 32 hex characters kept as text.
        /// </summary>
        private string aeskey;
        public string AesKey
        {
            get { return aeskey; }
            set { this.aeskey = value; }
        }
        private string rfmode;
        public string RfMode
        {
            get { return rfmode; }
            set { this.rfmode = value; }
        }
        /// <summary>
        /// STOP or SLEEP, or empty when SleepMode is No Sleep. STOP takes part in the baud-rate
        /// consistency check.
        /// </summary>
        private string mculpmode;
        public string McuLowPowMode
        {
            get { return mculpmode; }
            set { this.mculpmode = value; }
        }

        /// <summary>
        /// One of the three RF low-power names, or empty when SleepMode is No Sleep.
        /// </summary>
        private string rflpmode;
        public string RfLowPowMode
        {
            get { return rflpmode; }
            set { this.rflpmode = value; }
        }

        /// <summary>
        /// Drives the conditional parsing of node, data rate, channel and hop count in ImportCsv.
        /// </summary>
        private string protocol;
        public string Protocol
        {
            get { return protocol; }
            set { this.protocol = value; }
        }

        /// <summary>
        /// ON or OFF after import, compared case-sensitively.
        /// </summary>
        private string rxboost;
        public string RxBoost
        {
            get { return rxboost; }
            set { this.rxboost = value; }
        }

    }
}
