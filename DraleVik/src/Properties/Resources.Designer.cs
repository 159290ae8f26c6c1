namespace DraleVik.Properties {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DraleVik.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap about {
            get {
                object obj = ResourceManager.GetObject("about", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap about_hover {
            get {
                object obj = ResourceManager.GetObject("about_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap aboutBg {
            get {
                object obj = ResourceManager.GetObject("aboutBg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap aboutClose {
            get {
                object obj = ResourceManager.GetObject("aboutClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap aboutPoint {
            get {
                object obj = ResourceManager.GetObject("aboutPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap baseBZH {
            get {
                object obj = ResourceManager.GetObject("baseBZH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap circle {
            get {
                object obj = ResourceManager.GetObject("circle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap commonBtnBg {
            get {
                object obj = ResourceManager.GetObject("commonBtnBg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap commonClose {
            get {
                object obj = ResourceManager.GetObject("commonClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ControlPage {
            get {
                return ((string)(ResourceManager.GetString("ControlPage", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap cxkClose {
            get {
                object obj = ResourceManager.GetObject("cxkClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cxkMax {
            get {
                object obj = ResourceManager.GetObject("cxkMax", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cxkMin {
            get {
                object obj = ResourceManager.GetObject("cxkMin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cxkRecover {
            get {
                object obj = ResourceManager.GetObject("cxkRecover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap deletePic {
            get {
                object obj = ResourceManager.GetObject("deletePic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap dragPicArea {
            get {
                object obj = ResourceManager.GetObject("dragPicArea", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmClose {
            get {
                object obj = ResourceManager.GetObject("frmClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmMax {
            get {
                object obj = ResourceManager.GetObject("frmMax", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmMin {
            get {
                object obj = ResourceManager.GetObject("frmMin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmRecover {
            get {
                object obj = ResourceManager.GetObject("frmRecover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap frmTip {
            get {
                object obj = ResourceManager.GetObject("frmTip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeABYH {
            get {
                object obj = ResourceManager.GetObject("homeABYH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeABYH_hover {
            get {
                object obj = ResourceManager.GetObject("homeABYH_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeBanner {
            get {
                object obj = ResourceManager.GetObject("homeBanner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeBSJC {
            get {
                object obj = ResourceManager.GetObject("homeBSJC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeBSJC_hover {
            get {
                object obj = ResourceManager.GetObject("homeBSJC_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeBSZZ {
            get {
                object obj = ResourceManager.GetObject("homeBSZZ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeBSZZ_hover {
            get {
                object obj = ResourceManager.GetObject("homeBSZZ_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeCAHT {
            get {
                object obj = ResourceManager.GetObject("homeCAHT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeCAHT_hover {
            get {
                object obj = ResourceManager.GetObject("homeCAHT_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeCourse {
            get {
                object obj = ResourceManager.GetObject("homeCourse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeCourse_hover {
            get {
                object obj = ResourceManager.GetObject("homeCourse_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeCXK {
            get {
                object obj = ResourceManager.GetObject("homeCXK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeCXK_hover {
            get {
                object obj = ResourceManager.GetObject("homeCXK_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeFWYZ {
            get {
                object obj = ResourceManager.GetObject("homeFWYZ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeFWYZ_hover {
            get {
                object obj = ResourceManager.GetObject("homeFWYZ_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeJJB {
            get {
                object obj = ResourceManager.GetObject("homeJJB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeJJB_hover {
            get {
                object obj = ResourceManager.GetObject("homeJJB_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeLeft {
            get {
                object obj = ResourceManager.GetObject("homeLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeLeft_hover {
            get {
                object obj = ResourceManager.GetObject("homeLeft_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeLocal {
            get {
                object obj = ResourceManager.GetObject("homeLocal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeLocal_hover {
            get {
                object obj = ResourceManager.GetObject("homeLocal_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homePicConvert {
            get {
                object obj = ResourceManager.GetObject("homePicConvert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homePicConvert_hover {
            get {
                object obj = ResourceManager.GetObject("homePicConvert_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeQD1 {
            get {
                object obj = ResourceManager.GetObject("homeQD1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeQd2 {
            get {
                object obj = ResourceManager.GetObject("homeQd2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeRCZX {
            get {
                object obj = ResourceManager.GetObject("homeRCZX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeRCZX_hover {
            get {
                object obj = ResourceManager.GetObject("homeRCZX_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeRight {
            get {
                object obj = ResourceManager.GetObject("homeRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeRight_hover {
            get {
                object obj = ResourceManager.GetObject("homeRight_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeSC {
            get {
                object obj = ResourceManager.GetObject("homeSC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeSC_hover {
            get {
                object obj = ResourceManager.GetObject("homeSC_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeSplitBanner {
            get {
                object obj = ResourceManager.GetObject("homeSplitBanner", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeToPDF {
            get {
                object obj = ResourceManager.GetObject("homeToPDF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeToPDF_hover {
            get {
                object obj = ResourceManager.GetObject("homeToPDF_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeTPZH {
            get {
                object obj = ResourceManager.GetObject("homeTPZH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeTPZH_hover {
            get {
                object obj = ResourceManager.GetObject("homeTPZH_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeWLFW {
            get {
                object obj = ResourceManager.GetObject("homeWLFW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeWLFW_hover {
            get {
                object obj = ResourceManager.GetObject("homeWLFW_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeXBF {
            get {
                object obj = ResourceManager.GetObject("homeXBF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeXBF_hover {
            get {
                object obj = ResourceManager.GetObject("homeXBF_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeYDHL {
            get {
                object obj = ResourceManager.GetObject("homeYDHL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeYDHL_hover {
            get {
                object obj = ResourceManager.GetObject("homeYDHL_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeYJDL {
            get {
                object obj = ResourceManager.GetObject("homeYJDL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeYJDL_hover {
            get {
                object obj = ResourceManager.GetObject("homeYJDL_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeYS {
            get {
                object obj = ResourceManager.GetObject("homeYS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeYS_hover {
            get {
                object obj = ResourceManager.GetObject("homeYS_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeZBInfo {
            get {
                object obj = ResourceManager.GetObject("homeZBInfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeZBInfo_hover {
            get {
                object obj = ResourceManager.GetObject("homeZBInfo_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeZCFG {
            get {
                object obj = ResourceManager.GetObject("homeZCFG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeZCFG_hover {
            get {
                object obj = ResourceManager.GetObject("homeZCFG_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeZTB {
            get {
                object obj = ResourceManager.GetObject("homeZTB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeZYZX {
            get {
                object obj = ResourceManager.GetObject("homeZYZX", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap homeZYZX_hover {
            get {
                object obj = ResourceManager.GetObject("homeZYZX_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap opinstructions {
            get {
                object obj = ResourceManager.GetObject("opinstructions", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap opinstructions_hover {
            get {
                object obj = ResourceManager.GetObject("opinstructions_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PDF1 {
            get {
                return ((string)(ResourceManager.GetString("PDF1", resourceCulture)));
            }
        }
        
        internal static string PDF11 {
            get {
                return ((string)(ResourceManager.GetString("PDF11", resourceCulture)));
            }
        }
        
        internal static string PDF13 {
            get {
                return ((string)(ResourceManager.GetString("PDF13", resourceCulture)));
            }
        }
        
        internal static string PDF15 {
            get {
                return ((string)(ResourceManager.GetString("PDF15", resourceCulture)));
            }
        }
        
        internal static string PDF16 {
            get {
                return ((string)(ResourceManager.GetString("PDF16", resourceCulture)));
            }
        }
        
        internal static string PDF17 {
            get {
                return ((string)(ResourceManager.GetString("PDF17", resourceCulture)));
            }
        }
        
        internal static string PDF18 {
            get {
                return ((string)(ResourceManager.GetString("PDF18", resourceCulture)));
            }
        }
        
        internal static string PDF2 {
            get {
                return ((string)(ResourceManager.GetString("PDF2", resourceCulture)));
            }
        }
        
        internal static string PDF21 {
            get {
                return ((string)(ResourceManager.GetString("PDF21", resourceCulture)));
            }
        }
        
        internal static string PDF24 {
            get {
                return ((string)(ResourceManager.GetString("PDF24", resourceCulture)));
            }
        }
        
        internal static string PDF28 {
            get {
                return ((string)(ResourceManager.GetString("PDF28", resourceCulture)));
            }
        }
        
        internal static string PDF29 {
            get {
                return ((string)(ResourceManager.GetString("PDF29", resourceCulture)));
            }
        }
        
        internal static string PDF31 {
            get {
                return ((string)(ResourceManager.GetString("PDF31", resourceCulture)));
            }
        }
        
        internal static string PDF35 {
            get {
                return ((string)(ResourceManager.GetString("PDF35", resourceCulture)));
            }
        }
        
        internal static string PDF36 {
            get {
                return ((string)(ResourceManager.GetString("PDF36", resourceCulture)));
            }
        }
        
        internal static string PDF38 {
            get {
                return ((string)(ResourceManager.GetString("PDF38", resourceCulture)));
            }
        }
        
        internal static string PDF39 {
            get {
                return ((string)(ResourceManager.GetString("PDF39", resourceCulture)));
            }
        }
        
        internal static string PDF4 {
            get {
                return ((string)(ResourceManager.GetString("PDF4", resourceCulture)));
            }
        }
        
        internal static string PDF41 {
            get {
                return ((string)(ResourceManager.GetString("PDF41", resourceCulture)));
            }
        }
        
        internal static string PDF44 {
            get {
                return ((string)(ResourceManager.GetString("PDF44", resourceCulture)));
            }
        }
        
        internal static string PDF45 {
            get {
                return ((string)(ResourceManager.GetString("PDF45", resourceCulture)));
            }
        }
        
        internal static string PDF47 {
            get {
                return ((string)(ResourceManager.GetString("PDF47", resourceCulture)));
            }
        }
        
        internal static string PDF48 {
            get {
                return ((string)(ResourceManager.GetString("PDF48", resourceCulture)));
            }
        }
        
        internal static string PDF5 {
            get {
                return ((string)(ResourceManager.GetString("PDF5", resourceCulture)));
            }
        }
        
        internal static string PDF50 {
            get {
                return ((string)(ResourceManager.GetString("PDF50", resourceCulture)));
            }
        }
        
        internal static string PDF51 {
            get {
                return ((string)(ResourceManager.GetString("PDF51", resourceCulture)));
            }
        }
        
        internal static string PDF52 {
            get {
                return ((string)(ResourceManager.GetString("PDF52", resourceCulture)));
            }
        }
        
        internal static string PDF53 {
            get {
                return ((string)(ResourceManager.GetString("PDF53", resourceCulture)));
            }
        }
        
        internal static string PDF54 {
            get {
                return ((string)(ResourceManager.GetString("PDF54", resourceCulture)));
            }
        }
        
        internal static string PDF6 {
            get {
                return ((string)(ResourceManager.GetString("PDF6", resourceCulture)));
            }
        }
        
        internal static string PDF66 {
            get {
                return ((string)(ResourceManager.GetString("PDF66", resourceCulture)));
            }
        }
        
        internal static string PDF9 {
            get {
                return ((string)(ResourceManager.GetString("PDF9", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap picConvertBg {
            get {
                object obj = ResourceManager.GetObject("picConvertBg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap refresh_hover {
            get {
                object obj = ResourceManager.GetObject("refresh_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap suo {
            get {
                object obj = ResourceManager.GetObject("suo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap suo_hover {
            get {
                object obj = ResourceManager.GetObject("suo_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap title {
            get {
                object obj = ResourceManager.GetObject("title", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap video {
            get {
                object obj = ResourceManager.GetObject("video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap video_hover {
            get {
                object obj = ResourceManager.GetObject("video_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        // The names BaseForm.Buttons/.Hover/.Designer give the images above (BaseForm.CallProxies uses the names above).
        internal static System.Drawing.Bitmap ABYH { get { return homeABYH; } }
        internal static System.Drawing.Bitmap ABYH_MouseHover { get { return homeABYH_hover; } }
        internal static System.Drawing.Bitmap BSJC { get { return homeBSJC; } }
        internal static System.Drawing.Bitmap BSJC_MouseHover { get { return homeBSJC_hover; } }
        internal static System.Drawing.Bitmap BSZZ { get { return homeBSZZ; } }
        internal static System.Drawing.Bitmap BSZZ_MouseHover { get { return homeBSZZ_hover; } }
        internal static System.Drawing.Bitmap JJB { get { return homeJJB; } }
        internal static System.Drawing.Bitmap JJB_MouseHover { get { return homeJJB_hover; } }
        internal static System.Drawing.Bitmap BZH { get { return baseBZH; } }
        internal static System.Drawing.Bitmap ZTB { get { return homeZTB; } }
        internal static System.Drawing.Bitmap TopBackground { get { return homeBanner; } }
        internal static System.Drawing.Bitmap About { get { return about; } }
        internal static System.Drawing.Bitmap Instructions { get { return opinstructions; } }
        internal static System.Drawing.Bitmap Opinstructions { get { return opinstructions; } }
        internal static System.Drawing.Bitmap Opinstructions_MouseHover { get { return opinstructions_hover; } }
        internal static System.Drawing.Bitmap Manual { get { return refresh; } }
        internal static System.Drawing.Bitmap Update_MouseHover { get { return refresh_hover; } }
        internal static System.Drawing.Bitmap SoftUpdate { get { return suo; } }
        internal static System.Drawing.Bitmap Video { get { return video; } }
        internal static System.Drawing.Bitmap Max { get { return frmMax; } }
        internal static System.Drawing.Bitmap maximize { get { return frmMax; } }
        internal static System.Drawing.Bitmap restore { get { return frmRecover; } }
    }
}
