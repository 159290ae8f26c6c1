namespace Alvorio.QB.Properties {
    /// <summary>
    ///   强类型资源类：Properties/Resources.resx 中的图片（空白占位图）。
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Alvorio.QB.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap error {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("error"))); }
        }
        
        internal static global::System.Drawing.Bitmap normal {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("normal"))); }
        }
        
        internal static global::System.Drawing.Bitmap warning {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("warning"))); }
        }
        
        internal static global::System.Drawing.Bitmap finish {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("finish"))); }
        }
    }
}
