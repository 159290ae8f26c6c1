/*
 * Declares a subclass of QingBiaoBase whose constructor and Reset method add no behaviour of their
 * own.
 */
using System.Data;//这个命名空间是为了处理数据库的结果集
using System.Configuration;//这个命名空间是为了使用webconfig
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
namespace Alvorio.PingBiao.QingBiao.Eco_TD
{
    public class DB_PingBiao_Eval_ExternCheck : QingBiaoBase
    {
        public DB_PingBiao_Eval_ExternCheck()
        {
        }

        /// <summary>
        /// Reset is virtual and empty, so calling it here changes nothing; a derived class can
        /// override it.
        /// </summary>
        public virtual void Reset()
        {
        }
    }
}
