/*
 * Imports the evaluation-method settings from an XML file into the database for the record keyed
 * by m_sBiaoDuanGuid. The API/Param element's attributes and its EigenvalueConfig children fill
 * one PingBiao_Parameter row, which replaces any earlier row for that key. All PingBiao_PFD rows
 * for the key are then deleted and rebuilt from the ParamGroup list and the tech, business, price,
 * final and statistics lists, each item read through InitReadPFDInfo and tagged with an
 * AssignmentType. The parameter entity is filled first because its per-category Missfield strings
 * are read afterwards and can force each item's MissField to -100.
 */
using System;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 导入评标办法
        /// </summary>
        protected virtual void ImportPBBFSetting(string p_sTech_ZbFilePath)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(p_sTech_ZbFilePath);
            XmlNode xmlRoot = xmlDocument.DocumentElement;
            // The path is relative to the root element, so any root name is accepted here, whereas
            // the later SelectNodes calls on the document only match a root named IPB_LE.
            XmlNode xmlParam = xmlRoot.SelectSingleNode("API/Param");
            // Returning before any delete means a file without API/Param leaves the stored
            // parameter and item rows untouched.
            if (xmlParam == null)
            {
                return;
            }
            // Clears the previous parameter row so a re-import replaces it rather than adding a
            // second one; quotes are doubled for the SQL literal, and a null key becomes an empty
            // string.
            ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_Parameter WHERE TenderPlanGuid = '" + (m_sBiaoDuanGuid ?? string.Empty).Replace("'", "''") + "'");

            PingBiao_Parameter dbEntity_PingBiao_Parameter = new PingBiao_Parameter();
            // A fresh RowGuid on every import, so rows are never matched by id across imports; the
            // DELETE above is what prevents duplicates.
            dbEntity_PingBiao_Parameter.RowGuid = Guid.NewGuid().ToString();
            if (xmlParam.Attributes["FixConfig"] != null)
            {
                dbEntity_PingBiao_Parameter.FixConfig = xmlParam.Attributes["FixConfig"].Value;
            }
            dbEntity_PingBiao_Parameter.TenderPlanGuid = m_sBiaoDuanGuid;
            // These three attributes, and TechevaMaximum and TechevaMinimum below, are read
            // without a null check, so a Param lacking any of them throws NullReferenceException
            // after the parameter row has already been deleted.
            dbEntity_PingBiao_Parameter.TechevaEliminateItem = xmlParam.Attributes["TechevaEliminateItem"].Value;
            dbEntity_PingBiao_Parameter.BusiEvaEliminateItem = xmlParam.Attributes["BusiEvaEliminateItem"].Value;
            dbEntity_PingBiao_Parameter.PriceEliminateItem = xmlParam.Attributes["PriceEliminateItem"].Value;
            if (xmlParam.Attributes["AverageCalculationMethod"] != null)
            {
                dbEntity_PingBiao_Parameter.AverageCalculationMethod = xmlParam.Attributes["AverageCalculationMethod"].Value;
            }
            if (xmlParam.Attributes["AverageBenchmark"] != null)
            {
                dbEntity_PingBiao_Parameter.AverageBenchmark = xmlParam.Attributes["AverageBenchmark"].Value;
            }
            if (xmlParam.Attributes["FinalCalculationMethod"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalCalculationMethod = xmlParam.Attributes["FinalCalculationMethod"].Value;
            }
            if (xmlParam.Attributes["BuildMoneyCalculation"] != null)
            {
                dbEntity_PingBiao_Parameter.BuildMoneyCalculation = xmlParam.Attributes["BuildMoneyCalculation"].Value;
            }
            // Both attributes write BuildMoneyCalculation; when both are present, the
            // BuildMoneyCalculationType value is the one kept because it is assigned last.
            if (xmlParam.Attributes["BuildMoneyCalculationType"] != null)
            {
                dbEntity_PingBiao_Parameter.BuildMoneyCalculation = xmlParam.Attributes["BuildMoneyCalculationType"].Value;
            }
            dbEntity_PingBiao_Parameter.TechevaMaximum = xmlParam.Attributes["TechevaMaximum"].Value;
            dbEntity_PingBiao_Parameter.TechevaMinimum = xmlParam.Attributes["TechevaMinimum"].Value;
            if (xmlParam.Attributes["Totalpoint"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalCalculationTotalpoint = xmlParam.Attributes["Totalpoint"].Value;
            }
            if (xmlParam.Attributes["AverageDifferenceRate"] != null)
            {
                dbEntity_PingBiao_Parameter.AverageDifferenceRate = Convert.ToDouble(xmlParam.Attributes["AverageDifferenceRate"].Value);
            }
            if (xmlParam.Attributes["MinusRate"] != null)
            {
                dbEntity_PingBiao_Parameter.MinusRate = Convert.ToDouble(xmlParam.Attributes["MinusRate"].Value);
            }
            // The Param attribute Wheretodispose is stored as FinalCalculationMissfield, which
            // later decides the override for AssignmentType 9 final items.
            if (xmlParam.Attributes["Wheretodispose"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalCalculationMissfield = xmlParam.Attributes["Wheretodispose"].Value;
            }
            if (xmlParam.Attributes["BusiEvaMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.BusiEvaMissfield = xmlParam.Attributes["BusiEvaMissfield"].Value;
            }
            if (xmlParam.Attributes["PriceMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceMissfield = xmlParam.Attributes["PriceMissfield"].Value;
            }
            if (xmlParam.Attributes["StatisticsPriceMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.StatisticsPriceMissfield = xmlParam.Attributes["StatisticsPriceMissfield"].Value;
            }
            if (xmlParam.Attributes["TechevaMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.TechevaMissfield = xmlParam.Attributes["TechevaMissfield"].Value;
            }
            if (xmlParam.Attributes["UNCode"] != null)
            {
                dbEntity_PingBiao_Parameter.UNCode = xmlParam.Attributes["UNCode"].Value;
            }
            if (xmlParam.Attributes["TechAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.TechAllXRate = Convert.ToDouble(xmlParam.Attributes["TechAllXRate"].Value);
            }
            if (xmlParam.Attributes["TechAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.TechAllYRate = Convert.ToDouble(xmlParam.Attributes["TechAllYRate"].Value);
            }
            if (xmlParam.Attributes["ChangeUN"] != null)
            {
                dbEntity_PingBiao_Parameter.ChangeUN = xmlParam.Attributes["ChangeUN"].Value;
            }
            if (xmlParam.Attributes["BusiAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.BusiAllXRate = Convert.ToDouble(xmlParam.Attributes["BusiAllXRate"].Value);
            }
            if (xmlParam.Attributes["BusiAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.BusiAllYRate = Convert.ToDouble(xmlParam.Attributes["BusiAllYRate"].Value);
            }
            if (xmlParam.Attributes["PriceAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceAllXRate = Convert.ToDouble(xmlParam.Attributes["PriceAllXRate"].Value);
            }
            if (xmlParam.Attributes["PriceAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceAllYRate = Convert.ToDouble(xmlParam.Attributes["PriceAllYRate"].Value);
            }
            if (xmlParam.Attributes["FinalAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalAllXRate = Convert.ToDouble(xmlParam.Attributes["FinalAllXRate"].Value);
            }
            if (xmlParam.Attributes["FinalAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalAllYRate = Convert.ToDouble(xmlParam.Attributes["FinalAllYRate"].Value);
            }
            // PriceEvaMethod must be an integer string; a value such as "1.5" makes
            // Convert.ToInt32 throw.
            if (xmlParam.Attributes["PriceEvaMethod"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceEvaMethod = Convert.ToInt32(xmlParam.Attributes["PriceEvaMethod"].Value);
            }
            // The four Name checks are independent ifs, so a config whose Name matches none is
            // ignored, and a repeated Name overwrites the earlier value because the last match
            // wins.
            foreach (XmlNode xmlEigenvalueConfig in xmlDocument.SelectNodes("IPB_LE/API/Param/EigenvalueConfig"))
            {
                // Every EigenvalueConfig must carry Name and Value attributes; a missing one
                // throws NullReferenceException.
                if (xmlEigenvalueConfig.Attributes["Name"].Value.ToString() == "BuildMoneyFloatRatio")
                {
                    // An empty Value is skipped rather than parsed, leaving the property as it
                    // was.
                    if (!string.IsNullOrEmpty(xmlEigenvalueConfig.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.BuildMoneyFloatRatio = Convert.ToDouble(xmlEigenvalueConfig.Attributes["Value"].Value);
                    }
                }
                if (xmlEigenvalueConfig.Attributes["Name"].Value.ToString() == "MaxPointIsOneRefValue")
                {
                    if (!string.IsNullOrEmpty(xmlEigenvalueConfig.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.MaxPointIsOneRefValue = Convert.ToDouble(xmlEigenvalueConfig.Attributes["Value"].Value);
                    }
                }
                if (xmlEigenvalueConfig.Attributes["Name"].Value.ToString() == "RejectRate")
                {
                    if (!string.IsNullOrEmpty(xmlEigenvalueConfig.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.RejectRate = Convert.ToDouble(xmlEigenvalueConfig.Attributes["Value"].Value);
                    }
                }
                if (xmlEigenvalueConfig.Attributes["Name"].Value.ToString() == "MinusRateMaximum")
                {
                    if (!string.IsNullOrEmpty(xmlEigenvalueConfig.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.MinusRateMaximum = Convert.ToDouble(xmlEigenvalueConfig.Attributes["Value"].Value);
                    }
                }
            }
            // The parameter row is saved before the items, and the in-memory entity is still
            // consulted below for the Missfield overrides.
            dbEntity_PingBiao_Parameter.Save(ziEvalHelper.DBOptBase);

            // Item rows for the key are cleared once here; every loop below only appends, so all
            // five lists together make up the new set.
            ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_PFD WHERE BiaoDuanGuid = '" + (m_sBiaoDuanGuid ?? string.Empty).Replace("'", "''") + "'");

            // Groups carry their AssignmentType on the group element, unlike the typed lists
            // below, which use fixed values.
            foreach (XmlNode xmlGroup in xmlDocument.SelectNodes("IPB_LE/API/ParamGroupList/ParamGroup"))
            {
                // Each child node of the group, not only element children, is passed to
                // InitReadPFDInfo and saved as a row.
                foreach (XmlNode xmlItem in xmlGroup.ChildNodes)
                {
                    PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(xmlItem);
                    // AssignmentType is required on every ParamGroup and must be an integer
                    // string, otherwise the conversion or the attribute access throws.
                    dbEntity_PingBiao_PFD.AssignmentType = Convert.ToInt32(xmlGroup.Attributes["AssignmentType"].Value);
                    dbEntity_PingBiao_PFD.ParamName = CommonFunctions.GetAttributeName(xmlItem, "ParamNm", "");
                    dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
                }
            }

            // Tech items are saved with AssignmentType 1.
            foreach (XmlNode xmlTechItem in xmlDocument.SelectNodes("IPB_LE/API/TechParamList/TechParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(xmlTechItem);
                dbEntity_PingBiao_PFD.AssignmentType = 1;
                // ObjName is set only when ObjNm is present; otherwise it keeps whatever
                // InitReadPFDInfo put there.
                if (xmlTechItem.Attributes["ObjNm"] != null && xmlTechItem.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = xmlTechItem.Attributes["ObjNm"].Value;
                }
                // The item's own Wheretodispose gives MissField, with -100 when absent or empty;
                // e.g. Wheretodispose="3" gives 3, while a missing attribute gives -100.
                dbEntity_PingBiao_PFD.MissField = (xmlTechItem.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(xmlTechItem.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(xmlTechItem.Attributes["Wheretodispose"].Value);
                // The Param-level TechevaMissfield overrides every tech item: when it is exactly
                // "-100" or empty, MissField becomes -100 even if the item said 3. Any other
                // value, including a null left when the attribute was absent, keeps the item's
                // value.
                if (dbEntity_PingBiao_Parameter.TechevaMissfield == "-100" || dbEntity_PingBiao_Parameter.TechevaMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            // Business items are saved with AssignmentType 2, overridden by BusiEvaMissfield.
            foreach (XmlNode xmlBusiItem in xmlDocument.SelectNodes("IPB_LE/API/BusinessParamList/BusinessParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(xmlBusiItem);
                dbEntity_PingBiao_PFD.AssignmentType = 2;
                if (xmlBusiItem.Attributes["ObjNm"] != null && xmlBusiItem.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = xmlBusiItem.Attributes["ObjNm"].Value;
                }
                dbEntity_PingBiao_PFD.MissField = (xmlBusiItem.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(xmlBusiItem.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(xmlBusiItem.Attributes["Wheretodispose"].Value);
                // Same rule as for tech items: only "-100" or an empty BusiEvaMissfield forces
                // -100.
                if (dbEntity_PingBiao_Parameter.BusiEvaMissfield == "-100" || dbEntity_PingBiao_Parameter.BusiEvaMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            // Price items are saved with AssignmentType 3, overridden by PriceMissfield.
            foreach (XmlNode xmlPriceItem in xmlDocument.SelectNodes("IPB_LE/API/PriceParamList/PriceParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(xmlPriceItem);
                dbEntity_PingBiao_PFD.AssignmentType = 3;
                if (xmlPriceItem.Attributes["ObjNm"] != null && xmlPriceItem.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = xmlPriceItem.Attributes["ObjNm"].Value;
                }
                // A non-empty Wheretodispose must be an integer string, otherwise Convert.ToInt32
                // throws partway through, after earlier items have been saved.
                dbEntity_PingBiao_PFD.MissField = (xmlPriceItem.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(xmlPriceItem.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(xmlPriceItem.Attributes["Wheretodispose"].Value);
                if (dbEntity_PingBiao_Parameter.PriceMissfield == "-100" || dbEntity_PingBiao_Parameter.PriceMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            // Final items are saved with AssignmentType 9; their override comes from
            // FinalCalculationMissfield, filled from the Param attribute Wheretodispose.
            foreach (XmlNode xmlFinalItem in xmlDocument.SelectNodes("IPB_LE/API/FinalParamList/FinalParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(xmlFinalItem);
                dbEntity_PingBiao_PFD.AssignmentType = 9;
                if (xmlFinalItem.Attributes["ObjNm"] != null && xmlFinalItem.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = xmlFinalItem.Attributes["ObjNm"].Value;
                }
                dbEntity_PingBiao_PFD.MissField = (xmlFinalItem.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(xmlFinalItem.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(xmlFinalItem.Attributes["Wheretodispose"].Value);
                // If the Param element had no Wheretodispose, FinalCalculationMissfield was never
                // assigned here, so the items keep their own MissField unless the entity supplies
                // "-100" or empty.
                if (dbEntity_PingBiao_Parameter.FinalCalculationMissfield == "-100" || dbEntity_PingBiao_Parameter.FinalCalculationMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            // Statistics items are appended after the final items, so both sets sit together under
            // AssignmentType 9 for the same key.
            foreach (XmlNode xmlStatisticsItem in xmlDocument.SelectNodes("IPB_LE/API/StatisticsParamList/StatisticsParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(xmlStatisticsItem);
                // Statistics items are stored with the same AssignmentType 9 as the final items,
                // with the same override taken from StatisticsPriceMissfield.
                dbEntity_PingBiao_PFD.AssignmentType = 9;
                if (xmlStatisticsItem.Attributes["ObjNm"] != null && xmlStatisticsItem.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = xmlStatisticsItem.Attributes["ObjNm"].Value;
                }
                // The per-item MissField rule is the same as in the other lists: the item's
                // Wheretodispose as an integer, or -100 when absent or empty.
                dbEntity_PingBiao_PFD.MissField = (xmlStatisticsItem.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(xmlStatisticsItem.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(xmlStatisticsItem.Attributes["Wheretodispose"].Value);
                if (dbEntity_PingBiao_Parameter.StatisticsPriceMissfield == "-100" || dbEntity_PingBiao_Parameter.StatisticsPriceMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }
        }
    }
}
