/*
 * Adds import columns to PingBiao_PFD as properties with no private field. Each getter asks Get<T>
 * for the column by name, and each setter passes that name, a DbType and the value to Record, so
 * both must use the same spelling. The DbType follows the C# type: Int32 for int, Decimal for
 * decimal and String for the rest. The name strings are all that tie a property to its table
 * column.
 */
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity
{
    /// <summary>
    /// Columns the importer writes, recorded like the others.
    /// </summary>
    public partial class PingBiao_PFD
    {
        /// <summary>
        /// An int property is read back through Get&lt;int&gt; and recorded as DbType.Int32, so the
        /// column must hold a value Get can return as an int.
        /// </summary>
        public int AssignmentType { get { return Get<int>("AssignmentType"); } set { Record("AssignmentType", DbType.Int32, value); } }
        public string ParamName { get { return Get<string>("ParamName"); } set { Record("ParamName", DbType.String, value); } }
        public string ObjName { get { return Get<string>("ObjName"); } set { Record("ObjName", DbType.String, value); } }
        public int MissField { get { return Get<int>("MissField"); } set { Record("MissField", DbType.Int32, value); } }
        public string pfdcode { get { return Get<string>("pfdcode"); } set { Record("pfdcode", DbType.String, value); } }
        public string isset { get { return Get<string>("isset"); } set { Record("isset", DbType.String, value); } }
        public string psqlconvert { get { return Get<string>("psqlconvert"); } set { Record("psqlconvert", DbType.String, value); } }
        public string target { get { return Get<string>("target"); } set { Record("target", DbType.String, value); } }
        public string datatype { get { return Get<string>("datatype"); } set { Record("datatype", DbType.String, value); } }
        public string billid { get { return Get<string>("billid"); } set { Record("billid", DbType.String, value); } }
        /// <summary>
        /// createtime is held and recorded as text, not as a date, so its format is whatever the
        /// caller sets.
        /// </summary>
        public string createtime { get { return Get<string>("createtime"); } set { Record("createtime", DbType.String, value); } }
        public string parentguid { get { return Get<string>("parentguid"); } set { Record("parentguid", DbType.String, value); } }
        public string operatorname { get { return Get<string>("operatorname"); } set { Record("operatorname", DbType.String, value); } }
        public string pservicename { get { return Get<string>("pservicename"); } set { Record("pservicename", DbType.String, value); } }
        public string psqlwhere { get { return Get<string>("psqlwhere"); } set { Record("psqlwhere", DbType.String, value); } }
        public int levelno { get { return Get<int>("levelno"); } set { Record("levelno", DbType.Int32, value); } }
        public int usescore { get { return Get<int>("usescore"); } set { Record("usescore", DbType.Int32, value); } }
        public int ordernum { get { return Get<int>("ordernum"); } set { Record("ordernum", DbType.Int32, value); } }
        public int pointnum { get { return Get<int>("pointnum"); } set { Record("pointnum", DbType.Int32, value); } }
        /// <summary>
        /// fenzhi and maxfenzhi are the only decimal columns in this part, and both are recorded as
        /// DbType.Decimal.
        /// </summary>
        public decimal fenzhi { get { return Get<decimal>("fenzhi"); } set { Record("fenzhi", DbType.Decimal, value); } }
        public decimal maxfenzhi { get { return Get<decimal>("maxfenzhi"); } set { Record("maxfenzhi", DbType.Decimal, value); } }
    }
}
