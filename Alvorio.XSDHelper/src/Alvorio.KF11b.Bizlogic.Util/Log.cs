/*
 * Appends timestamped lines to one log file per day under the program folder's Log directory, and
 * swallows every failure so logging never throws into a caller.
 */
using System;
using System.IO;

namespace Alvorio.KF11b.Bizlogic.Util
{
    /// <summary>
    /// 日志：每天一个文件，写在程序目录的 Log 文件夹下
    /// </summary>
    public static class Log
    {
        private static readonly object _lock = new object();

        public static void Write2LogFiles(string message)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                // CreateDirectory does nothing when the folder already exists, so it runs on every
                // call.
                Directory.CreateDirectory(dir);
                // The lock only orders writers inside this process; each line starts with the time
                // as HH:mm:ss.
                lock (_lock)
                {
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), DateTime.Now.ToString("HH:mm:ss ") + message + Environment.NewLine);
                }
            }
            catch
            {
                // 写日志失败不影响调用方
            }
        }
    }
}
