/*
 * Maps one row of a technical-file table to an object and runs its queries and commands through
 * DBTableHelper. Property setters pass each column name, DbType and new value to the base Record
 * method before storing the value, whereas FillEntity writes the backing fields straight from an
 * IDataReader. Select, Insert, Update and Delete each build a fresh helper on the given
 * DBOperateBase and pass this entity along. The static QueryOne and QueryList use a scratch
 * instance only to build the SQL text and to supply the row-filling callback.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Alvorio.ZTBIntelligentEvaluation;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using System.Data;
using System.Data.SqlClient;
using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    ///  实体类  与Tabable表对应
    /// </summary>
    public class PingBiao_TB_TechFile : BaseDBEntity
    {
        #region 构造函数
        #endregion
    
        #region 字段
        /// <summary>
        /// Every property follows one pattern: the setter calls Record with the column name, the
        /// DbType and the value, then updates the backing field, and the getter only returns the
        /// field. The names passed to Record are the same strings as in the column list that
        /// GetTableFields returns.
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set { Record("BiaoDuanGuid", System.Data.DbType.String, value);_biaoDuanGuid = value; }
        }
        public string DanWeiGuid
        {
            get { return _danWeiGuid; }
            set { Record("DanWeiGuid", System.Data.DbType.String, value);_danWeiGuid = value; }
        }
        public string DanWeiName
        {
            get { return _danWeiName; }
            set { Record("DanWeiName", System.Data.DbType.String, value);_danWeiName = value; }
        }
        public string FileCatalog
        {
            get { return _fileCatalog; }
            set { Record("FileCatalog", System.Data.DbType.String, value);_fileCatalog = value; }
        }
        public string FileGuid
        {
            get { return _fileGuid; }
            set { Record("FileGuid", System.Data.DbType.String, value);_fileGuid = value; }
        }
        public string FileName
        {
            get { return _fileName; }
            set { Record("FileName", System.Data.DbType.String, value);_fileName = value; }
        }
        /// <summary>
        /// FileType and NodePage are the only integer columns. They are recorded as DbType.Int32
        /// and stay 0 until they are set or filled.
        /// </summary>
        public int FileType
        {
            get { return _fileType; }
            set { Record("FileType", System.Data.DbType.Int32, value);_fileType = value; }
        }
        public string FileSignature
        {
            get { return _fileSignature; }
            set { Record("FileSignature", System.Data.DbType.String, value);_fileSignature = value; }
        }
        public string PbSignatureKey
        {
            get { return _pbSignatureKey; }
            set { Record("PbSignatureKey", System.Data.DbType.String, value);_pbSignatureKey = value; }
        }
        public string PFCSID
        {
            get { return _pFCSID; }
            set { Record("PFCSID", System.Data.DbType.String, value);_pFCSID = value; }
        }
        public string nType
        {
            get { return _nType; }
            set { Record("nType", System.Data.DbType.String, value);_nType = value; }
        }
        public string FileHash
        {
            get { return _fileHash; }
            set { Record("FileHash", System.Data.DbType.String, value);_fileHash = value; }
        }
        public string FilePath
        {
            get { return _filePath; }
            set { Record("FilePath", System.Data.DbType.String, value);_filePath = value; }
        }
        public int NodePage
        {
            get { return _nodePage; }
            set { Record("NodePage", System.Data.DbType.Int32, value);_nodePage = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Copies the reader's current row into the backing fields, so Record is not called for any
        /// of these values. RowGuid is read without a check and is stored in the base's _rowGuid.
        /// The reader must already be positioned on a row, because this method never calls Read.
        /// </summary>
        public override IBaseDBEntity FillEntity(IDataReader dataReader)
        {
            _rowGuid = dataReader["RowGuid"].ToString();
            if (dataReader["BiaoDuanGuid"] != null) _biaoDuanGuid = dataReader["BiaoDuanGuid"].ToString();
            if (dataReader["DanWeiGuid"] != null) _danWeiGuid = dataReader["DanWeiGuid"].ToString();
            if (dataReader["DanWeiName"] != null) _danWeiName = dataReader["DanWeiName"].ToString();
            if (dataReader["FileCatalog"] != null) _fileCatalog = dataReader["FileCatalog"].ToString();
            if (dataReader["FileGuid"] != null) _fileGuid = dataReader["FileGuid"].ToString();
            if (dataReader["FileName"] != null) _fileName = dataReader["FileName"].ToString();
            // GetDataReaderValue receives "0" as its third argument, and its string result goes
            // through int.Parse, which throws FormatException for a non-integer string such as
            // "3.5".
            if (dataReader["FileType"] != null) _fileType =int.Parse( Common.CommonFunctions.GetDataReaderValue(dataReader, "FileType", "0"));
            if (dataReader["FileSignature"] != null) _fileSignature = dataReader["FileSignature"].ToString();
            if (dataReader["PbSignatureKey"] != null) _pbSignatureKey = dataReader["PbSignatureKey"].ToString();
            if (dataReader["PFCSID"] != null) _pFCSID = dataReader["PFCSID"].ToString();
            if (dataReader["nType"] != null) _nType = dataReader["nType"].ToString();
            if (dataReader["FileHash"] != null) _fileHash = dataReader["FileHash"].ToString();
            if (dataReader["FilePath"] != null) _filePath = dataReader["FilePath"].ToString();
            if (dataReader["NodePage"] != null) _nodePage =int.Parse( Common.CommonFunctions.GetDataReaderValue(dataReader, "NodePage", "0"));
            // Marks the entity as loaded, then returns this so that RecordFromDataReader and the
            // QueryList filler can cast the result back to PingBiao_TB_TechFile.
            _IsInit = true;
            return this;
        }
        
        /// <summary>
        /// 实体类fields表示
        /// </summary>
        /// <returns></returns>
        protected override string GetTableFields()
        {
            // RowGuid comes first and has no property in this class; the other fourteen names
            // follow the order of the properties above.
            return @"RowGuid,BiaoDuanGuid,DanWeiGuid,DanWeiName,FileCatalog,FileGuid,FileName,FileType,FileSignature,PbSignatureKey,PFCSID,nType,FileHash,FilePath,NodePage";
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dbOptBase">数据库操作实例</param>
        public override void Select(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile>  helper =new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            // Passes an empty where string and the RowGuid entry of dicDataCmdParameter, with
            // RecordFromDataReader as the callback, so the matching row fills this instance. The
            // value that QueryTableEntity returns is discarded.
            helper.QueryTableEntity(RecordFromDataReader, "", new DBCmdParameter[] { dicDataCmdParameter["RowGuid"] });
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="dbOptBase">数据库操作实例</param>
        public override void Insert(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile>  helper =new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            // Each write method builds its own helper on dbOptBase and differs from the others
            // only in the DBCmdType passed with this entity.
            helper.ExecuteDBCommand(this, DBCmdType.Insert);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dbOptBase">数据库操作实例</param>
        public override void Update(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile>  helper =new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            helper.ExecuteDBCommand(this, DBCmdType.Update);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dbOptBase">数据库操作实例</param>
        public override void Delete(DBOperateBase dbOptBase)
        {
            DBTableHelper<PingBiao_TB_TechFile>  helper =new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            helper.ExecuteDBCommand(this, DBCmdType.Delete);
        }

        /// <summary>
        /// 查询一个实体类
        /// </summary> 
        /// <param name="dbOptBase">数据库操作实例</param>
        /// <param name="sSqlWhere">where条件字符串(Select * from Test where 1=1 and {0} ) 其中{0}部分为where条件字符串,如果string.isnNullorEmpty返回第一条</param>
        /// <param name="p_lstCmdParameter">参数值无需设置参数名，可通过表实体属性方式访问如lstCmdParameter[0].RowGuid</param>
        public static PingBiao_TB_TechFile QueryOne(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {  
            PingBiao_TB_TechFile entity = new PingBiao_TB_TechFile();
            DBTableHelper<PingBiao_TB_TechFile>  helper =new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            // InitEntitySqlCmd builds the command text from sSqlWhere and the parameters on the
            // scratch entity, and that entity's RecordFromDataReader is the row callback. The
            // variable is then replaced by whatever QueryTableEntity returns.
            entity=helper.QueryTableEntity(entity.RecordFromDataReader,entity.InitEntitySqlCmd(sSqlWhere,p_lstCmdParameter),p_lstCmdParameter);
            return entity;
         }

        /// <summary>
        /// 查询列表
        /// </summary> 
        /// <param name="dbOptBase">数据库操作实例</param>
        /// <param name="sSqlWhere">where条件字符串(Select * from Test {0} ) 其中{0}部分为where条件字符串,如果isnNullorEmpty无where条件</param>
        /// <param name="p_lstCmdParameter">参数值无需设置参数名，可通过表实体属性方式访问如lstCmdParameter[0].ID</param>
        public static System.Collections.Generic.List<PingBiao_TB_TechFile> QueryList(DBOperateBase dbOptBase, string sSqlWhere = "", params DBCmdParameter[] p_lstCmdParameter)
        {   
            PingBiao_TB_TechFile entity = new PingBiao_TB_TechFile();
            DBTableHelper<PingBiao_TB_TechFile>  helper =new DBTableHelper<PingBiao_TB_TechFile>(dbOptBase);
            // The first delegate creates a new entity, and the second calls it through sender and
            // fills the result from the reader, so each row gets its own instance instead of
            // overwriting one object. The local entity serves only to build the SQL.
            return helper.QueryTableLstEntity(delegate(){ return new PingBiao_TB_TechFile();},delegate(DBTableHelper<PingBiao_TB_TechFile>.CreateEntityHandle sender, IDataReader dataReader){ return (PingBiao_TB_TechFile)sender().FillEntity(dataReader);},entity.InitEntitySqlCmd(sSqlWhere,p_lstCmdParameter),p_lstCmdParameter);
            }

        /// <summary>
        /// 由数据读取器填充当前实体
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        private PingBiao_TB_TechFile RecordFromDataReader(IDataReader dataReader)
        {
            // Lets Select and QueryOne hand FillEntity to the helper as a callback typed to this
            // class.
            return (PingBiao_TB_TechFile)FillEntity(dataReader);
        }
        
        #endregion

        #region 变量参数
        /// <summary>
        /// These are the backing fields that the getters read and that FillEntity writes directly.
        /// Writing a field bypasses Record, so only assignments through the properties reach it.
        /// </summary>
        private string _biaoDuanGuid;
        private string _danWeiGuid;
        private string _danWeiName;
        private string _fileCatalog;
        private string _fileGuid;
        private string _fileName;
        private int _fileType;
        private string _fileSignature;
        private string _pbSignatureKey;
        private string _pFCSID;
        private string _nType;
        private string _fileHash;
        private string _filePath;
        private int _nodePage;
        #endregion
    }
}
