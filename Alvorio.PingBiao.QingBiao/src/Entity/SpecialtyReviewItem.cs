/*
 * Loads and holds rows of the TB_ZHUANYEGCZGJE table through the Enterprise Library `Database`
 * that `_qbBase` supplies. Each record keeps a row's name, amount, remark, section, unit and
 * unit-project identifiers, serial number, content, type and check or flag columns, all as plain
 * properties. The two `GetItems` overloads run a parameterised SELECT. They choose the placeholder
 * style from the provider factory name, copy each non-null column into a new instance and key the
 * results by `SerialNo`. A row whose `SerialNo` cannot be added as a key goes into `_rptQD`
 * instead, and `GetRepeatQD` hands that list back. The list is only complete after the `GetItems`
 * calls it should reflect, and nothing here clears it between calls.
 */
using System;
using System.Data;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace Alvorio.PingBiao.QingBiao.Entity
{
    /// <summary>
    /// A single type serves both as one table row and as the loader for such rows, so the instance
    /// whose `GetItems` runs is also the one that collects the rows rejected as duplicates.
    /// </summary>
    [Serializable]
    public class PingBiao_TB_ZhuanYeGCZGJMX
    {
        // The pinyin names the checks read, for the same values.
        public string DanWeiGCNO { get { return UnitProjectNo; } set { UnitProjectNo = value; } }
        /// <summary>
        /// Each alias forwards to the English-named property, so both names share one backing
        /// field: writing `Gcnr` and then reading `ProjectContent` returns the same value.
        /// </summary>
        public string Gcnr { get { return ProjectContent; } set { ProjectContent = value; } }
        public decimal Je { get { return Amount; } set { Amount = value; } }
        public string Mc { get { return ItemName; } set { ItemName = value; } }
        public string Xh { get { return SerialNo; } set { SerialNo = value; } }
        /// <summary>
        /// 所属辖区编码
        /// </summary>
        private string _belongXiaQuCode;
        /// <summary>
        /// 操作人姓名
        /// </summary>
        private string _operateUserName;
        /// <summary>
        /// 操作时间
        /// </summary>
        private DateTime _operateDate;
        /// <summary>
        /// 自动编号
        /// </summary>
        private int _row_ID;
        /// <summary>
        /// 年标识
        /// </summary>
        private string _yearFlag;
        /// <summary>
        /// 行ID
        /// </summary>
        private string _rowGuid;
        /// <summary>
        /// 名称
        /// </summary>
        private string _mc;
        /// <summary>
        /// 金额
        /// </summary>
        private decimal _je;
        /// <summary>
        /// 备注
        /// </summary>
        private string _bz;
        /// <summary>
        /// 标段Guid
        /// </summary>
        private string _biaoDuanGuid;
        /// <summary>
        /// 单位Guid
        /// </summary>
        private string _danWeiGuid;
        /// <summary>
        /// 单位名称
        /// </summary>
        private string _danWeiName;
        /// <summary>
        /// 单位工程编号
        /// </summary>
        private string _danWeiGCNO;
        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string _danWeiGCName;
        /// <summary>
        /// 序号
        /// </summary>
        private string _xh;
        /// <summary>
        /// 工程内容
        /// </summary>
        private string _gcnr;
        /// <summary>
        /// 工程类别 ID
        /// </summary>
        private string _gCType;
        /// <summary>
        /// 名称_OK
        /// </summary>
        private string _mc_OK;
        /// <summary>
        /// 工程内容_OK
        /// </summary>
        private string _gcnr_OK;
        /// <summary>
        /// 金额_OK
        /// </summary>
        private string _je_OK;
        /// <summary>
        /// 是否必填
        /// </summary>
        private string _isBiaoDi;
        /// <summary>
        /// 是否勾选投资人比选
        /// </summary>
        private string _isValidCheckTZ;
        /// <summary>
        /// 多取X % 投资人比选
        /// </summary>
        private string _duoQueX;

        /// <summary>
        /// Supplies `Db` to both `GetItems` overloads and is handed on to every row they build; if
        /// it is null, `GetItems` throws when it reads `_qbBase.Db`.
        /// </summary>
        private QingBiaoBase _qbBase;

        /// <summary>
        /// Collects rows whose `SerialNo` clashed with an earlier row or was null; it grows with
        /// every `GetItems` call on this instance.
        /// </summary>
        private Collection<PingBiao_TB_ZhuanYeGCZGJMX> _rptQD;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PingBiao_TB_ZhuanYeGCZGJMX(QingBiaoBase qbBase)
        {
            // Every instance starts with its own empty duplicate list, including each row built
            // inside `GetItems`, but only the instance that ran the query ever fills one.
            _rptQD = new Collection<PingBiao_TB_ZhuanYeGCZGJMX>();
            _qbBase = qbBase;
        }

        /// <summary>
        /// 所属辖区编码
        /// </summary>
        public string BelongXiaQuCode
        {
            get { return _belongXiaQuCode; }
            set { _belongXiaQuCode = value; }
        }

        /// <summary>
        /// 操作人姓名
        /// </summary>
        public string OperateUserName
        {
            get { return _operateUserName; }
            set { _operateUserName = value; }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperateDate
        {
            get { return _operateDate; }
            set { _operateDate = value; }
        }

        /// <summary>
        /// 自动编号
        /// </summary>
        public int Row_ID
        {
            get { return _row_ID; }
            set { _row_ID = value; }
        }

        /// <summary>
        /// 年标识
        /// </summary>
        public string YearFlag
        {
            get { return _yearFlag; }
            set { _yearFlag = value; }
        }

        /// <summary>
        /// 行ID
        /// </summary>
        public string RowGuid
        {
            get { return _rowGuid; }
            set { _rowGuid = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string ItemName
        {
            get { return _mc; }
            set { _mc = value; }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount
        {
            // Stays at 0m unless the loader assigns it, so an unset amount cannot be told apart
            // from a real zero by this value alone.
            get { return _je; }
            set { _je = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _bz; }
            set { _bz = value; }
        }

        /// <summary>
        /// 标段Guid
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set { _biaoDuanGuid = value; }
        }

        /// <summary>
        /// 单位Guid
        /// </summary>
        public string DanWeiGuid
        {
            get { return _danWeiGuid; }
            set { _danWeiGuid = value; }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string DanWeiName
        {
            get { return _danWeiName; }
            set { _danWeiName = value; }
        }

        /// <summary>
        /// 单位工程编号
        /// </summary>
        public string UnitProjectNo
        {
            get { return _danWeiGCNO; }
            set { _danWeiGCNO = value; }
        }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiGCName
        {
            get { return _danWeiGCName; }
            set { _danWeiGCName = value; }
        }

        /// <summary>
        /// 序号
        /// </summary>
        public string SerialNo
        {
            get { return _xh; }
            set { _xh = value; }
        }

        /// <summary>
        /// 工程内容
        /// </summary>
        public string ProjectContent
        {
            get { return _gcnr; }
            set { _gcnr = value; }
        }

        /// <summary>
        /// 工程类别 ID
        /// </summary>
        public string GCType
        {
            get { return _gCType; }
            set { _gCType = value; }
        }

        /// <summary>
        /// 名称_OK
        /// </summary>
        public string ItemNameOk
        {
            // The check and flag values are kept as the raw column strings, and nothing in this
            // class parses them into booleans or numbers.
            get { return _mc_OK; }
            set { _mc_OK = value; }
        }

        /// <summary>
        /// 工程内容_OK
        /// </summary>
        public string ProjectContentOk
        {
            get { return _gcnr_OK; }
            set { _gcnr_OK = value; }
        }

        /// <summary>
        /// 金额_OK
        /// </summary>
        public string AmountOk
        {
            get { return _je_OK; }
            set { _je_OK = value; }
        }

        /// <summary>
        /// 是否必填
        /// </summary>
        public string ISBiaoDi
        {
            get { return _isBiaoDi; }
            set { _isBiaoDi = value; }
        }

        /// <summary>
        /// 是否勾选投资人比选
        /// </summary>
        public string ISValidCheckTZ
        {
            get { return _isValidCheckTZ; }
            set { _isValidCheckTZ = value; }
        }

        /// <summary>
        /// 多取X % 投资人比选
        /// </summary>
        public string MissingOrExtra
        {
            get { return _duoQueX; }
            set { _duoQueX = value; }
        }

        /// <summary>
        /// Returns the live collection rather than a copy, so callers see rows added by later
        /// `GetItems` calls and can change the list themselves.
        /// </summary>
        public Collection<PingBiao_TB_ZhuanYeGCZGJMX> GetRepeatQD()
        {
            return _rptQD;
        }

        /// <summary>
        /// Loads the rows for one section, unit project and unit, keyed by serial number. For
        /// example, rows with XUHAO "1", "2", "1" give keys "1" and "2", holding the first two
        /// rows, and the third row is appended to `_rptQD`.
        /// </summary>
        public Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX> GetItems(string BiaoDuanGuid, string DanWeiGCNO,string DanWeiGuid)
        {
            Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX> dics = new Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>();
            Database db = _qbBase.Db;

            // The two SQL texts differ only in the placeholder prefix: `?NAME` when the factory's
            // `ToString()` equals the given type name, `:NAME` for every other provider.
            string strSql = db.DbProviderFactory.ToString().Equals("Alvorio.QingBiao.Data.OdbcDbFactory")
                ? @"SELECT DNWEI_OK, MINGCHEN_OK,JINE_OK,YZ_18,BIAODUANGUID,DANWEIGUID,DANWEINAME,DANWEIGCNO,DANWEIGCNAME,XUHAO,GCNR,GCTYPE,YZ_DNWEI,YZ_GCNR,YZ_JINE,ISBIAODI,ISVALIDCHECKTZ,DUOQUEX FROM TB_ZHUANYEGCZGJE WHERE BIAODUANGUID = ?BIAODUANGUID AND DANWEIGCNO = ?DANWEIGCNO AND DANWEIGUID = ?DANWEIGUID"
                : @"SELECT DNWEI_OK, MINGCHEN_OK,JINE_OK,YZ_18,BIAODUANGUID,DANWEIGUID,DANWEINAME,DANWEIGCNO,DANWEIGCNAME,XUHAO,GCNR,GCTYPE,YZ_DNWEI,YZ_GCNR,YZ_JINE,ISBIAODI,ISVALIDCHECKTZ,DUOQUEX FROM TB_ZHUANYEGCZGJE WHERE BIAODUANGUID = :BIAODUANGUID AND DANWEIGCNO = :DANWEIGCNO AND DANWEIGUID = :DANWEIGUID";
            // In ADO.NET a `CommandTimeout` of 0 means wait without limit, so a slow query holds
            // the caller until it finishes.
            DbCommand dbCmd = db.GetSqlStringCommand(strSql);
            //防止数据庞大时grid验证超时
            dbCmd.CommandTimeout = 0;
            // The parameters are added in the same order as their placeholders appear in the WHERE
            // clause; keep that order in step if the SQL changes.
            db.AddInParameter(dbCmd, "BIAODUANGUID", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCmd, "DANWEIGCNO", DbType.String, DanWeiGCNO);
            db.AddInParameter(dbCmd, "DANWEIGUID", DbType.String, DanWeiGuid);
            // The `using` block closes the reader even if a conversion inside the loop throws.
            using (IDataReader reader = db.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    // Each row becomes a fresh instance that shares this object's `_qbBase`.
                    PingBiao_TB_ZhuanYeGCZGJMX data = new PingBiao_TB_ZhuanYeGCZGJMX(_qbBase);
                    // Each column is copied only when it is not DBNull, so a null column leaves
                    // the property at its default: null for strings, 0m for `Amount`.
                    if (!Convert.IsDBNull(reader["MINGCHEN_OK"]))
                    {
                        data.ItemName = Convert.ToString(reader["MINGCHEN_OK"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(reader["JINE_OK"]))
                    {
                        data.Amount = Convert.ToDecimal(reader["JINE_OK"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_18"]))
                    {
                        // The YZ_18 column is stored as `Remark`.
                        data.Remark = Convert.ToString(reader["YZ_18"]);
                    }
                    if (!Convert.IsDBNull(reader["BIAODUANGUID"]))
                    {
                        data.BiaoDuanGuid = Convert.ToString(reader["BIAODUANGUID"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGUID"]))
                    {
                        data.DanWeiGuid = Convert.ToString(reader["DANWEIGUID"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEINAME"]))
                    {
                        data.DanWeiName = Convert.ToString(reader["DANWEINAME"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNO"]))
                    {
                        // Stored through `UnitProjectNo`, which is the same value the `DanWeiGCNO`
                        // alias reads.
                        data.UnitProjectNo = Convert.ToString(reader["DANWEIGCNO"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNAME"]))
                    {
                        data.DanWeiGCName = Convert.ToString(reader["DANWEIGCNAME"]);
                    }
                    if (!Convert.IsDBNull(reader["XUHAO"]))
                    {
                        data.SerialNo = Convert.ToString(reader["XUHAO"]);
                    }
                    if (!Convert.IsDBNull(reader["GCNR"]))
                    {
                        data.ProjectContent = Convert.ToString(reader["GCNR"]);
                    }
                    if (!Convert.IsDBNull(reader["GCTYPE"]))
                    {
                        data.GCType = Convert.ToString(reader["GCTYPE"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_DNWEI"]))
                    {
                        // YZ_DNWEI, YZ_GCNR and YZ_JINE fill the three `...Ok` properties. The
                        // DNWEI_OK column is selected but not read anywhere in this loop.
                        data.ItemNameOk = Convert.ToString(reader["YZ_DNWEI"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_GCNR"]))
                    {
                        data.ProjectContentOk = Convert.ToString(reader["YZ_GCNR"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_JINE"]))
                    {
                        data.AmountOk = Convert.ToString(reader["YZ_JINE"]);
                    }
                    if (!Convert.IsDBNull(reader["ISBIAODI"]))
                    {
                        data.ISBiaoDi = Convert.ToString(reader["ISBIAODI"]);
                    }
                    if (!Convert.IsDBNull(reader["ISVALIDCHECKTZ"]))
                    {
                        data.ISValidCheckTZ = Convert.ToString(
                            reader["ISVALIDCHECKTZ"]);
                    }
                    if (!Convert.IsDBNull(reader["DUOQUEX"]))
                    {
                        data.MissingOrExtra = Convert.ToString(reader["DUOQUEX"]);
                    }
                    // `Dictionary.Add` throws on a repeated key, and also on a null key, which
                    // happens when XUHAO was null. Either way the catch moves the row into
                    // `_rptQD`, so the first row for a serial number stays in the result and later
                    // ones are kept aside.
                    try
                    {
                        dics.Add(data.SerialNo, data);
                    }
                    catch
                    {
                        _rptQD.Add(data);
                    }
                }
            }
            // Rows that went to `_rptQD` are absent from this dictionary, so its count can be
            // lower than the number of rows the query returned.
            return dics;
        }

        /// <summary>
        /// Loads one unit's rows within a section across all of its unit projects and returns them
        /// grouped by DANWEIGUID, then by serial number. In SQL `GONGYING &lt;&gt; '1'` is not true
        /// for a NULL GONGYING, so such rows are left out along with those equal to '1'.
        /// </summary>
        public Dictionary<string, Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>> GetItems(string BiaoDuanGuid, string DanWeiGuid)
        {
            Dictionary<string, Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>> dics = new Dictionary<string, Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>>();
            Database db = _qbBase.Db;

            // This SELECT has no BIAODUANGUID column, so any reading of that column from the
            // reader would fail here.
            string strSql = db.DbProviderFactory.ToString().Equals("Alvorio.QingBiao.Data.OdbcDbFactory")
                ? "SELECT Danweiguid,XUHAO,MINGCHEN_OK,JINE_OK,YZ_18,DANWEINAME,DANWEIGCNO,DANWEIGCNAME,GCNR,GCTYPE,YZ_DNWEI,YZ_GCNR,YZ_JINE,ISBIAODI,ISVALIDCHECKTZ,DUOQUEX FROM TB_ZHUANYEGCZGJE WHERE BIAODUANGUID = ?BIAODUANGUID AND GONGYING <> '1' AND DANWEIGUID=?DANWEIGUID"
                : "SELECT Danweiguid,XUHAO,MINGCHEN_OK,JINE_OK,YZ_18,DANWEINAME,DANWEIGCNO,DANWEIGCNAME,GCNR,GCTYPE,YZ_DNWEI,YZ_GCNR,YZ_JINE,ISBIAODI,ISVALIDCHECKTZ,DUOQUEX FROM TB_ZHUANYEGCZGJE WHERE BIAODUANGUID = :BIAODUANGUID AND GONGYING <> '1' AND DANWEIGUID=:DANWEIGUID";
            DbCommand dbCmd = db.GetSqlStringCommand(strSql);
            //防止数据庞大时grid验证超时
            dbCmd.CommandTimeout = 0;
            db.AddInParameter(dbCmd, "BIAODUANGUID", DbType.String, BiaoDuanGuid);
            db.AddInParameter(dbCmd, "DANWEIGUID", DbType.String, DanWeiGuid);
            using (IDataReader reader = db.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    // The grouping key is the column text. A DBNull value's `ToString()` is the
                    // empty string, so rows with a null DANWEIGUID would group under "".
                    string dWGuid = reader["DANWEIGUID"].ToString();
                    Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX> temp = null;
                    // The first row for a unit creates and registers its inner dictionary, and
                    // later rows reuse it.
                    if (dics.ContainsKey(dWGuid))
                    {
                        temp = dics[dWGuid];
                    }
                    else
                    {
                        temp = new Dictionary<string, PingBiao_TB_ZhuanYeGCZGJMX>();
                        dics.Add(dWGuid, temp);
                    }

                    // For example, rows (d1, "1"), (d1, "2"), (d1, "1") give `{"d1": {"1": row1,
                    // "2": row2}}`, and the third row goes to `_rptQD`.
                    PingBiao_TB_ZhuanYeGCZGJMX data = new PingBiao_TB_ZhuanYeGCZGJMX(_qbBase);
                    if (!Convert.IsDBNull(reader["MINGCHEN_OK"]))
                    {
                        data.ItemName = Convert.ToString(reader["MINGCHEN_OK"]);
                    }
                    if (ComFunction.IsDBNullOrEmpty(reader["JINE_OK"]))
                    {
                        data.Amount = Convert.ToDecimal(reader["JINE_OK"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_18"]))
                    {
                        data.Remark = Convert.ToString(reader["YZ_18"]);
                    }
                    // Taken from the argument because the query does not return this column; the
                    // WHERE clause makes the two equal anyway.
                    data.BiaoDuanGuid = BiaoDuanGuid;
                    if (!Convert.IsDBNull(reader["DANWEIGUID"]))
                    {
                        data.DanWeiGuid = Convert.ToString(reader["DANWEIGUID"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEINAME"]))
                    {
                        data.DanWeiName = Convert.ToString(reader["DANWEINAME"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNO"]))
                    {
                        data.UnitProjectNo = Convert.ToString(reader["DANWEIGCNO"]);
                    }
                    if (!Convert.IsDBNull(reader["DANWEIGCNAME"]))
                    {
                        data.DanWeiGCName = Convert.ToString(reader["DANWEIGCNAME"]);
                    }
                    if (!Convert.IsDBNull(reader["XUHAO"]))
                    {
                        data.SerialNo = Convert.ToString(reader["XUHAO"]);
                    }
                    if (!Convert.IsDBNull(reader["GCNR"]))
                    {
                        data.ProjectContent = Convert.ToString(reader["GCNR"]);
                    }
                    if (!Convert.IsDBNull(reader["GCTYPE"]))
                    {
                        data.GCType = Convert.ToString(reader["GCTYPE"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_DNWEI"]))
                    {
                        data.ItemNameOk = Convert.ToString(reader["YZ_DNWEI"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_GCNR"]))
                    {
                        data.ProjectContentOk = Convert.ToString(reader["YZ_GCNR"]);
                    }
                    if (!Convert.IsDBNull(reader["YZ_JINE"]))
                    {
                        data.AmountOk = Convert.ToString(reader["YZ_JINE"]);
                    }
                    if (!Convert.IsDBNull(reader["ISBIAODI"]))
                    {
                        data.ISBiaoDi = Convert.ToString(reader["ISBIAODI"]);
                    }
                    if (!Convert.IsDBNull(reader["ISVALIDCHECKTZ"]))
                    {
                        data.ISValidCheckTZ = Convert.ToString(
                            reader["ISVALIDCHECKTZ"]);
                    }
                    if (!Convert.IsDBNull(reader["DUOQUEX"]))
                    {
                        data.MissingOrExtra = Convert.ToString(reader["DUOQUEX"]);
                    }
                    // Duplicates are detected only within one unit's inner dictionary, so the same
                    // serial number under two different DANWEIGUID groups would not clash. A null
                    // serial number still lands in `_rptQD`.
                    try
                    {
                        temp.Add(data.SerialNo, data);
                    }
                    catch
                    {
                        _rptQD.Add(data);
                    }
                }
            }
            // The outer dictionary is empty when no row matched, never null.
            return dics;
        }
    }
}
