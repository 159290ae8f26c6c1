// TEMP (dongle worktree only): the lead's model types, only the members the dongle files read.
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoModel
{
    public static class GlobalQingBiao
    {
        public static QingBiao_Pro gPro { get; set; }
        public static QingBiao_Set gSet { get; set; }
    }

    public class QingBiao_Pro
    {
        public string CityCode { get; set; }
    }

    public class QingBiao_Set
    {
        public List<ZLGL_Set_LicenseID> listLicenseID { get; set; }
        public ZLGL_Set_LicenseID LicenseID { get; set; }
    }

    public class ZLGL_Set_LicenseID
    {
        public string ZaoJiaServiceCode { get; set; }
        public string QingBiaoServiceCode { get; set; }
        public string AnBiaoServiceCode { get; set; }
        public string AnBiaoSLServiceCode { get; set; }
        public string ChengXiKuServiceCode { get; set; }
    }
}
