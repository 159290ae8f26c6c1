/*
 * Maps rows of the PingBiao_TB_QdCSData table to objects and loads the parameter rows for one
 * bidder. The class serves both as a plain record, with one property per column, and as a loader.
 * An instance built around a QingBiaoBase calls GetItems, which reads through that base's
 * Database. GetItems groups the results first by Word bookmark name and then by parameter name.
 * Each loaded item receives the same QingBiaoBase, so it can also act as a loader.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    [Serializable]
    public class PingBiao_TB_QdCSData
    {
        private string _BelongXiaQuCode;
        private string _OperateUserName;
        private DateTime _OperateDate;
        private int _Row_ID;
        private string _YearFlag;
        private string _RowGuid;
        private string _BiaoDuanGuid;
        private string _BookMarkName;
        private string _DanWeiName;
        private string _DanWeiGcName;
        private string _DanWeiGcNo;
        private int _CanShuNumber;
        private string _CanShuData;
        private string _BeiZhu;
        private string _DanWeiGuid;
        private string _CanShuNeedQB;
        private string _CanShuName;
        /// <summary>
        /// Supplies the Database that GetItems queries. It is set only by the constructor, so an
        /// instance built with null fails at the first GetItems call.
        /// </summary>
        private QingBiaoBase _QBase;

        /// <summary>
        /// An instance made here is used either as a loader that calls GetItems or as a record that
        /// GetItems fills.
        /// </summary>
        public PingBiao_TB_QdCSData(QingBiaoBase qbBase)
        {
            _QBase = qbBase;
        }
        
        ///<summary>
        ///记录所属的行政区划
        ///</summary>
        public string BelongXiaQuCode
        {
            get { return _BelongXiaQuCode; }
            set { _BelongXiaQuCode = value; }
        }

        ///<summary>
        ///操作人姓名
        ///</summary>
        public string OperateUserName
        {
            get { return _OperateUserName; }
            set { _OperateUserName = value; }
        }

        ///<summary>
        ///操作日期
        ///</summary>
        public DateTime OperateDate
        {
            get { return _OperateDate; }
            set { _OperateDate = value; }
        }

        ///<summary>
        ///行唯一非业务编号
        ///</summary>
        public int Row_ID
        {
            get { return _Row_ID; }
            set { _Row_ID = value; }
        }

        ///<summary>
        ///年度标识
        ///</summary>
        public string YearFlag
        {
            get { return _YearFlag; }
            set { _YearFlag = value; }
        }

        ///<summary>
        ///唯一编号
        ///</summary>
        public string RowGuid
        {
            get { return _RowGuid; }
            set { _RowGuid = value; }
        }

        ///<summary>
        ///所属标段Guid
        ///</summary>
        public string BiaoDuanGuid
        {
            get { return _BiaoDuanGuid; }
            set { _BiaoDuanGuid = value; }
        }

        ///<summary>
        ///Word中书签名
        ///</summary>
        public string BookMarkName
        {
            get { return _BookMarkName; }
            set { _BookMarkName = value; }
        }

        ///<summary>
        ///投标人名称
        ///</summary>
        public string DanWeiName
        {
            get { return _DanWeiName; }
            set { _DanWeiName = value; }
        }

        ///<summary>
        ///投标人工程名字
        ///</summary>
        public string DanWeiGcName
        {
            get { return _DanWeiGcName; }
            set { _DanWeiGcName = value; }
        }

        ///<summary>
        ///投标人工程编号
        ///</summary>
        public string DanWeiGcNo
        {
            get { return _DanWeiGcNo; }
            set { _DanWeiGcNo = value; }
        }

        ///<summary>
        ///参数序号
        ///</summary>
        public int CanShuNumber
        {
            get { return _CanShuNumber; }
            set { _CanShuNumber = value; }
        }

        ///<summary>
        ///参数职
        ///</summary>
        public string CanShuData
        {
            get { return _CanShuData; }
            set { _CanShuData = value; }
        }

        ///<summary>
        ///备注
        ///</summary>
        public string BeiZhu
        {
            get { return _BeiZhu; }
            set { _BeiZhu = value; }
        }

        ///<summary>
        ///投标单位guid
        ///</summary>
        public string DanWeiGuid
        {
            get { return _DanWeiGuid; }
            set { _DanWeiGuid = value; }
        }

        ///<summary>
        ///是否参数需要清标,1表示需要清标
        ///</summary>
        public string CanShuNeedQB
        {
            get { return _CanShuNeedQB; }
            set { _CanShuNeedQB = value; }
        }

        ///<summary>
        ///参数名称
        ///</summary>
        public string CanShuName
        {
            get { return _CanShuName; }
            set { _CanShuName = value; }
        }

        /// <summary>
        /// Returns bookmark name → (parameter name → item) for rows whose DanWeiGuid matches. Only
        /// the DanWeiGuid placeholder appears in the SQL text; BiaoDuanGuid is copied into every
        /// item rather than read from a column. BelongXiaQuCode, OperateUserName, OperateDate,
        /// Row_ID, YearFlag and RowGuid are not read here and keep their defaults. With no matching
        /// rows the result is an empty dictionary, not null.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_QdCSData>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_TB_QdCSData>> retList = new Dictionary<string, Dictionary<string, PingBiao_TB_QdCSData>>();
            Database db = this._QBase.Db;
            // The Oracle client marks named parameters with a colon and other providers use an at
            // sign, so the provider factory's type name picks the SQL text. Sorting by CanShuName
            // and then CanShuNumber decides which duplicate survives further down.
            string sqlCommand = db.DbProviderFactory.ToString() == "System.Data.OracleClient.OracleClientFactory" ? @"SELECT * FROM PingBiao_TB_QdCSData WHERE  DanWeiGuid =:DanWeiGuid ORDER BY CanShuName,CanShuNumber " : @"SELECT * FROM PingBiao_TB_QdCSData WHERE  DanWeiGuid =@DanWeiGuid ORDER BY CanShuName,CanShuNumber ";
            DbCommand dbCommand = db.GetSqlStringCommand(sqlCommand);
            // Zero lets the command wait without any time limit.
            dbCommand.CommandTimeout = 0;
            db.AddInParameter(dbCommand, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);           
            db.AddInParameter(dbCommand, "DanWeiGuid", DbType.String, DanWeiGuid);


            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    // The outer key is taken from the raw value. A null BookMarkName still yields
                    // a key through DBNull.ToString, so such rows share one group while the item's
                    // BookMarkName stays null.
                    string key = dr["BookMarkName"].ToString();
                    Dictionary<string, PingBiao_TB_QdCSData> cs = null;
                    if (retList.ContainsKey(key))
                    {
                        cs = retList[key];
                    }
                    else
                    {
                        // A group is created the first time its bookmark appears and is reused for
                        // later rows with the same key.
                        cs = new Dictionary<string, PingBiao_TB_QdCSData>();
                            retList.Add(key, cs);
                    }

                    // New items share this loader's QingBiaoBase.
                    PingBiao_TB_QdCSData item = new PingBiao_TB_QdCSData(this._QBase);
                    item.BiaoDuanGuid = BiaoDuanGuid;
                    // Each column is copied only when it is not DBNull, so a null leaves the
                    // property at its default: null for strings and 0 for CanShuNumber.
                    if (!Convert.IsDBNull(dr["BookMarkName"]))
                    {
                        item.BookMarkName = Convert.ToString(dr["BookMarkName"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiName"]))
                    {
                        item.DanWeiName = Convert.ToString(dr["DanWeiName"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiGcName"]))
                    {
                        item.DanWeiGcName = Convert.ToString(dr["DanWeiGcName"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiGcNo"]))
                    {
                        item.DanWeiGcNo = Convert.ToString(dr["DanWeiGcNo"]);
                    }
                    if (!Convert.IsDBNull(dr["CanShuNumber"]))
                    {
                        item.CanShuNumber = Convert.ToInt32(dr["CanShuNumber"]);
                    }
                    if (!Convert.IsDBNull(dr["CanShuData"]))
                    {
                        item.CanShuData = Convert.ToString(dr["CanShuData"]);
                    }
                    if (!Convert.IsDBNull(dr["BeiZhu"]))
                    {
                        item.BeiZhu = Convert.ToString(dr["BeiZhu"]);
                    }
                    if (!Convert.IsDBNull(dr["DanWeiGuid"]))
                    {
                        item.DanWeiGuid = Convert.ToString(dr["DanWeiGuid"]);
                    }
                    if (!Convert.IsDBNull(dr["CanShuName"]))
                    {
                        item.CanShuName = Convert.ToString(dr["CanShuName"]);
                    }
                    if (!Convert.IsDBNull(dr["CanShuNeedQB"]))
                    {
                        item.CanShuNeedQB = Convert.ToString(dr["CanShuNeedQB"]);
                    }
                    // Dictionary.Add throws on a repeated or null key, and the empty catch drops
                    // that row. Because rows arrive sorted, the first and lowest-numbered row for
                    // a name wins: rows (X, A, 1) and (X, A, 2) give retList["X"]["A"] with
                    // CanShuNumber 1. A row with a null CanShuName is discarded, but its bookmark
                    // group already exists, so a group can be empty.
                    try
                    {
                        cs.Add(item.CanShuName, item);
                    }
                    catch { }
                }
            }

            return retList;
        }        
    }
}
