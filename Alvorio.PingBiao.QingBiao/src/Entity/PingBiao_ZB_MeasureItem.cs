using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
	/// <summary>
	/// Serializable so loaded line items can be copied or stored as whole objects; the qingbiaoBase
	/// reference is serialized with them.
	/// </summary>
	[Serializable]
	public class PingBiao_ZB_MeasureItem
	{
		// The pinyin names the checks read, for the same values.
		public string DanWeiGcNO { get { return UnitProjectCode; } set { UnitProjectCode = value; } }
		//省市代码
		private string _BelongXiaQuCode;
		//操作人
		private string _OperateUserName;
		//操作时间
		private DateTime _operatedate;
		//清标ID
		private int _row_id;
		//年份
		private string _yearflag;
		private string _rowguid;
		//标段GUID
		private string _biaoduanguid;
		//计量单位名称
		private string _measureitemname;
		//计量单位
		private string _unit;
		//工程量
		private decimal _quantity;
		//单位工程编号
		private string _danweigcno;
		//单位工程名称
		private string _danweigcname;
		//工程量表ID
		private string _measureitemid;
		//项目特征
		private string _xmtz;
		//工程类型 0 土建 1 安装
		private string _gctype;
		//序号
		private string _ordernum;
		//费用类型 11 分部分项工程费
		private string _measureitemtype;

        private QingBiaoBase qingbiaoBase = null;

        /// <summary>
        /// qbBase supplies the database used by both GetItems overloads, and every item they load
        /// shares it.
        /// </summary>
        public PingBiao_ZB_MeasureItem(QingBiaoBase qbBase)
        {
            this.qingbiaoBase = qbBase;
        }

        /// <summary>
        /// 省市代码
        /// </summary>
        public string BelongXiaQuCode
		{
			get{ return _BelongXiaQuCode; }
			set{ _BelongXiaQuCode = value; }
		}
		/// <summary>
		/// 操作人
		/// </summary>
		public string OperateUserName
		{
			get{ return _OperateUserName; }
			set{ _OperateUserName = value; }
		}
		/// <summary>
		/// 操作时间
		/// </summary>
		public DateTime OperateDate
		{
			get{ return _operatedate; }
			set{ _operatedate = value; }
		}
		/// <summary>
		/// 清标ID
		/// </summary>
		public int Row_ID
		{
			get{ return _row_id; }
			set{ _row_id = value; }
		}
		/// <summary>
		/// 年份
		/// </summary>
		public string YearFlag
		{
			get{ return _yearflag; }
			set{ _yearflag = value; }
		}
		public string RowGuid
		{
			get{ return _rowguid; }
			set{ _rowguid = value; }
		}
		/// <summary>
		/// 标段GUID
		/// </summary>
		public string BiaoDuanGuid
		{
			get{ return _biaoduanguid; }
			set{ _biaoduanguid = value; }
		}

		/// <summary>
		/// 序号
		/// </summary>
		public string OrderNum
		{
			get { return _ordernum; }
			set { _ordernum = value; }
		}

		/// <summary>
		/// 费用类型
		/// </summary>
		public string MeasureItemType
		{
			get { return _measureitemtype; }
			set { _measureitemtype = value; }
		}

		/// <summary>
		/// 名称
		/// </summary>
		public string MeasureItemName
		{
			get{ return _measureitemname; }
			set{ _measureitemname = value; }
		}
		/// <summary>
		/// 计量单位
		/// </summary>
		public string Unit
		{
			get{ return _unit; }
			set{ _unit = value; }
		}
		/// <summary>
		/// 工程量
		/// </summary>
		public decimal Quantity
		{
			get{ return _quantity; }
			set{ _quantity = value; }
		}
		/// <summary>
		/// 单位工程编号
		/// </summary>
		public string UnitProjectCode
		{
			get{ return _danweigcno; }
			set{ _danweigcno = value; }
		}
		/// <summary>
		/// 单位工程名称
		/// </summary>
		public string DanWeiGCName
		{
			get{ return _danweigcname; }
			set{ _danweigcname = value; }
		}
		/// <summary>
		/// 工程量表ID
		/// </summary>
		public string MeasureItemID
		{
			get{ return _measureitemid; }
			set{ _measureitemid = value; }
		}
		/// <summary>
		/// 项目特征
		/// </summary>
		public string ItemFeatures
		{
			get{ return _xmtz; }
			set{ _xmtz = value; }
		}
		/// <summary>
		/// 工程类型 0 土建 1 安装
		/// </summary>
		public string GCType
		{
			get{ return _gctype; }
			set{ _gctype = value; }
		}

		/// <summary>
		/// 获取总表子项
		/// </summary>
		/// <param name="BiaoDuanGuid">标段GUID</param>
		/// <param name="DANWEIGCNO">单位工程编号</param>
		public Dictionary<string, PingBiao_ZB_MeasureItem> GetItems(string BiaoDuanGuid, string DANWEIGCNO)
		{
			Dictionary<string, PingBiao_ZB_MeasureItem> items = new Dictionary<string, PingBiao_ZB_MeasureItem>();
			Database db = qingbiaoBase.Db;
			// SqlClient uses the @ form, OLE DB gets its own parameter syntax, and any other
			// provider, such as Oracle, gets the colon prefix. The parameter names added below
			// stay the same either way.
			string sql = db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory" ? "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=@BiaoDuanGuid and DanWeiGCNO=@DANWEIGCNO order by OrderNum" : db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory" ? "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=@BiaoDuanGuid(1,1) and DanWeiGCNO=@DANWEIGCNO(1,4) order by OrderNum" : "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=:BiaoDuanGuid and DanWeiGCNO=:DANWEIGCNO order by OrderNum";
			DbCommand dc = db.GetSqlStringCommand(sql);
			// A timeout of 0 makes ADO.NET wait for the query with no limit.
			dc.CommandTimeout = 0;
			db.AddInParameter(dc, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
			db.AddInParameter(dc, "@DANWEIGCNO", DbType.String, DANWEIGCNO);
			using (IDataReader dr = db.ExecuteReader(dc))
			{
				// Fields whose column is DBNull keep their defaults: null for strings, 0 for
				// Quantity.
				while (dr.Read())
				{
					PingBiao_ZB_MeasureItem info = new PingBiao_ZB_MeasureItem(qingbiaoBase);
					 
					if (!Convert.IsDBNull(dr["BiaoDuanGuid"]))
					{
						info.BiaoDuanGuid = Convert.ToString(dr["BiaoDuanGuid"]);
					}
					if (!Convert.IsDBNull(dr["OrderNum"]))
					{
						info.OrderNum = Convert.ToString(dr["OrderNum"]);
					}
					if (!Convert.IsDBNull(dr["MeasureItemType"]))
					{
						info.MeasureItemType = Convert.ToString(dr["MeasureItemType"]);
					}
					if (!Convert.IsDBNull(dr["MeasureItemName"]))
					{
						info.MeasureItemName = Convert.ToString(dr["MeasureItemName"]);
					}
					if (!Convert.IsDBNull(dr["Unit"]))
					{
						info.Unit = Convert.ToString(dr["Unit"]);
					}
					// Quantity is tested with a wider check than DBNull. Rows that fail it keep
					// Quantity at 0.
					if (ComFunction.IsDBNullOrEmpty(dr["Quantity"]))
					{
						info.Quantity = Convert.ToDecimal(dr["Quantity"]);
					}
					if (!Convert.IsDBNull(dr["DanWeiGcNO"]))
					{
						info.UnitProjectCode = Convert.ToString(dr["DanWeiGcNO"]);
					}
					if (!Convert.IsDBNull(dr["DanWeiGCName"]))
					{
						info.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
					}
					if (!Convert.IsDBNull(dr["MeasureItemID"]))
					{
						info.MeasureItemID = Convert.ToString(dr["MeasureItemID"]);
					}
					if (!Convert.IsDBNull(dr["Xmtz"]))
					{
						info.ItemFeatures = Convert.ToString(dr["Xmtz"]);
					}
					if (!Convert.IsDBNull(dr["GCType"]))
					{
						info.GCType = Convert.ToString(dr["GCType"]);
					}
                    // Items are keyed by OrderNum. A later row with an OrderNum already present
                    // throws on Add and is dropped, so the first row read is kept. A null OrderNum
                    // also throws and drops the row.
                    try
                    {
                        items.Add(info.OrderNum, info);
                    }
                    catch (Exception)
                    {

                    }
					 
				}
			}
			// An empty dictionary is returned when no rows match; the method never returns null.
			return items;
		}

		/// <summary>
		/// 获取总表子项
		/// </summary>
		/// <param name="BiaoDuanGuid">标段GUID</param>
		public Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>> GetItems( string BiaoDuanGuid)
		{
			// Outer key is the unit project number (DanWeiGcNO) and inner key is OrderNum, so each
			// unit project of the section maps to its own lines.
			var dir = new Dictionary<string, Dictionary<string, PingBiao_ZB_MeasureItem>>();
			Database db = qingbiaoBase.Db;
			string sql = "";
			// The provider is picked by the factory's type name. Anything that is neither
			// SqlClient nor OleDb, such as Oracle, gets the colon parameter prefix.
			if (db.DbProviderFactory.ToString() == "System.Data.SqlClient.SqlClientFactory")
			{
				sql = "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=@BiaoDuanGuid order by OrderNum";
			}
			else if (db.DbProviderFactory.ToString() == "System.Data.OleDb.OleDbFactory")
			{
				sql = "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=@BiaoDuanGuid(1,1) order by OrderNum";
			}
			else
			{
				sql = "SELECT * FROM PingBiao_ZB_MeasureItem WHERE BiaoDuanGuid=:BiaoDuanGuid order by OrderNum";
			}
			DbCommand dc = db.GetSqlStringCommand(sql);
			dc.CommandTimeout = 0;
			db.AddInParameter(dc, "@BiaoDuanGuid", DbType.String, BiaoDuanGuid);
			using (IDataReader dr = db.ExecuteReader(dc))
			{
				while (dr.Read())
				{
					// ToString turns a DBNull DanWeiGcNO into an empty string, so such rows are
					// grouped together under that key rather than failing.
					string measureitemid = dr["DanWeiGcNO"].ToString();
					Dictionary<string, PingBiao_ZB_MeasureItem> dic = null;
					if (dir.ContainsKey(measureitemid))
					{
						dic = dir[measureitemid];
					}
					else
					{
						dic = new Dictionary<string, PingBiao_ZB_MeasureItem>();
						// The inner dictionary is registered before it is filled. A group whose
						// rows are all dropped at Add still stays in the result as an empty entry.
						dir.Add(measureitemid, dic);
					}
					PingBiao_ZB_MeasureItem info = new PingBiao_ZB_MeasureItem(qingbiaoBase);
					// BiaoDuanGuid is copied from the argument, not read from the row; the WHERE
					// clause makes the two equal.
					info.BiaoDuanGuid = BiaoDuanGuid;
					if (!Convert.IsDBNull(dr["OrderNum"]))
					{
						info.OrderNum = Convert.ToString(dr["OrderNum"]);
					}
					if (!Convert.IsDBNull(dr["MeasureItemType"]))
					{
						info.MeasureItemType = Convert.ToString(dr["MeasureItemType"]);
					}
					if (!Convert.IsDBNull(dr["MeasureItemName"]))
					{
						info.MeasureItemName = Convert.ToString(dr["MeasureItemName"]);
					}
					if (!Convert.IsDBNull(dr["Unit"]))
					{
						info.Unit = Convert.ToString(dr["Unit"]);
					}
					if (ComFunction.IsDBNullOrEmpty(dr["Quantity"]))
					{
						info.Quantity = Convert.ToDecimal(dr["Quantity"]);
					}
					if (!Convert.IsDBNull(dr["DanWeiGcNO"]))
					{
						info.UnitProjectCode = Convert.ToString(dr["DanWeiGcNO"]);
					}
					if (!Convert.IsDBNull(dr["DanWeiGCName"]))
					{
						info.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
					}
					if (!Convert.IsDBNull(dr["MeasureItemID"]))
					{
						info.MeasureItemID = Convert.ToString(dr["MeasureItemID"]);
					}
					if (!Convert.IsDBNull(dr["Xmtz"]))
					{
						info.ItemFeatures = Convert.ToString(dr["Xmtz"]);
					}
					if (!Convert.IsDBNull(dr["GCType"]))
					{
						info.GCType = Convert.ToString(dr["GCType"]);
					}
                    // Within one unit project, rows sharing an OrderNum keep only the first row
                    // read. The rest are dropped, as is any row with a null OrderNum.
                    try
                    {
                        dic.Add(info.OrderNum, info); 
                    }
                    catch (Exception)
                    {

                    }
				}
			}
			return dir;
		}
	}
}
