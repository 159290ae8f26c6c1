/*
 * Imports a .ztb tender package. The package is split into a freshly recreated working folder, and
 * the extracted technical and business files go to ImportZBFile. The technical XML's opening guid
 * is then written onto the newest matching opening record of the current section. The other
 * methods also read the technical XML: ImportFeiBiaoReason replaces the section's rejection
 * reasons, ImportZBInfoMx saves scoring points, and InitReadPFDInfo maps one node's attributes
 * onto a new scoring-point entity. All of them key rows on m_sBiaoDuanGuid and write through
 * ziEvalHelper.DBOptBase.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Data;

using Alvorio.ZTBIntelligentEvaluation.DataBase.DBOperate;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {

        #region 导入文件

        /// <summary>
        /// 导入招标文件
        /// 解压招标文件到当前目录下,并用文件夹名称为投标文件命名
        /// </summary>
        /// <param name="p_sTBFilePath">此参数为.ztb格式文件路径</param>
        public virtual void ImportTBFile(string p_sTBFilePath)
        {
            // A missing package stops the import before the working folder is touched.
            if (!File.Exists(p_sTBFilePath))
            {
                throw new Exception("exp01:" + p_sTBFilePath);
            }

            // The folder is deleted and recreated so that files from an earlier import cannot mix
            // with this one.
            string tech_zbName = m_sRootDirPath + @"\zb.ztb\";
            if (Directory.Exists(tech_zbName))
            {
                Directory.Delete(tech_zbName, true);
            }
            Directory.CreateDirectory(tech_zbName);

            string biaoDuanXmlFileName;
            string techZbFilePath;
            string bussZbFilePath;
            // SeparateTBFile fills three out values; only the technical and business paths are
            // used afterwards.
            SeparateTBFile(p_sTBFilePath, tech_zbName, out biaoDuanXmlFileName, out techZbFilePath, out bussZbFilePath);

            ImportZBFile(techZbFilePath, bussZbFilePath);

            // With no technical file there is no opening guid to read, so the method ends after
            // ImportZBFile has run.
            if (!File.Exists(techZbFilePath))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(techZbFilePath);
            // Any exception here, such as a missing tender/opening node or guid attribute, ends
            // the method with the record left unchanged.
            try
            {
                string zhongBiaoCompanyGuid = xmlDoc.SelectNodes("tender/opening")[0].Attributes["guid"].Value;

                // The query keeps only records of this section whose zhongbiaocompanyguid is
                // already non-empty, newest createdate first, and that value is then overwritten.
                PingBiao_KaiBiaoTouBiao pingBiao_KaiBiaoTouBiao = PingBiao_KaiBiaoTouBiao.QueryOne(ziEvalHelper.DBOptBase, "where biaoduanguid=@biaoduanguid and zhongbiaocompanyguid is not null and zhongbiaocompanyguid!='' order by createdate desc",
                    new DBCmdParameter { ParameterName = "biaoduanguid", DbType = DbType.String, Value = m_sBiaoDuanGuid },
                    new DBCmdParameter { ParameterName = "companyguid", DbType = DbType.String, Value = m_sDanWeiGuid });
                pingBiao_KaiBiaoTouBiao.zhongbiaocompanyguid = zhongBiaoCompanyGuid;
                pingBiao_KaiBiaoTouBiao.Update(ziEvalHelper.DBOptBase);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 读取评分点信息
        /// </summary>
        /// <param name="node"></param>
        protected virtual PingBiao_PFD InitReadPFDInfo(XmlNode node)
        {
            PingBiao_PFD pFD = new PingBiao_PFD();
            // A new guid is made on each call, so PFDGuid equals RowGuid and re-reading the same
            // node gives a different identity.
            pFD.RowGuid = Guid.NewGuid().ToString();
            pFD.PFDGuid = pFD.RowGuid;
            pFD.BiaoDuanGuid = m_sBiaoDuanGuid;
            pFD.PFDName = CommonFunctions.GetAttributeName(node, "name", "");
            pFD.pfdcode = CommonFunctions.GetAttributeName(node, "code", "");
            pFD.levelno = FiniStrings.StrToInt(CommonFunctions.GetAttributeName(node, "levelno", "0"));
            pFD.usescore = FiniStrings.StrToInt(CommonFunctions.GetAttributeName(node, "usescore", "0"));
            // A fenzhi or maxfenzhi value that is not numeric text makes Convert.ToDecimal throw a
            // FormatException.
            pFD.fenzhi = Convert.ToDecimal(CommonFunctions.GetAttributeName(node, "fenzhi", "0"));
            pFD.maxfenzhi = Convert.ToDecimal(CommonFunctions.GetAttributeName(node, "maxfenzhi", "0"));
            pFD.isset = CommonFunctions.GetAttributeName(node, "isset", "0");
            pFD.psqlconvert = CommonFunctions.GetAttributeName(node, "psqlconvert", "");
            pFD.target = CommonFunctions.GetAttributeName(node, "target", "");
            pFD.datatype = CommonFunctions.GetAttributeName(node, "datatype", "");
            pFD.billid = CommonFunctions.GetAttributeName(node, "billid", "");
            pFD.createtime = CommonFunctions.GetAttributeName(node, "createtime", "");
            pFD.ordernum = FiniStrings.StrToInt(CommonFunctions.GetAttributeName(node, "ordernum", "0"));
            // The parent comes from a non-empty pguid first, then from pid, else it is "". For
            // example, pguid="" and pid="A1" gives "A1".
            if (node.Attributes["pguid"] != null && !string.IsNullOrEmpty(node.Attributes["pguid"].Value))
            {
                pFD.parentguid = node.Attributes["pguid"].Value;
            }
            else
            {
                pFD.parentguid = node.Attributes["pid"] == null ? "" : node.Attributes["pid"].Value;
            }
            pFD.operatorname = CommonFunctions.GetAttributeName(node, "operatorname", "0");
            // When the node has no pointnum attribute, 2 is used.
            pFD.pointnum = FiniStrings.StrToInt(CommonFunctions.GetAttributeName(node, "pointnum", "2"));
            pFD.pservicename = CommonFunctions.GetAttributeName(node, "pservicename", "");
            pFD.psqlwhere = CommonFunctions.GetAttributeName(node, "psqlwhere", "");

            return pFD;
        }

        /// <summary>
        /// 导入废标理由
        /// </summary>
        /// <param name="p_sTech_ZbFilePath"></param>
        protected virtual void ImportFeiBiaoReason(string p_sTech_ZbFilePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(p_sTech_ZbFilePath);
            XmlNodeList nodeList = xmlDoc.SelectNodes("tender/disabled");
            // The section's existing reasons are removed first, so running the import again
            // replaces them instead of duplicating them. Single quotes in the guid are doubled for
            // the SQL literal.
            ziEvalHelper.DBOptBase.ExecuteNonQuery("delete from PingBiao_ZB_FBTK where biaoduanguid='" + (m_sBiaoDuanGuid ?? "").Replace("'", "''") + "'");

            for (int i = 0; i < nodeList.Count; i++)
            {
                PingBiao_ZB_FBTK ZB_FBTK = new PingBiao_ZB_FBTK();
                ZB_FBTK.RowGuid = Guid.NewGuid().ToString();
                ZB_FBTK.BiaoDuanGuid = m_sBiaoDuanGuid;
                // The orderno and description attributes are read directly, so a disabled node
                // lacking either throws.
                ZB_FBTK.OrderNum = FiniStrings.StrToInt(nodeList[i].Attributes["orderno"].Value);
                ZB_FBTK.FeiBiaoReason = nodeList[i].Attributes["description"].Value;
                ZB_FBTK.Insert(ziEvalHelper.DBOptBase);
            }
        }

        /// <summary>
        /// 导入评分项
        /// </summary>
        /// <param name="p_sTech_ZbFilePath"></param>
        protected virtual void ImportZBInfoMx(string p_sTech_ZbFilePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(p_sTech_ZbFilePath);
            // Only direct dir children of /tender/dirs are read, in document order. If
            // /tender/dirs is absent, SelectSingleNode returns null and the SelectNodes call
            // throws.
            foreach (XmlNode dirEle in xmlDoc.SelectSingleNode("/tender/dirs").SelectNodes("dir"))
            {
                PingBiao_PFD ZB_PFD = this.InitReadPFDInfo(dirEle);
                // Each node is saved on its own. Parent links come from its pguid or pid
                // attribute, not from XML nesting.
                ZB_PFD.Save(ziEvalHelper.DBOptBase);
            }
        }

        #endregion

    }

}
