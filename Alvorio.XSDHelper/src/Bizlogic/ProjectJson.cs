/*
 * A data holder with no logic: the list file's area code, extension, path and project type, plus
 * the IsZLGL flag.
 */
namespace Alvorio.XSDHelper.Bizlogic
{
    /// <summary>
    /// 传给地区插件的清单参数（序列化为 JSON）
    /// </summary>
    public class ProjectJson
    {
        public string QDAreaCode { get; set; }
        public string QDExtension { get; set; }
        public string QDFilePath { get; set; }
        public string QDProjectType { get; set; }
        public bool IsZLGL { get; set; }
    }
}
