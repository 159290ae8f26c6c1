/*
 * Compares each bidder's bill-of-quantities items, and optionally their subsidy items, against the
 * owner's items for a section and writes every difference as one row of an error table. The
 * section-level CheckItem loads the owner's data once, and the per-bidder overload loads that
 * bidder's data. The per-unit-project override looks up both sides by unit project number, reports
 * missing, extra, changed and duplicate items, then calls CheckDanWeiGC and, when enabled,
 * CheckItemBT. Each check fills a DataTable from BeginInsert through InsertError_QingDanItem and
 * bulk-saves it to the table chosen in Init, so Init must run before any check.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.PingBiao.QingBiao.Entity;
using System.Data.Common;
using System.Collections.ObjectModel;

namespace Alvorio.PingBiao.QingBiao.Eco_TD
{

    /// <summary>
    /// 标段下的，定额（清单）内容 的 评标检查。的功能。
    /// </summary>
    public class DB_PingBiao_Eval_QingDanAccordCheck : QingBiaoBase
    {
        #region 变量定义

        /// <summary>
        /// 报错表
        /// </summary>
        protected string tableName;

        /// <summary>
        /// 批量提交报错表的字段
        /// </summary>
        protected string fieldList;

        /// <summary>
        /// 检查名称
        /// </summary>
        protected string IsCheckQingDanMC;

        /// <summary>
        /// 检查项目特征
        /// </summary>
        protected string IsCheckQingDanTZ;

        /// <summary>
        /// 存储业主的定额（清单）数据，用于判断投标人报价的数据是否一致。
        /// 标段ID、工程编号、定额编号
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanItem>> lstZBs;

        /// <summary>
        /// 存储投标人的定额（清单）数据，用于判断。
        /// 存储内容为：标段ID、工程编号（单位工程）、定额编号。
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_TB_QingDanItem>> lstTBs;

        /// <summary>
        /// 存储业主的清单补贴项数据，用于判断投标人报价的数据是否一致。
        /// 标段ID、工程编号、定额编号
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_ZB_QingDanBTItem>> lstZBBTs;

        /// <summary>
        /// 存储投标人的清单补贴项数据，用于判断。
        /// 存储内容为：标段ID、工程编号（单位工程）、定额编号。
        /// </summary>
        protected Dictionary<string, Dictionary<string, PingBiao_TB_QingDanBTItem>> lstTBBTs;

        /// <summary>
        /// 检查标志：是否已检查过当前投标单位
        /// </summary>
        protected Collection<string> ischecked;

        #endregion

        #region 初始化
        /// <summary>
        /// 实例化 DB_PingBiao_Eval_QingDanAccordCheck 类。
        /// </summary>
        public DB_PingBiao_Eval_QingDanAccordCheck()
        {
            // Both strings stay empty until Init picks the dialect-specific error table and its
            // column list, so a check run before Init would pass an empty table name and field
            // list to BeginInsert.
            this.tableName = "";
            this.fieldList = "";
            // The name and feature comparisons in the per-unit check run only while these hold
            // exactly the string "是"; any other value turns them off whatever the QingBiaoCfgTD
            // switches say.
            this.IsCheckQingDanMC = "是";
            this.IsCheckQingDanTZ = "是";
            // Holds bidder IDs already handled by CheckDanWeiGC; it lives as long as the instance,
            // so each bidder's unit project list is compared once per instance, not once per unit
            // project.
            this.ischecked = new Collection<string>();
        }


        /// <summary>
        /// 初始化。
        /// </summary>
        /// <param name="BiaoDuanGuid">标段ID</param>
        /// <param name="db">数据库对象</param>
        /// <param name="conn">数据库链接对象</param>
        public override void Init(string BiaoDuanGuid, Database db, DbConnection conn)
        {
            base.Init(BiaoDuanGuid, db, conn);
            // The error table name differs by database dialect; every insert, bulk save and reset
            // delete in this class uses whichever name is chosen here.
            if (this.IsOracle())
            {
                this.tableName = "epointbi_pb_error";
            }
            else
            {
                this.tableName = "pingbiao_error";
            }

            // The column order here must match the order of values built in
            // InsertError_QingDanItem, because rows are added from a positional object array;
            // adding or moving a column means changing both places.
            this.fieldList = "Guid,BiaoDuanGuid,DanWeiGCNO,DanWeiGCName,DanWeiGuid,DanWeiName,QingDanNO,QingDanName,ErrorContent,RightContent,"
                + "ErrorNum,TiaoZhengTotal,BTType,TiaoZhengType,ErrorType,ErrorType_XM,ObjectRowid";
        }
        #endregion

        #region 检查功能
        /// <summary>
        /// （2）工程量清单计价表校验：对各投标人的清单报表数据，提出允许修改范围之外的改动.
        /// </summary>
        /// <param name="BiaoDuanGuid">标段ID</param>
        public override void CheckItem(string BiaoDuanGuid)
        {
            //清单数据
            lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);
            // Owner subsidy data is loaded only when the subsidy check is switched on; otherwise
            // lstZBBTs keeps its previous value and CheckItemBT is never called.
            if (QingBiaoCfgTD.QingDanBTValidCheck)
            {
                //清单补贴数据
                lstZBBTs = new PingBiao_ZB_QingDanBTItem(this).GetItems(BiaoDuanGuid);
            }
            // The owner cache is filled before the base call, so the later overloads in the same
            // run find lstZBs set and do not query it again.
            base.CheckItem(BiaoDuanGuid);
        }

        /// <summary>
        /// 根据当前标段，当前投标单位，开始检查(每个单位开始检查前触发)：
        /// </summary>
        /// <param name="BiaoDuanGuid">标段ID</param>
        /// <param name="DanWeiGuid">投标单位ID</param>
        /// <param name="DanWeiName">投标单位名称</param>
        public override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName)
        {
            // GetStartTick and GetSpanSecond bracket three stages: owner and subsidy loading,
            // bidder item loading, and the base per-bidder check.
            long start = GetStartTick();//开始当前投标单位检查，开始时间
            // Fallback load for when this overload runs without the section-level CheckItem having
            // filled the owner cache first.
            if (lstZBs == null)
            {
                lstZBs = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid);
            }
            if (QingBiaoCfgTD.QingDanBTValidCheck)
            {
                //清单补贴数据
                if (lstZBBTs == null)
                {
                    lstZBBTs = new PingBiao_ZB_QingDanBTItem(this).GetItems(BiaoDuanGuid);
                }

                // Bidder subsidy data is replaced on every call, so the cache holds only the
                // bidder currently being checked.
                lstTBBTs = new PingBiao_TB_QingDanBTItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            }
            GetSpanSecond(start); //完成当前投标单位，检查时间

            start = GetStartTick(); //开始CheckItem时间        
            // Loads all unit projects of this bidder at once; the per-unit-project override reads
            // from this cache and queries again only when a unit project number is absent from it.
            lstTBs = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGuid);
            GetSpanSecond(start); //完成CheckItem时间

            start = GetStartTick(); //开始当前投标单位检查，开始时间
            base.CheckItem(BiaoDuanGuid, DanWeiGuid, DanWeiName);
            GetSpanSecond(start); //完成当前投标单位，检查时间
        }

        /// <summary>
        /// 根据当前标段，当前投标单位，开始检查(每个【单位工程】开始检查前触发)：
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            //创建错误消息表，用于错误写入
            DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);
            // Each side falls back to a direct query for this unit project when the cache lacks
            // it; for the bidder side the query is also filtered by DanWeiGuid.
            Dictionary<string, PingBiao_ZB_QingDanItem> lstZB = null;
            if (this.lstZBs != null && this.lstZBs.ContainsKey(DanWeiGCNo))
            {
                lstZB = this.lstZBs[DanWeiGCNo]; //读取业主清单
            }
            else
            {
                lstZB = new PingBiao_ZB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo);
            }
            Dictionary<string, PingBiao_TB_QingDanItem> lstTB = null;
            if (this.lstTBs != null && this.lstTBs.ContainsKey(DanWeiGCNo))
            {
                lstTB = this.lstTBs[DanWeiGCNo]; //读取投标人清单
            }
            else
            {
                lstTB = new PingBiao_TB_QingDanItem(this).GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
            }
            //————比较的问题————————————————————
            //（1）少项判断：投标人报价清单明细表中，没有准入库中项目。
            if (QingBiaoCfgTD.QueQingDan)
            {
                // Missing items: each owner item whose key the bidder lacks becomes one error with
                // ErrorNum 1 and the owner's name as right content. Its amount comes from
                // GetTiaoZhengJE with type "0", the bidder's unit price times the owner's
                // quantity; when the dictionaries are keyed by item number the bidder price is
                // absent, so the amount is 0.
                foreach (KeyValuePair<string, PingBiao_ZB_QingDanItem> itemZb in lstZB)
                {
                    if (!lstTB.ContainsKey(itemZb.Key))
                    {
                        this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, itemZb.Value.DANWEIGCNO, itemZb.Value.DanWeiGCName,
                            DanWeiGuid, DanWeiName, itemZb.Value.QingDanNO, itemZb.Value.QingDanName, "", itemZb.Value.QingDanName, 1,
                            this.GetTiaoZhengJE(itemZb.Value.QingDanNO, DanWeiGCNo, DanWeiGuid, "0", "9", BiaoDuanGuid, lstZB, lstTB),
                            "-2", "0", 0);
                    }
                }
            }

            //遍历投标人清单
            foreach (KeyValuePair<string, PingBiao_TB_QingDanItem> itemTB in lstTB)
            {
                // The bidder quantity is normalised through ComFunction.GetQuantity so the
                // quantity comparison below works on the same string form for both sides.
                string QingDanNO = itemTB.Value.QingDanNO;
                string QingDanName = itemTB.Value.QingDanName;
                string XiangMuTZ = itemTB.Value.XiangMuTZ;
                string Unit = itemTB.Value.Unit;
                decimal Quantity = itemTB.Value.Quantity;
                string Quantity_str = ComFunction.GetQuantity(Quantity.ToString());

                //检查项：
                string ErrorContent = "";
                // ErrorContent collects the names of mismatched fields, ErrorType_XM the owner's
                // values and RightContent the bidder's values, each entry ending in ';'.
                string RightContent = "";
                string ErrorType_XM = "";

                //只有业主清单中没有的项才判定为多项
                if (!lstZB.ContainsKey(itemTB.Key))
                {
                    if (QingBiaoCfgTD.DuoQingDan)
                    {
                        this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, itemTB.Value.DanWeiGCNO, itemTB.Value.DanWeiGCName,
                      DanWeiGuid, DanWeiName, QingDanNO, QingDanName, QingDanName, "", 1, this.GetTiaoZhengJE(QingDanNO,
                      DanWeiGCNo, DanWeiGuid, "0", "8", BiaoDuanGuid, lstZB, lstTB), "-1", "0", itemTB.Value.Row_ID);
                    }
                    continue;  //多项问题，提出范围外修改，
                }
                else
                {
                    //不允许修改项：
                    if (this.IsCheckQingDanMC == "是")
                    {
                        if (QingBiaoCfgTD.QingDanMcError)
                        {
                            // Names, features and units are compared after FormatSpecialStr on
                            // both sides, so any difference that function normalises away is not
                            // reported.
                            if (ComFunction.FormatSpecialStr(QingDanName) != ComFunction.FormatSpecialStr(lstZB[itemTB.Key].QingDanName))
                            {
                                ErrorContent += "名称;";
                                ErrorType_XM += "(清单名称)" + lstZB[itemTB.Key].QingDanName + ";";
                                RightContent += "(清单名称)" + QingDanName + ";";
                            }
                        }

                    }
                    if (this.IsCheckQingDanTZ == "是")
                    {
                        if (QingBiaoCfgTD.QingDanXMTZError)
                        {
                            if (ComFunction.FormatSpecialStr(XiangMuTZ) != ComFunction.FormatSpecialStr(lstZB[itemTB.Key].XiangMuTZ))
                            {
                                ErrorContent += "项目特征;";
                                ErrorType_XM += "(清单项目特征)" + lstZB[itemTB.Key].XiangMuTZ + ";";
                                RightContent += "(清单项目特征)" + XiangMuTZ + ";";
                            }
                        }

                    }
                    if (QingBiaoCfgTD.QingDanDwError)
                    {
                        if (ComFunction.FormatSpecialStr(Unit) != ComFunction.FormatSpecialStr(lstZB[itemTB.Key].Unit))
                        {
                            ErrorContent += "单位;";
                            ErrorType_XM += "(清单单位)" + lstZB[itemTB.Key].Unit + ";";
                            RightContent += "(清单单位)" + Unit + ";";
                        }
                    }
                    if (QingBiaoCfgTD.QingDanSlError)
                    {
                        // Quantities are compared as GetQuantity strings rather than as decimals,
                        // so two values count as equal whenever GetQuantity renders them the same.
                        if (Quantity_str != ComFunction.GetQuantity(lstZB[itemTB.Key].Quantity.ToString()))
                        {
                            ErrorContent += "数量;";
                            ErrorType_XM += "(清单数量)" + ComFunction.GetQuantity(lstZB[itemTB.Key].Quantity.ToString()) + ";";
                            RightContent += "(清单数量)" + Quantity_str + ";";
                        }
                    }
                    // One row per item covers every mismatched field. The bidder values
                    // (RightContent) go to the ErrorContent column and the owner values
                    // (ErrorType_XM) to RightContent. ComFunction.GetErrorType turns the field
                    // list into a '~'-separated pair: part 1 is parsed as ErrorNum, part 0 is the
                    // error type for GetTiaoZhengJE and the ErrorType argument; a non-integer part
                    // 1 makes Convert.ToInt32 throw.
                    if (ErrorContent != "")
                    {
                        this.InsertError_QingDanItem(
                            ref dtError,
                            BiaoDuanGuid,
                            DanWeiGCNo,
                            itemTB.Value.DanWeiGCName,//单位工程名称
                            DanWeiGuid,
                            DanWeiName,
                            QingDanNO,
                            QingDanName,
                            RightContent,
                            ErrorType_XM,
                            Convert.ToInt32(ComFunction.GetErrorType(ErrorContent).Split('~')[1]),
                            this.GetTiaoZhengJE(QingDanNO, DanWeiGCNo, DanWeiGuid, "0",
                            ComFunction.GetErrorType(ErrorContent).Split('~')[0], BiaoDuanGuid, lstZB, lstTB),
                            "-3",
                            ComFunction.GetErrorType(ErrorContent).Split('~')[0],
                            itemTB.Value.Row_ID);
                    }
                }
            }

            //报错：存在重复的
            if (QingBiaoCfgTD.QingDanCFError)
            {
                // Duplicates are read from the Isduplicate flag on each loaded bidder item; every
                // flagged item gets its own row with amount 0, taking bidder and unit project
                // fields from the item itself.
                foreach (PingBiao_TB_QingDanItem itemtb in lstTB.Values)
                {
                    if (itemtb.Isduplicate)
                    {
                        this.InsertError_QingDanItem(
                            ref dtError,
                            BiaoDuanGuid,
                            itemtb.DanWeiGCNO,
                            itemtb.DanWeiGCName,
                            itemtb.DanWeiGuid,
                            itemtb.DanWeiName,
                            itemtb.QingDanNO,
                            itemtb.QingDanName,
                            "",
                            "",
                            1,
                            0,
                            "-4",
                            ComFunction.GetErrorType("0311").Split('~')[0],
                            itemtb.Row_ID);//报错
                    }
                }
            }


            // This unit project's item errors are bulk-saved in batches of 500 before the
            // unit-project and subsidy checks, which build and save their own tables, so one unit
            // project can lead to three separate writes.
            this.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);//提交

            // CheckDanWeiGC does its work only for the first unit project seen for each bidder;
            // later calls return at its guard.
            this.CheckDanWeiGC(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            if (QingBiaoCfgTD.QingDanBTValidCheck)
            {
                this.CheckItemBT(BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCNo, DanWeiGCName);
            }
        }

        /// <summary>
        /// （2）工程量清单计价表校验：对各投标人的清单BuTie报表数据，提出允许修改范围之外的改动.
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        protected virtual void CheckItemBT(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {

            //创建错误消息表，用于错误写入
            DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);

            // Unlike the item check, absent subsidy data for a unit project is not queried: an
            // empty dictionary is used, so the loop over that side reports nothing.
            Dictionary<string, PingBiao_ZB_QingDanBTItem> lstZBBT = null;
            if (this.lstZBBTs != null && this.lstZBBTs.ContainsKey(DanWeiGCNo))
            {
                lstZBBT = this.lstZBBTs[DanWeiGCNo]; //读取业主清单BT
            }
            else
            {
                lstZBBT = new Dictionary<string, PingBiao_ZB_QingDanBTItem>();

            }
            Dictionary<string, PingBiao_TB_QingDanBTItem> lstTBBT = null;
            if (this.lstTBBTs != null && this.lstTBBTs.ContainsKey(DanWeiGCNo))
            {
                lstTBBT = this.lstTBBTs[DanWeiGCNo]; //读取投标人清单BT
            }
            else
            {
                lstTBBT = new Dictionary<string, PingBiao_TB_QingDanBTItem>();
            }
            //————比较的问题————————————————————
            //（1）少项判断：投标人报价清单明细表中，没有准入库中清单BT项目。
            //单位工程下清单的少项
            //检查“少项”与“多项”的规则为：以业主准入库的清单项为参照基准，投标人的清单项为比对项。凡是比对项中有的，而基准项中没有的项为“多项”，
            //凡基准项中有的，而比对项中没有的项为“少项”。
            if (QingBiaoCfgTD.QueQingDanBT)
            {
                // Missing subsidy items are reported with amount 0 and type "00"; no amount is
                // computed for subsidy items.
                foreach (KeyValuePair<string, PingBiao_ZB_QingDanBTItem> itemZbBT in lstZBBT)
                {
                    if (!lstTBBT.ContainsKey(itemZbBT.Key))
                    {
                        this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, itemZbBT.Value.DanWeiGCNO, itemZbBT.Value.DanWeiGCName,
                            DanWeiGuid, DanWeiName, itemZbBT.Value.QingDanNo, itemZbBT.Value.Mc, "", itemZbBT.Value.Mc, 1, 0, "-2", "00", 0);
                    }
                }
            }

            //遍历投标人清单BT
            foreach (KeyValuePair<string, PingBiao_TB_QingDanBTItem> itemTBBT in lstTBBT)
            {
                // For subsidy items Xh serves as the item number and Mc as the name in the error
                // row.
                string QingDanNO = itemTBBT.Value.Xh;
                string QingDanName = itemTBBT.Value.Mc;
                string Unit = itemTBBT.Value.Unit;
                decimal Quantity = itemTBBT.Value.Quantity;

                //检查项：
                string ErrorContent = "";
                string RightContent = "";
                string ErrorType_XM = "";

                //只有业主清单中没有的项才判定为多项
                if (!lstZBBT.ContainsKey(itemTBBT.Key))
                {
                    if (QingBiaoCfgTD.DuoQingDanBT)
                    {
                        this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, itemTBBT.Value.DanWeiGCNO, itemTBBT.Value.DanWeiGCName,
                              DanWeiGuid, DanWeiName, QingDanNO, QingDanName, QingDanName, "", 1,
                              0, "-1", "00", itemTBBT.Value.Row_ID);
                    }
                    continue;  //多项问题，提出范围外修改，
                }
                else
                {
                    //不允许修改项：名称、单位、数量、三种报错：
                    if (QingBiaoCfgTD.QingDanBTMcError)
                    {
                        if (ComFunction.FormatSpecialStr(QingDanName) != ComFunction.FormatSpecialStr(lstZBBT[itemTBBT.Key].Mc))
                        {
                            ErrorContent += "名称;";
                            ErrorType_XM += "(清单名称)" + lstZBBT[itemTBBT.Key].Mc + ";";
                            RightContent += "(清单名称)" + QingDanName + ";";
                        }
                    }


                    if (QingBiaoCfgTD.QingDanBTDwError)
                    {
                        if (ComFunction.FormatSpecialStr(Unit) != ComFunction.FormatSpecialStr(lstZBBT[itemTBBT.Key].Unit))
                        {
                            ErrorContent += "单位;";
                            ErrorType_XM += "(清单单位)" + lstZBBT[itemTBBT.Key].Unit + ";";
                            RightContent += "(清单单位)" + Unit + ";";
                        }
                    }
                    if (QingBiaoCfgTD.QingDanBTSlError)
                    {
                        // Subsidy quantities are compared as decimals, not through GetQuantity;
                        // decimal equality ignores trailing zeros, so 2.0 and 2.00 count as equal.
                        if (Quantity != lstZBBT[itemTBBT.Key].Quantity)
                        {
                            ErrorContent += "数量;";
                            ErrorType_XM += "(清单数量)" + ComFunction.GetQuantity(lstZBBT[itemTBBT.Key].Quantity.ToString()) + ";";
                            RightContent += "(清单数量)" + ComFunction.GetQuantity(Quantity.ToString()) + ";";
                        }
                    }
                    if (ErrorContent != "")
                    {
                        // Same column placement as the item check: bidder values go to
                        // ErrorContent and owner values to RightContent, and the amount is always
                        // 0.
                        this.InsertError_QingDanItem(
                            ref dtError,
                            BiaoDuanGuid,
                            DanWeiGCNo,
                            itemTBBT.Value.DanWeiGCName,//单位工程名称
                            DanWeiGuid,
                            DanWeiName,
                            QingDanNO,
                            QingDanName,
                            RightContent,
                            ErrorType_XM,
                            Convert.ToInt32(ComFunction.GetErrorType(ErrorContent).Split('~')[1]),
                            0,
                            "-3",
                            ComFunction.GetErrorType(ErrorContent).Split('~')[0],
                            itemTBBT.Value.Row_ID);
                    }
                }
            }

            //报错：存在重复的
            if (QingBiaoCfgTD.QingDanBTCFError)
            {
                // Duplicates are found by loading this unit project's bidder subsidy items afresh
                // into a new object and asking that same instance for its repeated entries; the
                // dictionary GetItems returns is not used.
                PingBiao_TB_QingDanBTItem tb_qd_item_BT = new PingBiao_TB_QingDanBTItem(this);
                tb_qd_item_BT.GetItems(BiaoDuanGuid, DanWeiGCNo, DanWeiGuid);
                IList<PingBiao_TB_QingDanBTItem> lstRepeat = tb_qd_item_BT.GetRepeatQD();
                foreach (PingBiao_TB_QingDanBTItem itemtb in lstRepeat)
                {
                    this.InsertError_QingDanItem(
                        ref dtError,
                        BiaoDuanGuid,
                        itemtb.DanWeiGCNO,
                        itemtb.DanWeiGCName,
                        itemtb.DanWeiGuid,
                        itemtb.DanWeiName,
                        itemtb.Xh,
                        itemtb.Mc,
                        "",
                        "",
                        1,
                        0,
                        "-4",
                        ComFunction.GetErrorType("00321").Split('~')[0],
                        itemtb.Row_ID);//报错
                }

            }

            // Saves this unit project's subsidy errors in batches of 500 to the error table.
            this.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);//提交
        }

        /// <summary>
        /// 检查投标人单位工程，清单缺项：
        /// 当清单文件中，出现投标人单位工程的这一项没有时，自动“报错”
        /// </summary>
        /// <param name="BiaoDuanGuid"></param>
        /// <param name="DanWeiGuid"></param>
        /// <param name="DanWeiName"></param>
        /// <param name="DanWeiGCNo"></param>
        /// <param name="DanWeiGCName"></param>
        protected virtual void CheckDanWeiGC(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            //当其他投标人已检查过该单位，则跳过
            if (this.ischecked.Contains(DanWeiGuid)) { return; }
            // The bidder is marked before comparing, so a call for another unit project of the
            // same bidder returns at the guard above.
            this.ischecked.Add(DanWeiGuid);

            //取该标段其他投标人的单位
            DataView dv = this.SelectDWGC(BiaoDuanGuid, "");
            //取该标段该投标人的单位
            DataView dvd = this.SelectDWGC(BiaoDuanGuid, DanWeiGuid);
            // dv, fetched with an empty DanWeiGuid, is the reference list of unit projects for the
            // section and dvd is this bidder's list; each reference row consumes at most one
            // matching bidder row.
            DataTable dtError = this.BeginInsert(this.tableName, this.fieldList);
            //比较
            foreach (DataRowView d in dv)
            {
                // Single quotes are doubled so unit project numbers containing them stay valid
                // inside the RowFilter expression.
                dvd.RowFilter = "danweigcno='" + Convert.ToString(d["danweigcno"]).Replace("'", "''") + "'";
                // No bidder row with this number means the bidder lacks that unit project; it is
                // reported with the reference name as right content and type "-2".
                if (dvd.Count == 0)
                {
                    this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, d["danweigcno"].ToString(), d["danweigc"].ToString(), DanWeiGuid, DanWeiName,
                        "", "", "", d["danweigc"].ToString(), 1, 0, "-2", "00", 0);
                }
                else
                {
                    // The first matching bidder row is removed from the underlying table, so a
                    // number listed twice in the reference needs two bidder rows. Example:
                    // reference A, A, B against bidder A, C gives missing A and missing B in this
                    // loop, and C as extra after it.
                    dvd.Table.Rows.Remove(dvd[0].Row);
                }
            }
            dvd.Table.AcceptChanges();
            // With the filter cleared, every bidder row not consumed above is a unit project
            // absent from the reference and is reported with type "-5" and its name as error
            // content.
            dvd.RowFilter = "";
            foreach (DataRowView d in dvd)
            {
                this.InsertError_QingDanItem(ref dtError, BiaoDuanGuid, d["danweigcno"].ToString(), d["danweigc"].ToString(), DanWeiGuid, DanWeiName,
                    "", "", d["danweigc"].ToString(), "", 1, 0, "-5", "00", 0);
            }
            this.ExecDBSaveTable_SqlBulkCopy(dtError, this.tableName, 500, this.fieldList);
        }

        /// <summary>
        /// 计算调整金额
        /// </summary>
        /// <param name="QingDanNo">清单编号</param>
        /// <param name="DanWeiGCNo">单位工程编号</param>
        /// <param name="DanWeiGuid">投标人单位ID</param>
        /// <param name="TiaoZhengType">调整的操作类型</param>
        /// <param name="ErrorType">错误类型</param>
        /// <param name="BiaoDuanGuid">标段ID</param>
        /// <param name="lstZB">业主清单</param>
        /// <param name="lstTB">投标人清单</param>
        /// <returns>调整金额</returns>
        protected virtual decimal GetTiaoZhengJE(string QingDanNo, string DanWeiGCNo, string DanWeiGuid, string TiaoZhengType, string ErrorType, string BiaoDuanGuid, Dictionary<string, PingBiao_ZB_QingDanItem> lstZB, Dictionary<string, PingBiao_TB_QingDanItem> lstTB)
        {
            // Both dictionaries are looked up by QingDanNo; an absent item leaves its price or
            // quantity at 0, so types that multiply by that value return 0.
            decimal UnitPrice = 0;  //综合单价
            decimal TB_Quantity_AfterFormula_Total_ZB = 0;
            decimal TB_Quantity_AfterFormula_Total = 0;

            //取投标单价
            if (lstTB.ContainsKey(QingDanNo))
            {
                UnitPrice = lstTB[QingDanNo].ZongHeUnitPrice;
            }

            //取业主的计算式后工程量
            if (lstZB.ContainsKey(QingDanNo))
            {
                TB_Quantity_AfterFormula_Total_ZB = lstZB[QingDanNo].Quantity;
            }

            //取投标人的计算式后工程量
            if (lstTB.ContainsKey(QingDanNo))
            {
                TB_Quantity_AfterFormula_Total = lstTB[QingDanNo].Quantity;
            }


            //返回投标人报价调整金额.如果手动设定调整金额,可不用此节。
            if (TiaoZhengType == "0")
            {
                // Type "0", the type every call in this class passes, returns the bidder's unit
                // price times the owner's quantity. Example: price 12.5 and owner quantity 40 give
                // 500; the bidder's own quantity is not used.
                return (UnitPrice * TB_Quantity_AfterFormula_Total_ZB);
            }

            if (TiaoZhengType == "1")
            {
                return 0;
            }

            if (TiaoZhengType == "2")
            {
                return 0;
            }

            if (TiaoZhengType == "-1")
            {
                // Type "-1" returns the negated unit price regardless of quantity; a price of 8
                // gives -8.
                return -1 * UnitPrice;
            }


            if (TiaoZhengType == "00")
            {
                return 0;
            }

            //工程量
            if (TiaoZhengType == "yf")
            {
                // Type "yf" prices the quantity difference only for the listed error types: price
                // 10, owner quantity 100 and bidder quantity 90 give 10 × 10 = 100; any other
                // error type gives 0.
                if (ErrorType == "031411" || ErrorType == "031423" || ErrorType == "0312" || ErrorType == "03123" || ErrorType == "03124" || ErrorType == "03141" || ErrorType == "03142" || ErrorType == "03143")
                {
                    return UnitPrice * (TB_Quantity_AfterFormula_Total_ZB - TB_Quantity_AfterFormula_Total);
                }
                return 0;
            }

            //默认
            return 0;
        }
        #endregion

        #region 其他使用功能
        /// <summary>
        /// 清单文件检查【重置】，删除已有检查错误
        /// </summary>
        public virtual void PingBiao_QingDanItemAccordCheck_Reset()
        {
            //报错表	
            this.ExecuteNonQuery("delete " + this.tableName + " where  errortype_xm<>'-3' and biaoduanguid='" + (this.BiaoDuanGuid ?? "").Replace("'", "''") + "' and ErrorNum<>0 and ((ErrorType_XM in (5,6)) OR (errortype_xm>0 and (errortype_xm<35 or errortype_xm in (81,82,83,91))))");
        }

        /// <summary>
        /// 结果数据重置
        /// </summary>
        public override void QingBiao_Reset()
        {
            //报错表	
            this.ExecuteNonQuery("delete " + this.tableName + " where biaoduanguid='" + (this.BiaoDuanGuid ?? "").Replace("'", "''") + "' and ((ErrorType_XM in (5,6)) OR (errortype_xm>0 and (errortype_xm<35 or errortype_xm in (81,82,83,91))))");
        }

        /// <summary>
        /// 将错误项写入DataTable中
        /// </summary>
        protected void InsertError_QingDanItem(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGCNo, string DanWeiGCName, string DanWeiGuid, string DanWeiName, string QingDanNo,
                     string QingDanName, string ErrorContent, string RightContent, int ErrorNum, decimal TiaoZhengTotal, string TiaoZhengType, string ErrorType, int RowID_QingDanItem)
        {
            // Values follow the order of fieldList: a new GUID first, "0" for BTType, an empty
            // string in the ErrorType position, the ErrorType argument in the ErrorType_XM
            // position and the row ID last, so the argument named ErrorType is stored under
            // ErrorType_XM.
            object[] objs = {
                Guid.NewGuid().ToString(),
                BiaoDuanGuid,
                DanWeiGCNo,
                DanWeiGCName,
                DanWeiGuid,
                DanWeiName,
                QingDanNo,
                QingDanName,
                ErrorContent,
                RightContent,
                ErrorNum,
                TiaoZhengTotal,
                "0",
                TiaoZhengType,
                "",
                ErrorType,
                RowID_QingDanItem                
            };
            // Rows.Add maps the array to columns by position and throws if the table has fewer
            // columns than values.
            dtError.Rows.Add(objs);
        }

        /// <summary>
        /// 取得报错
        /// </summary>
        /// <param name="ErrorType"></param>
        /// <returns></returns>
        public DataView GetErrorType(string ErrorType)
        {
            DataView dv;
            // Convert.ToInt16 parses the code, so "08" selects case 8 and "09" case 9; a null code
            // gives 0 and the default view, while a non-numeric code throws FormatException.
            switch (Convert.ToInt16(ErrorType))//跟据名称搜索新的代码
            {
                case 9:
                    // Each case returns a fixed two-row view built from literals; the Oracle form
                    // selects from dual, the other form needs the derived-table alias t.
                    if (this.IsOracle())
                    {
                        dv = this.ExecuteDataView("select QD_ErrorType_Code,QD_ErrorType_Error,QD_ErrorType_SFW from (select '040100' QD_ErrorType_Code,'项目编码错误' QD_ErrorType_Error,0 as QD_ErrorType_SFW from dual union all select '08' QD_ErrorType_Code,'增加清单项' QD_ErrorType_Error,1 as QD_ErrorType_SFW from dual)");
                    }
                    else
                    {
                        dv = this.ExecuteDataView("select QD_ErrorType_Code,QD_ErrorType_Error,QD_ErrorType_SFW from (select '040100' QD_ErrorType_Code,'项目编码错误' QD_ErrorType_Error,0 as QD_ErrorType_SFW union all select '08' QD_ErrorType_Code,'增加清单项' QD_ErrorType_Error,1 as QD_ErrorType_SFW)t");
                    }
                    break;
                case 8:
                    if (this.IsOracle())
                    {
                        dv = this.ExecuteDataView("select QD_ErrorType_Code,QD_ErrorType_Error,QD_ErrorType_SFW from (select '040200' QD_ErrorType_Code,'项目名称错误' QD_ErrorType_Error,0 as QD_ErrorType_SFW from dual union all select '09' QD_ErrorType_Code,'多余清单项' QD_ErrorType_Error,1 as QD_ErrorType_SFW from dual)");
                    }
                    else
                    {
                        dv = this.ExecuteDataView("select QD_ErrorType_Code,QD_ErrorType_Error,QD_ErrorType_SFW from (select '040200' QD_ErrorType_Code,'项目名称错误' QD_ErrorType_Error,0 as QD_ErrorType_SFW union all select '09' QD_ErrorType_Code,'多余清单项' QD_ErrorType_Error,1 as QD_ErrorType_SFW)t");
                    }
                    break;
                default:
                    if (this.IsOracle())
                    {
                        dv = this.ExecuteDataView("select QD_ErrorType_Code,QD_ErrorType_Error,QD_ErrorType_SFW from (select '00000' QD_ErrorType_Code,'有改动' QD_ErrorType_Error,0 as QD_ErrorType_SFW from dual union all select '01' QD_ErrorType_Code,'缺少清单项' QD_ErrorType_Error,1 as QD_ErrorType_SFW from dual)");
                    }
                    else
                    {
                        dv = this.ExecuteDataView("select QD_ErrorType_Code,QD_ErrorType_Error,QD_ErrorType_SFW from (select '00000' QD_ErrorType_Code,'有改动' QD_ErrorType_Error,0 as QD_ErrorType_SFW union all select '01' QD_ErrorType_Code,'缺少清单项' QD_ErrorType_Error,1 as QD_ErrorType_SFW)t");
                    }
                    break;
            }
            // The view comes from a fresh query on every call; nothing is cached.
            return dv;
        }
        #endregion
    }
}
