/*
 * Reads item rows from the majoritem table, joined to BUILD_ENGINEERING, into instances of this
 * class keyed by their Xh value. An instance is both a row object and a loader. Its QingBiaoBase
 * supplies the Enterprise Library Database, and each row it loads is built with that same base.
 * One GetItems overload returns the items of a single unit work code in a bid section. The other
 * returns every unit work in the section, grouped by DanWeiGCNO. Both choose their SQL text by
 * comparing the provider factory's type name, so the parameter syntax matches the provider.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// Marked serializable so instances and the dictionaries holding them can be binary-serialized;
    /// the QBBase field is serialized with them, so its type must be serializable too or
    /// serialization throws.
    /// </summary>
    [Serializable()]
    public class PingBiao_ZB_ZanLieJEMX
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGCNO { get { return UnitCode; } set { UnitCode = value; } }
        /// <summary>
        /// These aliases hold no state of their own: each reads and writes the property it wraps,
        /// so pairs such as DanWeiGCNO and UnitCode, or Dw and Unit, can never disagree.
        /// </summary>
        public string Dw { get { return Unit; } set { Unit = value; } }
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        public string Xh { get { return SerialNumber; } set { SerialNumber = value; } }
        public decimal ZdJe { get { return Amount; } set { Amount = value; } }
        string _BelongXiaQuCode;
        string _OperateUserName;
        DateTime _OperateDate;
        int _Row_ID;
        string _YearFlag;
        string _RowGuid;
        string _SerialNumber;
        string _ItemName;
        string _Unit;
        decimal _Amount;
        string _Remark;
        string _BiaoDuanGuid;
        string _UnitCode;
        string _DanWeiGCName;
        string _GCType;
        /// <summary>
        /// Source of the Database used by both GetItems overloads; every item they load is given
        /// this same reference.
        /// </summary>
        QingBiaoBase QBBase;

        /// <summary>
        /// The base must be non-null before GetItems is called, since both overloads read its Db
        /// first and would otherwise throw a NullReferenceException.
        /// </summary>
        public PingBiao_ZB_ZanLieJEMX(QingBiaoBase qbBase)
        {
            this.QBBase = qbBase;
        }

        public string BelongXiaQuCode
        {
            get { return _BelongXiaQuCode; }
            set { _BelongXiaQuCode = value; }
        }
        public string OperateUserName
        {
            get { return _OperateUserName; }
            set { _OperateUserName = value; }
        }
        public DateTime OperateDate
        {
            get { return _OperateDate; }
            set { _OperateDate = value; }
        }
        public int Row_ID
        {
            get { return _Row_ID; }
            set { _Row_ID = value; }
        }
        public string YearFlag
        {
            get { return _YearFlag; }
            set { _YearFlag = value; }
        }
        public string RowGuid
        {
            get { return _RowGuid; }
            set { _RowGuid = value; }
        }
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }
        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        public string BiaoDuanGuid
        {
            get { return this._BiaoDuanGuid; }
            set { _BiaoDuanGuid = value; }
        }
        public string UnitCode
        {
            get { return this._UnitCode; }
            set { _UnitCode = value; }
        }
        public string DanWeiGCName
        {
            get { return this._DanWeiGCName; }
            set { _DanWeiGCName = value; }
        }
        public string GCType
        {
            get { return this._GCType; }
            set { _GCType = value; }
        }

        /// <summary>
        /// Returns the items of one unit work in one bid section, keyed by SerialNumber. The left
        /// join keeps items that have no BUILD_ENGINEERING row, and those come back with
        /// DanWeiGCName and GCType left null. A query with no rows gives an empty dictionary, not
        /// null.
        /// </summary>
        public Dictionary<string, PingBiao_ZB_ZanLieJEMX> GetItems(string BiaoDuanGuid, string DanWeiGCNO)
        {
            Dictionary<string, PingBiao_ZB_ZanLieJEMX> dic = new Dictionary<string, PingBiao_ZB_ZanLieJEMX>();
            Database db = this.QBBase.Db;
            // OleDb binds parameters by position, so its text uses "?" and the parameters below
            // must be added in the same order as the placeholders. SqlClient gets the named "@"
            // form, and any other provider, such as Oracle, the ":" form.
            string sql = (db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory") ? "SELECT b.Xh,b.Mc,b.Dw,b.ZdJe,b.Bz,b.BiaoDuanGuid,b.DanWeiGCNO,a.DanWeiGCName,a.GCType from majoritem b left join BUILD_ENGINEERING a on a.DanWeiGCNO=b.DanWeiGCNO and a.BiaoDuanGuid=b.BiaoDuanGuid where b.BiaoDuanGuid=? AND b.DanWeiGCNO=?" : (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory") ? "SELECT b.Xh,b.Mc,b.Dw,b.ZdJe,b.Bz,b.BiaoDuanGuid,b.DanWeiGCNO,a.DanWeiGCName,a.GCType from majoritem b left join BUILD_ENGINEERING a on a.DanWeiGCNO=b.DanWeiGCNO and a.BiaoDuanGuid=b.BiaoDuanGuid where b.BiaoDuanGuid=@BiaoDuanGuid AND b.DanWeiGCNO=@DanWeiGCNO" : "SELECT b.Xh,b.Mc,b.Dw,b.ZdJe,b.Bz,b.BiaoDuanGuid,b.DanWeiGCNO,a.DanWeiGCName,a.GCType from majoritem b left join BUILD_ENGINEERING a on a.DanWeiGCNO=b.DanWeiGCNO and a.BiaoDuanGuid=b.BiaoDuanGuid where b.BiaoDuanGuid=:BiaoDuanGuid AND b.DanWeiGCNO=:DanWeiGCNO";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            // A timeout of 0 makes ADO.NET wait without limit, so a slow query blocks the caller
            // instead of failing with a timeout.
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, "@DanWeiGCNO", DbType.String, DanWeiGCNO);
            // The using block disposes the reader whether every row is read or a conversion inside
            // the loop throws.
            using (IDataReader dr = db.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    // Every row becomes a fresh instance that shares this loader's base; any
                    // column that is DBNull leaves the matching property at its default, which is
                    // null for the strings.
                    PingBiao_ZB_ZanLieJEMX bd = new PingBiao_ZB_ZanLieJEMX(this.QBBase); ;
                    if (!Convert.IsDBNull(dr["Xh"])) { bd.SerialNumber = Convert.ToString(dr["Xh"]); }
                    if (!Convert.IsDBNull(dr["Mc"])) { bd.ItemName = Convert.ToString(dr["Mc"]); }
                    if (!Convert.IsDBNull(dr["Dw"])) { bd.Unit = Convert.ToString(dr["Dw"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["ZdJe"])) { bd.Amount = Convert.ToDecimal(dr["ZdJe"]); }
                    if (!Convert.IsDBNull(dr["Bz"])) { bd.Remark = Convert.ToString(dr["Bz"]); }

                    if (!Convert.IsDBNull(dr["BiaoDuanGuid"])) { bd.BiaoDuanGuid = Convert.ToString(dr["BiaoDuanGuid"]); }
                    if (!Convert.IsDBNull(dr["DanWeiGCNO"])) { bd.UnitCode = Convert.ToString(dr["DanWeiGCNO"]); }
                    if (!Convert.IsDBNull(dr["DanWeiGCName"])) { bd.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]); }
                    if (!Convert.IsDBNull(dr["GCType"])) { bd.GCType = Convert.ToString(dr["GCType"]); }

                    // Dictionary.Add throws on a key already present or on a null key, and the
                    // empty catch drops that row. If two rows share Xh = "1", only the first one
                    // read is kept, and a row whose Xh is DBNull is never added.
                    try
                    {
                        dic.Add(bd.SerialNumber, bd);
                    }
                    catch
                    {
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Returns every item in the bid section as unit work code, then Xh, then item. The inner
        /// join drops unit works that have no majoritem rows, so a section whose works have no
        /// items yields an empty outer dictionary.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZanLieJEMX>> GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_ZanLieJEMX>> dicBiaoDuan = new Dictionary<string, Dictionary<string, PingBiao_ZB_ZanLieJEMX>>();
            Database db = this.QBBase.Db;
            string sql = "";
            // Uses the same provider test as the other overload, but with a single parameter, so
            // positional binding under OleDb raises no ordering concern here.
            if (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory")
            {
                sql = "SELECT a.BiaoDuanGuid,a.DanWeiGCNO,a.DanWeiGCName,a.GCType,b.Xh,b.Mc,b.Dw,b.ZdJe,b.Bz from (select * from BUILD_ENGINEERING where  BiaoDuanGuid=@BiaoDuanGuid) a inner join majoritem b on a.DanWeiGCNO=b.DanWeiGCNO and a.BiaoDuanGuid=b.BiaoDuanGuid";
            }
            else if (db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
            {
                sql = "SELECT a.BiaoDuanGuid,a.DanWeiGCNO,a.DanWeiGCName,a.GCType,b.Xh,b.Mc,b.Dw,b.ZdJe,b.Bz from (select * from BUILD_ENGINEERING where  BiaoDuanGuid=?) a inner join majoritem b on a.DanWeiGCNO=b.DanWeiGCNO and a.BiaoDuanGuid=b.BiaoDuanGuid";
            }
            else
            {
                sql = "SELECT a.BiaoDuanGuid,a.DanWeiGCNO,a.DanWeiGCName,a.GCType,b.Xh,b.Mc,b.Dw,b.ZdJe,b.Bz from (select * from BUILD_ENGINEERING where  BiaoDuanGuid=:BiaoDuanGuid) a inner join majoritem b on a.DanWeiGCNO=b.DanWeiGCNO and a.BiaoDuanGuid=b.BiaoDuanGuid";
            }
            DbCommand cmd = db.GetSqlStringCommand(sql);
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            using (IDataReader dr = db.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    // The inner dictionary for a unit work is created on the first row with that
                    // code and reused for later ones, so rows may arrive in any order. For
                    // example, rows with codes A, B, A give two outer entries, with A holding two
                    // items.
                    string DanWeiGCNO = dr["DanWeiGCNO"].ToString();
                    Dictionary<string, PingBiao_ZB_ZanLieJEMX> dicMX = null;
                    if (dicBiaoDuan.ContainsKey(DanWeiGCNO))
                    {
                        dicMX = dicBiaoDuan[DanWeiGCNO];
                    }
                    else
                    {
                        dicMX = new Dictionary<string, PingBiao_ZB_ZanLieJEMX>();
                        dicBiaoDuan.Add(DanWeiGCNO, dicMX);
                    }
                    PingBiao_ZB_ZanLieJEMX bd = new PingBiao_ZB_ZanLieJEMX(this.QBBase);
                    if (!Convert.IsDBNull(dr["Xh"])) { bd.SerialNumber = Convert.ToString(dr["Xh"]); }
                    if (!Convert.IsDBNull(dr["Mc"])) { bd.ItemName = Convert.ToString(dr["Mc"]); }
                    if (!Convert.IsDBNull(dr["Dw"])) { bd.Unit = Convert.ToString(dr["Dw"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["ZdJe"])) { bd.Amount = Convert.ToDecimal(dr["ZdJe"]); }
                    if (!Convert.IsDBNull(dr["Bz"])) { bd.Remark = Convert.ToString(dr["Bz"]); }

                    // BiaoDuanGuid comes from the argument rather than from a column; the
                    // subquery's filter guarantees the two are equal.
                    bd.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(dr["DanWeiGCNO"])) { bd.UnitCode = Convert.ToString(dr["DanWeiGCNO"]); }
                    if (!Convert.IsDBNull(dr["DanWeiGCName"])) { bd.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]); }
                    if (!Convert.IsDBNull(dr["GCType"])) { bd.GCType = Convert.ToString(dr["GCType"]); }
                    // As in the single-unit overload, a repeated or null Xh within one unit work
                    // silently drops the later row. The same Xh under two different unit works is
                    // kept in both, because each unit work has its own inner dictionary.
                    try
                    {
                        dicMX.Add(bd.SerialNumber, bd);
                    }
                    catch
                    {
                    }
                }
            }
            return dicBiaoDuan;
        }
    }
}
