/*
 * Declares two private delegate types inside BaseForm: one takes a single text string, the other
 * takes dwName and sN strings.
 */
using DSkin.Forms;
using Alvorio.KF11b.Bizlogic;
using DraleVik.AnBiaoOptimization;
using DraleVik.Forms.JCSZ.TenderClarify;
using System.Windows;

namespace DraleVik.Forms.Common
{
    public partial class BaseForm : DSkinForm
    {
        private delegate void SetMessageFormCallBack(string text);

        private delegate void SetLockInfoCallBack(string dwName, string sN);
    }
}
