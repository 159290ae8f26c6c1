/*
 * Checks one bidder's resource material list (the TB entities) against the reference list (the ZB
 * entities) for each unit project, and writes each difference found as a row in the error-result
 * table. The public CheckItem overloads load reference items for the whole bid section into
 * lstZBs, and the current bidder's items into lstTBs, before calling the base class. The protected
 * per-unit-project CheckItem reads those caches and queries directly when a cache lacks the unit
 * project. QingBiaoCfgTD flags choose which checks run: missing items, extra items, field
 * mismatches and repeated quotes. Rows are gathered in a DataTable from BeginInsert and bulk-saved
 * once per unit project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace Alvorio.PingBiao.QingBiao.Eco_TD {
    public class DB_PingBiao_Eval_OKCaiLiaoZGMX : QingBiaoBase {
        /// <summary>
        /// BeginInsert and the final bulk save both use this table and column list, so the
        /// DataTable columns and the saved columns stay aligned.
        /// </summary>
        protected string tableName = "";
        protected string fieldList = "";
        /// <summary>
        /// Reference items for the whole section, keyed first by unit project number and then by
        /// item key; loaded once and kept across bidders.
        /// </summary>
        public Dictionary<string, Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX>>
            lstZBs;
        /// <summary>
        /// The current bidder's items, with the same two-level keys; replaced on each call of the
        /// three-argument CheckItem.
        /// </summary>
        public Dictionary<string, Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX>>
            lstTBs;

        //<单位工程编号，<清单编号，资源材料>>
        Dictionary<string, Dictionary<string, Dictionary<string, Entity.PingBiao_TB_CaiLiaoZGMX>>> lst_TB_CaiLiaoZGMX;
        //<单位工程编号，<清单编号，资源材料>>
        Dictionary<string, Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX>>
            lst_ZB_CaiLiaoZGMX;
        // <单位工程编号或单位工程+单位guid, <资源编号, 资源单价>>
        private Dictionary<string, Dictionary<string, Hashtable>> m_reslist_RcjPrice;

        /// <summary>
        /// Table and field names are fixed at construction, so they are already set before any
        /// check runs.
        /// </summary>
        public DB_PingBiao_Eval_OKCaiLiaoZGMX() {
            tableName = GlobalValues.QB_TONGDA_Err_Result;
            fieldList = GlobalValues.QB_TONGDA_Err_Result_Field;
        }

        /// <summary>
        /// Loads the section-wide reference items before calling the base overload, so a later
        /// per-unit-project check in this object finds lstZBs filled and does not query again.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid) {
            lstZBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);
            base.CheckItem(BiaoDuanGuid);
        }

        /// <summary>
        /// Keeps an lstZBs that is already loaded, but reloads lstTBs for the given bidder, so the
        /// TB cache does not carry items from an earlier bidder.
        /// </summary>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName) {
            if (lstZBs == null) {
                lstZBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid);
            }
            lstTBs = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX(this).GetItems(BiaoDuanGuid,
                DanWeiGuid);
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
        }

        /// <summary>
        /// Fills section-wide data in order: participating bidders, unit projects of the ZG type,
        /// the resource price table, then the TB and ZB material items. It uses the BiaoDuanGuid
        /// the base already holds, so that value must be set first.
        /// </summary>
        public void StartCheck() {
            //找出所有参与初步评审的单位
            GetAllCanYuChuBuPSDanWei(BiaoDuanGuid);

            //找出所有的单位工程
            SelectDWGC(BiaoDuanGuid, Entity.PingBiao_TB_DWGC_BaseInfo.BiaoShiFu_DwType_ZG);
            m_reslist_RcjPrice = Load_ResourceCaiLiaoPrice(BiaoDuanGuid);

            lst_TB_CaiLiaoZGMX = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX(this).GetItems
                (BiaoDuanGuid);
            lst_ZB_CaiLiaoZGMX = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX(this).GetItems
                (BiaoDuanGuid);
        }

        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo,
            string DanWeiGCName) {
            // The price table is loaded here if StartCheck has not run, so a per-unit-project
            // check does not depend on StartCheck being called first.
            if (m_reslist_RcjPrice == null) {
                m_reslist_RcjPrice = Load_ResourceCaiLiaoPrice(BiaoDuanGuid);
            }
            // One DataTable collects the error rows from every check below for this unit project.
            // Each insert call receives it by ref.
            DataTable dt_Error = this.BeginInsert(tableName, fieldList);
            #region 获取详细数据进行分析

            //值标资源计价材料
            Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX> dic_ZBCaiLiaoZGMX = null;
            // The section cache is used first. If the cache is null or lacks this unit project,
            // the reference items are queried for this unit project alone.
            if (lstZBs != null && lstZBs.ContainsKey(DanWeiGCNo)) {
                dic_ZBCaiLiaoZGMX = lstZBs[DanWeiGCNo];
            } else {
                dic_ZBCaiLiaoZGMX = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX(this).GetItems(
                    BiaoDuanGuid, DanWeiGCNo);
            }
            //投标资源计价材料
            Dictionary<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX> dic_TBCaiLiaoZGMX = null;
            // The same fallback applies to the bidder's items, and that query also filters by the
            // bidder's guid.
            if (lstTBs != null && lstTBs.ContainsKey(DanWeiGCNo)) {
                dic_TBCaiLiaoZGMX = lstTBs[DanWeiGCNo];
            } else {
                dic_TBCaiLiaoZGMX = new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX(this).GetItems(
                    BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            }

            #region 如果勾选了疑似缺项 --缺项
            if (QingBiaoCfgTD.ZgclQueXiang) {
                foreach (
                    KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_ZB_CaiLiaoZGMX> zbitem in
                    dic_ZBCaiLiaoZGMX) {
                    // A reference item whose key has no bid entry is logged as missing, with one
                    // error, row id 0 and the reference name as the correct content.
                    if (!dic_TBCaiLiaoZGMX.ContainsKey(zbitem.Key)) {
                        //缺项
                        InsertError_OtherItem(ref dt_Error, BiaoDuanGuid, zbitem.Value.DanWeiGCNO,
                            zbitem.Value.DanWeiGCName,
                            DanWeiGuid, DanWeiName, zbitem.Value.Clbh, zbitem.Value.Mc, "", zbitem.Value.Mc, 1,
                            new decimal(0),
                            Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_ZgclWzQxTzje, "资源材料项目未找到",
                            Entity.PingBiao_Eval_Zonghe_Result.ErrorType_QueX, 0);
                    }
                }
            }
            #endregion
            #region 单个的判断
            // Items are paired by dictionary key. A bid entry and a reference entry with the same
            // key in this unit project are compared as the same material.
            foreach (KeyValuePair<string, Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX> tbitem in
                dic_TBCaiLiaoZGMX) {
                string xh = tbitem.Value.Xh;
                string clbh = tbitem.Value.Clbh;
                String tbline_rcjid = tbitem.Value.RcjId;
                String tbline_Mc = tbitem.Value.Mc;
                String tbline_Ggxh = tbitem.Value.Ggxh;
                String tbline_dw = tbitem.Value.Dw;
                decimal tbline_Dj = tbitem.Value.Dj;

                String TiaoZhengType = "";
                String ErrorDescription = "";
                String ErrorType = "";
                //匹配到 分析投标与值标的差异
                if (QingBiaoCfgTD.ZgclDuoXiang &&
                    !dic_ZBCaiLiaoZGMX.ContainsKey(tbitem.Key)) {
                    //多余
                    InsertError_OtherItem(ref dt_Error, BiaoDuanGuid, tbitem.Value.DanWeiGCNO,
                        tbitem.Value.DanWeiGCName,
                        DanWeiGuid, DanWeiName, tbitem.Value.Clbh, tbitem.Value.Mc, "", "", 1,
                        new decimal(0),
                        Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_ZgclDyTzje, "材料项目与招标清单不符",
                        Entity.PingBiao_Eval_Zonghe_Result.ErrorType_DuoX,
                        tbitem.Value.Row_ID);
                    continue;
                } else if (dic_ZBCaiLiaoZGMX.ContainsKey(tbitem.Key)) {
                    String Errors = "";

                    String rightValue = "";
                    String errValue = "";
                    //对比
                    if (QingBiaoCfgTD.ZgclMcError &&
                        ComFunction.FormatSpecialStr(tbline_Mc) !=
                        ComFunction.FormatSpecialStr(dic_ZBCaiLiaoZGMX[tbitem.Key].Mc)) {
                        // Each enabled field that differs appends its label with a trailing comma,
                        // and adds one line to the correct text and one to the bid text, so a
                        // single row can report several fields.
                        Errors += "名称,";
                        rightValue = rightValue + "名称为“" + dic_ZBCaiLiaoZGMX[tbitem.Key].Mc +
                                     "”\r\n";
                        errValue = errValue + "名称为“" + tbline_Mc + "”\r\n";
                    }
                    if (QingBiaoCfgTD.ZgclGEXHError &&
                        ComFunction.FormatSpecialStr(tbline_Ggxh) !=
                        ComFunction.FormatSpecialStr(dic_ZBCaiLiaoZGMX[tbitem.Key].Ggxh)) {
                        Errors += "规格型号,";
                        rightValue = rightValue + "规格型号为“" + dic_ZBCaiLiaoZGMX[tbitem.Key].Ggxh +
                                     "”\r\n";
                        errValue = errValue + "规格型号为“" + tbline_Ggxh + "”\r\n";
                    }
                    if (QingBiaoCfgTD.ZgclDWError &&
                        ComFunction.FormatSpecialStr(tbline_dw) !=
                        ComFunction.FormatSpecialStr(dic_ZBCaiLiaoZGMX[tbitem.Key].Dw)) {
                        Errors += "单位,";
                        rightValue = rightValue + "单位为“" + dic_ZBCaiLiaoZGMX[tbitem.Key].Dw + "”\r\n";
                        errValue = errValue + "单位为“" + tbline_dw + "”\r\n";
                    }
                    // Both prices go through FormatXiaoShuCount with 2 before comparison, so the
                    // values compared are that helper's output, not the raw decimals.
                    if (QingBiaoCfgTD.ZgclDJError &&
                        (ComFunction.FormatXiaoShuCount(tbline_Dj, 2) !=
                         ComFunction.FormatXiaoShuCount(
                             dic_ZBCaiLiaoZGMX[tbitem.Key].Dj, 2))) {
                        Errors += "单价,";
                        rightValue = rightValue + "单价为“" +
                                     ComFunction.FormatXiaoShuCount(
                                         Convert.ToDecimal(dic_ZBCaiLiaoZGMX[tbitem.Key].Dj),
                                         2) + "”\r\n";
                        errValue = errValue + "单价为“" + ComFunction.FormatXiaoShuCount(tbline_Dj, 2) +
                                   "”\r\n";
                    }


                    String _ErrorName = Errors;
                    // Dropping the last comma makes the count exact. For example, "名称,单价," becomes
                    // "名称,单价", which splits into 2 parts, and 2 is written as ErrorNum.
                    if (_ErrorName.EndsWith(",")) {
                        _ErrorName = _ErrorName.Substring(0, _ErrorName.Length - 1);
                    }

                    TiaoZhengType = Entity.PingBiao_Eval_Zonghe_Result
                        .TiaoZhengType_ZgclTzQtBxnsWzjs; //投标报法与招标不符，请核实
                    ErrorDescription = "";
                    ErrorType = _ErrorName;

                    // A matched item with no differing field produces no row.
                    if (_ErrorName != "") {
                        //保存
                        InsertError_OtherItem(ref dt_Error, BiaoDuanGuid, tbitem.Value.DanWeiGCNO,
                            tbitem.Value.DanWeiGCName,
                            DanWeiGuid, DanWeiName, tbitem.Value.Clbh, tbitem.Value.Mc, errValue, rightValue,
                            _ErrorName.Split(',').Length,
                            new decimal(0),
                            TiaoZhengType, ErrorDescription, ErrorType, tbitem.Value.Row_ID);
                    }
                }
            }

            #endregion

            #region 如果勾选了重复报价 --重复
            if (QingBiaoCfgTD.ZgclCFError) {
                #region 计算重复报价
                Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX _tb_ZGMX =
                    new Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX(this);
                // GetRepeatQD is read from the same instance right after its GetItems call for
                // this unit project and bidder. The dictionary that GetItems returns is not kept
                // here.
                _tb_ZGMX.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX> lstCF = _tb_ZGMX.GetRepeatQD();
                #endregion

                if (lstCF.Count > 0) {
                    foreach (
                        Alvorio.PingBiao.QingBiao.Entity.PingBiao_TB_CaiLiaoZGMX tbitem in lstCF) {
                        // Duplicate rows take the bidder's guid and name from the item itself, not
                        // from the method arguments.
                        InsertError_OtherItem(ref dt_Error, BiaoDuanGuid, tbitem.DanWeiGCNO, tbitem.DanWeiGCName,
                            tbitem.DanWeiGuid, tbitem.DanWeiName, tbitem.Clbh, tbitem.Mc, "", "", 1,
                            new decimal(0),
                            Entity.PingBiao_Eval_Zonghe_Result.TiaoZhengType_ZgclZfbj, "清单重复报价",
                            Entity.PingBiao_Eval_Zonghe_Result.ErrorType_AccordItemRepeat,
                            tbitem.Row_ID);
                    }
                }
            }
            #endregion
            #endregion

            #region 保存数据

            // Rows from every enabled check for this unit project are written in one bulk save at
            // the end. If anything throws before this point, none of them are saved.
            this.ExecDBSaveTable_SqlBulkCopy(dt_Error, tableName, 500, fieldList);

            #endregion
        }

        /// <summary>
        /// Appends one error row. Rows.Add(object[]) fills columns by position, so this array must
        /// follow the column order of fieldList.
        /// </summary>
        public void InsertError_OtherItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo,
            string DanWeiGCName,
            string DanWeiGuid, string DanWeiName, string XH, string ItemName, String ErrorContent,
            String RightContent, int ErrorNum, Decimal TiaoZhengTotal, string TiaoZhengType,
            string ErrorDescription, string ErrorType, int RowID_QingDanItem) {
            Object[] arr = new Object[] {
                Guid.NewGuid().ToString(), //Guid
                BiaoDuanGuid, //标段Gudi
                DanWeiGCNo, //单位工程编号
                DanWeiGCName, //单位工程名称
                DanWeiGuid, //单位Gudi
                DanWeiName, //单位名称
                XH, //项目编码
                ItemName, //项目名称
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
            // DataTable.Rows.Add throws if the array holds more values than the table has columns.
            dtError.Rows.Add(arr);
        }
    }
}
