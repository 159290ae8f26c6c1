using Alvorio.KF11b.Bizlogic.Util;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// 日志
    /// </summary>
    public class ZLGLFServer
    {
        /// <summary>
        /// Writes message to the log file, after its level.
        /// </summary>
        public static void WriteLog(int level, string message)
        {
            Log.Write2LogFiles(level + " " + message);
        }
    }
}
