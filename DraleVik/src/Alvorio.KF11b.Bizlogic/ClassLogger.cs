/*
 * Hands each message unchanged to Log.Write2LogFiles, adding no formatting or filtering.
 */
using Alvorio.KF11b.Bizlogic.Util;

namespace Alvorio.KF11b.Bizlogic
{
    /// <summary>
    /// 日志
    /// </summary>
    public static class ClassLogger
    {
        public static void LogToFile(string message)
        {
            Log.Write2LogFiles(message);
        }
    }
}
