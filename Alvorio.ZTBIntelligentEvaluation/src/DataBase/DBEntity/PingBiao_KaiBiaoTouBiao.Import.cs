using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// Columns the importer writes, recorded like the others.
    /// </summary>
    public partial class PingBiao_KaiBiaoTouBiao
    {
        public string zhongbiaocompanyguid { get { return Get<string>("zhongbiaocompanyguid"); } set { Record("zhongbiaocompanyguid", DbType.String, value); } }
    }
}
