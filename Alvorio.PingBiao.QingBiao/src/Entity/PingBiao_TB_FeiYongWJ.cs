/*
 * Represents one row of a fee table (fee name, base, rate, amount and codes) for a unit within a
 * bid section, and loads such rows from the database grouped by unit and fee type. An instance
 * built around a QingBiaoBase can act as a loader: GetItems uses that base's Db to run the query
 * and builds a new row object for each record, all sharing the same base. Rows whose fee type
 * repeats inside one unit are flagged and collected in the loader's own repeatArr. GetRepeatQD
 * reads that collection afterwards, so it only has content once GetItems has run on the same
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    [Serializable]
    public class PingBiao_TB_FeiYongWJ
    {
        private string belongXiaQuCode;
        private string operateUserName;
        private DateTime operateDate;
        private Int32 row_ID;
        private string yearFlag;
        private string rowGuid;
        private string biaoDuanGuid;
        private string danWeiName;
        private string danWeiGuid;
        private string dANWEIGCNO;
        private string danWeiGCName;
        private string orderNum;
        private string feiYongName;
        private decimal quFeiJS;
        private decimal feiLv;
        private decimal totalPrice;
        private string jsJc;
        private string feiYongXType;
        private string costCode;
        /// <summary>
        /// Stays false until GetItems finds a fee type repeated within one unit. Then it is set on
        /// the row kept in the dictionary and on every later row that collided with it.
        /// </summary>
        private bool isduplicate = false;
        /// <summary>
        /// Holds only the colliding rows, never the first row kept for a key. It is created empty
        /// in the constructor and nothing here clears it, so repeated GetItems calls on one
        /// instance keep appending to it.
        /// </summary>
        private Collection<PingBiao_TB_FeiYongWJ> repeatArr = null;
        /// <summary>
        /// Supplies the Database used by GetItems. GetItems also hands it to every row it creates,
        /// so those rows can run GetItems themselves.
        /// </summary>
        private QingBiaoBase baseobj;

        /// <summary>
        /// Each instance gets its own empty duplicate collection. qbBase is stored as given, and
        /// GetItems reads its Db without any null check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public PingBiao_TB_FeiYongWJ(QingBiaoBase qbBase)
        {
            repeatArr = new Collection<PingBiao_TB_FeiYongWJ>();
            baseobj = qbBase;
        }

        /// <summary> 所属行政区划代码 </summary>
        public string BelongXiaQuCode
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.belongXiaQuCode; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.belongXiaQuCode = value; }
        }


        /// <summary> 操作人用户名 </summary>
        public string OperateUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.operateUserName; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.operateUserName = value; }
        }


        /// <summary> 操作日期 </summary>
        public DateTime OperateDate
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.operateDate; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.operateDate = value; }
        }


        /// <summary> 行ID </summary>
        public Int32 Row_ID
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.row_ID; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.row_ID = value; }
        }


        /// <summary> 年标记 </summary>
        public string YearFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.yearFlag; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.yearFlag = value; }
        }


        /// <summary> 业务Guid </summary>
        public string RowGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rowGuid; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rowGuid = value; }
        }


        /// <summary> 标段Guid </summary>
        public string BiaoDuanGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.biaoDuanGuid; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.biaoDuanGuid = value; }
        }


        /// <summary> 单位名称 </summary>
        public string DanWeiName
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.danWeiName; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.danWeiName = value; }
        }

        /// <summary> 单位Guid </summary>
        public string DanWeiGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.danWeiGuid; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.danWeiGuid = value; }
        }


        /// <summary> 单位工程编号 </summary>
        public string DANWEIGCNO
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.dANWEIGCNO; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.dANWEIGCNO = value; }
        }


        /// <summary> 单位工程名称 </summary>
        public string DanWeiGCName
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.danWeiGCName; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.danWeiGCName = value; }
        }


        /// <summary> 序号 </summary>
        public string OrderNum
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.orderNum; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.orderNum = value; }
        }


        /// <summary> 费用名称 </summary>
        public string FeiYongName
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.feiYongName; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.feiYongName = value; }
        }


        /// <summary> 取费基数 </summary>
        public decimal QuFeiJS
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.quFeiJS; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.quFeiJS = value; }
        }


        /// <summary> 费率（%） </summary>
        public decimal FeiLv
        {
            // FeiLv, QuFeiJS and TotalPrice are each read from their own column. Nothing in this
            // class derives TotalPrice from the base and the rate.
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.feiLv; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.feiLv = value; }
        }


        /// <summary> 金额 </summary>
        public decimal TotalPrice
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.totalPrice; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.totalPrice = value; }
        }


        /// <summary> 计算简称 </summary>
        public string JsJc
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.jsJc; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.jsJc = value; }
        }


        /// <summary> 费用类型 </summary>
        public string FeiYongXType
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.feiYongXType; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.feiYongXType = value; }
        }


        /// <summary> 费用代码 </summary>
        public string CostCode
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.costCode; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.costCode = value; }
        }

        /// <summary>
        /// True when this row's fee type collided with another row of the same unit during
        /// GetItems.
        /// </summary>
        public bool Isduplicate
        {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isduplicate; }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isduplicate = value; }
        }

        /// <summary>
        /// Returns the instance's own collection rather than a copy. Anything a caller adds or
        /// removes changes what later calls see.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public Collection<PingBiao_TB_FeiYongWJ> GetRepeatQD()
        {
            return repeatArr;
        }

        /// <summary>
        /// Builds a two-level map whose outer key is each row's DanWeiGuid column and whose inner
        /// key is its fee type. For example, rows (U1, "A"), (U1, "B") and (U2, "A") give {U1: {A,
        /// B}, U2: {A}}. When no rows match, the result is an empty dictionary, never null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>> element = new Dictionary<string, Dictionary<string, PingBiao_TB_FeiYongWJ>>();
            Database db = this.baseobj.Db;
            // On the Oracle provider, the query selects fee rows of the given bid section whose
            // unit guid is a GongChengGUID in qd_tb_gcitems with BuildComAttr '1', NodeType '0'
            // and ParentGUID equal to the DanWeiGuid argument. The argument is therefore the
            // parent node, and the result is grouped by its child units.
            string sql = db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory" ? "select * from PingBiao_TB_FeiYongWJ where BiaoDuanGuid=:BiaoDuanGuid and DanWeiGuid in (select GongChengGUID from qd_tb_gcitems where BuildComAttr='1' and NodeType='0' and ParentGUID=:DanWeiGuid)" : "";
            DbCommand dbc = db.GetSqlStringCommand(sql);
            // In ADO.NET, a timeout of 0 means the command waits with no time limit, so a large
            // section is never cut off by a timeout.
            dbc.CommandTimeout = 0;
            db.AddInParameter(dbc, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbc, "@DanWeiGuid", DbType.String, DanWeiGuid);
            // The using block disposes the reader even when mapping a row throws partway through.
            using (IDataReader dr = db.ExecuteReader(dbc))
            {
                while (dr.Read())
                {
                    // The grouping key comes from ToString on the raw value. A DBNull unit guid
                    // becomes an empty string, so such rows are grouped under "".
                    string danweiguid = dr["DanWeiGuid"].ToString();
                    Dictionary<string, PingBiao_TB_FeiYongWJ> arr = null;
                    // Reuses the inner dictionary when this unit has already appeared, and
                    // otherwise creates and registers one. Either way, all rows of a unit end up
                    // in one map.
                    if (element.ContainsKey(danweiguid))
                        arr = element[danweiguid];
                    else
                    {
                        arr = new Dictionary<string, PingBiao_TB_FeiYongWJ>();
                        element.Add(danweiguid, arr);
                    }
                    // The new row shares the loader's base. Its BiaoDuanGuid is taken from the
                    // argument, not from the record.
                    PingBiao_TB_FeiYongWJ Qd = new PingBiao_TB_FeiYongWJ(this.baseobj);
                    Qd.BiaoDuanGuid = BiaoDuanGuid;
                    // Each column is copied only when it is not DBNull. Otherwise the property
                    // keeps its default: null for strings and 0 for decimals.
                    if (!Convert.IsDBNull(dr["DANWEIGCNO"]))
                        Qd.DANWEIGCNO = Convert.ToString(dr["DANWEIGCNO"]);
                    if (!Convert.IsDBNull(dr["DanWeiGCName"]))
                        Qd.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    if (!Convert.IsDBNull(dr["DanWeiName"]))
                        Qd.DanWeiName = Convert.ToString(dr["DanWeiName"]);
                    if (!Convert.IsDBNull(dr["DanWeiGuid"]))
                        Qd.DanWeiGuid = Convert.ToString(dr["DanWeiGuid"]);
                    if (!Convert.IsDBNull(dr["OrderNum"]))
                        Qd.OrderNum = Convert.ToString(dr["OrderNum"]);
                    if (!Convert.IsDBNull(dr["FeiYongName"]))
                        Qd.FeiYongName = Convert.ToString(dr["FeiYongName"]);
                    if (!Convert.IsDBNull(dr["FeiYongXType"]))
                        Qd.FeiYongXType = Convert.ToString(dr["FeiYongXType"]);
                    if (!Convert.IsDBNull(dr["QuFeiJS"]))
                        Qd.QuFeiJS = Convert.ToDecimal(dr["QuFeiJS"]);
                    if (!Convert.IsDBNull(dr["FeiLv"]))
                        Qd.FeiLv = Convert.ToDecimal(dr["FeiLv"]);
                    if (!Convert.IsDBNull(dr["TotalPrice"]))
                        Qd.TotalPrice = Convert.ToDecimal(dr["TotalPrice"]);
                    if (!Convert.IsDBNull(dr["JSJC"]))
                        Qd.JsJc = Convert.ToString(dr["JSJC"]);
                    if (!Convert.IsDBNull(dr["CostCode"]))
                        Qd.CostCode = Convert.ToString(dr["CostCode"]);
                    // Dictionary.Add throws when the key is already present, and the catch turns
                    // that into duplicate handling. For U1 rows with types "A", "A", "A", the
                    // first row is stored and the second and third go to repeatArr. All three end
                    // up with Isduplicate set to true. The bare catch also handles any other
                    // exception from Add the same way.
                    try
                    {
                        // A null fee type is keyed as the empty string, so two rows with a null
                        // type in one unit also count as duplicates.
                        arr.Add(Qd.FeiYongXType ?? string.Empty, Qd);
                    }
                    catch
                    {
                        repeatArr.Add(Qd);
                        // Flags the row already stored under this key. That row stays in the
                        // dictionary and is not replaced by the newcomer.
                        arr[Qd.FeiYongXType ?? string.Empty].Isduplicate = true;
                        Qd.Isduplicate = true;
                    }
                }
            }
            // Duplicate rows are missing from the returned map and are reachable only through
            // GetRepeatQD on this same instance.
            return element;
        }
    }
}
