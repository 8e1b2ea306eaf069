/*
 * Shows a dialog around a coordinate-settings control, reused through one shared instance that is
 * created on first use. OK closes the dialog only when the control accepts its values. Another
 * button opens the projection folder.
 */
using System;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.CoordSetCE;

namespace CoordTool
{
    public partial class frmCoord : Form
    {
        /// <summary>
        /// Created on first access and never replaced, so frmProjection configures and shows the
        /// same form for both the source and the target side.
        /// </summary>
        public static frmCoord Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new frmCoord();
                }
                return s_Instance;
            }
        }
        public CoordSetCE ctlCoord { get { return coordSetCE1; } set { coordSetCE1 = value; } }

        /// <summary>
        /// Guards this form's InitControl so it reaches the control at most once. frmProjection
        /// calls the control's InitControl directly, which this flag does not cover.
        /// </summary>
        bool isInit = false;

        public frmCoord()
        {
            InitializeComponent();
        }

        private static frmCoord s_Instance = null;

        private void btOk_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult closes a modal dialog. When EnterValue returns false, the
            // result stays unset and the dialog remains open for correction.
            if (ctlCoord.EnterValue())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmCoord_Load(object sender, EventArgs e)
        {

        }

        public void InitControl()
        {
            if(! isInit)
            {
                ctlCoord.InitControl();
                isInit = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The existence check keeps Process.Start from being handed a missing path. For an
            // existing folder, the shell opens it in a file window.
            string folder = DatumReader.FixPath(ctlCoord.ProjPath);
            if (System.IO.Directory.Exists(folder))
            {
                // Mono hands a folder to no opener on Linux, so xdg-open is started by name there.
                if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                {
                    System.Diagnostics.Process.Start("xdg-open", folder);
                }
                else
                {
                    System.Diagnostics.Process.Start(folder);
                }
            }
        }
    }
}
