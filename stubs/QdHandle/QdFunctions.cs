// Stand-in for the new bill engine QdHandle.QdFunctions: only the members NewQingDanPlug calls. It imports the
// bill files into the working database (BillImport); the checks themselves are the settings' SQL that 005 runs.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using DataBaseInterFace;

namespace QdHandle
{
    public class QdFunctions
    {
        private readonly string _binPath;
        private string _connString;
        private Action<string, string> _log;

        public QdFunctions(string user, string name, string password, string binPath)
        {
            _binPath = binPath;
        }

        public void SetLogMode(bool on, Action<string, string> log)
        {
            _log = on ? log : null;
        }

        /// <summary>The engine needs its library folder.</summary>
        public bool Initial()
        {
            return !string.IsNullOrEmpty(_binPath) && System.IO.Directory.Exists(_binPath);
        }

        /// <summary>Only SQLite working databases are written.</summary>
        public void SetDbPara(string connString, DbProviderType providerType)
        {
            _connString = providerType == DbProviderType.SQLite ? connString : null;
        }

        /// <summary>The cost types of the file that this engine does not clear: it clears every bill it can read.</summary>
        public List<string> CheckXsd(string path, int ztblb)
        {
            return new List<string>();
        }

        public bool ImportZbFile(string path)
        {
            return Import(path, "ZB", true);
        }

        /// <summary>Imports the bid bill beside the tender bill; the tolerance is applied by the checks' SQL.</summary>
        public bool QingBiao(string tbPath, string bdGuid, decimal tolerance)
        {
            return Import(tbPath, "TB", true);
        }

        /// <summary>The results are the checks' queries over the imported rows; nothing more is stored.</summary>
        public bool Eval2Db(string a, string b, string c)
        {
            return _connString != null;
        }

        public bool Import2Db(bool isZb, string path, string bdGuid, ref string checkMsg, string tbdwGuid, string tbdwName, bool isDelData, bool isImportDe)
        {
            // The bid's own rows come in through QingBiao; any other bill imported here is kept as the control price.
            string side = isZb ? "ZB" : "KZJ";
            try
            {
                return Import(path, side, isDelData);
            }
            catch (Exception ex)
            {
                checkMsg = ex.Message;
                return false;
            }
        }

        private bool Import(string path, string side, bool deleteFirst)
        {
            if (_connString == null || !System.IO.File.Exists(path))
            {
                return false;
            }
            using (SQLiteConnection conn = new SQLiteConnection(_connString))
            {
                conn.Open();
                BillImport.Import(conn, path, side, deleteFirst);
            }
            _log?.Invoke("", side);
            return true;
        }
    }
}
