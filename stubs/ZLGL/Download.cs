// Stand-in for Alvorio.QB.ZLGLCommon.Download of the plug-in Alvorio.QB.ZLGL.dll, which the main program (006) calls
// by name to prepare the folder a tool is downloaded into and to find the downloaded files. Written from those calls.
using System;
using System.IO;
using System.Linq;

namespace Alvorio.QB.ZLGLCommon
{
    public class Download
    {
        /// <summary>
        /// The folder (ending with a separator) that the tool softName is downloaded into: DownLoad/&lt;softName&gt; beside
        /// the plug-in. The user, organisation and login key are not needed for a local folder.
        /// </summary>
        public static string PreparePath(string userName, string jgguid, string loginKey, string softName)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DownLoad", softName);
            Directory.CreateDirectory(dir);
            return dir + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// The downloaded files of dir: the program (first *.exe) and its batch file (first *.bat), "" for one not there.
        /// </summary>
        public static object[] GetFileInfo(string dir)
        {
            return new object[] { First(dir, "*.exe"), First(dir, "*.bat") };
        }

        private static string First(string dir, string pattern)
        {
            return Directory.GetFiles(dir, pattern).OrderBy(f => f).FirstOrDefault() ?? "";
        }
    }
}
