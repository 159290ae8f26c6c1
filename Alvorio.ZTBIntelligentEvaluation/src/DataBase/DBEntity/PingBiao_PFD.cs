/*
 * Maps one database row, whose columns GetTableFields lists, to an object with one property per
 * column, and runs that object's select, insert, update and delete through DBTableHelper. Each
 * property setter passes its column name, DbType and value to the inherited Record method before
 * storing the private field. FillEntity goes the other way, copying a data reader row straight
 * into the fields, parsing numeric columns from text, and then setting _IsInit. The instance
 * methods build a new DBTableHelper around the supplied DBOperateBase for each call. The static
 * QueryOne and QueryList build their SQL through InitEntitySqlCmd and turn reader rows into
 * entities with FillEntity.
 */
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using Alvorio.ZTBIntelligentEvaluation.Common;
    using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
    using Alvorio.ZTBIntelligentEvaluation.Entity;
    
    public partial class PingBiao_PFD: BaseDBEntity
    {
        
        /// <summary>
        /// Every property below follows one pattern: the getter returns the private field, and the
        /// setter first hands the column name, its DbType and the new value to Record, then assigns
        /// the field. Because Record runs first, an exception thrown there leaves the field at its
        /// old value.
        /// </summary>
        private string _pFDGuid;
        
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string PFDGuid
        {
        	// NoInlining stops the JIT from inlining this accessor, so each read and write stays a
        	// separate method call; the same attribute sits on every accessor and method in the
        	// class.
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pFDGuid;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The string given to Record is the column name as spelled in GetTableFields and
                // read in FillEntity; when a column is renamed, all three spellings have to change
                // together.
                this.Record("PFDGuid", DbType.String, value);
                this._pFDGuid = value;
            }
        }
        
        private int _pFDType;
        
        /// <summary>
        /// 评分点类型:1：定性评分项，2：经济指标分析评审项，3：技术评分项
        /// </summary>
        public int PFDType
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pFDType;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The setter takes any int, including values outside the ones listed in the
                // summary; nothing in this class checks the range.
                this.Record("PFDType", DbType.Int32, value);
                this._pFDType = value;
            }
        }
        
        private string _biaoDuanGuid;
        
        /// <summary>
        /// 评分标段（GUID）
        /// </summary>
        public string BiaoDuanGuid
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._biaoDuanGuid;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("BiaoDuanGuid", DbType.String, value);
                this._biaoDuanGuid = value;
            }
        }
        
        /// <summary>
        /// XH is held as text, so comparing two values orders them as strings, where "10" sorts
        /// before "9".
        /// </summary>
        private string _xH;
        
        /// <summary>
        /// 序号
        /// </summary>
        public string XH
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._xH;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("XH", DbType.String, value);
                this._xH = value;
            }
        }
        
        private string _pFDName;
        
        /// <summary>
        /// 评分点名称
        /// </summary>
        public string PFDName
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pFDName;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("PFDName", DbType.String, value);
                this._pFDName = value;
            }
        }
        
        private int _isZJF;
        
        /// <summary>
        /// 是否是自家峰,1:是,0:不是0-否
        /// </summary>
        public int IsZJF
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._isZJF;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Nothing here limits IsZJF to 0 or 1; any int is recorded and stored.
                this.Record("IsZJF", DbType.Int32, value);
                this._isZJF = value;
            }
        }
        
        private int _autoCalc;
        
        /// <summary>
        /// 自动计算方式,1:范围值法,2:公式法
        /// </summary>
        public int AutoCalc
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._autoCalc;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // AutoCalc accepts any int as well, so a value other than the two in the summary
                // is stored unchanged.
                this.Record("AutoCalc", DbType.Int32, value);
                this._autoCalc = value;
            }
        }
        
        private decimal _d1Min;
        
        /// <summary>
        /// 最小值
        /// </summary>
        public decimal D1Min
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._d1Min;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Neither this setter nor the one for D1Max compares the two bounds, so keeping
                // D1Min no greater than D1Max is left to callers.
                this.Record("D1Min", DbType.Decimal, value);
                this._d1Min = value;
            }
        }
        
        private decimal _d1Max;
        
        /// <summary>
        /// 最大值
        /// </summary>
        public decimal D1Max
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._d1Max;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("D1Max", DbType.Decimal, value);
                this._d1Max = value;
            }
        }
        
        private string _bidFormula;
        
        /// <summary>
        /// 经济技术费用除1%公式
        /// </summary>
        public string BidFormula
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bidFormula;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The formula and its parameters are kept as plain text; this class neither parses
                // nor validates them.
                this.Record("BidFormula", DbType.String, value);
                this._bidFormula = value;
            }
        }
        
        private string _bidFormulaParams;
        
        /// <summary>
        /// 经济技术费用除1%参数
        /// </summary>
        public string BidFormulaParams
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._bidFormulaParams;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("BidFormulaParams", DbType.String, value);
                this._bidFormulaParams = value;
            }
        }
        
        private string _formulaKouFen;
        
        /// <summary>
        /// 扣分项公式
        /// </summary>
        public string FormulaKouFen
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._formulaKouFen;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("FormulaKouFen", DbType.String, value);
                this._formulaKouFen = value;
            }
        }
        
        private string _formulaKouFenParams;
        
        /// <summary>
        /// 扣分项公式参数
        /// </summary>
        public string FormulaKouFenParams
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._formulaKouFenParams;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("FormulaKouFenParams", DbType.String, value);
                this._formulaKouFenParams = value;
            }
        }
        
        private string _zongHeUnitPriceFormula;
        
        /// <summary>
        /// 总和单价公式
        /// </summary>
        public string ZongHeUnitPriceFormula
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._zongHeUnitPriceFormula;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("ZongHeUnitPriceFormula", DbType.String, value);
                this._zongHeUnitPriceFormula = value;
            }
        }
        
        private string _zongHeUnitPrice_Params;
        
        /// <summary>
        /// 总和单价公式参数
        /// </summary>
        public string ZongHeUnitPrice_Params
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._zongHeUnitPrice_Params;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("ZongHeUnitPrice_Params", DbType.String, value);
                this._zongHeUnitPrice_Params = value;
            }
        }
        
        private int _isMustPass;
        
        /// <summary>
        /// 是否必须通过,0:否,1:是
        /// </summary>
        public int IsMustPass
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._isMustPass;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("IsMustPass", DbType.Int32, value);
                this._isMustPass = value;
            }
        }
        
        private string _pFDReMark;
        
        /// <summary>
        /// 备注
        /// </summary>
        public string PFDReMark
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pFDReMark;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("PFDReMark", DbType.String, value);
                this._pFDReMark = value;
            }
        }
        
        private string _economicPWS;
        
        /// <summary>
        /// 如果为2经济指标，评委数（经济指标总共十个一类）
        /// </summary>
        public string EconomicPWS
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._economicPWS;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // EconomicPWS is stored as text and read back with ToString, while PWS below is an
                // Int32 read with int.Parse; a value written to one is not copied to the other.
                this.Record("EconomicPWS", DbType.String, value);
                this._economicPWS = value;
            }
        }
        
        private int _pWS;
        
        /// <summary>
        /// 如果为2经济指标评委数（经济指标总共十个一类）
        /// </summary>
        public int PWS
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pWS;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("PWS", DbType.Int32, value);
                this._pWS = value;
            }
        }
        
        private string _pingFenMethod;
        
        /// <summary>
        /// 评分方式
        /// </summary>
        public string PingFenMethod
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pingFenMethod;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("PingFenMethod", DbType.String, value);
                this._pingFenMethod = value;
            }
        }
        
        private string _pFDMapUrl;
        
        /// <summary>
        /// 对应计算的名称
        /// </summary>
        public string PFDMapUrl
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pFDMapUrl;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Record("PFDMapUrl", DbType.String, value);
                this._pFDMapUrl = value;
            }
        }
        
        private string _pFDDangCi;
        
        /// <summary>
        /// 评分点档次，存储档次GUID
        /// </summary>
        public string PFDDangCi
        {
        	[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._pFDDangCi;
            }
        	[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The tier reference is stored as text with no format check.
                this.Record("PFDDangCi", DbType.String, value);
                this._pFDDangCi = value;
            }
        }
        
        /// <summary>
        /// 填充实体
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // FillEntity fills this instance itself and returns it, so a caller gets back the same
            // object it called the method on.
            PingBiao_PFD entity = this;
            // RowGuid is read without the null test the other columns get, and it goes into the
            // inherited _rowGuid field. All columns are written to fields directly rather than
            // through the setters, so loading a row does not call Record.
            this._rowGuid = dataReader["RowGuid"].ToString();
        	// The reader's indexer returns DBNull.Value for a database NULL, not null, so this
        	// test also passes for NULL and ToString() then stores an empty string. A column name
        	// the reader does not contain makes the indexer throw rather than return null.
        	if ((dataReader["PFDGuid"] != null))
        	{
        		this._pFDGuid = dataReader["PFDGuid"].ToString();
        	}
        	if ((dataReader["PFDType"] != null))
        	{
        		// Text that is not a whole number makes int.Parse throw FormatException, and a value
        		// outside the int range throws OverflowException.
        		this._pFDType = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "PFDType", "0"));
        	}
        	if ((dataReader["BiaoDuanGuid"] != null))
        	{
        		this._biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
        	}
        	if ((dataReader["XH"] != null))
        	{
        		this._xH = dataReader["XH"].ToString();
        	}
        	if ((dataReader["PFDName"] != null))
        	{
        		this._pFDName = dataReader["PFDName"].ToString();
        	}
        	if ((dataReader["IsZJF"] != null))
        	{
        		// The value is fetched through CommonFunctions.GetDataReaderValue with "0" as its
        		// third argument, then parsed with the same int.Parse rules noted for PFDType.
        		this._isZJF = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "IsZJF", "0"));
        	}
        	if ((dataReader["AutoCalc"] != null))
        	{
        		this._autoCalc = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "AutoCalc", "0"));
        	}
        	if ((dataReader["D1Min"] != null))
        	{
        		// decimal.Parse without a format provider uses the current culture, so text such
        		// as "1.5" reads as one and a half only where the culture's decimal separator is a
        		// period. Non-numeric text throws FormatException.
        		this._d1Min = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "D1Min", "0"));
        	}
        	if ((dataReader["D1Max"] != null))
        	{
        		// D1Max is parsed the same way as D1Min and is not compared with it.
        		this._d1Max = decimal.Parse(CommonFunctions.GetDataReaderValue(dataReader, "D1Max", "0"));
        	}
        	if ((dataReader["BidFormula"] != null))
        	{
        		// String columns are copied with ToString, so a non-text column type is stored in
        		// its default text form.
        		this._bidFormula = dataReader["BidFormula"].ToString();
        	}
        	if ((dataReader["BidFormulaParams"] != null))
        	{
        		this._bidFormulaParams = dataReader["BidFormulaParams"].ToString();
        	}
        	if ((dataReader["FormulaKouFen"] != null))
        	{
        		this._formulaKouFen = dataReader["FormulaKouFen"].ToString();
        	}
        	if ((dataReader["FormulaKouFenParams"] != null))
        	{
        		this._formulaKouFenParams = dataReader["FormulaKouFenParams"].ToString();
        	}
        	if ((dataReader["ZongHeUnitPriceFormula"] != null))
        	{
        		this._zongHeUnitPriceFormula = dataReader["ZongHeUnitPriceFormula"].ToString();
        	}
        	if ((dataReader["ZongHeUnitPrice_Params"] != null))
        	{
        		this._zongHeUnitPrice_Params = dataReader["ZongHeUnitPrice_Params"].ToString();
        	}
        	if ((dataReader["IsMustPass"] != null))
        	{
        		this._isMustPass = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "IsMustPass", "0"));
        	}
        	if ((dataReader["PFDReMark"] != null))
        	{
        		this._pFDReMark = dataReader["PFDReMark"].ToString();
        	}
        	if ((dataReader["EconomicPWS"] != null))
        	{
        		this._economicPWS = dataReader["EconomicPWS"].ToString();
        	}
        	if ((dataReader["PWS"] != null))
        	{
        		// PWS goes through the same GetDataReaderValue and int.Parse steps as the other
        		// Int32 columns.
        		this._pWS = int.Parse(CommonFunctions.GetDataReaderValue(dataReader, "PWS", "0"));
        	}
        	if ((dataReader["PingFenMethod"] != null))
        	{
        		this._pingFenMethod = dataReader["PingFenMethod"].ToString();
        	}
        	if ((dataReader["PFDMapUrl"] != null))
        	{
        		this._pFDMapUrl = dataReader["PFDMapUrl"].ToString();
        	}
        	if ((dataReader["PFDDangCi"] != null))
        	{
        		this._pFDDangCi = dataReader["PFDDangCi"].ToString();
        	}
            // _IsInit is set only after every column has been copied. If any Parse call throws,
            // the method leaves before this line and the flag keeps its earlier value, while the
            // fields already assigned keep their new values.
            entity._IsInit = true;
            // The returned object is this instance, which is why FillEntityInstance can cast the
            // result back to PingBiao_PFD.
            return entity;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetTableFields()
        {
            // These are the same 23 column names FillEntity reads, with RowGuid first. A column
            // added as a property has to appear both here and in FillEntity.
            return @"RowGuid, PFDGuid, PFDType, BiaoDuanGuid, XH, PFDName, IsZJF, AutoCalc, D1Min, D1Max, BidFormula, BidFormulaParams, FormulaKouFen, FormulaKouFenParams, ZongHeUnitPriceFormula, ZongHeUnitPrice_Params, IsMustPass, PFDReMark, EconomicPWS, PWS, PingFenMethod, PFDMapUrl, PFDDangCi";
        }
        
        #region Select Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Select(DBOperateBase dbOptBase)
        {
            // The reader handle is FillEntityInstance of this object, so the row's data lands in
            // the current instance, and whatever QueryTableEntity returns is discarded. The query
            // text is empty and only the parameter stored under Guid_CmdField is passed.
            new DBTableHelper<PingBiao_PFD>(dbOptBase).QueryTableEntity(new DBTableHelper<PingBiao_PFD>.DBReaderEntityHandle(this.FillEntityInstance), string.Empty, new DBCmdParameter[] {
                        dicDataCmdParameter[Guid_CmdField]});
        }
        
        #endregion
        
        #region Insert Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Insert(DBOperateBase dbOptBase)
        {
            // Only the entity and DBCmdType.Insert are passed, with no column list; the values
            // given to DBTableHelper are the ones held in this instance's fields.
            new DBTableHelper<PingBiao_PFD>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }
        
        #endregion
        
        #region Update Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Update(DBOperateBase dbOptBase)
        {
            // Update passes the whole entity and DBCmdType.Update, with no where clause of its
            // own.
            new DBTableHelper<PingBiao_PFD>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }
        
        #endregion
        
        #region Delete Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Delete(DBOperateBase dbOptBase)
        {
            // Delete, like Insert and Update, builds a fresh DBTableHelper on the supplied
            // DBOperateBase for this single command.
            new DBTableHelper<PingBiao_PFD>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }
        
        #endregion
        
        #region QueryOne Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PingBiao_PFD QueryOne(DBOperateBase dbOptBase, string sSqlWhere="", params DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance both builds the SQL and receives the row, because its
            // FillEntityInstance is the handle given to the helper.
            PingBiao_PFD entity = new PingBiao_PFD();
            // The same p_lstCmdParameter array goes to InitEntitySqlCmd, which builds the command
            // text from sSqlWhere, and to QueryTableEntity for execution. The result is whatever
            // QueryTableEntity returns for that query.
            return new DBTableHelper<PingBiao_PFD>(dbOptBase).QueryTableEntity(new DBTableHelper<PingBiao_PFD>.DBReaderEntityHandle(entity.FillEntityInstance), entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        
        #endregion
        
        #region QueryList Method
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PingBiao_PFD> QueryList(DBOperateBase dbOptBase, string sSqlWhere="", params DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance is used only to call InitEntitySqlCmd and never receives row data.
            PingBiao_PFD entity = new PingBiao_PFD();
            // The factory lambda is handed to the row callback as sender, and each call of the
            // callback creates its object through sender(), so list elements are separate
            // instances rather than one shared object.
            return new DBTableHelper<PingBiao_PFD>(dbOptBase).QueryTableLstEntity(()=> new PingBiao_PFD(), (sender, dataReader)=>
                    {
                        // The cast holds because FillEntity returns the same PingBiao_PFD it was
                        // called on.
                        return ((PingBiao_PFD)(sender()
                                    .FillEntity(dataReader)));
                    }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        
        #endregion
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PingBiao_PFD FillEntityInstance(IDataReader dataReader)
        {
            // This adapter narrows FillEntity's IBaseDBEntity result to PingBiao_PFD so it matches
            // the DBReaderEntityHandle shape used by Select and QueryOne.
            return ((PingBiao_PFD)(this.FillEntity(dataReader)));
        }
    }
}
