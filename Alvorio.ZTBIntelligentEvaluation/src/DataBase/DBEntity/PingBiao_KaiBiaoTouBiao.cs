/*
 * Maps a row of the PingBiao_KaiBiaoTouBiao table to a typed object and routes its reads and
 * writes through DBTableHelper. Property setters pass each new value to Record together with its
 * column name and DbType, while FillEntity copies a reader row straight into the backing fields
 * and marks the instance initialised. Select, Insert, Update and Delete each build a fresh
 * DBTableHelper over the given DBOperateBase and hand it this instance. QueryOne and QueryList use
 * a temporary instance only to build the command text and the row handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.Entity;


namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// Maps one row of the PingBiao_KaiBiaoTouBiao table. Each property name is also the column name used
    /// by the setters and by FillEntity, so renaming a property means renaming that text too.
    /// </summary>
    public partial class PingBiao_KaiBiaoTouBiao : BaseDBEntity
    {		

		
        #region 属性变量

        /// <summary>
        /// Backing fields hold the loaded or assigned values; FillEntity writes them directly, so
        /// loading a row never goes through the setters.
        /// </summary>
        private string _biaoDuanGuid;
        private string _danWeiGuid;
        private string _danWeiName;
        private string _useToolName;
        private string _touBiaoTotal;
        private string _xiangMuJL;
        private string _baoZhengJin;
        private string _gongQi;
        private string _zlcn;
        private string _faRenDb;
        private string _tBMakeMacAddress;
        /// <summary>
        /// The two DateTime fields are value types, so until they are set or filled they hold
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _tBCreateDate;
        private DateTime _endBiaoShuDate;
        private string _suoNumber;
        private string _jiaoYanNumber;
        private string _createGuid;

        public string BiaoDuanGuid
        {
            get
            {
               return _biaoDuanGuid;
            }
            set
            {
                // Record is called before the field is assigned and receives the column name text
                // and DbType.String; every setter below follows the same pattern, with
                // DbType.DateTime for the two date properties.
                Record("BiaoDuanGuid", DbType.String, value);
                _biaoDuanGuid = value;
            }

        }
				
        public string DanWeiGuid
        {
            get
            {
               return _danWeiGuid;
            }
            set
            {
                Record("DanWeiGuid", DbType.String, value);
                _danWeiGuid = value;
            }

        }
				
        public string DanWeiName
        {
            get
            {
               return _danWeiName;
            }
            set
            {
                Record("DanWeiName", DbType.String, value);
                _danWeiName = value;
            }

        }
				
        public string UseToolName
        {
            get
            {
               return _useToolName;
            }
            set
            {
                Record("UseToolName", DbType.String, value);
                _useToolName = value;
            }

        }
				
        public string TouBiaoTotal
        {
            get
            {
               return _touBiaoTotal;
            }
            set
            {
                Record("TouBiaoTotal", DbType.String, value);
                _touBiaoTotal = value;
            }

        }
				
        public string XiangMuJL
        {
            get
            {
               return _xiangMuJL;
            }
            set
            {
                Record("XiangMuJL", DbType.String, value);
                _xiangMuJL = value;
            }

        }
				
        public string BaoZhengJin
        {
            get
            {
               return _baoZhengJin;
            }
            set
            {
                Record("BaoZhengJin", DbType.String, value);
                _baoZhengJin = value;
            }

        }
				
        public string GongQi
        {
            get
            {
               return _gongQi;
            }
            set
            {
                Record("GongQi", DbType.String, value);
                _gongQi = value;
            }

        }
				
        public string Zlcn
        {
            get
            {
               return _zlcn;
            }
            set
            {
                Record("Zlcn", DbType.String, value);
                _zlcn = value;
            }

        }
				
        public string FaRenDb
        {
            get
            {
               return _faRenDb;
            }
            set
            {
                Record("FaRenDb", DbType.String, value);
                _faRenDb = value;
            }

        }
				
        public string TBMakeMacAddress
        {
            get
            {
               return _tBMakeMacAddress;
            }
            set
            {
                Record("TBMakeMacAddress", DbType.String, value);
                _tBMakeMacAddress = value;
            }

        }
				
        public DateTime TBCreateDate
        {
            get
            {
               return _tBCreateDate;
            }
            set
            {
                // Only the two date columns are recorded as DbType.DateTime; all other columns in
                // this class use DbType.String.
                Record("TBCreateDate", DbType.DateTime, value);
                _tBCreateDate = value;
            }

        }
				
        public DateTime EndBiaoShuDate
        {
            get
            {
               return _endBiaoShuDate;
            }
            set
            {
                Record("EndBiaoShuDate", DbType.DateTime, value);
                _endBiaoShuDate = value;
            }

        }
				
        public string SuoNumber
        {
            get
            {
               return _suoNumber;
            }
            set
            {
                Record("SuoNumber", DbType.String, value);
                _suoNumber = value;
            }

        }
				
        public string JiaoYanNumber
        {
            get
            {
               return _jiaoYanNumber;
            }
            set
            {
                Record("JiaoYanNumber", DbType.String, value);
                _jiaoYanNumber = value;
            }

        }
				
        public string CreateGuid
        {
            get
            {
               return _createGuid;
            }
            set
            {
                Record("CreateGuid", DbType.String, value);
                _createGuid = value;
            }

        }
		
		
        #endregion
		
		
	
        #region Base 基础操作

        /// <summary>
        /// Copies one reader row into the fields and returns this, so SelectHandle and QueryList
        /// can cast the result back to PingBiao_KaiBiaoTouBiao.
        /// </summary>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            // RowGuid is read with no check and stored in the inherited _rowGuid field.
            _rowGuid = (dataReader["RowGuid"]).ToString();
            // Each remaining column is converted with ToString into its backing field, bypassing
            // the setters, so no Record call is made during a load.
            if ((dataReader["BiaoDuanGuid"]) != null)
                _biaoDuanGuid = (dataReader["BiaoDuanGuid"]).ToString();
            if ((dataReader["DanWeiGuid"]) != null)
                _danWeiGuid = (dataReader["DanWeiGuid"]).ToString();
            if ((dataReader["DanWeiName"]) != null)
                _danWeiName = (dataReader["DanWeiName"]).ToString();
            if ((dataReader["UseToolName"]) != null)
                _useToolName = (dataReader["UseToolName"]).ToString();
            if ((dataReader["TouBiaoTotal"]) != null)
                _touBiaoTotal = (dataReader["TouBiaoTotal"]).ToString();
            if ((dataReader["XiangMuJL"]) != null)
                _xiangMuJL = (dataReader["XiangMuJL"]).ToString();
            if ((dataReader["BaoZhengJin"]) != null)
                _baoZhengJin = (dataReader["BaoZhengJin"]).ToString();
            if ((dataReader["GongQi"]) != null)
                _gongQi = (dataReader["GongQi"]).ToString();
            if ((dataReader["Zlcn"]) != null)
                _zlcn = (dataReader["Zlcn"]).ToString();
            if ((dataReader["FaRenDb"]) != null)
                _faRenDb = (dataReader["FaRenDb"]).ToString();
            if ((dataReader["TBMakeMacAddress"]) != null)
                _tBMakeMacAddress = (dataReader["TBMakeMacAddress"]).ToString();
            // Dates go through CommonFunctions.GetDataReaderValue with the current time as a
            // string for its fallback argument, and the returned text is turned back into a
            // DateTime by DateTime.Parse, so that text must be in a format DateTime.Parse accepts
            // under the current culture.
            if ((dataReader["TBCreateDate"]) != null)
                _tBCreateDate = DateTime.Parse(CommonFunctions.GetDataReaderValue(dataReader, "TBCreateDate", DateTime.Now.ToString()));
            if ((dataReader["EndBiaoShuDate"]) != null)
                _endBiaoShuDate = DateTime.Parse(CommonFunctions.GetDataReaderValue(dataReader, "EndBiaoShuDate", DateTime.Now.ToString()));
            if ((dataReader["SuoNumber"]) != null)
                _suoNumber = (dataReader["SuoNumber"]).ToString();
            if ((dataReader["JiaoYanNumber"]) != null)
                _jiaoYanNumber = (dataReader["JiaoYanNumber"]).ToString();
            if ((dataReader["CreateGuid"]) != null)
                _createGuid = (dataReader["CreateGuid"]).ToString();
            // _IsInit is set only after every field has been copied, so it stays unset if any read
            // or parse above throws.
            _IsInit = true;		
            return this;
        }
		
		
        /// <summary>
        /// Returns the column list, which the helper uses for the generated commands.
        /// </summary>
        protected override string GetTableFields()
        {
            // The columns follow the property order, with RowGuid first; adding a property means
            // adding its column here and a matching read in FillEntity.
            return "RowGuid,BiaoDuanGuid,DanWeiGuid,DanWeiName,UseToolName,TouBiaoTotal,XiangMuJL,BaoZhengJin,GongQi,Zlcn,FaRenDb,TBMakeMacAddress,TBCreateDate,EndBiaoShuDate,SuoNumber,JiaoYanNumber,CreateGuid";
        }

		
        /// <summary>
        /// 查询实体
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Select(DBOperateBase dbOptBase)
        {		
            	// Queries by RowGuid alone and loads the result into this same instance through
            	// SelectHandle.
            	DBTableHelper<PingBiao_KaiBiaoTouBiao> tableHelper = new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase);
				// The where text is empty and the only parameter is the one stored under RowGuid
				// in dicDataCmdParameter.
				tableHelper.QueryTableEntity(SelectHandle, "", new DBCmdParameter[]{ dicDataCmdParameter["RowGuid"] });
        }
		
		
        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Insert(DBOperateBase dbOptBase)
        {	
		         // Each write creates a new helper over dbOptBase and passes it this instance
		         // along with the command type, here DBCmdType.Insert.
		         new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Insert);       
        }

		
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Update(DBOperateBase dbOptBase)
        {			
               new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Update);
        }
		

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="dbOptBase"></param>
        public override void Delete(DBOperateBase dbOptBase)
        {
            new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).ExecuteDBCommand(this, DBCmdType.Delete);
        }
		


        /// <summary>
        /// Returns one entity matching sSqlWhere; a temporary instance supplies SelectHandle, so
        /// the row is filled into that new object, not into any existing one.
        /// </summary>
        public static PingBiao_KaiBiaoTouBiao QueryOne(DBOperateBase dbOptBase,string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {	
			PingBiao_KaiBiaoTouBiao entity = new PingBiao_KaiBiaoTouBiao();
            // The parameters go both to InitEntitySqlCmd and to the query itself, and the
            // InitEntitySqlCmd result takes the place of the empty string that Select passes, so
            // parameter names used in sSqlWhere must match p_lstCmdParameter.
            return new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableEntity(entity.SelectHandle, entity.InitEntitySqlCmd(sSqlWhere,p_lstCmdParameter),p_lstCmdParameter);
        }
		
		
        /// <summary>
        /// Returns one entity per row; the local entity is used only to build the command text.
        /// </summary>
        public static List<PingBiao_KaiBiaoTouBiao> QueryList(DBOperateBase dbOptBase,string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {						
			PingBiao_KaiBiaoTouBiao entity = new PingBiao_KaiBiaoTouBiao();
            // The first lambda is a factory; the second calls it as sender() for each row and
            // fills the new object, so no two rows share an instance.
            return new DBTableHelper<PingBiao_KaiBiaoTouBiao>(dbOptBase).QueryTableLstEntity(() => { return new PingBiao_KaiBiaoTouBiao(); },(sender,dataReader)=>{ return (PingBiao_KaiBiaoTouBiao)sender().FillEntity(dataReader); },entity.InitEntitySqlCmd(sSqlWhere,p_lstCmdParameter),p_lstCmdParameter);
        }
		
		        /// <summary>
        /// 根据读取出来的DataReader执行表的实体解析
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private PingBiao_KaiBiaoTouBiao SelectHandle(IDataReader dataReader)
        {
            // Fills this instance itself, so Select overwrites the current object, while QueryOne
            // fills the fresh temporary one.
            return (PingBiao_KaiBiaoTouBiao)this.FillEntity(dataReader);
        }	

		
        #endregion
		
    }
}
