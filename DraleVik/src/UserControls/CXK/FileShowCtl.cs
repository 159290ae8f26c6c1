/*
 * Hosts a WebBrowser that shows pdf, word, excel, ceb, cebx, rtf or txt files. It does this by
 * writing markup and script into the page, produced by an implementation type loaded from the
 * Alvorio.DocShow assembly. On Load the browser navigates to a local default page, or straight to
 * the file for "img" with a path set. When that page completes, CreateCtrContent builds the viewer
 * object and its script, both are injected, and OpenView is invoked. Later calls such as OpenFile,
 * CloseFile, KeySign and page or bookmark jumps reach the viewer only through named script
 * functions in that page. The control is COM-visible and set as the browser's ObjectForScripting,
 * so page script can call its public methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Alvorio.QB.ZLGLCommon;
using Alvorio.ZTB.WebControls;

namespace DraleVik.UserControls.CXK
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class FileShowCtl : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Chooses the DocumentType in CreateCtrContent; "img" is only looked at in Load, and any
        /// unlisted value leaves EpDocShowCtl's default DocumentType.
        /// </summary>
        public string FileType = "";//word或者excel
        public string FilePathName;//word,excel文档路径
        /// <summary>
        /// When true, OpenFile opens a GUID-named copy made by CopyView beside the original instead
        /// of the file itself.
        /// </summary>
        public bool CopyNew;//word不打开本身文件,excel打开原始文件
        /// <summary>
        /// Holds the path last sent to GO_OPEN, or the last copy made by CopyView.
        /// </summary>
        public string strNewFileName;//打开的临时文件的名字
        /// <summary>
        /// Read from the SignatureInfo section of Config.ini; appended to the implementation type
        /// name and tested by IsTGPDF in Dispose.
        /// </summary>
        public string controlType;//控件类型
        /// <summary>
        /// Passed to the viewer only for pdf files.
        /// </summary>
        public string registerKey;//控件注册码
        /// <summary>
        /// Implementation type resolved by the last CreateCtrContent; while it is null,
        /// GetSignCount returns 0.
        /// </summary>
        private Type tp = null;

        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.ControlHost controlHost1;
        private System.Windows.Forms.WebBrowser webCtr;


        /// <summary>
        /// FileType stays empty until InitSubCtl is called, so it has to be set before the default
        /// page completes or CreateCtrContent keeps the default DocumentType.
        /// </summary>
        public FileShowCtl()
        {
            InitializeComponent();
            controlType = ini.ProfileReadValue("SignatureInfo", "Controltype", Application.StartupPath + "\\config\\Config.ini");
            registerKey = ini.ProfileReadValue("SignatureInfo", "XHZPDFKey", Application.StartupPath + "\\config\\Config.ini");
            FilePathName = "";
            CopyNew = false;
        }

        /// <summary>
        /// 初始化文件
        /// </summary>
        /// <param name="fileType">文件类型</param>
        public void InitSubCtl(string fileType)
        {
            FileType = fileType;
        }

        /// <summary>
        /// A null path is stored as "", and a non-empty one is opened by the DocumentCompleted
        /// handler once the viewer script exists.
        /// </summary>
        public FileShowCtl(string fileType, string filePathName = "")
        {
            InitializeComponent();
            controlType = ini.ProfileReadValue("SignatureInfo", "Controltype", Application.StartupPath + "\\config\\Config.ini");
            registerKey = ini.ProfileReadValue("SignatureInfo", "XHZPDFKey", Application.StartupPath + "\\config\\Config.ini");
            if (string.IsNullOrEmpty(filePathName))
            {
                FilePathName = "";
            }
            else
            {
                FilePathName = filePathName;
            }

            InitSubCtl(fileType);
            CopyNew = false;
        }

        /// <summary>
        /// 初始化操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileShowCtl_Load(object sender, EventArgs e)
        {
            // Navigation and script wiring run only at run time, not in the designer.
            if (!DesignMode)
            {
                webCtr.ObjectForScripting = this;
                bool IsDefaultPage = true;
                // Only "img" with a non-empty path navigates to the file directly; every other
                // case, including "img" without a path, loads defaultPage.html and waits for
                // DocumentCompleted to inject the viewer.
                if (FileType == "img")
                {
                    IsDefaultPage = string.IsNullOrEmpty(FilePathName);
                }
                else
                {
                    IsDefaultPage = true;
                }
                if (IsDefaultPage)
                {
                    webCtr.Url = new Uri(Application.StartupPath + "\\config\\defaultPage.html", UriKind.Absolute);
                    webCtr.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
                }
                else
                {
                    webCtr.Url = new Uri(FilePathName, UriKind.Absolute);
                }

            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="filePathName">文件路径</param>
        /// <param name="copyNew">是否新建副本</param>
        public void ShowFile(string filePathName, bool copyNew = false)
        {
            // Storing the path and flag lets DocumentCompleted open the same file with the same
            // copy setting if the viewer page was not ready yet.
            FilePathName = filePathName;
            CopyNew = copyNew;
            OpenFile(FilePathName, CopyNew);
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            string objStr = "";
            string jsStr = "";

            if (e.Url.ToString() != webCtr.Url.ToString())
                //如果页面是把excel或者word目的文件另存为临时文件后生成的Url,那么必须返回，否则会陷入死循环
                return;

            // Skips events raised before the whole page is ready, so markup is written only once
            // the top document has finished.
            if (webCtr.ReadyState != WebBrowserReadyState.Complete)//未加载完成时返回
                return;

            objStr = "";
            jsStr = "";

            CreateCtrContent(out objStr, out jsStr);

            if (!string.IsNullOrEmpty(objStr))
            {
                // The object markup is written before the script runs, because the script looks up
                // the element DocShow1Obj by id; OpenView is invoked last.
                webCtr.Document.InvokeScript("document.write", new object[] { objStr });
                webCtr.Document.InvokeScript("document.appendChild", new object[] { jsStr });
                webCtr.Document.InvokeScript("OpenView");

                // Opens a path set by the constructor or by ShowFile before the page was ready,
                // now that GO_OPEN exists.
                if (!string.IsNullOrEmpty(FilePathName))
                {
                    OpenFile(FilePathName, CopyNew);
                }
            }
        }

        /// <summary>
        /// 创建文档对象
        /// </summary>
        /// <param name="ObjContent">返回创建对象的字符串</param>
        /// <param name="JSContent">返回对象JS脚本</param>
        public void CreateCtrContent(out string ObjContent, out string JSContent)
        {
            // Pumps pending window messages and waits 100 ms before webCtr's Width and Height are
            // read for the object markup.
            Application.DoEvents();
            System.Threading.Thread.Sleep(100);

            StringBuilder sbCom = null;
            StringBuilder sbJS = null;
            EpDocShowCtl npDocShow = new EpDocShowCtl();
            // This ID fixes the names used in the script: the element id DocShow1Obj and the
            // JavaScript variable DocShow1 that GO_OPEN and GO_CLOSE call.
            npDocShow.ID = "DocShow1";

            ObjContent = "";
            JSContent = "";

            // word and excel both map to DT_OFFICE, and ceb and cebx both map to DT_CEB; only pdf
            // sets ControlType, so for the rest the type name below uses ControlType's default.
            if (FileType == "pdf")
            {
                npDocShow.DocumentType = EpDocShowCtl.DocType.DT_PDF;
                npDocShow.ControlType = controlType;
                npDocShow.RegisterKey = registerKey;
                npDocShow.CanOpenCloseFile = false;
                npDocShow.CanHandSignFile = true;
                npDocShow.CanSignFile = true;
                npDocShow.CanPrintFile = true;
            }
            else if (FileType == "word")
            {
                npDocShow.DocumentType = EpDocShowCtl.DocType.DT_OFFICE;
            }
            else if (FileType == "excel")
            {
                npDocShow.DocumentType = EpDocShowCtl.DocType.DT_OFFICE;
            }
            else if (FileType == "ceb")
            {
                npDocShow.DocumentType = EpDocShowCtl.DocType.DT_CEB;
            }
            else if (FileType == "rtf")
            {
                npDocShow.DocumentType = EpDocShowCtl.DocType.DT_RTF;
            }
            else if (FileType == "txt")
            {
                npDocShow.DocumentType = EpDocShowCtl.DocType.DT_TXT;
            }
            else if (FileType == "cebx")
            {
                npDocShow.DocumentType = EpDocShowCtl.DocType.DT_CEB;
            }

            Assembly ass = null;
            // Example: with DT_PDF and a controlType of "tgpdf", the name looked up is
            // "Alvorio.ZTB.WebControls.EpDocShowCtlDT_PDFtgpdf".
            ass = Assembly.Load("Alvorio.DocShow");
            // The implementation type name is built from DocumentType plus ControlType, so a
            // FileType not listed above keeps the default DocumentType and a ControlType read from
            // Config.ini must match a type in Alvorio.DocShow, otherwise this throws.
            tp = ass.GetType("Alvorio.ZTB.WebControls.EpDocShowCtl" + npDocShow.DocumentType + npDocShow.ControlType);
            if (tp == null)
            {
                throw new Exception("文档控件库为空！" + npDocShow.DocumentType + npDocShow.ControlType);
            }

            EpDocShowCtl.IDoc doc;
            // The as-cast yields null if the type does not implement IDoc, and then the calls
            // below throw a NullReferenceException.
            doc = Activator.CreateInstance(tp) as EpDocShowCtl.IDoc;

            sbCom = new StringBuilder();
            sbCom.Append(doc.CreateObjScript(npDocShow, webCtr.Width, webCtr.Height));
            ObjContent = sbCom.ToString();

            //加载js
            sbJS = new StringBuilder();
            sbJS.Append(doc.CreateJSObject());

            string ctrId = npDocShow.ID;
            string objId = ctrId + "Obj";
            // The script opens a script tag, defines thisWeb and a variable DocShow1 bound to the
            // object element, then attaches InitDoc, OpenDoc and CloseDoc bodies supplied by the
            // implementation.
            sbJS.Append("<script type='text/javascript'>var thisWeb=this;var " + ctrId + "=document.getElementById('" + objId + "');");
            sbJS.Append(ctrId + ".InitDoc=function(){" + doc.InitScript(npDocShow) + "};");
            sbJS.Append(ctrId + ".OpenDoc=function(filePath){" + doc.OpenScript() + "};");
            sbJS.Append(ctrId + ".CloseDoc=function(){" + doc.CloseScript() + "};");

            string funcScript = doc.FunctionScript(npDocShow);
            sbJS.Append(funcScript);
            // If the implementation defines OpenView, initialisation is left to it, since
            // DocumentCompleted invokes OpenView; otherwise InitDoc runs as soon as the script
            // executes.
            if (!funcScript.Contains("function OpenView"))
            {
                sbJS.Append(ctrId + ".InitDoc();");
            }
            // GO_OPEN and GO_CLOSE are the fixed entry points that OpenFile and CloseFile invoke,
            // whatever OpenDoc and CloseDoc do for the chosen implementation.
            sbJS.Append("function GO_OPEN(filePath){" + ctrId + ".OpenDoc(filePath);}function GO_CLOSE(){" + ctrId + ".CloseDoc();}</script>");

            JSContent = sbJS.ToString();
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="CopyNew"></param>
        public void OpenFile(string filepath, bool CopyNew = true)
        {
            // Polls up to 25 times at 100 ms, about 2.5 seconds, while the browser is disposed or
            // has no document; Sleep blocks this thread, so no messages are pumped during the
            // wait.
            int icount = 0;
            while (icount < 25 && (webCtr.IsDisposed || webCtr.Document == null))
            {
                System.Threading.Thread.Sleep(100);
                icount++;
            }

            // If there is still no document body, the method returns without opening anything; the
            // CopyNew parameter here defaults to true, unlike ShowFile's false.
            if (!webCtr.IsDisposed && webCtr.Document != null && webCtr.Document.Body != null)
            {
                strNewFileName = (CopyNew) ? CopyView(filepath) : filepath;
                webCtr.Document.InvokeScript("GO_OPEN", new object[] { strNewFileName });
            }
        }

        /// <summary>
        /// 关闭文件
        /// </summary>
        public void CloseFile()
        {
            // Does nothing when no page with a body is loaded.
            if (!webCtr.IsDisposed && webCtr.Document != null && webCtr.Document.Body != null)
            {
                webCtr.Document.InvokeScript("GO_CLOSE");
            }

        }

        /// <summary>
        /// 获取指定路径文档的印章个数
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <returns></returns>
        public int GetSignCount(string filepath)
        {
            object result;
            int intRes;
            // First asks a new instance of tp, as IPdf, for the seal count; any exception,
            // including a null cast or a result that is not an int, falls back to opening the file
            // in the viewer.
            if (this.tp != null)
            {
                try
                {
                    EpDocShowCtl.IPdf pdf = Activator.CreateInstance(this.tp) as EpDocShowCtl.IPdf;
                    result = pdf.GetSealCnt(filepath);
                    intRes = (int)result;
                }
                catch (Exception)
                {
                    OpenFile(filepath, false);
                    if (this.webCtr.Document == null)
                    {
                        intRes = 0;
                    }
                    else
                    {
                        // Reads CbolLoadStatus from the page; a result that is not a boxed int
                        // throws out of the method.
                        result = this.webCtr.Document.InvokeScript("CbolLoadStatus");
                        intRes = (int)result;
                    }
                }
            }
            else
            {
                intRes = 0;
            }
            return intRes;
        }

        /// <summary>
        /// 盖章操作
        /// </summary>
        /// <param name="pdfpath"></param>
        /// <param name="page"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="pwd"></param>
        /// <param name="nSignatureIndex"></param>
        /// <returns></returns>
        public bool KeySign(string pdfpath, short page, float x, float y, string pwd, float nSignatureIndex)
        {
            object tempData = null;
            string param = "";
            bool result;

            // Joined in the order page, x, y, nSignatureIndex, pwd, with floats in the current
            // culture's format; for example, page 1, x 100.5, y 200, index 0 and pwd "p" give
            // "1,100.5,200,0,p".
            param = string.Concat(new object[]
            {
                    page,
                    ",",
                    x,
                    ",",
                    y,
                    ",",
                    nSignatureIndex,
                    ",",
                    pwd
            });

            tempData = this.webCtr.Document.InvokeScript("DServerSignature", new object[] { param });

            // Succeeds only when the script's return value reads "true" in any case; a null return
            // throws at ToString.
            if (tempData.ToString().ToLower() != "true")
            {
                result = false;
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// 跳转到批注
        /// </summary>
        /// <param name="BookMark"></param>
        public void GoToBookMark(string BookMark)
        {
            // Document is used without a check, so a loaded page is required.
            this.webCtr.Document.InvokeScript("go_book", new object[]{
                    BookMark

            });
        }

        /// <summary>
        /// 跳转到指定页
        /// </summary>
        /// <param name="index"></param>
        public void GoToPagePos(int index)
        {
            // Calls the page's go_page function and, like GoToBookMark, needs a loaded page.
            this.webCtr.Document.InvokeScript("go_page", new object[]{

                    index
            });
        }

        /// <summary>
        /// 获取文档垂直方向位置
        /// </summary>
        /// <returns></returns>
        public int GetVScrollLocation()
        {
            object tempData = null;
            // Only word documents report a vertical position; other types, or no document, give 0,
            // and the script's result must be a boxed int.
            if (this.webCtr.Document != null && this.FileType.Equals("word"))
            {
                tempData = this.webCtr.Document.InvokeScript("GetVScrollPos");
                return (int)tempData;
            }
            return 0;
        }

        /// <summary>
        /// 拷贝文档
        /// </summary>
        /// <param name="FilePath">文档原始路径</param>
        /// <returns>副本路径</returns>
        public string CopyView(string FilePath)
        {
            FileInfo fileinfo = new FileInfo(FilePath);
            string dirurl = fileinfo.DirectoryName;
            if (!Directory.Exists(dirurl))

                Directory.CreateDirectory(dirurl);



            // The copy goes in the source's directory, with a new GUID name and the original
            // extension; for example, C:\a\b.pdf gives C:\a\<guid>.pdf. File.Copy throws if the
            // source is missing.
            strNewFileName = dirurl + "\\" + System.Guid.NewGuid().ToString() + fileinfo.Extension;
            File.Copy(FilePath, strNewFileName);
            return strNewFileName;
        }


        /// <summary>
        /// 初始化印章操作参数
        /// </summary>
        public void InitSignatureParameter()
        {
            // Calls the page's AddVendorSealUsing only when a document is loaded.
            if (webCtr.Document != null)
            {
                webCtr.Document.InvokeScript("AddVendorSealUsing");
            }
        }
        //设定事件处理方法的委托类型
        public event EventHandler<EventArgs> AfterSign; //章有盖下去后发生的事件
        public event EventHandler<EventArgs> AfterDelSign;//章删除后发生的事件

        /// <summary>
        /// 印章叠加
        /// </summary>
        public void CombinePDFSign()
        {
            // Public and COM-visible, so page script can reach it through the browser's external
            // object and raise AfterSign.
            if (AfterSign != null)
            {
                AfterSign(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 删除印章
        /// </summary>
        public void DelPDFSign()
        {
            // Raises AfterDelSign when at least one handler is attached.
            if (AfterDelSign != null)
            {
                AfterDelSign(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 检测操作
        /// </summary>
        /// <param name="Message">待检测数据</param>
        public void DoDetection(string Message)
        {

        }


        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // For controlType tgpdf, tgword or gvpdf nothing is released here; otherwise the
            // browser is disposed only while it still has a document, then components, then
            // Dispose(true).
            if (!IsTGPDF(controlType))
            {
                if (!this.webCtr.IsDisposed && this.webCtr.Document != null)
                {
                    this.webCtr.Dispose();
                }

                if (components != null)
                    components.Dispose();

                this.Dispose(true);
            }
        }

        /// <summary>
        /// 判断PDF打开方式是否太工方式
        /// </summary>
        /// <param name="PdfOpenType">PDF打开方式</param>
        /// <returns></returns>
        public bool IsTGPDF(string PdfOpenType)
        {
            bool retStatus;
            // A case-sensitive match on exactly these three strings; null or any other value
            // returns false.
            if (PdfOpenType == "tgpdf" || PdfOpenType == "tgword" || PdfOpenType == "gvpdf")
            {
                retStatus = true;
            }
            else
            {
                retStatus = false;
            }
            return retStatus;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, before the base class releases
            // the control itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows component designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.controlHost1 = new DSkin.Controls.ControlHost();
            this.webCtr = new System.Windows.Forms.WebBrowser();
            this.controlHost1.SuspendLayout();
            this.SuspendLayout();
            //
            // controlHost1
            //
            this.controlHost1.Controls.Add(this.webCtr);
            this.controlHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(0, 0);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new System.Drawing.Size(1103, 678);
            this.controlHost1.TabIndex = 1;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            //
            // webCtr
            //
            this.webCtr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webCtr.Location = new System.Drawing.Point(0, 0);
            this.webCtr.Margin = new System.Windows.Forms.Padding(0);
            this.webCtr.MinimumSize = new System.Drawing.Size(20, 20);
            this.webCtr.Name = "webCtr";
            this.webCtr.ScrollBarsEnabled = false;
            this.webCtr.Size = new System.Drawing.Size(1103, 678);
            this.webCtr.TabIndex = 1;
            //
            // FileShowCtl
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.controlHost1);
            this.Name = "FileShowCtl";
            this.Size = new System.Drawing.Size(1103, 678);
            this.Load += new System.EventHandler(this.FileShowCtl_Load);
            this.controlHost1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
