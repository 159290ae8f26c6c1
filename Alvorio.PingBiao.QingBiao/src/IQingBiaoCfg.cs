namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// 清标配置接口
    /// </summary>
    public interface IQingBiaoCfg
    {
        //多个项目，会需要不一样的清标处理。特此集成一个清标接口。使用前请先配置好dll

        /// <summary>
        /// 清单项是否可空
        /// </summary>
        bool QingDanValidCheck { get; }
        /// <summary>
        /// 措施项目1是否可空
        /// </summary>
        bool Csxm1ValidCheck { get; }
        /// <summary>
        /// 措施项目2是否可空
        /// </summary>
        bool Csxm2ValidCheck { get; }
        /// <summary>
        /// Like the other ValidCheck flags this is get-only, so each project's implementation fixes
        /// the value rather than callers.
        /// </summary>
        bool QtxmValidCheck { get; }
        bool ZljeValidCheck { get; }
        /// <summary>
        /// 总工程量是否可空
        /// </summary>
        bool ZgclValidCheck { get; }
        bool ZygczgjValidCheck { get; }
        /// <summary>
        /// 人工费价格是否可空
        /// </summary>
        bool JrgValidCheck { get; }
        /// <summary>
        /// 甲供材料是否可空
        /// </summary>
        bool JgclValidCheck { get; }
        /// <summary>
        /// 是否参与清标
        /// </summary>
        bool QuFeiCheck { get; }
        /// <summary>
        /// QuFeiCheck above is the one flag deciding clearing participation; this one, like the
        /// rest, concerns emptiness.
        /// </summary>
        bool JscwValidCheck { get; }
    }
}
