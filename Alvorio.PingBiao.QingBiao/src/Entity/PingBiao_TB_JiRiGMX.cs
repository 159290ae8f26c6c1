/*
 * Loads rows of the TB_JiRiGMX table into in-memory items. A single unit-project code gives one
 * map keyed by serial number (Xh); a whole unit gives maps grouped by unit-project code, each
 * keyed by serial number. Each instance is both a row and a loader: a loader built with a
 * QingBiaoBase runs its query through that object's Db, and passes the same QingBiaoBase to every
 * row item it creates. Rows that cannot go into a map are kept in the loader's repeat collection,
 * which callers read through GetRepeatQD after a GetItems call. The short pinyin properties and
 * the English properties read and write one shared set of backing fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Alvorio.PingBiao.QingBiao.Entity;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// One row of the TB_JiRiGMX table, plus the loader methods that fill such rows from the
    /// database.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_JiRiGMX
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGCNO { get { return UnitProjectCode; } set { UnitProjectCode = value; } }
        public string Dw { get { return Unit; } set { Unit = value; } }
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        public string Xh { get { return SerialNo; } set { SerialNo = value; } }
        public decimal ZdSl { get { return Quantity; } set { Quantity = value; } }
        public decimal Zhdj { get { return UnitPrice; } set { UnitPrice = value; } }
        /// <summary>
        /// Backing fields are named after the table's columns, while several public properties use
        /// English names for them; for example, _Mc backs ItemName and _DuoQueX backs MissingFlag.
        /// </summary>
        string _BelongXiaQuCode;
        string _OperateUserName;
        DateTime _OperateDate;
        int _Row_ID;
        string _YearFlag;
        string _RowGuid;
        string _BiaoDuanGuid;
        string _Mc;
        string _Dw;
        decimal _ZdSl;
        decimal _Zhdj;
        decimal _Zhhj;
        string _DanWeiGuid;
        string _DanWeiName;
        string _Xh;
        string _DanWeiGCNO;
        string _DanWeiGCName;
        string _Lb;
        string _ISValidCheckTZ;
        string _DuoQueX;
        string _ISMathErrCheckTZ;
        string _Mc_OK;
        decimal _ZdSl_OK;
        decimal _Zhdj_OK;
        decimal _Zhhj_OK;
        string _ISBiaoDi;
        string _GCType;
        /// <summary>
        /// Supplies the Db that both GetItems overloads query, and is passed on to every item they
        /// create.
        /// </summary>
        QingBiaoBase qbBase;

        /// <summary>序号重复的清单项</summary>
        Collection<PingBiao_TB_JiRiGMX> rptColQD;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PingBiao_TB_JiRiGMX(QingBiaoBase qbBase)
        {
            // Created here, so GetRepeatQD never returns null even before any load.
            rptColQD = new Collection<PingBiao_TB_JiRiGMX>();

            // Stored without a null check; a null here fails only later, when GetItems reads Db.
            this.qbBase = qbBase;
        }

        #region 字段
        /// <summary>
        /// 行政区代码
        /// </summary>
        public string BelongXiaQuCode
        {
            get { return _BelongXiaQuCode; }
            set { _BelongXiaQuCode = value; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string OperateUserName
        {
            get { return _OperateUserName; }
            set { _OperateUserName = value; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime OperateDate
        {
            get { return _OperateDate; }
            set { _OperateDate = value; }
        }
        /// <summary>
        /// 行ID
        /// </summary>
        public int Row_ID
        {
            get { return _Row_ID; }
            set { _Row_ID = value; }
        }
        /// <summary>
        /// 年份
        /// </summary>
        public string YearFlag
        {
            get { return _YearFlag; }
            set { _YearFlag = value; }
        }
        /// <summary>
        /// 行GUID
        /// </summary>
        public string RowGuid
        {
            get { return _RowGuid; }
            set { _RowGuid = value; }
        }
        /// <summary>
        /// 标段GUID
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _BiaoDuanGuid; }
            set { _BiaoDuanGuid = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string ItemName
        {
            // Read and written under both ItemName and Mc, and filled from the Mc column.
            get { return _Mc; }
            set { _Mc = value; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return _Dw; }
            set { _Dw = value; }
        }
        /// <summary>
        /// 综合工程量
        /// </summary>
        public decimal Quantity
        {
            // Read and written under both Quantity and ZdSl; it stays 0 when the loader does not
            // assign it.
            get { return _ZdSl; }
            set { _ZdSl = value; }
        }
        /// <summary>
        /// 综合单价
        /// </summary>
        public decimal UnitPrice
        {
            get { return _Zhdj; }
            set { _Zhdj = value; }
        }
        /// <summary>
        /// 综合合价
        /// </summary>
        public decimal TotalAmount
        {
            // Has no pinyin alias; it is filled from the Zhhj column.
            get { return _Zhhj; }
            set { _Zhhj = value; }
        }
        /// <summary>
        /// GUID
        /// </summary>
        public string DanWeiGuid
        {
            get { return _DanWeiGuid; }
            set { _DanWeiGuid = value; }
        }
        public string DanWeiName
        {
            get { return _DanWeiName; }
            set { _DanWeiName = value; }
        }
        /// <summary>
        /// Serves as the dictionary key in both GetItems overloads, so its value decides whether a
        /// row is kept in the map or moved to the repeat collection.
        /// </summary>
        public string SerialNo
        {
            get { return _Xh; }
            set { _Xh = value; }
        }
        /// <summary>
        /// In the two-argument GetItems, rows are grouped by this code's column value.
        /// </summary>
        public string UnitProjectCode
        {
            get { return _DanWeiGCNO; }
            set { _DanWeiGCNO = value; }
        }
        public string DanWeiGCName
        {
            get { return _DanWeiGCName; }
            set { _DanWeiGCName = value; }
        }
        /// <summary>
        /// 打包类别
        /// </summary>
        public string Category
        {
            get { return _Lb; }
            set { _Lb = value; }
        }
        public string ISValidCheckTZ
        {
            get { return _ISValidCheckTZ; }
            set { _ISValidCheckTZ = value; }
        }
        /// <summary>
        /// Filled from the DuoQueX column.
        /// </summary>
        public string MissingFlag
        {
            get { return _DuoQueX; }
            set { _DuoQueX = value; }
        }
        public string ISMathErrCheckTZ
        {
            get { return _ISMathErrCheckTZ; }
            set { _ISMathErrCheckTZ = value; }
        }
        /// <summary>
        /// The *Verified properties come from the Mc_OK, ZdSl_OK, Zhdj_OK and Zhhj_OK columns and
        /// sit beside the plain values on the same row.
        /// </summary>
        public string ItemNameVerified
        {
            get { return _Mc_OK; }
            set { _Mc_OK = value; }
        }
        public decimal QuantityVerified
        {
            get { return _ZdSl_OK; }
            set { _ZdSl_OK = value; }
        }
        public decimal UnitPriceVerified
        {
            get { return _Zhdj_OK; }
            set { _Zhdj_OK = value; }
        }
        public decimal TotalAmountVerified
        {
            get { return _Zhhj_OK; }
            set { _Zhhj_OK = value; }
        }
        public string ISBiaoDi
        {
            get { return _ISBiaoDi; }
            set { _ISBiaoDi = value; }
        }
        public string GCType
        {
            get { return _GCType; }
            set { _GCType = value; }
        }
        #endregion

        /// <summary>序号重复的清单项</summary>
        public Collection<PingBiao_TB_JiRiGMX> GetRepeatQD()
        {
            // Returns the live collection, so changes made by a caller show up on this instance,
            // and later loads keep adding to what the caller holds.
            return rptColQD;
        }

        /// <summary>
        /// Reads every row matching all three keys into a map keyed by SerialNo. For example, rows
        /// with Xh "1", "2" and "1" give a map holding "1" and "2", and the second "1" row goes to
        /// the repeat collection. Only the columns copied below reach the item; the other selected
        /// columns leave their properties at default values.
        /// </summary>
        public Dictionary<string, PingBiao_TB_JiRiGMX> GetItems(string BiaoDuanGuid,
                                                            string DanWeiGCNO, string DanWeiGuid)
        {
            Dictionary<string, PingBiao_TB_JiRiGMX> items = new Dictionary<string, PingBiao_TB_JiRiGMX>();

            // Both overloads use the Enterprise Library Database from qbBase, so the provider it
            // wraps decides which SQL text is sent.
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = this.qbBase.Db;

            // The provider factory's type name chooses the parameter marker: ":" for the Oracle
            // client, "@" for any other provider. The parameter names added below carry no prefix,
            // so the same three calls fit either text.
            string sql = db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleFactory" ?
              "SELECT  t.BelongXiaQuCode,t.OperateUserName,t.OperateDate,t.Row_ID,t.YearFlag,t.RowGuid,t.BiaoDuanGuid,t.Mc,t.Dw,t.ZdSl,t.Zhdj,t.Zhhj,t.DanWeiGuid,t.DanWeiName,t.Xh,t.DanWeiGCNO,t.DanWeiGCName,t.Lb,t.ISValidCheckTZ,t.DuoQueX,t.ISMathErrCheckTZ,t.Mc_OK,t.ZdSl_OK,t.Zhdj_OK,t.Zhhj_OK,t.ISBiaoDi,t.GCType FROM TB_JiRiGMX t  WHERE t.BiaoDuanGuid = :BiaoDuanGuid AND t.DanWeiGCNO = :DanWeiGCNO AND t.DanWeiGuid = :DanWeiGuid " :
              "SELECT  t.BelongXiaQuCode,t.OperateUserName,t.OperateDate,t.Row_ID,t.YearFlag,t.RowGuid,t.BiaoDuanGuid,t.Mc,t.Dw,t.ZdSl,t.Zhdj,t.Zhhj,t.DanWeiGuid,t.DanWeiName,t.Xh,t.DanWeiGCNO,t.DanWeiGCName,t.Lb,t.ISValidCheckTZ,t.DuoQueX,t.ISMathErrCheckTZ,t.Mc_OK,t.ZdSl_OK,t.Zhdj_OK,t.Zhhj_OK,t.ISBiaoDi,t.GCType FROM TB_JiRiGMX t  WHERE t.BiaoDuanGuid = @BiaoDuanGuid AND t.DanWeiGCNO = @DanWeiGCNO AND t.DanWeiGuid = @DanWeiGuid ";
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // A CommandTimeout of 0 lets the command wait with no time limit.
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, "DanWeiGCNO", DbType.String, DanWeiGCNO);
            db.AddInParameter(dbCommand, "DanWeiGuid", DbType.String, DanWeiGuid);
            // The using block closes the reader even when a conversion or the loop throws partway,
            // and items added up to that point are lost with the exception.
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // Each row becomes a new item that carries the loader's qbBase, so any item
                    // can itself be used to load.
                    PingBiao_TB_JiRiGMX item = new PingBiao_TB_JiRiGMX(qbBase);

                    // String columns are copied only when not DBNull; otherwise the property stays
                    // null.
                    if (!Convert.IsDBNull(dr["BiaoDuanGuid"]))
                    {
                        item.BiaoDuanGuid = Convert.ToString(dr["BiaoDuanGuid"]);
                    }

                    if (!Convert.IsDBNull(dr["Mc"]))
                    {
                        item.ItemName = Convert.ToString(dr["Mc"]);
                    }

                    if (!Convert.IsDBNull(dr["Dw"]))
                    {
                        item.Unit = Convert.ToString(dr["Dw"]);
                    }

                    // The decimal columns are gated by ComFunction.IsDBNullOrEmpty instead of
                    // Convert.IsDBNull, and Convert.ToDecimal runs only when that call returns
                    // true.
                    if (ComFunction.IsDBNullOrEmpty(dr["ZdSl"]))
                    {
                        item.Quantity = Convert.ToDecimal(dr["ZdSl"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhdj"]))
                    {
                        item.UnitPrice = Convert.ToDecimal(dr["Zhdj"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhhj"]))
                    {
                        item.TotalAmount = Convert.ToDecimal(dr["Zhhj"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGuid"]))
                    {
                        item.DanWeiGuid = Convert.ToString(dr["DanWeiGuid"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiName"]))
                    {
                        item.DanWeiName = Convert.ToString(dr["DanWeiName"]);
                    }

                    // SerialNo stays null when Xh is DBNull, and that null then reaches the Add
                    // below as the key.
                    if (!Convert.IsDBNull(dr["Xh"]))
                    {
                        item.SerialNo = Convert.ToString(dr["Xh"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGCNO"]))
                    {
                        item.UnitProjectCode = Convert.ToString(dr["DanWeiGCNO"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGCName"]))
                    {
                        item.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    }

                    if (!Convert.IsDBNull(dr["Lb"]))
                    {
                        item.Category = Convert.ToString(dr["Lb"]);
                    }

                    if (!Convert.IsDBNull(dr["ISValidCheckTZ"]))
                    {
                        item.ISValidCheckTZ = Convert.ToString(dr["ISValidCheckTZ"]);
                    }

                    if (!Convert.IsDBNull(dr["DuoQueX"]))
                    {
                        item.MissingFlag = Convert.ToString(dr["DuoQueX"]);
                    }

                    if (!Convert.IsDBNull(dr["ISMathErrCheckTZ"]))
                    {
                        item.ISMathErrCheckTZ = Convert.ToString(dr["ISMathErrCheckTZ"]);
                    }

                    if (!Convert.IsDBNull(dr["Mc_OK"]))
                    {
                        item.ItemNameVerified = Convert.ToString(dr["Mc_OK"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["ZdSl_OK"]))
                    {
                        item.QuantityVerified = Convert.ToDecimal(dr["ZdSl_OK"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhdj_OK"]))
                    {
                        item.UnitPriceVerified = Convert.ToDecimal(dr["Zhdj_OK"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhhj_OK"]))
                    {
                        item.TotalAmountVerified = Convert.ToDecimal(dr["Zhhj_OK"]);
                    }

                    if (!Convert.IsDBNull(dr["ISBiaoDi"]))
                    {
                        item.ISBiaoDi = Convert.ToString(dr["ISBiaoDi"]);
                    }

                    if (!Convert.IsDBNull(dr["GCType"]))
                    {
                        item.GCType = Convert.ToString(dr["GCType"]);
                    }


                    // Dictionary.Add throws on a key already present, and on a null key. The bare
                    // catch takes either exception, so repeated serial numbers and rows with no
                    // serial number both end up in rptColQD instead of stopping the load.
                    try
                    {
                        items.Add(item.SerialNo, item);
                    }
                    catch
                    {
                        // The row kept in the map is always the first one read for that key; later
                        // rows with the same key only ever reach this collection.
                        rptColQD.Add(item);
                    }
                }
            }

            // An empty map is returned when no rows match; the reader has been closed by this
            // point.
            return items;
        }
        /// <summary>
        /// Reads all rows for a section and unit and groups them by unit-project code, then by
        /// serial number. For example, rows (A,1), (A,2), (B,1) and (A,1) give A holding 1 and 2
        /// and B holding 1, and the second (A,1) goes to the repeat collection. Serial numbers are
        /// compared only within one code, so (B,1) counts as no repeat.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_JiRiGMX>> GetItems(string BiaoDuanGuid,
                                                                                 string DanWeiGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_TB_JiRiGMX>> items = new Dictionary<string, Dictionary<string, PingBiao_TB_JiRiGMX>>();

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = this.qbBase.Db;

            // This query selects no BiaoDuanGuid column; the section key is taken from the
            // argument further down.
            string sql = db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleFactory" ?
              "SELECT t.DanWeiGCNO, t.Mc, t.Dw, t.ZdSl, t.Zhdj, t.Zhhj, t.DanWeiGuid, t.DanWeiName, t.Xh, t.DanWeiGCName, t.Lb, t.ISValidCheckTZ, t.DuoQueX, t.ISMathErrCheckTZ, t.Mc_OK, t.ZdSl_OK, t.Zhdj_OK, t.Zhhj_OK, t.ISBiaoDi, t.GCType FROM TB_JiRiGMX t  WHERE t.BiaoDuanGuid = :BiaoDuanGuid AND t.DanWeiGuid = :DanWeiGuid " :
              "SELECT t.DanWeiGCNO, t.Mc, t.Dw, t.ZdSl, t.Zhdj, t.Zhhj, t.DanWeiGuid, t.DanWeiName, t.Xh, t.DanWeiGCName, t.Lb, t.ISValidCheckTZ, t.DuoQueX, t.ISMathErrCheckTZ, t.Mc_OK, t.ZdSl_OK, t.Zhdj_OK, t.Zhhj_OK, t.ISBiaoDi, t.GCType FROM TB_JiRiGMX t  WHERE t.BiaoDuanGuid = @BiaoDuanGuid AND t.DanWeiGuid = @DanWeiGuid ";
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(sql);
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, "DanWeiGuid", DbType.String, DanWeiGuid);
            // Rows are grouped as they are read, so the query needs no ORDER BY for the grouping
            // to work.
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // For a DBNull DanWeiGCNO, ToString gives an empty string, so rows with no
                    // code are grouped under the key "".
                    string key = dr["DanWeiGCNO"].ToString();
                    Dictionary<string, PingBiao_TB_JiRiGMX> rows = null;
                    // The inner map for a code is created the first time that code appears and
                    // reused for every later row with the same code.
                    if (items.ContainsKey(key))
                    {
                        rows = items[key];
                    }
                    else
                    {
                        rows = new Dictionary<string, PingBiao_TB_JiRiGMX>();
                        items.Add(key, rows);
                    }

                    // Created even when the Add below fails, so every row read ends up either in
                    // an inner map or in rptColQD.
                    PingBiao_TB_JiRiGMX item = new PingBiao_TB_JiRiGMX(qbBase);
                    // Set from the argument because the query does not return it; every row
                    // matched that value in its WHERE clause.
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(dr["Mc"]))
                    {
                        item.ItemName = Convert.ToString(dr["Mc"]);
                    }

                    if (!Convert.IsDBNull(dr["Dw"]))
                    {
                        item.Unit = Convert.ToString(dr["Dw"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["ZdSl"]))
                    {
                        item.Quantity = Convert.ToDecimal(dr["ZdSl"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhdj"]))
                    {
                        item.UnitPrice = Convert.ToDecimal(dr["Zhdj"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhhj"]))
                    {
                        item.TotalAmount = Convert.ToDecimal(dr["Zhhj"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGuid"]))
                    {
                        item.DanWeiGuid = Convert.ToString(dr["DanWeiGuid"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiName"]))
                    {
                        item.DanWeiName = Convert.ToString(dr["DanWeiName"]);
                    }

                    if (!Convert.IsDBNull(dr["Xh"]))
                    {
                        item.SerialNo = Convert.ToString(dr["Xh"]);
                    }

                    // This repeats the grouping key, but DBNull here leaves UnitProjectCode null
                    // even though the row is grouped under "".
                    if (!Convert.IsDBNull(dr["DanWeiGCNO"]))
                    {
                        item.UnitProjectCode = Convert.ToString(dr["DanWeiGCNO"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGCName"]))
                    {
                        item.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    }

                    if (!Convert.IsDBNull(dr["Lb"]))
                    {
                        item.Category = Convert.ToString(dr["Lb"]);
                    }

                    if (!Convert.IsDBNull(dr["ISValidCheckTZ"]))
                    {
                        item.ISValidCheckTZ = Convert.ToString(dr["ISValidCheckTZ"]);
                    }

                    if (!Convert.IsDBNull(dr["DuoQueX"]))
                    {
                        item.MissingFlag = Convert.ToString(dr["DuoQueX"]);
                    }

                    if (!Convert.IsDBNull(dr["ISMathErrCheckTZ"]))
                    {
                        item.ISMathErrCheckTZ = Convert.ToString(dr["ISMathErrCheckTZ"]);
                    }

                    if (!Convert.IsDBNull(dr["Mc_OK"]))
                    {
                        item.ItemNameVerified = Convert.ToString(dr["Mc_OK"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["ZdSl_OK"]))
                    {
                        item.QuantityVerified = Convert.ToDecimal(dr["ZdSl_OK"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhdj_OK"]))
                    {
                        item.UnitPriceVerified = Convert.ToDecimal(dr["Zhdj_OK"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Zhhj_OK"]))
                    {
                        item.TotalAmountVerified = Convert.ToDecimal(dr["Zhhj_OK"]);
                    }

                    if (!Convert.IsDBNull(dr["ISBiaoDi"]))
                    {
                        item.ISBiaoDi = Convert.ToString(dr["ISBiaoDi"]);
                    }

                    if (!Convert.IsDBNull(dr["GCType"]))
                    {
                        item.GCType = Convert.ToString(dr["GCType"]);
                    }


                    // Same handling as the three-argument overload: a repeat or a null SerialNo
                    // within one code sends the row to rptColQD.
                    try
                    {
                        rows.Add(item.SerialNo, item);
                    }
                    catch
                    {
                        // All codes share one repeat collection, so a caller cannot tell from it
                        // alone which group a repeated row came from without reading its
                        // UnitProjectCode.
                        rptColQD.Add(item);
                    }
                }
            }

            // The outer map holds only codes that had at least one row, and no inner map is ever
            // empty.
            return items;
        }
    }
}
