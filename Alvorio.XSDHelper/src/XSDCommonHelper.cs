/*
 * Runs a file check by asking a plug-in, chosen from the first two characters of the city code,
 * for an XSD code or a version through ReflectionFunction, then handing that XSD code with the
 * stored settings to XSDCheckHelper.ChecXSD. The path and codes are set only in the constructor
 * and read by each call, so one instance serves one file. Both plug-in requests send JSON built
 * from area code, file extension, path and project type; only the XSD-code request also carries
 * IsZLGL.
 */
using Alvorio.XSDHelper.Bizlogic;
using Newtonsoft.Json;
using System.IO;

namespace Alvorio.XSDHelper
{
    public class XSDCommonHelper
    {
        /// <summary>
        /// 反射方法类
        /// </summary>
        private ReflectionFunction rf = new ReflectionFunction();

        /// <summary>
        /// 清单文件所在目录
        /// </summary>
        private string _qdFilePath;

        /// <summary>
        /// 地市代码
        /// </summary>
        private string _cityCode;

        /// <summary>
        /// 区县代码
        /// </summary>
        private string _areaCode;

        /// <summary>
        /// 项目类型代码
        /// </summary>
        private string _projectType;

        /// <summary>
        /// Compared against "1", "2" and "3" in CheckXSDIsOk to pick the failure message, and also
        /// passed to ChecXSD.
        /// </summary>
        private string _qdType;

        /// <summary>
        /// 审查DLL目录
        /// </summary>
        private string _xsdCheckPath;

        /// <summary>
        /// Sent only with the XSD-code request; RequireQDVersion leaves ProjectJson.IsZLGL as
        /// ProjectJson sets it.
        /// </summary>
        private bool _isZLGL;

        /// <summary>
        /// The argument order (path, area, city) differs from ChecXSD's order (area, path, type),
        /// so positional strings are easy to swap. Nothing is checked here, so a null or
        /// one-character cityCode fails only later, in GetXSDAreaCode.
        /// </summary>
        public XSDCommonHelper(string qdFilePath, string areaCode, string cityCode, string projectType,string qdType, string xsdCHeckPath,bool isZLGL=false)
        {
            _qdType = qdType;
            _cityCode = cityCode;
            _areaCode = areaCode;
            _projectType = projectType;
            _xsdCheckPath = xsdCHeckPath;
            _qdFilePath = qdFilePath;
            _isZLGL = isZLGL;
        }

        /// <summary>
        /// 清单审查执行方法，审查通过时返回空字符串，否则按清单类型返回提示信息
        /// </summary>
        /// <returns></returns>
        public string CheckXSDIsOk()
        {
            bool _result;
            string _methodMessage = "";

            // The XSD code is fetched first because ChecXSD takes it as an argument.
            string _xsdCode = RequireQDXSDCode();

            _result = XSDCheckHelper.ChecXSD(_areaCode, this._qdFilePath, this._qdType, _xsdCode, this._cityCode, this._xsdCheckPath, this._projectType);

            if (!_result)
            {
                // Any other type leaves the message empty, so the result is just the suffix; for
                // example, type "2" failing yields "CHECK_MESSAGE_2CHECK_MESSAGE_SUFFIX".
                switch (this._qdType)
                {
                    case "1":
                        _methodMessage = "CHECK_MESSAGE_1";
                        break;
                    case "2":
                        _methodMessage = "CHECK_MESSAGE_2";
                        break;
                    case "3":
                        _methodMessage = "CHECK_MESSAGE_3";
                        break;
                }
                _methodMessage = _methodMessage + "CHECK_MESSAGE_SUFFIX";
            }
            return _methodMessage;
        }

        /// <summary>
        /// 获取清单版本号
        /// </summary>
        /// <returns></returns>
        public string RequireQDVersion()
        {
            var projectJson = new ProjectJson();
            projectJson.QDAreaCode = this._areaCode;
            var _extension = Path.GetExtension(this._qdFilePath);
            projectJson.QDExtension = _extension;
            projectJson.QDFilePath = this._qdFilePath;
            projectJson.QDProjectType = this._projectType;
            string _paramStr = JsonConvert.SerializeObject(projectJson);
            // The plug-in is chosen by the area derived from the city code, not by _areaCode.
            // _areaCode travels only inside the JSON parameter. GetInvokeMethod returns null when
            // the call fails, including a plug-in method returning another type.
            return rf.GetInvokeMethod(GetXSDAreaCode(this._cityCode), "GetQDVersion", _paramStr);
        }
        /// <summary>
        /// 清单审查（005 的调用名），返回清单版本号，同 RequireQDVersion
        /// </summary>
        public string XSDCheck()
        {
            return RequireQDVersion();
        }
        /// <summary>
        /// 通过方法获取清单XSD代码
        /// </summary>
        /// <returns></returns>
        public string RequireQDXSDCode()
        {
            var projectJson = new ProjectJson();
            projectJson.IsZLGL = _isZLGL;
            projectJson.QDAreaCode = this._areaCode;
            // Path.GetExtension keeps the leading dot, so "a.xml" gives ".xml", and a path without
            // an extension gives an empty string.
            var _extension = Path.GetExtension(this._qdFilePath);
            projectJson.QDExtension = _extension;
            projectJson.QDFilePath = this._qdFilePath;
            projectJson.QDProjectType = this._projectType;
            string _paramStr = JsonConvert.SerializeObject(projectJson);
            return rf.GetInvokeMethod(GetXSDAreaCode(this._cityCode), "GetXSDCode", _paramStr);
        }
        /// <summary>
        /// 通过市代码获取XSD所在区县代码
        /// </summary>
        /// <param name="cityCode"></param>
        /// <returns></returns>
        public string GetXSDAreaCode(string cityCode)
        {
            // Substring throws if cityCode is null or shorter than two characters. Only the first
            // two characters decide: "430100" gives "43", which returns "DQHuNan".
            string areaCode = cityCode.Substring(0, 2);
            switch (areaCode)
            {
                case "21":
                    return "DQLiaoNing";
                case "43":
                    return "DQHuNan";
                case "45":
                    return "DQGuangXi";
                case "50":
                    return "DQChongQi";
                case "51":
                    return "DQSiChuan";
                case "PREFIX_6":
                    return "DQSelteRia";
                case "PREFIX_7":
                    return "EvroLix";
                case "PREFIX_8":
                    return "XSD_AREA_8";
                case "PREFIX_9":
                    return "XSD_AREA_9";
                // Unmatched prefixes fall through to the empty string below, which then becomes
                // the plug-in name passed to GetInvokeMethod.
                default:
                    break;
            }
            return "";
        }
    }
}
