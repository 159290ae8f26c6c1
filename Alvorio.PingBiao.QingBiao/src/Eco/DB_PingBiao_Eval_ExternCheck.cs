/*
 * Defines a QingBiaoBase subclass whose only member is an empty, overridable Reset method.
 */
namespace Alvorio.PingBiao.QingBiao.Eco
{
    public class DB_PingBiao_Eval_ExternCheck : QingBiaoBase
    {
        public virtual void Reset()
        {
        }
    }
}
