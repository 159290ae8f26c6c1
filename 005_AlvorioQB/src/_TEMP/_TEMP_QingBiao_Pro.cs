// TEMP (lead supplies the real one): only the members the SVC files use.
namespace Alvorio.QB.QingBiaoModel
{
    public class QingBiao_Pro
    {
        public string AreaCode { get; set; }
        public string DllAreaCode { get; set; }
    }
}
