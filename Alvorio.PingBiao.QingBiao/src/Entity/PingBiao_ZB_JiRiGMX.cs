/*
 * Loads rows of the PingBiao_ZB_JiRiGMX table for a section and holds each row as one instance. An
 * instance built around a QingBiaoBase is both a row and a loader. Each GetItems overload takes
 * the Database from that base and picks SQL text by the provider factory's type name. It binds the
 * section GUID and, in one overload, the unit project number, then turns each row into a new
 * instance that shares the same base. One overload returns rows keyed by serial number; the other
 * groups such maps by unit project number. Within one map, the first row read for a serial number
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    [Serializable]
    public class PingBiao_ZB_JiRiGMX
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGCNO { get { return UnitProjectCode; } set { UnitProjectCode = value; } }
        public string Dw { get { return Unit; } set { Unit = value; } }
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        public string Xh { get { return SerialNo; } set { SerialNo = value; } }
        public decimal ZdSl { get { return TenderQuantity; } set { TenderQuantity = value; } }
        /// <summary>
        /// Supplies the Database for both queries and is handed on to every item they create.
        /// </summary>
        private QingBiaoBase qingBiaoBase;

        /// <summary>
        /// A base whose Db is null, or a null base, makes GetItems throw as soon as it reads the
        /// provider factory; construction itself does not check.
        /// </summary>
        public PingBiao_ZB_JiRiGMX(QingBiaoBase qbBase)
        {
            this.qingBiaoBase = qbBase;
        }

        #region 属性
        /// <summary>
        /// GetItems fills none of the fields from here through RowGuid, so loaded items keep null
        /// strings, Row_ID 0 and OperateDate equal to DateTime.MinValue.
        /// </summary>
        private string _belongxiaqucode;
        /// <summary>
        /// 所属行政区
        /// </summary>
        public string BelongXiaQuCode
        {
            get { return _belongxiaqucode; }
            set { _belongxiaqucode = value; }
        }
        private string _operateusername;
        /// <summary>
        /// 更新者
        /// </summary>
        public string OperateUserName
        {
            get { return _operateusername; }
            set { _operateusername = value; }
        }
        private DateTime _operatedate;
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime OperateDate
        {
            get { return _operatedate; }
            set { _operatedate = value; }
        }
        private int _row_id;
        public int Row_ID
        {
            get { return _row_id; }
            set { _row_id = value; }
        }
        private string _yearflag;
        /// <summary>
        /// 年份标识
        /// </summary>
        public string YearFlag
        {
            get { return _yearflag; }
            set { _yearflag = value; }
        }
        private string _rowguid;
        public string RowGuid
        {
            get { return _rowguid; }
            set { _rowguid = value; }
        }
        private string _xh;
        /// <summary>
        /// 序号
        /// </summary>
        public string SerialNo
        {
            get { return _xh; }
            set { _xh = value; }
        }
        private string _mc;
        /// <summary>
        /// 名称
        /// </summary>
        public string ItemName
        {
            get { return _mc; }
            set { _mc = value; }
        }
        private string _dw;
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return _dw; }
            set { _dw = value; }
        }
        private decimal _zdsl;
        /// <summary>
        /// 招标数量
        /// </summary>
        public decimal TenderQuantity
        {
            get { return _zdsl; }
            set { _zdsl = value; }
        }
        private decimal _zhdj;
        /// <summary>
        /// 综合单价 
        /// </summary>
        public decimal ComprehensiveUnitPrice
        {
            get { return _zhdj; }
            set { _zhdj = value; }
        }
        /// <summary>
        /// Read as stored; nothing here checks that it equals TenderQuantity times
        /// ComprehensiveUnitPrice.
        /// </summary>
        private decimal _zhhj;
        /// <summary>
        /// 综合合价
        /// </summary>
        public decimal ComprehensiveTotalPrice
        {
            get { return _zhhj; }
            set { _zhhj = value; }
        }
        private string _biaoduanguid;
        /// <summary>
        /// 关联的标段GUID
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoduanguid; }
            set { _biaoduanguid = value; }
        }
        private string _danweigcno;
        /// <summary>
        /// 工程工程编号
        /// </summary>
        public string UnitProjectCode
        {
            get { return _danweigcno; }
            set { _danweigcno = value; }
        }
        private string _danweigcname;
        /// <summary>
        /// 工程工程名称
        /// </summary>
        public string DanWeiGCName
        {
            get { return _danweigcname; }
            set { _danweigcname = value; }
        }
        private string _gctype;
        /// <summary>
        /// 工程类别
        /// </summary>
        public string GCType
        {
            get { return _gctype; }
            set { _gctype = value; }
        }
        #endregion

        /// <summary>
        /// 获取某个标段，某个单位工程的清单项的数据
        /// </summary>
        public Dictionary<string, PingBiao_ZB_JiRiGMX> GetItems(string BiaoDuanGuid, string DanWeiGCNO)
        {
            // Keyed by SerialNo; when no row matches, the result is an empty dictionary, not null.
            Dictionary<string, PingBiao_ZB_JiRiGMX> items = new Dictionary<string, PingBiao_ZB_JiRiGMX>();
            Database db = qingBiaoBase.Db;
            // The provider factory's type name picks the SQL dialect. OleDb takes positional "?"
            // markers, so the parameters must be added in the order the markers appear; Oracle
            // binds by ":name" and the other providers by "@name", as in the section-wide query.
            string sqlText = db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory" ? "Select [Xh],[Mc],[Dw],[ZdSl],[Zhdj],[Zhhj],[VarInt1],[BiaoDuanGuid],[DanWeiGCNO],[DanWeiGCName],[GCType] From [PingBiao_ZB_JiRiGMX] Where [BiaoDuanGuid]=? AND [DanWeiGCNO] = ?" : db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory" ? "Select Xh,Mc,Dw,ZdSl,Zhdj,Zhhj,BiaoDuanGuid,DanWeiGCNO,DanWeiGCName,GCType From PingBiao_ZB_JiRiGMX Where BiaoDuanGuid=:BiaoDuanGuid AND DanWeiGCNO = :DanWeiGCNO" : "Select Xh,Mc,Dw,ZdSl,Zhdj,Zhhj,BiaoDuanGuid,DanWeiGCNO,DanWeiGCName,GCType From PingBiao_ZB_JiRiGMX Where BiaoDuanGuid=@BiaoDuanGuid AND DanWeiGCNO = @DanWeiGCNO";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlText);
            // A timeout of zero means the command waits without limit instead of failing after the
            // provider's default time.
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, "DanWeiGCNO", DbType.String, DanWeiGCNO);
            // The using block closes the reader even when a conversion below throws.
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // Each row gets its own instance carrying the same base, so a loaded item can
                    // itself call GetItems.
                    PingBiao_ZB_JiRiGMX v = new PingBiao_ZB_JiRiGMX(qingBiaoBase);
                    // A DBNull in a text column leaves the property null rather than an empty
                    // string.
                    if (!Convert.IsDBNull(dr["Xh"])) { v.SerialNo = Convert.ToString(dr["Xh"]); }
                    if (!Convert.IsDBNull(dr["Mc"])) { v.ItemName = Convert.ToString(dr["Mc"]); }
                    if (!Convert.IsDBNull(dr["Dw"])) { v.Unit = Convert.ToString(dr["Dw"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["ZdSl"])) { v.TenderQuantity = Convert.ToDecimal(dr["ZdSl"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["Zhdj"])) { v.ComprehensiveUnitPrice = Convert.ToDecimal(dr["Zhdj"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["Zhhj"])) { v.ComprehensiveTotalPrice = Convert.ToDecimal(dr["Zhhj"]); }
                    if (!Convert.IsDBNull(dr["BiaoDuanGuid"])) { v.BiaoDuanGuid = Convert.ToString(dr["BiaoDuanGuid"]); }
                    if (!Convert.IsDBNull(dr["DanWeiGCNO"])) { v.UnitProjectCode = Convert.ToString(dr["DanWeiGCNO"]); }
                    if (!Convert.IsDBNull(dr["DanWeiGCName"])) { v.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]); }
                    if (!Convert.IsDBNull(dr["GCType"])) { v.GCType = Convert.ToString(dr["GCType"]); }
                    // Dictionary.Add throws on a repeated or null serial number, and the catch
                    // skips that row. If serial "3" appears twice, only the first row read is
                    // returned. This query has no ORDER BY, so the database decides which row
                    // comes first.
                    try
                    {
                        items.Add(v.SerialNo, v);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                   
                }
            }
            // Only the catch above skips rows. Fewer entries than matching rows therefore means
            // repeated or missing serial numbers.
            return items;
        }
        /// <summary>
        /// 获取某个标断下的所有计日计量项
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_JiRiGMX>> GetItems(string BiaoDuanGuid)
        {
            // The outer key is the unit project number as text and the inner key is the serial
            // number; the outer map is empty when the section has no rows.
            Dictionary<string, Dictionary<string, PingBiao_ZB_JiRiGMX>> items = new Dictionary<string, Dictionary<string, PingBiao_ZB_JiRiGMX>>();
            Database db = qingBiaoBase.Db;
            string sqlText = "";
            // Each variant casts GCType to an integer, so types sort numerically, "2" before "10".
            // Rows arrive in that order, which decides which of two rows with the same unit
            // project and serial number is kept.
            if (db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
            {
                sqlText = "Select [Xh],[Mc],[Dw],[ZdSl],[Zhdj],[Zhhj],[DanWeiGCNO],[DanWeiGCName],[GCType] From [PingBiao_ZB_JiRiGMX] Where [BiaoDuanGuid]=? ORDER BY CAST(GCType AS INT) ASC";
            }
            else if (db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory")
            {
                sqlText = "Select Xh,Mc,Dw,ZdSl,Zhdj,Zhhj,DanWeiGCNO,DanWeiGCName,GCType From PingBiao_ZB_JiRiGMX Where BiaoDuanGuid=:BiaoDuanGuid ORDER BY CAST(GCType AS INT) ASC";
            }
            else
            {
                sqlText = "Select Xh,Mc,Dw,ZdSl,Zhdj,Zhhj,DanWeiGCNO,DanWeiGCName,GCType From PingBiao_ZB_JiRiGMX Where BiaoDuanGuid=@BiaoDuanGuid ORDER BY CAST(GCType AS INT) ASC";
            }
            DbCommand dbCommand = db.GetSqlStringCommand(sqlText);
            dbCommand.CommandTimeout = 0;
            // There is only one marker, so the OleDb form has no ordering concern here.
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // Grouped by unit project number, as the checks look the groups up; a null
                    // number is read as an empty string and those rows share the "" group.
                    string gctype = dr["DanWeiGCNO"].ToString();
                    Dictionary<string, PingBiao_ZB_JiRiGMX> itemsInDWGC = null;
                    // The group is created the first time its number appears. Later rows with the
                    // same number go into the same group.
                    if (items.ContainsKey(gctype))
                    {
                        itemsInDWGC = items[gctype];
                    }
                    else
                    {
                        itemsInDWGC = new Dictionary<string, PingBiao_ZB_JiRiGMX>();
                        items.Add(gctype, itemsInDWGC);
                    }
                    PingBiao_ZB_JiRiGMX item = new PingBiao_ZB_JiRiGMX(qingBiaoBase);
                    if (!Convert.IsDBNull(dr["Xh"])) { item.SerialNo = Convert.ToString(dr["Xh"]); }
                    if (!Convert.IsDBNull(dr["Mc"])) { item.ItemName = Convert.ToString(dr["Mc"]); }
                    if (!Convert.IsDBNull(dr["Dw"])) { item.Unit = Convert.ToString(dr["Dw"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["ZdSl"])) { item.TenderQuantity = Convert.ToDecimal(dr["ZdSl"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["Zhdj"])) { item.ComprehensiveUnitPrice = Convert.ToDecimal(dr["Zhdj"]); }
                    if (ComFunction.IsDBNullOrEmpty(dr["Zhhj"])) { item.ComprehensiveTotalPrice = Convert.ToDecimal(dr["Zhhj"]); }
                    // None of the three queries selects BiaoDuanGuid, so every item takes the
                    // argument; the other overload reads it from the column instead.
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(dr["DanWeiGCNO"])) { item.UnitProjectCode = Convert.ToString(dr["DanWeiGCNO"]); }
                    if (!Convert.IsDBNull(dr["DanWeiGCName"])) { item.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]); }
                    if (!Convert.IsDBNull(dr["GCType"])) { item.GCType = Convert.ToString(dr["GCType"]); }
                    try
                    {
                        // A second row with the same serial number within a unit project, or a row with no
                        // serial number, is dropped. Rows with the same number under different unit
                        // projects are all kept.
                        itemsInDWGC.Add(item.SerialNo, item);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            // A group is created before its row's Add is tried, and it stays even if that Add
            // fails. So a unit project whose rows all lack a serial number still appears, mapped
            // to an empty inner dictionary.
            return items;
        }
    }
}
