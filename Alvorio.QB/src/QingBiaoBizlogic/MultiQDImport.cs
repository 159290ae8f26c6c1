/*
 * Imports split tender or bid packages into a database by driving a writer type loaded by
 * reflection. The constructor loads the writer assembly from a file path, publishes it on
 * QingBiaoFactory.QDassembly and keeps the database, connection and progress controls. Each public
 * import method creates the writer's MultiQDImport type and routes its ImportProgressChanged event
 * to ImportProgressBar. It then calls ConnSetup, unpacks the package and, for each subfile found,
 * runs an XSD check where there is one before invoking the matching import method with the file as
 * a stream. Results come back as a dictionary whose ResultMessage and IsSuccess entries are both
 * strings.
 */
using System;
using System.Collections.Generic;
using Alvorio.QB.QingBiaoCommon;
using System.Reflection;
using Alvorio.ZTBIntelligentEvaluation.Common;
using DSkin.Controls;
using Alvorio.QB.QingBiaoHelper;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.IO;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public class MultiQDImport
    {
        /// <summary>
        /// Converts the extracted subfile paths into the streams that are passed to the writer's
        /// import methods.
        /// </summary>
        public TempFileOperate tfo;
        /// <summary>
        /// Unpacks the tender or bid package into a dictionary of keys and paths that the import
        /// loops scan.
        /// </summary>
        public SplitZTBFileUtil splitZTB;
        FormControlShow formControlShow;
        /// <summary>
        /// Stays null until the constructor loads it; both import methods get the writer type from
        /// this assembly.
        /// </summary>
        Assembly _assWrite = null;
        Database _db = null;
        DbConnection _conn = null;
        /// <summary>
        /// Only MultiZBQDImport reads _zbFile, and only MultiTBQDImport reads _tbFile.
        /// </summary>
        string _zbFile = "";
        string _tbFile = "";
        string _areaCode = "";
        /// <summary>
        /// Passed unchanged to every XSDHelper.ChecXSD call.
        /// </summary>
        string _xsdCheckPath = "";
        /// <summary>
        /// These three controls are only touched by ImportProgressBar, when the writer raises
        /// progress events.
        /// </summary>
        DSkinProgressBar _processBar;
        DSkinLabel _processMsgLabel;
        DSkinLabel _processPerLabel;

        public MultiQDImport(string zbFile, string tbFile, Database db, DbConnection conn, string fileWrite, string areaCode, string xsdCheckPath
            ,DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb)
        {
            _zbFile = zbFile;
            _tbFile = tbFile;

            _db = db;
            _conn = conn;
            _areaCode = areaCode;
            _xsdCheckPath = xsdCheckPath;
            tfo = new TempFileOperate();
          
            splitZTB = new SplitZTBFileUtil();

            

            formControlShow = new FormControlShow();

            _processBar = bar;
            _processMsgLabel = msgLb;
            _processPerLabel = percentLb;

            // Assembly.LoadFile needs an absolute path and throws if the file cannot be loaded, so
            // a bad fileWrite makes the constructor fail. Because QDassembly is static, every new
            // instance replaces the assembly seen by the factory.
            _assWrite = Assembly.LoadFile(fileWrite);
            PingBiao.QingBiao.QingBiaoFactory.QDassembly = _assWrite;

            
    
        }
        /// <summary>
        /// 招标分书清标组件
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> MultiZBQDImport()
        {
            // Starts empty; an XSD check result can replace it, and defaults or error entries are
            // added later.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                // If the type is missing, GetType returns null, CreateInstance throws, and the
                // catch block reports the failure.
                Type t = _assWrite.GetType("Alvorio.QB.QingBiaoWriteBLL.MultiQDImport");
              
                //调用类的方法
                object o = Activator.CreateInstance(t);//创建对象
                // AreaCode is optional on the writer type and is set only when that property
                // exists.
                if (t.GetProperty("AreaCode") != null)
                {
                    //调用类类的属性AreaCode
                    t.InvokeMember("AreaCode", BindingFlags.SetProperty, null, o, new object[] { _areaCode });
                }

                // If the event is missing, eventInfo is null and the next use throws.
                // ImportProgressBar's signature must match the event's delegate type, or
                // CreateDelegate throws.
                EventInfo eventInfo = t.GetEvent( "ImportProgressChanged");
                //获得要绑定的事件处理程序的名称
                MethodInfo mi = this.GetType().GetMethod( "ImportProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);

                //动态产生对象的事件处理程序
                Delegate del = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, mi);

                //将this声明的事件处理程序添加到指定类的指定事件中
                eventInfo.AddEventHandler(o, del);

                // The tender setup passes three arguments, while MultiTBQDImport passes four. It
                // runs before any import method is called on the same instance.
                t.InvokeMember("ConnSetup",BindingFlags.InvokeMethod, null, o, new object[] { "0", _db, _conn });


                //检查分书批量清标文件
                Dictionary<string, string> filesDc = splitZTB.SplitNXZBZipFile(_zbFile);
                // FileType must be "3"; any other value logs and returns the batch-mode mismatch
                // message with IsSuccess set to false.
                if (filesDc["FileType"] == "3")
                {
                    foreach (string key in filesDc.Keys)
                    {
                        // Branches read values through the indexer, so a missing key throws
                        // KeyNotFoundException, which the catch block turns into a failure. The
                        // layout branch imports without an XSD check.
                        if (key == "TB_LayoutFileZip" && File.Exists(filesDc["TB_LayoutPath"]))
                        {
                            //调用清标方法
                            t.InvokeMember("ZBLayoutQD",BindingFlags.InvokeMethod, null,
                                o, new object[] { "1", tfo.FileToStream(filesDc["TB_LayoutFile"]), _db, _conn });
                        }
                        else if (key == "TB_Manu_FactorFileZip" && File.Exists(filesDc["TB_Manu_FactorFile"]))
                        {
                            //制造业
                            dic = QingBiaoHelper.XSDHelper.ChecXSD("ZBManu_FactorQD", _areaCode, filesDc["TB_Manu_FactorPath"]
                                 ,"",""
                                , _xsdCheckPath, false);

                            // A failed check returns at once and skips the subfiles not yet
                            // reached. Imports already done are not undone. Convert.ToBoolean
                            // accepts only "true" or "false", in any case.
                            if (!Convert.ToBoolean(dic["IsSuccess"]))
                            {
                                return dic;
                            }

                            t.InvokeMember("ZBManu_FactorQD", BindingFlags.InvokeMethod,null,
                                o, new object[] { "1", tfo.FileToStream(filesDc["TB_Manu_FactorFile"]), _db, _conn });
                        }
                        else if (key == "TB_RepairFileZip" && File.Exists(filesDc["TB_RepairFile"]))
                        {
                            //装修
                            dic = QingBiaoHelper.XSDHelper.ChecXSD("ZBRepairQD", _areaCode, filesDc["TB_RepairPath"], "", ""
                               , _xsdCheckPath, false);

                            if (!Convert.ToBoolean(dic["IsSuccess"]))
                            {
                                return dic;
                            }

                            t.InvokeMember("ZBRepairQD",BindingFlags.InvokeMethod, null,
                                o, new object[] { "1", tfo.FileToStream(filesDc["TB_RepairFile"]), _db, _conn });
                        }
                        else if (key == "TB_SanceFileZip" && File.Exists(filesDc["TB_SanceFile"]))
                        {
                            //勘察
                            dic = QingBiaoHelper.XSDHelper.ChecXSD("ZBSanceQD", _areaCode, filesDc["TB_SancePath"], "", ""
                                 , _xsdCheckPath, false);

                            if (!Convert.ToBoolean(dic["IsSuccess"]))
                            {
                                return dic;
                            }

                            t.InvokeMember("ZBSanceQD", BindingFlags.InvokeMethod,null,
                                o, new object[] { "1", tfo.FileToStream(filesDc["TB_SanceFile"]), _db, _conn });
                        }
                        
                    }

                    // After the loop, dic holds only the last XSD result, and only when some
                    // checked subfile was present. For example, if only the layout file exists,
                    // dic is empty here and success is added.
                    if (!dic.ContainsKey("ResultMessage") && !dic.ContainsKey("IsSuccess"))
                    {
                        dic.Add("ResultMessage", "");
                        dic.Add("IsSuccess", "true");
                    }
                }
                else
                {
                    Log.Write2LogFiles("不是施工工程量清单招标分书批量导入方式，请切换分书类型！！！");
                    dic.Add("ResultMessage", "不是施工工程量清单招标分书批量导入方式，请切换分书类型！！！");
                    dic.Add("IsSuccess", "false");
                }
            }
            catch (Exception ex)
            {
                // Indexer assignment lets the catch work whether or not a checker result already
                // set these keys.
                Log.Write2LogFiles("招标批量清标－－－" + ex.Message + Environment.NewLine + ex.StackTrace);
                dic["ResultMessage"] = "招标批量清标－－－" + ex.Message + Environment.NewLine + ex.StackTrace;
                dic["IsSuccess"] = "false";
            }

            return dic;
        }

        /// <summary>
        /// 投标书分书清标组件
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> MultiTBQDImport()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            try
            {
                // Same creation and event wiring as the tender import, on a fresh writer instance.
                Type t = _assWrite.GetType("Alvorio.QB.QingBiaoWriteBLL.MultiQDImport");

                //调用类的方法
                object o = Activator.CreateInstance(t);//创建对象

                if (t.GetProperty("AreaCode") != null)
                {
                    //调用类类的属性AreaCode
                    t.InvokeMember("AreaCode", BindingFlags.SetProperty, null, o, new object[] { _areaCode });
                }

                EventInfo eventInfo = t.GetEvent("ImportProgressChanged");
                //获得要绑定的事件处理程序的名称
                MethodInfo mi = this.GetType().GetMethod( "ImportProgressBar", BindingFlags.NonPublic | BindingFlags.Instance);

                //动态产生对象的事件处理程序
                Delegate del = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, mi);

                //将this声明的事件处理程序添加到指定类的指定事件中
                eventInfo.AddEventHandler(o, del);

                // Unlike the tender setup, two flag strings come before the database and
                // connection.
                t.InvokeMember("ConnSetup", BindingFlags.InvokeMethod,null, o, new object[] { "1", "0", _db, _conn });


                //检查分书批量清标文件
                Dictionary<string, string> filesDc = splitZTB.SplitNXTBZipFile(_tbFile);
                if (filesDc["FileType"] == "3")
                {
                    foreach (string key in filesDc.Keys)
                    {
                        // The business subfile is imported without an XSD check.
                        if (key == "TB_BussinessFileZip" && File.Exists(filesDc["TB_BussinessPath"]))
                        {
                            //商务
                            t.InvokeMember("TBBizQD", BindingFlags.InvokeMethod,null,
                                o, new object[] { "1", "1", "0", tfo.FileToStream(filesDc["TB_BussinessFile"]), _db, _conn });

                        }
                        else if (key == "TB_ManufactureFileZip" && File.Exists(filesDc["TB_ManufactureFile"])) //制造
                        {
                            // The path goes in the fourth ChecXSD argument here, with the third
                            // left empty.
                            dic = QingBiaoHelper.XSDHelper.ChecXSD("TBManuFactureQD", _areaCode, "", filesDc["TB_ManufacturePath"], ""
                                , _xsdCheckPath, false);
                            // As in the tender import, a failed check returns the checker's
                            // dictionary and skips the remaining subfiles.
                            if (!Convert.ToBoolean(dic["IsSuccess"]))
                            {
                                return dic;
                            }
                            t.InvokeMember("TBManuFactureQD", BindingFlags.InvokeMethod,null,
                               o, new object[] { "1", "1", "0", tfo.FileToStream(filesDc["TB_ManufactureFile"]), _db, _conn });
                        }
                        else if (key == "TB_RepairFileZip" && File.Exists(filesDc["TB_RepairFile"])) //装修
                        {
                            dic = QingBiaoHelper.XSDHelper.ChecXSD("TBRepairQD", _areaCode, "", filesDc["TB_RepairPath"], ""
                                , _xsdCheckPath, false);
                            if (!Convert.ToBoolean(dic["IsSuccess"]))
                            {
                                return dic;
                            }
                            t.InvokeMember("TBRepairQD", BindingFlags.InvokeMethod, null,
                                o, new object[] { "1", "1", "0", tfo.FileToStream(filesDc["TB_RepairFile"]), _db, _conn });
                        }
                        else if (key == "TB_SancePathZip" && File.Exists(filesDc["TB_SanceFile"])) //勘察
                        {
                            dic = QingBiaoHelper.XSDHelper.ChecXSD("TBSanceQD", _areaCode, "", filesDc["TB_SancePath"], ""
                               , _xsdCheckPath, false);
                            if (!Convert.ToBoolean(dic["IsSuccess"]))
                            {
                                return dic;
                            }
                            t.InvokeMember("TBSanceQD", BindingFlags.InvokeMethod,null,
                                o, new object[] { "1", "1", "0", tfo.FileToStream(filesDc["TB_SanceFile"]), _db, _conn });
                        }
                    }

                    //判断投标批量清标成功
                    if (!dic.ContainsKey("ResultMessage") && !dic.ContainsKey("IsSuccess"))
                    {
                        dic.Add("ResultMessage", "");
                        dic.Add("IsSuccess", "true");
                    }
                }
                else
                {
                    Log.Write2LogFiles("不是施工工程量清单投标分书批量导入方式，请切换分书类型！！！");
                    dic.Add("ResultMessage", "不是施工工程量清单投标分书批量导入方式，请切换分书类型！！！");
                    dic.Add("IsSuccess", "false");
                }
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("投标批量清标－－－" + ex.Message + Environment.NewLine + ex.StackTrace);
                // Either way, the result ends up holding the exception text and IsSuccess "false".
                if (!dic.ContainsKey("ResultMessage") && !dic.ContainsKey("IsSuccess"))
                {
                    dic.Add("ResultMessage", "投标批量清标－－－" + ex.Message + Environment.NewLine + ex.StackTrace);
                    dic.Add("IsSuccess", "false");
                }
                else
                {
                    dic["ResultMessage"] = "投标批量清标－－－" + ex.Message + Environment.NewLine + ex.StackTrace;
                    dic["IsSuccess"] = "false";
                }
            }

            return dic;
        }
        /// <summary>
        /// 导入进度条
        /// </summary>
        protected void ImportProgressBar(string stepName, int percent, string stepUserTime)
        {
            // Raised by the writer during its import calls. Only percent and stepName reach the
            // controls through FormControlShow.SetProgressBar.
            formControlShow.SetProgressBar(_processBar, _processMsgLabel, _processPerLabel, percent, stepName);
        }

    }
}
