/*
 * Validates bid-related files against XSD schemas by calling checker types that are loaded at run
 * time from DLLs under the application base directory. ChecXSD is the entry point: when an xsdCode
 * is given, it routes one file into the ten-argument XsdCheck according to qdType. Without an
 * xsdCode, it uses CheckCJZXsd directly or accepts a file by its extension. XsdCheck runs the
 * loaded checker's XSDCheck on each non-empty path and joins the returned messages into one
 * string, and empty text means the check passed. JudgeQD separately scans an XML file for one
 * marker element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace Alvorio.XSDHelper.Bizlogic
{
    public class XSDCheckHelper
    {
        /// <summary>
        /// Returns true only when no error text comes back. qdType "1", "2" or "3" puts qdFile into
        /// the zbQDFilePath, tbQDFilePath or bdQDFilePath slot of XsdCheck, and the same value is
        /// also passed on as biaoDuanType. Any other qdType, or a missing file, leaves errorInfo
        /// empty.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool ChecXSD(string areaCode, string qdFile, string qdType, string xsdCode, string ciytCode, string XsdCheckPath,string projectType= "1")
        {            
            // Starts false, so any branch that never assigns it reports failure.
            bool isPassed = false;
            string errorInfo = "";
            if (!string.IsNullOrEmpty(xsdCode))
            {
                if (!string.IsNullOrEmpty(qdType) && !string.IsNullOrEmpty(qdFile) && File.Exists(qdFile))
                {
                    switch (qdType)
                    {
                        case "1":
                            errorInfo = XsdCheck("", qdFile, "", "", "", "", areaCode, xsdCode, projectType, "1");
                            break;
                        case "2":
                            errorInfo = XsdCheck("", "", "", qdFile, "", "", areaCode, xsdCode, projectType, "2");
                            break;
                        case "3":
                            errorInfo = XsdCheck("", "", "", "", "", qdFile, areaCode, xsdCode, projectType, "3");
                            break;
                    }
                }
                // Whitespace-only error text also counts as a pass.
                if (string.IsNullOrWhiteSpace(errorInfo))
                {
                    isPassed = true;
                }
            }
            else
            {
                // Without an xsdCode, city codes beginning with "32" are checked by CheckCJZXsd
                // against XsdCheckPath. ciytCode must be non-null here, because StartsWith is
                // called on it.
                if (ciytCode.StartsWith("32"))
                {
                    //库检查
                    isPassed = new CheckCJZXsd().XSDCheckQD(qdFile, XsdCheckPath, qdType);
                }
                else if (Path.GetExtension(qdFile).ToLower() == ".xml")
                {
                    // For any other city, a file whose extension is ".xml" in any letter case is
                    // accepted without schema validation.
                    isPassed = true;
                }
            }

            // On the branch without an xsdCode, errorInfo is never set, so the log line carries
            // only the prefix.
            Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("检查结果" + errorInfo);
            return isPassed;
        }

        /// <summary>
        /// Each non-empty path is checked in turn with its own file-type number. Every returned
        /// message is appended followed by a newline, so the result concatenates the errors of all
        /// checked files in the order zb, zbQD, tb, tbQD, bd, bdQD.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string XsdCheck(string zbFilePath, string zbQDFilePath, string tbFilePath, string tbQDFilePath, string bdFilePath, string bdQDFilePath, string areaCode, string xsdCode, string projectType = "1",string biaoDuanType="1")
        {
                string errorMsg = "";

                AppDomain appDomain = AppDomain.CurrentDomain;
                // The checker DLL is expected directly in the base directory. When it is absent, a
                // message is returned instead of throwing, and callers read that message as a
                // failure.
                string assemblyCheckPath = appDomain.BaseDirectory + "Alvorio.XSDHelper.dll";
                if (!File.Exists(assemblyCheckPath))
                {
                    errorMsg = "未找到XSD校验组件，无法进行检查！";
                    return errorMsg;
                }
                Assembly assembly = Assembly.LoadFile(assemblyCheckPath);
                // The checker is created and called through dynamic, so its XSDCheck signature is
                // only bound at call time. A mismatch surfaces as a runtime exception there.
                Type type = assembly.GetType("Alvorio.XSDHelper.Bizlogic.CheckCJZXsd");
                dynamic classobject = System.Activator.CreateInstance(type);
                // checkMode stays empty and is forwarded unchanged, together with three empty
                // trailing arguments, on every call.
                string checkMode = "";
                StringBuilder myStringBuilder = new StringBuilder();
                int fileType;

                if (!string.IsNullOrEmpty(zbFilePath))
                {
                    // The enum member is cast to int and then sent as its decimal string, which is
                    // how the checker receives the file type.
                    fileType = (int)ClsEnum.文件类型.招标文件;
                    List<string> zbErrors = classobject.XSDCheck(zbFilePath, xsdCode, projectType, biaoDuanType, fileType.ToString(), checkMode, "", "", "");
                    zbErrors.ForEach(item => myStringBuilder.Append(item + Environment.NewLine));
                }
                if (!string.IsNullOrEmpty(zbQDFilePath))
                {
                    fileType = (int)ClsEnum.文件类型.招标清单文件;
                    List<string> zbQDErrors = classobject.XSDCheck(zbQDFilePath, xsdCode, projectType, biaoDuanType, fileType.ToString(), checkMode, "", "", "");
                    zbQDErrors.ForEach(item => myStringBuilder.Append(item + Environment.NewLine));
                }
                if (!string.IsNullOrEmpty(tbFilePath))
                {
                    fileType = (int)ClsEnum.文件类型.投标文件;
                    List<string> tbErrors = classobject.XSDCheck(tbFilePath, xsdCode, projectType, biaoDuanType, fileType.ToString(), checkMode, "", "", "");
                    tbErrors.ForEach(item => myStringBuilder.Append(item + Environment.NewLine));
                }
                if (!string.IsNullOrEmpty(tbQDFilePath))
                {
                    fileType = (int)ClsEnum.文件类型.投标清单文件;
                    List<string> tbQDErrors = classobject.XSDCheck(tbQDFilePath, xsdCode, projectType, biaoDuanType, fileType.ToString(), checkMode, "", "", "");
                    tbQDErrors.ForEach(item => myStringBuilder.Append(item + Environment.NewLine));
                }

                if (!string.IsNullOrEmpty(bdFilePath))
                {
                    fileType = (int)ClsEnum.文件类型.最高限价文件;
                    List<string> bdErrors = classobject.XSDCheck(bdFilePath, xsdCode, projectType, biaoDuanType, fileType.ToString(), checkMode, "", "", "");
                    bdErrors.ForEach(item => myStringBuilder.Append(item + Environment.NewLine));
                }
                if (!string.IsNullOrEmpty(bdQDFilePath))
                {
                    fileType = (int)ClsEnum.文件类型.最高限价清单文件;
                    List<string> bdQDErrors = classobject.XSDCheck(bdQDFilePath, xsdCode, projectType, biaoDuanType, fileType.ToString(), checkMode, "", "", "");
                    bdQDErrors.ForEach(item => myStringBuilder.Append(item + Environment.NewLine));
                }
                // Empty when no path was given or every checker call returned an empty list.
                errorMsg = myStringBuilder != null ? myStringBuilder.ToString() : "";
                return errorMsg;
        }

        /// <summary>
        /// Loads a per-area checker from XSDHelper\areaCode\ and looks up an XSDCheck overload
        /// taking exactly two strings. If the type or that overload is not found, an empty string
        /// is returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string XsdCheck(string zbFilePath, string tbFilePath,string areaCode)
        {
            string errorMsg = "";
            AppDomain currentDomain = AppDomain.CurrentDomain;
            string location = currentDomain.BaseDirectory + "XSDHelper\\" + areaCode + "\\Alvorio.XSDHelper.dll";
            if (!File.Exists(location))
            {
                errorMsg = "未找到当前地区的XSD校验组件！";
                return errorMsg;
            }
            Assembly assembly = Assembly.LoadFile(location);
            Type type = assembly.GetType("Alvorio.XSDHelper.Bizlogic.CheckCJZXsd");
            if (type != null)
            {
                dynamic checker = Activator.CreateInstance(type);
                MethodInfo method = type.GetMethod("XSDCheck", new Type[] { typeof(string), typeof(string) });
                if (method != null)
                {
                    // The tender path and the bid path are passed positionally, in that order.
                    errorMsg = method.Invoke(checker, new object[]
                    {
                        zbFilePath,
                        tbFilePath
                    });
                }
            }
            return errorMsg;
        }

        /// <summary>
        /// Prefers the DLL under FanYi\areaCode\ and falls back to the one under
        /// XSDHelper\areaCode\. When neither file, the helper type or FanYiError exists, ErrorInfo
        /// is returned unchanged. ErrorInfo is cast to string, so it must be a string or null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private static string Fanyi(object fileType, object ErrorInfo, object areaCode)
        {
            string resultStr = (string)ErrorInfo;

            AppDomain appDomain = AppDomain.CurrentDomain;
            string fanYiPath = appDomain.BaseDirectory + "FanYi\\" + areaCode + "\\ALTETRO.XSDHelper.dll";
            string assemblyCheckPath = appDomain.BaseDirectory + "XSDHelper\\" + areaCode + "\\ALTETRO.XSDHelper.dll";
            if (File.Exists(fanYiPath) || File.Exists(assemblyCheckPath))
            {
                Assembly assembly = Assembly.LoadFile(File.Exists(fanYiPath) ? fanYiPath : assemblyCheckPath);
                Type type = assembly.GetType("Alvorio.PublicBiz.FanYiHelper.FanYiHelper");
                if (type != null)
                {
                    dynamic classobject = System.Activator.CreateInstance(type);
                    MethodInfo logMethodInfo = type.GetMethod("FanYiError");
                    if (logMethodInfo != null)
                    {
                        // FanYiError is looked up by name alone and receives fileType and the raw
                        // error text.
                        resultStr = logMethodInfo.Invoke(classobject, new object[] { fileType, ErrorInfo });
                    }
                }
            }
            return resultStr;
        }

        /// <summary>
        /// Returns true as soon as a BC_SPATIALDATASET element has 编号 equal to "ST_JSDJSujucj". A
        /// missing file, no matching element, or an exception while reading gives false, and the
        /// exception is logged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool JudgeQD(string filePath)
        {
            XmlReader reader=null;

            bool judgeQDStaus = false;

            if (!File.Exists(filePath))
            {
                judgeQDStaus = false;
                return judgeQDStaus;
            }
            // Created outside the try, so a failure to open the file reaches the caller instead of
            // the log.
            reader = XmlReader.Create(filePath);

            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if ((reader.Name == "BC_SPATIALDATASET") && !string.IsNullOrEmpty(reader.GetAttribute("编号")) && (reader.GetAttribute("编号") == "ST_JSDJSujucj"))
                        {
                            string QD_MainCodes = !string.IsNullOrEmpty(reader.GetAttribute("QD_MainCodes")) ? reader.GetAttribute("QD_MainCodes") : "";
                            // For example, "A*B" splits into ["A", "B"]. The returned status
                            // depends only on the element match.
                            List<string> mainCodeLst = QD_MainCodes.Split(new[] { '*' }).ToList();
                            judgeQDStaus = true;
                            // Returning from inside the try still runs the finally block, which
                            // closes the reader.
                            return judgeQDStaus;
                        } 
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("清单判断出现异常:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                reader.Close();
            }
            
            return judgeQDStaus;
        }
    }
}
