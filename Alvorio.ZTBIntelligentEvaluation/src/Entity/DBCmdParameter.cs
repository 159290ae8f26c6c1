using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// <summary>
    /// 数据库命令参数: the parameter is named after FieldName unless ParameterName is given.
    /// </summary>
    public class DBCmdParameter
    {
        public string FieldName { get; set; }
        public string ParameterName { get; set; }
        public DbType DbType { get; set; }
        public object Value { get; set; }
    }
}
