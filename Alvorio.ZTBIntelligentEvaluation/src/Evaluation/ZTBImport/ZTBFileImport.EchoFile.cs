/*
 * Loads an external bid-file parsing assembly named in configuration and drives one of its classes
 * by reflection to import a bid file, check a file, or check an attachment for a section. The
 * database comes from the request context when one is stored there, and otherwise from the
 * framework default. One opened connection is passed along with it into every reflected call. The
 * loaded assembly is stored on QingBiaoFactory before any type is used, and the connection is
 * disposed whatever the outcome.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTBIntelligentEvaluation.Utility;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data.Common;
using System.Reflection;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 导入投标文件
        /// </summary>
        /// <param name="p_sImportType">投标文件类型</param>
        /// <param name="p_sBiaoDuanGuid">标段GUID</param>
        /// <param name="p_sDanWeiGuid">单位GUID</param>
        /// <param name="p_sDanWeiName">单位名称</param>
        /// <param name="p_sQDFilePath">电子文件路径</param>
        /// <param name="ProjectType">项目类型</param>
        /// <param name="BiaoDuanType">标段类型</param>
        public virtual void ImportEchoFile(string p_sImportType, string p_sBiaoDuanGuid, string p_sDanWeiGuid, string p_sDanWeiName, string p_sQDFilePath, string ProjectType = "1", string BiaoDuanType = "1")
        {
            Database database;
            // Taking the context database means the reflected calls work on the same database
            // object the caller already holds.
            if (Context.HasContextObj(DBConnect.CONTEXTOBJ))
                database = (Database)Context.GetContextObj(DBConnect.CONTEXTOBJ);
            else
                database = AlvorioFrameDbContext.GetDbObject();
            DbConnection conn = database.CreateConnection();
            try
            {
                conn.Open();
                string EchoAssemblyPath = AlvorioFramework.Config.ConfigHelper.GetAppSettingString("EchoAssemblyPath", "");
                Assembly assembly = null;
                // An empty setting stops the import before any type lookup, so a missing
                // configuration surfaces as this message and not as a failure on a null assembly.
                if (EchoAssemblyPath == "")
                {
                    throw new Exception("未找到电子投标文件解析包，请确认配置文件。");
                }
                else
                {
                    // Assembly.LoadFile needs an absolute path, and a missing file throws here
                    // while the finally block still disposes the connection.
                    assembly = Assembly.LoadFile(EchoAssemblyPath);
                }
                QingBiaoFactory.QDassembly = assembly;
                // Type "1" uses the PingBiao class and any other value uses ZhongHeQingBiao. A
                // value other than "2" or "3" creates that instance but invokes nothing on it.
                if (p_sImportType == "1")    //导入投标文件
                {
                    Type type = assembly.GetType("Alvorio.PingBiao.QingBiao.PingBiao");
                    object ImportService = Activator.CreateInstance(type);
                    PropertyInfo info_sHttpPath = type.GetProperty("HttpPath");
                    // HttpPath is optional, so a loaded class without the property is left alone.
                    // The value is the FrameWebSite setting, which is empty when unset.
                    if (info_sHttpPath != null)
                        info_sHttpPath.SetValue(ImportService, AlvorioFramework.Config.ConfigHelper.GetAppSettingString("FrameWebSite", ""), null);
                    // SetDbSessionBD is invoked before ImportFile with the same section GUID,
                    // database and open connection. InvokeMember throws if a method is missing or
                    // its parameters do not match these arguments.
                    type.InvokeMember("SetDbSessionBD", System.Reflection.BindingFlags.InvokeMethod, null, ImportService, new object[] { p_sBiaoDuanGuid, database, conn });
                    // The file is read from the local path and passed as content, whereas type "3"
                    // passes the path itself.
                    type.InvokeMember("ImportFile", System.Reflection.BindingFlags.InvokeMethod, null, ImportService, new object[] { p_sBiaoDuanGuid, File.ReadFileByLocalFile(p_sQDFilePath), database, conn, ProjectType, BiaoDuanType });
                }
                else
                {
                    Type[] types = QingBiaoFactory.GetTypes(assembly);
                    //暂时不处理书包内有两种不同投标文件的情况
                    Type type = assembly.GetType("Alvorio.PingBiao.QingBiao.ZhongHeQingBiao");
                    object ImportService = Activator.CreateInstance(type);
                    PropertyInfo info_sHttpPath = type.GetProperty("HttpPath");
                    if (info_sHttpPath != null)
                        info_sHttpPath.SetValue(ImportService, AlvorioFramework.Config.ConfigHelper.GetAppSettingString("FrameWebSite", ""), null);
                    if (p_sImportType == "2")   //检查文件
                    {
                        // EvaluationFile runs before EvaluationDocSequence, and both receive the
                        // unit GUID. The sequence check also gets the unit name and the file
                        // content.
                        type.InvokeMember("EvaluationFile", System.Reflection.BindingFlags.InvokeMethod, null, ImportService, new object[] { p_sBiaoDuanGuid, p_sDanWeiGuid, database, conn });
                        type.InvokeMember("EvaluationDocSequence", System.Reflection.BindingFlags.InvokeMethod, null, ImportService, new object[] { p_sBiaoDuanGuid, p_sDanWeiGuid, p_sDanWeiName, File.ReadFileByLocalFile(p_sQDFilePath), database, conn, ProjectType, BiaoDuanType });
                    }
                    else if (p_sImportType == "3")    //检查附件
                    {
                        type.InvokeMember("EvaluationDocFile", System.Reflection.BindingFlags.InvokeMethod, null, ImportService, new object[] { p_sBiaoDuanGuid, p_sDanWeiGuid, p_sDanWeiName, p_sQDFilePath, database, conn });
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Disposing closes the connection shared with all the reflected calls, so those
                // services cannot keep using it after this method returns.
                conn.Dispose();
            }
        }
    }
}
