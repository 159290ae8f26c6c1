// TEMP: needs 003/004. The members of 003's and 004's types that 006 calls, until those parts are in the build;
// the lead deletes this folder when 003/004 land (004's UpdateThread is compiled in from its own file meanwhile).
using DSkin.Forms;

namespace TalmeLia.QingBiao.Control { }
namespace TalmeLia.QingBiao.Logic { }
namespace DraleVik.AnBiaoOptimization.View { }

namespace TalmeLia.QingBiao.Control.App
{
    public class QingBiaoChoseFile : DSkinForm
    {
        public DSkinForm baseForm = null;
    }
}

namespace DraleVik.AnBiaoOptimization
{
    public class frmChooseFile : DSkinForm
    {
        public void setReadOnly(bool readOnly)
        {
        }
    }
}
