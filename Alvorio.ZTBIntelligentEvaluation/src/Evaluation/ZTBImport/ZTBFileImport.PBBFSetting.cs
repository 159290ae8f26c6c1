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
            // Reads the Param attributes first and saves the parameter record before the item
            // lists, because each list below checks the stage-level Missfield values on that
            // record.
            XmlDocument xmlDocument = new XmlDocument();
            // Without a resolver, external DTDs and entities named in the file are not fetched
            // while loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(p_sTech_ZbFilePath);
            XmlNode xmlRoot = xmlDocument.DocumentElement;
            // This path is relative to the root element. The later lists use absolute paths
            // starting at IPB_LE, so they only match when the root element is named IPB_LE.
            XmlNode xmlNode = xmlRoot.SelectSingleNode("API/Param");
            // With no Param node, the method returns before any delete, so the stored parameter
            // record and score items for this lot stay as they were.
            if (xmlNode == null)
            {
                return;
            }
            // Doubling each single quote keeps the lot GUID inside the SQL string literal. A null
            // GUID becomes an empty string, so the delete then matches only rows whose
            // TenderPlanGuid is empty.
            ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_Parameter WHERE TenderPlanGuid = '" + (m_sBiaoDuanGuid ?? string.Empty).Replace("'", "''") + "'");

            // A new RowGuid on every import means re-importing creates a new record instead of
            // updating the one just deleted.
            PingBiao_Parameter dbEntity_PingBiao_Parameter = new PingBiao_Parameter();
            dbEntity_PingBiao_Parameter.RowGuid = Guid.NewGuid().ToString();
            if (xmlNode.Attributes["FixConfig"] != null)
            {
                dbEntity_PingBiao_Parameter.FixConfig = xmlNode.Attributes["FixConfig"].Value;
            }
            dbEntity_PingBiao_Parameter.TenderPlanGuid = m_sBiaoDuanGuid;
            // These three attributes and TechevaMaximum/TechevaMinimum are read without a null
            // check, so the file must contain them. A missing one throws before anything is saved,
            // after the delete has already run.
            dbEntity_PingBiao_Parameter.TechevaEliminateItem = xmlNode.Attributes["TechevaEliminateItem"].Value;
            dbEntity_PingBiao_Parameter.BusiEvaEliminateItem = xmlNode.Attributes["BusiEvaEliminateItem"].Value;
            dbEntity_PingBiao_Parameter.PriceEliminateItem = xmlNode.Attributes["PriceEliminateItem"].Value;
            if (xmlNode.Attributes["AverageCalculationMethod"] != null)
            {
                dbEntity_PingBiao_Parameter.AverageCalculationMethod = xmlNode.Attributes["AverageCalculationMethod"].Value;
            }
            if (xmlNode.Attributes["AverageBenchmark"] != null)
            {
                dbEntity_PingBiao_Parameter.AverageBenchmark = xmlNode.Attributes["AverageBenchmark"].Value;
            }
            if (xmlNode.Attributes["FinalCalculationMethod"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalCalculationMethod = xmlNode.Attributes["FinalCalculationMethod"].Value;
            }
            if (xmlNode.Attributes["BuildMoneyCalculation"] != null)
            {
                dbEntity_PingBiao_Parameter.BuildMoneyCalculation = xmlNode.Attributes["BuildMoneyCalculation"].Value;
            }
            if (xmlNode.Attributes["BuildMoneyCalculationType"] != null)
            {
                // When both attributes are present, this one is applied second, so its value is
                // the one stored in BuildMoneyCalculation.
                dbEntity_PingBiao_Parameter.BuildMoneyCalculation = xmlNode.Attributes["BuildMoneyCalculationType"].Value;
            }
            dbEntity_PingBiao_Parameter.TechevaMaximum = xmlNode.Attributes["TechevaMaximum"].Value;
            dbEntity_PingBiao_Parameter.TechevaMinimum = xmlNode.Attributes["TechevaMinimum"].Value;
            if (xmlNode.Attributes["Totalpoint"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalCalculationTotalpoint = xmlNode.Attributes["Totalpoint"].Value;
            }
            if (xmlNode.Attributes["AverageDifferenceRate"] != null)
            {
                dbEntity_PingBiao_Parameter.AverageDifferenceRate = Convert.ToDouble(xmlNode.Attributes["AverageDifferenceRate"].Value);
            }
            if (xmlNode.Attributes["MinusRate"] != null)
            {
                dbEntity_PingBiao_Parameter.MinusRate = Convert.ToDouble(xmlNode.Attributes["MinusRate"].Value);
            }
            if (xmlNode.Attributes["Wheretodispose"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalCalculationMissfield = xmlNode.Attributes["Wheretodispose"].Value;
            }
            if (xmlNode.Attributes["BusiEvaMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.BusiEvaMissfield = xmlNode.Attributes["BusiEvaMissfield"].Value;
            }
            if (xmlNode.Attributes["PriceMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceMissfield = xmlNode.Attributes["PriceMissfield"].Value;
            }
            if (xmlNode.Attributes["StatisticsPriceMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.StatisticsPriceMissfield = xmlNode.Attributes["StatisticsPriceMissfield"].Value;
            }
            if (xmlNode.Attributes["TechevaMissfield"] != null)
            {
                dbEntity_PingBiao_Parameter.TechevaMissfield = xmlNode.Attributes["TechevaMissfield"].Value;
            }
            if (xmlNode.Attributes["UNCode"] != null)
            {
                dbEntity_PingBiao_Parameter.UNCode = xmlNode.Attributes["UNCode"].Value;
            }
            if (xmlNode.Attributes["TechAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.TechAllXRate = Convert.ToDouble(xmlNode.Attributes["TechAllXRate"].Value);
            }
            if (xmlNode.Attributes["TechAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.TechAllYRate = Convert.ToDouble(xmlNode.Attributes["TechAllYRate"].Value);
            }
            if (xmlNode.Attributes["ChangeUN"] != null)
            {
                dbEntity_PingBiao_Parameter.ChangeUN = xmlNode.Attributes["ChangeUN"].Value;
            }
            if (xmlNode.Attributes["BusiAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.BusiAllXRate = Convert.ToDouble(xmlNode.Attributes["BusiAllXRate"].Value);
            }
            if (xmlNode.Attributes["BusiAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.BusiAllYRate = Convert.ToDouble(xmlNode.Attributes["BusiAllYRate"].Value);
            }
            if (xmlNode.Attributes["PriceAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceAllXRate = Convert.ToDouble(xmlNode.Attributes["PriceAllXRate"].Value);
            }
            if (xmlNode.Attributes["PriceAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceAllYRate = Convert.ToDouble(xmlNode.Attributes["PriceAllYRate"].Value);
            }
            if (xmlNode.Attributes["FinalAllXRate"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalAllXRate = Convert.ToDouble(xmlNode.Attributes["FinalAllXRate"].Value);
            }
            if (xmlNode.Attributes["FinalAllYRate"] != null)
            {
                dbEntity_PingBiao_Parameter.FinalAllYRate = Convert.ToDouble(xmlNode.Attributes["FinalAllYRate"].Value);
            }
            if (xmlNode.Attributes["PriceEvaMethod"] != null)
            {
                dbEntity_PingBiao_Parameter.PriceEvaMethod = Convert.ToInt32(xmlNode.Attributes["PriceEvaMethod"].Value);
            }
            // Each EigenvalueConfig entry sets at most one field, chosen by its Name. Unknown
            // names are ignored, and an empty Value leaves the field at its default. Every entry
            // must have both a Name and a Value attribute.
            foreach (XmlNode xmlNode2 in xmlDocument.SelectNodes("IPB_LE/API/Param/EigenvalueConfig"))
            {
                if (xmlNode2.Attributes["Name"].Value.ToString() == "BuildMoneyFloatRatio")
                {
                    if (!string.IsNullOrEmpty(xmlNode2.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.BuildMoneyFloatRatio = Convert.ToDouble(xmlNode2.Attributes["Value"].Value);
                    }
                }
                if (xmlNode2.Attributes["Name"].Value.ToString() == "MaxPointIsOneRefValue")
                {
                    if (!string.IsNullOrEmpty(xmlNode2.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.MaxPointIsOneRefValue = Convert.ToDouble(xmlNode2.Attributes["Value"].Value);
                    }
                }
                if (xmlNode2.Attributes["Name"].Value.ToString() == "RejectRate")
                {
                    if (!string.IsNullOrEmpty(xmlNode2.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.RejectRate = Convert.ToDouble(xmlNode2.Attributes["Value"].Value);
                    }
                }
                if (xmlNode2.Attributes["Name"].Value.ToString() == "MinusRateMaximum")
                {
                    if (!string.IsNullOrEmpty(xmlNode2.Attributes["Value"].Value))
                    {
                        dbEntity_PingBiao_Parameter.MinusRateMaximum = Convert.ToDouble(xmlNode2.Attributes["Value"].Value);
                    }
                }
            }
            // Saved before the item lists so the record is complete even if a later item fails to
            // parse. The items already saved stay in the database, because nothing here wraps the
            // steps in a transaction.
            dbEntity_PingBiao_Parameter.Save(ziEvalHelper.DBOptBase);

            // Clears all score items for this lot, so the lists below fully replace them instead
            // of adding to them.
            ziEvalHelper.DBOptBase.ExecuteNonQuery("DELETE FROM PingBiao_PFD WHERE BiaoDuanGuid = '" + (m_sBiaoDuanGuid ?? string.Empty).Replace("'", "''") + "'");

            foreach (XmlNode xmlGroup in xmlDocument.SelectNodes("IPB_LE/API/ParamGroupList/ParamGroup"))
            {
                // Each child of a ParamGroup becomes one item, and its AssignmentType comes from
                // the group attribute. That attribute must exist and hold an integer.
                foreach (XmlNode xmlItem in xmlGroup.ChildNodes)
                {
                    PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(xmlItem);
                    dbEntity_PingBiao_PFD.AssignmentType = Convert.ToInt32(xmlGroup.Attributes["AssignmentType"].Value);
                    dbEntity_PingBiao_PFD.ParamName = CommonFunctions.GetAttributeName(xmlItem, "ParamNm", "");
                    dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
                }
            }

            // Technical items are stored with AssignmentType 1, business items with 2, price items
            // with 3, and final items with 9.
            foreach (XmlNode item in xmlDocument.SelectNodes("IPB_LE/API/TechParamList/TechParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(item);
                dbEntity_PingBiao_PFD.AssignmentType = 1;
                if (item.Attributes["ObjNm"] != null && item.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = item.Attributes["ObjNm"].Value;
                }
                // A missing or empty Wheretodispose becomes -100. For example, Wheretodispose="2"
                // gives 2, and an absent attribute gives -100.
                dbEntity_PingBiao_PFD.MissField = (item.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(item.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(item.Attributes["Wheretodispose"].Value);
                // A stage-level TechevaMissfield of "-100" or "" forces -100 on every technical
                // item, whatever the item's own Wheretodispose says. A null stage value matches
                // neither test, so the item value is kept.
                if (dbEntity_PingBiao_Parameter.TechevaMissfield == "-100" || dbEntity_PingBiao_Parameter.TechevaMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            foreach (XmlNode item2 in xmlDocument.SelectNodes("IPB_LE/API/BusinessParamList/BusinessParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(item2);
                dbEntity_PingBiao_PFD.AssignmentType = 2;
                if (item2.Attributes["ObjNm"] != null && item2.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = item2.Attributes["ObjNm"].Value;
                }
                dbEntity_PingBiao_PFD.MissField = (item2.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(item2.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(item2.Attributes["Wheretodispose"].Value);
                // Same stage-level override as above, taken from BusiEvaMissfield.
                if (dbEntity_PingBiao_Parameter.BusiEvaMissfield == "-100" || dbEntity_PingBiao_Parameter.BusiEvaMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            foreach (XmlNode item3 in xmlDocument.SelectNodes("IPB_LE/API/PriceParamList/PriceParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(item3);
                dbEntity_PingBiao_PFD.AssignmentType = 3;
                if (item3.Attributes["ObjNm"] != null && item3.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = item3.Attributes["ObjNm"].Value;
                }
                dbEntity_PingBiao_PFD.MissField = (item3.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(item3.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(item3.Attributes["Wheretodispose"].Value);
                // Same stage-level override as above, taken from PriceMissfield.
                if (dbEntity_PingBiao_Parameter.PriceMissfield == "-100" || dbEntity_PingBiao_Parameter.PriceMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            foreach (XmlNode item4 in xmlDocument.SelectNodes("IPB_LE/API/FinalParamList/FinalParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(item4);
                dbEntity_PingBiao_PFD.AssignmentType = 9;
                if (item4.Attributes["ObjNm"] != null && item4.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = item4.Attributes["ObjNm"].Value;
                }
                dbEntity_PingBiao_PFD.MissField = (item4.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(item4.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(item4.Attributes["Wheretodispose"].Value);
                // Same stage-level override as above, taken from FinalCalculationMissfield, which
                // is read from the Param attribute Wheretodispose.
                if (dbEntity_PingBiao_Parameter.FinalCalculationMissfield == "-100" || dbEntity_PingBiao_Parameter.FinalCalculationMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }

            foreach (XmlNode item5 in xmlDocument.SelectNodes("IPB_LE/API/StatisticsParamList/StatisticsParamInfo"))
            {
                PingBiao_PFD dbEntity_PingBiao_PFD = InitReadPFDInfo(item5);
                // Statistics items are stored with the same AssignmentType 9 as the final items,
                // and follow the same final-stage MissField override.
                dbEntity_PingBiao_PFD.AssignmentType = 9;
                if (item5.Attributes["ObjNm"] != null && item5.Attributes["ObjNm"].Value != null)
                {
                    dbEntity_PingBiao_PFD.ObjName = item5.Attributes["ObjNm"].Value;
                }
                dbEntity_PingBiao_PFD.MissField = (item5.Attributes["Wheretodispose"] == null || string.IsNullOrEmpty(item5.Attributes["Wheretodispose"].Value)) ? (-100) : Convert.ToInt32(item5.Attributes["Wheretodispose"].Value);
                if (dbEntity_PingBiao_Parameter.FinalCalculationMissfield == "-100" || dbEntity_PingBiao_Parameter.FinalCalculationMissfield == "")
                {
                    dbEntity_PingBiao_PFD.MissField = -100;
                }
                dbEntity_PingBiao_PFD.Save(ziEvalHelper.DBOptBase);
            }
        }
    }
}
