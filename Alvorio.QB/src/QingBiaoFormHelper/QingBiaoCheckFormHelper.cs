/*
 * Shows and copies the distinct Qdjmssh/MachineMac pairs held in the global notice data, using
 * twelve labels passed in through the constructor. BindDZBSTZInfo reads the global list, drops
 * repeated pairs and writes at most four of them into the numbered value labels. CopyDZBSTZInfo
 * then reads those same labels back, together with their two header labels, into one clipboard
 * line. The labels are the only state the two methods share, so copying after binding copies what
 * binding displayed.
 */
using DSkin.Controls;
using Alvorio.QB.QingBiaoEntity;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Alvorio.QB.QingBiaoFormHelper
{
    public class QingBiaoCheckFormHelper
    {
        #region 生成评标函控件
        /// <summary>
        /// These fields are public and hold whatever references the constructor received; the copy
        /// method reads all twelve, so each must be non-null by the time it runs.
        /// </summary>
        public DSkinLabel _QBJMSNOLbl = null;
        public DSkinLabel _QBJMSNOLblText1 = null;
        public DSkinLabel _QBJMSNOLblText2 = null;
        public DSkinLabel _QBJMSNOLblText3 = null;
        public DSkinLabel _QBJMSNOLblText4 = null;
        public DSkinLabel _QBJMSNOLblText5 = null;
        public DSkinLabel _QBMACLbl = null;
        public DSkinLabel _QBMACLblText1 = null;
        public DSkinLabel _QBMACLblText2 = null;
        public DSkinLabel _QBMACLblText3 = null;
        public DSkinLabel _QBMACLblText4 = null;
        public DSkinLabel _QBMACLblText5 = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only stores the label references; nothing is created, checked or cleared here.
        /// </summary>
        public QingBiaoCheckFormHelper(DSkinLabel QBJMSNOLbl,
                                       DSkinLabel QBJMSNOLblText1,
                                       DSkinLabel QBJMSNOLblText2,
                                       DSkinLabel QBJMSNOLblText3,
                                       DSkinLabel QBJMSNOLblText4,
                                       DSkinLabel QBJMSNOLblText5,
                                       DSkinLabel QBMACLbl,
                                       DSkinLabel QBMACLblText1,
                                       DSkinLabel QBMACLblText2,
                                       DSkinLabel QBMACLblText3,
                                       DSkinLabel QBMACLblText4,
                                       DSkinLabel QBMACLblText5
            )
        {
            _QBJMSNOLbl = QBJMSNOLbl;
            _QBJMSNOLblText1 = QBJMSNOLblText1;
            _QBJMSNOLblText2 = QBJMSNOLblText2;
            _QBJMSNOLblText3 = QBJMSNOLblText3;
            _QBJMSNOLblText4 = QBJMSNOLblText4;
            _QBJMSNOLblText5 = QBJMSNOLblText5;
            _QBMACLbl = QBMACLbl;
            _QBMACLblText1 = QBMACLblText1;
            _QBMACLblText2 = QBMACLblText2;
            _QBMACLblText3 = QBMACLblText3;
            _QBMACLblText4 = QBMACLblText4;
            _QBMACLblText5 = QBMACLblText5;
        }
        #endregion


        #region 绑定定标通知信息
        public void BindDZBSTZInfo()
        {
            // The global object is read directly, with no null check.
            List<QingBiao_Data_TbTz_QingDanMessage> GetTbTz_SfTb_Plywsh = GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage;
            // Keeps the first row of each distinct (Qdjmssh, MachineMac) pair, in first-seen
            // order; for example rows A/m1, B/m2, A/m1 become A/m1, B/m2.
            GetTbTz_SfTb_Plywsh = GetTbTz_SfTb_Plywsh.GroupBy(p => new { p.Qdjmssh, p.MachineMac }).Select(g => g.First()).ToList();

            // The count branches exclude each other. An empty list changes no label, and slots
            // above the count keep whatever text they already had; for example, with two pairs,
            // labels 3 to 5 are left as they were.
            if (GetTbTz_SfTb_Plywsh.Count == 1)
            {
                _QBJMSNOLblText1.Text = GetTbTz_SfTb_Plywsh[0].Qdjmssh;
                _QBMACLblText1.Text = GetTbTz_SfTb_Plywsh[0].MachineMac;
            }

            if (GetTbTz_SfTb_Plywsh.Count == 2)
            {
                _QBJMSNOLblText1.Text = GetTbTz_SfTb_Plywsh[0].Qdjmssh;
                _QBMACLblText1.Text = GetTbTz_SfTb_Plywsh[0].MachineMac;
                _QBJMSNOLblText2.Text = GetTbTz_SfTb_Plywsh[1].Qdjmssh;
                _QBMACLblText2.Text = GetTbTz_SfTb_Plywsh[1].MachineMac;
            }
            if (GetTbTz_SfTb_Plywsh.Count == 3)
            {
                _QBJMSNOLblText1.Text = GetTbTz_SfTb_Plywsh[0].Qdjmssh;
                _QBMACLblText1.Text = GetTbTz_SfTb_Plywsh[0].MachineMac;
                _QBJMSNOLblText2.Text = GetTbTz_SfTb_Plywsh[1].Qdjmssh;
                _QBMACLblText2.Text = GetTbTz_SfTb_Plywsh[1].MachineMac;
                _QBJMSNOLblText3.Text = GetTbTz_SfTb_Plywsh[2].Qdjmssh;
                _QBMACLblText3.Text = GetTbTz_SfTb_Plywsh[2].MachineMac;
            }

            // Five or more pairs still show only the first four, and slot 5 gets dashes in both
            // columns; exactly four pairs also produce the dashes.
            if (GetTbTz_SfTb_Plywsh.Count >= 4)
            {
                _QBJMSNOLblText1.Text = GetTbTz_SfTb_Plywsh[0].Qdjmssh;
                _QBMACLblText1.Text = GetTbTz_SfTb_Plywsh[0].MachineMac;
                _QBJMSNOLblText2.Text = GetTbTz_SfTb_Plywsh[1].Qdjmssh;
                _QBMACLblText2.Text = GetTbTz_SfTb_Plywsh[1].MachineMac;
                _QBJMSNOLblText3.Text = GetTbTz_SfTb_Plywsh[2].Qdjmssh;
                _QBMACLblText3.Text = GetTbTz_SfTb_Plywsh[2].MachineMac;
                _QBJMSNOLblText4.Text = GetTbTz_SfTb_Plywsh[3].Qdjmssh;
                _QBMACLblText4.Text = GetTbTz_SfTb_Plywsh[3].MachineMac;
                _QBJMSNOLblText5.Text = "--------------";
                _QBMACLblText5.Text = "--------------";
            }
        }
        #endregion

        #region 复制定标函信息
        public bool CopyDZBSTZInfo()
        {
            try
            {
                string resManageName = _QBJMSNOLbl.Text;
                string content = "";
                // Builds a single row: the code header, five code values, the MAC header and five
                // MAC values, each followed by a tab, then CRLF. Empty labels still leave their
                // tab, so column positions stay fixed when pasted.
                content += resManageName + "\t" +
                           _QBJMSNOLblText1.Text + "\t" +
                           _QBJMSNOLblText2.Text + "\t" +
                           _QBJMSNOLblText3.Text + "\t" +
                           _QBJMSNOLblText4.Text + "\t" +
                           _QBJMSNOLblText5.Text + "\t" +
                            _QBMACLbl.Text + "\t" +
                            _QBMACLblText1.Text + "\t" +
                            _QBMACLblText2.Text + "\t" +
                            _QBMACLblText3.Text + "\t" +
                            _QBMACLblText4.Text + "\t" +
                            _QBMACLblText5.Text + "\t" + "\r\n";
             
                // Clipboard access needs an STA thread and can fail while another process holds
                // the clipboard; either failure lands in the catch below.
                Clipboard.SetDataObject(content);
                return true;
                
            }
            catch (Exception ex)
            {
                // The failure is logged with its message and stack trace and reported only through
                // the false return, so the caller decides what to show the user.
                Log.Write2LogFiles("投标人身份识别码信息复制失败！"+ex.Message+Environment.NewLine+ex.StackTrace);
                return false;
            }
           
        }
        #endregion
    }
}
