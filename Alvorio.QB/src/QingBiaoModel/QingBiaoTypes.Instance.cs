namespace Alvorio.QB.QingBiaoModel
{
    public partial class Instance
    {
        /// <summary>当前地区名称</summary>
        public string CurAreaName { get; set; }
        /// <summary>当前地区 (the area of AreasInfo whose code is AreaCode)</summary>
        public Area CurAreaInfo { get; set; }
    }
}
