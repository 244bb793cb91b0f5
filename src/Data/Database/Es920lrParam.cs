/*
 * Holds one set of radio module settings as text and number fields and moves them to and from a
 * two-line Shift_JIS CSV file. ExportCsv writes the fixed header and a single data row whose
 * column order matches that header, and ImportCsv skips the header, walks the second line cell by
 * cell through DecodeCsvCellText in the same order, and checks each value against allowed words or
 * numeric ranges. Only the send-data column is quoted on export, through EncodeCsvCellText, and
 * DecodeCsvCellText undoes that quoting on import. Any failed check or parse during import is
 * logged and rethrown as an Exception carrying the original message.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace ES920LRx_SettingTool.Data.Database
{
    /// <summary>
    /// Each field is written by ExportCsv and filled by ImportCsv in one fixed column order, so
    /// adding or moving a field means changing CsvHeader, the writer sequence and the reader
    /// sequence together.
    /// </summary>
    [Serializable]
    public class Es920lrParam
    {
        /// <summary>
        /// Header row with 22 names; ExportCsv writes it as the first line, and ImportCsv reads
        /// that line and discards it without comparing it to this text.
        /// </summary>
        private static string CsvHeader = "module,node,bw,sf,channel,panid,ownid,dstid,ack,retry,transmode,rcvid,rssi,operation,baudrate,sleep,sleeptime,power,format,sendtime,senddata,aeskey";
        /// <summary>
        /// Value of the first data cell; ImportCsv rejects any file whose first cell is not exactly
        /// this text, so it marks which module a file belongs to.
        /// </summary>
        private static string ModuleType = "ES920LR";

        /// <summary>
        /// ImportCsv accepts only "Coordinator(親機)" or "EndDevice(子機)" here.
        /// </summary>
        private string node;
        public string Node
        {
            get { return this.node; }
            set { this.node = value; }
        }

        /// <summary>
        /// Holds the bandwidth as its display text, one of "62.5kHz", "125kHz", "250kHz" or
        /// "500kHz"; ImportCsv uses this text to choose the channel range.
        /// </summary>
        private string bw;
        public string BandWidth
        {
            get { return this.bw; }
            set { this.bw = value; }
        }

        /// <summary>
        /// Stored as text, but ImportCsv requires it to parse as an integer from 7 to 12.
        /// </summary>
        private string sf;
        public string SpreadingFactor
        {
            get { return this.sf; }
            set { this.sf = value; }
        }

        /// <summary>
        /// Valid range depends on BandWidth: 1 to 15 for 62.5kHz and 125kHz, 1 to 7 for 250kHz, 1
        /// to 5 otherwise.
        /// </summary>
        private decimal channel;
        public decimal Channel
        {
            get { return this.channel; }
            set { this.channel = value; }
        }

        /// <summary>
        /// Hex text; ImportCsv parses it as a 16-bit value, so more than four significant hex
        /// digits fail in the parse itself.
        /// </summary>
        private string panid;
        public string PanId
        {
            get { return this.panid; }
            set { this.panid = value; }
        }

        /// <summary>
        /// Hex text like PanId, but ImportCsv also rejects FFFF, so the highest accepted value is
        /// FFFE.
        /// </summary>
        private string ownid;
        public string OwnId
        {
            get { return this.ownid; }
            set { this.ownid = value; }
        }

        private string dstid;
        public string DstId
        {
            get { return this.dstid; }
            set { this.dstid = value; }
        }

        private string ack;
        public string Ack
        {
            get { return this.ack; }
            set { this.ack = value; }
        }

        /// <summary>
        /// ImportCsv parses this as an unsigned 16-bit number, so a negative count fails to parse,
        /// and anything above 10 is rejected.
        /// </summary>
        private decimal retry;
        public decimal Retry
        {
            get { return this.retry; }
            set { this.retry = value; }
        }

        private string transmode;
        public string Transmode
        {
            get { return this.transmode; }
            set { this.transmode = value; }
        }

        private string rcvid;
        public string RcvId
        {
            get { return this.rcvid; }
            set { this.rcvid = value; }
        }

        private string rssiInf;
        public string RssiInf
        {
            get { return this.rssiInf; }
            set { this.rssiInf = value; }
        }

        private string operation;
        public string Operation
        {
            get { return this.operation; }
            set { this.operation = value; }
        }

        /// <summary>
        /// Only 9600, 19200, 38400, 57600, 115200 and 230400 pass ImportCsv.
        /// </summary>
        private decimal baudrate;
        public decimal Baudrate
        {
            get { return this.baudrate; }
            set { this.baudrate = value; }
        }

        private string sleepmode;
        public string SleepMode
        {
            get { return this.sleepmode; }
            set { this.sleepmode = value; }
        }

        /// <summary>
        /// ImportCsv accepts whole values from 1 to 864000.
        /// </summary>
        private decimal sleeptime;
        public decimal SleepTime
        {
            get { return this.sleeptime; }
            set { this.sleeptime = value; }
        }

        /// <summary>
        /// Parsed through a signed byte and limited to -4 through 13, so negative values are
        /// expected here.
        /// </summary>
        private decimal power;
        public decimal Power
        {
            get { return this.power; }
            set { this.power = value; }
        }

        private string format;
        public string Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        /// <summary>
        /// Parsed as a decimal, so fractions are kept; accepted range is 0 to 86400 inclusive.
        /// </summary>
        private decimal sendtime;
        public decimal SendTime
        {
            get { return this.sendtime; }
            set { this.sendtime = value; }
        }

        /// <summary>
        /// Free text of at most 50 characters after CSV decoding; this is the only column ExportCsv
        /// passes through EncodeCsvCellText, so it may hold commas and quotes.
        /// </summary>
        private string senddata;
        public string SendData
        {
            get { return this.senddata; }
            set { this.senddata = value; }
        }

        /// <summary>
        /// Must be exactly 32 hex digits, which ImportCsv treats as 16 bytes of key.
        /// </summary>
        private string aeskey;
        public string AesKey
        {
            get { return this.aeskey; }
            set { this.aeskey = value; }
        }

        /// <summary>
        /// Leaves every string null and every decimal zero; ExportCsv on such an object writes
        /// empty cells for the strings and 0 for the numbers.
        /// </summary>
        public Es920lrParam()
        {

        }

        /// <summary>
        /// CSVファイルにパラメータを出力する。
        /// </summary>
        /// <param name="filePath"></param>
        public void ExportCsv(string filePath)
        {
            // Passing false as the append flag truncates any existing file, so each export
            // replaces the previous content.
            StreamWriter writer = new StreamWriter(filePath, false, Encoding.GetEncoding("Shift_JIS"));

            // The header ends with a line break, but the data row below does not, so the file ends
            // right after the last cell.
            writer.WriteLine(CsvHeader);

            // Every cell is followed by a comma except the last; ImportCsv depends on this,
            // because a cell only counts as complete when a comma ends it.
            writer.Write(ModuleType);
            writer.Write(",");
            writer.Write(this.node);
            writer.Write(",");
            writer.Write(this.bw);
            writer.Write(",");
            writer.Write(this.sf);
            writer.Write(",");
            writer.Write(this.channel);
            writer.Write(",");
            writer.Write(this.panid);
            writer.Write(",");
            writer.Write(this.ownid);
            writer.Write(",");
            writer.Write(this.dstid);
            writer.Write(",");
            writer.Write(this.ack);
            writer.Write(",");
            writer.Write(this.retry);
            writer.Write(",");
            writer.Write(this.transmode);
            writer.Write(",");
            writer.Write(this.rcvid);
            writer.Write(",");
            writer.Write(this.rssiInf);
            writer.Write(",");
            writer.Write(this.operation);
            writer.Write(",");
            writer.Write(this.baudrate);
            writer.Write(",");
            writer.Write(this.sleepmode);
            writer.Write(",");
            writer.Write(this.sleeptime);
            writer.Write(",");
            writer.Write(this.power);
            writer.Write(",");
            writer.Write(this.format);
            writer.Write(",");
            writer.Write(this.sendtime);
            writer.Write(",");
            // Null is turned into an empty string first because EncodeCsvCellText calls Contains
            // on its argument; all other cells are written raw, so they must not contain commas or
            // quotes.
            writer.Write(EncodeCsvCellText(this.senddata ?? ""));
            writer.Write(",");
            writer.Write(this.aeskey);

            // Flush and Close happen only when every write succeeds; an exception during writing
            // leaves the writer open until it is collected.
            writer.Flush();
            writer.Close();
            writer.Dispose();
        }

        /// <summary>
        /// CSVファイルからパラメータを取得する。
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>取得したパラメータ</returns>
        /// <exception cref="FormatException">CSVファイルのフォーマットが不正な場合にスローされる</exception>
        public static Es920lrParam ImportCsv(string filePath)
        {
            // Reads with the same Shift_JIS encoding that ExportCsv writes, so the Japanese node
            // names compare equal after the round trip.
            StreamReader reader = new StreamReader(filePath, Encoding.GetEncoding("Shift_JIS"));

            int lineCunt = 0;
            lineCunt++;
            // The first line is the header and is dropped; only the second line is parsed as data,
            // and any later lines are ignored.
            string line = reader.ReadLine();    //header

            if (line != null)
            {
                lineCunt++;
                line = reader.ReadLine();
            }

            // Only an empty second line returns null; a file with only a header leaves line null,
            // which reaches the try block and fails there instead.
            if (line == "")
            {
                return null;
            }

            Es920lrParam param = new Es920lrParam();

            // Every column follows the same pattern: decode the next cell, require that a comma
            // ended it, store it, then check its value, with columnCount naming the column in the
            // message.
            try
            {
                StringReader cellReader = new StringReader(line);
                string cell;
                bool isContinue = true;
                int columnCount = 1;
                // The reader keeps its position between calls, so each call picks up right after
                // the comma that ended the previous cell.
                cell = DecodeCsvCellText(cellReader, ref isContinue);

                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                // Checking the module marker before anything else stops a file for a different
                // module from being read as this one.
                if (!cell.Equals(ModuleType))
                {
                    throw new FormatException(ModuleType + "のファイルではありません。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.Node = cell;
                if (!param.Node.Equals("Coordinator(親機)") && !param.Node.Equals("EndDevice(子機)"))
                {
                    throw new FormatException("ノードが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.BandWidth = cell;
                if (!param.BandWidth.Equals("62.5kHz") && !param.BandWidth.Equals("125kHz") && !param.BandWidth.Equals("250kHz") && !param.BandWidth.Equals("500kHz"))
                {
                    throw new FormatException("帯域が不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.SpreadingFactor = cell;
                // int.Parse throws on non-numeric text, and that exception goes to the catch block
                // below like the range check does.
                int sfVal = int.Parse(param.SpreadingFactor);
                if (sfVal < 7 || 12 < sfVal)
                {
                    throw new FormatException("拡散率が不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.Channel = int.Parse(cell);
                // BandWidth was already checked to be one of four texts, so the final else covers
                // only "500kHz". For example, 250kHz with channel 8 fails, while 125kHz with
                // channel 8 passes.
                if (param.BandWidth.Equals("62.5kHz") || param.BandWidth.Equals("125kHz"))
                {
                    if (param.Channel < 1 || 15 < param.Channel)
                    {
                        throw new FormatException("無線チャンネルが不正です。");
                    }
                }
                else if (param.BandWidth.Equals("250kHz"))
                {
                    if (param.Channel < 1 || 7 < param.Channel)
                    {
                        throw new FormatException("無線チャンネルが不正です。");
                    }
                }
                else
                {
                    if (param.Channel < 1 || 5 < param.Channel)
                    {
                        throw new FormatException("無線チャンネルが不正です。");
                    }
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.PanId = cell;
                // HexNumber accepts digits without a 0x prefix, so "0001" and "1" give the same
                // value; text such as "10000" overflows a 16-bit value and is reported through the
                // catch block.
                UInt16 panIDVal = UInt16.Parse(param.PanId, NumberStyles.HexNumber);
                if (panIDVal > 0xFFFF)
                {
                    throw new FormatException("PANIDの値が最大値(FFFF)を超えています。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.OwnId = cell;
                UInt16 ownIDVal = UInt16.Parse(param.OwnId, NumberStyles.HexNumber);
                if (ownIDVal > 0xFFFE)
                {
                    throw new FormatException("自ノードIDの値が最大値(FFFE)を超えています。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.DstId = cell;
                UInt16 dstIDVal = UInt16.Parse(param.DstId, NumberStyles.HexNumber);
                if (dstIDVal > 0xFFFF)
                {
                    throw new FormatException("送信先IDの値が最大値(FFFF)を超えています。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.Ack = cell;
                if (!param.Ack.Equals("ON") && !param.Ack.Equals("OFF"))
                {
                    throw new FormatException("ACKが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                // The parsed value is widened to decimal on assignment, so the stored Retry is
                // always a whole number.
                param.Retry = UInt16.Parse(cell);
                if (param.Retry > 10)
                {
                    throw new FormatException("Retrcy Countが最大値(10)を超えています。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.Transmode = cell;
                if (!param.Transmode.Equals("Payload") && !param.Transmode.Equals("Frame"))
                {
                    throw new FormatException("Transfer Modeが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.RcvId = cell;
                if (!param.RcvId.Equals("ON") && !param.RcvId.Equals("OFF"))
                {
                    throw new FormatException("Receive Node Indicationが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.RssiInf = cell;
                if (!param.RssiInf.Equals("ON") && !param.RssiInf.Equals("OFF"))
                {
                    throw new FormatException("RSSI Informationが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.Operation = cell;
                if (!param.Operation.Equals("Configuration") && !param.Operation.Equals("Operation(Terminal)") && !param.Operation.Equals("Operation(Processor)"))
                {
                    throw new FormatException("Config/Operationが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.Baudrate = int.Parse(cell);
                if (param.Baudrate != 9600 && param.Baudrate != 19200 && param.Baudrate != 38400 && param.Baudrate != 57600 && param.Baudrate != 115200 && param.Baudrate != 230400)
                {
                    throw new FormatException("UART baudrateが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.SleepMode = cell;
                if (!param.SleepMode.Equals("No Sleep") && !param.SleepMode.Equals("Timer Wakeup") && !param.SleepMode.Equals("INT Wakeup"))
                {
                    throw new FormatException("sleepが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                // The Number style allows signs, separators and a decimal point, but int.Parse
                // still rejects any nonzero fraction, so "1.5" fails while "2.0" gives 2.
                param.SleepTime = int.Parse(cell, NumberStyles.Number);
                if (param.SleepTime < 1 || 864000 < param.SleepTime)
                {
                    throw new FormatException("sleeptimeが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                // Parsing through sbyte means values outside -128 to 127 fail in the parse before
                // the -4 to 13 check is reached.
                param.Power = sbyte.Parse(cell, NumberStyles.Number); ;
                if (param.Power < -4 || 13 < param.Power)
                {
                    throw new FormatException("powerが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.Format = cell;
                if (!param.Format.Equals("ASCII") && !param.Format.Equals("BINARY"))
                {
                    throw new FormatException("formatが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                // Unlike SleepTime, this column keeps fractions, so "0.5" is accepted and stored
                // as 0.5.
                param.SendTime = decimal.Parse(cell, NumberStyles.Number);
                if (param.SendTime < 0 || 86400 < param.SendTime)
                {
                    throw new FormatException("sendtimeが不正です。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                if (cell == null || !isContinue)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.SendData = cell;
                // The limit applies to the decoded text, so quotes doubled for CSV count once; for
                // example a written cell of "a""b" is three characters.
                if (50 < param.SendData.Length)
                {
                    throw new FormatException("senddataが最大文字数(50)を超えています。");
                }

                columnCount++;
                cell = DecodeCsvCellText(cellReader, ref isContinue);
                // The last cell has no trailing comma, so isContinue is expected to be false here
                // and only the null check applies.
                if (cell == null)
                {
                    throw new FormatException(string.Format("カラム{0}：CSVファイルのフォーマットが不正です。", columnCount));
                }
                param.AesKey = cell;
                if (param.AesKey.Length != 32)
                {
                    throw new FormatException("AES KEYのデータ長(16BYTE)と異なります。");
                }
                // Uri.IsHexDigit accepts 0-9, a-f and A-F, so the key can be written in either
                // letter case.
                foreach (char c in param.AesKey)
                {
                    if (!Uri.IsHexDigit(c))
                    {
                        throw new FormatException("AES KEYのデータフォーマットが不正です。");
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the message and then wraps the original exception, so callers receive a
                // plain Exception whose InnerException holds the FormatException,
                // OverflowException or other original type.
                Util.Log.Write(Util.Log.LogLevel.ERROR, string.Format(ex.Message));
                throw new Exception(ex.Message, ex);
            }

            // The reader is closed only on the success path; when the catch block rethrows, these
            // lines are skipped.
            reader.Close();
            reader.Dispose();

            return param;
        }


        /// <summary>
        /// CSV仕様に基づいてデータを文字列化する。
        /// </summary>
        /// <param name="text">文字列化データ</param>
        /// <returns>文字列化したデータ</returns>
        private static string EncodeCsvCellText(string text)
        {
            // Returns the text unchanged when it has no quote or comma. For example, a"b,c becomes
            // "a""b,c" with each quote doubled and the whole cell wrapped, which DecodeCsvCellText
            // turns back into a"b,c.
            string cell = text;

            //文字列内に"または,を含む場合、以下変換を行う。
            //"→""
            //そして""を文字列全体で囲む。
            if (text.Contains("\"") || text.Contains(","))
            {
                cell = "\"";
                cell += text.Replace("\"", "\"\"");
                cell += "\"";
            }
            else
            {
                cell = text;
            }

            return cell;
        }

        /// <summary>
        /// CSV仕様に沿った文字列を、文字データに変換する
        /// </summary>
        /// <param name="reader">変換する文字列</param>
        /// <param name="isContinue">データフォーマットに問題がないかどうか</param>
        /// <returns>変換された文字データ</returns>
        private static string DecodeCsvCellText(StringReader reader, ref bool isContinue)
        {
            // Reads one cell from the reader's current position and leaves the reader just after
            // the comma that ended it, or at the end of the input.
            string cell = "";

            // Starts as false so that only a cell ended by a comma reports true; reaching the end
            // of the line leaves it false.
            isContinue = false;

            int val = reader.Read();
            if (val < 0)
            {
                // At end of input the method returns an empty string, never null, with isContinue
                // false.
                return cell;
            }

            // A leading quote switches to quoted mode, where commas are kept as part of the text
            // until a closing quote followed by a comma ends the cell.
            if (val == '"')
            {
                while (true)
                {
                    val = reader.Read();
                    if (val < 0)
                    {
                        // A quoted cell with no closing quote returns what was read so far, with
                        // isContinue still false, which ImportCsv reports as a format error.
                        return cell;
                    }

                    if (val == '"')
                    {
                        // After a quote, the next character decides the case: another quote is an
                        // escaped quote, a comma ends the cell, and the end of input ends the
                        // final cell.
                        val = reader.Read();
                        if (val < 0)
                        {
                            break;
                        }
                        if (val == '"')
                        {
                            // Two quotes in a row inside a quoted cell add one quote to the
                            // result, so "a""b" decodes to a"b.
                            cell += "\"";
                        }
                        else if (val == ',')
                        {
                            isContinue = true;
                            break;
                        }
                    }
                    else
                    {
                        cell += (char)val;
                    }
                }
            }
            else
            {
                // In unquoted mode the first character, already read, is handled inside the loop,
                // so a cell that starts with a comma returns an empty string with isContinue true.
                do
                {
                    if (val == ',')
                    {
                        isContinue = true;
                        break;
                    }
                    cell += (char)val;
                    // Reading continues until a comma or the end of input, so an unquoted last
                    // cell such as the AES key runs to the end of the line.
                    val = reader.Read();
                } while (0 <= val);
            }

            return cell;
        }
    }
}
