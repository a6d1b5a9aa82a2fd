using System;
using System.IO;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// Appends time-stamped lines to a daily file in the Log folder beside the application. No
    /// method throws: a line that cannot be written is dropped.
    /// </summary>
    public class LogHelper
    {
        private static readonly object lockobj = new object();

        /// <summary>
        /// Turns on the test entries: WriteTestExceptionLog, and the start and end entries that
        /// the converters write.
        /// </summary>
        public static bool IsLogTest { get; set; }

        public static void WriteLog(string message)
        {
            Write("INFO", message, null);
        }

        public static void WriteTime(string message)
        {
            Write("TIME", message, null);
        }

        public static void WriteErrorLog(string message)
        {
            Write("ERROR", message, null);
        }

        public static void WriteExceptionLog(string message, Exception ex)
        {
            Write("ERROR", message, ex);
        }

        public static void Error(string message, Exception ex)
        {
            Write("ERROR", message, ex);
        }

        /// <summary>
        /// Writes only while IsLogTest is on.
        /// </summary>
        public static void WriteTestExceptionLog(string message, Exception ex)
        {
            if (IsLogTest)
            {
                Write("TEST", message, ex);
            }
        }

        private static void Write(string level, string message, Exception ex)
        {
            try
            {
                DateTime tmpNow = DateTime.Now;
                string tmpFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                string tmpLine = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}{4}", tmpNow, level, message,
                    ex == null ? "" : " ", ex) + Environment.NewLine;
                lock (lockobj)
                {
                    Directory.CreateDirectory(tmpFolder);
                    File.AppendAllText(Path.Combine(tmpFolder, tmpNow.ToString("yyyy-MM-dd") + ".log"), tmpLine);
                }
            }
            catch
            {
            }
        }
    }
}
