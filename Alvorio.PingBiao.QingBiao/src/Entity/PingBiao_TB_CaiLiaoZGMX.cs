/*
 * Reads rows for one section through the QingBiaoBase database and turns each row into a new item
 * of this class, keyed by material code. Each of the three GetItems overloads picks one of two SQL
 * texts by provider type, binds string parameters and copies column by column into a fresh item
 * that shares this instance's QingBiaoBase. They nest the items by project code and a name column,
 * by project code only, or not at all. All three put each item that cannot be added under its code
 * into the one repeatItems list that GetRepeatQD returns, so read that list after the loads it
 * should cover. The short-named properties at the top read and write the same backing fields as
 * the longer ones.
 */
using System.Data;
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace Alvorio.PingBiao.QingBiao.Entity {

using static global::StringResources.StringResources;
	/// <summary>
	/// Binary serialization under this attribute takes every instance field, the qingBiaoBase
	/// reference and the repeatItems list included, so serializing an item also walks whatever
	/// those two hold.
	/// </summary>
	[Serializable()]
	public class PingBiao_TB_CaiLiaoZGMX {
		// The pinyin names the checks read, for the same values.
		public string Clbh { get { return MaterialCode; } set { MaterialCode = value; } }
		/// <summary>
		/// Like Clbh above, this alias has no field of its own: setting DanWeiGCNO changes
		/// UnitProjectCode, and setting UnitProjectCode changes what DanWeiGCNO returns.
		/// </summary>
		public string DanWeiGCNO { get { return UnitProjectCode; } set { UnitProjectCode = value; } }
		/// <summary>
		/// Dj returns UnitPrice, not UnitPriceOk, so the alias sees the value read from the
		/// unsuffixed price column.
		/// </summary>
		public decimal Dj { get { return UnitPrice; } set { UnitPrice = value; } }
		public string Dw { get { return Unit; } set { Unit = value; } }
		public string Ggxh { get { return Specification; } set { Specification = value; } }
		public string Mc { get { return Name; } set { Name = value; } }
		public string Xh { get { return SerialNo; } set { SerialNo = value; } }
	/// <summary>
	/// Six of these fields, belongXiaQuCode through rowGuid, are never assigned by the loaders
	/// below. On a loaded item they read as null, 0 or DateTime.MinValue until a caller sets them.
	/// </summary>
	string belongXiaQuCode;
	string operateUserName;
	System.DateTime operateDate;
	int rowId;
	string yearFlag;
	string rowGuid;
	string serialNo;
	string name;
	string specification;
	string unit;
	decimal quantity;
	decimal unitPrice;
	decimal totalPrice;
	string remark;
	string biaoDuanGuid;
	string danWeiGuid;
	string danWeiName;
	string unitProjectCode;
	string rcjId;
	string materialCode;
	string danWeiGCName;
	/// <summary>
	/// The fields ending in Ok are filled from their own columns, apart from name, specification,
	/// unit, unitPrice and totalPrice. Nothing in this class compares them with those fields or
	/// copies one into the other.
	/// </summary>
	decimal totalPriceOk;
	/// <summary>
	/// isBiaoDi, isMathErrCheckTZ and isValidCheckTZ hold the text as read, not booleans, so
	/// callers compare strings themselves. A null column leaves them null rather than false.
	/// </summary>
	string isBiaoDi;
	string multiQuery;
	string isMathErrCheckTZ;
	string gcType;
	string isValidCheckTZ;
	string nameOk;
	string specificationOk;
	string unitOk;
	decimal unitPriceOk;
	
	/// <summary>
	/// Supplies the Database that every GetItems call uses. The constructor does not check it, so a
	/// null here first shows as a NullReferenceException when a loader reads Db.
	/// </summary>
	private QingBiaoBase qingBiaoBase;
	/// <summary>
	/// Filled by every GetItems call on this instance and never cleared here, so repeated or mixed
	/// calls keep adding to the same list. Items created by the loaders get their own empty list,
	/// not this one.
	/// </summary>
	private Collection<PingBiao_TB_CaiLiaoZGMX> repeatItems;

	/// <summary>
	/// Stores qbBase as given and starts the repeat list empty. Nothing else is set, so every data
	/// field begins at its type default.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public PingBiao_TB_CaiLiaoZGMX(QingBiaoBase qbBase) { repeatItems = new Collection<PingBiao_TB_CaiLiaoZGMX>(); qingBiaoBase = qbBase; }
	
		/// <summary>
		/// Every property here is a plain get and set with no check or conversion. NoInlining keeps
		/// each accessor a separate method call at run time instead of being merged into its
		/// caller.
		/// </summary>
		public string BelongXiaQuCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return belongXiaQuCode; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { belongXiaQuCode = value; } }
		public string OperateUserName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return operateUserName; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { operateUserName = value; } }
		public System.DateTime OperateDate { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return operateDate; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { operateDate = value; } }
		public int Row_ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return rowId; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { rowId = value; } }
		public string YearFlag { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return yearFlag; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { yearFlag = value; } }
		public string RowGuid { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return rowGuid; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { rowGuid = value; } }
		public string SerialNo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return serialNo; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { serialNo = value; } }
		public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return name; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { name = value; } }
		public string Specification { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return specification; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { specification = value; } }
		public string Unit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return unit; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { unit = value; } }
		/// <summary>
		/// Quantity, UnitPrice and TotalPrice are each read from their own column and nothing here
		/// multiplies them, so a row with quantity 2, unit price 3 and total 7 loads as 2, 3 and 7.
		/// </summary>
		public decimal Quantity { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return quantity; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { quantity = value; } }
		public decimal UnitPrice { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return unitPrice; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { unitPrice = value; } }
		public decimal TotalPrice { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return totalPrice; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { totalPrice = value; } }
		public string Remark { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return remark; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { remark = value; } }
		/// <summary>
		/// Two loaders set this from their BiaoDuanGuid argument and the three-argument loader sets
		/// it from the row. The value on an item therefore depends on which loader built it.
		/// </summary>
		public string BiaoDuanGuid { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return biaoDuanGuid; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { biaoDuanGuid = value; } }
		public string DanWeiGuid { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return danWeiGuid; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { danWeiGuid = value; } }
		public string DanWeiName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return danWeiName; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { danWeiName = value; } }
		/// <summary>
		/// The loaders group by a project-code value read straight from the reader, not by this
		/// property, so changing UnitProjectCode after a load does not move an item between groups.
		/// </summary>
		public string UnitProjectCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return unitProjectCode; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { unitProjectCode = value; } }
		public string RcjId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return rcjId; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { rcjId = value; } }
		/// <summary>
		/// MaterialCode is the key of each loader's innermost dictionary. Setting it, or Clbh,
		/// after a load leaves the item under its old key.
		/// </summary>
		public string MaterialCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return materialCode; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { materialCode = value; } }
		public string DanWeiGCName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return danWeiGCName; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { danWeiGCName = value; } }
		public decimal TotalPriceOk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return totalPriceOk; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { totalPriceOk = value; } }
		public string ISBiaoDi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return isBiaoDi; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { isBiaoDi = value; } }
		public string MultiQuery { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return multiQuery; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { multiQuery = value; } }
		public string ISMathErrCheckTZ { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return isMathErrCheckTZ; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { isMathErrCheckTZ = value; } }
		public string GCType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return gcType; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { gcType = value; } }
		public string ISValidCheckTZ { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return isValidCheckTZ; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { isValidCheckTZ = value; } }
		public string NameOk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return nameOk; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { nameOk = value; } }
		public string SpecificationOk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return specificationOk; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { specificationOk = value; } }
		public string UnitOk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return unitOk; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { unitOk = value; } }
		public decimal UnitPriceOk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return unitPriceOk; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { unitPriceOk = value; } }
	
	/// <summary>
	/// Gives back the items rejected by any GetItems call on this instance, in the order they were
	/// read. Example: a grouped load that meets code M1 twice in one group, then a flat load that
	/// meets a null code, leaves two items here, the second M1 first.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public Collection<PingBiao_TB_CaiLiaoZGMX> GetRepeatQD()
	{
		// Returns the live collection rather than a copy, so a caller that changes it changes what
		// later calls to this instance see.
		return repeatItems;
	}

	/// <summary>
	/// Builds a three-level map from project code to the value read into fenbuFXName to material
	/// code, each leaf an item. Example: rows (P1, A, M1), (P1, B, M1) and (P2, A, M1) give keys P1
	/// and P2, with P1 holding groups A and B. All three items are kept, since duplicates are
	/// checked only inside one innermost group.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>>> GetItems(string BiaoDuanGuid)
	{
		// Created empty and returned as it is when the query yields no rows, so callers get an
		// empty map rather than null.
		Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>>> retValue = new Dictionary<string, Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>>>();
		// Db is read from qingBiaoBase on every call, not cached in this instance.
		Database db = qingBiaoBase.Db;
		// The SQL text depends on the provider factory's type name, so each supported database
		// gets its own statement with the same parameter and column names.
		string strSQL = db.DbProviderFactory.ToString() != GetString(122774) ? GetString(123352) : GetString(122866);
		// GetSqlStringCommand treats the chosen text as plain SQL, not as a stored procedure name.
		DbCommand dbCommand = db.GetSqlStringCommand(strSQL);
		// A timeout of 0 lets the query run with no time limit, so a large section blocks the
		// caller until the database answers.
		dbCommand.CommandTimeout = 0;
		// Parameter and column names, like the SQL texts, come from GetString by number, so
		// renaming a column means changing that string entry, not this code.
		db.AddInParameter(dbCommand, GetString(123838), System.Data.DbType.String, BiaoDuanGuid);
		// The using block disposes the reader on every exit. If a conversion throws partway, the
		// exception leaves before the return, so retValue is lost while items already added to
		// repeatItems stay there.
		using (IDataReader dataReader = db.ExecuteReader(dbCommand))
		{
			// Rows are handled in the order the reader returns them, so which of two duplicates is
			// kept, the first, depends on the ordering in the SQL.
			while (dataReader.Read())
			{
				string fenbuFXName = dataReader[GetString(123866)].ToString();
				// ToString on a DBNull gives an empty string, so rows with a null project code or
				// name are grouped under the empty key and not dropped.
				string gcno = dataReader[GetString(123890)].ToString();
				// Look up or create the project group. The first row with a new code adds it, and
				// later rows reuse it.
				Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>> gcnoGroup = null;
				if (retValue.ContainsKey(gcno))
				{
					gcnoGroup = retValue[gcno];
				}
				else
				{
					gcnoGroup = new Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>>();
					retValue.Add(gcno, gcnoGroup);
				}
				// The same look-up-or-create step one level down, scoped to the current project
				// group, so name A under P1 and name A under P2 are separate dictionaries.
				Dictionary<string, PingBiao_TB_CaiLiaoZGMX> fenbuFXGroup = null;
				if (gcnoGroup.ContainsKey(fenbuFXName))
				{
					fenbuFXGroup = gcnoGroup[fenbuFXName];
				}
				else
				{
					fenbuFXGroup = new Dictionary<string, PingBiao_TB_CaiLiaoZGMX>();
					gcnoGroup.Add(fenbuFXName, fenbuFXGroup);
				}
				// Each row becomes a new item sharing this loader's QingBiaoBase. Fields whose
				// column is null keep their defaults: null for strings and 0 for decimals.
				PingBiao_TB_CaiLiaoZGMX item = new PingBiao_TB_CaiLiaoZGMX(qingBiaoBase);
				// For string columns, a null column leaves the property null, while an empty
				// string in the database is kept as an empty string. Callers that test for a
				// missing value must check both.
				if (!Convert.IsDBNull(dataReader[GetString(123914)]))
				{
					item.SerialNo = Convert.ToString(dataReader[GetString(123922)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(123930)]))
				{
					item.Name = Convert.ToString(dataReader[GetString(123938)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(123946)]))
				{
					item.Specification = Convert.ToString(dataReader[GetString(123958)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(123970)]))
				{
					item.Unit = Convert.ToString(dataReader[GetString(123978)]);
				}
					// The decimal columns go through ComFunction.IsDBNullOrEmpty rather than
					// Convert.IsDBNull. A value that reaches Convert.ToDecimal must be
					// convertible, or the exception ends the whole load.
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(123986)]))
					{
						// Convert.ToDecimal on a string value parses with the current culture and
						// NumberStyles.Number. Under en-US, "1,5" becomes 15 and "1.5" becomes
						// 1.5.
						item.Quantity = Convert.ToDecimal(dataReader[GetString(123994)]);
					}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(124002)]))
					{
						item.UnitPrice = Convert.ToDecimal(dataReader[GetString(124010)]);
					}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(124018)]))
					{
						item.TotalPrice = Convert.ToDecimal(dataReader[GetString(124026)]);
					}
				if (!Convert.IsDBNull(dataReader[GetString(124034)]))
				{
					item.Remark = Convert.ToString(dataReader[GetString(124042)]);
				}
				// The section GUID is taken from the argument rather than the row, so every item
				// in the result carries the caller's value.
				item.BiaoDuanGuid = BiaoDuanGuid;
				// DanWeiGuid comes from the row even though no DanWeiGuid parameter is bound here,
				// so items in one result can carry different values.
				if (!Convert.IsDBNull(dataReader[GetString(124050)]))
				{
					item.DanWeiGuid = Convert.ToString(dataReader[GetString(124074)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124098)]))
				{
					item.DanWeiName = Convert.ToString(dataReader[GetString(124122)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124146)]))
				{
					// UnitProjectCode stays null for a null column, whereas the ToString read used
					// for the group key turns null into an empty string.
					item.UnitProjectCode = Convert.ToString(dataReader[GetString(124170)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124194)]))
				{
					item.RcjId = Convert.ToString(dataReader[GetString(124208)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124222)]))
				{
					item.MaterialCode = Convert.ToString(dataReader[GetString(124234)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124246)]))
				{
					item.DanWeiGCName = Convert.ToString(dataReader[GetString(124274)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(124302)]))
					{
						item.TotalPriceOk = Convert.ToDecimal(dataReader[GetString(124316)]);
					}
				if (!Convert.IsDBNull(dataReader[GetString(124330)]))
				{
					item.ISBiaoDi = Convert.ToString(dataReader[GetString(124350)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124370)]))
				{
					item.MultiQuery = Convert.ToString(dataReader[GetString(124388)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124406)]))
				{
					item.ISMathErrCheckTZ = Convert.ToString(dataReader[GetString(124442)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124478)]))
				{
					item.GCType = Convert.ToString(dataReader[GetString(124494)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124510)]))
				{
					item.ISValidCheckTZ = Convert.ToString(dataReader[GetString(124542)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124574)]))
				{
					item.NameOk = Convert.ToString(dataReader[GetString(124588)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124602)]))
				{
					item.SpecificationOk = Convert.ToString(dataReader[GetString(124620)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(124638)]))
				{
					item.UnitOk = Convert.ToString(dataReader[GetString(124652)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(124666)]))
					{
						item.UnitPriceOk = Convert.ToDecimal(dataReader[GetString(124680)]);
					}
				// Only the first row per material code in a group is kept. A later row with the
				// same code throws on Add and goes to repeatItems instead. Because the catch takes
				// every exception, a null MaterialCode (ArgumentNullException) also lands in
				// repeatItems. Keys compare case-sensitively.
				try
				{
					fenbuFXGroup.Add(item.MaterialCode, item);
				}
				catch
				{
					// The rejected item is fully filled, still references this loader's
					// qingBiaoBase and never appears in retValue. Example: codes M1, M1 and m1 in
					// one group leave M1 and m1 in the group and put the second M1 here.
					repeatItems.Add(item);
				}

			}
		} 
		// If the first row of a new name group has a null MaterialCode, that group was already
		// added above and stays in the result, empty.
		return retValue;
	}
	
	/// <summary>
	/// Binds BiaoDuanGuid, DanWeiGCNO and DanWeiGuid and returns a flat map from material code to
	/// item, with no grouping level.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public Dictionary<string, PingBiao_TB_CaiLiaoZGMX> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
	{
		// Returned empty when nothing is read.
		Dictionary<string, PingBiao_TB_CaiLiaoZGMX> retValue = new Dictionary<string, PingBiao_TB_CaiLiaoZGMX>();
		Database db = qingBiaoBase.Db;
		// Same provider test as the other loaders but with its own pair of GetString entries, so a
		// change to another loader's SQL is not picked up here.
		string strSQL = db.DbProviderFactory.ToString() != GetString(124694) ? GetString(125042) : GetString(124786);
		DbCommand dbCommand = db.GetSqlStringCommand(strSQL);
		// A timeout of 0 removes the time limit here too.
		dbCommand.CommandTimeout = 0;
		// Parameters are added in the order BiaoDuanGuid, DanWeiGCNO, DanWeiGuid, each as
		// DbType.String, with no check here on the argument values.
		db.AddInParameter(dbCommand, GetString(125298), System.Data.DbType.String, BiaoDuanGuid);
		db.AddInParameter(dbCommand, GetString(125326), System.Data.DbType.String, DanWeiGCNO);
		db.AddInParameter(dbCommand, GetString(125350), System.Data.DbType.String, DanWeiGuid);
		using (IDataReader dataReader = db.ExecuteReader(dbCommand))
		{
			while (dataReader.Read())
			{
				// Each row gets a fresh item, and no grouping key is read, unlike the other two
				// loaders.
				PingBiao_TB_CaiLiaoZGMX item = new PingBiao_TB_CaiLiaoZGMX(qingBiaoBase);
				if (!Convert.IsDBNull(dataReader[GetString(125374)]))
				{
					item.SerialNo = Convert.ToString(dataReader[GetString(125382)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125390)]))
				{
					item.Name = Convert.ToString(dataReader[GetString(125398)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125406)]))
				{
					item.Specification = Convert.ToString(dataReader[GetString(125418)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125430)]))
				{
					item.Unit = Convert.ToString(dataReader[GetString(125438)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(125446)]))
					{
						item.Quantity = Convert.ToDecimal(dataReader[GetString(125454)]);
					}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(125462)]))
					{
						item.UnitPrice = Convert.ToDecimal(dataReader[GetString(125470)]);
					}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(125478)]))
					{
						item.TotalPrice = Convert.ToDecimal(dataReader[GetString(125486)]);
					}
				if (!Convert.IsDBNull(dataReader[GetString(125494)]))
				{
					item.Remark = Convert.ToString(dataReader[GetString(125502)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125510)]))
				{
					// Unlike the other overloads, BiaoDuanGuid here comes from the row and stays
					// null if that column is null.
					item.BiaoDuanGuid = Convert.ToString(dataReader[GetString(125538)]);
				}
				// DanWeiGuid and UnitProjectCode come from the row, not from the arguments, so
				// they hold the stored text rather than what was passed in.
				if (!Convert.IsDBNull(dataReader[GetString(125566)]))
				{
					item.DanWeiGuid = Convert.ToString(dataReader[GetString(125590)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125614)]))
				{
					item.DanWeiName = Convert.ToString(dataReader[GetString(125638)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125662)]))
				{
					item.UnitProjectCode = Convert.ToString(dataReader[GetString(125686)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125710)]))
				{
					item.RcjId = Convert.ToString(dataReader[GetString(125724)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125738)]))
				{
					item.MaterialCode = Convert.ToString(dataReader[GetString(125750)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125762)]))
				{
					item.DanWeiGCName = Convert.ToString(dataReader[GetString(125790)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(125818)]))
					{
						item.TotalPriceOk = Convert.ToDecimal(dataReader[GetString(125832)]);
					}
				if (!Convert.IsDBNull(dataReader[GetString(125846)]))
				{
					item.ISBiaoDi = Convert.ToString(dataReader[GetString(125866)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125886)]))
				{
					item.MultiQuery = Convert.ToString(dataReader[GetString(125904)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125922)]))
				{
					item.ISMathErrCheckTZ = Convert.ToString(dataReader[GetString(125958)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(125994)]))
				{
					item.GCType = Convert.ToString(dataReader[GetString(126010)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(126026)]))
				{
					item.ISValidCheckTZ = Convert.ToString(dataReader[GetString(126058)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(126090)]))
				{
					item.NameOk = Convert.ToString(dataReader[GetString(126104)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(126118)]))
				{
					item.SpecificationOk = Convert.ToString(dataReader[GetString(126136)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(126154)]))
				{
					item.UnitOk = Convert.ToString(dataReader[GetString(126168)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(126182)]))
					{
						item.UnitPriceOk = Convert.ToDecimal(dataReader[GetString(126196)]);
					}
				// Same rule as in the grouped loader: the first row per material code wins, and
				// later duplicates or null codes go to the shared repeatItems.
				try
				{
					retValue.Add(item.MaterialCode, item);
				}
				catch
				{
					// Because this map is flat, any two returned rows with the same code collide,
					// whatever their other columns hold, and the later one lands here.
					repeatItems.Add(item);
				}

			}
		} 
		// Each call returns a new dictionary. Earlier results are not merged in, while repeatItems
		// keeps growing.
		return retValue;
	}	
	
	/// <summary>
	/// Builds a two-level map from project code to material code. Compared with the one-argument
	/// overload, it also binds DanWeiGuid and drops the name level. Two rows with one code under
	/// two names in the same project now collide, and the second goes to repeatItems.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
	{
		Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>> retValue = new Dictionary<string, Dictionary<string, PingBiao_TB_CaiLiaoZGMX>>();
		Database db = qingBiaoBase.Db;
		string strSQL = db.DbProviderFactory.ToString() != GetString(126210) ? GetString(126842) : GetString(126302);
		DbCommand dbCommand = db.GetSqlStringCommand(strSQL);
		// A timeout of 0 removes the time limit here too.
		dbCommand.CommandTimeout = 0;
		db.AddInParameter(dbCommand, GetString(127382), System.Data.DbType.String, BiaoDuanGuid);
		db.AddInParameter(dbCommand, GetString(127410), System.Data.DbType.String, DanWeiGuid);
		using (IDataReader dataReader = db.ExecuteReader(dbCommand))
		{
			while (dataReader.Read())
			{
				// A null project code groups under the empty string.
				string gcno = dataReader[GetString(127434)].ToString();
				// The group is looked up or created before the item is built, so a row whose code
				// is later rejected can still leave a new, empty group in the result.
				Dictionary<string, PingBiao_TB_CaiLiaoZGMX> gcnoGroup = null;
				if (retValue.ContainsKey(gcno))
				{
					gcnoGroup = retValue[gcno];
				}
				else
				{
					gcnoGroup = new Dictionary<string, PingBiao_TB_CaiLiaoZGMX>();
					retValue.Add(gcno, gcnoGroup);
				}
				PingBiao_TB_CaiLiaoZGMX item = new PingBiao_TB_CaiLiaoZGMX(qingBiaoBase);
				if (!Convert.IsDBNull(dataReader[GetString(127458)]))
				{
					item.SerialNo = Convert.ToString(dataReader[GetString(127466)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127474)]))
				{
					item.Name = Convert.ToString(dataReader[GetString(127482)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127490)]))
				{
					item.Specification = Convert.ToString(dataReader[GetString(127502)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127514)]))
				{
					item.Unit = Convert.ToString(dataReader[GetString(127522)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(127530)]))
					{
						item.Quantity = Convert.ToDecimal(dataReader[GetString(127538)]);
					}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(127546)]))
					{
						item.UnitPrice = Convert.ToDecimal(dataReader[GetString(127554)]);
					}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(127562)]))
					{
						item.TotalPrice = Convert.ToDecimal(dataReader[GetString(127570)]);
					}
				if (!Convert.IsDBNull(dataReader[GetString(127578)]))
				{
					item.Remark = Convert.ToString(dataReader[GetString(127586)]);
				}
				// The section GUID is copied from the argument, as in the grouped loader.
				item.BiaoDuanGuid = BiaoDuanGuid;
				// DanWeiGuid is taken from the row even though a value was also passed in.
				if (!Convert.IsDBNull(dataReader[GetString(127594)]))
				{
					item.DanWeiGuid = Convert.ToString(dataReader[GetString(127618)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127642)]))
				{
					item.DanWeiName = Convert.ToString(dataReader[GetString(127666)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127690)]))
				{
					item.UnitProjectCode = Convert.ToString(dataReader[GetString(127714)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127738)]))
				{
					item.RcjId = Convert.ToString(dataReader[GetString(127752)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127766)]))
				{
					item.MaterialCode = Convert.ToString(dataReader[GetString(127778)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127790)]))
				{
					item.DanWeiGCName = Convert.ToString(dataReader[GetString(127818)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(127846)]))
					{
						item.TotalPriceOk = Convert.ToDecimal(dataReader[GetString(127860)]);
					}
				if (!Convert.IsDBNull(dataReader[GetString(127874)]))
				{
					item.ISBiaoDi = Convert.ToString(dataReader[GetString(127894)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127914)]))
				{
					item.MultiQuery = Convert.ToString(dataReader[GetString(127932)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(127950)]))
				{
					item.ISMathErrCheckTZ = Convert.ToString(dataReader[GetString(127986)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(128022)]))
				{
					item.GCType = Convert.ToString(dataReader[GetString(128038)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(128054)]))
				{
					item.ISValidCheckTZ = Convert.ToString(dataReader[GetString(128086)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(128118)]))
				{
					item.NameOk = Convert.ToString(dataReader[GetString(128132)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(128146)]))
				{
					item.SpecificationOk = Convert.ToString(dataReader[GetString(128164)]);
				}
				if (!Convert.IsDBNull(dataReader[GetString(128182)]))
				{
					item.UnitOk = Convert.ToString(dataReader[GetString(128196)]);
				}
					if (ComFunction.IsDBNullOrEmpty(dataReader[GetString(128210)]))
					{
						item.UnitPriceOk = Convert.ToDecimal(dataReader[GetString(128224)]);
					}
				// Duplicates are detected per project group, so the same code in two projects is
				// not counted as a repeat.
				try
				{
					gcnoGroup.Add(item.MaterialCode, item);
				}
				catch
				{
					// Example: rows (P1, M1), (P1, M1) and (P2, M1) leave M1 under both P1 and P2
					// and put the second P1 row here.
					repeatItems.Add(item);
				}

			}
		} 
		// A new dictionary is built on every call, and only repeatItems carries state from one
		// call to the next.
		return retValue;
	}	

	}
}
