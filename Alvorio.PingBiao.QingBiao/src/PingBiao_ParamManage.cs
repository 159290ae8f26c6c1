using System;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// The evaluation's current section, bidder and client-file folder, shared by the parts that import
    /// bid files.
    /// </summary>
    public class PingBiao_ParamManage
    {
        public static PingBiao_ParamManage Default = new PingBiao_ParamManage();

        public string BiaoDuanGuid { get; set; } = "";
        public string DanWeiGuid { get; set; } = "";
        public string DanWeiName { get; set; } = "";
        /// <summary>Folder under which the client keeps its working files (Temp\DanWeiGuid\BiaoDuanGuid).</summary>
        public string ClientFilesDirPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
    }
}
