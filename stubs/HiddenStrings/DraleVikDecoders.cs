// Stand-ins for the obfuscator's string decoder, string table and runtime-init call as part 006 calls them
// (b.jlu9VlUx8l7734CVMZ.ZZjUuhaX4(n) in ShowPDFForm, Strings.LastLoginTime in BaseForm.Buttons, YC8OC9ybnMTkLRMSm4.f.LwtewNczHDb12() in BaseForm.Helpers).
// The real decoder and its data are not in this repository: nothing is decoded (""), the init does nothing.
namespace b
{
    public static class jlu9VlUx8l7734CVMZ
    {
        public static string ZZjUuhaX4(int n)
        {
            return string.Empty;
        }
    }
}

namespace YC8OC9ybnMTkLRMSm4
{
    public static class f
    {
        public static void LwtewNczHDb12()
        {
        }
    }
}

/// <summary>
/// The obfuscator's string table Strings (003 reads Strings._502 ... from it; 006 the settings key LastLoginTime):
/// nothing is decoded.
/// </summary>
public static partial class Strings
{
    public static string LastLoginTime { get { return string.Empty; } }
}
