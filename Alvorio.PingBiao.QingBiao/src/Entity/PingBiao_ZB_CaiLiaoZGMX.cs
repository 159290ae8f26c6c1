/*
 * Holds one provisional material price item for a bid section and loads such items through the
 * Enterprise Library Database that the injected QingBiaoBase supplies. Each instance keeps that
 * QingBiaoBase so its GetItems methods can query, and every model they build is handed the same
 * one. The first GetItems returns all unit projects' items for a section, grouped by unit-project
 * number and then keyed by material code. The second returns one unit project's items keyed by
 * material code. The short pinyin-named properties read and write the same backing fields as the
 * English-named ones.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
	/// <summary>
	/// 评标_材料暂估金额对照
	/// </summary>
    [Serializable]
	public class PingBiao_ZB_CaiLiaoZGMX
	{
		// The pinyin names the checks read, for the same values.
		public string Clbh { get { return MaterialCode; } set { MaterialCode = value; } }
		/// <summary>
		/// Dj and UnitPrice share the field dj, so a value written through either name is seen by
		/// the other; Clbh, Dw, Ggxh and Mc pair the same way with MaterialCode, Unit,
		/// Specification and ItemName.
		/// </summary>
		public decimal Dj { get { return UnitPrice; } set { UnitPrice = value; } }
		public string Dw { get { return Unit; } set { Unit = value; } }
		public string Ggxh { get { return Specification; } set { Specification = value; } }
		public string Mc { get { return ItemName; } set { ItemName = value; } }
        /// <summary>
        /// The given QingBiaoBase is only stored here and is later used for its Db and IsOracle;
        /// building a model does not touch the database.
        /// </summary>
        public PingBiao_ZB_CaiLiaoZGMX(QingBiaoBase qbBase)
        {
            this.qbBase = qbBase;
        }

		#region Model

        /// <summary>
        /// Neither GetItems fills BelongXiaQuCode, OperateUserName, OperateDate, Row_ID, YearFlag
        /// or RowGuid, so loaded models keep null strings, 0 for Row_ID and DateTime.MinValue for
        /// OperateDate.
        /// </summary>
        private string belongXiaQuCode;
        public string BelongXiaQuCode
        {
            set { belongXiaQuCode = value; }
            get { return belongXiaQuCode; }
        }
        private string operateUserName;
        public string OperateUserName
        {
            set { operateUserName = value; }
            get { return operateUserName; }
        }
        private DateTime operateDate;
        public DateTime OperateDate
        {
            set { operateDate = value; }
            get { return operateDate; }
        }
        private int row_ID;
        public int Row_ID
        {
            set { row_ID = value; }
            get { return row_ID; }
        }
        private string yearFlag;
        public string YearFlag
        {
            set { yearFlag = value; }
            get { return yearFlag; }
        }
        private string rowGuid;
        public string RowGuid
        {
            set { rowGuid = value; }
            get { return rowGuid; }
        }
        private string xh;
        public string SerialNo
        {
            set { xh = value; }
            get { return xh; }
        }
        private string mc;
        public string ItemName
        {
            set { mc = value; }
            get { return mc; }
        }
        private string ggxh;
        public string Specification
        {
            set { ggxh = value; }
            get { return ggxh; }
        }
        private string dw;
        public string Unit
        {
            set { dw = value; }
            get { return dw; }
        }
        /// <summary>
        /// Decimal amounts stay 0 when the loader does not set them.
        /// </summary>
        private decimal sl;
        public decimal Quantity
        {
            set { sl = value; }
            get { return sl; }
        }
        private decimal dj;
        public decimal UnitPrice
        {
            set { dj = value; }
            get { return dj; }
        }
        private decimal hj;
        public decimal TotalPrice
        {
            set { hj = value; }
            get { return hj; }
        }
        private string bz;
        public string Remark
        {
            set { bz = value; }
            get { return bz; }
        }
        private string biaoDuanGuid;
        public string BiaoDuanGuid
        {
            set { biaoDuanGuid = value; }
            get { return biaoDuanGuid; }
        }
        private string danWeiGCNO;
        public string DanWeiGCNO
        {
            set { danWeiGCNO = value; }
            get { return danWeiGCNO; }
        }
        private string danWeiGCName;
        public string DanWeiGCName
        {
            set { danWeiGCName = value; }
            get { return danWeiGCName; }
        }
        /// <summary>
        /// MaterialCode is the key under which both loaders store each model, so within one result
        /// map a second row with the same code is not kept.
        /// </summary>
        private string clbh;
        public string MaterialCode
        {
            set { clbh = value; }
            get { return clbh; }
        }
        private string rcjId;
        public string RcjId
        {
            set { rcjId = value; }
            get { return rcjId; }
        }
        private string gcType;
        public string GCType
        {
            set { gcType = value; }
            get { return gcType; }
        }
		#endregion Model

        /// <summary>
        /// Groups rows first by unit-project number, then by material code. Example: rows (U1,M1),
        /// (U1,M2), (U2,M1), (U1,M1) give {U1:{M1,M2}, U2:{M1}}, and the second U1/M1 row is
        /// dropped.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_CaiLiaoZGMX>> GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_CaiLiaoZGMX>> result = new Dictionary<string, Dictionary<string, PingBiao_ZB_CaiLiaoZGMX>>();
            Database db = qbBase.Db;

            string confSQL = "";

            // The query text is chosen by database kind; both variants are bound with the same
            // parameter name below.
            if (qbBase.IsOracle())
                confSQL = ConstDeclare.GetPingBiao_ZB_CaiLiaoZGMX_SQL_Oracle;
            else
                confSQL = ConstDeclare.GetPingBiao_ZB_CaiLiaoZGMX_SQL;

            DbCommand dc = db.GetSqlStringCommand(confSQL);
            // A timeout of 0 lets the command run without a time limit, so a large section is not
            // cut off, but a stalled query blocks the caller.
            dc.CommandTimeout = 0;
            db.AddInParameter(dc, "@p_Key_BiaoDuanGuid", DbType.String, BiaoDuanGuid);

            // The using block disposes the reader when the loop ends or when mapping a row throws.
            using (IDataReader dr = db.ExecuteReader(dc))
            {
                while (dr.Read())
                {
                    // A null unit-project number does not throw here; all such rows share one
                    // group keyed by DBNull's string form, while the model's own DanWeiGCNO below
                    // stays null.
                    string tmpKey = dr["danWeiGCNO"].ToString();
                    Dictionary<string, PingBiao_ZB_CaiLiaoZGMX> item;
                    // A group dictionary is created on the first row of each unit-project number
                    // and reused for every later row with that number.
                    if (result.ContainsKey(tmpKey))
                    {
                        item = result[tmpKey];
                    }
                    else
                    {
                        item = new Dictionary<string, PingBiao_ZB_CaiLiaoZGMX>();
                        result.Add(tmpKey, item);
                    }

                    PingBiao_ZB_CaiLiaoZGMX model = new PingBiao_ZB_CaiLiaoZGMX(qbBase);
                    // Each text column is copied only when it is not DBNull, so a null column
                    // leaves the property null.
                    if (!Convert.IsDBNull(dr["xh"]))
                    {
                        model.SerialNo = Convert.ToString(dr["xh"]);
                    }
                    if (!Convert.IsDBNull(dr["mc"]))
                    {
                        model.ItemName = Convert.ToString(dr["mc"]);
                    }
                    if (!Convert.IsDBNull(dr["ggxh"]))
                    {
                        model.Specification = Convert.ToString(dr["ggxh"]);
                    }
                    if (!Convert.IsDBNull(dr["dw"]))
                    {
                        model.Unit = Convert.ToString(dr["dw"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["sl"]))
                    {
                        model.Quantity = Convert.ToDecimal(dr["sl"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["dj"]))
                    {
                        model.UnitPrice = Convert.ToDecimal(dr["dj"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["hj"]))
                    {
                        model.TotalPrice = Convert.ToDecimal(dr["hj"]);
                    }
                    if (!Convert.IsDBNull(dr["bz"]))
                    {
                        model.Remark = Convert.ToString(dr["bz"]);
                    }

                    // The section GUID comes from the argument rather than the row, so every
                    // returned model carries the value the caller passed.
                    model.BiaoDuanGuid = BiaoDuanGuid;

                    if (!Convert.IsDBNull(dr["danweigcno"]))
                    {
                        model.DanWeiGCNO = Convert.ToString(dr["danweigcno"]);
                    }
                    if (!Convert.IsDBNull(dr["danweigcname"]))
                    {
                        model.DanWeiGCName = Convert.ToString(dr["danweigcname"]);
                    }
                    if (!Convert.IsDBNull(dr["clbh"]))
                    {
                        model.MaterialCode = Convert.ToString(dr["clbh"]);
                    }
                    if (!Convert.IsDBNull(dr["rcj_id"]))
                    {
                        model.RcjId = Convert.ToString(dr["rcj_id"]);
                    }
                    if (!Convert.IsDBNull(dr["gctype"]))
                    {
                        model.GCType = Convert.ToString(dr["gctype"]);
                    }
                    // Dictionary.Add throws on a repeated or null material code; the empty catch
                    // skips that row, so the first row for a code wins and rows without a code are
                    // left out of the result.
                    try
                    {
                        item.Add(model.MaterialCode, model);
                    }
                    catch { }
                }
            }

            return result;
        }

        /// <summary>
        /// Same field mapping as the grouped overload, but filtered to one unit project and
        /// returning a flat map keyed by material code; the key columns are read under their
        /// Key_-prefixed names.
        /// </summary>
        public Dictionary<string, PingBiao_ZB_CaiLiaoZGMX> GetItems(string BiaoDuanGuid, string DanWeiGCNO)
        {
            Dictionary<string, PingBiao_ZB_CaiLiaoZGMX> result = new Dictionary<string, PingBiao_ZB_CaiLiaoZGMX>();
            Database db = qbBase.Db;

            string confSQL = "";

            // Here the Oracle choice compares the provider factory's string form with the
            // OracleClient factory name instead of calling IsOracle, so any factory whose string
            // form differs gets the non-Oracle query.
            string obj_prefix = db.DbProviderFactory.ToString();
            if (obj_prefix != "System.Data.OracleClient.OracleClientFactory")
                confSQL = ConstDeclare.GetPingBiao_ZB_CaiLiaoZGMX_SQL01;
            else
                confSQL = ConstDeclare.GetPingBiao_ZB_CaiLiaoZGMX_SQL01_Oracle;

            DbCommand dc = db.GetSqlStringCommand(confSQL);
            dc.CommandTimeout = 0;
            db.AddInParameter(dc, "@p_Key_BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dc, "@p_Key_DanWeiGCNO", DbType.String, DanWeiGCNO);

            using (IDataReader dr = db.ExecuteReader(dc))
            {
                while (dr.Read())
                {
                    PingBiao_ZB_CaiLiaoZGMX model = new PingBiao_ZB_CaiLiaoZGMX(qbBase);
                    if (!Convert.IsDBNull(dr["xh"]))
                    {
                        model.SerialNo = Convert.ToString(dr["xh"]);
                    }
                    if (!Convert.IsDBNull(dr["mc"]))
                    {
                        model.ItemName = Convert.ToString(dr["mc"]);
                    }
                    if (!Convert.IsDBNull(dr["ggxh"]))
                    {
                        model.Specification = Convert.ToString(dr["ggxh"]);
                    }
                    if (!Convert.IsDBNull(dr["dw"]))
                    {
                        model.Unit = Convert.ToString(dr["dw"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["sl"]))
                    {
                        model.Quantity = Convert.ToDecimal(dr["sl"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["dj"]))
                    {
                        model.UnitPrice = Convert.ToDecimal(dr["dj"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["hj"]))
                    {
                        model.TotalPrice = Convert.ToDecimal(dr["hj"]);
                    }
                    if (!Convert.IsDBNull(dr["bz"]))
                    {
                        model.Remark = Convert.ToString(dr["bz"]);
                    }
                    // Unlike the grouped overload, BiaoDuanGuid is taken from the row, so it stays
                    // null when Key_BiaoDuanGuid is DBNull.
                    if (!Convert.IsDBNull(dr["Key_BiaoDuanGuid"]))
                    {
                        model.BiaoDuanGuid = Convert.ToString(dr["Key_BiaoDuanGuid"]);
                    }
                    if (!Convert.IsDBNull(dr["Key_DanWeiGCNO"]))
                    {
                        model.DanWeiGCNO = Convert.ToString(dr["Key_DanWeiGCNO"]);
                    }
                    if (!Convert.IsDBNull(dr["Key_DanWeiGCName"]))
                    {
                        model.DanWeiGCName = Convert.ToString(dr["Key_DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(dr["Key_clbh"]))
                    {
                        model.MaterialCode = Convert.ToString(dr["Key_clbh"]);
                    }
                    if (!Convert.IsDBNull(dr["Key_rcj_id"]))
                    {
                        model.RcjId = Convert.ToString(dr["Key_rcj_id"]);
                    }
                    if (!Convert.IsDBNull(dr["Key_gctype"]))
                    {
                        model.GCType = Convert.ToString(dr["Key_gctype"]);
                    }
                    // As in the grouped overload, a duplicate or null material code makes Add
                    // throw and the empty catch skips the row, keeping the first model for each
                    // code.
                    try
                    {
                        result.Add(model.MaterialCode, model);
                    }
                    catch { }
                }
            }

            return result;
        }

        #region qbBase

        /// <summary>
        /// Set only by the constructor; both GetItems use its Db, and the grouped one also calls
        /// its IsOracle.
        /// </summary>
        private QingBiaoBase qbBase;

        #endregion
	}
}
