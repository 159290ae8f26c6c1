// TEMP: AnBiaoHelper.cs (LEAD) does not compile in this worktree yet; the members ImportExcel.8 calls.
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoHelper
{
    public class AnBiaoHelper
    {
        public static Dictionary<string, string> GetCheckList() { return new Dictionary<string, string>(); }
        public static Dictionary<string, string> GetCheckListRequirement() { return new Dictionary<string, string>(); }
        public static Dictionary<string, string> GetCheckListResult(string[] anBiaoFilePath) { return new Dictionary<string, string>(); }
    }
}
