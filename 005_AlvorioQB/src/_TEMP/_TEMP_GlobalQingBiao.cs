// TEMP: GlobalQingBiao.cs (LEAD) does not compile in this worktree yet; its static state only.
namespace Alvorio.QB.QingBiaoModel
{
    public static class GlobalQingBiao
    {
        public static QingBiao_User gUser { get; set; }
        public static QingBiao_Info gInfo { get; set; }
        public static QingBiao_Pro gPro { get; set; }
        public static QingBiao_Date gDate { get; set; }
        public static QingBiao_Set gSet { get; set; }
        public static QingBiao_Set gSetItem { get; set; }
        public static QingBiao_Sql gSql { get; set; }
        public static MyProject gMyProject { get; set; }
        public static DSkin.Controls.DSkinProgressBar processBar { get; set; }
        public static DSkin.Controls.DSkinLabel processMsgLabel { get; set; }
        public static DSkin.Controls.DSkinLabel processPerLabel { get; set; }
    }
}
