using System;
using System.IO;
using System.Windows.Forms;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// 用户与程序路径
    /// </summary>
    public class Reg
    {
        /// <summary>
        /// 机构Guid (the organisation the user belongs to; none is known before one is set)
        /// </summary>
        public string jgguid { get; set; }

        /// <summary>
        /// The user's folder for name, under the local application data folder.
        /// </summary>
        public object GetUserPath(string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
        }

        /// <summary>
        /// The path of the program name beside this program.
        /// </summary>
        public object GetExePath(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }
    }
}
