namespace Alvorio.XSDHelper.Common
{
    /// <summary>
    /// Default for regions without their own rules: every method returns "", so an unknown region
    /// gives empty results.
    /// </summary>
    public class AreaXSDInfo
    {
        public virtual string ReadQD(string JsonObject)
        {
            string QDXML = "";
            return QDXML;
        }
        public virtual string GetQDVersion(string JsonObject)
        {
            string QDXML = "";
            return QDXML;
        }
        public virtual string GetXSDCode(string JsonObject)
        {
            string QDXML = "";
            return QDXML;
        }
    }
}
