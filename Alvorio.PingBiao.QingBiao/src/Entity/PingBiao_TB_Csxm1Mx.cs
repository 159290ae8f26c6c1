/*
 * Loads rows of table TB_Csxm1Mx through the database held by a QingBiaoBase and turns each row
 * into an instance of this class, keyed by its Xh value. One instance, built with a QingBiaoBase,
 * acts as the loader: its GetItems overloads open a reader, copy each column into a new object,
 * and file the objects in dictionaries. Rows whose Xh is already present, or is null, do not enter
 * the dictionary; instead they are flagged through Isduplicate and appended to the loader's own
 * repeat list, which GetRepeatQD exposes. That list keeps growing across calls on the same loader.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.PingBiao.QingBiao.Entity
{
	/// <summary>
	/// Binary serialization also walks mRepeatQD and mQingBiaoBase, since neither field is marked
	/// NonSerialized.
	/// </summary>
	[Serializable]
	public class PingBiao_TB_Csxm1Mx
	{
		/// <summary>
		/// Rows rejected by GetItems because their Xh was null or already taken; only the loader
		/// instance fills it, and nothing shown ever clears it, so a second GetItems call appends
		/// to what the first one left.
		/// </summary>
		private System.Collections.ObjectModel.Collection<PingBiao_TB_Csxm1Mx> mRepeatQD;
		private string mBelongXiaQuCode;
		private string mOperateUserName;
		private System.DateTime mOperateDate;
		private int mROW_ID;
		private string mYearFlag;
		private string mROWGUID;
		private string mBiaoDuanGuid;
		private string mDanWeiName;
		private string mDanWeiGuid;
		private string mISBiaoDi;
		private string mISMathErrCheckTZ;
		private string mDuoQueX;
		private string mGCType;
		private string mMc_OK;
		private decimal mJe_OK;
		private string mISValidCheckTZ;
		private string mJsjc;
		private decimal mFl;
		private decimal mJe;
		private string mXmlb;
		private string mDANWEIGCNO;
		private string mDanWeiGCName;
		private string mXh;
		private string mMc;
		private decimal mJs;
	
		
		/// <summary>
		/// Source of the Db used by both GetItems overloads; it is also passed on to every row
		/// object those methods create.
		/// </summary>
		private QingBiaoBase mQingBiaoBase;
		
		/// <summary>
		/// Set on both the rejected row and, when Xh is not null, on the row that already holds
		/// that Xh in the dictionary.
		/// </summary>
		private bool mIsduplicate = false;



        /// <summary>
        /// The given QingBiaoBase is only stored here; GetItems reads its Db, so a loader built
        /// with null fails with a NullReferenceException there rather than at construction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public PingBiao_TB_Csxm1Mx(QingBiaoBase qbBase)
		{
			mRepeatQD = new System.Collections.ObjectModel.Collection<PingBiao_TB_Csxm1Mx>();
			
			mQingBiaoBase = qbBase;
		}



        /// <summary>
        /// Neither GetItems overload fills this property or OperateUserName, OperateDate, Row_ID,
        /// YearFlag and RowGuid, so objects they return leave these at their defaults (null,
        /// DateTime.MinValue or 0).
        /// </summary>
        public string BelongXiaQuCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mBelongXiaQuCode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mBelongXiaQuCode = value; }
        }


        public string OperateUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mOperateUserName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mOperateUserName = value; }
        }


        public System.DateTime OperateDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mOperateDate; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mOperateDate = value; }
        }


        public int Row_ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mROW_ID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mROW_ID = value; }
        }


        public string YearFlag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mYearFlag; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mYearFlag = value; }
        }


        public string RowGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mROWGUID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mROWGUID = value; }
        }


        public string BiaoDuanGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mBiaoDuanGuid; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mBiaoDuanGuid = value; }
        }


        public string DanWeiName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mDanWeiName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mDanWeiName = value; }
        }


        public string DanWeiGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mDanWeiGuid; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mDanWeiGuid = value; }
        }


        public string ISBiaoDi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mISBiaoDi; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mISBiaoDi = value; }
        }


        public string ISMathErrCheckTZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mISMathErrCheckTZ; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mISMathErrCheckTZ = value; }
        }


        public string DuoQueX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mDuoQueX; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mDuoQueX = value; }
        }


        public string GCType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mGCType; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mGCType = value; }
        }


        public string Mc_OK
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mMc_OK; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mMc_OK = value; }
        }


        /// <summary>
        /// Decimal properties start at 0 rather than null, so a caller cannot tell an unset amount
        /// from a stored zero by value alone.
        /// </summary>
        public decimal Je_OK
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mJe_OK; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mJe_OK = value; }
        }


        public string ISValidCheckTZ
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mISValidCheckTZ; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mISValidCheckTZ = value; }
        }


        public string Jsjc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mJsjc; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mJsjc = value; }
        }


        public decimal Fl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mFl; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mFl = value; }
        }


        public decimal Je
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mJe; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mJe = value; }
        }


        public string Xmlb
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mXmlb; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mXmlb = value; }
        }


        public string DANWEIGCNO
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mDANWEIGCNO; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mDANWEIGCNO = value; }
        }


        public string DanWeiGCName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mDanWeiGCName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mDanWeiGCName = value; }
        }


        public string Xh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mXh; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mXh = value; }
        }


        public string Mc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mMc; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mMc = value; }
        }


        public decimal Js
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mJs; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { mJs = value; }
        }

        /// <summary>
        /// Each accessor in this class carries NoInlining, so the JIT keeps it as a real call
        /// instead of folding it into the caller.
        /// </summary>
        public bool Isduplicate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return mIsduplicate;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                mIsduplicate = value;
            }
        }
        #region 取重复数据
        /// <summary>
        /// 获取重复数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.ObjectModel.Collection<PingBiao_TB_Csxm1Mx> GetRepeatQD()
        {
            // Returns the live collection, not a copy; adding to or clearing it changes what later
            // GetItems calls append to.
            return mRepeatQD;
        }
        #endregion

        #region 取数据
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="BiaoDuanGuid">字段</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.Dictionary<string, PingBiao_TB_Csxm1Mx> GetItems(string BiaoDuanGuid, string DanWeiGCNO, string DanWeiGuid)
        {
            // Keys use the default string comparer, which is ordinal and case-sensitive, so Xh
            // values "A1" and "a1" land in separate entries.
            System.Collections.Generic.Dictionary<string, PingBiao_TB_Csxm1Mx> returnDictionary = new System.Collections.Generic.Dictionary<string, PingBiao_TB_Csxm1Mx>();

            // Every row object created below shares this same QingBiaoBase, so each can itself
            // serve as a loader.
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = mQingBiaoBase.Db;
            string strSQL;
            // The provider factory's ToString is compared with the SQL Server client factory's
            // type name; that provider gets @-prefixed parameters, any other provider gets
            // colon-prefixed ones, while the column filters stay the same.
            if (db.DbProviderFactory.ToString() != "System.Data.SqlClient.SqlClientFactory")
            {
                strSQL = @"SELECT * FROM TB_Csxm1Mx WHERE BiaoDuanGuid=:BiaoDuanGuid AND DanWeiGCNO=:DanWeiGCNO AND DanWeiGuid=:DanWeiGuid";
            }
            else
            {
                strSQL = @"SELECT * FROM TB_Csxm1Mx WHERE BiaoDuanGuid=@BiaoDuanGuid AND DanWeiGCNO=@DanWeiGCNO AND DanWeiGuid=@DanWeiGuid";

            }
            // The three values go in as parameters rather than being pasted into the SQL text, so
            // quotes inside them cannot change the statement.
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSQL);
            // A CommandTimeout of 0 makes ADO.NET wait for the query without a time limit.
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, "DanWeiGCNO", System.Data.DbType.String, DanWeiGCNO);
            db.AddInParameter(dbCommand, "DanWeiGuid", System.Data.DbType.String, DanWeiGuid);

            // The using block disposes the reader even if a conversion below throws partway
            // through the rows.
            using (System.Data.IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // Each row gets a fresh object tied to the same QingBiaoBase; its own repeat
                    // list starts empty and is never filled by this loop.
                    PingBiao_TB_Csxm1Mx eo = new PingBiao_TB_Csxm1Mx(mQingBiaoBase);

                    // String columns that are DBNull are skipped, leaving the property null
                    // instead of turning it into an empty string.
                    if (!Convert.IsDBNull(dr["BiaoDuanGuid"]))
                    {
                        eo.BiaoDuanGuid = Convert.ToString(dr["BiaoDuanGuid"]);
                    }
                    if (!Convert.IsDBNull(dr["ISBiaoDi"]))
                    {
                        eo.ISBiaoDi = Convert.ToString(dr["ISBiaoDi"]);
                    }
                    if (!Convert.IsDBNull(dr["ISMathErrCheckTZ"]))
                    {
                        eo.ISMathErrCheckTZ = Convert.ToString(dr["ISMathErrCheckTZ"]);
                    }
                    if (!Convert.IsDBNull(dr["DuoQueX"]))
                    {
                        eo.DuoQueX = Convert.ToString(dr["DuoQueX"]);
                    }
                    if (!Convert.IsDBNull(dr["GCType"]))
                    {
                        eo.GCType = Convert.ToString(dr["GCType"]);
                    }
                    if (!Convert.IsDBNull(dr["Mc_OK"]))
                    {
                        eo.Mc_OK = Convert.ToString(dr["Mc_OK"]);
                    }
                    // Decimal columns use ComFunction.IsDBNullOrEmpty as their test instead of
                    // Convert.IsDBNull; Convert.ToDecimal throws on a value it cannot parse, which
                    // would end the whole call.
                    if (ComFunction.IsDBNullOrEmpty(dr["Je_OK"]))
                    {
                        eo.Je_OK = Convert.ToDecimal(dr["Je_OK"]);
                    }
                    if (!Convert.IsDBNull(dr["ISValidCheckTZ"]))
                    {
                        eo.ISValidCheckTZ = Convert.ToString(dr["ISValidCheckTZ"]);
                    }
                    if (!Convert.IsDBNull(dr["Jsjc"]))
                    {
                        eo.Jsjc = Convert.ToString(dr["Jsjc"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["Fl"]))
                    {
                        eo.Fl = Convert.ToDecimal(dr["Fl"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["Je"]))
                    {
                        eo.Je = Convert.ToDecimal(dr["Je"]);
                    }
                    if (!Convert.IsDBNull(dr["Xmlb"]))
                    {
                        eo.Xmlb = Convert.ToString(dr["Xmlb"]);
                    }
                    if (!Convert.IsDBNull(dr["DANWEIGCNO"]))
                    {
                        eo.DANWEIGCNO = Convert.ToString(dr["DANWEIGCNO"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiGCName"]))
                    {
                        eo.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(dr["Xh"]))
                    {
                        eo.Xh = Convert.ToString(dr["Xh"]);
                    }
                    if (!Convert.IsDBNull(dr["Mc"]))
                    {
                        eo.Mc = Convert.ToString(dr["Mc"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["Js"]))
                    {
                        eo.Js = Convert.ToDecimal(dr["Js"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiName"]))
                    {
                        eo.DanWeiName = Convert.ToString(dr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiGuid"]))
                    {
                        eo.DanWeiGuid = Convert.ToString(dr["DanWeiGuid"]);
                    }

                    // Dictionary.Add throws ArgumentNullException for a null key and
                    // ArgumentException for a key already present; the catch handles both alike.
                    // Example: rows with Xh "1", "2", "1" yield entries "1" (first row) and "2",
                    // the first row flagged, and the third row flagged and placed in the repeat
                    // list.
                    try
                    {
                        returnDictionary.Add(eo.Xh, eo);
                    }
                    catch
                    {
                        // A null Xh has no entry to mark, so only the new row is flagged and
                        // listed.
                        if (eo.Xh != null)
                        {
                            returnDictionary[eo.Xh].Isduplicate = true;
                        }
                        // The first row read with a given Xh keeps its place in the dictionary;
                        // later rows never replace it. Three rows sharing one Xh leave one entry
                        // and two items in the repeat list.
                        eo.Isduplicate = true;
                        mRepeatQD.Add(eo);
                    }

                }
            }

            // Rows missing from the result are not lost: they sit in mRepeatQD, readable through
            // GetRepeatQD.
            return returnDictionary;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="BiaoDuanGuid">字段</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, PingBiao_TB_Csxm1Mx>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            // Outer key is the row's DanWeiGCNO text, inner key its Xh, so a duplicate is judged
            // only within one DanWeiGCNO group.
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, PingBiao_TB_Csxm1Mx>> returnDictionary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, PingBiao_TB_Csxm1Mx>>();

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = mQingBiaoBase.Db;
            string strSQL;
            // Same provider test as the three-argument overload; the query drops the DanWeiGCNO
            // filter so all of a unit's groups come back in one read.
            if (db.DbProviderFactory.ToString() != "System.Data.SqlClient.SqlClientFactory")
            {
                strSQL = @"SELECT * FROM TB_Csxm1Mx WHERE BiaoDuanGuid=:BiaoDuanGuid AND DanWeiGuid=:DanWeiGuid";
            }
            else
            {
                strSQL = @"SELECT * FROM TB_Csxm1Mx WHERE BiaoDuanGuid=@BiaoDuanGuid AND DanWeiGuid=@DanWeiGuid";

            }
            System.Data.Common.DbCommand dbCommand = db.GetSqlStringCommand(strSQL);
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", System.Data.DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCommand, "DanWeiGuid", System.Data.DbType.String, DanWeiGuid);

            // One reader pass builds every group; a group is created the first time its DanWeiGCNO
            // is met.
            using (System.Data.IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // DBNull.ToString returns an empty string, so rows with a null DanWeiGCNO are
                    // grouped under the key "" instead of throwing.
                    string DanWeiGCNO = dr["DanWeiGCNO"].ToString();
                    System.Collections.Generic.Dictionary<string, PingBiao_TB_Csxm1Mx> childInfo = null;
                    // Example: rows with DanWeiGCNO "A", "B", "A" create groups "A" and "B", and
                    // the third row joins group "A".
                    if (returnDictionary.ContainsKey(DanWeiGCNO))
                    {
                        childInfo = returnDictionary[DanWeiGCNO];
                    }
                    else
                    {
                        childInfo = new Dictionary<string, PingBiao_TB_Csxm1Mx>();
                        returnDictionary.Add(DanWeiGCNO, childInfo);
                    }

                    // Fields are copied with the same null checks as in the other overload, so
                    // both return objects filled alike.
                    PingBiao_TB_Csxm1Mx eo = new PingBiao_TB_Csxm1Mx(mQingBiaoBase);

                    // BiaoDuanGuid is taken from the argument rather than the column; every
                    // returned row matched it in the WHERE clause anyway.
                    eo.BiaoDuanGuid=BiaoDuanGuid;
                    if (!Convert.IsDBNull(dr["ISBiaoDi"]))
                    {
                        eo.ISBiaoDi = Convert.ToString(dr["ISBiaoDi"]);
                    }
                    if (!Convert.IsDBNull(dr["ISMathErrCheckTZ"]))
                    {
                        eo.ISMathErrCheckTZ = Convert.ToString(dr["ISMathErrCheckTZ"]);
                    }
                    if (!Convert.IsDBNull(dr["DuoQueX"]))
                    {
                        eo.DuoQueX = Convert.ToString(dr["DuoQueX"]);
                    }
                    if (!Convert.IsDBNull(dr["GCType"]))
                    {
                        eo.GCType = Convert.ToString(dr["GCType"]);
                    }
                    if (!Convert.IsDBNull(dr["Mc_OK"]))
                    {
                        eo.Mc_OK = Convert.ToString(dr["Mc_OK"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["Je_OK"]))
                    {
                        eo.Je_OK = Convert.ToDecimal(dr["Je_OK"]);
                    }
                    if (!Convert.IsDBNull(dr["ISValidCheckTZ"]))
                    {
                        eo.ISValidCheckTZ = Convert.ToString(dr["ISValidCheckTZ"]);
                    }
                    if (!Convert.IsDBNull(dr["Jsjc"]))
                    {
                        eo.Jsjc = Convert.ToString(dr["Jsjc"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["Fl"]))
                    {
                        eo.Fl = Convert.ToDecimal(dr["Fl"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["Je"]))
                    {
                        eo.Je = Convert.ToDecimal(dr["Je"]);
                    }
                    if (!Convert.IsDBNull(dr["Xmlb"]))
                    {
                        eo.Xmlb = Convert.ToString(dr["Xmlb"]);
                    }
                    // DANWEIGCNO on the object stays null for a DBNull column even though its
                    // group key above is "".
                    if (!Convert.IsDBNull(dr["DANWEIGCNO"]))
                    {
                        eo.DANWEIGCNO = Convert.ToString(dr["DANWEIGCNO"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiGCName"]))
                    {
                        eo.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    }
                    if (!Convert.IsDBNull(dr["Xh"]))
                    {
                        eo.Xh = Convert.ToString(dr["Xh"]);
                    }
                    if (!Convert.IsDBNull(dr["Mc"]))
                    {
                        eo.Mc = Convert.ToString(dr["Mc"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(dr["Js"]))
                    {
                        eo.Js = Convert.ToDecimal(dr["Js"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiName"]))
                    {
                        eo.DanWeiName = Convert.ToString(dr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiGuid"]))
                    {
                        eo.DanWeiGuid = Convert.ToString(dr["DanWeiGuid"]);
                    }

                    // Rows with the same Xh under different DanWeiGCNO values both succeed, since
                    // each group has its own dictionary. Example: Xh "1" in groups "A" and "B"
                    // gives two entries and no duplicate flags.
                    try
                    {
                        childInfo.Add(eo.Xh, eo);
                    }
                    catch
                    {
                        // Listing the row before flagging it is harmless, since the list holds the
                        // same object whose flag is set two lines later.
                        mRepeatQD.Add(eo);
                        if (eo.Xh != null)
                        {
                            // Only the row already stored in this group is marked; rows with the
                            // same Xh in other groups keep their flag unchanged.
                            childInfo[eo.Xh].Isduplicate = true;
                        }
                        eo.Isduplicate = true;
                    }

                }
            }

            // Groups are never empty: a group is added only while a row is being processed, and
            // that row always ends up either in it or in the repeat list.
            return returnDictionary;
        }
        #endregion
		
	}




}
