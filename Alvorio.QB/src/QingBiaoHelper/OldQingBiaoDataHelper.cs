/*
 * Loads bid-checking results and price comparison figures from a database into the shared lists of
 * GlobalQingBiao.gDate. Each query is picked from the configured SQL lists in GlobalQingBiao.gSql,
 * first by the current area code and then by an "All" fallback. GetQingBiaoDate runs one
 * configured query per visible check item and maps the rows onto model objects through the
 * reflection-based DatabTableToList, while the total-price, measure-fee, unit-price and tax
 * methods run their own queries and append display strings or computed ratios. The lookups read
 * GlobalQingBiao.gPro.AreaCode, so it and the SQL lists must be filled before any of these methods
 * run. ListToDatabTable and DataTableToDB go the other way, building a table from a model list and
 * passing it with a file path to DTableToSqlLite.ImportToSqliteBatch.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoCommon;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoHelper
{
    /// <summary>
    /// Static helpers only; all results go into the shared GlobalQingBiao.gDate lists rather than
    /// being returned, so callers read those lists after a call.
    /// </summary>
    public class OldQingBiaoDataHelper
    {
        /// <summary>
        /// 获取报送检查sql
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static string GetBsjcSql(string tableName)
        {
            // Stays empty when no configured entry matches, which GetQingBiaoDate treats as a
            // missing configuration.
            string sql = "";
            // An area entry matches when its XiaQu text contains the current area code, so one
            // entry can list several areas.
            var query = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            if (query == null || query.Count <= 0)
            {
                // Fallback entries must have XiaQu exactly equal to "All", unlike the substring
                // match used for area entries.
                query = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlBsjc.Where(k => k.Table == tableName && k.XiaQu == "All").ToList();
            }
            if (query != null && query.Count > 0)
            {
                // When several entries match, only the first in configuration order is used.
                sql = query.First().Sql;
            }
            return sql;
        }

        /// <summary>
        /// 获取扣总价sql
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static QingBiao_Sql_KZJ GetKzjSqlInfo(string type)
        {
            // Same area-first lookup as GetBsjcSql, but here the fallback also accepts any XiaQu
            // that merely contains "All".
            var query = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            if (query.Count <= 0)
            {
                query = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlKzj.Where(k => k.Type == type && k.XiaQu.Contains("All")).ToList();
            }
            if (0 < query.Count)
                return query.First();
            // Null tells callers the type is not configured; every caller in this class turns that
            // into an exception or a skipped step.
            return null;
        }

        /// <summary>
        /// 获取投标调整sql
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static QingBiao_Sql_TBTZ GetTbtzSqlInfo(string type)
        {
            // Same two-step lookup as GetKzjSqlInfo, applied to the bid-adjustment SQL list.
            var query = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains(GlobalQingBiao.gPro.AreaCode)).ToList();
            if (query.Count <= 0)
            {
                query = GlobalQingBiao.gSql.oldCheckSql.listOldCheckSqlTbtz.Where(k => k.Type == type && k.XiaQu.Contains("All")).ToList();
            }
            if (0 < query.Count)
                return query.First();
            return null;
        }

        /// <summary>
        /// 获取清标主要数据
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public static bool GetQingBiaoDate(Database db, string AreaCode)
        {
            // Any exception from a query, the dictionary load or the row mapping is caught below
            // and reported as a false result.
            try
            {
                // All result lists are replaced first, so lists for hidden or unlisted check items
                // end up empty rather than keeping data from an earlier load.
                GlobalQingBiao.gDate.listMeasureAccordCheck = new List<QingBiao_Date_MeasureAccordCheck>();
                GlobalQingBiao.gDate.listQingDanAccordCheck = new List<QingBiao_Date_QingDanAccordCheck>();
                GlobalQingBiao.gDate.listQingDanItem = new List<QingBiao_Date_QingDanItem>();

                GlobalQingBiao.gDate.listQuFeiCheck = new List<QingBiao_Date_QuFeiCheck>();
                GlobalQingBiao.gDate.listOtherAccordCheck = new List<QingBiao_Date_OtherAccordCheck>();
                GlobalQingBiao.gDate.listMathErrors = new List<QingBiao_Date_MathErrors>();
                GlobalQingBiao.gDate.listMeasuresXMCheck = new List<QingBiao_Date_MeasuresXMCheck>();

                // Maps numeric error-type codes to display names, used by getErrType for the two
                // consistency-check lists.
                Dictionary<string, string> dicErrorTypeCode = new Dictionary<string, string>();

                string sql = "select T_Code,T_Name from sys_DataDictionary where T_PCode='TBJGJC_LX' ";
                DbCommand dbCommand = db.GetSqlStringCommand(sql);
                DataView errorTypeView = db.ExecuteDataView(dbCommand);
                for (int i = 0; i < errorTypeView.Table.Rows.Count; i++)
                {
                    object[] tempS = errorTypeView.Table.Rows[i].ItemArray;
                    // Dictionary.Add throws on a repeated T_Code; the catch below then logs it and
                    // the whole load returns false.
                    dicErrorTypeCode.Add(tempS[0].ToString(), tempS[1].ToString());
                }

                //获取清标-查询模块
                foreach (var item in GlobalQingBiao.gSet.showDQCheckInfo.Where(f => f.IsVisibility == true && f.ItemFrom == "QingBiao").ToList())
                {
                    // Every visible QingBiao item needs its own SQL; the first missing one stops
                    // the whole load with false, leaving lists already filled by earlier items in
                    // place.
                    string bsjcSql = GetBsjcSql(item.Table);
                    if (string.IsNullOrEmpty(bsjcSql))
                    {
                        Log.Write2LogFiles("未获取到“" + item.Mc + "”检查项的查询语句，请检查清标配置");
                        return false;
                    }
                    // The query runs even for table names that the switch does not handle; those
                    // results are dropped in the default branch.
                    DataTable dt = GetDataTable(db, bsjcSql);
                    // The case labels must match the Table values in the check settings exactly; a
                    // label that differs sends its data to the default branch.
                    switch (item.Table)
                    {
                        case "其他符合性检查":
                            //检查结果_其他符合性检查
                            GlobalQingBiao.gDate.listOtherAccordCheck = DatabTableToList<QingBiao_Date_OtherAccordCheck>(dt);
                            Log.Write2LogFiles("其他符合性检查数据获取完成");
                            break;
                        case "数学性错误":
                            //检查结果_数学性错误
                            GlobalQingBiao.gDate.listMathErrors = DatabTableToList<QingBiao_Date_MathErrors>(dt);
                            Log.Write2LogFiles("数学性错误数据获取完成");
                            break;
                        case "工程措施项目":
                            //检查结果_工程措施项目
                            GlobalQingBiao.gDate.listMeasuresXMCheck = DatabTableToList<QingBiao_Date_MeasuresXMCheck>(dt);
                            Log.Write2LogFiles("工程措施项目数据获取完成");
                            break;
                        case "清单项目":
                            GlobalQingBiao.gDate.listQingDanItem = DatabTableToList<QingBiao_Date_QingDanItem>(dt);
                            Log.Write2LogFiles("清单项目数据获取完成");
                            break;
                        case "清单项目与清单项目符合性检查":
                            GlobalQingBiao.gDate.listQingDanAccordCheck = DatabTableToList<QingBiao_Date_QingDanAccordCheck>(dt);

                            foreach (var s in GlobalQingBiao.gDate.listQingDanAccordCheck)
                            {
                                // Replaces numeric error codes with their dictionary names in
                                // place, so the list holds display text from here on.
                                s.ErrorType = getErrType(s.ErrorType, dicErrorTypeCode);
                            }
                            Log.Write2LogFiles("清单项目符合性检查数据获取完成");
                            break;
                        case "工程措施项目与清单项目重复性检查":
                            GlobalQingBiao.gDate.listMeasureAccordCheck = DatabTableToList<QingBiao_Date_MeasureAccordCheck>(dt);
                            foreach (var s in GlobalQingBiao.gDate.listMeasureAccordCheck)
                            {
                                s.ErrorType = getErrType(s.ErrorType, dicErrorTypeCode);
                            }
                            Log.Write2LogFiles("工程措施项目符合性检查数据获取完成");
                            break;
                        case "趋费比较":
                            GlobalQingBiao.gDate.listQuFeiCheck = DatabTableToList<QingBiao_Date_QuFeiCheck>(dt);
                            GlobalQingBiao.gDate.listQuFeiCheck.ForEach(s =>
                            {
                                // Keeps a copy of the rate in the field used for display.
                                s.GuiDingFL_show = s.GuiDingFL;
                            });
                            Log.Write2LogFiles("趋费比较数据获取完成");
                            break;
                        default:
                            break;
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标数据获取失败:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Turns an error-type value into display text: blank gives "无", a whole number from 1 to
        /// 25 is looked up in the dictionary, and anything else comes back unchanged. For example
        /// "3" becomes the T_Name stored for T_Code "3", while "0", "30" or "A1" are returned as
        /// they are.
        /// </summary>
        private static string getErrType(object errType, Dictionary<string, string> errorTypeCodeDic)
        {
            string result = "";
            // The value is cast to string, so a non-string error type would throw here and fail
            // the whole GetQingBiaoDate load.
            if (!string.IsNullOrWhiteSpace((string)errType))
            {
                int fin = 0;
                int.TryParse((string)errType, out fin);
                if (fin > 0 && fin < 26)
                {
                    // The indexer throws KeyNotFoundException when a code in range has no
                    // dictionary row, which also fails the load through the caller's catch.
                    result = errorTypeCodeDic[(string)errType];
                }
                else
                {
                    result = (string)errType;
                }
            }
            else
            {
                result = "无";
            }

            return result;
        }
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(Database db, string sql)
        {
            // Runs the statement as plain SQL text with no parameters; callers build any values
            // into the string beforehand.
            DbCommand dbCommand = db.GetSqlStringCommand(sql);
            // ToTable copies the view into a standalone DataTable that callers can filter with
            // Select.
            return db.ExecuteDataView(dbCommand).ToTable();
        }

        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<TResult> DatabTableToList<TResult>(DataTable dt) where TResult : class, new()
        {
            // Only properties that have a column of the same name are kept, so extra columns are
            // ignored and unmatched properties keep their defaults.
            List<PropertyInfo> prlist = new List<PropertyInfo>();//定义一个属性列表来存储类的所有属性
            Array.ForEach(typeof(TResult).GetProperties(), p => { if (dt.Columns.IndexOf(p.Name) != -1) prlist.Add(p); });//把类的所有属性取到属性列表中。

            List<TResult> result = new List<TResult>();
            foreach (DataRow row in dt.Rows)
            {
                TResult ob = new TResult();
                // DBNull cells are skipped and leave the property at its default; SetValue throws
                // when a cell's type cannot be assigned to the property, and the exception reaches
                // the caller.
                prlist.ForEach(p => { if (row[p.Name] != DBNull.Value) p.SetValue(ob, row[p.Name], null); });//属性赋值
                result.Add(ob);
            }
            return result;
        }

        /// <summary>
        /// 将集合转换为DataTable
        /// </summary>
        /// <typeparam name="T">集合项类型</typeparam>
        /// <param name="items">集合</param>
        /// <returns>数据集(表)</returns>
        public static DataTable ListToDatabTable<T>(List<T> items)
        {
            // The table is named after the item type, and its columns follow the order of the
            // public instance properties.
            var tb = new DataTable(typeof(T).Name);

            //获取参数类型的属性(properties即字段)
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var prop in props)
            {
                //将属性类型添加为表格的列(DataTable判断Nullable类型有误, 故需转换)
                var type = GetCoreType(prop.PropertyType);
                // Nullable value types are unwrapped to their underlying type because a DataColumn
                // cannot take a Nullable<T> type.
                tb.Columns.Add(prop.Name, type);
            }

            foreach (var item in items)
            {
                //为数据行的所有单元项赋值
                var values = new object[props.Length];
                for (var i = 0; i < props.Length; i++)
                {
                    // Values go in property order, matching the column order set up above.
                    values[i] = props[i].GetValue(item, null);
                }
                tb.Rows.Add(values);
            }

            return tb;
        }
        /// <summary>
        /// Unwraps Nullable&lt;T&gt; to T, for example int? becomes int; reference types and plain
        /// value types come back unchanged, and null stays null.
        /// </summary>
        public static Type GetCoreType(Type t)
        {
            if (t == null || !IsNullable(t)) return t;
            if (t.IsValueType) { return Nullable.GetUnderlyingType(t); }
            else { return t; }
        }

        /// <summary>
        /// 判断空值类型
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static bool IsNullable(Type t)
        {
            // True for every reference type and for Nullable<T>; false for ordinary value types
            // such as int or DateTime.
            return !t.IsValueType || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }

        public static void DataTableToDB(DataTable dt, string dbPath, string tableName)
        {
            // The table and target table name are passed to the constructor, and the table again
            // with the file path to the batch import.
            DTableToSqlLite sqlLite = new DTableToSqlLite(dt, tableName);
            sqlLite.ImportToSqliteBatch(dt, dbPath);
        }
        #region 清标数据-投标总价

        /// <summary>
        /// 获取清标-投标总价
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoTbZj(Database db, string AreaCode)
        {
            double TouBiaoTotal = 0, KeZhiJingFei = 0;
            // A failed query gives an empty list here, and GetDec then returns 0 for both figures.
            List<QingBiao_Data_KzjBj_TbZj> listKzjBj_TbZj = GetAllTotal(db);

            TouBiaoTotal = GetDec("投标报价", listKzjBj_TbZj, AreaCode);
            string ShowTouBiaoTotal = string.IsNullOrEmpty(Convert.ToString(TouBiaoTotal)) ? "0" : TouBiaoTotal.ToString();
            // listKzjBj_TbZj gets exactly three entries per call, in this order: bid total,
            // competitive fee, and their ratio or an empty string. Earlier entries are not
            // cleared.
            GlobalQingBiao.gDate.listKzjBj_TbZj.Add(ShowTouBiaoTotal);
            KeZhiJingFei = GetDec("可竞争费", listKzjBj_TbZj, AreaCode);
            string ShowKeZhiJingFei = string.IsNullOrEmpty(Convert.ToString(KeZhiJingFei)) ? "0" : KeZhiJingFei.ToString();
            GlobalQingBiao.gDate.listKzjBj_TbZj.Add(ShowKeZhiJingFei);

            if (string.IsNullOrEmpty(Convert.ToString(TouBiaoTotal)) || string.IsNullOrEmpty(Convert.ToString(KeZhiJingFei)) || KeZhiJingFei == 0.0)
            {
                GlobalQingBiao.gDate.listKzjBj_TbZj.Add("");
            }
            else
            {
                // Relative difference of the bid total against the competitive fee: 1200 against
                // 1000 gives 0.2, shown as "0.2". The format "0.##" keeps at most two decimals.
                double baifenbi = (TouBiaoTotal - KeZhiJingFei) / KeZhiJingFei;
                string TouBiaoTbtzZjbfb = baifenbi.ToString("0.##");
                GlobalQingBiao.gDate.listKzjBj_TbZj.Add(TouBiaoTbtzZjbfb);
            }
            Log.Write2LogFiles("投标总价获取完成");
        }

        #endregion 

        #region 清标数据-措施费汇总

        /// <summary>
        /// 获取清标-措施费汇总
        /// </summary>
        /// <param name="db"></param>
        /// <param name="conn"></param>
        /// <param name="AreaCode"></param>
        public static void GetQingBiaoCsfHj(Database db, DbConnection conn, string AreaCode)
        {
            // GetZjcs supplies a ready value; an empty result makes GetZj fall back to the
            // configured fee query for this kind of fee.
            string gfStr = GetZj(QingBiaoCommonHelper.GetZjcs(AreaCode, "CSFYJSFF", "JS0002", db, conn), db, "准入费_GF");
            // The empty string that GetCSFHJ returns for a null or empty result is read as 0.
            decimal gfDecimal = string.IsNullOrEmpty(gfStr) ? 0 : Convert.ToDecimal(gfStr);
            // listKzjBj_CsfHj gets three entries per call: the GF value, the ZF value, and their
            // ratio or an empty string.
            GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(gfStr);

            string zfStr = GetZj(QingBiaoCommonHelper.GetZjcs(AreaCode, "CSFYJSFF", "JS0002", db, conn), db, "准入费_ZF");
            decimal zfdecimal = string.IsNullOrEmpty(zfStr) ? 0 : Convert.ToDecimal(zfStr);
            GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(zfStr);

            if (zfdecimal != 0)
            {
                // GF compared against ZF: 110 against 100 gives 0.1, shown as "0.1". A non-numeric
                // value returned by the query makes Convert.ToDecimal throw out of this method.
                decimal zfbfb = (gfDecimal - zfdecimal) / zfdecimal;
                string ZFbfb = zfbfb.ToString("0.##");
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add(ZFbfb);
            }
            else
            {
                GlobalQingBiao.gDate.listKzjBj_CsfHj.Add("");
            }
            Log.Write2LogFiles("措施费汇总获取完成");
        }
        #endregion

        #region 清标数据-扣总价

        /// <summary>
        /// 获取所有总价
        /// </summary>
        /// <param name="db"></param>
        /// <returns></returns>
        public static List<QingBiao_Data_KzjBj_TbZj> GetAllTotal(Database db)
        {
            try
            {
                // Requires a "所有计总价" entry in the deduction SQL list; without it the exception
                // below is logged and an empty list returned.
                var kzjInfo = GetKzjSqlInfo("所有计总价");
                if (kzjInfo == null)
                    throw new Exception("未获取到“所有计总价”查询配置");
                // string.Format with no arguments still reads braces in the configured SQL as
                // format items.
                string sql = string.Format(kzjInfo.Sql);

                return DatabTableToList<QingBiao_Data_KzjBj_TbZj>(GetDataTable(db, sql));

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取“所有计总价”失败:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return new List<QingBiao_Data_KzjBj_TbZj>();
            }
        }

        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="DanWeiGuid"></param>
        /// <param name="LstTbZj"></param>
        /// <returns></returns>
        public static double GetDec(string DanWeiGuid, List<QingBiao_Data_KzjBj_TbZj> LstTbZj, string areacode)
        {
            try
            {
                // Only rows for the requested kind are grouped, keyed by their numeric OrderNum.
                var groupKey =
                    from o in LstTbZj
                    where o.DanWeiGuid == DanWeiGuid
                    group o by Convert.ToDouble(o.OrderNum) into grouk
                    select grouk;

                // With no matching rows FirstOrDefault yields null, and the resulting exception is
                // caught below, giving 0.
                int max = groupKey.FirstOrDefault().Count();
                double key = groupKey.FirstOrDefault().Key;
                // Picks the OrderNum whose group has the fewest rows, and a tie keeps the earlier
                // group. For example groups 1 (3 rows), 2 (1 row) and 3 (1 row) give key 2.
                foreach (var g in groupKey)
                {
                    if (g.Count() < max)
                    {
                        max = g.Count();
                        key = g.Key;
                    }
                }
                if (DanWeiGuid == "投标报价")
                {
                    var kzjInfo = GetKzjSqlInfo("投标报价");
                    // For the bid price a configured Key, when present, replaces the OrderNum
                    // chosen by group size.
                    key = kzjInfo == null ||string.IsNullOrEmpty(kzjInfo.Key) ? key : Convert.ToDouble(kzjInfo.Key);
                }

                // The result is the sum of TouBiaoTotal over the rows of the chosen OrderNum;
                // values that cannot be converted to double end in the catch and give 0.
                return LstTbZj.Where(o => o.DanWeiGuid == DanWeiGuid && Convert.ToDouble(o.OrderNum) == key).Sum(o => Convert.ToDouble(o.TouBiaoTotal));

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取值发生异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
                return 0;
            }
        }
        #endregion
        #region 清标数据-单价分析表

        /// <summary>
        /// 获取措施费汇总
        /// </summary>
        /// <param name="zj"></param>
        /// <param name="db"></param>
        /// <param name="DanWeiGuid"></param>
        /// <returns></returns>
        public static string GetZj(string zj, Database db, string DanWeiGuid)
        {
            QingBiao_Sql_KZJ kzjInfo = null;

            // A non-empty value from the caller is returned unchanged, and no query runs.
            if (zj == "")
            {
                if (DanWeiGuid == "准入费_GF")
                {
                    // Only "准入费_GF" selects the 规范 entry; any other DanWeiGuid uses the 专费 entry.
                    kzjInfo = GetKzjSqlInfo("额外扣费_规范");

                    if (kzjInfo == null)
                        throw new Exception("未获取到额额外扣费_专费查询配置");
                }
                else
                {
                    kzjInfo = GetKzjSqlInfo("额外扣费_专费");

                    if (kzjInfo == null)
                        throw new Exception("未获取到额额外扣费_专费查询配置");
                }

                // The configured Key fills the second placeholder of the SQL, and DanWeiGuid fills
                // the first.
                zj = GetCSFHJ(db, DanWeiGuid, kzjInfo, kzjInfo.Key);

                // Only for area "000000", a zero total is queried again with a fixed fee category
                // in place of the configured Key.
                if (GlobalQingBiao.gPro.AreaCode == "000000" && zj == "0")
                {
                    zj = GetCSFHJ(db, DanWeiGuid, kzjInfo, "'任务分包费'");
                }
            }

            return zj;
        }

        /// <summary>
        /// 根据sql获取
        /// </summary>
        /// <param name="db"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="kzjInfo"></param>
        /// <param name="fyxlb"></param>
        /// <returns></returns>
        private static string GetCSFHJ(object db, object DanWeiGuid, object kzjInfo, object fyxlb)
        {
            DbCommand dbc;
            object objRe;
            // Stays "0" when formatting or the query throws, so a failed query reads as zero
            // rather than as an empty result.
            string result = "0";
            try
            {
                // The configured SQL must use {0} for DanWeiGuid and {1} for the fee category;
                // both are inserted as text.
                string sql = string.Format(((QingBiao_Sql_KZJ)kzjInfo).Sql, DanWeiGuid, fyxlb);
                dbc = ((Database)db).GetSqlStringCommand(sql);
                objRe = ((Database)db).ExecuteScalar(dbc);
                // A null or DBNull scalar becomes an empty string, which callers read as 0.
                result = string.IsNullOrEmpty(Convert.ToString(objRe)) ? "" : Convert.ToString(objRe);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("措施费汇总error:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region 所有总合单价

        /// <summary>
        /// 获取综合单价
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoZongHeUnitPrice(Database db)
        {
            DataRow[] rows;
            DataRow rows1;
            long row_ID;

            try
            {
                DataTable dt;
                // The bid unit prices come first; the next query supplies reference prices to
                // compare each item against.
                QingBiao_Sql_KZJ kzjSqlInfo = GetKzjSqlInfo("投标报价-综合单价");
                if (kzjSqlInfo == null)
                    throw new Exception("未获取到“投标报价-综合单价”查询配置");

                dt = GetDataTable(db, kzjSqlInfo.Sql);
                GlobalQingBiao.gDate.listKzjBj_TbDj = DatabTableToList<QingBiao_Data_KzjBj_TbDj>(dt);

                kzjSqlInfo = GetKzjSqlInfo("各人员综合单价取投标");
                if (kzjSqlInfo == null)
                    throw new Exception("未获取到“各人员综合单价取投标”查询配置");
                DataTable dtRCJ = GetDataTable(db, kzjSqlInfo.Sql);
                row_ID = 1;
                // Items are matched to reference rows by QingDanNO and DanWeiGCNO; Row_ID numbers
                // them from 1 in list order.
                foreach (QingBiao_Data_KzjBj_TbDj j in GlobalQingBiao.gDate.listKzjBj_TbDj)
                {
                    rows = dtRCJ.Select("QingDanNO ='" + j.QingDanNO + "' AND DanWeiGCNO ='" + j.DanWeiGCNO + "'");
                    // SingleOrDefault throws when two reference rows share the keys, and the catch
                    // below then stops the loop and skips the labor-price step.
                    rows1 = rows.SingleOrDefault();
                    j.ZongHeTotalPrice = rows1 == null || string.IsNullOrEmpty(Convert.ToString(rows1["ZongHeTotalPrice"])) ? "0" : rows1["ZongHeTotalPrice"].ToString();
                    // Ratio of bid unit price to reference: 105 against 100 gives 0.05, shown as
                    // "0.05". A zero reference gives 0 and an empty display.
                    j.UnitPercent = Convert.ToDouble(j.ZongHeTotalPrice) == 0.00 ? 0 : (Convert.ToDouble(j.ZongHeUnitPrice) - Convert.ToDouble(j.ZongHeTotalPrice)) / Convert.ToDouble(j.ZongHeTotalPrice);
                    j.ShowUnitPercent = Convert.ToDouble(j.ZongHeTotalPrice) == 0.00 ? "" : ((Convert.ToDouble(j.ZongHeUnitPrice) - Convert.ToDouble(j.ZongHeTotalPrice)) / Convert.ToDouble(j.ZongHeTotalPrice)).ToString("0.##");
                    j.Row_ID = row_ID++;
                }

                Log.Write2LogFiles("综合单价获取完成");
                // Runs only after the unit-price step succeeds; exceptions thrown in it, including
                // missing configuration, are logged by this method's catch.
                GetQingBiaoLaborUnitPrice(db);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("综合单价error:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// 获取人材机单价
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoLaborUnitPrice(Database db)
        {
            QingBiao_Sql_KZJ kzjSqlInfo;
            QingBiao_Sql_KZJ kzjSqlInfo2;
            DataTable dtRCJTB;
            DataTable dtRCJ;

            // Throws when the configuration is missing; this method has no catch of its own and
            // relies on its caller.
            kzjSqlInfo = GetKzjSqlInfo("人材机报价-人工费");
            if (kzjSqlInfo == null)
                throw new Exception("未获取到“人材机报价-人工费”查询配置");

            dtRCJTB = GetDataTable(db, kzjSqlInfo.Sql);
            GlobalQingBiao.gDate.listKzjBj_RcjDj = DatabTableToList<QingBiao_Data_KzjBj_RcjDj>(dtRCJTB);

            kzjSqlInfo2 = GetKzjSqlInfo("人材机报价-取投标人工费");
            if (kzjSqlInfo2 == null)
                throw new Exception("未获取到“人材机报价-取投标人工费”查询配置");
            dtRCJ = GetDataTable(db, kzjSqlInfo2.Sql);

            // Each item is matched to at most one reference row by QingDanNO and DanWeiGCNO;
            // several matches make SingleOrDefault throw.
            foreach (var d in GlobalQingBiao.gDate.listKzjBj_RcjDj)
            {
                var row = dtRCJ.Select("QingDanNO ='" + d.QingDanNO + "' AND DanWeiGCNO ='" + d.DanWeiGCNO + "'").SingleOrDefault();

                // Empty price values count as 0 before the ratios are taken.
                double laborUnitPrice = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(d.LaborUnitPrice)) ? "0" : Convert.ToString(d.LaborUnitPrice));
                double machineUnitPrice = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(d.MachineUnitPrice)) ? "0" : Convert.ToString(d.MachineUnitPrice));
                double materialUnitPrice = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(d.MaterialUnitPrice)) ? "0" : Convert.ToString(d.MaterialUnitPrice));
                double overheadUnitPrice = Convert.ToDouble(string.IsNullOrEmpty(Convert.ToString(d.OverheadUnitPrice)) ? "0" : Convert.ToString(d.OverheadUnitPrice));

                // A missing reference row or an empty cell gives 0, which turns the matching ratio
                // into an empty display and a "0" value.
                double ShowLaborUnitPriceold = Convert.ToDouble(row == null || string.IsNullOrEmpty(Convert.ToString(row["LaborUnitPrice"])) ? "0" : row["LaborUnitPrice"].ToString());
                double ShowMachineUnitPriceold = Convert.ToDouble(row == null || string.IsNullOrEmpty(Convert.ToString(row["MachineUnitPrice"])) ? "0" : row["MachineUnitPrice"].ToString());
                double ShowMaterialUnitPriceold = Convert.ToDouble(row == null || string.IsNullOrEmpty(Convert.ToString(row["MaterialUnitPrice"])) ? "0" : row["MaterialUnitPrice"].ToString());
                double ShowOverheadUnitPriceold = Convert.ToDouble(row == null || string.IsNullOrEmpty(Convert.ToString(row["OverheadUnitPrice"])) ? "0" : row["OverheadUnitPrice"].ToString());

                // Display ratios such as labor 120 against reference 100 give "0.2".
                d.ShowLaborUnitPrice = ShowLaborUnitPriceold == 0.0 ? "" : ((laborUnitPrice - ShowLaborUnitPriceold) / ShowLaborUnitPriceold).ToString("0.##");
                d.ShowMachineUnitPrice = ShowMachineUnitPriceold == 0.0 ? "" : ((machineUnitPrice - ShowMachineUnitPriceold) / ShowMachineUnitPriceold).ToString("0.##");
                d.ShowMaterialUnitPrice = ShowMaterialUnitPriceold == 0.0 ? "" : ((materialUnitPrice - ShowMaterialUnitPriceold) / ShowMaterialUnitPriceold).ToString("0.##");
                d.ShowOverheadUnitPrice = ShowOverheadUnitPriceold == 0.0 ? "" : ((overheadUnitPrice - ShowOverheadUnitPriceold) / ShowOverheadUnitPriceold).ToString("0.##");
                // The original price fields are overwritten with the unformatted ratios, so after
                // this loop they no longer hold prices, and running it again on the same list
                // would take ratios of ratios.
                d.LaborUnitPrice = ShowLaborUnitPriceold == 0.0 ? "0" : Convert.ToString((laborUnitPrice - ShowLaborUnitPriceold) / ShowLaborUnitPriceold);
                d.MachineUnitPrice = ShowMachineUnitPriceold == 0.0 ? "0" : Convert.ToString((machineUnitPrice - ShowMachineUnitPriceold) / ShowMachineUnitPriceold);
                d.MaterialUnitPrice = ShowMaterialUnitPriceold == 0.0 ? "0" : Convert.ToString((materialUnitPrice - ShowMaterialUnitPriceold) / ShowMaterialUnitPriceold);
                d.OverheadUnitPrice = ShowOverheadUnitPriceold == 0.0 ? "0" : Convert.ToString((overheadUnitPrice - ShowOverheadUnitPriceold) / ShowOverheadUnitPriceold);
            }

            Log.Write2LogFiles("人材机单价获取完成");
        }
        #endregion
        #region  扣超税费

        /// <summary>
        /// 扣超税费
        /// </summary>
        /// <param name="db"></param>
        public static void GetQingBiaoCSZongHeUnitPrice(Database db)
        {
            try
            {
                // Uses fixed SQL rather than configuration, reading summary rows copied from
                // source 2.
                string sql = "select distinct MeasureItemId,DanWeiGCNO,DanWeiGCName,MeasureItemName,Xmtz,ZongHeUnitPrice from Alvorio_KzjBj_DanjiaFandaB where type='PrjSummary' and Copyfrom='2'";
                var ds = GetDataTable(db, sql);
                int row_ID = 1;
                foreach (DataRow dr in ds.Rows)
                {
                    // New items are appended to listKzjBj_CsfDj, which this method never clears,
                    // so repeated calls add more rows.
                    QingBiao_Data_KzjBj_CsfDj csfdj2 = new QingBiao_Data_KzjBj_CsfDj();

                    csfdj2.DanWeiGCName = Convert.ToString(dr["DanWeiGCName"]);
                    csfdj2.DanWeiGCNO = dr["DanWeiGCNO"].ToString();
                    csfdj2.MeasureItemName = Convert.ToString(dr["MeasureItemName"]);
                    csfdj2.MeasureItemId = dr["MeasureItemId"].ToString();
                    csfdj2.Row_ID = row_ID++;
                    csfdj2.Xmtz = Convert.ToString(dr["Xmtz"]);
                    csfdj2.ZongHeUnitPrice = Convert.ToDouble(dr["ZongHeUnitPrice"]);

                    GlobalQingBiao.gDate.listKzjBj_CsfDj.Add(csfdj2);
                }

                // Totals are summed per unit project and measure item, giving the reference value
                // for each item added above.
                sql = string.Format("select DanWeiGCNO, MeasureItemId, sum(ZongheUnitPirce) as ZongHeTotalPrice from Alvorio_KzjBj_DanjiaFandaB where type = 'PrjSummary' and Copyfrom = '2'  group by DanWeiGCNO, MeasureItemId");
                ds = GetDataTable(db, sql);
                // Every item in the list is recomputed, including items that were there before
                // this call.
                foreach (QingBiao_Data_KzjBj_CsfDj j in GlobalQingBiao.gDate.listKzjBj_CsfDj)
                {
                    DataRow[] rows = ds.Select("MeasureItemId ='" + j.MeasureItemId + "' AND DanWeiGCNO ='" + j.DanWeiGCNO + "'");
                    DataRow rows1 = rows.SingleOrDefault();
                    // An item with no total row gets a zero reference and therefore a ratio of 0
                    // and an empty display.
                    j.ZongHeTotalPrice = Convert.ToDouble(rows1 == null ? "0" : rows1["ZongHeTotalPrice"].ToString());
                    // Same relative difference as the other price checks: 90 against 100 gives
                    // -0.1, shown as "-0.1".
                    j.UnitPercent = j.ZongHeTotalPrice == 0.0 ? 0 : (j.ZongHeUnitPrice - j.ZongHeTotalPrice) / j.ZongHeTotalPrice;
                    j.ShowUnitPercent = j.ZongHeTotalPrice == 0.0 ? "" : ((j.ZongHeUnitPrice - j.ZongHeTotalPrice) / j.ZongHeTotalPrice).ToString("0.##");
                }

            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("扣超发生异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion
    }
}
