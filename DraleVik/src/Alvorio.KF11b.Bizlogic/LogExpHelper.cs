/*
 * Passes exception text unchanged to Log.Write2LogFiles, the same sink ClassLogger writes to.
 */
using Alvorio.KF11b.Bizlogic.Util;

namespace Alvorio.KF11b.Bizlogic
{
    /// <summary>
    /// 异常日志
    /// </summary>
    public static class LogExpHelper
    {
        public static void WriteLog(string message)
        {
            Log.Write2LogFiles(message);
        }
    }
}
