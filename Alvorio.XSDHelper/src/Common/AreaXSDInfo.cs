/*
 * Defaults for reading a version from JSON input: each of the three virtual methods returns an
 * empty string unless overridden.
 */
namespace Alvorio.XSDHelper.Common
{
    public class AreaXSDInfo
    {
        public virtual string ReadQD(string JsonObject)
        {
            return "";
        }
        public virtual string GetQDVersion(string JsonObject)
        {
            return "";
        }
        public virtual string GetXSDCode(string JsonObject)
        {
            return "";
        }
    }
}
