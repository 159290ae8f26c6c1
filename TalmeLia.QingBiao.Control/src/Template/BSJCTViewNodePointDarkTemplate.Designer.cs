namespace TalmeLia.QingBiao.Control.Template
{
    partial class BSJCTViewNodePointDarkTemplate
    {
        private DSkin.DirectUI.DuiPictureBox NormalPictureBoxBtn;
        private DSkin.DirectUI.DuiPictureBox NormalLinePictureBox;
        private DSkin.DirectUI.DuiPictureBox DownLinePBox;
        private DSkin.DirectUI.DuiLabel BordenLbl;
        private DSkin.DirectUI.DuiLabel NormalLbl;

        /// <summary>
        /// 组件初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.NormalPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            this.NormalLinePictureBox = new DSkin.DirectUI.DuiPictureBox();
            this.NormalLbl = new DSkin.DirectUI.DuiLabel();
            this.DownLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // NormalPictureBoxBtn
            // 
            this.NormalPictureBoxBtn.AutoSize = false;
            this.NormalPictureBoxBtn.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalPictureBoxBtn.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
            this.NormalPictureBoxBtn.Images = new System.Drawing.Image[] {
        global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn};
            this.NormalPictureBoxBtn.Location = new System.Drawing.Point(16, 14);
            this.NormalPictureBoxBtn.Name = "NormalPictureBoxBtn";
            this.NormalPictureBoxBtn.Size = new System.Drawing.Size(10, 10);
            this.NormalPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // NormalLinePictureBox
            // 
            this.NormalLinePictureBox.AutoSize = false;
            this.NormalLinePictureBox.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NormalLinePictureBox.Image = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.NormalLinePictureBox.Images = new System.Drawing.Image[] {
        global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine};
            this.NormalLinePictureBox.Location = new System.Drawing.Point(21, 0);
            this.NormalLinePictureBox.Name = "NormalLinePictureBox";
            this.NormalLinePictureBox.Size = new System.Drawing.Size(1, 14);
            this.NormalLinePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // NormalLbl
            // 
            this.NormalLbl.AutoSize = true;
            this.NormalLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NormalLbl.DesignModeCanResize = false;
            this.NormalLbl.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.NormalLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.NormalLbl.Location = new System.Drawing.Point(39, 9);
            this.NormalLbl.Name = "NormalLbl";
            this.NormalLbl.Size = new System.Drawing.Size(87, 21);
            this.NormalLbl.Text = "";
            // 
            // DownLinePBox
            // 
            this.DownLinePBox.AutoSize = false;
            this.DownLinePBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.DownLinePBox.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DownLinePBox.Images = null;
            this.DownLinePBox.Location = new System.Drawing.Point(21, 25);
            this.DownLinePBox.Name = "DownLinePBox";
            this.DownLinePBox.Size = new System.Drawing.Size(1, 14);
            this.DownLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 39);
            this.BordenLbl.Visible = false;
            // 
            // BSJCTViewNodePointDarkTemplate
            // 
            this.AutoOffset = false;
            this.Controls.Add(this.NormalPictureBoxBtn);
            this.Controls.Add(this.NormalLinePictureBox);
            this.Controls.Add(this.NormalLbl);
            this.Controls.Add(this.DownLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(195, 39);
            this.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.BSJCTViewNodePointTemplate_MouseClick);
            this.Load += new System.EventHandler(this.TreeChildNormalViewNodeTemplate_Load);

        }
    }
}
