/*
 * Collects image paths from a file dialog or from files dropped on the grid, shows them in
 * gridFileList, and then either compresses them or merges them into one PDF, depending on the type
 * passed to the constructor. Every addition or removal changes lstFileNames first. RefreshGridData
 * then rebuilds the grid from that list, and ControlGridBackImage switches the drop-area
 * placeholder to match the new row count. The two conversion paths read file paths back from the
 * grid's second column, not from the list. They depend on the size and DPI limits that
 * PicsConvertForm_Load reads from the app config, so they cannot run before the form has loaded.
 */
using DSkin.Forms;
using Alvorio.QB.ZLGLEntity;
using Alvorio.QB.ZLGLPicConvert;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace DraleVik.Forms.CXK
{
    public partial class PicsConvertForm : DSkinForm
    {
        int fromType = 0;//图片转换：1，图片转PDF:2

        /// <summary>
        /// One converter instance is created in the constructor and reused by both the compression
        /// path and the PDF path.
        /// </summary>
        PicConvert convert = null;

        /// <summary>
        /// Target size read from config in Load and passed to CompressImage and ConvertToPDF;
        /// dWidth is also the width below which a confirmation is asked before converting.
        /// </summary>
        int dWidth, dHeight;

        /// <summary>
        /// Lowest horizontal or vertical resolution accepted; a single image below it blocks the
        /// whole conversion.
        /// </summary>
        int minDpi;
        
        /// <summary>
        /// Holds the selected paths and is the source the grid is rebuilt from; the grid never gets
        /// rows that are not in it.
        /// </summary>
        List<string> lstFileNames;
        
        public PicsConvertForm(int type)
        {
            // Must run first so the grid and buttons exist before the form is used.
            InitializeComponent();
            convert = new PicConvert();
            fromType = type;
            lstFileNames = new List<string>();
        }

        /// <summary>
        /// Shows the dialog above owner.
        /// </summary>
        public void ShowForm(IWin32Window owner)
        {
            // Modal, so the call returns only after the form is closed through lblClose.
            ShowDialog(owner);
        }

        private void PicsConvertForm_Load(object sender, EventArgs e)
        {
            //初始化配置项
            var config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);

            // Any type other than 1 or 2 keeps the designer title, and btnConvert_MouseClick then
            // does nothing.
            if (fromType == 1)
            {
                lblTitle.Text = "图片转换";
            }
            else if (fromType == 2)
            {
                lblTitle.Text = "图片转换为PDF";
            }
            //取默认缩放级别
            dWidth = Convert.ToInt32(config.AppSettings.Settings["PicConvertByQublier_width"].Value);
            // All three keys must exist and hold integers; a missing key makes the indexer return
            // null and .Value throws, and a non-numeric value makes Convert.ToInt32 throw, so Load
            // fails before the columns are added.
            dHeight = Convert.ToInt32(config.AppSettings.Settings["PicConvertByQublier_height"].Value);
            minDpi = Convert.ToInt32(config.AppSettings.Settings["PicConvertByQublier_MinDPI"].Value);
            //初始化表格列
            SetGridFileList();
        }

        /// <summary>
        /// 表格展示列定义
        /// </summary>
        private void SetGridFileList()
        {
            //设置滚动条样式
            gridFileList.VScrollBar.Width = 10;
            // Arrow and thumb colours are set for normal, pressed and hover states.
            gridFileList.VScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ArrowPressColor = System.Drawing.Color.FromArgb(37, 129, 240);
            gridFileList.VScrollBar.ArrowHoverColor = System.Drawing.Color.FromArgb(37, 129, 240);
            gridFileList.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(22, 159, 244);
            gridFileList.VScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(37, 129, 240);
            // Column widths are fractions of the grid width, 685 in the designer: 685*0.1 = 68.5
            // rounds to even giving 68, and 685*0.75 = 513.75 gives 514. Column index 1 is the
            // path column that the conversion and delete code read through Cells[1].
            gridFileList.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(37, 129, 240);
            //序号列
            this.gridFileList.Columns.Add(new DSkin.Controls.DSkinGridListColumn { Name = "序号", Width = Convert.ToInt32(this.gridFileList.Width * 0.1), DataPropertyName = "Num" });
            //文件路径列
            this.gridFileList.Columns.Add(new DSkin.Controls.DSkinGridListColumn { Name = "文件路径", Width = Convert.ToInt32(this.gridFileList.Width * 0.75), DataPropertyName = "PicPath", DockStyle = DockStyle.Left });
            //删除列
            this.gridFileList.Columns.Add(new DSkin.Controls.DSkinGridListColumn { Name = "删除", Width = Convert.ToInt32(this.gridFileList.Width * 0.1), CellTemplate = typeof(UserControls.CXK.DelPicCellTemplate), DockStyle = DockStyle.Left});
        }

        /// <summary>
        /// 清空并刷新表格数据
        /// </summary>
        private void RefreshGridData()
        {
            // Rows are built fresh on every call from the whole of lstFileNames, so removals and
            // additions are shown simply by rebinding.
            List<PicEntity> lstPics = new List<PicEntity>();

            for (int i = 0; i < lstFileNames.Count; i++)
            {
                // The extension test is a substring match on the lowercased path, so "A.JPG"
                // passes. Entries that fail it are skipped without being removed from
                // lstFileNames.
                if (lstFileNames[i].ToLower().Contains(".jpg") || lstFileNames[i].ToLower().Contains(".png") || lstFileNames[i].ToLower().Contains(".tif"))
                {
                    PicEntity pic = new PicEntity();
                    // Num is taken from the list index, not from the row count; if the list held
                    // a.jpg, b.txt, c.png, the rows would be numbered 1 and 3.
                    pic.Num = (i + 1).ToString();
                    pic.PicPath = lstFileNames[i];
                    lstPics.Add(pic);
                }
            }

            //刷新表格数据
            if (lstPics.Count > 0)
            {
                // Binding the new list replaces any earlier rows, and tooltips must be set
                // afterwards because the cells are recreated.
                gridFileList.DataSource = lstPics;
                SetGridToolTip(gridFileList);
            }
            else
            {
                //清空表格行
                gridFileList.Rows.RemoveRange(0, gridFileList.Rows.Count);
            }
        }

        /// <summary>
        /// 表格行工具提示设置
        /// </summary>
        private void SetGridToolTip(DSkin.Controls.DSkinGridList gridList)
        {
            foreach (DSkin.Controls.DSkinGridListRow row in gridFileList.Rows) {
                foreach (DSkin.Controls.DSkinGridListCell cell in row.Cells)
                {
                    // Each cell shows its own text on hover, which lets long paths cut off by the
                    // column width still be read.
                    cell.CellControl.ToolTip = cell.Text;//设置单元格显示的提示
                }
            }
        }

        private void gridFileList_AcceptTask(object sender, DSkin.DirectUI.AcceptTaskEventArgs e)
        {
            // e.Data is cast to a row before the task name is checked, so this handler assumes
            // every accepted task carries a grid row.
            DSkin.Controls.DSkinGridListRow r = (DSkin.Controls.DSkinGridListRow)e.Data;
            if (string.Equals(e.TaskName,"EVENTBUBBLE_MOUSEDOWN"))
            {
                // The row's path from column 1 is removed from the list, and the rebuild then
                // drops the row and renumbers the remaining rows from their new list indexes.
                // List.Remove removes only the first equal entry.
                lstFileNames.Remove(r.Cells[1].Value.ToString());
                this.RefreshGridData();
                // Called after the rebuild so the placeholder reflects the new row count.
                ControlGridBackImage();
            }
        }

        private void btnClear_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ClearGrid();
            }
        }

        private void ClearGrid()
        {
            // Grid rows and list are both emptied so they stay in step; clearing only one would
            // bring rows back on the next RefreshGridData.
            gridFileList.Rows.RemoveRange(0, gridFileList.Rows.Count);
            lstFileNames.Clear();
            ControlGridBackImage();
        }
        
        private void btnSelect_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The try/finally disposes the dialog even when the duplicate check returns early.
                OpenFileDialog fileDialog = new OpenFileDialog();
                try
                {
                    fileDialog.Multiselect = true;
                    // Only .jpg and .png are offered here, while drag-and-drop also accepts .tif.
                    fileDialog.Filter = "(JPG,PNG)|*.jpg;*.png";
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string[] fileNames = fileDialog.FileNames;

                        for (int i = 0; i < fileNames.Length; i++)
                        {
                            for (int j = 0; j < lstFileNames.Count; j++)
                            {
                                // Exact, case-sensitive comparison of full paths. One duplicate
                                // rejects the whole selection: if A is already listed and A and B
                                // are chosen, the message names A and B is not added either.
                                if (fileNames[i].Equals(lstFileNames[j].ToString()))
                                {
                                    new Alvorio.CommonUI.Forms.MessageForm("文件：" + System.IO.Path.GetFileName(fileNames[i]) + "已经在表格中，不能重复添加！", 2).ShowDialog();
                                    return;
                                }
                            }
                        }

                        // Every selected name is appended without the extension filter;
                        // RefreshGridData applies that filter when it builds rows.
                        lstFileNames.AddRange(fileNames);
                        RefreshGridData();
                        ControlGridBackImage();
                    }
                }
                finally
                {
                    if (fileDialog != null)
                    {
                        fileDialog.Dispose();
                    }
                }
            }
        }

        private void gridFileList_DragDrop(object sender, DragEventArgs e)
        {
            // FileDrop data is an array of full paths; DragEnter only allows the drop when this
            // format is present.
            string[] fileNames = (System.String[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop);

            //检查是否重复添加
            for (int i = 0; i < fileNames.Length; i++)
            {
                for (int j = 0; j < lstFileNames.Count; j++)
                {
                    // Same all-or-nothing duplicate rule as in btnSelect_MouseClick, checked
                    // before anything is added.
                    if (fileNames[i].Equals(lstFileNames[j].ToString()))
                    {
                        new Alvorio.CommonUI.Forms.MessageForm("文件：" + System.IO.Path.GetFileName(fileNames[i]) + "已经在表格中，不能重复添加！", 2).ShowDialog();
                        return;
                    }
                }
            }

            //只添加图片文件
            for (int i = 0; i < fileNames.Length; i++)
            {
                // Unlike the dialog path, non-image files are filtered out here before they reach
                // lstFileNames.
                if (fileNames[i].ToLower().Contains(".jpg") || fileNames[i].ToLower().Contains(".png") || fileNames[i].ToLower().Contains(".tif"))
                {
                    lstFileNames.Add(fileNames[i]);
                }
            }

            RefreshGridData();
            ControlGridBackImage();
        }

        private void gridFileList_DragEnter(object sender, DragEventArgs e)
        {
            if (!(e.Data.GetDataPresent(DataFormats.FileDrop)))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                // Any drag carrying files gets the Link effect; whether the files are images is
                // checked only on drop.
                e.Effect = DragDropEffects.Link;
            }
        }

        private void ControlGridBackImage()
        {
            // The placeholder image shows only while the grid is empty, so this must be called
            // after every change to the rows.
            if (gridFileList.Rows.Count > 0)
            {
                gridFileList.BackgroundImage = null;//取消设置背景图片
            }
            else
            {
                gridFileList.BackgroundImage = Properties.Resources.dragPicArea;//设置背景图片
            }
        }
        
        private void btnConvert_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click starts work, and fromType picks which path runs.
            if (fromType == 1 && e.Button == MouseButtons.Left)
            {
                ConvertToPic();
            }
            else if (fromType == 2 && e.Button == MouseButtons.Left)
            {
                ConverToPDF();
            }
        }
        
        #region 图片压缩
        private void ConvertToPic()
        {
            // Names of files that fail each check are gathered, each followed by a full-width
            // comma, so one message can list them all.
            string errName = "", not_500_name = "";
            
            if (gridFileList.Rows.Count == 0)
            {
                new Alvorio.CommonUI.Forms.MessageForm("请先选择需要转换的图片！", 2).ShowDialog();
                return;
            }

            //检查图片分辨率和宽度
            foreach (DSkin.Controls.DSkinGridListRow row in gridFileList.Rows)
            {
                string thispic = row.Cells[1].Value.ToString();
                System.Drawing.Image loaded;
                try
                {
                    // Every listed image is opened before anything is written; if one file cannot
                    // be loaded, the error is logged and nothing is converted.
                    loaded = System.Drawing.Image.FromFile(thispic);
                }
                catch (Exception Ex)
                {
                    new Alvorio.CommonUI.Forms.MessageForm("转换过程出现异常！", 3).ShowDialog();
                    Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("转换过程出现异常：" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                    return;
                }
                // The image is disposed right after the checks so the source file is not held open
                // during compression.
                using (System.Drawing.Image img = loaded)
                {
                    // With minDpi 96, a 72 DPI image is listed here; any such file stops the whole
                    // run after the message, with no option to continue.
                    if (img.HorizontalResolution < minDpi || img.VerticalResolution < minDpi)
                    {
                        errName += System.IO.Path.GetFileName(thispic) + "，";
                    }
                    // With dWidth 500, a 400-pixel-wide image is listed here; unlike the DPI
                    // check, this only asks for confirmation.
                    if (img.Width < dWidth)
                    {
                        not_500_name += System.IO.Path.GetFileName(thispic) + "，";
                    }
                }
            }
            if (!errName.Equals(""))
            {
                object[] str = new object[5];

                str[0] = "温馨提示：";
                str[1] = errName;
                str[2] = "分辨率小于 ";
                str[3] = minDpi;
                str[4] = " DPI 的图片不会被转换！";
                new Alvorio.CommonUI.Forms.MessageForm(string.Concat(str), 2).ShowDialog();
                return;
            }
            if (!not_500_name.Equals(""))
            {
                object[] str = new object[5];

                str[0] = "温馨提示：";
                str[1] = not_500_name;
                str[2] = "宽度小于 ";
                str[3] = dWidth;
                str[4] = " 像素的图片不会被进行压缩；是否创建压缩后的图片文件？";

                if (new Alvorio.CommonUI.Forms.ConfirmDialogForm(string.Concat(str), "确认", "提示：").ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            //判断表格中是否仅有一条记录
            try
            {
                // With several rows the output is a folder picked by the user; with one row it is
                // a single file path from a save dialog.
                if(gridFileList.Rows.Count > 1)
                {
                    //文件夹对话框
                    FolderBrowserDialog fileDialog = new FolderBrowserDialog();
                    string dire_2 = "";
                    
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        dire_2 = fileDialog.SelectedPath;
                        fileDialog.Dispose();
                        // CreateDirectory does nothing if the folder already exists. Each output
                        // keeps its source file name inside that subfolder.
                        System.IO.Directory.CreateDirectory(dire_2 + @"\压缩图片");
                        foreach (DSkin.Controls.DSkinGridListRow row in gridFileList.Rows)
                        {
                            string strPicPath = row.Cells[1].Value.ToString();
                            convert.CompressImage(strPicPath, dire_2 + @"\压缩图片\" + System.IO.Path.GetFileName(strPicPath), dWidth, dHeight);
                        }

                        new Alvorio.CommonUI.Forms.MessageForm("图片压缩成功！", 1).ShowDialog();
                        // Launches the named executable by relative name with the output folder as
                        // a quoted argument, so paths containing spaces arrive as one argument.
                        Process.Start("旁路图片压缩转换工具.exe", "\"" + dire_2 + "\"");

                        //清空表格
                        ClearGrid();
                    }
                }
                else
                {
                    //保存对话框
                    SaveFileDialog fileDialog = new SaveFileDialog();
                    fileDialog.AddExtension = true;
                    fileDialog.Filter = "JPG图片(*.jpg)|*.jpg";

                    string strPicPath = gridFileList.Rows[0].Cells[1].Value.ToString();
                    
                    // The save dialog starts with the source file's name, so the suggested output
                    // name is the same as the input.
                    fileDialog.FileName = System.IO.Path.GetFileName(strPicPath);

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string dire_2 = fileDialog.FileName;
                        fileDialog.Dispose();
                        convert.CompressImage(strPicPath, dire_2, dWidth, dHeight);
                        new Alvorio.CommonUI.Forms.MessageForm("图片压缩成功！", 1).ShowDialog();
                        // Receives the folder of the saved file, matching the folder argument used
                        // in the multi-file branch.
                        Process.Start("旁路图片压缩转换工具.exe", "\"" + System.IO.Path.GetDirectoryName(dire_2) + "\"");

                        //清空表格
                        ClearGrid();
                    }
                }
            }
            catch (Exception Ex)
            {
                new Alvorio.CommonUI.Forms.MessageForm("转换过程出现异常！", 3).ShowDialog();
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("转换过程出现异常：" + Ex.Message + Environment.NewLine + Ex.StackTrace);
            }
        }
        #endregion

        #region 图片转PDF
        private void ConverToPDF()
        {
            string errName = "", not_500_name = "";
            // Sized from the row count before the empty check; with zero rows the array is empty
            // and the method returns next.
            string[] fileNames = new string[this.gridFileList.Rows.Count];

            if (gridFileList.Rows.Count == 0)
            {
                new Alvorio.CommonUI.Forms.MessageForm("请先选择需要转换的图片！", 2).ShowDialog();
                return;
            }

            //检查图片分辨率和宽度
            foreach (DSkin.Controls.DSkinGridListRow row in gridFileList.Rows)
            {
                string thispic = row.Cells[1].Value.ToString();
                System.Drawing.Image loaded;
                try
                {
                    loaded = System.Drawing.Image.FromFile(thispic);
                }
                catch (Exception Ex)
                {
                    new Alvorio.CommonUI.Forms.MessageForm("转换过程出现异常！", 3).ShowDialog();
                    Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("转换过程出现异常：" + Ex.Message + Environment.NewLine + Ex.StackTrace);
                    return;
                }
                using (System.Drawing.Image img = loaded)
                {
                    if (img.HorizontalResolution < minDpi || img.VerticalResolution < minDpi)
                    {
                        errName += System.IO.Path.GetFileName(thispic) + "，";
                    }
                    if (img.Width < dWidth)
                    {
                        not_500_name += System.IO.Path.GetFileName(thispic) + "，";
                    }
                }
            }
            // Same DPI and width checks as ConvertToPic; only the confirmation text differs.
            if (!errName.Equals(""))
            {
                object[] str = new object[5];

                str[0] = "温馨提示：";
                str[1] = errName;
                str[2] = "分辨率小于 ";
                str[3] = minDpi;
                str[4] = " DPI 的图片不会被转换！";
                new Alvorio.CommonUI.Forms.MessageForm(string.Concat(str), 2).ShowDialog();
                return;
            }
            if (!not_500_name.Equals(""))
            {
                object[] str = new object[5];

                str[0] = "温馨提示：";
                str[1] = not_500_name;
                str[2] = "宽度小于 ";
                str[3] = dWidth;
                str[4] = " 像素的图片不会被进行压缩；是否创建PDF文件？";

                if (new Alvorio.CommonUI.Forms.ConfirmDialogForm(string.Concat(str), "确认", "提示：").ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            //定义文件名数组
            for(int i=0;i<this.gridFileList.Rows.Count;i++)
            {
                // Paths are taken in grid row order, so that order is the order passed to
                // ConvertToPDF.
                fileNames[i] = this.gridFileList.Rows[i].Cells[1].Value.ToString();
            }

            try
            {
                string pdfPath = System.Windows.Forms.Application.StartupPath + @"\生成文件夹\";
                if (!System.IO.Directory.Exists(pdfPath))
                {
                    System.IO.Directory.CreateDirectory(pdfPath);
                }
                // A new GUID per run names both the PDF and a same-named working folder, so
                // repeated runs do not overwrite each other's output.
                string guid = Guid.NewGuid().ToString();
                pdfPath = pdfPath + guid + ".pdf";
                string savePath = System.Windows.Forms.Application.StartupPath + @"\生成文件夹\" + guid + "\\";
                if (!System.IO.Directory.Exists(savePath))
                {
                    System.IO.Directory.CreateDirectory(savePath);
                }
                // savePath is the per-run folder passed alongside the final pdfPath; both live
                // under the startup folder, not under a folder chosen by the user.
                convert.ConvertToPDF(fileNames, savePath, dWidth, dHeight, pdfPath);

                //预览生成的PDF文件
                ShowPDFForm showForm = new ShowPDFForm(pdfPath);
                // The grid is cleared only if the preview dialog returns OK; any other result
                // keeps the list so the user can adjust it and convert again.
                if (showForm.ShowDialog(this) == DialogResult.OK)
                {
                    //清空表格
                    ClearGrid();
                }
            }
            catch (Exception Ex)
            {
                new Alvorio.CommonUI.Forms.MessageForm("转换过程出现异常！", 3).ShowDialog();
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("转换过程出现异常：" + Ex.Message + Environment.NewLine + Ex.StackTrace);
            }
        }
        #endregion

        private void lblClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Because the form is shown with ShowDialog, closing it ends the modal loop and
                // ShowForm returns.
                this.Close();
            }
        }
    }
}
