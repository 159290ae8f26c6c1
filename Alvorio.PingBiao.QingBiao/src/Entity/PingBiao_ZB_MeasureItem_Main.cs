/*
 * Loads measure-item rows for a bid section from the database held by a QingBiaoBase and returns
 * them as entity objects in dictionaries keyed by serial number. Each entity is built with the
 * same QingBiaoBase as the instance that queried it, so any returned item can run further queries.
 * One GetItems overload filters by section and unit project and returns a flat map. The other
 * filters by section only and groups items into one inner map per item category. Both pick their
 * query text by comparing the provider factory's name with fixed values, bind the arguments as
 * named parameters, and copy each non-null column into the matching property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    // The private qingBiaoBase field is not marked NonSerialized, so binary serialization includes
    // it along with the data fields.
    [Serializable]
    #region 实体 PingBiao_ZB_MeasureItem_Main
    /// <summary>
    /// PingBiao_ZB_MeasureItem_Main
    /// </summary>
    public class PingBiao_ZB_MeasureItem_Main
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGcNO { get { return UnitProjectNo; } set { UnitProjectNo = value; } }
        /// <summary>
        /// Mc reads and writes the same backing field as Name, so a change through either name
        /// shows through both.
        /// </summary>
        public string Mc { get { return Name; } set { Name = value; } }
        public string Xh { get { return SerialNo; } set { SerialNo = value; } }
        /// <summary>
        /// 传有参数的构造方法
        /// </summary>
        public PingBiao_ZB_MeasureItem_Main(QingBiaoBase qbBase)
        {
            // GetItems reads qingBiaoBase.Db, so an instance built with a null base throws a
            // NullReferenceException as soon as either overload runs.
            qingBiaoBase = qbBase;
        }

        private QingBiaoBase qingBiaoBase= null;


        #region PROPERTY
        private string belongXiaQuCode;
        public string BelongXiaQuCode
        {
            get { return belongXiaQuCode; }
            set { belongXiaQuCode = value;  }

        }

        private string operateUserName;
        public string OperateUserName
        {
            get { return operateUserName; }
            set { operateUserName = value;  }

        }
        private DateTime operateDate;
        public DateTime OperateDate
        {
            get { return operateDate; }
            set { operateDate = value;  }

        }
        private int rowId;
        public int Row_ID
        {
            get { return rowId; }
            set { rowId = value;  }

        }
        private string yearFlag;
        public string YearFlag
        {
            get { return yearFlag; }
            set { yearFlag = value;  }

        }

        private string rowGuid;
        public string RowGuid
        {
            get { return rowGuid; }
            set { rowGuid = value;  }

        }

        private string biaoDuanGuid;
        public string BiaoDuanGuid
        {
            get { return biaoDuanGuid; }
            set { biaoDuanGuid = value;  }

        }

        private string gcType;
        public string GCType
        {
            get { return gcType; }
            set { gcType = value;  }

        }
        /// <summary>
        /// SerialNo is the key under which both GetItems overloads store an item, so it must be
        /// non-null and unique within the result map for the item to be kept.
        /// </summary>
        private string serialNo;
        public string SerialNo
        {
            get { return serialNo; }
            set { serialNo = value;  }

        }
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value;  }

        }
        /// <summary>
        /// UnitProjectNo is also reachable as DanWeiGcNO, and the first GetItems overload passes
        /// its second argument as a query parameter.
        /// </summary>
        private string unitProjectNo;
        public string UnitProjectNo
        {
            get { return unitProjectNo; }
            set { unitProjectNo = value;  }

        }

        private string danWeiGCName;
        public string DanWeiGCName
        {
            get { return danWeiGCName; }
            set { danWeiGCName = value;  }

        }

        private string constructionAbbr;
        public string ConstructionAbbr
        {
            get { return constructionAbbr; }
            set { constructionAbbr = value;  }

        }

        /// <summary>
        /// Factor is a value type, so it stays 0 on any item where GetItems does not assign it.
        /// </summary>
        private decimal factor;
        public decimal Factor
        {
            get { return factor; }
            set { factor = value;  }

        }

        /// <summary>
        /// In the single-argument GetItems, this value is the outer dictionary key that items are
        /// grouped under.
        /// </summary>
        private string itemCategory;
        public string ItemCategory
        {
            get { return itemCategory; }
            set { itemCategory = value;  }

        }

        #endregion

        /// <summary>
        /// Returns one entry per distinct SerialNo among the rows matching both arguments, or an
        /// empty map when no rows match; it never returns null.
        /// </summary>
        public Dictionary<string, PingBiao_ZB_MeasureItem_Main> GetItems(string BiaoDuanGuid, string DANWEIGCNO)
        {
            Dictionary<string, PingBiao_ZB_MeasureItem_Main> dicResult = new Dictionary<string, PingBiao_ZB_MeasureItem_Main>();
            Database db = qingBiaoBase.Db;

            // Only two query texts exist here, and the provider factory's ToString result decides
            // between them, so the same call works against either back end.
            string sql = (db.DbProviderFactory.ToString() == ComFunction.Str2SQL(@"CqQVAAUrGisdEhUJQgkPU1IZEw==")) ? ComFunction.Str2SQL(@"CgRAEFNUHgcODU4FFhQMDktQGSZeBVNcSgYeDxtXQ1tJEhIJDzM3I18EC0gN") : ComFunction.Str2SQL(@"CgRAEFNUHgcODU4FFhQMDktQGSZZDh5EHU5RCBQbIEkREh8JGRRCAEsnSg==");
            DbCommand sdbcommand = db.GetSqlStringCommand(sql);
            // A CommandTimeout of 0 lets the command wait without a time limit instead of failing
            // after the provider's default.
            sdbcommand.CommandTimeout = 0;

            // Parameters are bound by name, so their order does not matter, but each name must
            // match a placeholder in the chosen query text.
            db.AddInParameter(sdbcommand, ComFunction.Str2SQL(@"AQtHEE8="), DbType.String, BiaoDuanGuid);
            db.AddInParameter(sdbcommand, ComFunction.Str2SQL(@"AQtNAEgOQg=="), DbType.String, DANWEIGCNO);


            // The using block disposes the reader, even when a conversion throws partway through
            // the rows.
            using (IDataReader dr = db.ExecuteReader(sdbcommand))
            {
                while (dr.Read())
                {
                    PingBiao_ZB_MeasureItem_Main m = new PingBiao_ZB_MeasureItem_Main(qingBiaoBase);
                    // Each column is checked for DBNull before conversion, so a null column leaves
                    // that property at its default value (null for strings).
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"FxRKGhMc")])) { m.BiaoDuanGuid = Convert.ToString(dr[ComFunction.Str2SQL(@"FxRKGhMc")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"FxRKGhMW")])) { m.GCType = Convert.ToString(dr[ComFunction.Str2SQL(@"FxRKGhMW")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"FhNRHw==")])) { m.SerialNo = Convert.ToString(dr[ComFunction.Str2SQL(@"FhNRHw==")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"FUg=")])) { m.Name = Convert.ToString(dr[ComFunction.Str2SQL(@"FUg=")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"EBJLAEUXWR0a")])) { m.UnitProjectNo = Convert.ToString(dr[ComFunction.Str2SQL(@"EBJLAEUXWR0a")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"EBJLAEUXWRoHCA4=")])) { m.DanWeiGCName = Convert.ToString(dr[ComFunction.Str2SQL(@"EBJLAEUXWRoHCA4=")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"ExVOHRw=")])) { m.ConstructionAbbr = Convert.ToString(dr[ComFunction.Str2SQL(@"ExVOHRw=")]); }
                    if (ComFunction.IsDBNullOrEmpty(dr[ComFunction.Str2SQL(@"Ew==")])) { m.Factor = Convert.ToDecimal(dr[ComFunction.Str2SQL(@"Ew==")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"Fh9OBEUi")])) { m.ItemCategory = Convert.ToString(dr[ComFunction.Str2SQL(@"Fh9OBEUi")]); }

                    try
                    {
                        // Dictionary.Add throws when SerialNo is null or already present. The
                        // empty catch drops such rows, so the first row with a given serial number
                        // wins. For example, two rows with serial number 3 yield one entry holding
                        // the earlier row.
                        dicResult.Add(m.SerialNo, m);

                    }
                    catch
                    {
                    }
                }
            }
            return dicResult;

        }

        /// <summary>
        /// Returns a map of category to (serial number to item), or an empty map when the section
        /// has no rows.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem_Main>> GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem_Main>> dicResult = new Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem_Main>>();
            Database db = qingBiaoBase.Db;

            string sql = "";
            // Unlike the other overload, three query texts are possible here: two are matched by
            // provider factory name, and the third is the fallback for any other provider.
            if (db.DbProviderFactory.ToString() == ComFunction.Str2SQL(@"CqQVAAUrGisdEhUJQgkPU1IZEw=="))
            {
                sql = ComFunction.Str2SQL(@"CSRQFQMUFB0aAg4fEWQcEhcSQgkFVBEeUAcLQhsUHQwFBxMJFyxIB1UNGBlXEO+BneOBsOiHqO+IpO+2kCBICR8JCVlXVRMOFEFXAQsDEgBWFRQCBgBR7oGh4oCz4oCL6Lmn4Le2JRUCFQYEEwtbFApCCxsbABg2IREMBEsLEw==");
            }
            else if (db.DbProviderFactory.ToString() == ComFunction.Str2SQL(@"CSRQFQMUFB0aAg4fEWQcEhcSQgkDVBwLVBJLFEYGVkMUCQ4DARghHwxWSghC"))
            {
                sql = ComFunction.Str2SQL(@"CSRQFQMUFB0aAg4fEWQXFhIfCRkUQh0OWRMEFB4bTQUA77OF4byC6Lav746l77OeMxECVEYAWUMIWhsJVBEeUAcLQhsUHQwFBxMJFzsNAggJRxAYBAMNE+mCveOBqeiJsO+1mSYXAA1CGxtUC1hWRkUCAQgLEwIcCEsOWAsCC1dLSwUAFFUXAg0SCBIXAAkBT0VV");
            }
            else
            {
                sql = ComFunction.Str2SQL(@"CSRQFQMUFB0aAg4fEWQcEhcSQgkFVBEeUAcLQhsUHQwFBxMJFyxIB1UNGBlXEO+BneOBsOiHqO+IpO+2kCBICR8JCVlXVRMOFEFXAQsDEgBWFRQCBgBR7oGh4oCz4oCL6Lmn4Le2JUgDEwJCBAcCSxwDWR8AAQJWB1ZCWBIbG0U=");
            }
            DbCommand sdbcommand = db.GetSqlStringCommand(sql);
            sdbcommand.CommandTimeout = 0;

            db.AddInParameter(sdbcommand, ComFunction.Str2SQL(@"AQtHEE8="), DbType.String, BiaoDuanGuid);
            using (IDataReader dr = db.ExecuteReader(sdbcommand))
            {
                while (dr.Read())
                {
                    // ToString on a DBNull value gives an empty string, so rows with no category
                    // are grouped under an empty-string key rather than causing an error.
                    string category = dr[ComFunction.Str2SQL(@"Fh9OBEUi")].ToString();
                    Dictionary<string, PingBiao_ZB_MeasureItem_Main> sdic = null;

                    // Inner maps are created the first time a category appears. For example, rows
                    // in categories A, A and B give two outer keys, and A holds both of its items
                    // if their serial numbers differ.
                    if (dicResult.ContainsKey(category))
                    {
                        sdic = dicResult[category];
                    }
                    else
                    {
                        sdic = new Dictionary<string, PingBiao_ZB_MeasureItem_Main>();
                        dicResult.Add(category, sdic);
                    }


                    PingBiao_ZB_MeasureItem_Main m = new PingBiao_ZB_MeasureItem_Main(qingBiaoBase);
                    // BiaoDuanGuid is copied from the argument rather than read from a column, so
                    // every item carries the section that was requested.
                    m.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"FxRKGhMW")])) { m.GCType = Convert.ToString(dr[ComFunction.Str2SQL(@"FxRKGhMW")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"FhNRHw==")])) { m.SerialNo = Convert.ToString(dr[ComFunction.Str2SQL(@"FhNRHw==")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"FUg=")])) { m.Name = Convert.ToString(dr[ComFunction.Str2SQL(@"FUg=")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"EBJLAEUXWR0a")])) { m.UnitProjectNo = Convert.ToString(dr[ComFunction.Str2SQL(@"EBJLAEUXWR0a")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"EBJLAEUXWRoHCA4=")])) { m.DanWeiGCName = Convert.ToString(dr[ComFunction.Str2SQL(@"EBJLAEUXWRoHCA4=")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"ExVOHRw=")])) { m.ConstructionAbbr = Convert.ToString(dr[ComFunction.Str2SQL(@"ExVOHRw=")]); }
                    if (ComFunction.IsDBNullOrEmpty(dr[ComFunction.Str2SQL(@"Ew==")])) { m.Factor = Convert.ToDecimal(dr[ComFunction.Str2SQL(@"Ew==")]); }
                    if (!Convert.IsDBNull(dr[ComFunction.Str2SQL(@"Fh9OBEUi")])) { m.ItemCategory = Convert.ToString(dr[ComFunction.Str2SQL(@"Fh9OBEUi")]); }

                    try
                    {
                        // As in the other overload, a null or repeated SerialNo within the same
                        // category is dropped silently. Items in different categories may share a
                        // serial number.
                        sdic.Add(m.SerialNo, m);

                    }
                    catch
                    {
                    }
                }
            }
            return dicResult;

        }



    }
    #endregion
} 
