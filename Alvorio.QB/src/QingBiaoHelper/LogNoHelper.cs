using System;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 异常的日志文字
    /// </summary>
    public static class LogNoHelper
    {
        /// <summary>
        /// Reads the exception's message; a null exception throws NullReferenceException.
        /// </summary>
        public static string GetErrMsg(Exception ex)
        {
            return ex.Message;
        }

        public static string GetTraceInfo(Exception ex)
        {
            // This is null for an exception that was never thrown.
            return ex.StackTrace;
        }
    }
}
