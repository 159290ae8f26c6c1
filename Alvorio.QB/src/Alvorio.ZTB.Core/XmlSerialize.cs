using System.IO;
using System.Xml.Serialization;

namespace Alvorio.ZTB.Core
{
    /// <summary>
    /// XML 序列化
    /// </summary>
    public class XmlSerialize
    {
        /// <summary>
        /// 由 XML 文本反序列化出对象
        /// </summary>
        public T DeserializeXmlString<T>(string strXml)
        {
            using (StringReader reader = new StringReader(strXml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
