/*
 * Builds the empty working database once per process. The embedded script db2.sql is run against a
 * new SQLite file in the temp folder, the file's bytes are kept in memory, and the file is then
 * deleted.
 */
using System.Data.SQLite;
using System.IO;

namespace Alvorio.ZTBIntelligentEvaluation.Properties
{
    /// <summary>
    /// 资源: db2 is the empty working database, built from the embedded script db2.sql.
    /// </summary>
    internal static class Resources
    {
        private static byte[] db2Bytes;

        internal static byte[] db2
        {
            get
            {
                // The bytes are built on first access only, and every later call returns the same
                // cached array.
                if (db2Bytes == null)
                {
                    string file = Path.GetTempFileName();
                    string script;
                    using (Stream s = typeof(Resources).Assembly.GetManifestResourceStream("Alvorio.ZTBIntelligentEvaluation.Properties.db2.sql"))
                    using (StreamReader reader = new StreamReader(s))
                    {
                        script = reader.ReadToEnd();
                    }
                    using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
                    {
                        conn.Open();
                        new SQLiteCommand(script, conn).ExecuteNonQuery();
                    }
                    // Pooled connections to the temp file are closed before the file is read and
                    // deleted.
                    SQLiteConnection.ClearAllPools();
                    db2Bytes = File.ReadAllBytes(file);
                    File.Delete(file);
                }
                return db2Bytes;
            }
        }
    }
}
