/*
 * Supplies interface text through static properties. Each property returns an empty string, so any
 * label built from them shows nothing.
 */
namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 界面文字（语言资源不在本仓库中，文字为空）
    /// </summary>
    public static class EmcLangHelper
    {
        public static string Flie { get { return ""; } }
        public static string DataAndFileCheck { get { return ""; } }
    }

    /// <summary>
    /// 界面文字（语言资源不在本仓库中，文字为空）
    /// </summary>
    public static class LangHelper
    {
        public static string Flie4 { get { return ""; } }
    }
}
