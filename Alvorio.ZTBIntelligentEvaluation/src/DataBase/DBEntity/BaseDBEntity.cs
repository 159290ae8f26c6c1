using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// 数据基类
    /// 数据结构体的父类，
    /// 不同的结构体实现该基类
    /// </summary>
    public abstract partial class BaseDBEntity: IBaseDBEntity
    {
        /// <summary>
        /// 初始化表属性: the table is named after the entity class.
        /// </summary>
        protected virtual void InitTableAttribute()
        {
            m_sTableName = GetType().Name;
        }

        /// <summary>
        /// 已记录字段的值
        /// </summary>
        protected T Get<T>(string field)
        {
            return dicDataCmdParameter.ContainsKey(field) ? (T)dicDataCmdParameter[field].Value : default(T);
        }

        /// <summary>
        /// 主键字段
        /// </summary>
        public virtual string[] PrimaryKeys
        {
            get { return new string[] { "RowGuid" }; }
        }

        /// <summary>
        /// RowGuid 的命令参数
        /// </summary>
        public string Guid_CmdField
        {
            get { return "RowGuid"; }
        }

        /// <summary>
        /// 保存: updates the row of this RowGuid, or inserts it when there is none.
        /// </summary>
        public virtual void Save(DataBase.DBOperateBase dbOptBase)
        {
            _IsInit = true;
            if (dbOptBase.ExecuteToInt("select count(*) from " + TableName + GetWhereCondition().Insert(0, " where")) > 0)
            {
                Update(dbOptBase);
            }
            else
            {
                Insert(dbOptBase);
            }
        }
    }
}
