namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 地区信息
    /// </summary>
    public class Area
    {
        /// <summary>
        /// 地区编码
        /// </summary>
        public string AreaCode { get; set; }
        /// <summary>
        /// 暗标设置
        /// </summary>
        public string AnBiao { get; set; }
    }
}
