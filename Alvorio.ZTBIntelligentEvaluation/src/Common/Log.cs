/*
 * Writes log lines from any thread through one static lock, and never lets an I/O failure reach
 * the caller.
 */
using System;
using System.IO;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 日志: appends a dated line to Log\yyyy-MM-dd.log under the program folder.
    /// </summary>
    public static class Log
    {
        private static readonly object locker = new object();

        public static void Write2LogFiles(string msg)
        {
            // Any exception, such as a locked file or a folder that cannot be created, is
            // swallowed, so that message is simply lost.
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                lock (locker)
                {
                    // CreateDirectory does nothing when the folder already exists, so it can run
                    // on every write.
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), DateTime.Now.ToString("HH:mm:ss ") + msg + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
