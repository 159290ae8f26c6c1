/*
 * Imports a bid file: the XML passed to ImportZBFile carries a base64 zip in a CTFNode or
 * ZBFileNode element, which ResolveZBFile writes out and unzips under a per-unit, per-section temp
 * folder, returning the ZBFile.xml path inside it. SeparateZBFile then derives an economic and a
 * technical XML from it, either by dropping the other kind's children under 评价工作记录区 or, for the
 * economic side, by taking a listed .ctf entry. Both paths go to ImportEvalData, after which
 * export-object attributes from the economic file are written onto the current section record. The
 * temp root is fixed in the constructor from PingBiao_ParamManage.Default, so those settings must
 * be set before construction.
 */
using System;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.IO;
using System.Data.Common;
namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        protected ZTBIntelEvalHelper ziEvalHelper;
        protected string m_sRootDirPath;

        /// <summary>
        /// Captured once at construction; the section query in ImportZBFile reads
        /// PingBiao_ParamManage.Default.BiaoDuanGuid again instead of this field.
        /// </summary>
        protected string m_sBiaoDuanGuid;
        protected string m_sDanWeiGuid;
        protected string m_sDanWeiName;
        public ZTBFileImport(ZTBIntelEvalHelper p_ztbIntelEvalHelper)
        {
            ziEvalHelper = p_ztbIntelEvalHelper;
            m_sBiaoDuanGuid = Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.BiaoDuanGuid;
            m_sDanWeiGuid = Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.DanWeiGuid;
            m_sDanWeiName = Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.DanWeiName;
            //设置跟路径
            m_sRootDirPath = Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.ClientFilesDirPath
                 + @"\Temp\" + Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.DanWeiGuid + @"\" + this.m_sBiaoDuanGuid;
        }

        public virtual void ImportZBFile(string p_sZBFilePath)
        {
            string sZBFileExtractPath = "";//存放从投标文件中解压缩出的文件路径
            string sEco_ZbFilePath = "";//存放经济评分文件路径
            string sTech_ZbFilePath = "";//存放技术评分文件路径
            if (!File.Exists(p_sZBFilePath))
            {
                throw new Exception("指定的投标文件(" + p_sZBFilePath);
            }
            // "<root>\ZB" is wiped and recreated so no files from a previous import remain;
            // ResolveZBFile places the zip beside it as "<root>\ZB.zip".
            string sZBFileTempPath = m_sRootDirPath + @"\ZB";
            if (Directory.Exists(sZBFileTempPath))
            {
                Directory.Delete(sZBFileTempPath, true);
            }
            Directory.CreateDirectory(sZBFileTempPath);
            sZBFileExtractPath = ResolveZBFile(p_sZBFilePath, sZBFileTempPath);
            // ResolveZBFile only builds the ZBFile.xml path, so whether unzipping produced it is
            // checked here.
            if (!File.Exists(sZBFileExtractPath))
            {
                throw new Exception("投标文件解析失败：" + sZBFileExtractPath);
            }
            SeparateZBFile(sZBFileExtractPath, sZBFileTempPath, out sEco_ZbFilePath, out sTech_ZbFilePath);
            ImportEvalData(sEco_ZbFilePath, sTech_ZbFilePath);
            // The block below only runs when the economic file exists, which holds whenever
            // SeparateZBFile chose the source XML itself or saved 经济标.xml.
            if (File.Exists(sEco_ZbFilePath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(sEco_ZbFilePath); // 读取 XML 文档
                try
                {
                    // If the node or any attribute is missing, the resulting exception is caught
                    // below and the section record stays unchanged; load errors on the line above
                    // are not caught.
                    XmlNode xNodeIO = xmlDoc.SelectNodes("/document/业务信息/导出对象")[0];
                    PingBiao_BiaoDuan bdModel = PingBiao_BiaoDuan.QueryOne(ziEvalHelper.DBOptBase, "where 标段Guid=@标段Guid", new DBCmdParameter[]
                    {
                        new DBCmdParameter
                        {
                            ParameterName = "@标段Guid",
                            DbType = DbType.String,
                            Value = Alvorio.PingBiao.QingBiao.PingBiao_ParamManage.Default.BiaoDuanGuid
                        }
                    });
                    if (bdModel != null)
                    {
                        bdModel.ImportObjType = xNodeIO.Attributes["导出对象类型"].Value;
                        bdModel.ImportObjName = xNodeIO.Attributes["导出对象名称"].Value;
                        bdModel.EcoPath = xNodeIO.Attributes["经济标路径"].Value;
                        bdModel.SpecEcoPath = xNodeIO.Attributes["特殊经济标路径"].Value;
                        bdModel.TechPath = xNodeIO.Attributes["技术标路径"].Value;
                        bdModel.Save(ziEvalHelper.DBOptBase);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns "&lt;TempPath&gt;\ZBFile.xml" after decoding the embedded attachment to
        /// "&lt;TempPath&gt;.zip" and extracting it into TempPath; CTFNode is preferred, ZBFileNode
        /// is the fallback.
        /// </summary>
        protected virtual string ResolveZBFile(string p_sZBFilePath, string TempPath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(p_sZBFilePath); // 读取 XML 文档

            XmlNode ctfNode = xmlDoc.DocumentElement.SelectSingleNode("/document/CTFNode");
            if (ctfNode == null)
            {
                ctfNode = xmlDoc.DocumentElement.SelectSingleNode("/document/ZBFileNode");
            }
            if (ctfNode == null)
            {
                throw new Exception("投标文件没有包含附件内容");
            }
            string sZipFileFullName = TempPath + ".zip";
            // Invalid base64 throws FormatException here, before any file is touched.
            byte[] attachContent = Convert.FromBase64String(ctfNode.InnerText);

            FileStream zipFileStream = null;
            BinaryWriter bw = null;
            try
            {
                //保存投标附件内容 
                if (File.Exists(sZipFileFullName))
                    File.Delete(sZipFileFullName);
                zipFileStream = new FileStream(sZipFileFullName, FileMode.OpenOrCreate, FileAccess.Write);
                bw = new BinaryWriter(zipFileStream);
                bw.Write(attachContent);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (bw != null)
                {
                    bw.Close();
                }
                if (zipFileStream != null)
                {
                    zipFileStream.Close();
                }

            }
            TempPath = TempPath + "\\";
            // This removes the folder ImportZBFile just created, so the extraction step determines
            // what the folder holds.
            if (Directory.Exists(TempPath))
            {
                Directory.Delete(TempPath, true);
            }
            Alvorio.ZTBIntelligentEvaluation.Common.ZipFile.UnZipFile(sZipFileFullName, TempPath, "");

            return TempPath + "ZBFile.xml";
        }
        /// <summary>
        /// Chooses the economic file in three ways: the source XML itself when 初始文件存放节点 is absent,
        /// the first 开标一览记录表.ctf entry when it resolves inside the temp folder and exists, or a
        /// 经济标.xml copy with 技术标 children removed; the technical file is always a 技术标.xml copy with
        /// 经济标 children removed.
        /// </summary>
        protected virtual void SeparateZBFile(string p_sAttachFilePath, string p_sTempPath, out string p_sEco_ZbFilePath, out string p_sTech_ZbFilePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            //================加载投标文件对应的XML数据文件========================
            xmlDoc.Load(p_sAttachFilePath); // 读取 XML 文档

            if (xmlDoc.SelectSingleNode("/document/初始文件存放节点") == null)
            {
                // This document was loaded only to test for the node.
                xmlDoc.RemoveAll();
                p_sEco_ZbFilePath = p_sAttachFilePath;
            }
            else
            {
                p_sEco_ZbFilePath = "";
                /////////////////////////解析经济标对应的ctf文件/////////////////////
                XmlDocument xmlDoc_eco = new XmlDocument();
                xmlDoc_eco.Load(p_sAttachFilePath);
                XmlNodeList DuiHuaFileNodeList = xmlDoc_eco.SelectNodes("/document/初始文件存放节点/DuiHuaFile");
                foreach (XmlNode DuiHuaFileNode in DuiHuaFileNodeList)
                {
                    if (DuiHuaFileNode.Attributes["类型"].Value == "开标一览记录表.ctf")
                    {
                        string sCandidatePath = p_sTempPath + @"\" + DuiHuaFileNode.Attributes["文件名称"].Value;
                        if (IsPathUnderDir(p_sTempPath, sCandidatePath))
                        {
                            p_sEco_ZbFilePath = sCandidatePath;
                        }
                        // The loop stops at the first matching entry even when its path was
                        // rejected, leaving the path empty.
                        break;
                    }
                }
                // File.Exists("") is false, so a rejected or missing .ctf path falls back to
                // building 经济标.xml.
                if (!File.Exists(p_sEco_ZbFilePath))
                {
                    //===========================分离经济标评价工作记录信息文件=================================//
                    XmlNodeList xNodeListEco = xmlDoc_eco.SelectSingleNode("/document/评价工作记录区").ChildNodes;
                    for (int iNodeIter = 0; iNodeIter < xNodeListEco.Count; iNodeIter++)
                    {
                        XmlNode ecoNode = xNodeListEco[iNodeIter];
                        if (ecoNode.Name == "技术标")
                        {
                            ecoNode.ParentNode.RemoveChild(ecoNode);
                            // ChildNodes is live, so removal shifts later siblings down; for
                            // children [技术标, 经济标], index 0 is removed, the counter goes to -1 and
                            // then back to 0, so 经济标 is still examined instead of skipped.
                            iNodeIter--;
                        }
                    }
                    p_sEco_ZbFilePath = p_sTempPath + @"\经济标.xml";
                    if (File.Exists(p_sEco_ZbFilePath))
                        File.Delete(p_sEco_ZbFilePath);
                    xmlDoc_eco.Save(p_sEco_ZbFilePath);
                }
            }

            //===========================分离技术标评价工作记录信息文件=================================//
            XmlDocument xmlDoc_tech = new XmlDocument();
            xmlDoc_tech.Load(p_sAttachFilePath);
            XmlNodeList xNodeListTech = xmlDoc_tech.SelectSingleNode("/document/评价工作记录区").ChildNodes;
            // Same live-list index handling as the economic loop, removing 经济标 nodes this time.
            for (int iter = 0; iter < xNodeListTech.Count; iter++)
            {
                XmlNode techNode = xNodeListTech[iter];
                if (techNode.Name == "经济标")
                {
                    techNode.ParentNode.RemoveChild(techNode);
                    iter--;
                }
            }
            p_sTech_ZbFilePath = p_sTempPath + @"\技术标.xml";
            if (File.Exists(p_sTech_ZbFilePath))
                File.Delete(p_sTech_ZbFilePath);
            xmlDoc_tech.Save(p_sTech_ZbFilePath);
        }

        /// <summary>
        /// Returns true only when p_sPath resolves inside p_sBaseDir; any exception while resolving
        /// counts as false.
        /// </summary>
        private static bool IsPathUnderDir(string p_sBaseDir, string p_sPath)
        {
            try
            {
                // The appended separator stops sibling prefixes from matching: base "C:\T\ZB"
                // becomes "C:\T\ZB\", so "C:\T\ZB2\a" fails, and "C:\T\ZB\..\x.ctf" resolves to
                // "C:\T\x.ctf" and fails too.
                string sBase = Path.GetFullPath(p_sBaseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string sFull = Path.GetFullPath(p_sPath);
                return sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
