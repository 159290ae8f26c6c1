// Stand-in for DSkin's skinned form: a plain WinForms Form carrying the skin settings the code sets.
using System.Windows.Forms;

namespace DSkin.Forms
{
    public partial class DSkinForm : Form
    {
        public DSkinForm()
        {
            // A skinned form paints its own background, so it accepts a transparent BackColor.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Hidden child controls get their window handles here, so that InvokeRequired on any of
            // them is answered for this form's thread when a worker updates them (Mono answers false
            // for a control whose handle does not exist yet).
            CreateHandles(Controls);
            base.OnLoad(e);
        }

        private static void CreateHandles(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                System.IntPtr handle = control.Handle;
                CreateHandles(control.Controls);
            }
        }

        public bool CanResize { get; set; } = true;
        public bool DoubleClickMaximized { get; set; } = true;
        public bool EnableAnimation { get; set; } = true;
        public bool ShowSystemButtons { get; set; } = true;
    }
}
