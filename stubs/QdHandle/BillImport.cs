// Part of the bill-engine stand-ins (QdHandle, QingBiaoPlug): the import they share. Each element of a bill
// file becomes one row of the table named after the element; its attributes become the row's columns.
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml.Linq;

namespace QdHandle
{
    public static class BillImport
    {
        /// <summary>Imports every element of the file as a row marked with its side (ZB, TB, KZJ); deleteFirst clears that side first.</summary>
        public static void Import(DbConnection conn, string xmlPath, string side, bool deleteFirst)
        {
            Import(conn, XDocument.Load(xmlPath), side, deleteFirst);
        }

        public static void Import(DbConnection conn, XDocument bill, string side, bool deleteFirst)
        {
            List<XElement> elements = bill.Descendants().ToList();
            HashSet<string> cleared = new HashSet<string>();
            foreach (XElement e in elements)
            {
                string table = e.Name.LocalName;
                List<string> columns = new List<string> { "ZTBType" };
                columns.AddRange(e.Attributes().Select(a => a.Name.LocalName));
                EnsureTable(conn, table, columns);
                if (deleteFirst && cleared.Add(table))
                {
                    Execute(conn, "delete from [" + table + "] where ZTBType = @p0", side);
                }
                List<object> values = new List<object> { side };
                values.AddRange(e.Attributes().Select(a => (object)a.Value));
                Execute(conn, "insert into [" + table + "] (" + string.Join(", ", columns.Select(c => "[" + c + "]"))
                    + ") values (" + string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")", values.ToArray());
            }
        }

        private static void EnsureTable(DbConnection conn, string table, List<string> columns)
        {
            Execute(conn, "create table if not exists [" + table + "] (ZTBType text)");
            HashSet<string> existing = new HashSet<string>();
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "pragma table_info([" + table + "])";
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        existing.Add(reader.GetString(1));
                    }
                }
            }
            foreach (string column in columns.Where(c => !existing.Contains(c)))
            {
                Execute(conn, "alter table [" + table + "] add column [" + column + "]");
            }
        }

        private static void Execute(DbConnection conn, string sql, params object[] values)
        {
            using (DbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = values[i];
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
