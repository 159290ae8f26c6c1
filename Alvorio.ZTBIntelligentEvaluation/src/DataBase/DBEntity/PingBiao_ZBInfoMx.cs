/*
 * Maps rows of one table onto an entity with a BiaoDuanGuid string, an integer Xh and a
 * BookMarkName/MarkValue pair, and runs select, insert, update and delete through DBTableHelper.
 * Property setters pass each new value and its DbType to the inherited Record before storing it.
 * FillEntity instead writes the backing fields directly when reading rows. The static QueryOne and
 * QueryList build a command from a where clause through InitEntitySqlCmd and give FillEntity to
 * the helper as the row reader.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Runtime.CompilerServices;
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
	public class PingBiao_ZBInfoMx:BaseDBEntity
	{
		#region Model
		private string _biaoDuanGuid;
		private int _xh;
		private string _bookMarkName;
		private string _markValue;
		/// <summary>
		/// 标段GUID
		/// </summary>
		public string BiaoDuanGuid
		{
			get{ return _biaoDuanGuid; }
			// Record runs before the field is assigned, so it gets the value and type on every
			// assignment, even when the value is unchanged.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {  Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32064),System.Data.DbType.String, value);_biaoDuanGuid = value; }
		}
		/// <summary>
		/// 序号
		/// </summary>
		public int Xh
		{
			get{ return _xh; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {  Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32092),System.Data.DbType.Int32, value);_xh = value; }
		}
		/// <summary>
		/// 书签名称
		/// </summary>
		public string BookMarkName
		{
			get{ return _bookMarkName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {  Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32100),System.Data.DbType.String, value);_bookMarkName = value; }
		}
		/// <summary>
		/// 书签值
		/// </summary>
		public string MarkValue
		{
			get{ return _markValue; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {  Record(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32128),System.Data.DbType.String, value);_markValue = value; }
		}
		#endregion Model

		#region 数据库成员操作
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetTableFields()
		{
			return a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32150);
		}

		/// <summary>
		/// Sets the backing fields rather than the properties, so loading a row never calls Record.
		/// It returns this instance, not a new one. A null column becomes an empty string through
		/// ToString.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IBaseDBEntity FillEntity(IDataReader dataReader)
		{
			IBaseDBEntity entity = this;
			_rowGuid = (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32246)]).ToString();
			_biaoDuanGuid = (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32264)]).ToString();
			// int.Parse throws FormatException when the column is null, because null becomes an
			// empty string.
			_xh =  int.Parse((dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32292)]).ToString());
			_bookMarkName = (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32300)]).ToString();
			_markValue = (dataReader[a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(32328)]).ToString();
			// Marks the entity as loaded from a row.
			_IsInit = true;
			return entity;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Select(DBOperateBase dbOptBase)
		{
			// Fills this instance through the base select command with no parameters. Any row read
			// overwrites the current field values.
			new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_ZBInfoMx)FillEntity(dataReader), GetSelectSqlCommand(), new DBCmdParameter[0]);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Insert(DBOperateBase dbOptBase)
		{
			// Passes this entity and the command type to the helper. Delete and Update below do
			// the same with their own types.
			new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).ExecuteDBCommand(this,Common.ClmSpace.DBCmdType.Insert);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Delete(DBOperateBase dbOptBase)
		{
			new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).ExecuteDBCommand(this,Common.ClmSpace.DBCmdType.Delete);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Update(DBOperateBase dbOptBase)
		{
			new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).ExecuteDBCommand(this,Common.ClmSpace.DBCmdType.Update);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PingBiao_ZBInfoMx QueryOne(DBOperateBase dbOptBase,string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter)
		{
			// The callback reuses this single instance, so if several rows match, each row read
			// overwrites the one before.
			var entity = new PingBiao_ZBInfoMx();
			return new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).QueryTableEntity(dataReader => (PingBiao_ZBInfoMx)entity.FillEntity(dataReader), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<PingBiao_ZBInfoMx> QueryList(DBOperateBase dbOptBase,string sSqlWhere, params DBCmdParameter[] p_lstCmdParameter)
		{
			var entity = new PingBiao_ZBInfoMx();
			// The factory gives a fresh entity on each callback. The outer entity is used only to
			// build the SQL command.
			return new DBTableHelper<PingBiao_ZBInfoMx>(dbOptBase).QueryTableLstEntity(() => new PingBiao_ZBInfoMx(),
					(sender, dataReader) => (PingBiao_ZBInfoMx)sender().FillEntity(dataReader),
					entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
		}
		#endregion 数据库成员操作
	}
}
