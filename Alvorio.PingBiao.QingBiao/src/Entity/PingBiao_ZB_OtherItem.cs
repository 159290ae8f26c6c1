using System;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Globalization;
using System.Text;
using System.Web.UI.WebControls;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.Properties;
using Alvorio.PingBiao.QingBiao.Entity;
[assembly:AssemblyVersion("1.0.0.0")]
[assembly:ComVisible(false)]
[assembly:AssemblyTitle("Alvorio.PingBiao.QingBiao")]
[assembly:AssemblyConfiguration("")]
[assembly:AssemblyDescription("")]
[assembly:AssemblyDefaultAlias("Alvorio.PingBiao.QingBiao")]
[assembly:AssemblyCompany("PMIS")]
[assembly:AssemblyProduct("PMIS")]
[assembly:AssemblyTrademark("PMIS")]
[assembly:AssemblyCulture("")]
[assembly:AssemblyFileVersion("1.0.0.0")]
[assembly:AssemblyInformationalVersion("1.0.0.0")]
namespace Alvorio.PingBiao.QingBiao.Entity {
	[Serializable]
	public class PingBiao_ZB_OtherItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PingBiao_ZB_OtherItem(QingBiaoBase qbBase)
		{
			this.QbBase = qbBase;
		}

		private string m_BelongXiaQuCode;

		private string m_OperateUserName;

		private DateTime m_OperateDate;

		private int m_Row_ID;

		private string m_YearFlag;

		private string m_RowGuid;

		private string m_BiaoDuanGuid;

		private string m_OrderNum;

		private string m_OtherItemName;

		private string m_OtherItemType;

		private decimal m_TotalPrice;

		private string m_Remark;

		private string m_DANWEIGCNO;

		private string m_DanWeiGCName;

		private string m_DW;

		private string m_DanWeiGuid;

		private string m_DanWeiName;

		private string m_GCType;

		private bool m_isduplicate = false;

		public bool Isduplicate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_isduplicate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_isduplicate = value;
			}
		}
		private QingBiaoBase QbBase;

		public string BelongXiaQuCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_BelongXiaQuCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_BelongXiaQuCode = value;
			}
		}

		/// <summary>
		/// OperateUserName
		/// </summary>
		public string OperateUserName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_OperateUserName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_OperateUserName = value;
			}
		}

		/// <summary>
		/// OperateDate
		/// </summary>
		public DateTime OperateDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_OperateDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_OperateDate = value;
			}
		}

		/// <summary>
		/// Row_ID
		/// </summary>
		public int Row_ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Row_ID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_Row_ID = value;
			}
		}

		/// <summary>
		/// YearFlag
		/// </summary>
		public string YearFlag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_YearFlag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_YearFlag = value;
			}
		}

		/// <summary>
		/// RowGuid
		/// </summary>
		public string RowGuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_RowGuid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_RowGuid = value;
			}
		}

		/// <summary>
		/// BiaoDuanGuid
		/// </summary>
		public string BiaoDuanGuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_BiaoDuanGuid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_BiaoDuanGuid = value;
			}
		}

		/// <summary>
		/// OrderNum
		/// </summary>
		public string OrderNum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_OrderNum;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_OrderNum = value;
			}
		}

		/// <summary>
		/// OtherItemName
		/// </summary>
		public string OtherItemName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_OtherItemName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_OtherItemName = value;
			}
		}

		/// <summary>
		/// OtherItemType
		/// </summary>
		public string OtherItemType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_OtherItemType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_OtherItemType = value;
			}
		}

		/// <summary>
		/// TotalPrice
		/// </summary>
		public decimal TotalPrice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_TotalPrice;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_TotalPrice = value;
			}
		}

		/// <summary>
		/// Remark
		/// </summary>
		public string Remark
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Remark;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_Remark = value;
			}
		}

		/// <summary>
		/// DANWEIGCNO
		/// </summary>
		public string DANWEIGCNO
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_DANWEIGCNO;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_DANWEIGCNO = value;
			}
		}

		/// <summary>
		/// DanWeiGCName
		/// </summary>
		public string DanWeiGCName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_DanWeiGCName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_DanWeiGCName = value;
			}
		}

		/// <summary>
		/// DW
		/// </summary>
		public string DW
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_DW;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_DW = value;
			}
		}
		/// <summary>
		/// DanWeiGuid
		/// </summary>
		public string DanWeiGuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_DanWeiGuid;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_DanWeiGuid = value;
			}
		}

		/// <summary>
		/// DanWeiName
		/// </summary>
		public string DanWeiName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_DanWeiName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_DanWeiName = value;
			}
		}

		/// <summary>
		/// GCType
		/// </summary>
		public string GCType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_GCType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_GCType = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary<string,Dictionary< string,PingBiao_ZB_OtherItem>> GetItems(string BiaoDuanGuid)
		{
			Dictionary<string, Dictionary< string, PingBiao_ZB_OtherItem>> items = new Dictionary<string,Dictionary< string,PingBiao_ZB_OtherItem>>();

			Database database = this.QbBase.Db;
			string sql = "";
			if (database.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(172958))
			{
				sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(173050);
			}
            else if (database.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(173410))
            {
				sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(173474);
			}
			else
			{
				sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(173834);
			}
			DbCommand dbCommand = database.GetSqlStringCommand(sql);
			dbCommand.CommandTimeout = 0;
			database.AddInParameter(dbCommand, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174194), DbType.String, BiaoDuanGuid);
			using (IDataReader reader = database.ExecuteReader(dbCommand))
			{
				while (reader.Read())
				{
					string xiangmu= reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174222)].ToString(); 

					Dictionary< string,PingBiao_ZB_OtherItem > dic=null;
					if (items.ContainsKey(xiangmu) )
					{
						dic = items[xiangmu];
					}
					else
					{
						dic = new Dictionary<string,PingBiao_ZB_OtherItem>();
						items.Add(xiangmu, dic);
					}
					
					PingBiao_ZB_OtherItem entity = new PingBiao_ZB_OtherItem(this.QbBase);
					entity.BiaoDuanGuid = BiaoDuanGuid;
					

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174246)]))
					{
						entity.OrderNum = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174266)]);
					}

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174286)]))
					{
						entity.OtherItemName = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174316)]);
					}

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174346)]))
					{
						entity.OtherItemType = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174376)]);
					}

					if (ComFunction.IsDBNullOrEmpty(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174406)]))
					{
						entity.TotalPrice = System.Convert.ToDecimal(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174430)]);
					}

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174454)]))
					{
						entity.Remark = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174470)]);
					}

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174486)]))
					{
						entity.DANWEIGCNO = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174510)]);
					}

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174534)]))
					{
						entity.DanWeiGCName = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174562)]);
					}

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174590)]))
					{
						entity.DW = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174598)]);
					}
					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174606)]))
					{
						entity.DanWeiGuid = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174630)]);
					}

					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174654)]))
					{
						entity.DanWeiName = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174678)]);
					}
					if (!System.Convert.IsDBNull(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174702)]))
					{
						entity.GCType = System.Convert.ToString(reader[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174718)]);
					}
					
					try
					{
						dic.Add(entity.OrderNum, entity);
					}
					catch
					{
						if (entity.OrderNum != null)
						{
							dic[entity.OrderNum].Isduplicate = true;
						}
						entity.Isduplicate = true;
					}
					
				}
			}
			return items;
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public Dictionary< string, PingBiao_ZB_OtherItem> GetItems(string BiaoDuanGuid,string DANWEIGCNO)
		{
			Dictionary< string, PingBiao_ZB_OtherItem> items = new Dictionary<string,PingBiao_ZB_OtherItem>();

			Database database = this.QbBase.Db;
			string sql = "";
			if (database.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174734))
			{
				sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(174826);
			}
            else if (database.DbProviderFactory.ToString() == Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(175240)) {
				sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(175304);
			}
			else
			{
				sql = Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(175718);
			}
			DbCommand dbCommand = database.GetSqlStringCommand(sql);
			dbCommand.CommandTimeout = 0;
			database.AddInParameter(dbCommand, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176132), DbType.String, BiaoDuanGuid);
			database.AddInParameter(dbCommand, Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176160), DbType.String, DANWEIGCNO);
			DataTable dt = database.ExecuteDataView(dbCommand).Table;
			PingBiao_ZB_OtherItem entity;
			foreach (DataRow row in dt.Rows)
			{
				entity = new PingBiao_ZB_OtherItem(this.QbBase);
					entity.BiaoDuanGuid = BiaoDuanGuid;


					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176184)]))
					{
						entity.OrderNum = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176204)]);
					}

					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176224)]))
					{
						entity.OtherItemName = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176254)]);
					}

					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176284)]))
					{
						entity.OtherItemType = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176314)]);
					}

					if (ComFunction.IsDBNullOrEmpty(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176344)]))
					{
						entity.TotalPrice = System.Convert.ToDecimal(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176368)]);
					}

					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176392)]))
					{
						entity.Remark = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176408)]);
					}

					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176424)]))
					{
						entity.DANWEIGCNO = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176448)]);
					}

					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176472)]))
					{
						entity.DanWeiGCName = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176500)]);
					}

					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176528)]))
					{
						entity.DW = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176536)]);
					}
					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176544)]))
					{
						entity.DanWeiGuid = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176568)]);
					}

					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176592)]))
					{
						entity.DanWeiName = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176616)]);
					}
					if (!System.Convert.IsDBNull(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176640)]))
					{
						entity.GCType = System.Convert.ToString(row[Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176656)]);
					}
					try
					{
					  items.Add(entity.OrderNum,entity);
					}
					catch
					{
						if (entity.OrderNum != null)
						{
							items[entity.OrderNum].Isduplicate = true;
						}
						entity.Isduplicate = true;
					}
			}
			return items;
		}
	}
}
namespace Alvorio.PingBiao.QingBiao.Properties {
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal partial class Resources
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Alvorio.PingBiao.QingBiao.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		internal static string QingBiaoConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176672), resourceCulture);
			}
		}

		internal static string QingBiaoConfigJT
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176704), resourceCulture);
			}
		}

		internal static string QingBiaoConfigSL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176740), resourceCulture);
			}
		}
		internal static string QingBiaoConfigTD
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176776), resourceCulture);
			}
		}
		internal static string QingBiaoConfigTL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ResourceManager.GetString(Ll7OpPY2FuLvMsD6yj.eyjKmH7RrjS9bOaqDE.DsgqyZ8Y8(176812), resourceCulture);
			}
		}
	}
}
