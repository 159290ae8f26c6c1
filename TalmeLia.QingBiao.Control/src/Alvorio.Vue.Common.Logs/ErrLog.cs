/*
 * Forwards an error message unchanged to the program's shared log-file writer.
 */
using Alvorio.KF11b.Bizlogic.Util;

namespace Alvorio.Vue.Common.Logs
{
    /// <summary>
    /// 错误日志：写入程序的日志文件
    /// </summary>
    public static class ErrLog
    {
        public static void writeLog(string message)
        {
            Log.Write2LogFiles(message);
        }
    }
}
