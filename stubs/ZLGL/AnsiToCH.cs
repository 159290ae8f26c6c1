// Stand-in for Alvorio.lngyb.AnsiToCH of the plug-in Alvorio.QB.ZLGL.dll: the main program (006) reads the login key
// from it and starts downloaded tools through it (by name). Written from those calls.
using System.Diagnostics;

namespace Alvorio.lngyb
{
    public class AnsiToCH
    {
        /// <summary>
        /// The key the user signed in with. The plug-in's sign-in is not in this repository, so no key was entered: "".
        /// </summary>
        public static string GetLoginKey()
        {
            return "";
        }

        /// <summary>Starts the downloaded program.</summary>
        public static Process GoSoftWare(string exePath)
        {
            return Process.Start(exePath);
        }

        /// <summary>Runs the downloaded batch file.</summary>
        public static Process GoBat(string batPath)
        {
            return Process.Start(batPath);
        }
    }
}
