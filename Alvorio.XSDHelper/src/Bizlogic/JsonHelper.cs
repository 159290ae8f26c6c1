/*
 * Turns a JSON object into one row of a new DataTable, with one string column per top-level
 * property. The returned row is already added to its table, so row.Table reaches the columns.
 */
using System.Data;
using Newtonsoft.Json.Linq;

namespace Alvorio.XSDHelper.Bizlogic
{
    public static class JsonHelper
    {
        /// <summary>
        /// 把一个 JSON 对象转成一行数据，每个属性一列（值为文本，null 为 DBNull）
        /// </summary>
        public static DataRow JsonToDataRow(this string json)
        {
            JObject jsonObject = JObject.Parse(json);
            DataTable table = new DataTable();
            // All columns are created in a first pass, before the row exists.
            foreach (JProperty p in jsonObject.Properties())
            {
                table.Columns.Add(p.Name, typeof(string));
            }
            DataRow row = table.NewRow();
            foreach (JProperty p in jsonObject.Properties())
            {
                // A JSON null leaves the cell DBNull. Other values are stored as text, so
                // {"a":1,"b":null} gives a = "1" and b = DBNull; nested objects and arrays are
                // stored as their JSON text.
                if (p.Value.Type != JTokenType.Null)
                {
                    row[p.Name] = p.Value.ToString();
                }
            }
            table.Rows.Add(row);
            return row;
        }
    }
}
