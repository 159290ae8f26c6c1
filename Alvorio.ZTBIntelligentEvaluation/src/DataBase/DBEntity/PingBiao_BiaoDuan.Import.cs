/*
 * Adds string columns to PingBiao_BiaoDuan that keep no backing field. Each getter reads the value
 * by column name through Get<string>, and each setter passes the name, DbType.String and the value
 * to Record.
 */
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// Columns the importer writes, recorded like the others.
    /// </summary>
    public partial class PingBiao_BiaoDuan
    {
        /// <summary>
        /// The column name appears twice, once in the getter and once in the setter, so renaming a
        /// column means changing both strings.
        /// </summary>
        public string ImportObjType { get { return Get<string>("ImportObjType"); } set { Record("ImportObjType", DbType.String, value); } }
        public string ImportObjName { get { return Get<string>("ImportObjName"); } set { Record("ImportObjName", DbType.String, value); } }
        public string EcoPath { get { return Get<string>("EcoPath"); } set { Record("EcoPath", DbType.String, value); } }
        public string SpecEcoPath { get { return Get<string>("SpecEcoPath"); } set { Record("SpecEcoPath", DbType.String, value); } }
        public string TechPath { get { return Get<string>("TechPath"); } set { Record("TechPath", DbType.String, value); } }
    }
}
