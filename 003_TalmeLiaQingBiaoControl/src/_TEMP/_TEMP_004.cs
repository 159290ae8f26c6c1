// TEMP: needs 004. Throwaway copies of the 004 types that 003 uses (CheckPoint; ZBFileInfo and DirectoryOpi of
// AlvorioSplitZTBFile), with the members 003 calls, until part 004 is in the build. The project leaves this
// folder out as soon as 004's AlvorioSplitZTBFile/ZBFileInfo.cs exists; delete it then.
using System.Collections.Generic;
using System.IO;
using DSkin.DirectUI;

namespace DraleVik.AnBiaoOptimization.CheckControl
{
    public class CheckPoint : DuiBaseControl
    {
        private Dictionary<string, string> Requirement;
        public DuiPictureBox picResult = new DuiPictureBox { Tag = "OK" };
        public string CheckName { get; set; }
        public string CheckTag { get; set; }
        public bool isDrawPanelBackColor { get; set; }

        public CheckPoint(Dictionary<string, string> checkListRequirement)
        {
            Requirement = checkListRequirement;
            Height = 40;
            Controls.Add(picResult);
        }

        public void Init()
        {
            Tag = CheckTag;
            Text = CheckName;
        }

        public void SetImage(int index)
        {
            picResult.ImageLocation = null;
            picResult.AccessibleDescription = index.ToString();
        }
    }
}

namespace AlvorioSplitZTBFile
{
    public class ZBFileInfo
    {
        public string tmpPath;

        public string SeparateZBFile(string zbFile)
        {
            string path = Path.Combine(tmpPath, Path.GetFileName(zbFile));
            File.Copy(zbFile, path, true);
            return path;
        }
    }

    public static class DirectoryOpi
    {
        public static bool Exists(string path, bool create)
        {
            if (Directory.Exists(path))
            {
                return true;
            }
            if (create)
            {
                Directory.CreateDirectory(path);
            }
            return false;
        }
    }
}
