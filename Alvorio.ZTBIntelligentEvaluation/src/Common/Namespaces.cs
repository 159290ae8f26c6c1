// Namespaces the files import that hold no type of this part.
namespace Alvorio.ZTBIntelligentEvaluation.BaseTool { }
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBOperator { }
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBOperate { }
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DataOpt { }
namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBCmd { }
namespace Alvorio.ZTBIntelligentEvaluation.DBOperation { }
namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.Resources { }
namespace Alvorio.PingBiao.QingBiao.DataDAO { }
