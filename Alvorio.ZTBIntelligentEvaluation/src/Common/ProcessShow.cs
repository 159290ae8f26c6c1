/*
 * Creating an instance switches off Windows Forms cross-thread control checks, a static,
 * process-wide setting.
 */
using System.Windows.Forms;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    public class ProcessShow
    {
        public ProcessShow()
        {
            Control.CheckForIllegalCrossThreadCalls = false;
        }


    }
}
