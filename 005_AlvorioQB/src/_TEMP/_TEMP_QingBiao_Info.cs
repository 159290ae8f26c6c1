// TEMP (lead supplies the real one): only the members the SVC files use.
namespace Alvorio.QB.QingBiaoModel
{
    public class QingBiao_Info
    {
        public string IP { get; set; }
        public string IPAreaName { get; set; }
        public string OSVersion { get; set; }
        public string SoftwareVersion { get; set; }
        public string Mac { get; set; }
        public System.Collections.Generic.List<Alvorio.ZTBIntelligentEvaluation.Entity.QingBiaoInfo> listQingBiaoInfo { get; set; }
    }
}
