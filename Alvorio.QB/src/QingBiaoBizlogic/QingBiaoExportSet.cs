/*
 * Holds the export switches in one shared instance, Current, which ImportExcel reads to decide
 * which sheets it builds.
 */
namespace Alvorio.QB.QingBiaoBizlogic
{
    /// <summary>
    /// 导出设置（程序目录 QingBiaoConfig\QingBiaoSet.xml，InitQingBiao 读入）：ImportExcel 按这些开关决定导出哪些表
    /// </summary>
    public class QingBiaoExportSet
    {
        /// <summary>
        /// A fresh instance has every flag false and both strings null, so no optional sheet is
        /// built until they are set.
        /// </summary>
        public static QingBiaoExportSet Current { get; set; } = new QingBiaoExportSet();

        public bool IsExportScore { get; set; }
        public bool IsExportBFHBJ { get; set; }
        public bool IsExportKzj { get; set; }
        public bool IsExportABYH { get; set; }
        public bool IsExportXSD { get; set; }
        public string ExportType { get; set; }
        public string XSDField { get; set; }
        public bool IsQDDataError { get; set; }
    }
}
