namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    /// <summary>
    /// 字符串转换
    /// </summary>
    public static class FiniStrings
    {
        /// <summary>整数, 0 when the text is not one</summary>
        public static int StrToInt(string s)
        {
            int i;
            return int.TryParse(s, out i) ? i : 0;
        }
    }
}
