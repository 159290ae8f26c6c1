// TEMP (lead supplies the real one): only the members the SVC files use.
namespace Alvorio.QB.QingBiaoModel
{
    public class QingBiao_User
    {
        public string UserGuid { get; set; }
    }
}
