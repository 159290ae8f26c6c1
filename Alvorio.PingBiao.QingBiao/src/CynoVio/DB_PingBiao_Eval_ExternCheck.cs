/*
 * Declares an empty, overridable Reset hook on a QingBiaoBase subclass.
 */
namespace Alvorio.PingBiao.QingBiao.CynoVio
{
    public class DB_PingBiao_Eval_ExternCheck : QingBiaoBase
    {
        public virtual void Reset()
        { 
        
        }
    }
}
