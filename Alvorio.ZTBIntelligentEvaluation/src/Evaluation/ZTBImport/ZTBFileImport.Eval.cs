namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 导入已拆分的技术标/经济标
        /// </summary>
        protected virtual void ImportZBFile(string p_sTech_ZbFilePath, string p_sEco_ZbFilePath)
        {
            ImportEvalData(p_sEco_ZbFilePath, p_sTech_ZbFilePath);
        }

        /// <summary>
        /// 导入评标数据: the evaluation method (IPB_LE), the rejection clauses (tender/disabled)
        /// and the scoring points (tender/dirs) of the technical part, each where the file holds it.
        /// </summary>
        protected virtual void ImportEvalData(string p_sEco_ZbFilePath, string p_sTech_ZbFilePath)
        {
            if (!System.IO.File.Exists(p_sTech_ZbFilePath))
            {
                return;
            }
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(p_sTech_ZbFilePath);
            ImportPBBFSetting(p_sTech_ZbFilePath);
            if (doc.SelectSingleNode("tender/disabled") != null)
            {
                ImportFeiBiaoReason(p_sTech_ZbFilePath);
            }
            if (doc.SelectSingleNode("/tender/dirs") != null)
            {
                ImportZBInfoMx(p_sTech_ZbFilePath);
            }
        }
    }
}
