// TEMP (lead supplies the real one): only the members the SVC files use.
namespace Alvorio.QB.QingBiaoHelper
{
    public class SystemHelper
    {
        public static bool NetWorkStatus() { return true; }
    }
}
