/*
 * Checks a bid's priced bill for arithmetic mismatches and records each one as a row destined for
 * the PingBiao_Eval_MathErrors table. CheckItem opens an insert table and runs up to two groups of
 * checks, each switched on by a configuration flag. Every pair of totals that IsPriceError treats
 * as differing is appended through InsertError_MathError, and the table is bulk-saved once at the
 * end. IsPriceError applies either an absolute or a relative tolerance from configuration.
 * QingBiao_Reset deletes the stored rows for a section, and EscapeSql doubles quotes in the keys
 * spliced into SQL statements.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using System.Linq;
using System.Text;

namespace Alvorio.PingBiao.QingBiao.Eco_JT
{
    /// <summary>
    /// Derives from QingBiaoBase and overrides CheckItem and QingBiao_Reset; the insert, query and
    /// bulk-save helpers it calls are inherited.
    /// </summary>
    public class DB_PingBiao_Eval_MathErrors : QingBiaoBase
    {
        /// <summary>
        /// Target table passed to BeginInsert and to the bulk save; QingBiao_Reset spells the same
        /// name out literally, so a rename has to touch both places.
        /// </summary>
        protected string tableName = "";
        /// <summary>
        /// Comma-separated column order for the error table; InsertError_MathError builds its 23
        /// values in exactly this order, so adding or moving a field means changing both.
        /// </summary>
        protected string fieldList = "";
        /// <summary>
        /// Error rows gathered by the current CheckItem call; replaced by a fresh table from
        /// BeginInsert at the start of each call and written out only at its end.
        /// </summary>
        protected DataTable MethErrorItem;

        public DB_PingBiao_Eval_MathErrors()
        {
            tableName = "PingBiao_Eval_MathErrors";
            fieldList = "Row_Id,BiaoDuanGuid,DanWeiGuid,DanWeiName,DanWeiGCName,DanWeiGCNo,Formula,TSXX,ErrorDW,TotalPrice,CalTotalPrice,ISTiaoZheng,ErrorType,TiaoZhengPrice,Name,Unit,Quantity,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit";
        }

        /// <summary>
        /// Runs the checks for one unit project identified by section, unit and project number.
        /// Nothing is written until the final bulk save, so an exception part-way discards every
        /// error found so far in this call; with both configuration flags off the save receives an
        /// empty table.
        /// </summary>
        protected override void CheckItem(string BiaoDuanGuid, string DanWeiGuid, string DanWeiName, string DanWeiGCNo, string DanWeiGCName)
        {
            MethErrorItem = BeginInsert(tableName, fieldList);
            if (QingBiaoCfg.JscwXMQDHJError)
            {
                // Reads the stored total for the bill items; only the first row's F_28 is used, so
                // the query is expected to return at least one row.
                DataView dvZ = ExecuteDataView("SELECT * FROM PingBiao_Eval_QDXMHJ WHERE QD_ItemType='QD' AND BiaoDuanGuid='" +
                    EscapeSql(BiaoDuanGuid) + "' AND DanweiGuid='" + EscapeSql(DanWeiGuid) + "' AND DanWeiGCNo='" + EscapeSql(DanWeiGCNo) + "'  ");
                decimal fromfetch = Convert.ToDecimal(dvZ[0]["F_28"]);
                // Loads the bill rows of this unit project, leaving out rows flagged IsXMHeJi =
                // '1', so none of the sums below include those rows.
                DataView dv = ExecuteDataView("SELECT * FROM PingBiao_Eval_QD WHERE BiaoDuanGuid='" +
                    EscapeSql(BiaoDuanGuid) + "' AND DanweiGuid='" + EscapeSql(DanWeiGuid) + "' AND DanWeiGCNo='" + EscapeSql(DanWeiGCNo) +
                    "' AND IsXMHeJi<>'1' ");
                DataRow[] drQD = dv.Table.Select("  ");
                decimal QD_QD = 0;
                decimal QD_XM = 0;
                // First check: the TotalPrice of every row in drQD added up and compared with the
                // stored total. The error message borrows the QDNo of the first loaded row.
                for (int i = 0; i < drQD.Length; i++)
                {
                    QD_XM += Convert.ToDecimal(drQD[i]["TotalPrice"]);
                }
                if (IsPriceError(fromfetch, QD_XM))
                {
                    InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName,
                                                        DanWeiGCNo, "", " 【" + dv[0]["QDNo"] + "】清单项目合计", "清单项目合计",
                                                        fromfetch, QD_XM, Infor_Tiaojiao.QidongTiaozheng,
                                                        "清单项目合计-序时核对", QD_XM - fromfetch, "", "",
                                                        0, 0, 0, 0, 0, 0, 0);

                }
                // Second check: each row against the sum of TotalPrice over its direct children,
                // matched by QD_ParentID equal to the row's Row_ID. Rows without children are
                // skipped, and QD_XM is reset per parent so sums never carry over. Example: a
                // parent of 300 with children of 100 and 180 sums to 280, which absolute mode
                // flags with any tolerance below 20.
                QD_QD = 0;
                for (int i = 0; i < drQD.Length; i++)
                {
                    QD_QD = Convert.ToDecimal(drQD[i]["TotalPrice"]);

                    // This filter references QD_ParentID and Row_ID, which the query above returns
                    // along with every other column of the table.
                    DataRow[] drXmqd = dv.Table.Select("(QD_ParentID='" + drQD[i]["Row_ID"] + "')");
                    if (drXmqd.Length != 0)
                    {
                        QD_XM = 0;
                        for (int j = 0; j < drXmqd.Length; j++)
                        {
                            QD_XM += Convert.ToDecimal(drXmqd[j]["TotalPrice"]);
                        }

                        if (IsPriceError(QD_QD, QD_XM))
                        {
                            InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName,
                                                                DanWeiGCNo, "", " 【" + drQD[i]["QDNo"] + "】清单项目合计", "清单项目合计",
                                                                QD_QD, QD_XM, Infor_Tiaojiao.QidongTiaozheng,
                                                                "清单项目合计-序时核对", QD_XM - QD_QD, "", "",
                                                                0, 0, 0, 0, 0, 0, 0);

                        }
                    }
                }

                //分部合计
                QD_QD = 0;
                // Top-level rows are those whose parent id is the string '0'. Each one is compared
                // with the sum over the other rows that share its sortnumber.
                drQD = dv.Table.Select("(QD_ParentID='0')");
                for (int i = 0; i < drQD.Length; i++)
                {
                    // Uses CBPC_YSBSTotalPrice, not TotalPrice as above. Example: a top-level row
                    // of 500 whose sortnumber is shared by rows of 200 and 300 sums to 500 and
                    // passes; the sum also takes in any other top-level row with the same
                    // sortnumber.
                    QD_QD = Convert.ToDecimal(drQD[i]["CBPC_YSBSTotalPrice"]);

                    DataRow[] drQd = dv.Table.Select("(sortnumber='" + drQD[i]["sortnumber"] + "') AND (Row_ID<>'" + drQD[i]["Row_ID"] + "')");
                    if (drQd.Length != 0)
                    {
                        QD_XM = 0;
                        for (int j = 0; j < drQd.Length; j++)
                        {
                            QD_XM += Convert.ToDecimal(drQd[j]["CBPC_YSBSTotalPrice"]);
                        }

                        if (IsPriceError(QD_QD, QD_XM))
                        {
                            InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName,
                                                                DanWeiGCNo, "", " 【" + drQD[i]["sortnumber"] + "】分部项目合计", "清单项目合计",
                                                                QD_QD, QD_XM, Infor_Tiaojiao.QidongTiaozheng,
                                                                "分部项目合计-序时核对", QD_XM - QD_QD, "", "",
                                                                0, 0, 0, 0, 0, 0, 0);

                        }
                    }
                }
                //分项合计
                QD_QD = 0;
                // Same comparison as the sortnumber pass, grouping by fb instead; its errors carry
                // the same 分部项目合计 labels, with the fb value in the brackets.
                drQD = dv.Table.Select("(QD_ParentID='0')");
                for (int i = 0; i < drQD.Length; i++)
                {
                    QD_QD = Convert.ToDecimal(drQD[i]["CBPC_YSBSTotalPrice"]);

                    DataRow[] drQd = dv.Table.Select("(fb='" + drQD[i]["fb"] + "') AND (Row_ID<>'" + drQD[i]["Row_ID"] + "')");
                    if (drQd.Length != 0)
                    {
                        QD_XM = 0;
                        for (int j = 0; j < drQd.Length; j++)
                        {
                            QD_XM += Convert.ToDecimal(drQd[j]["CBPC_YSBSTotalPrice"]);
                        }

                        if (IsPriceError(QD_QD, QD_XM))
                        {
                            InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName,
                                                                DanWeiGCNo, "", " 【" + drQD[i]["fb"] + "】分部项目合计", "清单项目合计",
                                                                QD_QD, QD_XM, Infor_Tiaojiao.QidongTiaozheng,
                                                                "分部项目合计-序时核对", QD_XM - QD_QD, "", "",
                                                                0, 0, 0, 0, 0, 0, 0);

                        }
                    }
                }

            }
            // Checks each priced sub-item: its reported total against reported unit price times
            // bill quantity, joining LJCKH rows to QD rows whose ParentGuid is '0'.
            if (QingBiaoCfg.JscwQDZJ)
            {
                DataView dv3 = new DataView();
                decimal QD_YSBSTotalPrice = 0, QD_QDTotalPrice = 0;
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("Select A.Row_Id as Row_ID,A.QD_ParentID,A.DanWeigcno,B.Row_Id as QD_Row_ID,A.QDNo," +
                    "A.Name as xmmc,A.TechnicsDesc as xmmc2,A.fb as DanJuName,A.SortNumber as SortName,A.SortNumber,A.fb," +
                    "A.Name," +
                    " -1 as DW_Index," +
                    "A.Unit," +
                    "A.CBPC_Quantity as 清单工程量," +
                    "A.QD_OriginalBaseQuantity as 算量工程量," +
                    "A.SubQDBasePrice as 基准价," +
                    "A.CBPC_YSBSUnitPrice as 报出基准价," +
                    "A.CBPC_YSBSTotalPrice as 报出合价," +
                    "('序时核对' + '&nbsp;&nbsp;&nbsp;&nbsp;<b>本栏合价：</b>&nbsp;&nbsp;&nbsp;&nbsp;' + A.CBPC_YSBSTotalPrice + '&nbsp;&nbsp;&nbsp;&nbsp;<b>子栏合计：</b>&nbsp;&nbsp;&nbsp;&nbsp;') as Error_Info " +
                    "From PingBiao_Eval_LJCKH A,PingBiao_Eval_QD B WHERE " +
                    "(B.ParentGuid = '0')" +
                    " And (A.QD_LibGuid = B.Row_Id) " +
                    " And (A.BiaoDuanGuid ='" + EscapeSql(BiaoDuanGuid) + "')" +
                    " And (A.DanWeiGuid ='" + EscapeSql(DanWeiGuid) + "')" +
                    " And (A.DanWeiGCNO = '" + EscapeSql(DanWeiGCNo) + "')");

                dv3 = ExecuteDataView(sbSql.ToString());

                for (int i = 0; i < dv3.Count; i++)
                {
                    // Empty, null or unparsable values become 0, so a missing quantity makes the
                    // computed total 0; in relative mode the check then never fires for that row.
                    QD_YSBSTotalPrice = ToDecimal(dv3[i]["报出合价"], 0);
                    QD_QDTotalPrice = ToDecimal(dv3[i]["报出基准价"], 0) * ToDecimal(dv3[i]["清单工程量"], 0);
                    // The computed total is the base here. With a reported total of 50.3, unit
                    // price 12.5 and quantity 4, the difference is 0.3; absolute mode with
                    // tolerance 0.1 flags it, while relative mode gives 0.3 / 50 = 0.006, which a
                    // tolerance of 0.01 lets pass.
                    if (IsPriceError(QD_YSBSTotalPrice, QD_QDTotalPrice))
                    {
                        // Stores the computed then the reported total, with the adjustment as
                        // reported minus computed, 0.3 in the example above.
                        InsertError_MathError(ref MethErrorItem, BiaoDuanGuid, DanWeiGuid, DanWeiName, DanWeiGCName,
                            DanWeiGCNo, "", "清单编号：" + dv3[i]["QDNo"].ToString(), dv3[i]["DanJuName"].ToString(),
                            QD_QDTotalPrice, QD_YSBSTotalPrice, Infor_Tiaojiao.QidongTiaozheng,
                            "清单子项-序时核对", QD_YSBSTotalPrice - QD_QDTotalPrice, dv3[i]["xmmc"].ToString(),
                            dv3[i]["Unit"].ToString(), ToDecimal(dv3[i]["清单工程量"], 0), ToDecimal(dv3[i]["报出基准价"], 0), 0, 0, 0, 0, 0);
                    }
                }

            }
            // One save for everything gathered in this call, passing the same field list used to
            // build the table.
            ExecDBSaveTable_SqlBulkCopy(MethErrorItem, tableName, 500, fieldList);
        }

        /// <summary>
        /// Returns true when the two totals differ by more than QingBiaoCfg.MathCheckData. If
        /// MathCheckMothed is exactly 绝对值 the tolerance is an absolute amount; any other value
        /// selects a relative test using TotalPrice as the base. A difference exactly equal to the
        /// tolerance is not an error.
        /// </summary>
        protected virtual bool IsPriceError(decimal SumTotalPrice, decimal TotalPrice)
        {
            bool RetResult = false;
            if (QingBiaoCfg.MathCheckMothed == "绝对值")
            {
                if (Math.Abs(SumTotalPrice - TotalPrice) > QingBiaoCfg.MathCheckData)
                {
                    RetResult = true;
                }
            }
            else
            {
                // With a zero base the relative difference is undefined, so the pair is treated as
                // matching instead of dividing by zero.
                if (TotalPrice != 0)
                {
                    if (Math.Abs((SumTotalPrice - TotalPrice) / TotalPrice) > QingBiaoCfg.MathCheckData)
                    {
                        RetResult = true;
                    }
                }
            }
            return RetResult;

        }

        /// <summary>
        /// 用于计算准换
        /// </summary>
        protected decimal ToDecimal(object str, decimal defaultValue)
        {
            // Returns defaultValue for null and for anything whose text is empty, which covers
            // DBNull.Value from a database column; other text goes through decimal.TryParse with
            // the current culture, and a failed parse also yields defaultValue.
            if (str == null)
            {
                return defaultValue;
            }
            else
            {
                if (str.ToString() == "")
                {
                    return defaultValue;
                }

            }
            decimal rReturn;
            if (!decimal.TryParse(str.ToString(), out rReturn))
            {
                rReturn = defaultValue;
            }
            return rReturn;
        }

        /// <summary>
        /// 计算错误信息
        /// </summary>
        public void InsertError_MathError(ref DataTable dtError, string BiaoDuanGuid, string DanWeiGuid,
           string DanWeiName, string DanWeiGCName, string DanWeiGCNO, string Formula, string TSXX,
           string ErrorDW, decimal TotalPrice, decimal CalTotalPrice, string ISTiaoZheng,
           string ErrorType, decimal TiaoZhengPrice, string Name, string Unit, decimal Quantity, decimal UnitPrice,
           decimal LaborUnitPrice, decimal MaterialUnitPrice, decimal MachineUnitPrice, decimal OverheadUnitPrice, decimal Profit)
        {
            // Row_Id is a new GUID per error. Rows.Add matches the array to columns by position,
            // so this order must follow fieldList.
            object[] values = { Guid.NewGuid().ToString(), BiaoDuanGuid, DanWeiGuid,
        DanWeiName,DanWeiGCName,DanWeiGCNO,Formula,TSXX,ErrorDW,TotalPrice,CalTotalPrice,ISTiaoZheng,
        ErrorType,TiaoZhengPrice,Name,Unit,Quantity,UnitPrice,LaborUnitPrice,MaterialUnitPrice,MachineUnitPrice,OverheadUnitPrice,Profit};
            dtError.Rows.Add(values);
        }


        /// <summary>
        /// 重置错误信息
        /// </summary>
        public override void QingBiao_Reset()
        {
            // Deletes every stored error for the section named by the inherited BiaoDuanGuid
            // member, across all units and projects, not just those of one CheckItem call.
            ExecuteNonQuery("Delete FROM PingBiao_Eval_MathErrors WHERE BiaoDuanGuid = '" + EscapeSql(BiaoDuanGuid) + "'");
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so a key can sit inside a quoted SQL literal; null passes
            // through, and concatenating null adds an empty string to the query.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
