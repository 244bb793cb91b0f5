/*
 * Appends timestamped, level-tagged lines to log\ES920LRx_Tool.log under the process's current
 * directory, encoded as Shift_JIS. Writes are serialised by a static lock. Any exception during a
 * write, including I/O failures, is swallowed, so logging never interrupts the caller. DEBUG
 * messages return before any file work. FatalErrorMessage records an exception's message and stack
 * trace as two ERROR lines and then shows a modal error box.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Util
{
    public static class Log
    {

        /// <summary>
        /// The shared lock object keeps concurrent threads in this process from opening the file at
        /// the same time.
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// These enum values match the int constants below: DEBUG -1, INFO 0, WARN 1, ERROR 2.
        /// </summary>
        public enum LogLevel  { DEBUG =-1, INFO, WARN, ERROR };

        public const int DEBUG_LOG = -1;
        public const int INFO_LOG = 0;
        public const int WARNG_LOG = 1;
        public const int ERROR_LOG = 2;

        // Log出力メッセージ
        private const string DEBUG_MSG = "[DEBUG]:";
        private const string INFO_MSG = "[INFO ]:";
        private const string WARNG_MSG = "[WARNG]:";
        private const string ERROR_MSG = "[ERROR]:";

        public static void Write(LogLevel logLevel, string strLogMsg)
        {
            try
            {
                if (logLevel == LogLevel.DEBUG)
                {
                    return;
                }

                // ログファイルは、バックグランドで処理しているタスクと
                // 通信の監視を行うなどとの競合を防ぐためにロックする
                lock (obj)
                {
                    // ログファイルパス
                    string strLogFilePath = System.IO.Directory.GetCurrentDirectory();
                    // The path is relative to the current working directory, not the executable's
                    // folder. CreateDirectory does nothing if the folder already exists.
                    System.IO.Directory.CreateDirectory(strLogFilePath +"\\log"); //ログ出力用のディレクトリを作成
                    strLogFilePath = strLogFilePath + "\\log\\ES920LRx_Tool.log";

                    // ログフォーマット編集
                    DateTime dateTime = DateTime.Now;

                    // Each line holds the timestamp to the millisecond, a tab, the bracketed level
                    // tag, then the message.
                    string logFormat = dateTime.ToString("yyyy/MM/dd HH:mm:ss.fff\t");

                    switch (logLevel)
                    {
                        case LogLevel.DEBUG:
                            logFormat = logFormat + DEBUG_MSG;
                            break;
                        case LogLevel.INFO:
                            logFormat = logFormat + INFO_MSG;
                            break;
                        case LogLevel.WARN:
                            logFormat = logFormat + WARNG_MSG;
                            break;
                        case LogLevel.ERROR:
                            logFormat = logFormat + ERROR_MSG;
                            break;
                        // A value outside the enum is tagged as INFO.
                        default:
                            logFormat = logFormat + INFO_MSG;
                            break;
                    }

                    // ファイル書込(文字コード変更)
                    Encoding enc = Encoding.GetEncoding("Shift_JIS");
                    // true opens the file in append mode and creates it if absent.
                    StreamWriter wr = new StreamWriter(strLogFilePath, true, enc);
                    wr.WriteLine(logFormat + strLogMsg);
                    wr.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ツールの異常リダイアログを表示
        /// </summary>
        /// <param name="exception"></param>
        public static void FatalErrorMessage(Exception exception)
        {
            Log.Write(LogLevel.ERROR, exception.Message);
            Log.Write(LogLevel.ERROR, exception.StackTrace);
            string messege = "ツールが異常を検出しました。";
            MessageBox.Show(messege, "ツール異常検出", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void FatalErrorMessage(IWin32Window owner, Exception exception)
        {
            Log.Write(LogLevel.ERROR, exception.Message);
            Log.Write(LogLevel.ERROR, exception.StackTrace);
            string messege = "ツールが異常を検出しました。";
            // This overload parents the dialog to the given window.
            MessageBox.Show(owner, messege, "ツール異常検出", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
