using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    /// <summary>
    /// 招投标项目文件导入
    /// </summary>
    public partial class ZTBFileImport
    {
    }
}
