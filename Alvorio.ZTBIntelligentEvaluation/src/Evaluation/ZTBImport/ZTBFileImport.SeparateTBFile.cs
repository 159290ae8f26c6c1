/*
 * Splits a tender package into an economic part and a technical part, or unzips it when it is
 * already a ZIP archive. A plain XML package is streamed once; each PBPRO_ATTACHMENTCUR element
 * opens a "Cur" element in both outputs and copies its attributes. PBPRO_ATTACHMENTCUR_END closes
 * the technical output, and PBPRO_OPENTECH closes the economic one. The output paths are fixed
 * names inside the temp folder, handed back through out parameters.
 */
using System;
using System.IO;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.Collections.Specialized;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    /// <summary>
    /// 招投标文件导入通用方法
    /// </summary>
    public partial class ZTBFileImport
    {
        #region 拆分开标信息文件

        /// <summary>
        /// 拆分定稿文件
        /// </summary>
        /// <param name="p_sTBFilePath">招投标信息包文件路径</param>
        /// <param name="TempPath">临时文件夹路径</param>
        /// <param name="Eco_TbFilePath">经济标</param>
        /// <param name="Tech_TbFilePath">开标文件路径</param>
        /// <param name="BiaoShuFilePath">报价表</param>
        protected virtual void SeparateTBFile(string p_sTBFilePath, string TempPath, out string Eco_TbFilePath, out string Tech_TbFilePath, out string BiaoShuFilePath)
        {
            //如果文件是压缩文件，先解压
            FileStream openingFile = File.OpenRead(p_sTBFilePath);
            // Reads only the first two bytes to sniff the format; the stream is closed before any
            // further reading.
            byte[] _Bytes = new byte[2];
            openingFile.Read(_Bytes, 0, 2);
            openingFile.Close();

            // A ZIP archive starts with the ASCII signature "PK", so such input is taken as
            // already split.
            if (_Bytes[0] == 'P' && _Bytes[1] == 'K')
            {
                //UnZipFile
                Alvorio.ZTBIntelligentEvaluation.Common.ZipFile.UnZipFile(p_sTBFilePath, TempPath, "");
                // Paths are joined by plain concatenation, so TempPath must end with a separator:
                // "tmp\" gives "tmp\SEQTB_ECONOMIC.BID". These files are expected to exist in the
                // extracted archive.
                Eco_TbFilePath = TempPath + "SEQTB_ECONOMIC.BID";                                      //经济标
                Tech_TbFilePath = TempPath + "SEQTB_TECH.BID";                                          //开标
                BiaoShuFilePath = TempPath + "SEQTB_TENDERBIDLIST.BID";
                return;
            }
            else
            {
                // Clears results left in the same temp folder by an earlier split.
                Eco_TbFilePath = TempPath + "SEQTB_ECONOMIC.BID";                                      //经济标
                if (File.Exists(Eco_TbFilePath))
                    File.Delete(Eco_TbFilePath);
                Tech_TbFilePath = TempPath + "SEQTB_TECH.BID";                                  //开标
                if (File.Exists(Tech_TbFilePath))
                    File.Delete(Tech_TbFilePath);
                // A plain XML package has no quote-list file, so callers get an empty path here.
                BiaoShuFilePath = "";
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            // Fragment conformance lets the package hold several top-level elements without a
            // single root.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;


            // Both outputs are written as UTF-16.
            XmlTextWriter EcoWrite = new XmlTextWriter(Eco_TbFilePath, System.Text.Encoding.Unicode);
            XmlTextWriter TechWrite = new XmlTextWriter(Tech_TbFilePath, System.Text.Encoding.Unicode);

            using (XmlReader reader = XmlReader.Create(p_sTBFilePath, settings))
            {
                try
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            //开始写入特殊
                            if (reader.Name == "PBPRO_ATTACHMENTCUR")
                            {
                                string _sTable = reader.Name;
                                NameValueCollection _fieldNVC = new NameValueCollection();


                                // Attributes are gathered first, so the reader's position does not
                                // change while the two writers are written in turn.
                                while (reader.MoveToNextAttribute())
                                {
                                    string _sField = reader.Name;
                                    string _sValue = reader.Value;
                                    _fieldNVC.Add(_sField, _sValue);
                                }

                                // The "Cur" element opened here is left open; a later END or
                                // OPENTECH element closes it, so those must come after this
                                // element in the source.
                                EcoWrite.WriteStartElement("Cur");
                                TechWrite.WriteStartElement("Cur");
                                EcoWrite.WriteAttributeString("Table", _sTable);
                                TechWrite.WriteAttributeString("Table", _sTable);

                                foreach (string key in _fieldNVC.Keys)
                                {
                                    EcoWrite.WriteAttributeString(key, _fieldNVC[key]);
                                    TechWrite.WriteAttributeString(key, _fieldNVC[key]);
                                }

                            }
                            else if (reader.Name == "PBPRO_ATTACHMENTCUR_END")
                            {
                                // ReadOuterXml moves the main reader past this element before the
                                // outer loop reads again.
                                TechWrite.WriteRaw(reader.ReadOuterXml());
                                //直接写入技术标
                                using (XmlReader reader2 = XmlReader.Create(p_sTBFilePath, settings))
                                {
                                    // A second reader rescans the source from the start and stops
                                    // at the first END marker. The flag is taken from the node the
                                    // reader rests on after each step, so the node that follows a
                                    // PBPRO_ATTACHMENTCUR element is copied raw into the technical
                                    // output.
                                    bool beginflag = false;

                                    while (reader2.Read())
                                    {
                                        if (reader2.Name == "PBPRO_ATTACHMENTCUR_END")
                                            break;

                                        if (beginflag)
                                            TechWrite.WriteRaw(reader2.ReadOuterXml());

                                        beginflag = reader2.Name == "PBPRO_ATTACHMENTCUR";

                                    }
                                }
                                // Closes the technical "Cur" element opened above.
                                TechWrite.WriteEndElement();
                            }
                            else if (reader.Name == "PBPRO_OPENTECH")
                            {
                                // Copies the PBPRO_OPENTECH element into the economic output, then
                                // closes its open "Cur" element.
                                EcoWrite.WriteRaw(reader.ReadOuterXml());
                                EcoWrite.WriteEndElement();
                            }
                        }

                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    reader.Close();

                    // The writers are closed in finally so both files are flushed and released
                    // even when reading fails.
                    EcoWrite.Close();
                    TechWrite.Close();
                }
            }


        }
        #endregion
    }
}
