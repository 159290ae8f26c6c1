namespace TalmeLia.QingBiao.Control.App
{
    partial class QingBiaoChoseFile
    {
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinLabel lblSplit;
        private DSkin.Controls.DSkinLabel lblClose;
        private DSkin.Controls.DSkinLabel txtZBFilePath;
        private DSkin.Controls.DSkinButton btnZBScan;
        private DSkin.Controls.DSkinBaseControl baseZBFilePath;
        private System.Windows.Forms.Label lblSelectZBFile;
        private DSkin.Controls.DSkinLabel txtTBFilePath;
        private DSkin.Controls.DSkinButton btnTBScan;
        private DSkin.Controls.DSkinBaseControl baseTBFilePath;
        private System.Windows.Forms.Label lblSelectTBFile;
        private DSkin.Controls.DSkinPictureBox btnQBStart;
        private DSkin.Controls.DSkinToolTip dSkinToolTip;
        private System.Windows.Forms.Label lblAsterisk1;
        private System.Windows.Forms.Label lblAsterisk;
    }
}
