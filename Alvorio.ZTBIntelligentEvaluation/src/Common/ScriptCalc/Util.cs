/*
 * Defines a command record pairing a string with a Token, a named value holder, and a Hashtable of
 * holders keyed by lowercased name.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    //指令
    internal struct Commands {
        public Commands(string cmd, Token tok)
        {
            this.command = cmd;
            this.tok = tok;
        }
        public string command;
        public Token tok;
    }
    //变量
    public class variable {
        public variable() {
            name = "";
            val = null;
            type = null;
        }
        /// <summary>
        /// The name is lowercased to match the keys Variables.Add uses; a null val leaves both Val
        /// and Type null.
        /// </summary>
        public variable(string name, object val) {
            this.name = name.ToLower();
            if (val != null) {
                this.val = val;
                this.type = val.GetType();
            }
        }
        private string name;
        public string Name { get { return name; } }
        private object val;
        public object Val { get { return val; } set { this.val = value; } }
        private System.Type type;
        public System.Type Type { get { return type; } set { this.type = value; } }
    }
    //变量集
    public class Variables : System.Collections.Hashtable {
        public Variables() {
        }
        public variable this[string name] {
            // Returns null when the name is absent; the key is not lowercased here, so callers
            // should pass it lowercased.
            get { return (variable)base[name]; }
            set { base[name] = value; }
        }
        public void Add(variable var) {
            // Hashtable.Add throws on a duplicate name; the indexer setter overwrites instead.
            this.Add(var.Name.ToLower(), var);
        }
     
        public void Remove(string name) {
            base.Remove(name);
        }
    }
}
