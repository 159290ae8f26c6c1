/*
 * Routes a named external function and its argument list to ExecDQAnHuiFunction through an
 * overridable hook, returning its success flag.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CallExtFunction(string fname, ArrayList parlist, ref decimal dValue)
        {
            // dValue passes by reference, so the callee's result reaches the caller; a false
            // return means the call failed.
            if (!this.ExecDQAnHuiFunction(fname, parlist, ref dValue))
            {
                return false;
            }
            return true;
        }
    }
}
