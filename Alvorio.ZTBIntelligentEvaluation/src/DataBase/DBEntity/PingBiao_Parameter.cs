/*
 * Maps one row of this entity's table onto an object whose properties mirror its columns. Each
 * property setter hands the column name, its DbType and the new value to the base class's Record
 * before storing the value in a private field, while FillEntity copies a data reader row straight
 * into those fields. GetTableFields lists the same column names that the setters and FillEntity
 * use, in the same order. The instance methods Select, Insert, Update and Delete and the static
 * QueryOne and QueryList all pass their work to a DBTableHelper created over the given
 * DBOperateBase, and the read methods supply FillEntity as the row-to-object callback.
 */
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBOperator;
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// 案件_评标参数:该类型和数据表一一对应，提供与数据表交互的方法和属性
    /// </summary>
    public partial class PingBiao_Parameter : BaseDBEntity
    {
        #region InitTables

        /// <summary>
        /// Backing field for the Clbiaoduan_Guid column. The property and column names differ, so
        /// the column name in the setter, in FillEntity and in GetTableFields has to be kept in
        /// step by hand.
        /// </summary>
        private string _biaoDuanGuid;
        public string BiaoDuanGuid
        {
            get
            {
                return _biaoDuanGuid  ;
            }
            set
            {
                // Record receives the value before the field is updated, so both are given the
                // same value on every set. FillEntity writes the fields directly and skips this
                // call, so values loaded from a row never pass through Record.
                this.Record("Clbiaoduan_Guid", DbType.String, value);
                _biaoDuanGuid = value;
            }
        }
        /// <summary>
        /// From here on, each property's column name matches its own name. The string properties
        /// pass DbType.String and accept any value, null included, with no checks.
        /// </summary>
        private string _pingBiaoBF;
        public string PingBiaoBF
        {
            get
            {
                return _pingBiaoBF  ;
            }
            set
            {
                this.Record("PingBiaoBF", DbType.String, value);
                _pingBiaoBF = value;
            }
        }
        private string _pingBiaoType;
        public string PingBiaoType
        {
            get
            {
                return _pingBiaoType  ;
            }
            set
            {
                this.Record("PingBiaoType", DbType.String, value);
                _pingBiaoType = value;
            }
        }
        private string _yuShenIsNeed;
        public string YuShenIsNeed
        {
            get
            {
                return _yuShenIsNeed  ;
            }
            set
            {
                this.Record("YuShenIsNeed", DbType.String, value);
                _yuShenIsNeed = value;
            }
        }
        private string _tech_IsAnBiao;
        public string Tech_IsAnBiao
        {
            get
            {
                return _tech_IsAnBiao  ;
            }
            set
            {
                this.Record("Tech_IsAnBiao", DbType.String, value);
                _tech_IsAnBiao = value;
            }
        }
        private string _tech_PingFenMethod;
        public string Tech_PingFenMethod
        {
            get
            {
                return _tech_PingFenMethod  ;
            }
            set
            {
                this.Record("Tech_PingFenMethod", DbType.String, value);
                _tech_PingFenMethod = value;
            }
        }
        private string _econ_PingFenMethod;
        public string Econ_PingFenMethod
        {
            get
            {
                return _econ_PingFenMethod  ;
            }
            set
            {
                this.Record("Econ_PingFenMethod", DbType.String, value);
                _econ_PingFenMethod = value;
            }
        }
        private string _zongHePFMethod;
        public string ZongHePFMethod
        {
            get
            {
                return _zongHePFMethod  ;
            }
            set
            {
                this.Record("ZongHePFMethod", DbType.String, value);
                _zongHePFMethod = value;
            }
        }
        private string _qT_PingFenMethod;
        public string QT_PingFenMethod
        {
            get
            {
                return _qT_PingFenMethod  ;
            }
            set
            {
                this.Record("QT_PingFenMethod", DbType.String, value);
                _qT_PingFenMethod = value;
            }
        }
        private string _techPWS;
        public string TechPWS
        {
            get
            {
                return _techPWS  ;
            }
            set
            {
                this.Record("TechPWS", DbType.String, value);
                _techPWS = value;
            }
        }
        private string _economicPWS;
        public string EconomicPWS
        {
            get
            {
                return _economicPWS  ;
            }
            set
            {
                this.Record("EconomicPWS", DbType.String, value);
                _economicPWS = value;
            }
        }
        private string _zhPWS;
        public string ZhPWS
        {
            get
            {
                return _zhPWS  ;
            }
            set
            {
                this.Record("ZhPWS", DbType.String, value);
                _zhPWS = value;
            }
        }
        private string _qTPWS;
        public string QTPWS
        {
            get
            {
                return _qTPWS  ;
            }
            set
            {
                this.Record("QTPWS", DbType.String, value);
                _qTPWS = value;
            }
        }
        /// <summary>
        /// First decimal property. Record gets DbType.Decimal, and the field stays 0 until it is
        /// set or filled, since a decimal cannot hold null.
        /// </summary>
        private decimal _tech_PassPoint;
        public decimal Tech_PassPoint
        {
            get
            {
                return _tech_PassPoint  ;
            }
            set
            {
                this.Record("Tech_PassPoint", DbType.Decimal, value);
                _tech_PassPoint = value;
            }
        }
        /// <summary>
        /// Tech_PassPoint and Tech_LastPassPoint are separate columns with separate fields, so
        /// setting one leaves the other unchanged. The Eco_, Zh_ and QT_ pairs further down follow
        /// the same layout.
        /// </summary>
        private decimal _tech_LastPassPoint;
        public decimal Tech_LastPassPoint
        {
            get
            {
                return _tech_LastPassPoint  ;
            }
            set
            {
                this.Record("Tech_LastPassPoint", DbType.Decimal, value);
                _tech_LastPassPoint = value;
            }
        }
        private string _isDaFenPanDingPass;
        public string IsDaFenPanDingPass
        {
            get
            {
                return _isDaFenPanDingPass  ;
            }
            set
            {
                this.Record("IsDaFenPanDingPass", DbType.String, value);
                _isDaFenPanDingPass = value;
            }
        }
        private string _pBJCalcType;
        public string PBJCalcType
        {
            get
            {
                return _pBJCalcType  ;
            }
            set
            {
                this.Record("PBJCalcType", DbType.String, value);
                _pBJCalcType = value;
            }
        }
        private string _techDFType;
        public string TechDFType
        {
            get
            {
                return _techDFType  ;
            }
            set
            {
                this.Record("TechDFType", DbType.String, value);
                _techDFType = value;
            }
        }
        private string _economicDFType;
        public string EconomicDFType
        {
            get
            {
                return _economicDFType  ;
            }
            set
            {
                this.Record("EconomicDFType", DbType.String, value);
                _economicDFType = value;
            }
        }
        private string _zhDFType;
        public string ZhDFType
        {
            get
            {
                return _zhDFType  ;
            }
            set
            {
                this.Record("ZhDFType", DbType.String, value);
                _zhDFType = value;
            }
        }
        private string _qTDFType;
        public string QTDFType
        {
            get
            {
                return _qTDFType  ;
            }
            set
            {
                this.Record("QTDFType", DbType.String, value);
                _qTDFType = value;
            }
        }
        /// <summary>
        /// Zgj and Zlje are plain decimals, and FillEntity reads them through the same text parse
        /// as the pass points.
        /// </summary>
        private decimal _zgj;
        public decimal Zgj
        {
            get
            {
                return _zgj  ;
            }
            set
            {
                this.Record("Zgj", DbType.Decimal, value);
                _zgj = value;
            }
        }
        private decimal _zlje;
        public decimal Zlje
        {
            get
            {
                return _zlje  ;
            }
            set
            {
                this.Record("Zlje", DbType.Decimal, value);
                _zlje = value;
            }
        }
        private string _tBRCalcJZZType;
        public string TBRCalcJZZType
        {
            get
            {
                return _tBRCalcJZZType  ;
            }
            set
            {
                this.Record("TBRCalcJZZType", DbType.String, value);
                _tBRCalcJZZType = value;
            }
        }
        private decimal _eco_PassPoint;
        public decimal Eco_PassPoint
        {
            get
            {
                return _eco_PassPoint  ;
            }
            set
            {
                this.Record("Eco_PassPoint", DbType.Decimal, value);
                _eco_PassPoint = value;
            }
        }
        private decimal _eco_LastPassPoint;
        public decimal Eco_LastPassPoint
        {
            get
            {
                return _eco_LastPassPoint  ;
            }
            set
            {
                this.Record("Eco_LastPassPoint", DbType.Decimal, value);
                _eco_LastPassPoint = value;
            }
        }
        private decimal _zh_PassPoint;
        public decimal Zh_PassPoint
        {
            get
            {
                return _zh_PassPoint  ;
            }
            set
            {
                this.Record("Zh_PassPoint", DbType.Decimal, value);
                _zh_PassPoint = value;
            }
        }
        private decimal _zh_LastPassPoint;
        public decimal Zh_LastPassPoint
        {
            get
            {
                return _zh_LastPassPoint  ;
            }
            set
            {
                this.Record("Zh_LastPassPoint", DbType.Decimal, value);
                _zh_LastPassPoint = value;
            }
        }
        private decimal _qT_PassPoint;
        public decimal QT_PassPoint
        {
            get
            {
                return _qT_PassPoint  ;
            }
            set
            {
                this.Record("QT_PassPoint", DbType.Decimal, value);
                _qT_PassPoint = value;
            }
        }
        private decimal _qT_LastPassPoint;
        public decimal QT_LastPassPoint
        {
            get
            {
                return _qT_LastPassPoint  ;
            }
            set
            {
                this.Record("QT_LastPassPoint", DbType.Decimal, value);
                _qT_LastPassPoint = value;
            }
        }
        /// <summary>
        /// The only int-typed property. It is recorded with DbType.Int32 and, unlike the decimals,
        /// filled in FillEntity by a direct conversion of the cell.
        /// </summary>
        private int _chuBuPWS;
        public int ChuBuPWS
        {
            get
            {
                return _chuBuPWS  ;
            }
            set
            {
                this.Record("ChuBuPWS", DbType.Int32, value);
                _chuBuPWS = value;
            }
        }
        /// <summary>
        /// The four _Heavyweights properties are independent decimals. Nothing here checks that
        /// they add up to any total or fall within a range.
        /// </summary>
        private decimal _eco_Heavyweights;
        public decimal Eco_Heavyweights
        {
            get
            {
                return _eco_Heavyweights  ;
            }
            set
            {
                this.Record("Eco_Heavyweights", DbType.Decimal, value);
                _eco_Heavyweights = value;
            }
        }
        private decimal _tech_Heavyweights;
        public decimal Tech_Heavyweights
        {
            get
            {
                return _tech_Heavyweights  ;
            }
            set
            {
                this.Record("Tech_Heavyweights", DbType.Decimal, value);
                _tech_Heavyweights = value;
            }
        }
        private decimal _zhongHe_Heavyweights;
        public decimal ZhongHe_Heavyweights
        {
            get
            {
                return _zhongHe_Heavyweights  ;
            }
            set
            {
                this.Record("ZhongHe_Heavyweights", DbType.Decimal, value);
                _zhongHe_Heavyweights = value;
            }
        }
        private decimal _qiTa_Heavyweights;
        public decimal QiTa_Heavyweights
        {
            get
            {
                return _qiTa_Heavyweights  ;
            }
            set
            {
                this.Record("QiTa_Heavyweights", DbType.Decimal, value);
                _qiTa_Heavyweights = value;
            }
        }
        #endregion

        /// <summary>
        /// IDataReader数据集转换为对象的方法
        /// </summary>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {

            // Each string column is read by name. For a NULL cell the reader gives DBNull.Value,
            // which is not null, so the branch runs and DBNull's ToString turns the field into an
            // empty string instead of leaving it null.
            if (dataReader["Clbiaoduan_Guid"] != null) { _biaoDuanGuid = dataReader["Clbiaoduan_Guid"].ToString(); }
            if (dataReader["PingBiaoBF"] != null) { _pingBiaoBF = dataReader["PingBiaoBF"].ToString(); }
            if (dataReader["PingBiaoType"] != null) { _pingBiaoType = dataReader["PingBiaoType"].ToString(); }
            if (dataReader["YuShenIsNeed"] != null) { _yuShenIsNeed = dataReader["YuShenIsNeed"].ToString(); }
            if (dataReader["Tech_IsAnBiao"] != null) { _tech_IsAnBiao = dataReader["Tech_IsAnBiao"].ToString(); }
            if (dataReader["Tech_PingFenMethod"] != null) { _tech_PingFenMethod = dataReader["Tech_PingFenMethod"].ToString(); }
            if (dataReader["Econ_PingFenMethod"] != null) { _econ_PingFenMethod = dataReader["Econ_PingFenMethod"].ToString(); }
            if (dataReader["ZongHePFMethod"] != null) { _zongHePFMethod = dataReader["ZongHePFMethod"].ToString(); }
            if (dataReader["QT_PingFenMethod"] != null) { _qT_PingFenMethod = dataReader["QT_PingFenMethod"].ToString(); }
            if (dataReader["TechPWS"] != null) { _techPWS = dataReader["TechPWS"].ToString(); }
            if (dataReader["EconomicPWS"] != null) { _economicPWS = dataReader["EconomicPWS"].ToString(); }
            if (dataReader["ZhPWS"] != null) { _zhPWS = dataReader["ZhPWS"].ToString(); }
            if (dataReader["QTPWS"] != null) { _qTPWS = dataReader["QTPWS"].ToString(); }
            // Decimal columns are read as text through GetDataReaderValue and then parsed with
            // decimal.Parse, a NULL as "0". That parse uses the current culture, so the text must
            // use that culture's decimal separator, and text that is not a number throws
            // FormatException.
            if (dataReader["Tech_PassPoint"] != null) { _tech_PassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Tech_PassPoint", "0")); }
            if (dataReader["Tech_LastPassPoint"] != null) { _tech_LastPassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Tech_LastPassPoint", "0")); }
            // String columns resume here with the same ToString reading, mixed in with the decimal
            // reads in the order GetTableFields lists them.
            if (dataReader["IsDaFenPanDingPass"] != null) { _isDaFenPanDingPass = dataReader["IsDaFenPanDingPass"].ToString(); }
            if (dataReader["PBJCalcType"] != null) { _pBJCalcType = dataReader["PBJCalcType"].ToString(); }
            if (dataReader["TechDFType"] != null) { _techDFType = dataReader["TechDFType"].ToString(); }
            if (dataReader["EconomicDFType"] != null) { _economicDFType = dataReader["EconomicDFType"].ToString(); }
            if (dataReader["ZhDFType"] != null) { _zhDFType = dataReader["ZhDFType"].ToString(); }
            if (dataReader["QTDFType"] != null) { _qTDFType = dataReader["QTDFType"].ToString(); }
            // Example: if GetDataReaderValue returns "1250.50", decimal.Parse gives 1250.50m under
            // a culture whose decimal separator is '.'.
            if (dataReader["Zgj"] != null) { _zgj = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Zgj", "0")); }
            if (dataReader["Zlje"] != null) { _zlje = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Zlje", "0")); }
            if (dataReader["TBRCalcJZZType"] != null) { _tBRCalcJZZType = dataReader["TBRCalcJZZType"].ToString(); }
            if (dataReader["Eco_PassPoint"] != null) { _eco_PassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Eco_PassPoint", "0")); }
            if (dataReader["Eco_LastPassPoint"] != null) { _eco_LastPassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Eco_LastPassPoint", "0")); }
            if (dataReader["Zh_PassPoint"] != null) { _zh_PassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Zh_PassPoint", "0")); }
            if (dataReader["Zh_LastPassPoint"] != null) { _zh_LastPassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Zh_LastPassPoint", "0")); }
            if (dataReader["QT_PassPoint"] != null) { _qT_PassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "QT_PassPoint", "0")); }
            if (dataReader["QT_LastPassPoint"] != null) { _qT_LastPassPoint = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "QT_LastPassPoint", "0")); }
            // This column is converted straight to int, not parsed from text like the decimal
            // columns; a NULL leaves the field at 0.
            if (dataReader["ChuBuPWS"] != DBNull.Value) { _chuBuPWS = Convert.ToInt32(dataReader["ChuBuPWS"]); }
            // These four decimals are the last columns read. Together with ChuBuPWS above, they
            // keep the column order of GetTableFields, which makes a skipped column easy to spot
            // when comparing the two.
            if (dataReader["Eco_Heavyweights"] != null) { _eco_Heavyweights = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Eco_Heavyweights", "0")); }
            if (dataReader["Tech_Heavyweights"] != null) { _tech_Heavyweights = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "Tech_Heavyweights", "0")); }
            if (dataReader["ZhongHe_Heavyweights"] != null) { _zhongHe_Heavyweights = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "ZhongHe_Heavyweights", "0")); }
            if (dataReader["QiTa_Heavyweights"] != null) { _qiTa_Heavyweights = decimal.Parse(Alvorio.ZTBIntelligentEvaluation.Common.CommonFunctions.GetDataReaderValue(dataReader, "QiTa_Heavyweights", "0")); }

            // The row identity comes from a "Guid" column that GetTableFields does not list, so
            // any query whose reader is passed to FillEntity must return that column as well.
            _rowGuid = dataReader["Guid"].ToString();
            // _IsInit is set only after every field has been assigned. If any parse above throws,
            // it is left unchanged, while the fields already read keep their new values.
            _IsInit = true;
            // Returning this lets the query lambdas cast the result back to PingBiao_Parameter and
            // hand it on.
            return this;
        }
        /// <summary>
        /// 获取该实体映射的数据库的所有字段，用于自动生成SQL语句
        /// </summary>
        protected override string GetTableFields()
        {

            // These are column names, not property names, for example Clbiaoduan_Guid for
            // BiaoDuanGuid. The list holds 35 names, one for each property and each FillEntity
            // read. A new column needs an entry here, a property whose setter calls Record, and a
            // read in FillEntity.
            return "Clbiaoduan_Guid,PingBiaoBF,PingBiaoType,YuShenIsNeed,Tech_IsAnBiao,Tech_PingFenMethod,Econ_PingFenMethod,ZongHePFMethod,QT_PingFenMethod,TechPWS,EconomicPWS,ZhPWS,QTPWS,Tech_PassPoint,Tech_LastPassPoint,IsDaFenPanDingPass,PBJCalcType,TechDFType,EconomicDFType,ZhDFType,QTDFType,Zgj,Zlje,TBRCalcJZZType,Eco_PassPoint,Eco_LastPassPoint,Zh_PassPoint,Zh_LastPassPoint,QT_PassPoint,QT_LastPassPoint,ChuBuPWS,Eco_Heavyweights,Tech_Heavyweights,ZhongHe_Heavyweights,QiTa_Heavyweights";
        }

        #region 增改查删方法
        /// <summary>
        /// 从数据库中获取本实体对象的属性
        /// </summary>
        public override void Select(DBOperateBase dbOptBase)
        {
            // Passes an empty SQL string and the value stored in dicDataCmdParameter under the
            // first primary key, so that key needs an entry before Select is called. The lambda
            // fills this same instance, and the helper's return value is discarded.
            new DBTableHelper<PingBiao_Parameter>(dbOptBase).QueryTableEntity(dataReader => { return (PingBiao_Parameter)this.FillEntity(dataReader); }, "", dicDataCmdParameter[this.PrimaryKeys[0]]);
        }
        /// <summary>
        /// 将经本实体对象的属性插入数据库中
        /// </summary>
        public override void Insert(DBOperateBase dbOptBase)
        {
            // Each write builds a fresh helper over dbOptBase and differs only in the DBCmdType
            // passed. The entity itself is handed over, so the helper works from whatever state it
            // holds at the time of the call.
            new DBTableHelper<PingBiao_Parameter>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);
        }
        /// <summary>
        /// 用本实体对象的属性更新数据库中对象
        /// </summary>
        public override void Update(DBOperateBase dbOptBase)
        {
            // Same call as Insert but with DBCmdType.Update. Which row is affected depends on the
            // values the entity carries when the helper builds the command.
            new DBTableHelper<PingBiao_Parameter>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }
        /// <summary>
        /// 从数据库中删除对象
        /// </summary>
        public override void Delete(DBOperateBase dbOptBase)
        {
            // Same call with DBCmdType.Delete. Nothing here clears the fields afterwards, so the
            // object keeps its values after the row is deleted.
            new DBTableHelper<PingBiao_Parameter>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }


        #endregion

        #region 静态方法

        /// <summary>
        /// 获取满足条件的实体
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        /// <param name="sSqlWhere">查询条件</param>
        /// <param name="p_lstCmdParameter">参数列表</param>
        public static PingBiao_Parameter QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // A fresh instance builds the SQL through InitEntitySqlCmd and is also the object
            // FillEntity fills, so separate calls share no entity state.
            var entity = new PingBiao_Parameter();

            // p_lstCmdParameter is passed both to InitEntitySqlCmd and again to the query, so the
            // parameters referred to in sSqlWhere and the ones in the array must agree. With the
            // defaults, the where text is empty and no parameters are passed.
            return new DBTableHelper<PingBiao_Parameter>(dbOptBase).QueryTableEntity(dataReader => { return (PingBiao_Parameter)entity.FillEntity(dataReader); },
                entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        /// <summary>
        /// 获取满足条件的实体列表
        /// </summary>
        /// <param name="dbOptBase">数据库操作对象</param>
        /// <param name="sSqlWhere">查询条件</param>
        /// <param name="p_lstCmdParameter">参数列表</param>
        public static List<PingBiao_Parameter> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {
            // This instance only builds the SQL and never receives a row.
            var entity = new PingBiao_Parameter();

            // The first lambda creates a new PingBiao_Parameter on each call, and the second fills
            // whatever calling sender() returns. When the helper passes that factory as sender,
            // each row goes into its own object instead of overwriting one shared instance.
            return new DBTableHelper<PingBiao_Parameter>(dbOptBase).QueryTableLstEntity(() => { return new PingBiao_Parameter(); },
                (sender, dataReader) => { return (PingBiao_Parameter)sender().FillEntity(dataReader); }, entity.InitEntitySqlCmd(sSqlWhere, p_lstCmdParameter), p_lstCmdParameter);
        }
        #endregion
    }
}
