/*
 * Turns the bid data held in the static QingBiao_Data into DataTables for export. Sheet_xmjlzj
 * returns the project-manager certificate table to its caller. GetTBTZExcel instead adds its
 * result to the shared ds DataSet: Excel_Bsxx's table when IsSncBus is set, otherwise the
 * Excel_Qdxx bill table, but only when that table would have content. Excel_Qdxx lays its sheet
 * out as plain rows: a summary block, a blank separator, then its own header row and one row per
 * bill item.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using Alvorio.QB.QingBiaoModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using k_Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Alvorio.CommonUI.Forms;
using Alvorio.QB.Util;
using Alvorio.PingBiao.Common;
using Alvorio.QB.ZbBizlogic;
using Alvorio.PingBiao.QingBiao;
using Alvorio.Tender.ApiZtbPreMatters;
using Alvorio.Tender.Common;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
        /// <summary>
        /// 项目经理证件
        /// </summary>
        /// <returns></returns>
        public DataTable Sheet_xmjlzj()
        {
            DataTable certificateTable = new DataTable();
            certificateTable.TableName = "项目经理证件";
            certificateTable.Columns.Add("PositionCode", typeof(string));
            certificateTable.Columns.Add("RoleName", typeof(string));
            certificateTable.Columns.Add("PositionName", typeof(string));
            certificateTable.Columns.Add("Personnel_Name", typeof(string));
            certificateTable.Columns.Add("Certificate_No", typeof(string));
            certificateTable.Columns.Add("CertificateTypeName", typeof(string));
            certificateTable.Columns.Add("CategoryName", typeof(string));
            certificateTable.Columns.Add("TitleClassName", typeof(string));
            DataRow rowo;
            // Each listPMProject entry becomes one row with every column copied as is. An empty
            // list gives a table with columns but no rows.
            for (int i = 0; i < QingBiao_Data.listPMProject.Count; i++)
            {
                rowo = certificateTable.NewRow();
                rowo["PositionCode"] = QingBiao_Data.listPMProject[i].PositionCode;
                rowo["RoleName"] = QingBiao_Data.listPMProject[i].RoleName;
                rowo["PositionName"] = QingBiao_Data.listPMProject[i].PositionName;
                rowo["Personnel_Name"] = QingBiao_Data.listPMProject[i].Personnel_Name;
                rowo["Certificate_No"] = QingBiao_Data.listPMProject[i].Certificate_No;
                rowo["CertificateTypeName"] = QingBiao_Data.listPMProject[i].CertificateTypeName;
                rowo["CategoryName"] = QingBiao_Data.listPMProject[i].CategoryName;
                rowo["TitleClassName"] = QingBiao_Data.listPMProject[i].TitleClassName;
                certificateTable.Rows.Add(rowo);
            }
            return certificateTable;
        }
        /// <summary>
        /// 获取文件中的投标函数据
        /// </summary>
        public void GetTBTZExcel()
        {
            DataTable dataBsxx = null;
            DataTable dataQdxx = null;
            try
            {
                // Only one of the two tables is built. The else condition mirrors the two blocks
                // in Excel_Qdxx, so an empty bill table is never added.
                if (QingBiao_Data.IsSncBus)
                {
                    dataBsxx = Excel_Bsxx();
                    ds.Tables.Add(dataBsxx);
                }
                else
                {
                    if (QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input46 == "是"
                        || QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input48 == "是"
                        || QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input49 == "是"
                        || (QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage != null && QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage.Count > 0))
                    {
                        dataQdxx = Excel_Qdxx();
                        // ds rejects a second table with the same name, so running this twice on
                        // the same ds throws here and ends in the catch below.
                        ds.Tables.Add(dataQdxx);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and shown as a modal message but not rethrown, so
                // callers go on with ds missing the table.
                Log.Write2LogFiles(DateTime.Now.ToString()+":"+ex.Message+"....."+ex.StackTrace);
                new MessageForm("导出失败！",2).ShowDialog();
            }
        }
        /// <summary>
        /// 清单信息
        /// </summary>
        /// <returns></returns>
        private DataTable Excel_Qdxx()
        {
            DataTable qdxxTable = new DataTable();
            // The columns are untyped, so they default to string, and the values below are stored
            // as text.
            qdxxTable.Columns.Add("序号");
            qdxxTable.Columns.Add("工程量清单编号");
            qdxxTable.Columns.Add("工程、货物或服务名称");
            qdxxTable.Columns.Add("金额");
            qdxxTable.Columns.Add("投标报价");
            qdxxTable.Columns.Add("备注");
            DataRow row;
            row = qdxxTable.NewRow();
            // The summary block runs when any of the three flags equals "是". It writes the Input46
            // flag with the Input47 amount, then the Input48 flag with the Input49 amount.
            if (QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input46 == "是"
                || QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input48 == "是"
                || QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input49 == "是")
            {
                row[0] = "汇总表";
                row[1] = QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input46;
                row[2] = "汇总表单位工程造价";
                row[3] = QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input47;

                qdxxTable.Rows.Add(row);

                row = qdxxTable.NewRow();
                row[0] = "清单报价";
                row[1] = QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input48;
                row[2] = "清单报价合计";
                row[3] = QingBiao_Data.gTbtz_Qdxx.TbTz_GE_Input49;

                qdxxTable.Rows.Add(row);

                // The empty row separates the summary block from the item list.
                row = qdxxTable.NewRow();
                qdxxTable.Rows.Add(row);
            }
            if (QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage != null && QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage.Count > 0)
            {
                // The item block's header is written as a data row because its layout differs from
                // the column names. For example, column 3 is named 金额 but holds 投标报价, and column
                // 4, named 投标报价, holds the remark. With the summary flags set and two items, the
                // table has six rows: two summary rows, a blank, this header and two items.
                row = qdxxTable.NewRow();
                row[0] = "序号";
                row[1] = "工程量清单编号";
                row[2] = "工程、货物或服务名称";
                row[3] = "投标报价";
                row[4] = "备注";

                qdxxTable.Rows.Add(row);
                for (int i = 0; i < QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage.Count; i++)
                {
                    row = qdxxTable.NewRow();
                    row[0] = QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage[i].i;
                    row[1] = QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage[i].Bill_Item_No;
                    row[2] = QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage[i].Project_Name;
                    row[3] = QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage[i].Bill_Item_Cost;
                    row[4] = QingBiao_Data.gTbtz_Qdxx.listTbTz_QingDanMessage[i].Remark;
                    qdxxTable.Rows.Add(row);
                }
            }
            // The name is set after the rows are filled and is the name the table has once
            // GetTBTZExcel adds it to ds.
            qdxxTable.TableName = "清单信息";

            return qdxxTable;
        }
    }
}
