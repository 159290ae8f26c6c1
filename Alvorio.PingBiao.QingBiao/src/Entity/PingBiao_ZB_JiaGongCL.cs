/*
 * Loads the rows of the PingBiao_ZB_JiaGongCL table for one BiaoDuanGuid into objects of this same
 * class, which also holds each row's fields. An instance built with a QingBiaoBase does the
 * loading. Its GetItems overloads take that base's Db and build a parameterized select whose
 * parameter prefix depends on the provider. Each reader row becomes a new instance that shares the
 * same base. The one-argument overload groups rows by DanWeiGCNO and then by material code, and
 * the two-argument overload returns the single group for one DanWeiGCNO.
 */
namespace Alvorio.PingBiao.QingBiao.Entity {
    using Alvorio.PingBiao.QingBiao.Entity;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// One instance is both a single material row and, through _QingBiaoBase, a loader for more
    /// rows. A caller can build an instance only to call GetItems on it.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_JiaGongCL {
        // The pinyin names the checks read, for the same values.
        public string Clbh { get { return MaterialCode; } set { MaterialCode = value; } }
        /// <summary>
        /// Each alias reads and writes the same backing field as its English property, so setting
        /// DanWeiGCNO changes UnitCode and the reverse. The aliases use the table's own column
        /// names: Clbh, DanWeiGCNO, Dj, Dw, Ggxh and Mc.
        /// </summary>
        public string DanWeiGCNO { get { return UnitCode; } set { UnitCode = value; } }
        public decimal Dj { get { return UnitPrice; } set { UnitPrice = value; } }
        public string Dw { get { return Unit; } set { Unit = value; } }
        public string Ggxh { get { return Specification; } set { Specification = value; } }
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        /// <summary>
        /// Neither GetItems overload sets BelongXiaQuCode, OperateUserName, OperateDate, Row_ID,
        /// YearFlag or RowGuid. On loaded items they keep their defaults: null for the strings,
        /// DateTime.MinValue for the date and 0 for the int.
        /// </summary>
        private string _BelongXiaQuCode = null;
        private string _OperateUserName = null;
        private DateTime _OperateDate;
        private int _Row_ID;
        private string _YearFlag = null;
        private string _RowGuid = null;
        private string _BiaoDuanGuid = null;
        /// <summary>
        /// The string fields below start as null and stay null when their column is DBNull.
        /// </summary>
        private string _ItemName = null;
        private string _DanWeiGCName = null;
        private string _SerialNo = null;
        private string _ResourceId = null;
        private string _MaterialCode = null;
        private string _Specification = null;
        private string _Unit = null;
        /// <summary>
        /// These decimals start at 0 when GetItems does not assign them.
        /// </summary>
        private decimal _UnitPrice;
        private decimal _Subtotal;
        private decimal _Quantity;
        private string _Remark = null;
        private string _UnitCode = null;
        private string _GCType = null;
        /// <summary>
        /// Supplies the Db that both GetItems overloads query. Every item they create receives this
        /// same reference, so any loaded item can run GetItems again. If the base is null, GetItems
        /// throws a NullReferenceException at its first line.
        /// </summary>
        private QingBiaoBase _QingBiaoBase = null;

        /// <summary>
        /// This is the only constructor, so every instance needs a QingBiaoBase, even one that
        /// serves only as a data row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PingBiao_ZB_JiaGongCL(QingBiaoBase qbBase) {
            this._QingBiaoBase = qbBase;
        }

        public string BelongXiaQuCode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._BelongXiaQuCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._BelongXiaQuCode = value;
            }
        }

        public string OperateUserName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._OperateUserName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._OperateUserName = value;
            }
        }

        public DateTime OperateDate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._OperateDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._OperateDate = value;
            }
        }

        public int Row_ID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Row_ID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Row_ID = value;
            }
        }

        public string YearFlag {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._YearFlag;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._YearFlag = value;
            }
        }

        public string RowGuid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._RowGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._RowGuid = value;
            }
        }

        public string BiaoDuanGuid {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._BiaoDuanGuid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._BiaoDuanGuid = value;
            }
        }

        public string ItemName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ItemName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._ItemName = value;
            }
        }

        public string DanWeiGCName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._DanWeiGCName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._DanWeiGCName = value;
            }
        }

        public string SerialNo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._SerialNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._SerialNo = value;
            }
        }

        public string ResourceId {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._ResourceId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._ResourceId = value;
            }
        }

        public string MaterialCode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._MaterialCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._MaterialCode = value;
            }
        }

        public string Specification {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Specification;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Specification = value;
            }
        }

        public string Unit {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Unit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Unit = value;
            }
        }

        public decimal UnitPrice {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._UnitPrice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._UnitPrice = value;
            }
        }

        public decimal Subtotal {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Subtotal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Subtotal = value;
            }
        }

        public decimal Quantity {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Quantity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Quantity = value;
            }
        }

        public string Remark {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._Remark;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._Remark = value;
            }
        }

        public string UnitCode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._UnitCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._UnitCode = value;
            }
        }

        public string GCType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this._GCType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                this._GCType = value;
            }
        }

        /// <summary>
        /// 获取加工材料列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, Dictionary<string, PingBiao_ZB_JiaGongCL>> GetItems(string BiaoDuanGuid) {
            // The outer key is the DanWeiGCNO text and the inner key is the material code, Clbh.
            // For example, rows (01,A), (01,B), (02,A) give {"01": {A, B}, "02": {A}}.
            Dictionary<string, Dictionary<string, PingBiao_ZB_JiaGongCL>> items =
                new Dictionary<string, Dictionary<string, PingBiao_ZB_JiaGongCL>>();

            var db = this._QingBiaoBase.Db;
            // The factory's ToString gives its type name. Only SqlClient gets the @ parameter
            // marker, and any other provider gets the colon form. The SQL orders rows by unit code
            // and then Xh, which decides which row wins when duplicates are dropped below.
            string sql = (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory")
                ? @"select * from PingBiao_ZB_JiaGongCL where BiaoDuanGuid=@BiaoDuanGuid order by DanWeiGCNO,Xh"
                : @"select * from PingBiao_ZB_JiaGongCL where BiaoDuanGuid=:BiaoDuanGuid order by DanWeiGCNO,Xh";
            DbCommand dc = db.GetSqlStringCommand(sql);
            // A CommandTimeout of 0 lets the query run with no time limit, however large the
            // section is.
            dc.CommandTimeout = 0;
            db.AddInParameter(dc, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            // The using block closes the reader even if mapping a row throws.
            using (IDataReader dr = db.ExecuteReader(dc)) {
                while (dr.Read()) {
                    
                    // DBNull.ToString returns an empty string. A row with no DanWeiGCNO therefore
                    // falls into a group keyed by "", while its UnitCode stays null.
                    string key = dr["DanWeiGCNO"].ToString();

                    Dictionary<string, PingBiao_ZB_JiaGongCL> _dicItems = null;
                    // This finds the group for the key or creates and registers an empty one. Rows
                    // of one unit code arrive together because of the ordering, but the lookup
                    // works in any order.
                    if (items.ContainsKey(key)) {
                        _dicItems = items[key];
                    }
                    else {
                        _dicItems = new Dictionary<string, PingBiao_ZB_JiaGongCL>();
                        items.Add(key, _dicItems);
                    }

                    PingBiao_ZB_JiaGongCL info = new PingBiao_ZB_JiaGongCL(this._QingBiaoBase);
                    // Here BiaoDuanGuid comes from the argument, not from the column. The
                    // two-argument overload reads it from the row instead.
                    info.BiaoDuanGuid = BiaoDuanGuid;
                    // Each text column is copied only when it is not DBNull, so a null column
                    // leaves the property null rather than empty.
                    if (!Convert.IsDBNull(dr["Mc"])) {
                        info.ItemName = Convert.ToString(dr["Mc"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGCName"])) {
                        info.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    }

                    if (!Convert.IsDBNull(dr["Xh"])) {
                        info.SerialNo = Convert.ToString(dr["Xh"]);
                    }

                    if (!Convert.IsDBNull(dr["RcjId"])) {
                        info.ResourceId = Convert.ToString(dr["RcjId"]);
                    }

                    // MaterialCode becomes the inner dictionary key below, so a null Clbh keeps
                    // the row out of the result.
                    if (!Convert.IsDBNull(dr["Clbh"])) {
                        info.MaterialCode = Convert.ToString(dr["Clbh"]);
                    }

                    if (!Convert.IsDBNull(dr["Ggxh"])) {
                        info.Specification = Convert.ToString(dr["Ggxh"]);
                    }

                    if (!Convert.IsDBNull(dr["Dw"])) {
                        info.Unit = Convert.ToString(dr["Dw"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Dj"])) {
                        info.UnitPrice = Convert.ToDecimal(dr["Dj"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Hj"])) {
                        info.Subtotal = Convert.ToDecimal(dr["Hj"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Sl"])) {
                        info.Quantity = Convert.ToDecimal(dr["Sl"]);
                    }

                    if (!Convert.IsDBNull(dr["Bz"])) {
                        info.Remark = Convert.ToString(dr["Bz"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGCNO"])) {
                        // This reads the same column as the group key, so UnitCode matches the
                        // outer key except when the column is DBNull.
                        info.UnitCode = Convert.ToString(dr["DanWeiGCNO"]);
                    }
                    
                    if (!Convert.IsDBNull(dr["GCType"])) {
                        info.GCType = Convert.ToString(dr["GCType"]);
                    }

                    // Dictionary.Add throws on a repeated or null key, and the empty catch drops
                    // such a row without notice. Within a unit code, the first row for a material
                    // code in Xh order is kept. For example, if rows (01,A,Xh 1) and (01,A,Xh 5)
                    // both arrive, only the Xh 1 row stays.
                    try {
                        _dicItems.Add(info.MaterialCode, info);
                    }
                    catch { }

                }
            }
            // This returns an empty outer dictionary when the section has no rows, never null.
            return items;
        }

        /// <summary>
        /// 获取加工材料列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, PingBiao_ZB_JiaGongCL> GetItems(string BiaoDuanGuid, string DanWeiGCNO) {
            // This returns one flat dictionary keyed by material code, holding only the rows of
            // the given DanWeiGCNO. It has the same shape as one inner group of the other
            // overload.
            Dictionary<string, PingBiao_ZB_JiaGongCL> items =
                new Dictionary<string, PingBiao_ZB_JiaGongCL>();

            var db = this._QingBiaoBase.Db;
            // As in the other overload, the parameter marker follows the provider type. Both
            // parameters are bound by name, so their order in the SQL does not matter.
            string sql = (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory")
                ? @"select * from PingBiao_ZB_JiaGongCL where BiaoDuanGuid=@BiaoDuanGuid and DanWeiGCNO=@DanWeiGCNO order by DanWeiGCNO,Xh"
                : @"select * from PingBiao_ZB_JiaGongCL where BiaoDuanGuid=:BiaoDuanGuid and DanWeiGCNO=:DanWeiGCNO order by DanWeiGCNO,Xh";
            DbCommand dc = db.GetSqlStringCommand(sql);
            dc.CommandTimeout = 0;
            db.AddInParameter(dc, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            // The DanWeiGCNO filter compares strings. A null argument is passed as a value, and
            // whether it matches null columns depends on the database.
            db.AddInParameter(dc, "DanWeiGCNO", DbType.String, DanWeiGCNO);
            using (IDataReader dr = db.ExecuteReader(dc)) {
                while (dr.Read()) {
                    
                    PingBiao_ZB_JiaGongCL info = new PingBiao_ZB_JiaGongCL(this._QingBiaoBase);
                    // Unlike the grouped overload, BiaoDuanGuid is taken from the row. A DBNull
                    // there leaves it null even though the query filtered on it.
                    if (!Convert.IsDBNull(dr["BiaoDuanGuid"])) {
                        info.BiaoDuanGuid = Convert.ToString(dr["BiaoDuanGuid"]);
                    }

                    if (!Convert.IsDBNull(dr["Mc"])) {
                        info.ItemName = Convert.ToString(dr["Mc"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGCName"])) {
                        info.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    }

                    if (!Convert.IsDBNull(dr["Xh"])) {
                        info.SerialNo = Convert.ToString(dr["Xh"]);
                    }

                    if (!Convert.IsDBNull(dr["RcjId"])) {
                        info.ResourceId = Convert.ToString(dr["RcjId"]);
                    }

                    if (!Convert.IsDBNull(dr["Clbh"])) {
                        // As above, this value becomes the dictionary key. A null or repeated Clbh
                        // keeps the row out of the result.
                        info.MaterialCode = Convert.ToString(dr["Clbh"]);
                    }

                    if (!Convert.IsDBNull(dr["Ggxh"])) {
                        info.Specification = Convert.ToString(dr["Ggxh"]);
                    }

                    if (!Convert.IsDBNull(dr["Dw"])) {
                        info.Unit = Convert.ToString(dr["Dw"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Dj"])) {
                        info.UnitPrice = Convert.ToDecimal(dr["Dj"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Hj"])) {
                        info.Subtotal = Convert.ToDecimal(dr["Hj"]);
                    }

                    if (ComFunction.IsDBNullOrEmpty(dr["Sl"])) {
                        info.Quantity = Convert.ToDecimal(dr["Sl"]);
                    }

                    if (!Convert.IsDBNull(dr["Bz"])) {
                        info.Remark = Convert.ToString(dr["Bz"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGCNO"])) {
                        // All rows here share the filtered DanWeiGCNO, so every loaded item
                        // carries the same UnitCode.
                        info.UnitCode = Convert.ToString(dr["DanWeiGCNO"]);
                    }

                    if (!Convert.IsDBNull(dr["GCType"])) {
                        info.GCType = Convert.ToString(dr["GCType"]);
                    }

                    // Add throws on a duplicate or null material code, and the empty catch skips
                    // that row. The earliest row by Xh is kept, and the loop goes on with the next
                    // row.
                    try {
                        items.Add(info.MaterialCode, info);
                    }
                    catch { }

                }
            }
            // This returns an empty dictionary when no row matches both filters.
            return items;
        }

    }
}
