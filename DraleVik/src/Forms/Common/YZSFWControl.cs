/*
 * Shows a two-page strip of image labels inside AllTableCtr. Each label swaps between a normal and
 * a hover picture, and on a left click asks the host baseForm to open a path given as a "Uri=..."
 * string. Hover handlers set the resource ending in _hover, and leave handlers restore the one the
 * designer assigned, so each pair must stay matched. Page changes go through formHelper.InitPage,
 * which receives the chosen page together with AllTableCtr and its page collection. baseForm is
 * set from outside and must be in place before any click reaches a handler.
 */
using DSkin.Controls;
using TalmeLia.QingBiao.Control;
using System;
using System.Windows.Forms;

namespace DraleVik.Forms.Common
{
    public partial class YZSFWControl : DSkinUserControl
    {
        public YZSFWControl()
        {
            InitializeComponent();
            // InitPage has to run after InitializeComponent, because Page1 and AllTableCtr are
            // only created there. LeftBtn_Page2_MouseClick repeats this same call with Page1.
            formHelper.InitPage(Page1, AllTableCtr.TabPages, AllTableCtr);
        }

        /// <summary>
        /// MouseHover fires only after the pointer has rested over the label for a moment, so the
        /// hover picture appears with a short delay. MouseLeave swaps it back as soon as the
        /// pointer exits.
        /// </summary>
        private void lblZBInfo_MouseHover(object sender, EventArgs e)
        {
            lblZBInfo.BackgroundImage = Properties.Resources.homeZBInfo_hover;
        }

        private void lblZBInfo_MouseLeave(object sender, EventArgs e)
        {
            // Restores exactly the resource the designer assigns, so the label looks unchanged
            // once the pointer has left.
            lblZBInfo.BackgroundImage = Properties.Resources.homeZBInfo;
        }

        private void lblYS_MouseHover(object sender, EventArgs e)
        {
            lblYS.BackgroundImage = Properties.Resources.homeYS_hover;
        }

        private void lblYS_MouseLeave(object sender, EventArgs e)
        {
            lblYS.BackgroundImage = Properties.Resources.homeYS;
        }

        private void lblCourse_MouseHover(object sender, EventArgs e)
        {
            lblCourse.BackgroundImage = Properties.Resources.homeCourse_hover;
        }

        private void lblCourse_MouseLeave(object sender, EventArgs e)
        {
            lblCourse.BackgroundImage = Properties.Resources.homeCourse;
        }

        private void lblXBF_MouseHover(object sender, EventArgs e)
        {
            lblXBF.BackgroundImage = Properties.Resources.homeXBF_hover;
        }

        private void lblXBF_MouseLeave(object sender, EventArgs e)
        {
            lblXBF.BackgroundImage = Properties.Resources.homeXBF;
        }

        private void lblCAHT_MouseHover(object sender, EventArgs e)
        {
            lblCAHT.BackgroundImage = Properties.Resources.homeCAHT_hover;
        }

        private void lblCAHT_MouseLeave(object sender, EventArgs e)
        {
            lblCAHT.BackgroundImage = Properties.Resources.homeCAHT;
        }

        private void lblWLFW_MouseHover(object sender, EventArgs e)
        {
            lblWLFW.BackgroundImage = Properties.Resources.homeWLFW_hover;
        }

        private void lblWLFW_MouseLeave(object sender, EventArgs e)
        {
            lblWLFW.BackgroundImage = Properties.Resources.homeWLFW;
        }

        //lblZBInfo
        private void lblZBInfo_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button acts, and right or middle clicks do nothing. baseForm is
            // dereferenced directly, so a left click before it is assigned throws
            // NullReferenceException.
            if (e.Button == MouseButtons.Left)
            {
                baseForm.OpenIEBqpoint("Uri=/javascript/home/qbpoint/LoginZTBIndex.js");
            }
        }

        //lblYS
        private void lblYS_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                baseForm.OpenIEBqpoint("Uri=/some/show/?uri=/costcheck/costcheckrecord/listloginuser&typeid=18");
            }
        }

        //lblCourse
        private void lblCourse_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                baseForm.OpenIEBqpoint("Uri=/learnCourse/list.html");
            }
        }

        //lblXBF
        private void lblXBF_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Every click handler goes through one of three baseForm methods: OpenIEBqpoint,
                // OpenIEWangLian or OpenIE. Which one is used is fixed per handler, and the "Uri="
                // string is passed as written.
                baseForm.OpenIEWangLian("Uri=/javascript/CommonManager/BqPointOptimize/windscreen/windscreentab.js");
            }
        }

        //lblSC
        private void lblSC_MouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                baseForm.OpenIEBqpoint("Uri=/javascript/CommonManager/BqPointOptimize/soft/installationSoft.js");
            }
        }

        // lblZCFG
        private void lblZCFG_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                baseForm.OpenIEWangLian("Uri=/javascript/CommonManager/BqPointOptimize/legislation_center.js");
            }
        }

        //CAHT
        private void lblCAHT_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // This path carries its own nested Uri query parameter plus two menu parameters,
                // all inside the single string handed over.
                baseForm.OpenIEWangLian("Uri=/navigation/showOrGoRight.html?Uri=/javascript/ca/index.js&homemenu=2&leftmenu=2");
            }
        }

        private void lblWLFW_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                baseForm.OpenIEWangLian("Uri=/javascript/home/QbPoint/extendServiceSfw.js?leftmenu=4");
            }

        }

        // lblYJDL
        private void lblYJDL_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The lblYJDL, lblFWYZ and lblYDHL handlers make the identical OpenIE call with
                // the same string.
                baseForm.OpenIE("Uri=/QbGGPoint/QbQueryPoint.js");
            }
        }

        // lblFWYZ
        private void lblFWYZ_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                baseForm.OpenIE("Uri=/QbGGPoint/QbQueryPoint.js");
            }
        }

        // lblYDHL
        private void lblYDHL_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                baseForm.OpenIE("Uri=/QbGGPoint/QbQueryPoint.js");
            }
        }


        private void LeftBtn_Page2_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Hands Page1 back to InitPage, the same call the constructor makes.
                formHelper.InitPage(Page1, AllTableCtr.TabPages, AllTableCtr);
            }
        }

        private void RigthBtn_Page1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Mirrors LeftBtn_Page2_MouseClick but passes Page2 to InitPage instead of Page1.
                formHelper.InitPage(Page2, AllTableCtr.TabPages, AllTableCtr);
            }
        }
    }
}
