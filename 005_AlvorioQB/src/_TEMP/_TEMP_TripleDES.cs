// TEMP (the dongle helper supplies the real one): only the members the SVC files use.
namespace Alvorio.QB.QingBiaoCommon
{
    public class TripleDES
    {
        public static string DES3Encrypt(byte[] data, byte[] key) { return System.Convert.ToBase64String(data); }
        public static byte[] GetSK192() { return new byte[24]; }
    }
}
