/*
 * Loads an import mapping from ImportConfig.xml, then streams project XML files into an XmData
 * model one node at a time. Initial must run first: it fills the settings fields and DicElement,
 * which maps element names to their mappings and is checked on every start tag, end tag and text
 * node. Open elements sit on ElementStack, and a configured element's attribute set rides on its
 * stack node so that text inside nested children can be stored into it. A static counter, shared
 * by all instances, makes a parse wait while MaxThread_Mem parses are counted as running. In split
 * mode a main file lists units whose contents are read from further files in the same folder and
 * merged back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using System.IO;
using DataBaseInterFace;
using System.Diagnostics;

using DataBaseInterFace.Model;
using System.Threading;


namespace Alvorio.ImportMem
{
    public partial class Import : IXml2Memery, IInit
    {
        /// <summary>
        /// Size limit in megabytes, read from the NotBase64Doc attribute; a source stream larger
        /// than this sets isByDwgc on the result.
        /// </summary>
        private string SplitThresholdMb;
        //是否开启项目类模版映射
        private string IsInitTemplateFile;
        //是否开启单位工程类模版映射
        private string IsInitDwgcTemplateFile;
        //是否开启招标分类模板映射
        private string CsFile;
        //是否开启挂靠分类模板映射
        private string GfFile;
        /// <summary>
        /// Path given to the most recent string-based read, whether a folder (split mode) or a
        /// file.
        /// </summary>
        private string LastPath;

        /// <summary>
        /// Shared result model. The XML stream reader reuses it when it is already set, which is
        /// how part files in split mode append into the same gGcList; the XSD stream reader always
        /// replaces it.
        /// </summary>
        public XmData xmData;

        /// <summary>
        /// These settings and those below are filled from the attributes of the ConfigData_Import
        /// element in Initial, and are null when the attribute is absent.
        /// </summary>
        private string TextFileName;
        private string DecimalFileName;
        private string IntegerFileName;
        private string RootAttrValue748;
        private string RootAttrValue772;
        private string RootAttrValue790;
        private string ExtraSetting;
        private string ExtraSettingTwo;
        private string ExtraSettingThree;
        private string ExtraSettingFour;
        /// <summary>
        /// Read from XsdRootPath; the value "1" switches both string-based readers to split mode,
        /// where the path is a folder and the main file name comes from SourceFileNameXsd.
        /// </summary>
        private string RootAttrValue714;
        private string SourceFileNameXsd;
        /// <summary>
        /// Unlike the settings above, this and OptionalSetting2 are only overwritten when their
        /// attribute is present and non-empty.
        /// </summary>
        private string OptionalSetting1;
        private string OptionalSetting2;
        /// <summary>
        /// Read from the IsByDwgc attribute; "1" sends every stream read through
        /// ReadDataFromXml_Infinite instead of the loop below.
        /// </summary>
        private string InfiniteReadFlag;

        /// <summary>
        /// Parse state, reset to null at the start of each stream read so that nothing carries over
        /// from a previous document.
        /// </summary>
        private Dwgc CurrentDwgc;
        private Dwgc findDwgc;

        private QingBiaoData CurrentQingBiao;
        private QingBiaoData ParentQingBiao;
        private QingBiaoData LastHeader;

        private int ItemIndex;

        private QingBiaoData BufferedRecord;

        /// <summary>
        /// Hand-off slot: after SetAttrToData runs, its contents are moved onto the current stack
        /// node and the field is set back to null.
        /// </summary>
        private Dictionary<string, string> PendingAttributes;
        /// <summary>
        /// Open, non-empty elements in document order; the top is the innermost element whose end
        /// tag has not been seen yet.
        /// </summary>
        private Stack<ModelNodes.ElementNode> ElementStack;

        /// <summary>
        /// Mapping per element name, built by Initial from every config element other than
        /// ConfigData_Import; the same objects are also kept in ConfigList.
        /// </summary>
        private Dictionary<string, ConfigData_Import> DicElement;

        //存储文件的xml配置节
        private List<ConfigData_Import> ConfigList;

        private string PendingText;
        //导入日志接口
        private ClassLog Log;
        //数据库操作
        private DataCommon CommonHelper;
        private string BasePath;
        /// <summary>
        /// These statics are shared by every Import instance, so the running-parse count covers all
        /// of them together.
        /// </summary>
        private static volatile object ThreadGate = new object();
        private static bool IsReady;
        private static volatile int ActiveThreadCount = 0;
        /// <summary>
        /// Upper bound for the running-parse count. While it stays at 0 no stream read can get past
        /// the wait loop, so it must be set before reading.
        /// </summary>
        public static volatile int MaxThread_Mem = 0;
        private IDicData DicDataSource;
        private List<DynamicType> DynamicItems;

        #region IXml2Memery 成员

        /// <summary>
        /// Returns false when a config element lacks _Lb, when the file cannot be read, or when two
        /// config elements share a name (DicElement.Add throws, and the catch turns that into
        /// false).
        /// </summary>
        public bool Initial(string path, ClassLog log)
        {
            try
            {
                Log = log;
                // The log is handed to the database helper as well, so both write to the same log.
                CommonHelper.Log = log;

                Log.MethodLog(path);
                BasePath = path;

                using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(Path.Combine(path, "ImportConfig.xml"))))
                {
                    string curElementName = "";
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            curElementName = reader.Name;
                            // The ConfigData_Import element holds global settings; every other
                            // element becomes a mapping entry.
                            if (curElementName == "ConfigData_Import")
                            {
                                TextFileName = reader.GetAttribute("Init_15");
                                DecimalFileName = reader.GetAttribute("Init_16");
                                IntegerFileName = reader.GetAttribute("Init_17");
                                RootAttrValue748 = reader.GetAttribute("XsdSchemaName");
                                RootAttrValue772 = reader.GetAttribute("XsdTableName");
                                RootAttrValue790 = reader.GetAttribute("XsdFileName");
                                RootAttrValue714 = reader.GetAttribute("XsdRootPath");
                                SourceFileNameXsd = reader.GetAttribute("XsdExistFile");
                                SplitThresholdMb = reader.GetAttribute("NotBase64Doc");
                                InfiniteReadFlag = reader.GetAttribute("IsByDwgc");
                                IsInitTemplateFile = reader.GetAttribute("IsInitTemplateFl");
                                IsInitDwgcTemplateFile = reader.GetAttribute("IsInitDwgcTemplateFl");
                                CsFile = reader.GetAttribute("IsInitCsFl");
                                GfFile = reader.GetAttribute("IsInitGfFl");

                                string tranStr = reader.GetAttribute("IsTransaction");
                                if (!string.IsNullOrEmpty(tranStr))
                                {
                                    OptionalSetting1 = tranStr;
                                }

                                string IdockDataBase_str = reader.GetAttribute("IdockDataBase");
                                if (!string.IsNullOrEmpty(IdockDataBase_str))
                                {
                                    OptionalSetting2 = IdockDataBase_str;
                                }

                            }
                            else
                            {
                                ConfigData_Import data = new ConfigData_Import();
                                data.ElementName = curElementName;

                                // Every attribute is copied as name to value. For example, <Item
                                // _Lb="3" FilePath="Path"/> yields a mapping with Lb "3" and
                                // DicEleName {FilePath: Path}.
                                for (int i = 0; i < reader.AttributeCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    data.DicEleName.Add(reader.Name, reader.Value);
                                }

                                // _Lb is required and is removed from DicEleName, so the loops
                                // that match attribute values against element names never see it.
                                if (data.DicEleName.ContainsKey("_Lb"))
                                {
                                    data.Lb = data.DicEleName["_Lb"];
                                    data.DicEleName.Remove("_Lb");

                                    // DicElement and ConfigList are only appended to, never
                                    // cleared, so a second Initial on the same instance fails on
                                    // the first duplicate name.
                                    DicElement.Add(curElementName, data);

                                    ConfigList.Add(data);
                                }
                                else
                                {
                                    Log.WriteLog("初始化Import配置文件失败：未正确读取配置节的Lb属性");
                                    return false;
                                }
                            }
                        }
                    }
                }

                Log.WriteLog("初始化Import配置文件完成");
                return true;
            }
            catch (Exception err)
            {
                Log.WriteLog("初始化配置文件出现错误：");
                Log.WriteLog(err);
                return false;
            }
        }
        //是否加载模板导入工程文件
        public string GetIsInitTemplateFl()
        {
            return IsInitTemplateFile;
        }

        public string GetIsInitDwgcTemplateFl()
        {
            return IsInitDwgcTemplateFile;
        }

        public string GetCsFl()
        {
            return CsFile;
        }

        public string GetGfFl()
        {
            return GfFile;
        }

        /// <summary>
        /// The match ignores case, so "XMXX" also returns the first file name; an unknown type
        /// returns the empty string, and a null type throws.
        /// </summary>
        public string GetXsdName(string type)
        {
            string xsdName = "";
            switch (type.ToLower())
            {
                case "xmxx":
                    {
                        xsdName = this.TextFileName;
                        break;
                    }
                case "dwxx":
                    {
                        xsdName = this.DecimalFileName;
                        break;
                    }
                case "unitproject":
                case "projectunit":
                    {
                        xsdName = this.IntegerFileName;
                        break;
                    }
            }
            return xsdName;
        }

        /// <summary>
        /// In split mode path is a folder holding the main file; otherwise path is the file itself.
        /// </summary>
        public XmData ReadDataFromXml(string path)
        {
            Log.MethodLog(path);
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            this.LastPath = path;
            FileStream fstream = null;
            if (RootAttrValue714 == "1")
            {
                //当前数据根目录的地址  导入的文件名(默认)
                fstream = new FileStream(System.IO.Path.Combine(path, SourceFileNameXsd), FileMode.Open, FileAccess.Read);
            }
            else
            {
                fstream = new FileStream(path, FileMode.Open, FileAccess.Read);
            }

            stopwatch.Stop();
            Log.WriteLog("文件流加载完成,耗费:" + stopwatch.ElapsedMilliseconds);

            // The stream overload reuses xmData, so data is the same object that later part reads
            // append to.
            XmData data = ReadDataFromXml(fstream);
            // FinalizeData is deferred in split mode and runs once below, after every part has
            // been merged.
            if (RootAttrValue714 == "1" && data != null)
            {
                //如果为分区域导入则继续处理其余区域数据
                foreach (Dwgc dwgc in new List<Dwgc>(data.gGcList))
                {
                    // Only units with Lb 2 or 3 that name a FilePath are treated as placeholders
                    // for a part file.
                    if (dwgc.Lb == 3 || dwgc.Lb == 2)
                    {
                        if (dwgc.DicData.ContainsKey("FilePath"))
                        {
                            string partPath = System.IO.Path.Combine(path, dwgc.DicData["FilePath"]);
                            // Path.Combine returns the second path unchanged when it is rooted, so
                            // an absolute FilePath lands outside the folder and is skipped here.
                            if (!IsInsideFolder(path, partPath))
                            {
                                Log.WriteLog("分区域文件路径不在数据目录内：" + dwgc.DicData["FilePath"]);
                                continue;
                            }
                            // The previous stream is closed before the next part is opened, so at
                            // most one file is held open; the last one is closed after the loop.
                            fstream.Close();
                            fstream = new FileStream(partPath,
                          FileMode.Open, FileAccess.Read);

                            int count = data.gGcList.Count;
                            XmData appendData = ReadDataFromXml(fstream);

                            // Each part file's unit lands as the last entry of the shared list.
                            // Its lists are copied onto the placeholder entry from the main file.
                            // A part that fails to parse or holds no unit leaves the placeholder as it was.
                            if (appendData == null || data.gGcList.Count == count)
                            {
                                // Discards any units that a failed or empty part added. For
                                // example, with count 5 and a list of 6 after a failed read, one
                                // entry is removed.
                                data.gGcList.RemoveRange(count, data.gGcList.Count - count);
                                continue;
                            }
                            // Trace: with 4 units before the read and 5 after, the fifth is the
                            // part's unit; its lists are moved onto the placeholder and the fifth
                            // entry is then removed, leaving 4.
                            Dwgc appendDwgc = appendData.gGcList.LastOrDefault();
                            dwgc.ListFbfx = appendDwgc.ListFbfx;
                            dwgc.ListCsxm = appendDwgc.ListCsxm;
                            dwgc.ListDwhz = appendDwgc.ListDwhz;
                            dwgc.ListGfsj = appendDwgc.ListGfsj;
                            dwgc.ListJjcx = appendDwgc.ListJjcx;
                            dwgc.ListQtxm = appendDwgc.ListQtxm;
                            dwgc.ListQtxmEx = appendDwgc.ListQtxmEx;
                            dwgc.ListQtxx = appendDwgc.ListQtxx;
                            dwgc.ListRcjhzMx = appendDwgc.ListRcjhzMx;

                            if (appendDwgc != null)
                            {
                                // Keys already on the placeholder win; only keys the part adds are
                                // copied across.
                                foreach (var item in appendDwgc.DicData)
                                {
                                    if (!dwgc.DicData.ContainsKey(item.Key))
                                    {
                                        dwgc.DicData.Add(item.Key, item.Value);
                                    }
                                }
                            }

                            appendData.gGcList.RemoveAt(appendData.gGcList.Count - 1);
                        }
                    }
                }
                FinalizeData(data);
            }
            stopwatch.Restart();
            fstream.Close();
            stopwatch.Stop();
            Log.WriteLog("文档解析完成,耗费:" + stopwatch.ElapsedMilliseconds);
            return data;
        }

        public XmData ReadDataFromXml(Stream fstream)
        {
            // This flag is checked before any state is reset, so the infinite reader is
            // responsible for its own setup.
            if (InfiniteReadFlag == "1")
            {
                return ReadDataFromXml_Infinite(fstream);
            }

            Log.MethodLog("");
            int SetValueCnt = 0;

            CurrentDwgc = null;
            findDwgc = null;

            CurrentQingBiao = null;
            ParentQingBiao = null;
            LastHeader = null;

            ElementStack.Clear();

            // An existing model is kept rather than replaced, so successive reads on one instance
            // accumulate into the same gGcList.
            if (xmData == null)
            {
                xmData = new XmData();
            }

            xmData.str2decimal = CommonHelper.Str2Decimal;

            if (!string.IsNullOrEmpty(SplitThresholdMb))
            {
                // int.Parse runs outside the try block, so a non-numeric setting throws to the
                // caller. For example, with "50", a 60 MB stream is optimised, while one of
                // exactly 50 MB is not; isByDwgc is only ever set to true here.
                int thresholdMb = int.Parse(SplitThresholdMb);
                if (((decimal)fstream.Length / 1024 / 1024) > thresholdMb)
                {
                    xmData.isByDwgc = true;
                    Log.WriteLog("数据源超过阀值使用优化读取方式");
                }
            }

            try
            {
                bool isInited = false;
                // Wait loop: while the shared count is at or above MaxThread_Mem, poll every
                // millisecond, and increment only after re-checking under the lock so that two
                // waiters cannot both take the last slot.
                if (ActiveThreadCount >= MaxThread_Mem)
                {
                    while (true)
                    {
                        if (ActiveThreadCount < MaxThread_Mem)
                        {
                            lock (ThreadGate)
                            {
                                if (ActiveThreadCount < MaxThread_Mem)
                                {
                                    System.Threading.Interlocked.Increment(ref ActiveThreadCount);
                                    isInited = true;
                                    break;
                                }
                            }
                        }
                        Thread.Yield();
                        Thread.Sleep(1);
                    }
                }

                // The slot is taken without waiting when the count was already below the limit on
                // entry.
                if (!isInited)
                {
                    System.Threading.Interlocked.Increment(ref ActiveThreadCount);
                }

                string enterMsg = "进入线程" + ActiveThreadCount;
                Log.WriteLog(enterMsg);
                Console.WriteLine(enterMsg);

                using (XmlTextReader reader = new XmlTextReader(fstream))
                {
                    // Clearing the resolver keeps the reader from fetching external DTDs or
                    // entities that the document references.
                    reader.XmlResolver = null;
                    string xname = "";
                    while (reader.Read())
                    {
                        Thread.Yield();

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            xname = reader.Name;

                            ModelNodes.ElementNode tag = new ModelNodes.ElementNode(xname);

                            // Empty elements have no end tag, so pushing them would leave nodes
                            // that are never popped.
                            if (!reader.IsEmptyElement)
                            {
                                ElementStack.Push(tag);
                            }

                            if (DicElement.ContainsKey(xname))
                            {
                                SetAttrToData(reader, DicElement[xname], null);
                                SetValueCnt++;

                                // The attributes gathered for this element move onto its stack
                                // node, where later text nodes look them up.
                                tag.dataDic = PendingAttributes;
                                PendingAttributes = null;
                                // A self-closing configured element gets no EndElement event, so
                                // its end is processed immediately.
                                if (reader.IsEmptyElement)
                                {
                                    SetDataEnd(reader, DicElement[xname], null);
                                }
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            xname = reader.Name;
                            // Pops only when the names match, which guards against a self-closing
                            // element that was never pushed.
                            if (xname == ElementStack.Peek().XName)
                            {
                                ElementStack.Pop();
                            }
                            // A unit element (Lb "3") has ended; in optimised mode the most recent
                            // Lb 3 unit is passed to DataOperate before SetDataEnd runs for it.
                            if (DicElement.ContainsKey(xname) && DicElement[xname].Lb == "3")
                            {
                                Dwgc dwgc = xmData.gGcList.LastOrDefault(p => p.Lb == 3);
                                if (xmData.isByDwgc)
                                {
                                    //单位工程内的数据结束后，将单位工程的数据写入数据库
                                    DataOperate.InitialByte(dwgc);
                                    DataOperate.DeleteData(dwgc);
                                }
                            }
                            if (DicElement.ContainsKey(xname))
                            {
                                SetDataEnd(reader, DicElement[xname], null);

                                // The counter also grows at start tags, so this sleep comes after
                                // roughly every hundred configured elements and gives other
                                // threads time.
                                if (++SetValueCnt % 100 == 0) System.Threading.Thread.Sleep(1);
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.Text)
                        {
                            // This is the name of the innermost open element, not the text itself;
                            // it is compared against mapping values below.
                            string textvalue = ElementStack.Peek().XName;

                            // The nearest open ancestor, or the element itself, that is configured
                            // and carries an attribute set receives the text.
                            ModelNodes.ElementNode tag = FindPendingElement();
                            if (!(tag == null))
                            {
                                ConfigData_Import data = DicElement[tag.XName];
                                foreach (KeyValuePair<string, string> item in data.DicEleName)
                                {
                                    string ConfigValue = item.Value;
                                    // Only the part before the first '*' is compared. For example,
                                    // a mapping value "Mc*2" matches a child element named Mc, and
                                    // the text is stored under the mapping's key.
                                    if (ConfigValue.Contains("*")) //截取本级节点下的同级节点的部分
                                    {
                                        ConfigValue = ConfigValue.Substring(0, ConfigValue.IndexOf("*"));
                                    }

                                    if (ConfigValue == textvalue)
                                    {
                                        if (tag.dataDic.ContainsKey(item.Key))
                                        {
                                            tag.dataDic[item.Key] = reader.Value;
                                        }
                                        else
                                        {
                                            tag.dataDic.Add(item.Key, reader.Value);
                                        }

                                        // Only the first matching mapping takes the text; a later
                                        // text node for the same key overwrites the earlier value.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any parse failure returns null instead of a partial model; the finally block
                // still releases the slot.
                string errorMsg = "出现异常" + err.Message;
                Log.WriteLog(errorMsg);
                return null;
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref ActiveThreadCount);

                string exitMsg = "退出线程" + ActiveThreadCount;
                Log.WriteLog(exitMsg);
                Console.WriteLine("退出线程" + ActiveThreadCount);
            }

            Thread.Yield();
            // In split mode FinalizeData is left to the path-based overload, so that it runs once
            // after all parts are merged.
            if (RootAttrValue714 != "1")
            {
                FinalizeData(xmData);//在此仅用于区分当前xml文件是否为所有项目数据均包含在一个文件中
            }
            return xmData;
        }



        //从文件中读取数据
        public XmData ReadDataFromXsd(string path)
        {

            Log.MethodLog(path);
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            this.LastPath = path;
            FileStream fstream = null;
            if (RootAttrValue714 == "1")
            {
                //当前数据根目录的地址  导入的文件名(默认)
                fstream = new FileStream(System.IO.Path.Combine(path, SourceFileNameXsd), FileMode.Open, FileAccess.Read);
            }
            else if (File.Exists(path))
            {
                fstream = new FileStream(path, FileMode.Open, FileAccess.Read);
            }
            if (fstream == null)
            {
                return null;
            }
            stopwatch.Stop();
            Log.WriteLog("文件流加载完成,耗费:" + stopwatch.ElapsedMilliseconds);

            XmData data = ReadDataFromXsd(fstream);


            stopwatch.Restart();
            fstream.Close();
            stopwatch.Stop();
            Log.WriteLog("文档解析完成,耗费:" + stopwatch.ElapsedMilliseconds);

            // The XSD settings are recorded on the project info so that later steps can locate the
            // schema and table. This is skipped if the parse returned null.
            if (data != null && !string.IsNullOrEmpty(RootAttrValue714))
            {
                data.Xmxx.DicData.Add("XsdRootPath", RootAttrValue714);
                data.Xmxx.DicData.Add("XsdSchemaName", RootAttrValue748);
                data.Xmxx.DicData.Add("XsdTableName", RootAttrValue772);
                data.Xmxx.DicData.Add("XsdFileName", RootAttrValue790);
                data.Xmxx.DicData.Add("XsdExistFile", SourceFileNameXsd);
            }

            return data;
        }

        /// <summary>
        /// Parses a fresh model where only elements with Lb "0" or "3" are captured, and each of
        /// these keeps only its FilePath mapping.
        /// </summary>
        public XmData ReadDataFromXsd(Stream fstream)
        {
            Log.MethodLog("");
            int SetValueCnt = 0;

            CurrentDwgc = null;
            findDwgc = null;

            CurrentQingBiao = null;
            ParentQingBiao = null;
            LastHeader = null;

            ElementStack.Clear();

            // Always a new model, so reads on one instance never accumulate here.
            xmData = new XmData();
            xmData.str2decimal = CommonHelper.Str2Decimal;

            if (!string.IsNullOrEmpty(SplitThresholdMb))
            {
                int thresholdMb = int.Parse(SplitThresholdMb);
                if (((decimal)fstream.Length / 1024 / 1024) > thresholdMb)
                {
                    xmData.isByDwgc = true;
                    Log.WriteLog("数据源超过阀值使用优化读取方式");
                }
            }

            try
            {
                bool isInited = false;
                if (ActiveThreadCount >= MaxThread_Mem)
                {
                    while (true)
                    {
                        if (ActiveThreadCount < MaxThread_Mem)
                        {
                            lock (ThreadGate)
                            {
                                if (ActiveThreadCount < MaxThread_Mem)
                                {
                                    System.Threading.Interlocked.Increment(ref ActiveThreadCount);
                                    isInited = true;
                                    break;
                                }
                            }
                        }
                        Thread.Yield();
                        Thread.Sleep(1);
                    }
                }

                if (!isInited)
                {
                    System.Threading.Interlocked.Increment(ref ActiveThreadCount);
                }

                string enterMsg = "进入线程" + ActiveThreadCount;
                Log.WriteLog(enterMsg);
                Console.WriteLine(enterMsg);

                using (XmlTextReader reader = new XmlTextReader(fstream))
                {
                    reader.XmlResolver = null;
                    string xname = "";
                    while (reader.Read())
                    {
                        Thread.Yield();

                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            xname = reader.Name;

                            ModelNodes.ElementNode tag = new ModelNodes.ElementNode(xname);

                            if (!reader.IsEmptyElement)
                            {
                                ElementStack.Push(tag);
                            }

                            // Other configured elements get no attribute set at their start tag,
                            // but their end tag still reaches SetDataEnd below.
                            if (DicElement.ContainsKey(xname) && (DicElement[xname].Lb == "0" || DicElement[xname].Lb == "3"))
                            {
                                // Keys are gathered first because a Dictionary cannot be changed
                                // while it is being enumerated. The removal acts on the shared
                                // DicElement entry, so it persists for later reads on this
                                // instance.
                                List<string> keysList = new List<string>();
                                foreach (var item in DicElement[xname].DicEleName)
                                {
                                    if (item.Key != "FilePath")
                                    {
                                        keysList.Add(item.Key);
                                    }
                                }
                                foreach (var item in keysList)
                                {
                                    DicElement[xname].DicEleName.Remove(item);
                                }

                                // After the removal only FilePath, if present, is left for
                                // SetAttrToData to see.
                                SetAttrToData(reader, DicElement[xname], null);

                                SetValueCnt++;

                                tag.dataDic = PendingAttributes;
                                PendingAttributes = null;

                                if (reader.IsEmptyElement)
                                {
                                    SetDataEnd(reader, DicElement[xname], null);
                                }
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            xname = reader.Name;

                            if (xname == ElementStack.Peek().XName)
                            {
                                ElementStack.Pop();
                            }
                            if (DicElement.ContainsKey(xname) && DicElement[xname].Lb == "3")
                            {
                                Dwgc dwgc = xmData.gGcList.LastOrDefault(p => p.Lb == 3);
                                if (xmData.isByDwgc)
                                {
                                    //单位工程内的数据结束后，将单位工程的数据写入数据库
                                    DataOperate.InitialByte(dwgc);
                                    DataOperate.DeleteData(dwgc);
                                }
                            }
                            if (DicElement.ContainsKey(xname))
                            {
                                SetDataEnd(reader, DicElement[xname], null);

                                if (++SetValueCnt % 100 == 0) System.Threading.Thread.Sleep(1);
                            }

                        }
                        else if (reader.NodeType == XmlNodeType.Text)
                        {
                            string textvalue = ElementStack.Peek().XName;

                            // Only nodes that were given an attribute set at their start tag can
                            // be found here, which in this reader means Lb 0 or 3 elements.
                            ModelNodes.ElementNode tag = FindPendingElement();
                            if (!(tag == null))
                            {
                                ConfigData_Import configData = DicElement[tag.XName];
                                foreach (KeyValuePair<string, string> item in configData.DicEleName)
                                {
                                    // Here the full mapping value is compared, with no cut at '*'.
                                    if (item.Value == textvalue)
                                    {
                                        if (tag.dataDic.ContainsKey(item.Key))
                                        {
                                            tag.dataDic[item.Key] = reader.Value;
                                        }
                                        else
                                        {
                                            tag.dataDic.Add(item.Key, reader.Value);
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                string errorMsg = "出现异常" + err.Message;
                Log.WriteLog(errorMsg);
                return null;
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref ActiveThreadCount);

                string exitMsg = "退出线程" + ActiveThreadCount;
                Log.WriteLog(exitMsg);
                Console.WriteLine("退出线程" + ActiveThreadCount);
            }

            Thread.Yield();
            // FinalizeData always runs here, whether or not split mode is on.
            FinalizeData(xmData);

            return xmData;
        }

        /// <summary>
        /// Both paths are resolved to full form, and a trailing separator is added so that a folder
        /// "data" does not match "data2/x.xml"; the comparison ignores case. An empty base stands
        /// for the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string filePath)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Stack&lt;T&gt;.ToArray lists the top first, so the innermost qualifying element is
        /// returned; null when no open element qualifies.
        /// </summary>
        private ModelNodes.ElementNode FindPendingElement()
        {
            foreach (ModelNodes.ElementNode tag in ElementStack.ToArray())
            {
                if (DicElement.ContainsKey(tag.XName) && tag.dataDic != null)
                {
                    return tag;
                }
            }
            return null;
        }
        #endregion
    }

}
