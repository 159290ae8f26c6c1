/*
 * Builds a fresh SQLite work database for each check by creating an empty file under Temp and
 * running every .sql script in the Schema folder against it. It also makes isolated temp copies of
 * input files. Both database getters share CreateTempDB and differ only in the file-name prefix.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 清标用的临时文件：每次清标一个新的工作库（由程序目录 Schema 下的建表脚本建成），及文件的临时副本。
    /// </summary>
    public class TempFileOperate
    {
        private static readonly string TempDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");

        /// <summary>新清单清标的工作库</summary>
        public string GetTempDBPath()
        {
            return CreateTempDB("QingBiao");
        }

        /// <summary>旧清单清标的工作库</summary>
        public string GetTempDB2Path()
        {
            return CreateTempDB("QingBiao2");
        }

        private static string CreateTempDB(string name)
        {
            string schemaDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema");
            if (!Directory.Exists(schemaDir))
            {
                // A missing Schema folder is signalled by an empty string, not by null or an
                // exception, so callers must test for it before opening the path.
                return "";
            }
            Directory.CreateDirectory(TempDir);
            // The GUID in the name means repeated checks never reuse a database, for example
            // QingBiao_<32 hex digits>.db3.
            string dbPath = Path.Combine(TempDir, name + "_" + Guid.NewGuid().ToString("N") + ".db3");
            SQLiteConnection.CreateFile(dbPath);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath))
            {
                conn.Open();
                foreach (string script in Directory.GetFiles(schemaDir, "*.sql"))
                {
                    // Each script file's whole text runs as a single command.
                    using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(script), conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            return dbPath;
        }

        /// <summary>把文件复制到临时目录，文件名为 name 加原扩展名</summary>
        public string CopyFile(string filePath, string name)
        {
            // Each copy gets its own GUID folder, so copies given the same name never overwrite
            // each other.
            string dir = Path.Combine(TempDir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string tempFile = Path.Combine(dir, name + Path.GetExtension(filePath));
            File.Copy(filePath, tempFile, true);
            return tempFile;
        }

        public Stream FileToStream(string filePath)
        {
            // The whole file is read into memory, so the returned stream does not keep the file
            // open.
            return new MemoryStream(File.ReadAllBytes(filePath));
        }
    }
}
