/*
 * Reads the updater's command-line arguments into the shared UpConfig singleton, defaulting the
 * config path to config.xml beside the executable. It then initializes that config and asks a
 * MainForm whether an update exists. The update window runs unless the style is "soft" with no
 * update found, or IsUpdate is false. An exception during the check is logged, and the window
 * still runs.
 */
using System;
using System.Windows.Forms;
using DraleVik.Update.Bizlogic;
using System.Runtime.CompilerServices;

namespace DraleVik.Update
{
    static class Program
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            UpConfig.Instance.UpStyle = "";

            foreach (var argument in args)
            {
                if (argument.StartsWith("DotNetVer="))
                {
                    UpConfig.Instance.UpStyle = "full";
                }
                else if (argument.StartsWith("MainHandle="))
                {
                    // Only the first comma-separated value is kept; "MainHandle=123,456" stores
                    // "123".
                    var tmp = argument.Substring("MainHandle=".Length).Split(',');
                    UpConfig.Instance.MainHandle = tmp[0];
                }
                else if (argument.StartsWith("CurrentVersion="))
                {
                    var tmp = argument.Substring("CurrentVersion=".Length);
                    UpConfig.Instance.CurrentVersion = tmp;
                }
                else if (!argument.StartsWith("UpExePath="))
                {
                    // Unrecognized arguments are joined with spaces, so a path split by the shell
                    // is rebuilt: "C:\My" and "Dir\c.xml" become " C:\My Dir\c.xml". The leading
                    // space comes from the null start and is trimmed below.
                    UpConfig.Instance.ConfigPath = UpConfig.Instance.ConfigPath + " " + argument;
                }
            }
            if (UpConfig.Instance.ConfigPath != null)
            {
                UpConfig.Instance.ConfigPath = UpConfig.Instance.ConfigPath.TrimStart(' ');
            }
            if (string.IsNullOrEmpty(UpConfig.Instance.ConfigPath))
            {
                UpConfig.Instance.ConfigPath = System.Windows.Forms.Application.StartupPath + "\\config.xml";
            }

            if (!UpConfig.Instance.Init())
            {
                // A failed Init ends the process with exit code 0.
                Environment.Exit(0);
                return;
            }

            MainForm main = new MainForm();
            try
            {
                //如果有新版本，执行全量更新或增量更新；
                bool isCheck = main.CheckHasUpdate();
                if (UpConfig.Instance.UpStyle == "soft" && !isCheck)
                {
                    return;
                }
                if (!UpConfig.Instance.IsUpdate)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Log2.InsertLog("[Start-Main-Error]:" + ex.Message + Environment.NewLine + ex.StackTrace);
                new Alvorio.CommonUI.Forms.MessageForm("升级主程序报错！", Alvorio.CommonUI.Types.MessageType.Error);
            }
            // A new MainForm instance is run, not the one used for the update check.
            Application.Run(new MainForm());
        }
    }
}
