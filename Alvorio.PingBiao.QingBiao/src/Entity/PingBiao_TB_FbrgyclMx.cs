/*
 * Loads materials-list rows from the TB_FbrgyclMx table into PingBiao_TB_FbrgyclMx objects and
 * groups them into dictionaries keyed by material code. A caller builds one instance with a
 * QingBiaoBase and calls one of three GetItems overloads: by section; by section and unit; or by
 * section, project and unit. It then reads GetRepeatQD on that same instance for rows that could
 * not take a key. Each overload picks an "@" or ":" parameter form from the provider factory name,
 * reads every returned row, and copies each non-null text column into a new item. The item is then
 * added under its material code. The pinyin alias properties share backing fields with the
 * English-named ones, so both names read and write one value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// One materials-list row of a tender section. An instance also serves as the loader: the
    /// GetItems overloads build new items that share this instance's QingBiaoBase, and rows whose
    /// material code cannot be added to the result are collected on this instance instead.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_FbrgyclMx
    {
        // The pinyin names the checks read, for the same values.
        public string Clbh { get { return MaterialCode; } set { MaterialCode = value; } }
        /// <summary>
        /// DanWeiGCNO and UnitProjectNo both go through m_UnitProjectNo, so a value set under one
        /// name is read back under the other.
        /// </summary>
        public string DanWeiGCNO { get { return UnitProjectNo; } set { UnitProjectNo = value; } }
        /// <summary>
        /// Dj and UnitPrice share m_UnitPrice, so the value the loaders take from the Dj column is
        /// visible under both names.
        /// </summary>
        public decimal Dj { get { return UnitPrice; } set { UnitPrice = value; } }
        public string Dw { get { return Unit; } set { Unit = value; } }
        public string Ggxh { get { return Specification; } set { Specification = value; } }
        /// <summary>
        /// Mc reads and writes MaterialName, which the loaders fill from the Mc column, so the
        /// alias and the column name match.
        /// </summary>
        public string Mc { get { return MaterialName; } set { MaterialName = value; } }
        public string RcjId { get { return ResourceId; } set { ResourceId = value; } }
        /// <summary>
        /// Xh and SerialNo share m_SerialNo. The value is kept as text, just as it came from the Xh
        /// column.
        /// </summary>
        public string Xh { get { return SerialNo; } set { SerialNo = value; } }
        /// <summary>
        /// No GetItems overload assigns m_BelongXiaQuCode, m_OperateUserName, m_OperateDate,
        /// m_Row_ID, m_YearFlag or m_RowGuid. Loaded items therefore keep null, 0 or
        /// DateTime.MinValue in these six fields.
        /// </summary>
        private string m_BelongXiaQuCode;
        private string m_OperateUserName;

        /// <summary>
        /// DateTime is a value type, so an unset operate date reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime m_OperateDate;
        private int m_Row_ID;
        private string m_YearFlag;
        private string m_RowGuid;
        private string m_Remark;
        private string m_DanWeiGCName;
        private string m_DanWeiName;
        private string m_DanWeiGuid;
        private string m_SerialNo;
        private string m_ResourceId;
        private string m_MaterialCode;
        private string m_MaterialName;
        private string m_Specification;
        private string m_Unit;
        /// <summary>
        /// The decimal amounts default to 0. An item whose amount was never assigned reads 0, not
        /// null.
        /// </summary>
        private decimal m_Quantity;
        private decimal m_UnitPrice;
        private decimal m_TotalPrice;
        private string m_BiaoDuanGuid;
        private string m_UnitProjectNo;
        /// <summary>
        /// Holds the text of the DuoQueX column as loaded. Nothing in this class interprets it.
        /// </summary>
        private string m_MissingFlag;
        private string m_ISValidCheckTZ;
        private string m_Is_Error_TZ;
        private string m_UnitConfirmed;
        /// <summary>
        /// This is the only confirmed value stored as a decimal. The other confirmed values are
        /// strings.
        /// </summary>
        private decimal m_UnitPriceConfirmed;
        private string m_ISBiaoDi;
        private string m_GCType;
        private string m_MaterialNameConfirmed;
        private string m_SpecificationConfirmed;
        /// <summary>
        /// Supplies the Database used by every GetItems call. Each loaded item is given the same
        /// QingBiaoBase.
        /// </summary>
        private QingBiaoBase m_QBBase;

        /// <summary>
        /// Rows rejected by a GetItems overload because their material code repeats or is null. It
        /// is filled only on the instance that ran the query, not on the items it returns. It is
        /// never cleared, so rows from successive calls on one instance pile up together.
        /// </summary>
        private Collection<PingBiao_TB_FbrgyclMx> RepeatQDColl;

        /// <summary>
        /// The repeat list is created here so GetRepeatQD never returns null, even before any load.
        /// </summary>
        public PingBiao_TB_FbrgyclMx(QingBiaoBase qbBase)
        {
            RepeatQDColl = new Collection<PingBiao_TB_FbrgyclMx>();
            // The base is stored without a null check. If qbBase is null, each later GetItems call
            // throws NullReferenceException when it reads m_QBBase.Db, before any query runs.
            this.m_QBBase = qbBase;
        }

        public string BelongXiaQuCode
        {
            get { return m_BelongXiaQuCode; }
            set { m_BelongXiaQuCode = value; }
        }

        public string OperateUserName
        {
            get { return m_OperateUserName; }
            set { m_OperateUserName = value; }
        }

        public DateTime OperateDate
        {
            get { return m_OperateDate; }
            set { m_OperateDate = value; }
        }

        /// <summary>
        /// Row_ID is an int, so an unset value reads 0.
        /// </summary>
        public int Row_ID
        {
            get
            {
                return m_Row_ID;
            }
            set { m_Row_ID = value; }
        }

        public string YearFlag
        {
            get
            {
                return m_YearFlag;
            }
            set { m_YearFlag = value; }
        }

        public string RowGuid
        {
            get
            {
                return m_RowGuid;
            }
            set { m_RowGuid = value; }
        }

        public string Remark
        {
            get
            {
                return m_Remark;
            }
            set { m_Remark = value; }
        }

        public string DanWeiGCName
        {
            get
            {
                return m_DanWeiGCName;
            }
            set { m_DanWeiGCName = value; }
        }

        public string DanWeiName
        {
            get
            {
                return m_DanWeiName;
            }
            set { m_DanWeiName = value; }
        }

        public string DanWeiGuid
        {
            get
            {
                return m_DanWeiGuid;
            }
            set { m_DanWeiGuid = value; }
        }

        /// <summary>
        /// Kept as a string, so a serial such as "10" compares as text and not as a number.
        /// </summary>
        public string SerialNo
        {
            get
            {
                return m_SerialNo;
            }
            set { m_SerialNo = value; }
        }

        public string ResourceId
        {
            get
            {
                return m_ResourceId;
            }
            set { m_ResourceId = value; }
        }

        /// <summary>
        /// MaterialCode is the key every loader uses. Changing it after loading does not move the
        /// item inside the dictionary that holds it, so a lookup still finds the item only under
        /// its old code.
        /// </summary>
        public string MaterialCode
        {
            get
            {
                return m_MaterialCode;
            }
            set { m_MaterialCode = value; }
        }

        public string MaterialName
        {
            get
            {
                return m_MaterialName;
            }
            set { m_MaterialName = value; }
        }

        public string Specification
        {
            get
            {
                return m_Specification;
            }
            set { m_Specification = value; }
        }

        public string Unit
        {
            get
            {
                return m_Unit;
            }
            set { m_Unit = value; }
        }

        public decimal Quantity
        {
            get
            {
                return m_Quantity;
            }
            set { m_Quantity = value; }
        }

        public decimal UnitPrice
        {
            get
            {
                return m_UnitPrice;
            }
            set { m_UnitPrice = value; }
        }

        /// <summary>
        /// Stored as loaded from Hj. The setter does not compute it from Quantity and UnitPrice,
        /// and nothing here checks the three against each other.
        /// </summary>
        public decimal TotalPrice
        {
            get
            {
                return m_TotalPrice;
            }
            set { m_TotalPrice = value; }
        }

        public string BiaoDuanGuid
        {
            get
            {
                return m_BiaoDuanGuid;
            }
            set { m_BiaoDuanGuid = value; }
        }

        /// <summary>
        /// Holds the same DanWeiGCNO text that the loaders use as the project key. The one
        /// difference is a null column: this property stays null, while the key becomes an empty
        /// string.
        /// </summary>
        public string UnitProjectNo
        {
            get
            {
                return m_UnitProjectNo;
            }
            set { m_UnitProjectNo = value; }
        }

        public string MissingFlag
        {
            get
            {
                return m_MissingFlag;
            }
            set { m_MissingFlag = value; }
        }

        public string ISValidCheckTZ
        {
            get
            {
                return m_ISValidCheckTZ;
            }
            set { m_ISValidCheckTZ = value; }
        }

        public string Is_Error_TZ
        {
            get
            {
                return m_Is_Error_TZ;
            }
            set { m_Is_Error_TZ = value; }
        }

        /// <summary>
        /// UnitConfirmed, UnitPriceConfirmed, MaterialNameConfirmed and SpecificationConfirmed come
        /// from the Dw_OK, Dj_OK, Mc_OK and Ggxh_OK columns. They sit beside the Dw, Dj, Mc and
        /// Ggxh values, so one item carries both versions of each field.
        /// </summary>
        public string UnitConfirmed
        {
            get
            {
                return m_UnitConfirmed;
            }
            set { m_UnitConfirmed = value; }
        }

        public decimal UnitPriceConfirmed
        {
            get
            {
                return m_UnitPriceConfirmed;
            }
            set { m_UnitPriceConfirmed = value; }
        }

        /// <summary>
        /// Copied from the ISBiaoDi column as text. It is not parsed or interpreted here.
        /// </summary>
        public string ISBiaoDi
        {
            get
            {
                return m_ISBiaoDi;
            }
            set { m_ISBiaoDi = value; }
        }

        public string GCType
        {
            get
            {
                return m_GCType;
            }
            set { m_GCType = value; }
        }

        public string MaterialNameConfirmed
        {
            get
            {
                return m_MaterialNameConfirmed;
            }
            set { m_MaterialNameConfirmed = value; }
        }

        public string SpecificationConfirmed
        {
            get
            {
                return m_SpecificationConfirmed;
            }
            set { m_SpecificationConfirmed = value; }
        }

        /// <summary>
        /// Returns the live collection, not a copy, so changes made by the caller show up in later
        /// reads.
        /// </summary>
        public Collection<PingBiao_TB_FbrgyclMx> GetRepeatQD()
        {
            // Items created by GetItems hold their own empty lists. Repeats are only found on the
            // instance that ran the query.
            return this.RepeatQDColl;
        }

        #region 根据标段Guid查找材料列表 + Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>>> GetItems(string BiaoDuanGuid)
        /// <summary>
        /// 根据标段Guid查找材料列表
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>>> GetItems(string BiaoDuanGuid)
        {
            // Result shape: unit project number (DanWeiGCNO), then unit guid (DanWeiGuid), then
            // material code (Clbh), then item.
            Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>>> resultDic = new Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>>>();

            // Each call reads Db from the base and builds its own command. No command or reader is
            // kept on the instance between calls.
            Database db = this.m_QBBase.Db;
            // The provider factory's type name picks the parameter marker: ":" for
            // System.Data.OracleClient, "@" for any other provider. Both SQL texts must keep the
            // same column list and filters.
            string sql = (db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory") ? 
                "select UNITCODE,GUID,Bz,DanWeiGCName,DanWeiName,DanWeiGuid,Xh,RcjId,Clbh,Mc,Ggxh,Dw,Sl,Dj,Hj,BiaoDuanGuid,DanWeiGCNO,DuoQueX,ISValidCheckTZ,Is_Error_TZ,Dw_OK,Dj_OK,ISBiaoDi,GCType,Mc_OK,Ggxh_OK from TB_FbrgyclMx where BiaoDuanGuid=@BiaoDuanGuid "
                
                : "select UNITCODE,GUID,Bz,DanWeiGCName,DanWeiName,DanWeiGuid,Xh,RcjId,Clbh,Mc,Ggxh,Dw,Sl,Dj,Hj,BiaoDuanGuid,DanWeiGCNO,DuoQueX,ISValidCheckTZ,Is_Error_TZ,Dw_OK,Dj_OK,ISBiaoDi,GCType,Mc_OK,Ggxh_OK from TB_FbrgyclMx where BiaoDuanGuid=:BiaoDuanGuid";

            // GetSqlStringCommand wraps the chosen text as a plain SQL command. The section guid
            // is bound as a parameter, not pasted into the text.
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // In ADO.NET a timeout of 0 means the command waits without limit, so a large section
            // is not cut off.
            dbCommand.CommandTimeout = 0;
            // The parameter name carries no marker, so the same call binds to both the "@" and ":"
            // forms of the SQL.
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            // The using block disposes the reader even if a row throws. In that case resultDic is
            // not returned, but any items already added to RepeatQDColl stay there.
            using (IDataReader rdr = db.ExecuteReader(dbCommand))
            {
                // The SQL has no ORDER BY. Which of two same-coded rows keeps the dictionary slot,
                // and which goes to the repeat list, depends on the order in which the database
                // returns them.
                while (rdr.Read())
                {
                    // The grouping keys come straight from the columns with ToString, so rows with
                    // a null column share one group key.
                    string xiangmuGuid = rdr["DanWeiGCNO"].ToString();
                    // DBNull.ToString gives an empty string. A null DanWeiGuid column and a stored
                    // empty DanWeiGuid therefore fall into the same unit key "".
                    string danweiGuid = rdr["DanWeiGuid"].ToString();

                    // Look up or create the project-level map, so each project number appears once
                    // in the result.
                    Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>> danweiGCNoXM = null;
                    // The project key is checked before it is used, so rows of one project that
                    // arrive apart still end up in one map.
                    if (resultDic.ContainsKey(xiangmuGuid))
                        danweiGCNoXM = resultDic[xiangmuGuid];
                    else
                    {
                        danweiGCNoXM = new Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>>();
                        // The new project map goes into resultDic before any item is placed in it.
                        resultDic.Add(xiangmuGuid, danweiGCNoXM);
                    }

                    // Look up or create the unit-level map inside the current project.
                    Dictionary<string, PingBiao_TB_FbrgyclMx> danweiDanwei = null;
                    if (danweiGCNoXM.ContainsKey(danweiGuid))
                        danweiDanwei = danweiGCNoXM[danweiGuid];
                    else
                    {
                        danweiDanwei = new Dictionary<string, PingBiao_TB_FbrgyclMx>();
                        // The unit map is added before its item is tried. If every row of a unit
                        // has a null or repeated Clbh, that unit still appears in the result with
                        // an empty map.
                        danweiGCNoXM.Add(danweiGuid, danweiDanwei);
                    }

                    // Every column is checked for DBNull before it is assigned. A null column
                    // leaves the property at its default: null for strings, 0 for decimals.
                    PingBiao_TB_FbrgyclMx item = new PingBiao_TB_FbrgyclMx(m_QBBase);

                    // Each item is built with the loader's QingBiaoBase and gets a fresh, empty
                    // repeat list of its own.
                    if (!Convert.IsDBNull(rdr["Bz"]))
                    {
                        item.Remark = Convert.ToString(rdr["Bz"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGCName"]))
                    {
                        item.DanWeiGCName = Convert.ToString(rdr["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiName"]))
                    {
                        item.DanWeiName = Convert.ToString(rdr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGuid"]))
                    {
                        // The property is set only for a non-null column. When DanWeiGuid is null,
                        // item.DanWeiGuid stays null while the item is filed under the key "".
                        item.DanWeiGuid = Convert.ToString(rdr["DanWeiGuid"]);
                    }
                    if (!Convert.IsDBNull(rdr["Xh"]))
                    {
                        item.SerialNo = Convert.ToString(rdr["Xh"]);
                    }
                    if (!Convert.IsDBNull(rdr["RcjId"]))
                    {
                        item.ResourceId = Convert.ToString(rdr["RcjId"]);
                    }
                    // Codes are used exactly as returned. Convert.ToString does no trimming or
                    // case folding, so "C01" and "C01 " are separate keys and neither counts as a
                    // repeat.
                    if (!Convert.IsDBNull(rdr["Clbh"]))
                    {
                        // MaterialCode is the dictionary key below. If Clbh is null, the key stays
                        // null and the row ends up in the repeat list.
                        item.MaterialCode = Convert.ToString(rdr["Clbh"]);
                    }
                    if (!Convert.IsDBNull(rdr["Mc"]))
                    {
                        item.MaterialName = Convert.ToString(rdr["Mc"]);
                    }
                    if (!Convert.IsDBNull(rdr["Ggxh"]))
                    {
                        item.Specification = Convert.ToString(rdr["Ggxh"]);
                    }
                    // The unit text is copied unchanged. Comparing it with UnitConfirmed is left
                    // to whatever reads the item.
                    if (!Convert.IsDBNull(rdr["Dw"]))
                    {
                        item.Unit = Convert.ToString(rdr["Dw"]);
                    }
                    
                    if (ComFunction.IsDBNullOrEmpty(rdr["Sl"]))
                    {
                        item.Quantity = Convert.ToDecimal(rdr["Sl"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(rdr["Dj"]))
                    {
                        item.UnitPrice = Convert.ToDecimal(rdr["Dj"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(rdr["Hj"]))
                    {
                        item.TotalPrice = Convert.ToDecimal(rdr["Hj"]);
                    }
                    // Here BiaoDuanGuid is taken from the column. The WHERE clause guarantees that
                    // the row matched the argument.
                    if (!Convert.IsDBNull(rdr["BiaoDuanGuid"]))
                    {
                        item.BiaoDuanGuid = Convert.ToString(rdr["BiaoDuanGuid"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGCNO"]))
                    {
                        // This is the same column the outer key came from, so for a non-null value
                        // the item's UnitProjectNo equals its project key.
                        item.UnitProjectNo = Convert.ToString(rdr["DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(rdr["DuoQueX"]))
                    {
                        // DuoQueX is stored as text in MissingFlag, with no conversion.
                        item.MissingFlag = Convert.ToString(rdr["DuoQueX"]);
                    }
                    if (!Convert.IsDBNull(rdr["ISValidCheckTZ"]))
                    {
                        item.ISValidCheckTZ = Convert.ToString(rdr["ISValidCheckTZ"]);
                    }
                    if (!Convert.IsDBNull(rdr["Is_Error_TZ"]))
                    {
                        item.Is_Error_TZ = Convert.ToString(rdr["Is_Error_TZ"]);
                    }
                    // Dw_OK is loaded as text into UnitConfirmed. Its decimal counterpart Dj_OK
                    // follows below.
                    if (!Convert.IsDBNull(rdr["Dw_OK"]))
                    {
                        item.UnitConfirmed = Convert.ToString(rdr["Dw_OK"]);
                    }
                    
                    if (ComFunction.IsDBNullOrEmpty(rdr["Dj_OK"]))
                    {
                        item.UnitPriceConfirmed = Convert.ToDecimal(rdr["Dj_OK"]);
                    }
                    if (!Convert.IsDBNull(rdr["ISBiaoDi"]))
                    {
                        item.ISBiaoDi = Convert.ToString(rdr["ISBiaoDi"]);
                    }
                    if (!Convert.IsDBNull(rdr["GCType"]))
                    {
                        item.GCType = Convert.ToString(rdr["GCType"]);
                    }
                    if (!Convert.IsDBNull(rdr["Mc_OK"]))
                    {
                        item.MaterialNameConfirmed = Convert.ToString(rdr["Mc_OK"]);
                    }
                    if (!Convert.IsDBNull(rdr["Ggxh_OK"]))
                    {
                        item.SpecificationConfirmed = Convert.ToString(rdr["Ggxh_OK"]);
                    }


                    // Dictionary.Add throws on a duplicate or null key. The first row with a given
                    // code in a unit keeps the slot, and later rows go to RepeatQDColl. For
                    // example, three rows coded the same in one unit give one dictionary entry and
                    // two repeat entries.
                    try
                    {
                        // Example with rows coded A, B, A and null in one unit. A and B enter the
                        // map. The second A fails on the duplicate key and the null fails on the
                        // null key, so both of those rows go to RepeatQDColl.
                        danweiDanwei.Add(item.MaterialCode, item);
                    }
                    catch
                    {
                        // Any exception from Add sends the item here. The item is a full copy of
                        // its row, so a caller can report a repeat with its name, unit and prices.
                        this.RepeatQDColl.Add(item);
                    }
                }
            }

            // A section with no rows gives an empty outer dictionary, not null.
            return resultDic;
        }
        #endregion

        #region 根据标段Guid、单位工程ID以及单位ID查找材料列表 + Dictionary<string, PingBiao_TB_FbrgyclMx> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        /// <summary>
        /// 根据标段Guid、单位工程ID以及单位ID查找材料列表
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGCNO"></param>
        /// <param name="DanWeiGuid"></param>
        /// <returns></returns>
        public Dictionary<string, PingBiao_TB_FbrgyclMx> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        {
            // The query filters to one section, one project and one unit, so the result is a flat
            // map from material code to item.
            Dictionary<string, PingBiao_TB_FbrgyclMx> result = new Dictionary<string, PingBiao_TB_FbrgyclMx>();

            // The database comes from the shared base, as in the other overloads. A null base
            // fails here with NullReferenceException.
            Database db = this.m_QBBase.Db;
            // Same provider-based choice of parameter marker as in the first overload. All three
            // filters must use the same marker.
            string sql = (db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory") ?
                "select UNITCODE,GUID,Bz,DanWeiGCName,DanWeiName,DanWeiGuid,Xh,RcjId,Clbh,Mc,Ggxh,Dw,Sl,Dj,Hj,BiaoDuanGuid,DanWeiGCNO,DuoQueX,ISValidCheckTZ,Is_Error_TZ,Dw_OK,Dj_OK,ISBiaoDi,GCType,Mc_OK,Ggxh_OK from TB_FbrgyclMx where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGCNO=@DanWeiGCNO and DanWeiGuid=@DanWeiGuid"

                : "select UNITCODE,GUID,Bz,DanWeiGCName,DanWeiName,DanWeiGuid,Xh,RcjId,Clbh,Mc,Ggxh,Dw,Sl,Dj,Hj,BiaoDuanGuid,DanWeiGCNO,DuoQueX,ISValidCheckTZ,Is_Error_TZ,Dw_OK,Dj_OK,ISBiaoDi,GCType,Mc_OK,Ggxh_OK from TB_FbrgyclMx where BiaoDuanGuid=:BiaoDuanGuid and DanWeiGCNO=:DanWeiGCNO and DanWeiGuid=:DanWeiGuid";

            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // As in the section-wide query, a timeout of 0 lets this filtered read run without a
            // limit.
            dbCommand.CommandTimeout = 0;
            // Parameters are added by name. Their order does not need to match their order in the
            // SQL text.
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, "DanWeiGCNO", DbType.String, DanWeiGCNO);
            // Each filter is bound as a String parameter. Filters that match no row give an empty
            // map and leave RepeatQDColl unchanged.
            db.AddInParameter(dbCommand, "DanWeiGuid", DbType.String, DanWeiGuid);
            // The reader is disposed when the block ends. If a row throws, the partly filled
            // result is lost, but repeats already collected stay on the instance.
            using (IDataReader rdr = db.ExecuteReader(dbCommand))
            {
                // No ORDER BY is given, so when codes repeat, the row that keeps the key is the
                // one the database returns first.
                while (rdr.Read())
                {
                    // The new item shares m_QBBase and starts with its own empty repeat list.
                    PingBiao_TB_FbrgyclMx item = new PingBiao_TB_FbrgyclMx(m_QBBase);

                    if (!Convert.IsDBNull(rdr["Bz"]))
                    {
                        item.Remark = Convert.ToString(rdr["Bz"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGCName"]))
                    {
                        item.DanWeiGCName = Convert.ToString(rdr["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiName"]))
                    {
                        item.DanWeiName = Convert.ToString(rdr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGuid"]))
                    {
                        item.DanWeiGuid = Convert.ToString(rdr["DanWeiGuid"]);
                    }
                    if (!Convert.IsDBNull(rdr["Xh"]))
                    {
                        item.SerialNo = Convert.ToString(rdr["Xh"]);
                    }
                    if (!Convert.IsDBNull(rdr["RcjId"]))
                    {
                        item.ResourceId = Convert.ToString(rdr["RcjId"]);
                    }
                    if (!Convert.IsDBNull(rdr["Clbh"]))
                    {
                        // The code is stored untrimmed and is the key used below. A null Clbh
                        // leaves MaterialCode null.
                        item.MaterialCode = Convert.ToString(rdr["Clbh"]);
                    }
                    if (!Convert.IsDBNull(rdr["Mc"]))
                    {
                        item.MaterialName = Convert.ToString(rdr["Mc"]);
                    }
                    if (!Convert.IsDBNull(rdr["Ggxh"]))
                    {
                        item.Specification = Convert.ToString(rdr["Ggxh"]);
                    }
                    if (!Convert.IsDBNull(rdr["Dw"]))
                    {
                        item.Unit = Convert.ToString(rdr["Dw"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(rdr["Sl"]))
                    {
                        item.Quantity = Convert.ToDecimal(rdr["Sl"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(rdr["Dj"]))
                    {
                        item.UnitPrice = Convert.ToDecimal(rdr["Dj"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(rdr["Hj"]))
                    {
                        item.TotalPrice = Convert.ToDecimal(rdr["Hj"]);
                    }
                    if (!Convert.IsDBNull(rdr["BiaoDuanGuid"]))
                    {
                        item.BiaoDuanGuid = Convert.ToString(rdr["BiaoDuanGuid"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGCNO"]))
                    {
                        // With the project fixed by the filter, UnitProjectNo holds the DanWeiGCNO
                        // value the caller passed, as stored in the row.
                        item.UnitProjectNo = Convert.ToString(rdr["DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(rdr["DuoQueX"]))
                    {
                        item.MissingFlag = Convert.ToString(rdr["DuoQueX"]);
                    }
                    if (!Convert.IsDBNull(rdr["ISValidCheckTZ"]))
                    {
                        item.ISValidCheckTZ = Convert.ToString(rdr["ISValidCheckTZ"]);
                    }
                    if (!Convert.IsDBNull(rdr["Is_Error_TZ"]))
                    {
                        item.Is_Error_TZ = Convert.ToString(rdr["Is_Error_TZ"]);
                    }
                    if (!Convert.IsDBNull(rdr["Dw_OK"]))
                    {
                        item.UnitConfirmed = Convert.ToString(rdr["Dw_OK"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(rdr["Dj_OK"]))
                    {
                        item.UnitPriceConfirmed = Convert.ToDecimal(rdr["Dj_OK"]);
                    }
                    if (!Convert.IsDBNull(rdr["ISBiaoDi"]))
                    {
                        item.ISBiaoDi = Convert.ToString(rdr["ISBiaoDi"]);
                    }
                    if (!Convert.IsDBNull(rdr["GCType"]))
                    {
                        item.GCType = Convert.ToString(rdr["GCType"]);
                    }
                    if (!Convert.IsDBNull(rdr["Mc_OK"]))
                    {
                        item.MaterialNameConfirmed = Convert.ToString(rdr["Mc_OK"]);
                    }
                    if (!Convert.IsDBNull(rdr["Ggxh_OK"]))
                    {
                        item.SpecificationConfirmed = Convert.ToString(rdr["Ggxh_OK"]);
                    }
                    

                    // A repeat or null code within this filtered set goes to this instance's
                    // RepeatQDColl, so a caller that needs the repeats must read them after the
                    // call.
                    try
                    {
                        // Project and unit are fixed, so each code appears at most once in result.
                        // For example, five rows coded A, A, B, C, C give three keys and two
                        // repeats.
                        result.Add(item.MaterialCode, item);
                    }
                    catch
                    {
                        // To get only this call's repeats, a caller must note the list's Count
                        // before the call and read from that index onward.
                        this.RepeatQDColl.Add(item);
                    }
                }
            }

            // Returns an empty map, not null, when the three filters match nothing.
            return result;
        }
        #endregion

        #region 根据标段Guid以及单位ID查找材料列表 + Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        /// <summary>
        /// 根据标段Guid以及单位ID查找材料列表
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            // Result shape: unit project number, then material code, then item. The unit level is
            // dropped because the query fixes a single DanWeiGuid.
            Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>> result = new Dictionary<string, Dictionary<string, PingBiao_TB_FbrgyclMx>>();

            // Db is read from the shared base for this call only.
            Database db = this.m_QBBase.Db;
            // The "@" or ":" marker is chosen by provider name, as in the other overloads.
            string sql = (db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory") ?
                "select UNITCODE,GUID,Bz,DanWeiGCName,DanWeiName,DanWeiGuid,Xh,RcjId,Clbh,Mc,Ggxh,Dw,Sl,Dj,Hj,BiaoDuanGuid,DanWeiGCNO,DuoQueX,ISValidCheckTZ,Is_Error_TZ,Dw_OK,Dj_OK,ISBiaoDi,GCType,Mc_OK,Ggxh_OK from TB_FbrgyclMx where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGuid=@DanWeiGuid"

                : "select UNITCODE,GUID,Bz,DanWeiGCName,DanWeiName,DanWeiGuid,Xh,RcjId,Clbh,Mc,Ggxh,Dw,Sl,Dj,Hj,BiaoDuanGuid,DanWeiGCNO,DuoQueX,ISValidCheckTZ,Is_Error_TZ,Dw_OK,Dj_OK,ISBiaoDi,GCType,Mc_OK,Ggxh_OK from TB_FbrgyclMx where BiaoDuanGuid=:BiaoDuanGuid and DanWeiGuid=:DanWeiGuid";

            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // A timeout of 0 again removes the time limit, so a unit with many rows is not cut
            // off.
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            // The unit guid is bound by name, like the section guid. Their order here does not
            // need to match the SQL.
            db.AddInParameter(dbCommand, "DanWeiGuid", DbType.String, DanWeiGuid);
            // Disposing the reader ends the read. An exception partway through leaves earlier
            // repeats in RepeatQDColl.
            using (IDataReader rdr = db.ExecuteReader(dbCommand))
            {
                // Row order is whatever the database returns, since no ORDER BY is given. It
                // decides which of two same-coded rows in one project keeps the slot.
                while (rdr.Read())
                {
                    // Rows are grouped by project number only, because the unit is already fixed
                    // by the query.
                    string xiangmuGuid = rdr["DanWeiGCNO"].ToString();
                    
                    Dictionary<string, PingBiao_TB_FbrgyclMx> danweiGCNoXM = null;
                    // A project number seen again reuses its existing map. A null DanWeiGCNO maps
                    // to the key "" because DBNull.ToString returns an empty string.
                    if (result.ContainsKey(xiangmuGuid))
                        danweiGCNoXM = result[xiangmuGuid];
                    else
                    {
                        danweiGCNoXM = new Dictionary<string, PingBiao_TB_FbrgyclMx>();
                        // The project map is registered before its first item is tried, so a
                        // project whose rows all fail on their key still appears with an empty
                        // map.
                        result.Add(xiangmuGuid, danweiGCNoXM);
                    }

                    // The new item shares m_QBBase and has its own empty repeat list.
                    PingBiao_TB_FbrgyclMx item = new PingBiao_TB_FbrgyclMx(m_QBBase);
                    if (!Convert.IsDBNull(rdr["Bz"]))
                    {
                        item.Remark = Convert.ToString(rdr["Bz"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGCName"]))
                    {
                        item.DanWeiGCName = Convert.ToString(rdr["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiName"]))
                    {
                        item.DanWeiName = Convert.ToString(rdr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(rdr["DanWeiGuid"]))
                    {
                        // The query fixes DanWeiGuid, so this column matches the argument on every
                        // row.
                        item.DanWeiGuid = Convert.ToString(rdr["DanWeiGuid"]);
                    }
                    if (!Convert.IsDBNull(rdr["Xh"]))
                    {
                        item.SerialNo = Convert.ToString(rdr["Xh"]);
                    }
                    if (!Convert.IsDBNull(rdr["RcjId"]))
                    {
                        item.ResourceId = Convert.ToString(rdr["RcjId"]);
                    }
                    if (!Convert.IsDBNull(rdr["Clbh"]))
                    {
                        // The code is kept as returned, untrimmed. It becomes the key within the
                        // project map below.
                        item.MaterialCode = Convert.ToString(rdr["Clbh"]);
                    }
                    if (!Convert.IsDBNull(rdr["Mc"]))
                    {
                        item.MaterialName = Convert.ToString(rdr["Mc"]);
                    }
                    if (!Convert.IsDBNull(rdr["Ggxh"]))
                    {
                        item.Specification = Convert.ToString(rdr["Ggxh"]);
                    }
                    if (!Convert.IsDBNull(rdr["Dw"]))
                    {
                        item.Unit = Convert.ToString(rdr["Dw"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(rdr["Sl"]))
                    {
                        item.Quantity = Convert.ToDecimal(rdr["Sl"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(rdr["Dj"]))
                    {
                        item.UnitPrice = Convert.ToDecimal(rdr["Dj"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(rdr["Hj"]))
                    {
                        item.TotalPrice = Convert.ToDecimal(rdr["Hj"]);
                    }

                    // Unlike the other overloads, this one takes BiaoDuanGuid from the argument,
                    // not from the column. The value is the same, because the query filters on it.
                    item.BiaoDuanGuid = BiaoDuanGuid;

                    // The same column supplies the project key. A null column leaves UnitProjectNo
                    // null while the item is filed under "".
                    if (!Convert.IsDBNull(rdr["DanWeiGCNO"]))
                    {
                        item.UnitProjectNo = Convert.ToString(rdr["DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(rdr["DuoQueX"]))
                    {
                        item.MissingFlag = Convert.ToString(rdr["DuoQueX"]);
                    }
                    if (!Convert.IsDBNull(rdr["ISValidCheckTZ"]))
                    {
                        item.ISValidCheckTZ = Convert.ToString(rdr["ISValidCheckTZ"]);
                    }
                    if (!Convert.IsDBNull(rdr["Is_Error_TZ"]))
                    {
                        item.Is_Error_TZ = Convert.ToString(rdr["Is_Error_TZ"]);
                    }
                    if (!Convert.IsDBNull(rdr["Dw_OK"]))
                    {
                        item.UnitConfirmed = Convert.ToString(rdr["Dw_OK"]);
                    }
                    
                    if (ComFunction.IsDBNullOrEmpty(rdr["Dj_OK"]))
                    {
                        item.UnitPriceConfirmed = Convert.ToDecimal(rdr["Dj_OK"]);
                    }
                    if (!Convert.IsDBNull(rdr["ISBiaoDi"]))
                    {
                        item.ISBiaoDi = Convert.ToString(rdr["ISBiaoDi"]);
                    }
                    if (!Convert.IsDBNull(rdr["GCType"]))
                    {
                        item.GCType = Convert.ToString(rdr["GCType"]);
                    }
                    if (!Convert.IsDBNull(rdr["Mc_OK"]))
                    {
                        item.MaterialNameConfirmed = Convert.ToString(rdr["Mc_OK"]);
                    }
                    if (!Convert.IsDBNull(rdr["Ggxh_OK"]))
                    {
                        item.SpecificationConfirmed = Convert.ToString(rdr["Ggxh_OK"]);
                    }

                    // Codes only need to be unique within one project here. The same code under
                    // two projects gives two entries, not a repeat.
                    try
                    {
                        // A row with a null Clbh also fails here, because Dictionary.Add rejects a
                        // null key, so that row goes to the repeat list.
                        danweiGCNoXM.Add(item.MaterialCode, item);
                    }
                    catch
                    {
                        // Any failure from Add lands here. The repeat list of the instance that
                        // ran the query then holds the whole item.
                        this.RepeatQDColl.Add(item);
                    }
                }
            }

            // Besides the real project numbers, the outer map can hold the key "" for rows whose
            // DanWeiGCNO was null.
            return result;
        }
        #endregion
    }
}
