/*
 * Turns the bid data from GetQingBiaoData into DataTables laid out as spreadsheet sheets.
 * Excel_Bsxx builds a fixed label and value grid from the first bid feature and the list
 * information, then adds one row for each list entry. GetBFHBJExcel builds a small grid of
 * formatted key dates. Cells are filled by column position, so the column order set at the start
 * of each method decides where every value lands. Labels and table names come from
 * a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4, looked up by numeric key.
 */
using System;
using System.Data;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.QB.QingBiaoBizlogic {
    public partial class ImportExcel {
        /// <summary>
        /// Builds the sheet one row at a time. The result has 12 fixed rows followed by one row for
        /// each list entry, so two entries give 14 rows. Any cell that a row does not set stays
        /// DBNull.
        /// </summary>
        System.Data.DataTable Excel_Bsxx()
        {
            DataTable excelTable = new DataTable();
            DataRow dr;
            // The data is fetched once here and reused for every row below.
            QingBiao_Date qingBiao = GetQingBiaoData();
            QingBiao_Data_TbTz_Qdxx qdxx = qingBiao.gTbtz_Qdxx;
            // Only the first feature is read. When the list is empty, every cell taken from the
            // feature becomes an empty string and no list element is read.
            bool hasFeature = qingBiao.listBidFeature.Count >= 1;
            var feature = hasFeature ? qingBiao.listBidFeature[0] : null;

            // Only the first column is given a type explicitly. The others use the DataTable
            // default, which is also string, so all seven columns hold text.
            excelTable.Columns.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47790), typeof(string));
            excelTable.Columns.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47802));
            excelTable.Columns.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47808));
            excelTable.Columns.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47816));
            excelTable.Columns.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47826));
            excelTable.Columns.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47838));
            excelTable.Columns.Add(a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47852));

            // Each row puts a label in column 0 and its value in column 1, with a second label and
            // value pair in columns 2 and 3 where there is one.
            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47868);
            // hasFeature is checked first, so feature is never dereferenced when the list is
            // empty. Otherwise the value's text form is copied, and a null or empty result gives
            // "".
            dr[1] = !hasFeature || string.IsNullOrEmpty(feature.BidType.ToString()) ? "" : feature.BidType.ToString();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47882);
            dr[1] = !hasFeature || string.IsNullOrEmpty(feature.BidMethod.ToString()) ? "" : feature.BidMethod.ToString();
            dr[2] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47896);
            dr[3] = !hasFeature || string.IsNullOrEmpty(feature.EvaluationMethod.ToString()) ? "" : feature.EvaluationMethod.ToString();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47910);
            dr[1] = !hasFeature || string.IsNullOrEmpty(feature.PriceCeiling.ToString()) ? "" : feature.PriceCeiling.ToString();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47924);
            dr[1] = !hasFeature || string.IsNullOrEmpty(feature.Currency.ToString()) ? "" : feature.Currency.ToString();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47938);
            dr[1] = !hasFeature || string.IsNullOrEmpty(feature.PricingBasis.ToString()) ? "" : feature.PricingBasis.ToString();
            dr[2] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47952);
            dr[3] = !hasFeature || string.IsNullOrEmpty(feature.QuotaBasis.ToString()) ? "" : feature.QuotaBasis.ToString();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47970);
            dr[1] = !hasFeature || string.IsNullOrEmpty(feature.TaxMode.ToString()) ? "" : feature.TaxMode.ToString();
            dr[2] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(47996);
            dr[3] = !hasFeature || string.IsNullOrEmpty(feature.TaxRate.ToString()) ? "" : feature.TaxRate.ToString();
            excelTable.Rows.Add(dr);

            // An empty row, kept as a visual gap between the feature block and the list block.
            dr = excelTable.NewRow();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48022);
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48034);
            // These values are read from qdxx directly, without the presence check used for the
            // feature values above.
            dr[1] = string.IsNullOrEmpty(qdxx.qdxmmc.ToString()) ? "" : qdxx.qdxmmc.ToString();
            dr[2] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48048);
            dr[3] = string.IsNullOrEmpty(qdxx.ProjectCode.ToString()) ? "" : qdxx.ProjectCode.ToString();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48062);
            dr[1] = string.IsNullOrEmpty(qdxx.SectionName.ToString()) ? "" : qdxx.SectionName.ToString();
            dr[2] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48076);
            dr[3] = string.IsNullOrEmpty(qdxx.qdbdbm.ToString()) ? "" : qdxx.qdbdbm.ToString();
            excelTable.Rows.Add(dr);

            dr = excelTable.NewRow();
            excelTable.Rows.Add(dr);

            // Header row for the five columns that the loop below fills.
            dr = excelTable.NewRow();
            dr[0] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48090);
            dr[1] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48096);
            dr[2] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48108);
            dr[3] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48126);
            dr[4] = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48158);
            excelTable.Rows.Add(dr);

            // Each entry fills columns 0 to 4 in the same order as the header row, and columns 5
            // and 6 stay DBNull.
            for (var rowNum = 0; rowNum < qdxx.listTbTz_QingDanMessage.Count; rowNum++)
            {
                var item = qdxx.listTbTz_QingDanMessage[rowNum];
                dr = excelTable.NewRow();
                dr[0] = item.QingdanLiushuihao.ToString();
                dr[1] = item.QingdanName.ToString();
                dr[2] = item.QingdanGcname.ToString();
                dr[3] = item.QingdanProjectCode.ToString();
                dr[4] = item.QingdanProjectType.ToString();
                excelTable.Rows.Add(dr);
            }

            // The table name is set after all rows are added and does not change the row content.
            excelTable.TableName = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48172);
            return excelTable;
        }

        /// <summary>
        /// Returns one table of three rows. In each row the even columns hold a fixed code string
        /// and the column after each holds the matching date. Any exception returns a new empty
        /// table instead.
        /// </summary>
        public  DataTable GetBFHBJExcel() {
            try { 
                DataTable excelTable = new DataTable();
                excelTable.TableName = a.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(48184);
                // Seven columns are declared, but the rows below fill at most the first six.
                excelTable.Columns.Add("B1_Title1", typeof(string));
                excelTable.Columns.Add("B1_Title2", typeof(string));
                excelTable.Columns.Add("B1_Title3", typeof(string));
                excelTable.Columns.Add("B1_Title4", typeof(string));
                excelTable.Columns.Add("B1_Title5", typeof(string));
                excelTable.Columns.Add("B1_Title6", typeof(string));
                excelTable.Columns.Add("B1_Title7", typeof(string));
                var NDT = excelTable.NewRow();
                NDT[0] = "373";
                // A null or empty date stays "", so FormatDate is only called with a non-empty
                // value. GetQingBiaoData is called again for each lookup.
                NDT[1] = string.IsNullOrEmpty(GetQingBiaoData().KeyDates.StartDate) ? "" : FormatDate(GetQingBiaoData().KeyDates.StartDate, "yyyy-MM-dd");
                NDT[2] = "375";
                NDT[3] = string.IsNullOrEmpty(GetQingBiaoData().KeyDates.EndDate) ? "" : FormatDate(GetQingBiaoData().KeyDates.EndDate, "yyyy-MM-dd");
                excelTable.Rows.Add(NDT);
                NDT = excelTable.NewRow();
                NDT[0] = "371";
                NDT[1] = string.IsNullOrEmpty(GetQingBiaoData().KeyDates.PublishDate) ? "" : FormatDate(GetQingBiaoData().KeyDates.PublishDate, "yyyy-MM-dd");
                NDT[2] = "517";
                NDT[3] = string.IsNullOrEmpty(GetQingBiaoData().KeyDates.DeadlineDate) ? "" : FormatDate(GetQingBiaoData().KeyDates.DeadlineDate, "yyyy-MM-dd");
                excelTable.Rows.Add(NDT);
                NDT = excelTable.NewRow();
                NDT[0] = "78093";
                NDT[1] = string.IsNullOrEmpty(GetQingBiaoData().KeyDates.OpenDate) ? "" : FormatDate(GetQingBiaoData().KeyDates.OpenDate, "yyyy-MM-dd");
                NDT[2] = "1303";
                NDT[3] = string.IsNullOrEmpty(GetQingBiaoData().KeyDates.EvaluateDate) ? "" : FormatDate(GetQingBiaoData().KeyDates.EvaluateDate, "yyyy-MM-dd");
                // The third row is the only one that fills columns 4 and 5.
                NDT[4] = "2802";
                NDT[5] = string.IsNullOrEmpty(GetQingBiaoData().KeyDates.NoticeDate) ? "" : FormatDate(GetQingBiaoData().KeyDates.NoticeDate, "yyyy-MM-dd");
                excelTable.Rows.Add(NDT);
                return excelTable;
            }catch(Exception ex) {
                // The log entry joins a fixed prefix, the exception message and its stack trace,
                // with the trace on a new line.
                Log.Write2LogFiles("ALLEGROHó╝ó└Żź╬®“¼¬óŲÆ­¬½┤Ō¦│┬©Ō¬ÜŲÆŌłÜŌł×" + ex.Message + Environment.NewLine + ex.StackTrace);
                // The returned table has no columns, no rows and no name, so callers get an empty
                // sheet rather than the exception.
                return new System.Data.DataTable();
            }
        }
    }
}
