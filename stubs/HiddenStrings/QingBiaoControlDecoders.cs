// Stand-ins for the obfuscator's hidden strings and runtime-init call used by part 003
// (TalmeLia.QingBiao.Control): Strings._NNN fields and YC8OC9ybnMTkLRMSm4.g.JYr7rQDzOyucW(). The real data is not
// in this repository: each string here decodes to "", and the init call does nothing.
public static partial class Strings
{
    public static string _502 { get { return string.Empty; } }
    public static string _50613 { get { return string.Empty; } }
}

namespace YC8OC9ybnMTkLRMSm4
{
    public static class g
    {
        public static void JYr7rQDzOyucW() { }
    }
}
