/*
 * Gives the partial ImportExcel class one private DataSet field, declared without an initializer.
 */
using Alvorio.QB.QingBiaoModel;
using System.Data;
using Alvorio.QB.ZJBizlogic;
using log4net;
using Alvorio.QB.MyBizlogic;
using Newtonsoft.Json.Linq;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.QingBiaoHelper;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public partial class ImportExcel
    {
    	/// <summary>
    	/// Stays null until some member of ImportExcel assigns it.
    	/// </summary>
    	System.Data.DataSet ds;
    	
    }
}
