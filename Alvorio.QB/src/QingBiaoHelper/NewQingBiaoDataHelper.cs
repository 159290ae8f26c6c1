/*
 * Loads bid-evaluation data from a SQLite project database into the shared GlobalQingBiao state.
 * Each SQL statement comes from a configured list and is looked up by table or type name plus the
 * project's area code, through three lookups that share one fallback pattern. GetQingBiaoDate
 * drives the load: it runs one pool query, then walks the visible data-sourced check items and
 * fills error lists or bill lists for each. When asked, its total-price branch also runs the
 * control-price comparison methods; these read the two static bill lists that branch has just
 * filled, so they must run after it. GetDataTable and DatabTableToList are the shared query and
 * row-to-object steps, and BiddingFeature loads the bid header information separately.
 */
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// 新案例 项目清标数据获取帮助类
    /// </summary>
    public class NewQingBiaoDataHelper
    {
        #region 清单
        /// <summary>
        /// 清单文件工程量清单类
        /// </summary>
        static List<QD_TB_QingDan> LstQDTBQingDan = null;

        /// <summary>
        /// 措施费工程量清单类
        /// </summary>
        static List<QD_TB_QingDan> LstQDCsfQingDan = null;

        #endregion

        #region 获取报审节次配置信息

        /// <summary>
        /// Returns the configured section entry whose Table equals tableName and whose XiaQu
        /// matches the project's AreaCode. If none matches, it runs a second query over the same
        /// list with an empty-string XiaQu test and returns its first hit. If both queries find
        /// nothing it returns null; GetQingBiaoDate then logs and skips that item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QingBiao_Sql_BSJC GetBsjcSqlInfo(string tableName)
        {
            var query = (from o in GlobalQingBiao.gSql.newCheckSql.listNewCheckSqlBsjc
                         where o.Table == tableName && o.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)
                         select o).ToList();
            // ToList never returns null, so only the Count test decides here; when several entries
            // match, the first one in list order wins.
            if (query == null || query.Count == 0)
            {
                var fallbackQuery = (from o in GlobalQingBiao.gSql.newCheckSql.listNewCheckSqlBsjc
                              where o.Table == tableName && o.XiaQu.Contains("")
                              select o).ToList();

                if (fallbackQuery != null && fallbackQuery.Count > 0)
                {
                    return fallbackQuery.First();
                }

                return null;
            }
            else
            {
                return query.First();
            }
        }
        #endregion

        #region 获取 控制价 SQL语句信息
        /// <summary>
        /// 获取 控制价 SQL语句信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QingBiao_Sql_KZJ GetKzjSqlInfo(string type)
        {
            // Same two-step lookup as GetBsjcSqlInfo, but keyed by Type over listNewCheckSqlKzj.
            // GetQingBiaoTbZj and GetQingBiaoCsfHj throw when it returns null, and their own catch
            // blocks log the error.
            var query = (from o in GlobalQingBiao.gSql.newCheckSql.listNewCheckSqlKzj
                         where o.Type == type && o.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)
                         select o).ToList();

            if (query == null || query.Count == 0)
            {
                var fallbackQuery = (from o in GlobalQingBiao.gSql.newCheckSql.listNewCheckSqlKzj
                              where o.Type == type && o.XiaQu.Contains("")
                              select o).ToList();

                if (fallbackQuery != null && fallbackQuery.Count > 0)
                {
                    return fallbackQuery.First();
                }

                return null;
            }
            else
            {
                return query.First();
            }
        }
        #endregion

        #region 获取 投标头SQL语句信息
        /// <summary>
        /// 获取 投标头SQL语句信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QingBiao_Sql_TBTZ GetTbtzSqlInfo(string type)
        {
            // Same two-step lookup keyed by Type over listNewCheckSqlTbtz; BiddingFeature turns a
            // null result into an exception that its catch logs.
            var query = (from o in GlobalQingBiao.gSql.newCheckSql.listNewCheckSqlTbtz
                         where o.Type == type && o.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)
                         select o).ToList();

            if (query == null || query.Count == 0)
            {
                var fallbackQuery = (from o in GlobalQingBiao.gSql.newCheckSql.listNewCheckSqlTbtz
                              where o.Type == type && o.XiaQu.Contains("")
                              select o).ToList();

                if (fallbackQuery != null && fallbackQuery.Count > 0)
                {
                    return fallbackQuery.First();
                }

                return null;
            }
            else
            {
                return query.First();
            }
        }
        #endregion

        #region 获取清标数据
        /// <summary>
        /// 获取清标数据
        /// </summary>
        /// <param name="db"></param>
        /// <param name="IsShowKzj"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetQingBiaoDate(DBOperateBase db, bool IsShowKzj)
        {
            // Any exception, including a null pool lookup on the next lines, ends the whole load
            // and is only logged. Items after the failing one stay unfilled, and the caller gets
            // no signal.
            try
            {
                QingBiao_Sql_BSJC bsjcSqlInfo = null;
                string sLog = "";
                // The same string serves as the configuration name for the pool statement.
                sLog = "获取节次单数";
                // The statement configured under this name gives the pool that each section below
                // filters by ErrorCode.
                DataTable dt = GetDataTable(db, GetBsjcSqlInfo(sLog).Sql);
                // The pool rows are mapped once; each error-list branch below keeps a filtered
                // subset of these same objects.
                List<QD_Data_Errors> lstDataErrors = OldQingBiaoDataHelper.DatabTableToList<QD_Data_Errors>(dt);

                // Only visible items whose ItemFrom is "datafrom" are loaded, in the order of
                // showDQCheckInfo; each item's Table is both the configuration name and the switch
                // key.
                foreach (QingBiao_Set_DQCheckInfoMx item in GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility && f.ItemFrom == "datafrom").ToList())
                {
                    bsjcSqlInfo = GetBsjcSqlInfo(item.Table);
                    if (bsjcSqlInfo == null)
                    {
                        Log.Write2LogFiles("未获取到" + item.Mc + "配置信息");
                        continue;
                    }

                    // Error-list branches replace their dictionary entry on every load, while the
                    // bill-list branches run their own configured statements.
                    switch (item.Table)
                    {
                        case "投标总价平均":
                            // ToList runs the filter at once, so the lambda reads bsjcSqlInfo as
                            // set for this item, before later branches reassign it.
                            GlobalQingBiao.gDate.DicQDDataErrors["投标总价平均"] = lstDataErrors.Where(s => s.ErrorCode == bsjcSqlInfo.ErrorCode).ToList();
                            Log.Write2LogFiles("获取控制比例");
                            break;
                        case "投标总价":
                            {
                                // Fills the static LstQDTBQingDan, which
                                // GetQingBiaoZongHeUnitPrice and GetQingBiaoLaborUnitPrice read
                                // later in this branch.
                                dt = GetDataTable(db, bsjcSqlInfo.Sql);
                                LstQDTBQingDan = DatabTableToList<QD_TB_QingDan>(dt);
                                // AddRange appends to whatever listQDTBQingDan already holds; the
                                // list is not cleared before this.
                                GlobalQingBiao.gDate.listQDTBQingDan.AddRange(LstQDTBQingDan);

                                //清单合并字典
                                bsjcSqlInfo = GetBsjcSqlInfo("措施费汇总");
                                // When the measure-fee summary statement is configured, its rows
                                // go into the static LstQDCsfQingDan, which
                                // GetQingBiaoCSZongHeUnitPrice reads. When it is not configured,
                                // the field keeps whatever value it held before.
                                if (bsjcSqlInfo != null)
                                {
                                    dt = GetDataTable(db, bsjcSqlInfo.Sql);
                                    LstQDCsfQingDan = DatabTableToList<QD_TB_QingDan>(dt);
                                    GlobalQingBiao.gDate.listQDTBQingDan.AddRange(LstQDCsfQingDan);
                                }
                                // After the merge, the global list keeps only rows with zero Dj
                                // and DanWeiGuid "da001". The static fields still hold the
                                // unfiltered rows that the comparison methods below use.
                                GlobalQingBiao.gDate.listQDTBQingDan = GlobalQingBiao.gDate.listQDTBQingDan.Where(x => x.Dj == 0 && x.DanWeiGuid == "da001").ToList();

                                // The comparison lists are replaced before the calls.
                                // GetQingBiaoLaborUnitPrice only appends, so this reset is what
                                // keeps its rows from piling up across loads. listKzjBj_CsfDj is
                                // not replaced here; it relies on the Clear inside
                                // GetQingBiaoCSZongHeUnitPrice.
                                if (IsShowKzj)
                                {
                                    GlobalQingBiao.gDate.listKzjBj_TbZj = new List<string>();
                                    GlobalQingBiao.gDate.listKzjBj_CsfHj = new List<string>();
                                    GlobalQingBiao.gDate.listKzjBj_TbDj = new List<QingBiao_Data_KzjBj_TbDj>();
                                    GlobalQingBiao.gDate.listKzjBj_RcjDj = new List<QingBiao_Data_KzjBj_RcjDj>();
                                    GetQingBiaoTbZj(db);
                                    GetQingBiaoZongHeUnitPrice(db);
                                    GetQingBiaoLaborUnitPrice(db);
                                    GetQingBiaoCSZongHeUnitPrice(db);
                                    GetQingBiaoCsfHj(db);
                                    // IsKzj is set after the five calls even when one of them
                                    // logged an error, because each call catches its own
                                    // exceptions.
                                    GlobalQingBiao.gPro.IsKzj = true;
                                }
                                Log.Write2LogFiles("获取清单");
                                break;
                            }
                        case "汇总差值比例":
                            GlobalQingBiao.gDate.DicQDDataErrors["汇总差值比例"] = lstDataErrors.Where(s => s.ErrorCode == bsjcSqlInfo.ErrorCode).ToList();
                            Log.Write2LogFiles("获取汇总差值比例");
                            break;
                        case "措施费汇总平均值":
                            // Measure-item rows go straight into listQDCsXmQingDan through the
                            // older helper's mapper, with no filtering.
                            dt = GetDataTable(db, bsjcSqlInfo.Sql);
                            GlobalQingBiao.gDate.listQDCsXmQingDan = OldQingBiaoDataHelper.DatabTableToList<QD_CsXm_QingDan>(dt);
                            Log.Write2LogFiles("获取措施费汇总平均值");
                            break;
                        case "投标单价低差":
                            GlobalQingBiao.gDate.DicQDDataErrors["投标单价低差"] = lstDataErrors.Where(s => s.ErrorCode == bsjcSqlInfo.ErrorCode).ToList();
                            Log.Write2LogFiles("获取投标单价低差");
                            break;
                        case "基础信息":
                            // Here the configured ErrorCode is tested with Contains against each
                            // row's code, so one configured value can cover several codes; only
                            // rows with IsOK equal to 0 are kept.
                            GlobalQingBiao.gDate.DicQDDataErrors["基础信息"] = lstDataErrors.Where(s => bsjcSqlInfo.ErrorCode.Contains(s.ErrorCode) && s.IsOK == 0).ToList();
                            Log.Write2LogFiles("获取节次单");
                            break;
                        case "人工费低差":
                            // Prefix match: every pool row whose ErrorCode starts with the
                            // configured code is kept.
                            GlobalQingBiao.gDate.DicQDDataErrors["人工费低差"] = lstDataErrors.Where(s => s.ErrorCode.StartsWith(bsjcSqlInfo.ErrorCode)).ToList();
                            Log.Write2LogFiles("获取人工费低差");
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("读取项目数据失败，请重新选择项目" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion



        #region 获取DataTable

        /// <summary>
        /// Runs sql as given, with no parameters, on db's connection, which must be a
        /// SQLiteConnection or the cast throws. The command timeout is 600 seconds. It fills a new
        /// DataTable and then calls db.CloseConn before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataTable GetDataTable(DBOperateBase db, string sql)
        {
            SQLiteDataAdapter dap = new SQLiteDataAdapter(sql, (SQLiteConnection)db.Connection);
            dap.SelectCommand.CommandTimeout = 600;
            DataTable dt = new DataTable();
            dap.Fill(dt);

            db.CloseConn();
            return dt;
        }
        #endregion

        #region 去泛型，DataTable转泛型List
        /// <summary>
        /// Maps each row to a new TResult by matching public property names to column names.
        /// Properties with no matching column are dropped once, up front, not per row. DBNull cells
        /// leave the property at its default. SetValue assigns the cell object as it is, so a cell
        /// whose runtime type differs from the property type makes reflection throw and ends the
        /// whole conversion. An empty table gives an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TResult> DatabTableToList<TResult>(DataTable dt) where TResult : class, new()
        {
            List<PropertyInfo> prlist = new List<PropertyInfo>();

            Array.ForEach(typeof(TResult).GetProperties(),
                p => { if (dt.Columns.IndexOf(p.Name) != -1) prlist.Add(p); });

            List<TResult> rlist = new List<TResult>();

            foreach (DataRow row in dt.Rows)
            {
                TResult ob = new TResult();

                prlist.ForEach(p =>
                {
                    if (row[p.Name] != DBNull.Value)
                        p.SetValue(ob, row[p.Name], null);
                });

                rlist.Add(ob);
            }

            return rlist;
        }

        #endregion

        #region 投标清单投标头信息
        /// <summary>
        /// 投标清单投标头信息
        /// </summary>
        /// <param name="_db">提供sql条件信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BiddingFeature(DBOperateBase _db)
        {
            // Replaces gTbtz_Qdxx with a fresh object holding empty strings and an empty message
            // list before any query, so a failed load still leaves a usable object.
            try
            {
                GlobalQingBiao.gDate.gTbtz_Qdxx = new QingBiao_Data_TbTz_Qdxx();
                GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage = new List<QingBiao_Data_TbTz_QingDanMessage>();
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";  //工程名称
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";  //招标代理
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";  //投标单位
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";  //投标总价
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";  //标段编码

                QingBiao_Sql_TBTZ BsjcSql = null;
                DataTable dt = null;

                //项目自定义
                if (GlobalQingBiao.gPro.AreaCode == "440300")
                {
                    // Only projects with AreaCode "440300" read the bidding-letter statement;
                    // other areas keep the empty header strings. Rows are label/value pairs:
                    // column 0 is the label and column 2 the value. The project name comes from
                    // column 1 of the first row.
                    BsjcSql = GetTbtzSqlInfo("BiddingLetter");
                    if (BsjcSql == null)
                    {
                        throw new Exception("配置投标函文件出错，联系公司");
                    }
                    dt = GetDataTable(_db, BsjcSql.Sql);
                    if (dt.Rows.Count > 0)
                    {
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = dt.Rows[0][1].ToString();  //工程名称
                        // Labels other than the three known ones are ignored; if a label repeats,
                        // the last row wins.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i][0].ToString() == "投标函投标总价")
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = dt.Rows[i][2].ToString();
                            }
                            else if (dt.Rows[i][0].ToString() == "投标函招标代理")
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = dt.Rows[i][2].ToString();
                            }
                            else if (dt.Rows[i][0].ToString() == "投标函投标单位(签字,盖章)")
                            {
                                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = dt.Rows[i][2].ToString();
                            }
                        }
                    }
                    else
                    {
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                        GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                    }
                    GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
                }

                // The header statement runs for every area; if it is not configured, the exception
                // is caught below.
                BsjcSql = GetTbtzSqlInfo("BiddingFeature");
                if (BsjcSql == null)
                {
                    throw new Exception("配置投标头文件出错，联系公司");
                }
                dt = GetDataTable(_db, BsjcSql.Sql);      //获取投标头
                // Each row becomes one message with a 1-based Xh, so three rows give Xh 1, 2 and
                // 3. Columns are read by position 0 to 3, so the configured SQL must return at
                // least four columns in that order.
                int count = dt.Rows.Count - 1;
                for (int i = 0; i <= count; i++)
                {
                    QingBiao_Data_TbTz_QingDanMessage message = new QingBiao_Data_TbTz_QingDanMessage();

                    message.Xh = i + 1; //序号
                    message.DwgcNo = dt.Rows[i][0].ToString();    //单位工程编号
                    message.Dwgc = dt.Rows[i][1].ToString();      //单位工程
                    message.Qdjmssh = dt.Rows[i][2].ToString();  //清单计算书号
                    message.MachineMac = dt.Rows[i][3].ToString();//MAC地址
                    GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage.Add(message);
                }
            }
            catch (Exception ex)
            {
                // On error the header strings are reset, but any messages already added to
                // listTbTz_QingDanMessage stay.
                Log.Write2LogFiles("项目标段" + ex.Message + Environment.NewLine + ex.StackTrace);
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdzbdl = "";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdxmmc = "";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbdw = "";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdtbzj = "";
                GlobalQingBiao.gDate.gTbtz_Qdxx.qdbdbm = "";
            }
        }
        #endregion

        #region 获取内部测算价低差
        /// <summary>
        /// 获取内部测算价低差
        /// </summary>
        /// <param name="_db"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetQingBiaoTbZj(DBOperateBase _db)
        {
            // Builds listKzjBj_TbZj from the second column of each returned row, followed by one
            // ratio. The row labelled 清标评分值 supplies sTbzj, read back from index 0 of the list;
            // any other row supplies sMan from index 1. So the statement must return the labelled
            // row first and exactly one other row.
            try
            {
                GlobalQingBiao.gDate.listKzjBj_TbZj.Clear(); //轮训前清除数据
                QingBiao_Sql_KZJ BsjcSql = GetKzjSqlInfo("全国平均满分");

                if (BsjcSql == null)
                {
                    throw new Exception("配置全国平均满分未获取到结果，联系公司");
                }
                DataTable dt = GetDataTable(_db, String.Format(BsjcSql.Sql));

                double sTbzj = 0;//投标总价
                double sMan = 0;//满分
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (dt.Rows[i][0].ToString() == "清标评分值")
                    {
                        GlobalQingBiao.gDate.listKzjBj_TbZj.Add(dt.Rows[i][1].ToString());
                        if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.listKzjBj_TbZj[0]))
                        {
                            sTbzj = Convert.ToDouble(GlobalQingBiao.gDate.listKzjBj_TbZj[0]);
                        }
                    }
                    else
                    {
                        GlobalQingBiao.gDate.listKzjBj_TbZj.Add(dt.Rows[i][1].ToString());
                        if (!string.IsNullOrEmpty(GlobalQingBiao.gDate.listKzjBj_TbZj[1]))
                        {
                            sMan = Convert.ToDouble(GlobalQingBiao.gDate.listKzjBj_TbZj[1]);
                        }
                    }
                }

                //百分比=（投标总价-满分）/满分
                if (sMan == 0)
                {
                    // A zero or empty full-score value gives "0" instead of dividing.
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add("0");
                }
                else
                {
                    // Example: sTbzj 105 and sMan 100 give (105 - 100) / 100 = 0.05, so the list
                    // ends up holding "105", "100" and "0.05".
                    double sbl = (sTbzj - sMan) / sMan;
                    GlobalQingBiao.gDate.listKzjBj_TbZj.Add(sbl.ToString("0.00"));
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取内部测算价低差" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion


        #region 获取综合单价

        /// <summary>
        /// 获取清标 【综合单价】
        /// </summary>
        /// <param name="_db">提供sql条件信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetQingBiaoZongHeUnitPrice(DBOperateBase _db)
        {
            try
            {
                // Rebuilds listKzjBj_TbDj from the static LstQDTBQingDan, so GetQingBiaoDate must
                // have filled that field first. Rows with DanWeiGuid "da001" become entries
                // numbered from 1 by k; rows with DanWeiGuid "BD001" then supply the comparison
                // price for entries with the same bill number.
                GlobalQingBiao.gDate.listKzjBj_TbDj.Clear();
                int k = 1;
                if (LstQDTBQingDan.Count > 0)
                {
                    LstQDTBQingDan.Where(x => x.DanWeiGuid == "da001").ToList().
                        ForEach(
                        s =>
                        {
                            GlobalQingBiao.gDate.listKzjBj_TbDj.Add(new QingBiao_Data_KzjBj_TbDj
                            {
                                DanWeiGCName = s.DanWeiGCName,
                                DanWeiGCNO = s.DanWeiGCNo,
                                QingDanName = s.Mc,
                                QingDanNO = s.Bh,
                                Row_ID = k++,
                                XiangMuTZ = s.Xmtz,
                                ZongHeUnitPrice = Convert.ToString(s.Dj),
                            });
                        });

                    //按清单编号写入控制合价及差值百分比
                    LstQDTBQingDan.Where(x => x.DanWeiGuid == "BD001").ToList().
                        ForEach(
                        s =>
                        {
                            GlobalQingBiao.gDate.listKzjBj_TbDj.ForEach(f =>
                            {
                                // Matching is by QingDanNO alone, so every entry with that number,
                                // in any unit project, takes the value; a later BD001 row with the
                                // same number overwrites an earlier one.
                                if (f.QingDanNO == s.Bh)
                                {
                                    f.ZongHeTotalPrice = string.IsNullOrEmpty(Convert.ToString(s.Dj)) ? "0" : Convert.ToString(s.Dj);
                                    // Example: unit price 110 against a comparison price of 100
                                    // gives (110 - 100) / 100 = 0.10, shown as "0.10". A zero
                                    // comparison price shows 结果不出 instead of dividing.
                                    f.ShowUnitPercent = Convert.ToDouble(f.ZongHeTotalPrice) == 0 ? "结果不出" : ((Convert.ToDouble(f.ZongHeUnitPrice) - Convert.ToDouble(f.ZongHeTotalPrice)) / Convert.ToDouble(f.ZongHeTotalPrice)).ToString("0.00");
                                }
                            });
                        });

                    //预设 显示综合单价差
                    GlobalQingBiao.gDate.listKzjBj_TbDj.Where(y => string.IsNullOrEmpty(y.ShowUnitPercent)).ToList().ForEach(x => x.ShowUnitPercent = "");
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取清标综合单价" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #region 获取清标人材机单价

        //根据取得的【清单列表】对比控制价。写入【GlobalQingBiao.gDate.listKzjBj_RcjDj】
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetQingBiaoLaborUnitPrice(DBOperateBase _db)
        {
            try
            {
                // Appends to listKzjBj_RcjDj without clearing it, relying on the fresh list
                // GetQingBiaoDate supplies. Bid rows have DanWeiGuid and BiaoDuanGuid both
                // "da001"; comparison rows have DanWeiGuid "da001" and BiaoDuanGuid "BD001".
                List<QD_TB_QingDan> listQDTBQingDan = new List<QD_TB_QingDan>();

                //将工料机放入集合中
                LstQDTBQingDan.ForEach(s =>
                {
                    if (s.DanWeiGuid == "da001" && s.BiaoDuanGuid == "da001")
                        listQDTBQingDan.Add(s);
                });

                listQDTBQingDan.ForEach(s =>
                {
                    GlobalQingBiao.gDate.listKzjBj_RcjDj.Add(new QingBiao_Data_KzjBj_RcjDj
                    {
                        DanWeiGCName = s.DanWeiGCName,
                        DanWeiGCNO = s.DanWeiGCNo,
                        QingDanName = s.Mc,
                        QingDanNO = s.Bh,
                        XiangMuTZ = s.Xmtz,
                        LaborUnitPrice = Convert.ToString(s.Rgf),
                        MaterialUnitPrice = Convert.ToString(s.Clf),
                        MachineUnitPrice = Convert.ToString(s.Jxf),
                        OverheadUnitPrice = Convert.ToString(s.Glf),
                    });
                });

                List<QD_TB_QingDan> LstQDTBQingDanBD001 = new List<QD_TB_QingDan>();
                LstQDTBQingDan.ForEach(s =>
                {
                    if (s.DanWeiGuid == "da001" && s.BiaoDuanGuid == "BD001")
                        LstQDTBQingDanBD001.Add(s);
                });

                //计算差值 百分比
                foreach (QingBiao_Data_KzjBj_RcjDj item in GlobalQingBiao.gDate.listKzjBj_RcjDj)
                {
                    // A comparison row must match both the bill number and the unit project
                    // number. With no match, kzj is null and every component shows 结果不出.
                    QD_TB_QingDan kzj = LstQDTBQingDanBD001.FirstOrDefault(o => o.Bh == item.QingDanNO && o.DanWeiGCNo == item.DanWeiGCNO);

                    // Blank bid strings count as zero, and each of the four components is compared
                    // on its own.
                    double tbLabor = Convert.ToDouble(string.IsNullOrEmpty(item.LaborUnitPrice) ? "0" : item.LaborUnitPrice);
                    double tbMachine = Convert.ToDouble(string.IsNullOrEmpty(item.MachineUnitPrice) ? "0" : item.MachineUnitPrice);
                    double tbMaterial = Convert.ToDouble(string.IsNullOrEmpty(item.MaterialUnitPrice) ? "0" : item.MaterialUnitPrice);
                    double tbOverhead = Convert.ToDouble(string.IsNullOrEmpty(item.OverheadUnitPrice) ? "0" : item.OverheadUnitPrice);

                    double kzLabor = Convert.ToDouble(kzj == null || string.IsNullOrEmpty(Convert.ToString(kzj.Rgf)) ? "0" : kzj.Rgf.ToString());
                    double kzMachine = Convert.ToDouble(kzj == null || string.IsNullOrEmpty(Convert.ToString(kzj.Jxf)) ? "0" : kzj.Jxf.ToString());
                    double kzMaterial = Convert.ToDouble(kzj == null || string.IsNullOrEmpty(Convert.ToString(kzj.Clf)) ? "0" : kzj.Clf.ToString());
                    double kzOverhead = Convert.ToDouble(kzj == null || string.IsNullOrEmpty(Convert.ToString(kzj.Glf)) ? "0" : kzj.Glf.ToString());

                    // Example: labor 50 against a comparison value of 40 gives (50 - 40) / 40 =
                    // 0.25, shown as "0.25".
                    item.ShowLaborUnitPrice = kzLabor == 0 ? "结果不出" : ((tbLabor - kzLabor) / kzLabor).ToString("0.00");
                    item.ShowMachineUnitPrice = kzMachine == 0 ? "结果不出" : ((tbMachine - kzMachine) / kzMachine).ToString("0.00");
                    item.ShowMaterialUnitPrice = kzMaterial == 0 ? "结果不出" : ((tbMaterial - kzMaterial) / kzMaterial).ToString("0.00");
                    item.ShowOverheadUnitPrice = kzOverhead == 0 ? "结果不出" : ((tbOverhead - kzOverhead) / kzOverhead).ToString("0.00");

                    // The price fields are then overwritten with the same ratio, unrounded. After
                    // this loop they no longer hold prices: anything that reads them later gets
                    // either the ratio or 结果不出.
                    item.LaborUnitPrice = kzLabor == 0 ? "结果不出" : Convert.ToString((tbLabor - kzLabor) / kzLabor);
                    item.MachineUnitPrice = kzMachine == 0 ? "结果不出" : Convert.ToString((tbMachine - kzMachine) / kzMachine);
                    item.MaterialUnitPrice = kzMaterial == 0 ? "结果不出" : Convert.ToString((tbMaterial - kzMaterial) / kzMaterial);
                    item.OverheadUnitPrice = kzOverhead == 0 ? "结果不出" : Convert.ToString((tbOverhead - kzOverhead) / kzOverhead);
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取清标人材机单价" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion



        #region  获取清标控制价措施费

        //根据取得的【措施费清单列表】对比控制价。写入【GlobalQingBiao.gDate.listKzjBj_CsfDj】
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetQingBiaoCSZongHeUnitPrice(DBOperateBase _db)
        {
            try
            {
                // Reads the static LstQDCsfQingDan set by GetQingBiaoDate. Both passes keep only
                // rows with JjcxId "BD001". Rows with DanWeiGuid "da001" become entries numbered
                // from 1; rows with DanWeiGuid "BD001" supply the comparison price for entries
                // with the same MeasureItemId.
                GlobalQingBiao.gDate.listKzjBj_CsfDj.Clear(); //轮训前清除数据
                int row_ID = 1;
                foreach (QD_TB_QingDan item in LstQDCsfQingDan)
                {
                    if (item.DanWeiGuid == "da001" && item.JjcxId == "BD001")
                    {
                        QingBiao_Data_KzjBj_CsfDj QingBiao_Data = new QingBiao_Data_KzjBj_CsfDj();

                        QingBiao_Data.DanWeiGCName = item.DanWeiGCName;  //单位工程名
                        QingBiao_Data.DanWeiGCNO = item.DanWeiGCNo; //单位工程编号
                        QingBiao_Data.MeasureItemName = item.Mc;  //费用名称
                        QingBiao_Data.MeasureItemId = item.Bh;  //费用编号
                        QingBiao_Data.Row_ID = row_ID++;    //序号
                        QingBiao_Data.Xmtz = item.Xmtz;  //费用项目特征
                        QingBiao_Data.ZongHeUnitPrice = Convert.ToDouble(item.Dj);

                        GlobalQingBiao.gDate.listKzjBj_CsfDj.Add(QingBiao_Data);
                    }
                }
                foreach (QD_TB_QingDan item in LstQDCsfQingDan)
                {
                    if (item.DanWeiGuid == "BD001" && item.JjcxId == "BD001")
                    {
                        foreach (QingBiao_Data_KzjBj_CsfDj QingBiao_Data_gdfy in GlobalQingBiao.gDate.listKzjBj_CsfDj)
                        {
                            // Matching is by fee number alone, so entries from different unit
                            // projects that share a number all take the same comparison price.
                            if (QingBiao_Data_gdfy.MeasureItemId != item.Bh)
                            {
                                continue;
                            }
                            QingBiao_Data_gdfy.ZongHeTotalPrice = Convert.ToDouble(item.Dj);
                            // Example: 1200 against 1000 gives (1200 - 1000) / 1000 = 0.20. A zero
                            // comparison price leaves an empty string rather than 结果不出, and
                            // entries that never match keep ShowUnitPercent unset.
                            QingBiao_Data_gdfy.ShowUnitPercent = QingBiao_Data_gdfy.ZongHeTotalPrice == 0 ? "" : ((QingBiao_Data_gdfy.ZongHeUnitPrice - QingBiao_Data_gdfy.ZongHeTotalPrice) / QingBiao_Data_gdfy.ZongHeTotalPrice).ToString("0.00");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标平均值错误提示=" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #region 获取清标控制价汇总

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetQingBiaoCsfHj(DBOperateBase _db)
        {
            try
            {
                // Produces a three-item listKzjBj_CsfHj: the bid sum, the full-score sum, then the
                // ratio. Rows labelled 投标 add to bidTotal and every other row adds to fullScore,
                // so several rows of each kind are summed.
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Clear(); //轮训前清除数据
                QingBiao_Sql_KZJ BsjcSql = GetKzjSqlInfo("fsScoreFHj");
                if (BsjcSql == null)
                {
                    throw new Exception("配置fsScoreFHj未获取到结果，联系公司");
                }
                DataTable dt = GetDataTable(_db, BsjcSql.Sql);
                double bidTotal = 0;//投标
                double fullScore = 0;//满分
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (dt.Rows[i][0].ToString() == "投标")
                    {
                        // A value that is not a number throws inside the loop, before any Add, so
                        // the list stays empty after the Clear above.
                        bidTotal += Convert.ToDouble(dt.Rows[i][1].ToString());
                    }
                    else
                    {
                        fullScore += Convert.ToDouble(dt.Rows[i][1].ToString());
                    }
                }
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(bidTotal.ToString());
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(fullScore.ToString());

                //百分比=（投标总分-满分）/满分
                if (fullScore == 0)
                {
                    // A zero full-score sum gives "0" instead of dividing.
                    GlobalQingBiao.gDate.listKzjBj_CsfHj.Add("0");
                }
                else
                {
                    // Example: bid 95 and full score 100 give (95 - 100) / 100 = -0.05, stored as
                    // "-0.05".
                    double sbl = (bidTotal - fullScore) / fullScore;//正负百分比
                    GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(sbl.ToString("0.00"));
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取投标清标控制价汇总" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion
    }
}
