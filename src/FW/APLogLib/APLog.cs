/*
 * Appends lines to log files whose paths come from appSettings, each stamped with the local time
 * to milliseconds. Print, RnoteOverUSER and SeqArrowLiveIpToOpe each prefix their message in their
 * own way and pass it to Write, which OperationLogWriter also calls with its own key.
 */
using System;
using System.Configuration;
using System.IO;

namespace Lorvolin.Bus.Asx.FW.APLogLib
{
    /// <summary>
    /// アプリケーションログ (各行に時刻と種別を付けてログファイルに追記する)
    /// </summary>
    public static class APLog
    {
        public enum LogLevel { INFO }

        /// <summary>
        /// Only one thread appends at a time, so concurrent callers neither collide on the file nor
        /// mix their lines.
        /// </summary>
        private static readonly object _lock = new object();

        public static void Print(string module, LogLevel level, string message)
        {
            // The level comes before the module: Print("Live", INFO, "start") writes "INFO Live
            // start" after the timestamp.
            Write("APLogFile", level + " " + module + " " + message);
        }

        public static void RnoteOverUSER(string message)
        {
            Write("APLogFile", "USER " + message);
        }

        public static void SeqArrowLiveIpToOpe(string message)
        {
            Write("APLogFile", "LIVEIP->OPE " + message);
        }

        /// <summary>
        /// 設定 fileKey のログファイルに1行追記する (ワーカースレッドからも呼ばれる)
        /// </summary>
        internal static void Write(string fileKey, string line)
        {
            lock (_lock)
            {
                File.AppendAllText(ConfigurationManager.AppSettings[fileKey],
                    DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff ") + line + Environment.NewLine);
            }
        }
    }
}
