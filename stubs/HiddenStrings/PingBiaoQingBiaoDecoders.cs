// Stand-ins for the obfuscator's string decoders and runtime-init calls used by part 009
// (Alvorio.PingBiao.QingBiao). The real decoders and their data are not in this repository: each one here
// decodes nothing and returns "", and each init call does nothing.
namespace Ll7OpPY2FuLvMsD6yj
{
    public static class eyjKmH7RrjS9bOaqDE
    {
        public static string DsgqyZ8Y8(int n) { return string.Empty; }
    }
}

namespace lU0Zp2Iu0ClH1ZVa8X
{
    public static class s9ZHK0p6BB6jZKyx1H
    {
        public static void jGLqk43zIFaOV() { }
    }
}

namespace StringResources
{
    public static class StringResources
    {
        public static string GetString(int n) { return string.Empty; }
    }
}

public static class EncryptedStrings
{
    public static string Get(int n) { return string.Empty; }
}

public static class ModuleRuntime
{
    public static void Initialize() { }
}

public static class ExternStrings
{
    // "".Extern("#sNNNN")
    public static string Extern(this string s, string key) { return string.Empty; }
}

namespace HiddenStrings
{
    public static class Str2SQLDecoder
    {
        // ComFunction.Str2SQL("...")
        public static string Decode(string s) { return string.Empty; }
    }
}
