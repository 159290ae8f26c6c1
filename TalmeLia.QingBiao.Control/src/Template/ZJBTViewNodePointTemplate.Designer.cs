namespace TalmeLia.QingBiao.Control.Template
{
    public class ZJBTViewNodePointTemplate : DSkin.Controls.DSkinTreeViewNodeTemplate
    {
        private DSkin.DirectUI.DuiLabel lbl;
        private DSkin.DirectUI.DuiPictureBox TreeViewPictureBoxBtn;
        private DSkin.DirectUI.DuiPictureBox DownLinePBox;
        private DSkin.DirectUI.DuiPictureBox UpLinePBox;
        private DSkin.DirectUI.DuiLabel BordenLbl;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.TreeViewPictureBoxBtn = new DSkin.DirectUI.DuiPictureBox();
            this.lbl = new DSkin.DirectUI.DuiLabel();
            this.DownLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.UpLinePBox = new DSkin.DirectUI.DuiPictureBox();
            this.BordenLbl = new DSkin.DirectUI.DuiLabel();
            // 
            // TreeViewPictureBoxBtn
            // 
            this.TreeViewPictureBoxBtn.AutoSize = false;
            this.TreeViewPictureBoxBtn.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.NormalBtn;
            this.TreeViewPictureBoxBtn.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TreeViewPictureBoxBtn.Images = null;
            this.TreeViewPictureBoxBtn.Location = new System.Drawing.Point(14, 11);
            this.TreeViewPictureBoxBtn.Name = "TreeViewPictureBoxBtn";
            this.TreeViewPictureBoxBtn.Size = new System.Drawing.Size(10, 10);
            this.TreeViewPictureBoxBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl.DesignModeCanResize = false;
            this.lbl.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbl.Location = new System.Drawing.Point(39, 5);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(99, 24);
            this.lbl.Text = "";
            // 
            // DownLinePBox
            // 
            this.DownLinePBox.AutoSize = false;
            this.DownLinePBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.DownLinePBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DownLinePBox.Images = null;
            this.DownLinePBox.Location = new System.Drawing.Point(19, 21);
            this.DownLinePBox.Name = "DownLinePBox";
            this.DownLinePBox.Size = new System.Drawing.Size(1, 10);
            this.DownLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // UpLinePBox
            // 
            this.UpLinePBox.AutoSize = false;
            this.UpLinePBox.BackgroundImage = global::TalmeLia.QingBiao.Control.Properties.Resources.VerticalLine;
            this.UpLinePBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UpLinePBox.Images = null;
            this.UpLinePBox.Location = new System.Drawing.Point(19, 0);
            this.UpLinePBox.Name = "UpLinePBox";
            this.UpLinePBox.Size = new System.Drawing.Size(1, 12);
            this.UpLinePBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
            // 
            // BordenLbl
            // 
            this.BordenLbl.AutoSize = true;
            this.BordenLbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(146)))), ((int)(((byte)(245)))));
            this.BordenLbl.DesignModeCanResize = false;
            this.BordenLbl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BordenLbl.Location = new System.Drawing.Point(0, 0);
            this.BordenLbl.Name = "BordenLbl";
            this.BordenLbl.Size = new System.Drawing.Size(2, 30);
            // 
            // ZJBTViewNodePointTemplate
            // 
            this.Controls.Add(this.TreeViewPictureBoxBtn);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.DownLinePBox);
            this.Controls.Add(this.UpLinePBox);
            this.Controls.Add(this.BordenLbl);
            this.Size = new System.Drawing.Size(180, 30);
            this.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.ZJBTViewNodePointTemplate_MouseClick);
            this.Load += new System.EventHandler(this.ZJBTreeParentViewNodeTemplate_Load);

        }

        #endregion

        public ZJBTViewNodePointTemplate()
        {
            InitializeComponent();
        }

        public ZJBTViewNodePointTemplate(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        private void ZJBTViewNodePointTemplate_MouseClick(object sender, DSkin.DirectUI.DuiMouseEventArgs e)
        {
            DSkin.Controls.DSkinTreeViewNodeTemplate nodetemplage = sender as DSkin.Controls.DSkinTreeViewNodeTemplate;
            DSkin.Controls.DSkinTreeView view = (DSkin.Controls.DSkinTreeView)nodetemplage.Node.ParentNode;
            //初始化
            foreach (DSkin.Controls.DSkinTreeViewNode item in view.Nodes)
            {
                InitTreeView(item);
            }
            //显示蓝色边栏
            this.BordenLbl.Visible = true;
            //节点背景色切换
            this.BackColor = System.Drawing.Color.FromArgb(244, 248, 255);
        }

        private void InitTreeView(DSkin.Controls.DSkinTreeViewNode node)
        {
            if (node.Nodes.Count > 0)
            {
                foreach (DSkin.Controls.DSkinTreeViewNode item in node.Nodes)
                {
                    InitTreeView(item);
                }
            }
            else
            {
                //选中节点背景色和字体颜色初始化
                (node.Item.Controls[0]).BackColor = System.Drawing.Color.White;
                foreach (object control in ((DSkin.Controls.DSkinTreeViewNodeTemplate)node.Item.Controls[0]).Controls)
                {
                    DSkin.DirectUI.DuiLabel item = control as DSkin.DirectUI.DuiLabel;
                    if (item != null&&item.Name!="lbl")
                    {
                        //隐藏蓝色边栏
                        item.Visible = false;
                    }
                }
            }
            
        }

        private void ZJBTreeParentViewNodeTemplate_Load(object sender, System.EventArgs e)
        {
            DSkin.Controls.DSkinTreeViewNodeTemplate nodetemplage = sender as DSkin.Controls.DSkinTreeViewNodeTemplate;
            DSkin.Controls.DSkinTreeView view = (DSkin.Controls.DSkinTreeView)nodetemplage.Node.ParentNode;
            //节点文本
            this.lbl.Text = this.Node.Text;
            //隐藏蓝色边栏
            this.BordenLbl.Visible = false;
            if (this.Node.Text == view.Nodes[0].Text)
            {
                //隐藏上划线
                this.UpLinePBox.Visible = false;
                //显示蓝色边栏
                this.BordenLbl.Visible = true;
                //节点背景色切换
                this.BackColor =System.Drawing.Color.FromArgb(244, 248, 255);
            }
            
        }
    }
}
