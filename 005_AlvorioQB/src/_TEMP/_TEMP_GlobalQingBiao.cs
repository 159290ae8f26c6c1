// TEMP (lead supplies the real one): only the members the SVC files use.
namespace Alvorio.QB.QingBiaoModel
{
    public static class GlobalQingBiao
    {
        public static QingBiao_User gUser { get; set; }
        public static QingBiao_Info gInfo { get; set; }
        public static QingBiao_Pro gPro { get; set; }
    }
}
