/*
 * Validates an XML list file against an XSD by reading it through a validating reader, and any
 * reported problem fails it. It also keeps a file name and a number/name pair that Reset sets back
 * to empty strings.
 */
using System.Xml;
using System.Xml.Schema;

namespace AlvorioXSDCheck.Extern
{
    /// <summary>
    /// 清单文件的 XSD 校验：以给定的 XSD 文件校验清单 XML，有任一错误即不通过。
    /// </summary>
    public class FileXSDCheckEx
    {
        private string _xmFileName = "";
        private string _dwgcNo = "";
        private string _dwgcName = "";

        public void Reset()
        {
            _xmFileName = "";
            _dwgcNo = "";
            _dwgcName = "";
        }

        public void SetXmFileName(string xmFileName)
        {
            _xmFileName = xmFileName;
        }

        public void SetDwgcInfo(string dwgcNo, string dwgcName)
        {
            _dwgcNo = dwgcNo;
            _dwgcName = dwgcName;
        }

        public bool XSDCheckQD(string qdFile, string xsdFile)
        {
            // If either file is missing, the method returns false instead of throwing.
            if (!System.IO.File.Exists(qdFile) || !System.IO.File.Exists(xsdFile))
            {
                return false;
            }
            bool valid = true;
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            // A null target namespace takes the namespace declared in the XSD itself.
            settings.Schemas.Add(null, xsdFile);
            // Because a handler is attached, validation problems set the flag instead of throwing,
            // and reading goes on to the end. Malformed XML still throws.
            settings.ValidationEventHandler += (s, e) => valid = false;
            using (XmlReader reader = XmlReader.Create(qdFile, settings))
            {
                // Validation happens only as nodes are read, so the whole document must be read
                // through.
                while (reader.Read())
                {
                }
            }
            return valid;
        }
    }
}
