/*
 * Gathers the tender, bid and control-price file paths, the area code and the progress controls
 * given to the constructor, then passes them to QingBiaoCommonHelper.QBPrepare and keeps its
 * boolean outcome. Callers construct the object, call Calculate, and read result afterwards.
 */
using DSkin.Controls;
using DSkin.Forms;

namespace TalmeLia.QingBiao.Control.Common
{
    public class MyThread
    {
        DSkinForm _showForm;
        private DSkinForm _processForm;
        private DSkinForm _baseForm;
        private DSkinProgressBar _bar;
        private DSkinLabel _msgLb;
        private DSkinLabel _percentLb;
        private string _kzjFilePath;
        private string _tbFilePath;
        private string _zbFilePath;
        private string _projectType;
        private string _areaCode;
        /// <summary>
        /// Stays false, the field default, until Calculate completes. If QBPrepare throws, it is
        /// never assigned.
        /// </summary>
        public bool result;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="tbFilePath">投标文件目录</param>
        /// <param name="zbFilePath">招标文件目录</param>
        /// <param name="areaCode">地区编码</param>
        /// <param name="showForm">显示form</param>
        /// <param name="processForm">进度条Form</param>
        /// <param name="baseForm">BaseForm</param>
        /// <param name="bar">进度条</param>
        /// <param name="msgLb">消息lb</param>
        /// <param name="percentLb">百分lb</param>
        /// <param name="kzjFilePath">控制价文件目录</param>
        /// <param name="projectType">工程量类型</param>
        public MyThread(string tbFilePath, string zbFilePath,
            string areaCode,
            DSkinForm showForm, DSkinForm processForm,
            DSkinForm baseForm,
            DSkinProgressBar bar, DSkinLabel msgLb, DSkinLabel percentLb, string kzjFilePath, string projectType = "1")
        {
            _bar = bar;
            _zbFilePath = zbFilePath;
            _areaCode = areaCode;
            _showForm = showForm;
            _percentLb = percentLb;
            _processForm = processForm;
            _tbFilePath = tbFilePath;
            _kzjFilePath = kzjFilePath;
            _baseForm = baseForm;
            // Holds "1" when the caller omits projectType.
            _projectType = projectType;
            _msgLb = msgLb;
        }
        /// <summary>
        /// Because it takes no parameters and returns void, it matches a ThreadStart delegate, so
        /// its outcome is exposed only through result.
        /// </summary>
        public void Calculate()
        {
            result = ThreadMain();
        }


        /// <summary>
        /// The helper receives the tender path before the bid path, which is the reverse of the
        /// constructor's parameter order.
        /// </summary>
        public bool ThreadMain()
        {
            //投标、招标、控制价文件路径
            return Alvorio.QB.QingBiaoHelper.QingBiaoCommonHelper.QBPrepare(_zbFilePath, _tbFilePath, _kzjFilePath, _areaCode, _showForm, _bar, _msgLb, _percentLb, _projectType);
        }
    }
}
