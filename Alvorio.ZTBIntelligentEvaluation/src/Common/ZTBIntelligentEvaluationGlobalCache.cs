namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    //项目全局缓存
    public class ZTBIntelligentEvaluationGlobalCache
    {
        #region 单实例

        /// <summary>
        /// The single instance is created when the type initializes. Its properties are plain
        /// fields that any caller can set at any time, so values are shared process-wide with no
        /// locking.
        /// </summary>
        private static readonly ZTBIntelligentEvaluationGlobalCache _instance = new ZTBIntelligentEvaluationGlobalCache();

        public static ZTBIntelligentEvaluationGlobalCache Instance
        {
            get { return _instance; }
        }

        #endregion

        #region 属性

        private string _RootDirPath;

        /// <summary>
        /// 专家姓名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 专家帐号guid
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAddress { get; set; }
        
        /// <summary>
        /// IP归属地
        /// </summary>
        public string IPAreaName { get; set; }
        #region 要传的登陆时客户端电脑信息

        /// <summary>
        /// 电脑操作系统版本 Win8.1专业版 
        /// </summary>
        public string OSVersion { get; set; }
        
        /// <summary>
        /// exe版本号 1.0.0.1
        /// </summary>
        public string SoftwareVersion { get; set; }
        
        /// <summary>
        /// MAC地址
        /// </summary>
        public string Mac { get; set; }
        #endregion

        /// <summary>
        /// 专家头像地址
        /// </summary>
        public string HeadPicUrl { get; set; }

        /// <summary>
        /// 行政区划代码
        /// 获取自专家系统
        /// </summary>
        public string AreaCode { get; set; }

        /// <summary>
        /// 客户端程序安装目录的绝对路径
        /// 如D:\ZTBBiao 
        /// </summary>
        public string AppStartupPath { get; set; }
        
        /// <summary>
        /// 专家所评审的标段guid
        /// </summary>
        public string BiaoDuanGuid { get; set; }
        
        /// <summary>
        /// 客户端工程的根目录的绝对路径
        /// </summary>
        public string RootDirPath
        {
            get
            {
                return this._RootDirPath;
            }
            set { this._RootDirPath = value; }
        }
        
        /// <summary>
        /// DB数据库文件路径
        /// </summary>
        public string DBSourceFilePath { get; set; }

        /// <summary>
        /// 连接字符串
        /// </summary>
        /// <returns></returns>
        public string GetConnectionString()
        {
            // The file name is appended after a backslash, so DBSourceFilePath must be a folder
            // with no trailing separator. For example, D:\ZTBBiao\DB gives
            // D:\ZTBBiao\DB\AlvoRioZJDB.db. FailIfMissing=false lets SQLite create an empty file
            // instead of failing when none exists.
            return @"Data Source=" + DBSourceFilePath + @"\AlvoRioZJDB.db;Pooling=true;FailIfMissing=false";
        }

        #endregion
    }
}
