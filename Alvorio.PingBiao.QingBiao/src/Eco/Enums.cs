// Enums the Eco specialty-works check names.
namespace Alvorio.PingBiao.QingBiao.Eco
{
    public enum 错误类型 { 缺项, 多项, 重复, 格式 }

    public enum 工作内容Error { 不一致, 名称不一致, 工作内容不一致, 金额不一致, 重复 }
}
