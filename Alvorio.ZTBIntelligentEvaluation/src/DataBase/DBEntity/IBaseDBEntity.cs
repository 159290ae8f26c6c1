using Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// IBaseDBEntity接口
    /// </summary>
    public interface IBaseDBEntity
    {
        /// <summary>
        /// 根据IDataReader填充实体
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        IBaseDBEntity FillEntity(IDataReader dataReader);

        /// <summary>
        /// 查找
        /// </summary>
        void Select(DBOperateBase dbOptBase);


        /// <summary>
        /// 新增
        /// </summary>
        void Insert(DBOperateBase dbOptBase);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(DBOperateBase dbOptBase);


        /// <summary>
        /// 修改
        /// </summary>
        void Update(DBOperateBase dbOptBase);
    }
}
