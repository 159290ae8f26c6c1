namespace TalmeLia.QingBiao.Control.Properties {
    /// <summary>
    ///   强类型资源类：Properties/Resources.resx 中的图片（空白占位图）。
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TalmeLia.QingBiao.Control.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap confimDialogClose {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("confimDialogClose"))); }
        }
        
        internal static global::System.Drawing.Bitmap qbbtn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("qbbtn"))); }
        }
        
        internal static global::System.Drawing.Bitmap success {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("success"))); }
        }
        
        internal static global::System.Drawing.Bitmap warn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("warn"))); }
        }
        
        internal static global::System.Drawing.Bitmap ckxq {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ckxq"))); }
        }
        
        internal static global::System.Drawing.Bitmap copy {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("copy"))); }
        }
        
        internal static global::System.Drawing.Bitmap checkdeatil {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("checkdeatil"))); }
        }
        
        internal static global::System.Drawing.Bitmap QB {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("QB"))); }
        }
        
        internal static global::System.Drawing.Bitmap qbcheckbg {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("qbcheckbg"))); }
        }
        
        internal static global::System.Drawing.Bitmap imgImport {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("imgImport"))); }
        }
        
        internal static global::System.Drawing.Bitmap BSJCRight {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("BSJCRight"))); }
        }
        
        internal static global::System.Drawing.Bitmap NormalBtn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("NormalBtn"))); }
        }
        
        internal static global::System.Drawing.Bitmap VerticalLine {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("VerticalLine"))); }
        }
        
        internal static global::System.Drawing.Bitmap TransverseLine {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TransverseLine"))); }
        }
        
        internal static global::System.Drawing.Bitmap TreeErrBtn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TreeErrBtn"))); }
        }
        
        internal static global::System.Drawing.Bitmap TreeRightBtn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TreeRightBtn"))); }
        }
        
        internal static global::System.Drawing.Bitmap treeopenbtn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("treeopenbtn"))); }
        }
        
        internal static global::System.Drawing.Bitmap treeclosebtn {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("treeclosebtn"))); }
        }
    }
}
