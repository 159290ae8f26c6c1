// TEMP (the dongle helper supplies the real one): only the members the SVC files use.
namespace Alvorio.QB.ZLGLCommon
{
    public class GlobalCache
    {
        public static GlobalCache Instance { get; } = new GlobalCache();
        public string SerialNo { get; set; }
    }
}
