/*
 * Pulls the declaration attachment out of a bid file, splits it into an economic part and a
 * technical part, and imports the economic part. ImportBDFile resets a TempDir under
 * m_sRootDirPath, then uses RestoreFileFromXtr to decode the base64 text of the attachment element
 * into tbEco.xml in the root folder. SeparateBDFile then either unzips that file into TempDir or,
 * for plain XML, streams it into two new XML files that share the same root element and
 * attributes. SeparateBDFile writes into TempDir, so it depends on ImportBDFile having recreated
 * that folder first.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections.Specialized;
using System.Xml.XPath;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Data.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBCmd;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBOperate;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using System.Security.Cryptography;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        public virtual void ImportBDFile(string p_sTBFilePath)
        {
            string sTempDir;
            string sZBFilePath;
            string sBDFilePath;
            string sEco_TbFilePath;
            string sTech_TbFilePath;
            string sBiaoShuFilePath;

            if(!File.Exists(p_sTBFilePath))
                throw new Exception("不存在文件:"+p_sTBFilePath);

            // Deleting and recreating TempDir means archive extraction in SeparateBDFile starts
            // from an empty folder.
            sTempDir = m_sRootDirPath + @"\TempDir";
            if(Directory.Exists(sTempDir))
                Directory.Delete(sTempDir,true);
            Directory.CreateDirectory(sTempDir);

            sZBFilePath = ResolveZBFile(p_sTBFilePath, sTempDir);
            if (!File.Exists(sZBFilePath))
                throw new Exception("不存在文件:" + sZBFilePath);

            // This file sits in the root folder, outside TempDir. RestoreFileFromXtr opens it with
            // FileMode.Create, so if several matching elements exist, the last one decoded wins.
            sBDFilePath = m_sRootDirPath + @"\tbEco.xml";

            //处理投标文件引用的声明文件
            XmlTextReader xtr=null;

            try
            {
                xtr = new XmlTextReader(p_sTBFilePath);
                // With no resolver, external DTDs and entities referenced by the bid file are not
                // fetched.
                xtr.XmlResolver = null;
                //读取内容
                while (xtr.Read())
                {
                    if (xtr.Name == "投标文件引用的商务、技术等声明文件")
                    {
                        RestoreFileFromXtr(sBDFilePath, xtr);
                    }
                }
            }
            finally
            {
                if (xtr != null)
                    xtr.Close();
            }

            // The out paths point where the split parts are expected; they are not guaranteed to
            // exist.
            SeparateBDFile(sBDFilePath,
                out sEco_TbFilePath,
                out sTech_TbFilePath,
                out sBiaoShuFilePath);

            //如果存在经济标，则导入声明文件
            if (File.Exists(sEco_TbFilePath))
            {
                // In the plain-XML branch the XmlTextWriter already creates the economic file when
                // it is constructed, so this check mainly skips archives that hold no tbEco.xml.
                ImportEchoFile("3", this.m_sBiaoDuanGuid, "投标文件引用的商务技术声明.zip", "投标文件引用的商务技术声明.zip", sEco_TbFilePath, "1.0", "");
            }
        }

        /// <summary>
        /// Decodes the current element's text as base64 in fixed-size chunks and appends the bytes
        /// to AttachFilePath. It returns the number of characters read, not bytes written, and
        /// ImportBDFile ignores the value.
        /// </summary>
        protected virtual int RestoreFileFromXtr(string AttachFilePath, XmlTextReader xtr)
        {
            FileStream fs = null;
            BinaryWriter bw = null;
            int nRestored = 0;

            int nBufferedChars = 2048;
            char[] cBuffered = new char[nBufferedChars];
            int iRead = 0;

            byte[] cb = new byte[nBufferedChars];

            string sNodeName = xtr.Name;

            try
            {
                fs = new FileStream(AttachFilePath, FileMode.Create,
                    FileAccess.Write);
                bw = new BinaryWriter(fs);

                // A full chunk of 2048 unbroken base64 characters is a multiple of 4, so it
                // decodes on its own: 2048 characters become 1536 bytes.
                while ((iRead = xtr.ReadChars(cBuffered, 0, nBufferedChars)) > 0)
                {

                    nRestored += iRead;
                    cb = Convert.FromBase64String(
                            new string(cBuffered, 0, iRead));
                    bw.Write(cb);
                    bw.Flush();
                    // Stops once the reader has moved onto a node with a different, non-empty
                    // name.
                    if (xtr.Name != sNodeName && xtr.Name != "")
                    {
                        break;
                    }
                }

                return nRestored;

            }
            catch
            {
                // Any failure, including invalid base64, surfaces only as this generic exception,
                // and bytes already written remain in the file.
                throw new Exception("文件恢复失败");
            }
            finally
            {
                if (bw != null) bw.Close();
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Splits the restored attachment according to its first two bytes. Every out path starts
        /// as an empty string and is then set to a fixed name under TempDir.
        /// </summary>
        protected virtual void SeparateBDFile(string p_sBDFilePath,
            out string Eco_TbFilePath, //从p_sTBFilePath 分离出的经济标投标文件
            out string Tech_TbFilePath,//从p_sTBFilePath 分离出的技术标投标文件
            out string BiaoShuFilePath //从p_sTBFilePath 分离出的投标书文件

            )
        {
            string sInputDir;

            sInputDir = m_sRootDirPath + "\\TempDir";
            Eco_TbFilePath = "";
            Tech_TbFilePath = "";
            BiaoShuFilePath = "";
            FileStream fs = null;

            byte[] cJudge = new byte[2];

            try
            {
                fs = File.OpenRead(p_sBDFilePath);
                // Only two bytes are read. A shorter file leaves the unread bytes at zero, which
                // sends it down the XML branch.
                fs.Read(cJudge, 0, 2);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            //前两个字节为PK时为压缩文件，直接解压
            if (cJudge[0] == 80 && cJudge[1] == 75)
            {
                // The three paths are the names expected inside the archive. Nothing here checks
                // that they were extracted.
                ZipFile.UnZipFile(p_sBDFilePath, sInputDir, "");
                Tech_TbFilePath = sInputDir + "\\tbTech.xml";
                BiaoShuFilePath = sInputDir + "\\tbFile.rar";
                Eco_TbFilePath = sInputDir + "\\tbEco.xml";
            }
            else
            {
                // This name differs from the archive branch's tbEco.xml, so the caller checks
                // whichever name applies.
                Eco_TbFilePath = sInputDir + "\\工程关键经济指标.xml";

                //如果经济标已存在则删除
                if (File.Exists(Eco_TbFilePath))
                {
                    File.Delete(Eco_TbFilePath);
                }

                //对技术标进行判断
                Tech_TbFilePath = sInputDir + "\\tbTech.xml";

                //如果技术标已存在则删除
                if (File.Exists(Tech_TbFilePath))
                {
                    File.Delete(Tech_TbFilePath);
                }

                //不是压缩文件的走下面的过程
                XmlReaderSettings setting = new XmlReaderSettings();
                // Fragment conformance lets the reader accept content that is not a single
                // well-formed document.
                setting.ConformanceLevel = ConformanceLevel.Fragment;
                setting.IgnoreWhitespace = true;
                setting.IgnoreComments = true;

                XmlReader xtr = XmlReader.Create(p_sBDFilePath, setting);//读
                XmlWriter xtw = new XmlTextWriter(Eco_TbFilePath, Encoding.Default);
                XmlWriter xtw2 = new XmlTextWriter(Tech_TbFilePath, Encoding.Default);
                try
                {
                    while (xtr.Read())
                    {
                        if (xtr.NodeType == XmlNodeType.Element)
                        {
                            if (xtr.Name == "投标文件信息")
                            {
                                //将Xml投标文件信息的元素加入到xtw,xtw2
                                string sRootName = xtr.Name;
                                // The attributes are buffered first so that both writers get the
                                // same list after the declaration and the start tag.
                                NameValueCollection attrList = new NameValueCollection();

                                while (xtr.MoveToNextAttribute())
                                {
                                    string attrName = xtr.Name;
                                    string attrValue = xtr.Value;


                                    attrList.Add(attrName, attrValue);
                                }

                                xtw.WriteRaw("<?xml version=\"1.0\" encoding=\"gb2312\"?>");
                                xtw2.WriteRaw("<?xml version=\"1.0\" encoding=\"gb2312\"?>");

                                // The root element is left open here and is closed later by the
                                // branch that finishes each file. That branch only works if this
                                // element comes first.
                                xtw.WriteStartElement(sRootName);
                                xtw2.WriteStartElement(sRootName);

                                foreach (string attr in attrList)
                                {
                                    xtw2.WriteAttributeString(attr, attrList[attr]);
                                    xtw.WriteAttributeString(attr, attrList[attr]);
                                }
                            }
                            else if (xtr.Name == "是否采用电子合同")
                            {
                                // The technical file gets this element and the sections gathered
                                // below, and then its root is closed.
                                xtw2.WriteNode(xtr.ReadSubtree(), true);

                                //重新开启一个XmlReader用于读取Xml文件，主要是分离节点
                                using (XmlReader xtr2 = XmlReader.Create(p_sBDFilePath, setting))
                                {
                                    //读取内容
                                    while (xtr2.Read())
                                    {
                                        if (xtr2.Name == "经济技术标")
                                        {
                                            xtw2.WriteNode(xtr2.ReadSubtree(), true);
                                        }

                                        if (xtr2.Name == "无形式响应的评分标准")
                                        {
                                            xtw2.WriteNode(xtr2.ReadSubtree(), true);
                                        }
                                    }
                                }
                                xtw2.WriteEndElement();
                            }
                            else if (xtr.Name == "分离后投标文件信息")
                            {
                                // The economic file receives only this subtree under the shared
                                // root, which is closed right after.
                                xtw.WriteNode(xtr.ReadSubtree(), true);
                                xtw.WriteEndElement();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Closing the writers flushes both output files, even when the loop throws.
                    xtr.Close();
                    if (xtw != null) xtw.Close();
                    if (xtw2 != null) xtw2.Close();
                }
            }

        }

    }
}
