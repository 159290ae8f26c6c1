// Stand-in for the new bill engine QdHandle.QdFunctions: only the members NewQingDanPlug calls.
using System;
using System.Collections.Generic;
using DataBaseInterFace;

namespace QdHandle
{
    public class QdFunctions
    {
        private readonly string _binPath;
        private string _connString;
        private DbProviderType _providerType;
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

        public void SetDbPara(string connString, DbProviderType providerType)
        {
            _connString = connString;
            _providerType = providerType;
        }

        /// <summary>The cost types of the file that this engine does not clear; none here.</summary>
        public List<string> CheckXsd(string path, int ztblb)
        {
            return new List<string>();
        }

        public bool ImportZbFile(string path)
        {
            return false;
        }

        public bool QingBiao(string tbPath, string bdGuid, decimal tolerance)
        {
            return false;
        }

        public bool Eval2Db(string a, string b, string c)
        {
            return false;
        }

        public bool Import2Db(bool isZb, string path, string bdGuid, ref string checkMsg, string tbdwGuid, string tbdwName, bool isDelData, bool isImportDe)
        {
            checkMsg = "";
            return false;
        }
    }
}
