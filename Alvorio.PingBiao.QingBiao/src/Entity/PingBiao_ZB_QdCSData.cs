/*
 * Loads the parameter rows stored for one bid section from the PingBiao_ZB_QdCSData table and
 * groups them into nested dictionaries. Each instance carries a QingBiaoBase, whose Db supplies
 * the database connection for the query. GetItems joins the rows to PingBiao_ZB_Bd and keeps only
 * sections whose flag is 1 or 3 and whose del is not 1. It builds a new instance for each row,
 * sharing the caller's QingBiaoBase, and files it first under BelongXiaQuCode and then under
 * CanShuName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;

namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// One parameter row as plain get/set fields; GetItems fills only BiaoDuanGuid and the eight
    /// nullable text and number columns it reads, so BelongXiaQuCode, RowGuid, Row_ID and the
    /// operate fields stay at their defaults on loaded items.
    /// </summary>
    [Serializable]
    public class PingBiao_ZB_QdCSData
    {

        private string belongXiaQuCode;
        private string operateUserName;
        private DateTime operateDate;
        private int rowId;

        private string yearFlag;
        private string rowGuid;
        private string biaoDuanGuid;
        private string bookMarkName;

        private string danWeiGcName;

        private string danWeiGcNo;

        private int canShuNumber;
        private string canShuData;

        private string beiZhu;

        private string canShuName;

        private string canShuNeedQB;

        /// <summary>
        /// Source of the Database used by GetItems; every item GetItems creates receives this same
        /// reference.
        /// </summary>
        private QingBiaoBase bll;

        /// <summary>
        /// No field gets a value here except bll, so an instance built with a null qbBase throws on
        /// Db access as soon as GetItems runs.
        /// </summary>
        public PingBiao_ZB_QdCSData(QingBiaoBase qbBase)
        {
            bll = qbBase;
        }

        public string BelongXiaQuCode
        {
            get { return belongXiaQuCode; }
            set { belongXiaQuCode = value; }
        }

        public string OperateUserName
        {
            get { return operateUserName; }
            set { operateUserName = value; }
        }

        public DateTime OperateDate
        {
            get { return operateDate; }
            set { operateDate = value; }
        }

        public int Row_ID
        {
            get { return rowId; }
            set { rowId = value; }
        }

        public string YearFlag
        {
            get { return yearFlag; }
            set { yearFlag = value; }
        }

        public string RowGuid
        {
            get { return rowGuid; }
            set { rowGuid = value; }
        }

        public string BiaoDuanGuid
        {
            get
            {
                return biaoDuanGuid;
            }
            set
            {
                biaoDuanGuid = value;
            }
        }

        public string BookMarkName
        {
            get
            {
                return bookMarkName;
            }
            set
            {
                bookMarkName = value;
            }
        }

        public string DanWeiGcName
        {
            get
            {
                return danWeiGcName;
            }
            set
            {
                danWeiGcName = value;
            }
        }

        public string DanWeiGcNo
        {
            get
            {
                return danWeiGcNo;
            }
            set
            {
                danWeiGcNo = value;
            }
        }

        public int CanShuNumber
        {
            get
            {
                return canShuNumber;
            }
            set
            {
                canShuNumber = value;
            }
        }

        public string CanShuData
        {
            get
            {
                return canShuData;
            }
            set
            {
                canShuData = value;
            }
        }

        public string BeiZhu
        {
            get
            {
                return beiZhu;
            }
            set
            {
                beiZhu = value;
            }
        }

        public string CanShuName
        {
            get
            {
                return canShuName;
            }
            set
            {
                canShuName = value;
            }
        }

        public string CanShuNeedQB
        {
            get
            {
                return canShuNeedQB;
            }
            set
            {
                canShuNeedQB = value;
            }
        }

        /// <summary>
        /// Returns an outer dictionary keyed by BelongXiaQuCode, whose inner dictionaries are keyed
        /// by CanShuName; a section with no matching rows yields an empty outer dictionary rather
        /// than null.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_ZB_QdCSData>> GetItems(string BiaoDuanGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_ZB_QdCSData>> dic = new Dictionary<string, Dictionary<string, PingBiao_ZB_QdCSData>>();

            Database Db = bll.Db;

            // Picks the query text by comparing the provider factory's type name; on the Oracle
            // client the year condition on b is left out, and both versions sort by
            // BelongXiaQuCode.
            string sql = (Db.DbProviderFactory.ToString() != "Oracle.DataAccess.Client.OracleClientFactory") ?
                    "select a.* from PingBiao_ZB_QdCSData a join PingBiao_ZB_Bd b on a.biaoduanguid=b.rowguid and (b.flag=1 or b.flag=3) and b.del<>1 where a.BiaoDuanGuid=@BiaoDuanGuid and b.year=@nianFeng order by a.BelongXiaQuCode" :
                    "select a.* from PingBiao_ZB_QdCSData a join PingBiao_ZB_Bd b on a.biaoduanguid=b.rowguid and (b.flag=1 or b.flag=3) and b.del<>1 where a.BiaoDuanGuid=@BiaoDuanGuid order by a.BelongXiaQuCode";

            DbCommand dc = Db.GetSqlStringCommand(sql);
            // A CommandTimeout of 0 lets the query wait without any time limit instead of using
            // the provider default.
            dc.CommandTimeout = 0;
            // The parameter BiaoDuanGuid fills @BiaoDuanGuid and is also copied onto every
            // returned item, since that column is not read from the row.
            Db.AddInParameter(dc, "BiaoDuanGuid", DbType.String, BiaoDuanGuid);
            using (IDataReader dr = Db.ExecuteReader(dc))
            {
                while (dr.Read())
                {
                    // DBNull.ToString() returns an empty string, so rows with a null
                    // BelongXiaQuCode are grouped together under the key "".
                    string BelongXiaQuCode = dr["BelongXiaQuCode"].ToString();
                    // Reuses the inner dictionary for a code seen on an earlier row and creates it
                    // on first sight, so two rows with code "A" land in the same inner dictionary.
                    Dictionary<string, PingBiao_ZB_QdCSData> tmpDic = null;
                    if (dic.ContainsKey(BelongXiaQuCode))
                    {
                        tmpDic = dic[BelongXiaQuCode];
                    }
                    else
                    {
                        tmpDic = new Dictionary<string, PingBiao_ZB_QdCSData>();
                        dic.Add(BelongXiaQuCode, tmpDic);
                    }

                    PingBiao_ZB_QdCSData data = new PingBiao_ZB_QdCSData(bll);
                    data.BiaoDuanGuid = BiaoDuanGuid;

                    // Each column is copied only when it is not DBNull; otherwise the string stays
                    // null and CanShuNumber stays 0.
                    if (!Convert.IsDBNull(dr["BookMarkName"]))
                    {
                        data.BookMarkName = Convert.ToString(dr["BookMarkName"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGcName"]))
                    {
                        data.DanWeiGcName = Convert.ToString(dr["DanWeiGcName"]);
                    }

                    if (!Convert.IsDBNull(dr["DanWeiGcNo"]))
                    {
                        data.DanWeiGcNo = Convert.ToString(dr["DanWeiGcNo"]);
                    }

                    if (!Convert.IsDBNull(dr["CanShuNumber"]))
                    {
                        data.CanShuNumber = Convert.ToInt32(dr["CanShuNumber"]);
                    }

                    if (!Convert.IsDBNull(dr["CanShuData"]))
                    {
                        data.CanShuData = Convert.ToString(dr["CanShuData"]);
                    }

                    if (!Convert.IsDBNull(dr["BeiZhu"]))
                    {
                        data.BeiZhu = Convert.ToString(dr["BeiZhu"]);
                    }

                    if (!Convert.IsDBNull(dr["CanShuName"]))
                    {
                        data.CanShuName = Convert.ToString(dr["CanShuName"]);
                    }

                    if (!Convert.IsDBNull(dr["CanShuNeedQB"]))
                    {
                        data.CanShuNeedQB = Convert.ToString(dr["CanShuNeedQB"]);
                    }
                    // Dictionary.Add throws on a key already present or a null key, and the empty
                    // catch discards that. So within one BelongXiaQuCode the first row with a
                    // given CanShuName wins and later duplicates are dropped, and rows whose
                    // CanShuName is null are never stored.
                    try
                    {
                        tmpDic.Add(data.CanShuName, data);
                    }
                    catch
                    { }
                }
            }

            // The reader is disposed by the using block before the grouped result is returned.
            return dic;
        }
    }
}
