using System.Runtime.CompilerServices;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.ZLGLCommon;
using Alvorio.QB.ZLGLEntity;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using DSkin.Forms;

namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkinForm
    {
        // The call proxies that the area and licence matches of BaseForm.Helpers go through.
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object eg(object qbInfo) { return ((QingBiaoInfo)qbInfo).AreaCode; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QroZwj2NCZxYPtGTuJK(object area) { return ((Area)area).AreaCode; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object eh(object license) { return ((ZLGL_Set_LicenseID)license).Company_Code; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ei(object qbInfo) { return ((QingBiaoInfo)qbInfo).Company_Code; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object hlCdmR25jk3YbM5JFC4(object text, int start, int length) { return ((string)text).Substring(start, length); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GdTdA72WeWkyYw99KJ3(object left, object right) { return (string)left == (string)right; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EFQtep2F5YxEFEY2AIu(object area) { return ((Area)area).AreaCode; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SP86l92Erc3aj0O6gZC(object instance) { return ((Instance)instance).AreaCode; }

        /// <summary>
        /// 是否数字签名: the dongle's key number could be read, so it can sign the portal addresses.
        /// </summary>
        private bool IsShuziQianMing(KeyNoEntity entity)
        {
            return entity.IfReadSuccess;
        }

        /// <summary>
        /// 数字签名的锁号
        /// </summary>
        private string GetShuziQmKeyNo(KeyNoEntity entity)
        {
            return entity.KeyNo;
        }

        /// <summary>
        /// 保存待签名数据: kept until a key can sign it (Function.GetWaitSignData).
        /// </summary>
        private void SavesignData(string qyGroup)
        {
            GlobalCache.Instance.WaitSignData = qyGroup;
        }

        /// <summary>
        /// 更新诚信库: the code names no service for it, so there is nothing to download.
        /// </summary>
        private bool PrepareDownCXK()
        {
            return false;
        }
    }
}
