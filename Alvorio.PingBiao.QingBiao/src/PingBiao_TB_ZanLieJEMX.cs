/*
 * Represents one row read from a database and loads sets of such rows through the Enterprise
 * Library Database held by a shared QingBiaoBase. Both GetItems overloads pick one of two SQL
 * texts by the provider factory's type name, bind string parameters and build a new instance for
 * every row read. Each row is then keyed by SerialNo. Rows that Dictionary.Add rejects land in the
 * repeateddata collection of the instance that ran the query, and GetRepeatQD hands that
 * collection out, so it only reflects earlier calls on that same instance. The short pinyin
 * properties forward to the named properties, so both spellings read and write one stored value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using System.Text;
using Microsoft.Practices.EnterpriseLibrary .Data;
using System.Web;
using System.Collections.ObjectModel;

namespace Alvorio .PingBiao .QingBiao .Entity
{
    /// <summary>
    /// Marked serializable, so binary serialization walks every field, including the shared
    /// QingBiaoBase reference and the repeateddata collection.
    /// </summary>
    [System.Serializable]
    public class PingBiao_TB_ZanLieJEMX
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGCNO { get { return UnitProjectNo; } set { UnitProjectNo = value; } }
        /// <summary>
        /// Dw forwards to Unit, not to UnitOk, so a value written through either name shows in the
        /// other.
        /// </summary>
        public string Dw { get { return Unit; } set { Unit = value; } }
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        public string Xh { get { return SerialNo; } set { SerialNo = value; } }
        /// <summary>
        /// ZdJe reads and writes Amount, not AmountOk, and carries Amount's default of 0 when the
        /// reader left it unassigned.
        /// </summary>
        public decimal ZdJe { get { return Amount; } set { Amount = value; } }
        

        /// <summary>
        /// NoInlining keeps this constructor as its own call frame instead of letting the JIT merge
        /// it into callers; the same attribute sits on each method below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PingBiao_TB_ZanLieJEMX(QingBiaoBase qbBase)
        {
          
            // Every instance starts with its own empty list, so the per-row instances built inside
            // GetItems carry separate lists of their own, while duplicates gather only on the
            // instance that ran the query.
            repeateddata = new Collection<PingBiao_TB_ZanLieJEMX>();
            // qbBase must be non-null before either GetItems runs, because both read its Db; each
            // row built there receives this same reference.
            this.QingBiaoBase = qbBase;
        }


        /// <summary>
        /// Not filled by either GetItems overload, so it stays null unless a caller sets it.
        /// </summary>
        private string _belongxiaqucode;
        public string BelongXiaQuCode
        {
            
get{ return this._belongxiaqucode; }
            
set{ this._belongxiaqucode=value; }
        }

        private string _operateusername;
        public string OperateUserName
        {
            
get{ return this._operateusername; }
            
set{ this._operateusername=value; }
        }

        /// <summary>
        /// Holds DateTime.MinValue until set; neither query copies a value into it.
        /// </summary>
        private DateTime _operateDate;
        public DateTime OperateDate
        {
            
get{ return this._operateDate; }
            
set{ this._operateDate=value; }
        }

        /// <summary>
        /// Stays 0 unless a caller assigns it; the loaders below never read it from the reader.
        /// </summary>
        private int _row_id;
        public int Row_ID
        {
            
get{ return this._row_id; }
            
set{ this._row_id=value; }
        }

        private string _yearflag;
        public string YearFlag
        {
            
get{ return this._yearflag; }
            
set{ this._yearflag=value; }
        }

        /// <summary>
        /// Not read from the database here, so rows built by GetItems leave it null.
        /// </summary>
        private string _rowguid;
        public string RowGuid
        {
            
get{ return this._rowguid; }
            
set{ this._rowguid=value; }
        }

        /// <summary>
        /// Serves as the dictionary key in both GetItems overloads; it stays null when its column
        /// is DBNull, and a null key makes Dictionary.Add throw, which routes the row to
        /// repeateddata.
        /// </summary>
        private string _serialno;
        public string SerialNo
        {
            
get{ return this._serialno; }
            
set{ this._serialno=value; }
        }

        private string _itemname;
        public string ItemName
        {
            
get{ return this._itemname; }
            
set{ this._itemname=value; }
        }

        private string _unit;
        public string Unit
        {
            
get{ return this._unit; }
            
set{ this._unit=value; }
        }

        /// <summary>
        /// Remains 0 whenever the reader branch for it does not assign a value.
        /// </summary>
        private decimal _amount;
        public decimal Amount
        {
            
get{ return this._amount; }
            
set{ this._amount=value; }
        }

        private string _remark;
        public string Remark
        {
            
get{ return this._remark; }
            
set{ this._remark=value; }
        }

        /// <summary>
        /// The three-argument GetItems copies this from a column, while the two-argument one copies
        /// the caller's BiaoDuanGuid argument instead.
        /// </summary>
        private string _biaoduanguid;
        public string BiaoDuanGuid
        {
            
get{ return this._biaoduanguid; }
            
set{ this._biaoduanguid=value; }
        }

        private string _danweiguid;
        public string DanWeiGuid
        {
            
get{ return this._danweiguid; }
            
set{ this._danweiguid=value; }
        }

        private string _danweiname;
        public string DanWeiName
        {
            
get{ return this._danweiname; }
            
set{ this._danweiname=value; }
        }

        /// <summary>
        /// Filled from its own column in both loaders; the two-argument GetItems groups rows by a
        /// separate column read straight from the reader, not by this property.
        /// </summary>
        private string _unitprojectno;
        public string UnitProjectNo
        {
            
get{ return this._unitprojectno; }
            
set{ this._unitprojectno=value; }
        }

        private string _danweigcname;
        public string DanWeiGCName
        {
            
get{ return this._danweigcname; }
            
set{ this._danweigcname=value; }
        }

        /// <summary>
        /// Like Amount, a decimal that keeps its default of 0 when not assigned from the reader.
        /// </summary>
        private decimal _amountok;
        public decimal AmountOk
        {
            
get{ return this._amountok; }
            
set{ this._amountok=value; }
        }

        /// <summary>
        /// Copied as text straight from the reader; no conversion or check of its content happens
        /// in this class.
        /// </summary>
        private string _isbiaodi;
        public string ISBiaoDi
        {
            
get{ return this._isbiaodi; }
            
set{ this._isbiaodi=value; }
        }

        private string _gctype;
        public string GCType
        {
            
get{ return this._gctype; }
            
set{ this._gctype=value; }
        }

        private string _isvalidchecktz;
        public string ISValidCheckTZ
        {
            
get{ return this._isvalidchecktz; }
            
set{ this._isvalidchecktz=value; }
        }

        private string _nameok;
        public string NameOk
        {
            
get{ return this._nameok; }
            
set{ this._nameok=value; }
        }

        private string _unitok;
        public string UnitOk
        {
            
get{ return this._unitok; }
            
set{ this._unitok=value; }
        }

        private string _missingitem;
        public string MissingItem
        {
            
get{ return this._missingitem; }
            
set{ this._missingitem=value; }
        }

        /// <summary>
        /// Gathers rows rejected by Dictionary.Add in either GetItems overload; nothing shown
        /// clears it, so repeated calls on one instance keep appending to the same list.
        /// </summary>
        Collection<PingBiao_TB_ZanLieJEMX> repeateddata;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Collection<PingBiao_TB_ZanLieJEMX> GetRepeatQD()
        {
            // Returns the live collection itself rather than a copy, so a caller holding it also
            // sees rows added by later GetItems calls on this instance.
            return repeateddata;
        }
        /// <summary>
        /// Runs one query filtered by the three arguments and returns the rows keyed by SerialNo.
        /// Example: rows read with serial numbers 1, 2, 2 give a two-entry dictionary, and the
        /// second row with serial number 2 is appended to repeateddata.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string, PingBiao_TB_ZanLieJEMX> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        {
            Dictionary<string, PingBiao_TB_ZanLieJEMX> dict = new Dictionary<string, PingBiao_TB_ZanLieJEMX>();
            // Reading Db throws NullReferenceException if this instance was built with a null
            // QingBiaoBase.
            Database db = this.QingBiaoBase.Db;
            // The provider factory's type name chooses between two stored SQL texts: one text for
            // a single matching provider, the other for every other provider.
            string commandtext = (db.DbProviderFactory.ToString()
             != StringResources.StringResources.GetString(150926) ? StringResources.StringResources.GetString(151272) : StringResources.StringResources.GetString(151018));
            DbCommand dbCommand = db.GetSqlStringCommand(commandtext);
            // A CommandTimeout of 0 makes ADO.NET wait without limit for the query to finish.
            dbCommand.CommandTimeout = 0;
            // Parameters are bound by name, so these names must match the placeholders in
            // whichever SQL text was chosen above.
            db.AddInParameter(dbCommand, StringResources.StringResources.GetString(151526), DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, StringResources.StringResources.GetString(151554), DbType.String, DanWeiGCNO);
            db.AddInParameter(dbCommand, StringResources.StringResources.GetString(151578), DbType.String, DanWeiGuid);
            // The using block closes the reader even when a conversion inside the loop throws.
            using (IDataReader pjLb = db.ExecuteReader(dbCommand))
            {
                while (pjLb.Read())
                {
                    
                    // A fresh instance per row; it shares QingBiaoBase with this one.
                    PingBiao_TB_ZanLieJEMX single = new PingBiao_TB_ZanLieJEMX(QingBiaoBase);
                    // Each string column is assigned only when it is not DBNull, so a missing
                    // value stays null instead of becoming the text Convert.ToString would
                    // produce.
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151602)]))
                    {
                        single.SerialNo = Convert.ToString(pjLb[StringResources.StringResources.GetString(151610)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151618)]))
                    {
                        single.ItemName = Convert.ToString(pjLb[StringResources.StringResources.GetString(151626)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151634)]))
                    {
                        single.Unit = Convert.ToString(pjLb[StringResources.StringResources.GetString(151642)]);
                    }
                    // Convert.ToDecimal throws on values it cannot convert, and nothing here
                    // catches that, so such a row ends the whole call with the exception.
                    if (ComFunction.IsDBNullOrEmpty(pjLb[StringResources.StringResources.GetString(151650)]))
                    {
                        single.Amount = Convert.ToDecimal(pjLb[StringResources.StringResources.GetString(151662)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151674)]))
                    {
                        single.Remark = Convert.ToString(pjLb[StringResources.StringResources.GetString(151682)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151690)]))
                    {
                        single.BiaoDuanGuid = Convert.ToString(pjLb[StringResources.StringResources.GetString(151718)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151746)]))
                    {
                        single.DanWeiGuid = Convert.ToString(pjLb[StringResources.StringResources.GetString(151770)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151794)]))
                    {
                        single.DanWeiName = Convert.ToString(pjLb[StringResources.StringResources.GetString(151818)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151842)]))
                    {
                        single.UnitProjectNo = Convert.ToString(pjLb[StringResources.StringResources.GetString(151866)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151890)]))
                    {
                        single.DanWeiGCName = Convert.ToString(pjLb[StringResources.StringResources.GetString(151918)]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(pjLb[StringResources.StringResources.GetString(151946)]))
                    {
                        single.AmountOk = Convert.ToDecimal(pjLb[StringResources.StringResources.GetString(151964)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(151982)]))
                    {
                        single.ISBiaoDi = Convert.ToString(pjLb[StringResources.StringResources.GetString(152002)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(152022)]))
                    {
                        single.GCType = Convert.ToString(pjLb[StringResources.StringResources.GetString(152038)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(152054)]))
                    {
                        single.ISValidCheckTZ = Convert.ToString(pjLb[StringResources.StringResources.GetString(152086)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(152118)]))
                    {
                        single.NameOk = Convert.ToString(pjLb[StringResources.StringResources.GetString(152132)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(152146)]))
                    {
                        single.UnitOk = Convert.ToString(pjLb[StringResources.StringResources.GetString(152160)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(152174)]))
                    {
                        single.MissingItem = Convert.ToString(pjLb[StringResources.StringResources.GetString(152192)]);
                    }
                    // A second row with the same SerialNo, or a row whose SerialNo is null, makes
                    // Add throw; the bare catch turns that into an entry in repeateddata and keeps
                    // the first row in the dictionary.
                    try
                    {
                        dict.Add(single.SerialNo, single);

                    }
                    catch
                    {
                        repeateddata.Add(single);
                    }
                }
                

            }
           
            // An empty result set gives an empty dictionary, never null.
            return dict;
        }

        /// <summary>
        /// Runs one query filtered by the two arguments and groups the rows by the column read into
        /// danweigcno, then by SerialNo within each group. Example: rows (A,1), (A,2), (B,1) give
        /// {A: {1, 2}, B: {1}}, and a further (A,1) goes to repeateddata.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZanLieJEMX>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_TB_ZanLieJEMX>> dict = new Dictionary<string, Dictionary<string, PingBiao_TB_ZanLieJEMX>>();
            Database db = this.QingBiaoBase.Db;
            // Same provider switch as the other overload, choosing between its own pair of SQL
            // texts.
            string commandtext = (db.DbProviderFactory.ToString()
             != StringResources.StringResources.GetString(152210) ? StringResources.StringResources.GetString(152742) : StringResources.StringResources.GetString(152302));
            DbCommand dbCommand = db.GetSqlStringCommand(commandtext);
            // As above, the query may run without any time limit.
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, StringResources.StringResources.GetString(153182), DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, StringResources.StringResources.GetString(153210), DbType.String, DanWeiGuid);
            using (IDataReader pjLb = db.ExecuteReader(dbCommand))
            {
                while (pjLb.Read())
                {
                    // The group key comes from the column's ToString, so rows without a value in
                    // this column all fall into one shared group rather than failing.
                    string danweigcno = pjLb[StringResources.StringResources.GetString(153234)].ToString();
                    Dictionary<string, PingBiao_TB_ZanLieJEMX> dictitem = null;
                    // Looks up or creates the inner dictionary so later rows with the same key
                    // land together; the Add below cannot fail because ContainsKey has just
                    // returned false.
                    if (dict.ContainsKey(danweigcno))
                    {
                        dictitem = dict[danweigcno];
                    }
                    else
                    {
                        dictitem = new Dictionary<string, PingBiao_TB_ZanLieJEMX>();
                        dict.Add(danweigcno, dictitem);
                    }
                    // Each row again gets its own instance sharing QingBiaoBase; only this
                    // instance's repeateddata collects rejects.
                    PingBiao_TB_ZanLieJEMX single = new PingBiao_TB_ZanLieJEMX(QingBiaoBase);
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153258)]))
                    {
                        single.SerialNo = Convert.ToString(pjLb[StringResources.StringResources.GetString(153266)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153274)]))
                    {
                        single.ItemName = Convert.ToString(pjLb[StringResources.StringResources.GetString(153282)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153290)]))
                    {
                        single.Unit = Convert.ToString(pjLb[StringResources.StringResources.GetString(153298)]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(pjLb[StringResources.StringResources.GetString(153306)]))
                    {
                        single.Amount = Convert.ToDecimal(pjLb[StringResources.StringResources.GetString(153318)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153330)]))
                    {
                        single.Remark = Convert.ToString(pjLb[StringResources.StringResources.GetString(153338)]);
                    }
                    // Taken from the argument rather than a column, so every returned row carries
                    // the caller's value.
                    single.BiaoDuanGuid = BiaoDuanGuid;
                   
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153346)]))
                    {
                        single.DanWeiGuid = Convert.ToString(pjLb[StringResources.StringResources.GetString(153370)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153394)]))
                    {
                        single.DanWeiName = Convert.ToString(pjLb[StringResources.StringResources.GetString(153418)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153442)]))
                    {
                        single.UnitProjectNo = Convert.ToString(pjLb[StringResources.StringResources.GetString(153466)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153490)]))
                    {
                        single.DanWeiGCName = Convert.ToString(pjLb[StringResources.StringResources.GetString(153518)]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(pjLb[StringResources.StringResources.GetString(153546)]))
                    {
                        single.AmountOk = Convert.ToDecimal(pjLb[StringResources.StringResources.GetString(153564)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153582)]))
                    {
                        single.ISBiaoDi = Convert.ToString(pjLb[StringResources.StringResources.GetString(153602)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153622)]))
                    {
                        single.GCType = Convert.ToString(pjLb[StringResources.StringResources.GetString(153638)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153654)]))
                    {
                        single.ISValidCheckTZ = Convert.ToString(pjLb[StringResources.StringResources.GetString(153686)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153718)]))
                    {
                        single.NameOk = Convert.ToString(pjLb[StringResources.StringResources.GetString(153732)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153746)]))
                    {
                        single.UnitOk = Convert.ToString(pjLb[StringResources.StringResources.GetString(153760)]);
                    }
                    if (!Convert.IsDBNull(pjLb[StringResources.StringResources.GetString(153774)]))
                    {
                        single.MissingItem = Convert.ToString(pjLb[StringResources.StringResources.GetString(153792)]);
                    }
                    // Duplicates are detected per group: the same SerialNo under two different
                    // group keys is kept in both inner dictionaries, and only a repeat within one
                    // group goes to repeateddata.
                    try
                    {
                        dictitem.Add(single.SerialNo, single);

                    }
                    catch
                    {
                        repeateddata.Add(single);
                    }
                }
               

            }
            // An inner dictionary can be left empty when every row read for its key was rejected
            // by Add and sent to repeateddata.
            return dict;
        }

        /// <summary>
        /// Shared context handed to every row instance; its Db supplies the connection and commands
        /// for both queries.
        /// </summary>
        QingBiaoBase QingBiaoBase;
    }
}
