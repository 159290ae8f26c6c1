/*
 * Loads rows of the PingBiao_ZB_ZhuanYeGCZGJ table into objects of this class, so one instance
 * serves as both a record and a loader for further records. Each instance holds a QingBiaoBase,
 * and both GetItems overloads take their Database from it and hand it to every item they build.
 * One overload returns the rows for a single BiaoDuanGuid and DanWeiGCNO pair, keyed by Xh. The
 * other returns every row for a BiaoDuanGuid, grouped first by DanWeiGCNO and then keyed by Xh.
 * The SQL text for each overload is picked by comparing the provider factory's type name with
 * fixed strings.
 */
namespace Alvorio.PingBiao.QingBiao.Entity
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.OracleClient;

    /// <summary>
    /// One record of the table, with columns mapped to properties, plus the queries that read such
    /// records back for a given section GUID.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_ZhuanYeGCZGJ
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGCNO { get { return UnitProjectNo; } set { UnitProjectNo = value; } }
        public string Gcnr { get { return ProjectContent; } set { ProjectContent = value; } }
        public decimal Je { get { return Amount; } set { Amount = value; } }
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        public string Xh { get { return SerialNo; } set { SerialNo = value; } }
        /// <summary>
        /// Private fields keep the column names while public properties may carry English names, so
        /// _Xh backs SerialNo, _Mc backs ItemName, _Gcnr backs ProjectContent, _Je backs Amount,
        /// _Bz backs Remark and _DanWeiGCNO backs UnitProjectNo.
        /// </summary>
        private string _BelongXiaQuCode;
        private string _OperateUserName;
        private DateTime _OperateDate;
        private int _Row_ID;
        private string _YearFlag;
        private string _RowGuid;
        private string _Xh;
        private string _Mc;
        private string _Gcnr;
        private decimal _Je;
        private string _Bz;
        private string _BiaoDuanGuid;
        private string _DanWeiGCName;
        private string _DanWeiGCNO;
        private string _GCType;
        /// <summary>
        /// Supplies the Db that both GetItems overloads query; without it set, those calls fail
        /// when reading Db.
        /// </summary>
        private QingBiaoBase pbBase;

        /// <summary>
        /// Every item built by GetItems is created through this constructor with the loader's own
        /// base, so loaded items can run GetItems themselves.
        /// </summary>
        public PingBiao_ZB_ZhuanYeGCZGJ(QingBiaoBase qbBase)
        {
            this.pbBase = qbBase;
        }

        public string BelongXiaQuCode
        {
            get { return this._BelongXiaQuCode; }
            set { this._BelongXiaQuCode = value; }
        }

        public string OperateUserName
        {
            get { return this._OperateUserName; }
            set { this._OperateUserName = value; }
        }

        public DateTime OperateDate
        {
            get { return this._OperateDate; }
            set { this._OperateDate = value; }
        }

        public int Row_ID
        {
            get { return this._Row_ID; }
            set { this._Row_ID = value; }
        }

        public string YearFlag
        {
            get { return this._YearFlag; }
            set { this._YearFlag = value; }
        }

        public string RowGuid
        {
            get { return this._RowGuid; }
            set { this._RowGuid = value; }
        }

        /// <summary>
        /// Used as the dictionary key in both GetItems overloads, so its value decides which rows
        /// survive when keys collide.
        /// </summary>
        public string SerialNo
        {
            get { return this._Xh; }
            set { this._Xh = value; }
        }

        public string ItemName
        {
            get { return this._Mc; }
            set { this._Mc = value; }
        }

        public string ProjectContent
        {
            get { return this._Gcnr; }
            set { this._Gcnr = value; }
        }

        /// <summary>
        /// Keeps the decimal default of 0 on any loaded item whose Je branch is not taken.
        /// </summary>
        public decimal Amount
        {
            get { return this._Je; }
            set { this._Je = value; }
        }

        public string Remark
        {
            get { return this._Bz; }
            set { this._Bz = value; }
        }

        public string BiaoDuanGuid
        {
            get { return this._BiaoDuanGuid; }
            set { this._BiaoDuanGuid = value; }
        }

        public string DanWeiGCName
        {
            get { return this._DanWeiGCName; }
            set { this._DanWeiGCName = value; }
        }

        public string UnitProjectNo
        {
            get { return this._DanWeiGCNO; }
            set { this._DanWeiGCNO = value; }
        }

        public string GCType
        {
            get { return this._GCType; }
            set { this._GCType = value; }
        }

        /// <summary>
        /// Returns the rows for one section and one unit project number, keyed by Xh; the result is
        /// empty, not null, when nothing matches.
        /// </summary>
        public Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ> GetItems(string BiaoDuanGuid, string DanWeiGCNO)
        {
            Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ> items = new Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>();
            Database db = this.pbBase.Db;
            // Only a factory whose type name is exactly
            // System.Data.OracleClient.OracleClientFactory gets the explicit column list; every
            // other provider gets Select *, and both forms return the columns the reader loop
            // below reads by name.
            string sql = (db.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory") ? "Select * From PingBiao_ZB_ZhuanYeGCZGJ Where BiaoDuanGuid='##BiaoDuanGuid##' And DanWeiGCNO='##DanWeiGCNO##'" : "Select BelongXiaQuCode,OperateUserName,OperateDate,Row_ID,YearFlag,RowGuid,Xh,Mc,GcNr,Je,Bz,BiaoDuanGuid,DanWeiGCName,DanWeiGCNO,GCType From PingBiao_ZB_ZhuanYeGCZGJ Where BiaoDuanGuid='##BiaoDuanGuid##' And DanWeiGCNO='##DanWeiGCNO##'";
            DbCommand cmd = db.GetSqlStringCommand(sql);
            // A timeout of zero removes the command's time limit, so a slow query waits instead of
            // throwing a timeout error.
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "##BiaoDuanGuid##", DbType.String, BiaoDuanGuid);
            db.AddInParameter(cmd, "##DanWeiGCNO##", DbType.String, DanWeiGCNO);
            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // Fields whose column is DBNull are left unset, so string properties stay null
                    // rather than becoming empty.
                    PingBiao_ZB_ZhuanYeGCZGJ item = new PingBiao_ZB_ZhuanYeGCZGJ(pbBase);
                    if (!Convert.IsDBNull(reader["Xh"]))
                    {
                        item.SerialNo = Convert.ToString(reader["Xh"]);
                    }
                    if (!Convert.IsDBNull(reader["Mc"]))
                    {
                        item.ItemName = Convert.ToString(reader["Mc"]);
                    }
                    if (!Convert.IsDBNull(reader["GcNr"]))
                    {
                        item.ProjectContent = Convert.ToString(reader["GcNr"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(reader["Je"]))
                    {
                        item.Amount = Convert.ToDecimal(reader["Je"]);
                    }
                    if (!Convert.IsDBNull(reader["Bz"]))
                    {
                        item.Remark = Convert.ToString(reader["Bz"]);
                    }
                    if (!Convert.IsDBNull(reader["BiaoDuanGuid"]))
                    {
                        item.BiaoDuanGuid = Convert.ToString(reader["BiaoDuanGuid"]);
                    }
                    if (!Convert.IsDBNull(reader["DanWeiGCName"]))
                    {
                        item.DanWeiGCName = Convert.ToString(reader["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(reader["DanWeiGCNO"]))
                    {
                        item.UnitProjectNo = Convert.ToString(reader["DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(reader["GCType"]))
                    {
                        item.GCType = Convert.ToString(reader["GCType"]);
                    }
                    // Add throws on a key already present or on a null key, and the empty catch
                    // swallows both. The first row read with a given Xh is kept, later ones are
                    // dropped, and a row with a null Xh is skipped.
                    try
                    {
                        items.Add(item.SerialNo, item);
                    }
                    catch
                    {
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Returns every row for one section as a map from unit project number to that unit's rows,
        /// keyed by Xh, so callers can look up by unit and then by serial number.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>> GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>> items = new Dictionary<string, Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>>();
            Database db = this.pbBase.Db;

            string sql = "";
            // The ORDER BY differs by provider. SqlClient sorts on xh2, while Oracle.DataAccess
            // and the fallback cast xh to a number, so Xh "2" is read before "10", which a text
            // sort would put first. Rows therefore arrive grouped by DanWeiGCNO.
            if (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory")
            {
                sql = @"Select * From PingBiao_ZB_ZhuanYeGCZGJ Where BiaoDuanGuid='##BiaoDuanGuid##' Order By DanWeiGCNO, xh2";
            }
            else if (db.DbProviderFactory.ToString() == "Oracle.DataAccess.Client.OracleClientFactory")
            {
                sql = @"Select * From PingBiao_ZB_ZhuanYeGCZGJ Where BiaoDuanGuid='##BiaoDuanGuid##' Order By DanWeiGCNO, cast(xh as number)";
            }
            else
            { 
                // The fallback covers every factory name not matched above, including
                // System.Data.OracleClient, and lists only the nine columns that the loop below
                // reads.
                sql = "Select Xh,Mc,GcNr,Je,Bz,BiaoDuanGuid,DanWeiGCName,DanWeiGCNO,GCType From PingBiao_ZB_ZhuanYeGCZGJ Where BiaoDuanGuid='##BiaoDuanGuid##' Order By DanWeiGCNO, to_number(xh)";
            }

            DbCommand cmd = db.GetSqlStringCommand(sql);
            cmd.CommandTimeout = 0;
            db.AddInParameter(cmd, "##BiaoDuanGuid##", DbType.String, BiaoDuanGuid);
            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // The grouping key is taken with ToString rather than through an IsDBNull
                    // check, so every row whose DanWeiGCNO is DBNull falls into one shared group
                    // under DBNull's string form.
                    string gcno = reader["DanWeiGCNO"].ToString();

                    Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ> gcnoGroup = null;
                    // A unit's inner dictionary is created and registered the first time one of
                    // its rows appears, and every later row with the same number reuses it.
                    if (items.ContainsKey(gcno))
                    {
                        gcnoGroup = items[gcno];
                    }
                    else
                    {
                        gcnoGroup = new Dictionary<string, PingBiao_ZB_ZhuanYeGCZGJ>();
                        items.Add(gcno, gcnoGroup);
                    }
                    PingBiao_ZB_ZhuanYeGCZGJ item = new PingBiao_ZB_ZhuanYeGCZGJ(pbBase);
                    if (!Convert.IsDBNull(reader["Xh"]))
                    {
                        item.SerialNo = Convert.ToString(reader["Xh"]);
                    }
                    if (!Convert.IsDBNull(reader["Mc"]))
                    {
                        item.ItemName = Convert.ToString(reader["Mc"]);
                    }
                    if (!Convert.IsDBNull(reader["GcNr"]))
                    {
                        item.ProjectContent = Convert.ToString(reader["GcNr"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(reader["Je"]))
                    {
                        item.Amount = Convert.ToDecimal(reader["Je"]);
                    }
                    if (!Convert.IsDBNull(reader["Bz"]))
                    {
                        item.Remark = Convert.ToString(reader["Bz"]);
                    }
                    // BiaoDuanGuid is copied from the argument rather than read from the row,
                    // which matches because the query filters on that same value.
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(reader["DanWeiGCName"]))
                    {
                        item.DanWeiGCName = Convert.ToString(reader["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(reader["DanWeiGCNO"]))
                    {
                        item.UnitProjectNo = Convert.ToString(reader["DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(reader["GCType"]))
                    {
                        item.GCType = Convert.ToString(reader["GCType"]);
                    }
                    // Duplicate or null Xh values are dropped only within a unit's group, so the
                    // same Xh can still appear under two different DanWeiGCNO keys.
                    try
                    {
                        gcnoGroup.Add(item.SerialNo, item);
                    }
                    catch
                    {
                    }
                }
            }
            // When no rows match, the outer dictionary is empty, and no unit appears in it without
            // at least one row having been read for it.
            return items;
        }
    }
}
