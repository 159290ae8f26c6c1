/*
 * Holds process-wide session and environment values (the signed-in user, hardware-lock details,
 * network identity, file paths and work in progress) in one shared object reached through
 * Instance. Apart from Instance and GetConnectionString, every property is a plain get/set pair
 * over a private field, with no validation, so each read returns whatever the last writer
 * assigned. String fields stay null until some caller fills them. The two collections start empty
 * rather than null. GetConnectionString is the only derived value, built from DBSourceFilePath, so
 * that path must be assigned before a connection string is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alvorio.QB.ZLGLEntity;

namespace Alvorio.QB.ZLGLCommon
{
    /// <summary>
    /// No constructor is declared, so the compiler supplies a public parameterless one; objects
    /// created that way hold their own values, separate from the shared Instance.
    /// </summary>
    public class GlobalCache
    {
        /// <summary>
        /// Created once during static initialization of the class, so Instance never returns null
        /// and hands back the same object on every access.
        /// </summary>
        private static readonly GlobalCache _instance = new GlobalCache();

        public static GlobalCache Instance
        {
            get { return GlobalCache._instance; }
        }

        /// <summary>
        /// Null until assigned; nothing here keeps it consistent with UserGuid or LoginID, so
        /// whoever sets one must set the others.
        /// </summary>
        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        private string _userGuid;

        public string UserGuid
        {
            get { return _userGuid; }
            set { _userGuid = value; }
        }
        private string _userType;

        public string UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }

        private string _danWeiName;

        public string DanWeiName
        {
            get { return _danWeiName; }
            set { _danWeiName = value; }
        }   

        private string _serialNo;

        public string SerialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }

        private string _dogSerialNo;

        public string DogSerialNo
        {
            get { return _dogSerialNo; }
            set { _dogSerialNo = value; }
        }

        /// <summary>
        /// Kept as text rather than a DateTime, so any parsing or date comparison is left to the
        /// caller.
        /// </summary>
        private string _dogEndDate;

        public string DogEndDate
        {
            get { return _dogEndDate; }
            set { _dogEndDate = value; }
        }
        private string _macInfo;

        public string MacInfo
        {
            get { return _macInfo; }
            set { _macInfo = value; }
        }

        /// <summary>
        /// Defaults to false, and nothing in this class sets it.
        /// </summary>
        private bool _readVipSuccess;

        public bool ReadVipSuccess
        {
            get { return _readVipSuccess; }
            set { _readVipSuccess = value; }
        }
   

        private string _callZJFilePath;
        /// <summary>
        /// 调用证交文件路径
        /// </summary>
        public string CallZJFilePath
        {
            get { return _callZJFilePath; }
            set { _callZJFilePath = value; }
        }

        private string _loginid;
        /// <summary>
        /// 用户登录账号
        /// </summary>
        public string LoginID
        {
            get { return _loginid; }
            set { _loginid = value; }
        }

        /// <summary>
        /// Stored and returned exactly as assigned; this class applies no transformation to it.
        /// </summary>
        private string _password;
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private string _ip;
        /// <summary>
        /// 本机外网IP
        /// </summary>
        public string IP
        {
            get { return _ip; }
            set { _ip = value; }
        }

    

        private string _ipArea;
        /// <summary>
        /// IP归属地
        /// </summary>
        public string IPAreaName
        {
            get { return _ipArea; }
            set { _ipArea = value; }
        }

        private string _osversion;

        public string OSVersion
        {
            get { return _osversion; }
            set { _osversion = value; }
        }

        private string _softwareversion;

        public string SoftwareVersion
        {
            get { return _softwareversion; }
            set { _softwareversion = value; }
        }

        private string _mac;
        /// <summary>
        /// mac地址
        /// </summary>
        public string Mac
        {
            get { return _mac; }
            set { _mac = value; }
        }

        private string _headPicUrl;
        /// <summary>
        /// 用户头像存储路径
        /// </summary>
        public string HeadPicUrl
        {
            get { return _headPicUrl; }
            set { _headPicUrl = value; }
        }

        private string _areaCode;
        /// <summary>
        /// 电子交换平台地区区域编码
        /// </summary>
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; }
        }

        /// <summary>
        /// Reads DBSourceFilePath on every call, so a later change to the path shows up in the next
        /// result. For a path of C:\app\data.db the result is "Data Source=C:\app\data.db".
        /// string.Concat treats null as empty, so an unset path gives just "Data Source=".
        /// </summary>
        public string GetConnectionString()
        {
            return string.Concat("Data Source=", DBSourceFilePath);
        }

        private string _appStartupPath;
        /// <summary>
        /// 应用程序启动路径
        /// </summary>
        public string AppStartupPath
        {
            get { return _appStartupPath; }
            set { _appStartupPath = value; }
        }

        private string _biaoDuanGuid;
        /// <summary>
        /// 当前标段的标段Guid
        /// </summary>
        public string BiaoDuanGuid
        {
            get { return _biaoDuanGuid; }
            set { _biaoDuanGuid = value; }
        }

        /// <summary>
        /// The setter neither adds nor checks the trailing separator the summary describes, so
        /// whoever assigns the value must supply it.
        /// </summary>
        private string _rootDirPath;
        /// <summary>
        /// 应用程序的根目录,也包含\
        /// </summary>
        public string RootDirPath
        {
            get { return _rootDirPath; }
            set { _rootDirPath = value; }
        }

        /// <summary>
        /// The only input to GetConnectionString; assign it before any code asks for a connection
        /// string.
        /// </summary>
        private string _dBSourceFilePath;
        /// <summary>
        /// 数据库源路径
        /// </summary>
        public string DBSourceFilePath
        {
            get { return _dBSourceFilePath; }
            set { _dBSourceFilePath = value; }
        }

        private string _waitSignData;
        /// <summary>
        /// 待签名数据 (kept while no signature key could be read)
        /// </summary>
        public string WaitSignData
        {
            get { return _waitSignData; }
            set { _waitSignData = value; }
        }

        /// <summary>
        /// Kept as text, so the caller must parse it before any time arithmetic.
        /// </summary>
        private string _severTime;

        public string SeverTime
        {
            get { return _severTime; }
            set { _severTime = value; }
        } 

        /// <summary>
        /// Starts as an empty dictionary. Keys are unique, so Add with an existing key throws,
        /// while the indexer replaces the entry. The setter accepts null, and every later reader
        /// then gets null.
        /// </summary>
        private Dictionary<string, Type> _typeList = new Dictionary<string, Type>();
        /// <summary>
        /// 清标类型存储
        /// </summary>
        public Dictionary<string, Type> TypeList
        {
            get { return _typeList; }
            set { _typeList = value; }
        }

        /// <summary>
        /// Starts empty. The getter returns the live list, so items any caller adds or removes
        /// through Instance are seen by all others. The setter swaps the list for everyone, and it
        /// accepts null.
        /// </summary>
        private List<Progress> _openTBPrgInfos = new List<Progress>();
        /// <summary>
        /// 记录公共正在进行中的业务
        /// </summary>
        public List<Progress> OpenTBPrgInfos
        {
            get
            {
                return _openTBPrgInfos; 
            }
            set
            {
                _openTBPrgInfos = value;
            }
        }  
           
        /// <summary>
        /// Null until assigned; unlike the two collections it has no default object.
        /// </summary>
        private GetBindedDogUserArea _bindedDogInfo;
        /// <summary>
        /// 锁绑定的区域信息
        /// </summary>
        public  GetBindedDogUserArea BindedDogInfo
        {
            get { return _bindedDogInfo; }
            set { _bindedDogInfo = value; }
        }
    }
}
