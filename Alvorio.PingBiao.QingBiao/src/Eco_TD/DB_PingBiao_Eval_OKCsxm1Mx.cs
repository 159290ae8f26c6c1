/*
 * Checks a bidder's measure item (措施项目1) details against the reference measure items for each unit
 * project, and writes each finding to the error-result table. Init must run before any check,
 * because it sets the table and field names that the constructor leaves empty. The protected
 * per-unit-project CheckItem queries both sides fresh and looks for missing items, name mismatches
 * and items flagged as duplicates, as chosen by QingBiaoCfgTD flags. It asks GetTiaoZhengJE for
 * adjustment amounts, which GetTiaoZhengJE reads from the database. Two reset methods delete
 * earlier results for the bid section.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Alvorio.PingBiao.QingBiao.Eco_TD {
    public class DB_PingBiao_Eval_OKCsxm1Mx : QingBiaoBase {
        //投标单位措施项目明细
        protected string tableName = "";

        protected string fieldList = "";

        /// <summary>
        /// Section-wide reference measure items, keyed by unit project number and then by item key.
        /// The public CheckItem overloads load them, while the per-unit-project check below queries
        /// its own copy.
        /// </summary>
        public Dictionary<string, Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_MeasureItem_Main>>
            lstZBs;
        /// <summary>
        /// The current bidder's measure item details, replaced for each bidder.
        /// </summary>
        public Dictionary<string, Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_Csxm1Mx>>
            lstTBs;


        /// <summary>
        /// Both names start empty. Until Init runs, BeginInsert and the save would receive an empty
        /// table name and an empty field list.
        /// </summary>
        public DB_PingBiao_Eval_OKCsxm1Mx() {
            tableName = "";
            fieldList = "";
        }

        public override void Init(string BiaoDuanGuid, Database db, DbConnection conn) {
            // base.Init runs first, so the database it sets up is in place before IsOracle is
            // called.
            base.Init(BiaoDuanGuid, db, conn);
            if (IsOracle()) {
                tableName = GlobalValues.QB_TONGDA_Err_Result;
            } else {
                tableName = GlobalValues.QB_TONGDA_Err_Result;
            }
            fieldList = GlobalValues.QB_TONGDA_Err_Result_Field;
        }

        public override void CheckItem(string BiaoDuanGuid) {
            //找到来自标段的值标
            lstZBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }


        /// <summary>
        /// Keeps an lstZBs that is already loaded, and reloads lstTBs for this bidder before the
        /// base overload runs.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName) {
            if (lstZBs == null) {
                //找到来自标段的值标
                lstZBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid);
            }
            lstTBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid,
                DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        /// Both sides are loaded directly for this unit project with matching keys, so items are
        /// paired by key. Rows from every enabled check are collected in dt_Error and saved
        /// together at the end.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName,
            string DanWeiGCNo,
            string DanWeiGCName) {
            DataTable dt_Error = this.BeginInsert(tableName, fieldList);
            #region 获取详细数据进行分析

            Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_MeasureItem_Main>
                _zb = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_MeasureItem_Main(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_Csxm1Mx>
                _tb = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_Csxm1Mx(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);

            #region 如果勾选了疑似缺项 --缺项
            if (QingBiaoCfgTD.QueCsxm1) {
                foreach (
                    KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_MeasureItem_Main> itemzb in
                    _zb) {
                    // A reference item with no bid entry is logged with one error and row id 0.
                    // Its adjustment comes from the Zero lookup that GetTiaoZhengJE runs for the
                    // missing-item type.
                    if (!_tb.ContainsKey(itemzb.Key)) {
                        InsertError_Csxm1Item(ref dt_Error, BiaoDuanGuid, itemzb.Value.DanWeiGcNO,
                            itemzb.Value.DanWeiGCName, DanWeiGuid, DanWeiName, itemzb.Value.Xh,
                            itemzb.Value.Mc,
                            "", itemzb.Value.Mc, 1,
                            GetTiaoZhengJE(itemzb.Value.Xh, DanWeiGCNo, DanWeiGuid,
                                Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1QueX,
                                Entity.PingBiao_Eval_Zonghe_Result.ErrorType_QueX),
                            Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1QueX, "缺项，措施项目1未填写此项目",
                            Entity.PingBiao_Eval_Zonghe_Result.ErrorType_QueX, 0);
                    }
                }
            }
            #endregion

            #region 勾选了措施项目1项目名称或措施项目1单个的判断
            // For matched items only the name is compared here. Bid items with no reference entry
            // get no row from this check.
            if (QingBiaoCfgTD.Csxm1MCError) {
                foreach (KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_Csxm1Mx> itemtb in _tb) {
                    if (_zb.ContainsKey(itemtb.Key)) {
                        string xh = itemtb.Value.Xh;
                        string mc = itemtb.Value.Mc;

                        String Errors = "";
                        String rightValue = "";
                        String errValue = "";

                        //对比
                        if (ComFunction.FormatSpecialStr(mc) !=
                            ComFunction.FormatSpecialStr(_zb[itemtb.Key].Mc)) {
                            Errors += "名称,";
                            rightValue = rightValue + "项目名称为“" + _zb[itemtb.Key].Mc + "”\r\n";
                            errValue = errValue + "项目名称为“" + mc + "”\r\n";
                        }
                        if (Errors != "") {
                            // ErrorNum and ErrorType come from splitting
                            // ComFunction.GetErrorType(Errors) on '~'. Part 1 must parse as an
                            // int, or Convert.ToInt32 throws. Part 0 is stored as the error type,
                            // and the adjustment total is fixed at 0.
                            InsertError_Csxm1Item(ref dt_Error, BiaoDuanGuid,
                                itemtb.Value.DANWEIGCNO, itemtb.Value.DanWeiGCName, DanWeiGuid, DanWeiName, xh,
                                mc, errValue, rightValue,
                                Convert.ToInt32(
                                    ComFunction.GetErrorType(Errors).Split('~')[1]),
                                new decimal(0), Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1BFTZX,
                                "",
                                ComFunction.GetErrorType(Errors).Split('~')[0], itemtb.Value.Row_ID);
                        }
                    }
                }
            }


            #endregion
            #region 如果勾选了重复报价 --重复
            if (QingBiaoCfgTD.Csxm1CFError) {
                #region 计算重复报价

                foreach (Entity.PingBiao_TB_Csxm1Mx itemtb in _tb.Values) {
                    // Duplicates are found through each loaded bid item's Isduplicate flag. Each
                    // flagged item gets one row, with its bidder fields taken from the item
                    // itself.
                    if (itemtb.Isduplicate) {
                        InsertError_Csxm1Item(ref dt_Error, BiaoDuanGuid,
                                itemtb.DANWEIGCNO, itemtb.DanWeiGCName, itemtb.DanWeiGuid, itemtb.DanWeiName, itemtb.Xh,
                                itemtb.Mc, "", "",
                                1,
                                GetTiaoZhengJE(itemtb.Xh, DanWeiGCNo, DanWeiGuid,
                                    Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1CQM,
                                    Entity.PingBiao_Eval_Zonghe_Result.ErrorType_AccordItemRepeat),
                                Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1CQM,
                                "",
                                Entity.PingBiao_Eval_Zonghe_Result.ErrorType_AccordItemRepeat, itemtb.Row_ID);
                    }
                }

                #endregion
            }
            #endregion

            #endregion

            #region 保存数据

            // All rows for this unit project are bulk-saved at once. Nothing is written if an
            // exception escapes earlier in the method.
            this.ExecDBSaveTable_SqlBulkCopy(dt_Error, this.tableName, 500, fieldList);

            #endregion
        }

        //获取调整金额
        protected virtual decimal GetTiaoZhengJE(string XH, string DanWeiGCNo, string DanWeiGuid,
            string TiaoZhengType, string ErrorType) {
            // The adjustment depends on TiaoZhengType. Only the missing-item and duplicate types
            // query the database; every other type returns 0.
            decimal TiaoZhengJE = new decimal(0);
            if (TiaoZhengType == Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1QueX) {
                string sZero =
                    ExecuteToString(
                        "select Zero from BD_TB_FBFX_MeasureAccord_Main where XMDM='" +
                        EscapeSql(XH) + "' and BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) +
                        "' and DANWEIGCNO='" + EscapeSql(DanWeiGCNo) + "'");
                // An empty result leaves the amount at 0. Any other text goes through
                // Convert.ToDecimal, which throws on text that is not numeric.
                if (sZero != "") {
                    TiaoZhengJE = Convert.ToDecimal(sZero);
                }
                return TiaoZhengJE;
            }
            if (TiaoZhengType == Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1BFTZX) {
                return new decimal(0);
            }
            if (TiaoZhengType == Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1MingChengBFTZX) {
                return new decimal(0);
            }
            // For duplicates, the bidder's summed ZhiBiao for this item code is returned negated.
            // For example, a sum of 1200.50 gives -1200.50.
            if (TiaoZhengType == Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1CQM) {
                string sZero =
                    ExecuteToString(
                        "select Sum(ZhiBiao) from BD_TB_FBFX_MeasureItem where XMDM='" + EscapeSql(XH) +
                        "' and BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) + "' and DANWEIGCNO='" +
                        EscapeSql(DanWeiGCNo) + "' and DanWeiGuid='" + EscapeSql(DanWeiGuid) + "'");
                // Only an empty string is skipped. Any other result must convert to a decimal.
                if (sZero != "") {
                    TiaoZhengJE = Convert.ToDecimal(sZero);
                }
                return -TiaoZhengJE;
            }
            if (TiaoZhengType == Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1ZhuanYeYS) {
                return new decimal(0);
            }
            if (TiaoZhengType == Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_Csxm1SBQX) {
                return new decimal(0);
            }
            return new decimal(0);
        }

        protected void InsertError_Csxm1Item(ref DataTable dtError, string BiaoDuanGuid,
            string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string XH,
            string MeasureItemName, String ErrorContent, String RightContent, int ErrorNum,
            Decimal TiaoZhengTotal, string TiaoZhengType, string ErrorDescription, string ErrorType,
            int RowID_QingDanItem) {
            // Column order for this table: the adjustment type comes before the constant "0", and
            // the row id is the final field.
            Object[] arr = new Object[] {
                Guid.NewGuid().ToString(), //Guid
                BiaoDuanGuid, //标段Gudi
                DanWeiGCNo, //单位工程编号
                DanWeiGCName, //单位工程名称
                DanWeiGuid, //单位Gudi
                DanWeiName, //单位名称
                XH, //项目编码
                MeasureItemName, //项目名称
                ErrorContent, //错误内容
                RightContent, //正解
                ErrorNum, //错误数
                TiaoZhengTotal, //调增调减总额
                TiaoZhengType, //调整类型
                "0", //调增调减总额
                "",
                ErrorDescription, //错误原因描述
                ErrorType, //问题分类
                RowID_QingDanItem
            };
            // Rows.Add throws if the array is longer than the table's column list.
            dtError.Rows.Add(arr);
        }
        /// <summary>
        /// Deletes every result row of this bid section in the table, whatever its type.
        /// </summary>
        public void PingBiao_MeasureItemAccordCheck_Reset() {
            ExecuteNonQuery("delete from " + tableName + " where BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) +
                            "'");
        }

        /**
         *重置清标数据 按类型
         * */
        public override void QingBiao_Reset() {
            // Deletes only this section's rows whose TiaoZhengType starts with 措施项目, matched
            // through a LIKE parameter, so results from other check types in the shared table
            // remain.
            DbCommand cmd = Db.GetSqlStringCommand("delete from " + tableName + " where BiaoDuanGuid='" + EscapeSql(BiaoDuanGuid) +
                             "' and TiaoZhengType like @TiaoZhengType");
            Db.AddInParameter(cmd, "@TiaoZhengType", DbType.String, "措施项目%");
            // Runs on the shared Connection, which this method neither opens nor closes.
            cmd.Connection = Connection;
            // A CommandTimeout of 0 lets the delete run with no time limit.
            cmd.CommandTimeout = 0;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal; for example,
        /// a'b becomes a''b. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
