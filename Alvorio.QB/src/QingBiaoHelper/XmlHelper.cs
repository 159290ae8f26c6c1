/*
 * Wraps an XmlDocument that is loaded from a file path, from XML text, or from a file holding
 * AES-encrypted text. Most load failures are swallowed, so callers get an empty document rather
 * than an exception.
 */
using Alvorio.QB.QingBiaoCommon;
using log4net;
using System;
using System.IO;
using System.Xml;

namespace Alvorio.QB.QingBiaoHelper
{
    public class XmlHelper
    {
        private static ILog logger;

        static XmlHelper()
        {
            XmlHelper.logger = LogManager.GetLogger(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36104));
        }

        /// <summary>
        /// When bCreate is true, nothing is loaded and doc starts empty. A failed load is silently
        /// ignored.
        /// </summary>
        public XmlHelper(string spath, bool bCreate = false)
        {
            this.path = spath;
            this.doc = new XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                if (!bCreate)
                {
                    this.doc.Load(this.path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A call with a single string argument binds here rather than to the path constructor,
        /// because that one would need its optional parameter filled. path stays empty.
        /// </summary>
        public XmlHelper(string xmlData)
        {
            this.doc = new XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                this.doc.LoadXml(xmlData);
            }
            catch
            {
                // If the text isn't XML, it is retried as a path or URI to load.
                try
                {
                    this.doc.Load(xmlData);
                }
                catch
                {
                }
            }
        }

        public XmlHelper(string spath, int _IsAES)
        {
            this.path = spath;
            this.doc = new XmlDocument();
            this.doc.XmlResolver = null;
            try
            {
                // Only a value of 1 means the file holds encrypted text to decrypt before parsing;
                // any other value loads the file as plain XML.
                if (_IsAES == 1)
                {
                    string decryptedXml;
                    using (StreamReader streamReader = new StreamReader(spath))
                    {
                        string encryptedText = streamReader.ReadToEnd();
                        decryptedXml = (new AES()).AESDecrypt(encryptedText);
                        streamReader.Close();
                    }
                    this.doc.LoadXml(decryptedXml);
                }
                else
                {
                    this.doc.Load(spath);
                }
            }
            catch (Exception exception)
            {
                // Read and decrypt failures are only logged at debug level, leaving doc empty.
                XmlHelper.logger.DebugFormat(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(36060) + exception.Message + Environment.NewLine + exception.StackTrace, new object[0]);
            }
        }

        public XmlDocument doc;

        public string path = string.Empty;
    }
}
