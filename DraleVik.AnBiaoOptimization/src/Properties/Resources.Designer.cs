namespace DraleVik.AnBiaoOptimization.Properties {
    /// <summary>
    ///   强类型资源类：Properties/Resources.resx 中的图片（空白占位图）。
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DraleVik.AnBiaoOptimization.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap confimDialogClose {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("confimDialogClose"))); }
        }
        
        internal static global::System.Drawing.Bitmap buttoncheck {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("buttoncheck"))); }
        }
        
        internal static global::System.Drawing.Bitmap buttoncheck_hover {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("buttoncheck_hover"))); }
        }
        
        internal static global::System.Drawing.Bitmap search {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("search"))); }
        }
        
        internal static global::System.Drawing.Bitmap requirement {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("requirement"))); }
        }
        
        internal static global::System.Drawing.Bitmap warning {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("warning"))); }
        }
        
        internal static global::System.Drawing.Bitmap finish {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("finish"))); }
        }
        
        internal static global::System.Drawing.Bitmap loading {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("loading"))); }
        }
        
        internal static global::System.Drawing.Bitmap error {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("error"))); }
        }
        
        internal static global::System.Drawing.Bitmap normal {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("normal"))); }
        }
        
        internal static global::System.Drawing.Bitmap view_Hover {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("view_Hover"))); }
        }
        
        internal static global::System.Drawing.Bitmap kfxq {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("kfxq"))); }
        }
    }
}
