using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DataOpt;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
    }
}
