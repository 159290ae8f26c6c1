/*
 * Appends a timestamped entry to a per-day log file in a log folder under the application's
 * startup path.
 */
namespace DraleVik.Update.Bizlogic
{
    using System;

    public class Log2
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InsertLog(string info)
        {
            var s = string.Format("{0}：{1}", DateTime.Now.ToString("HH:mm:ss"), info);
            var CurrentTime = new DateTime();

            CurrentTime = DateTime.Now;
            var date = (CurrentTime.ToShortDateString() + ".log");
            // The file name comes from the culture's short date with slashes turned into dashes.
            // The log folder must already exist, because File.Create does not create directories.
            string CurrentPath = System.Windows.Forms.Application.StartupPath;
            CurrentPath = CurrentPath + "\\log";
            var pathCurrent = CurrentPath + "\\" + date.Replace('/', '-');

            if (!System.IO.File.Exists(pathCurrent))
            {
                System.IO.File.Create(pathCurrent).Close();
            }

            System.IO.FileStream fs;
            fs = new System.IO.FileStream(pathCurrent, System.IO.FileMode.Append, System.IO.FileAccess.Write);

            // Bytes are written in the system default code page, and no newline is added between
            // entries.
            byte[] data = System.Text.Encoding.Default.GetBytes(s);
            fs.Write(data, 0, data.Length);

            fs.Close();
        }
    }
}
