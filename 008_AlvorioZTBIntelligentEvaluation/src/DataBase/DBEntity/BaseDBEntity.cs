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
    }
}
