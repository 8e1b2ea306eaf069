/*
 * Drives one window that converts a point between a source group and a target group of
 * coordinates, and batch-converts point files and GGA logs. Each group can be shown as
 * Earth-centred XYZ, geodetic BLH or projected grid NEZ. Every conversion reads the datum and
 * ellipsoid tables held by the shared Document.Instance; the constructor loads these tables and
 * the coordinate-parameter dialog replaces them. A one-point conversion parses the entered side
 * into the public fields, runs the library conversions, then redraws the other side through
 * UpdateSource or UpdateLocal. Settings are read at load and written back in the same line order
 * when the window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;

using Algorithm;
using QUADATIA.CoordLib;


namespace CoordTool
{
    /// <summary>
    /// 坐标转换应用程序类
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            //以下内容的目的是为了，使用默认参数时，直接显示无须再进行基准椭球转换
            string sExePath = Application.ExecutablePath;
            // Cuts the path after the last backslash and keeps that backslash, so
            // "D:\Tool\CoordTool.exe" becomes "D:\Tool\".
            sExePath = sExePath.Substring(0, sExePath.LastIndexOf("\\") + 1);
            // All three search paths point to the same GeoPath subfolder, and they must be set
            // before LoadEllipsoidnDatum runs because it reads from them.
            GeoPath     = sExePath + @"GeoPath\";
            SysPath     = sExePath + @"GeoPath\";
       	    ProjectPath = sExePath + @"GeoPath\";
            // Loading here, before Form1_Load, means a datum is in place even when no settings
            // file exists.
            LoadEllipsoidnDatum();
        }

        /// <summary>
        /// 载入椭球基准，得到椭球库
        /// </summary>
        /// <returns></returns>
        public bool LoadEllipsoidnDatum()
        {
            bool succeed = true;
            string filestr = SysPath + @"\Ellipse.csv";

            // The ellipsoid table goes into myTempPar.pEllipser; later code indexes it with
            // myDatumPar.SouceEllips and LocalEllips, so those indices must fall inside this
            // table.
            Document.Instance.myTempPar.pEllipser = DatumReader.ReadEllipses(filestr);
            // Reads the datum named by Document.Instance.DatumName; the reader clears succeed when
            // it fails.
            Document.Instance.myDatumPar = DatumReader.ReadProjectDatumPar(GeoPath, ProjectPath, Document.Instance.DatumName, ref succeed);
            if (!succeed)
            {
                // On failure a default parameter object replaces whatever the reader returned, and
                // false is still passed back to the caller.
                Document.Instance.myDatumPar = new QUADATIADatumPar();
            }

            return succeed;

        }

        /// <summary>
        /// Becomes true only when the coordinate-parameter dialog closes with OK. Both single-point
        /// conversions refuse to run while it is false, and it is not restored from the settings
        /// file, so each session needs the dialog once.
        /// </summary>
        public bool IsParaset = false;
        /// <summary>
        /// Fields ending in 1 belong to the source group (tbV11..tbV13) and fields ending in 2 to
        /// the target group (tbV21..tbV23). GetBLHValue and GetxyhValue fill them from the boxes,
        /// and UpdateSource and UpdateLocal write them back.
        /// </summary>
        public double x1 = 0, y1 = 0, h1 = 0;//平面坐标和高程
        public double B1 = 0, L1 = 0, H1 = 0;//大地坐标
        public double X1 = 0, Y1 = 0, Z1 = 0;//空间坐标

        public double x2 = 0, y2 = 0, h2 = 0;//平面坐标和高程
        public double B2 = 0, L2 = 0, H2 = 0;//大地坐标
        public double X2 = 0, Y2 = 0, Z2 = 0;//空间坐标
        public String GeoPath = "";
        public String SysPath = "";
        public String ProjectPath = "";
        /// <summary>
        /// True while Form1_Load assigns saved selections, so cbLanguage_SelectedIndexChanged skips
        /// its restart prompt during start-up.
        /// </summary>
        private bool Formloading = false;
        /// <summary>
        /// Used only by the random seven-parameter check, where Par1 is derived so that applying
        /// Par1 and then Par2 matches Par0.
        /// </summary>
        private QUADATIASevenPar Par0, Par1, Par2;

        /// <summary>
        /// 窗口载入时执行，执行配置文件读取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Removes the third tab, the page holding btMakeRand7Para, so that check cannot be
            // reached from the window.
            tabControl1.TabPages.RemoveAt(2);
            label1.Location = new Point(20, 190);
            Formloading = true;

            cbAngleType2.Visible = false;
            int sourceAngleIndex = 0;
            int targetAngleIndex = 0;

            string exePath = Application.ExecutablePath;
            exePath = exePath.Substring(0, exePath.LastIndexOf("\\") + 1);
            // Without a settings file the designer defaults stay, the datum loaded by the
            // constructor is kept, and the language box is left unset.
            if (!File.Exists(exePath + "CoordSettings.txt"))
            {
                Formloading = false;
                return;
            }

            StreamReader sr = new StreamReader(exePath + "CoordSettings.txt");
            try
            {
                // The line layout must match frmMain_FormClosing. It starts with whatever
                // Document.Instance.Save wrote, then source mode, target mode, the two
                // angle-format positions, the six box texts and the datum name, one per line.
                Document.Instance.Read(sr);
                // Mode code 1 means XYZ, 2 means BLH and any other value means grid. A missing
                // line gives null, Int32.Parse throws, and the catch below leaves the remaining
                // settings unread.
                int sourceMode = Int32.Parse(sr.ReadLine());
                int targetMode = Int32.Parse(sr.ReadLine());
                sourceAngleIndex = Int32.Parse(sr.ReadLine());
                targetAngleIndex = Int32.Parse(sr.ReadLine());
                // Assigning SelectedIndex and Checked fires the change handlers, which redraw the
                // boxes from the still-zero fields; the saved texts written afterwards overwrite
                // that redraw.
                cbAngleType1.SelectedIndex = sourceAngleIndex;
                cbAngleType2.SelectedIndex = targetAngleIndex;
                if (sourceMode == 1)
                {
                    rbXYZ1.Checked = true;
                }
                else if (sourceMode == 2)
                {
                    rbBLH1.Checked = true;
                }
                else
                {
                    rbxyh1.Checked = true;
                }

                if (targetMode == 1)
                {
                    rbXYZ2.Checked = true;
                }
                else if (targetMode == 2)
                {
                    rbBLH2.Checked = true;
                }
                else
                {
                    rbxyh2.Checked = true;
                }
                // The boxes receive the raw saved strings, not recomputed values, so the last
                // entries reappear even though x1..Z2 remain zero until a conversion runs.
                tbV11.Text = sr.ReadLine();
                tbV12.Text = sr.ReadLine();
                tbV13.Text = sr.ReadLine();
                tbV21.Text = sr.ReadLine();
                tbV22.Text = sr.ReadLine();
                tbV23.Text = sr.ReadLine();

                Document.Instance.DatumName = sr.ReadLine();
                // A saved datum is reloaded only when its .dam file exists in GeoPath; otherwise
                // myDatumPar keeps what the constructor loaded while DatumName holds the saved
                // name.
                if (File.Exists(DatumReader.FixPath(GeoPath + "\\" + Document.Instance.DatumName + ".dam")))
                {
                    bool succeed = true;
                    Document.Instance.myDatumPar = DatumReader.ReadDatumPar(GeoPath + "\\" + Document.Instance.DatumName + ".dam", ref succeed, GeoPath);
                    if (!succeed)
                    {
                        // After a failed read the defaults are used and the name is cleared, so
                        // the unreadable name is not written again at close.
                        Document.Instance.myDatumPar = new QUADATIADatumPar();
                        MessageBox.Show(Document.Instance.DatumName + Properties.Resources.strFailedtoRead);
                        Document.Instance.DatumName = "";
                    }
                }
            }
            catch (System.Exception ex)
            {

                // Read or parse errors are only reported, and settings applied before the failure
                // stay in effect.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                sr.Close();

            }
            // Runs while Formloading is still true, so no restart prompt appears; language index 3
            // also hides the projection menu item.
            cbLanguage.SelectedIndex = Document.lang;
            if (Document.lang == 3)
            {
                btProjection.Visible = false;
            }
            Formloading = false;
        }


        /// <summary>
        /// 设置坐标参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCoordPara_Click(object sender, EventArgs e)
        {
            // The dialog is a shared instance, so the paths and current datum are pushed into it
            // on every opening before InitControl and ShowDatum refresh its display.
            frmCoord.Instance.ctlCoord.ProjPath = ProjectPath;
            frmCoord.Instance.ctlCoord.SysPath = SysPath;
            frmCoord.Instance.ctlCoord.GeoPath = GeoPath;
            frmCoord.Instance.ctlCoord.DatumName = Document.Instance.DatumName;
            frmCoord.Instance.ctlCoord.tempPar = Document.Instance.myTempPar;
            frmCoord.Instance.ctlCoord.datumPar = Document.Instance.myDatumPar;
            frmCoord.Instance.ctlCoord.InitControl();
            frmCoord.Instance.ctlCoord.ShowDatum();

            if (DialogResult.OK == frmCoord.Instance.ShowDialog())
            {
                // The document keeps a clone of the control's parameters rather than the control's
                // own object.
                Document.Instance.myDatumPar = (QUADATIADatumPar)frmCoord.Instance.ctlCoord.datumPar.Clone();

                Document.Instance.DatumName = frmCoord.Instance.ctlCoord.DatumName;
                this.Text = Document.Instance.DatumName;

                // Cancel leaves IsParaset, the datum and the title unchanged.
                IsParaset = true;
            }
        }

        /// <summary>
        /// 计算大地坐标转换成平面坐标,BL→XY
        /// </summary>
        private void btBLH2xyh_Click(object sender, EventArgs e)
        {
            if (!IsParaset)
            {
                MessageBox.Show(Properties.Resources.strPleaseSetPara);
                return;
            }
            try
            {
                // GetBLHValue parses the source boxes in whichever mode is checked. Any parse
                // failure stops here with an invalid-input message and no change to the target
                // side.
                GetBLHValue();
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.strInvalidInput);
                return;
            }

            // Converts source geodetic values to the target grid, and also fills B2, L2 and H2.
            Coord.BLHtoxyh(Document.Instance.myDatumPar, Document.Instance.myTempPar, B1, L1, H1, ref x2, ref y2, ref h2, ref B2, ref L2, ref H2);

            // The target geodetic height is replaced by the grid height, and B2 and L2 are
            // recomputed from x2 and y2 by inverse projection on the local ellipsoid. This makes
            // the displayed target BLH agree with the displayed grid point.
            H2 = h2;
            Coord.xtoB((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, Document.Instance.myDatumPar.PPs, x2, y2, h2, ref B2, ref L2, ref H2, Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
            
            //计算空间坐标
            Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, B2, L2, H2, ref X2, ref Y2, ref Z2);

            // UpdateLocal shows only the representation chosen by the target radio buttons; the
            // other values stay in the fields and appear when the mode is switched.
            UpdateLocal();
        }

        /// <summary>
        /// 计算平面坐标转换成大地坐标
        /// </summary>
        private void xyh2BLH_Click(object sender, EventArgs e)
        {
            if (!IsParaset)
            {
                MessageBox.Show(Properties.Resources.strPleaseSetPara);
                return;
            }
            try
            {
                // Whatever the target mode, GetxyhValue reduces the target boxes to x2, y2 and h2,
                // which is all the inverse conversion below uses.
                GetxyhValue();
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.strInvalidInput);
                return;
            }

            // The inverse conversion yields source geodetic B1, L1 and H1. These then feed the
            // source XYZ and the source grid values.
            Coord.xyhtoBLH(Document.Instance.myDatumPar, Document.Instance.myTempPar, x2, y2, h2, ref B1, ref L1, ref H1);

            //计算空间坐标
            Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, B1, L1, H1, ref X1, ref Y1, ref Z1);

            // unusedH only receives the output in the slot that GetxyhValue fills with H2, and is then
            // discarded; the source grid height is taken from H1 instead.
            double unusedH = 0;
            Coord.Btox((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, Document.Instance.myDatumPar.PPs, B1, L1, ref unusedH, ref x1, ref y1, Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
            h1 = H1;

            UpdateSource();
        }

        /// <summary>
        /// 获取大地坐标
        /// </summary>
        public void GetBLHValue()
        {
            // Each branch parses the three source boxes and derives B1, L1, H1 and X1, Y1, Z1 on
            // the source ellipsoid; only the grid branch also sets x1, y1 and h1. Parse errors are
            // thrown to the caller, which reports them.
            if (rbXYZ1.Checked)
            {
                X1 = double.Parse(tbV11.Text);
                Y1 = double.Parse(tbV12.Text);
                Z1 = double.Parse(tbV13.Text);
                Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, X1, Y1, Z1, ref B1, ref L1, ref H1);
            }
            else if (rbBLH1.Checked)
            {
                // Angles are parsed with the current source format code that cbAngleType1
                // selected.
                B1 = Coord.GetRadian(Document.DMSstrIndex1, tbV11.Text, true);
                L1 = Coord.GetRadian(Document.DMSstrIndex1, tbV12.Text, true);
                H1 = double.Parse(tbV13.Text);
                Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, B1, L1, H1, ref X1, ref Y1, ref Z1);
            }
            else
            {
                x1 = double.Parse(tbV11.Text);
                y1 = double.Parse(tbV12.Text);
                h1 = double.Parse(tbV13.Text);
                Coord.xtoB((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, Document.Instance.myDatumPar.PPs, x1, y1, h1, ref B1, ref L1, ref H1, Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                // The height from xtoB is overwritten by the typed height, so in grid mode the
                // geodetic height equals the entered Z.
                H1 = h1;

                //计算空间坐标
                Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, B1, L1, H1, ref X1, ref Y1, ref Z1);

            }

        }

        /// <summary>
        /// 获取平面坐标
        /// </summary>
        public void GetxyhValue()
        {
            // Every branch ends with x2, y2 and h2 set. In XYZ and BLH mode the geodetic height
            // becomes the grid height, and the grid branch takes the typed values as they are.
            if (rbXYZ2.Checked)
            {
                X2 = double.Parse(tbV21.Text);
                Y2 = double.Parse(tbV22.Text);
                Z2 = double.Parse(tbV23.Text);

                Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, X2, Y2, Z2, ref B2, ref L2, ref H2);
                Coord.Btox((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, Document.Instance.myDatumPar.PPs, B2, L2, ref H2, ref x2, ref y2, Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                h2 = H2;
            }
            else if (rbBLH2.Checked)
            {
                B2 = Coord.GetRadian(Document.DMSstrIndex2, tbV21.Text, true);
                L2 = Coord.GetRadian(Document.DMSstrIndex2, tbV22.Text, true);
                H2 = double.Parse(tbV23.Text);
                Coord.Btox((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, Document.Instance.myDatumPar.PPs, B2, L2, ref H2, ref x2, ref y2, Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                h2 = H2;
            }
            else
            {
                x2 = double.Parse(tbV21.Text);
                y2 = double.Parse(tbV22.Text);
                h2 = double.Parse(tbV23.Text);
            }
        }

        /// <summary>
        /// 更新平面坐标
        /// </summary>
        public void UpdateLocal()
        {

            // Both horizontal boxes fall back to plain real input first. Only BLH mode with format
            // code 3 switches them to the DDDMMSS-style input types, and tbV23 keeps its type in
            // every mode.
            this.tbV21.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV22.InputType = QUADATIA.CoordSetCE.InputType.Text;
            if (rbXYZ2.Checked)
            {
                tbV21.Text = X2.ToString("f4");
                tbV22.Text = Y2.ToString("f4");
                tbV23.Text = Z2.ToString("f4");

                lb21.Text = "X:";
                lb22.Text = "Y:";
                lb23.Text = "Z:";
                cbAngleType2.Visible = false;
            }
            else if (rbBLH2.Checked)
            {
                if (Document.DMSstrIndex2 == 3) // DDDMMSS
                {
                    this.tbV21.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
                    this.tbV22.InputType = QUADATIA.CoordSetCE.InputType.Longitude;
                }
                else
                {
                    this.tbV21.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
                    this.tbV22.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
                }
                // Angles are formatted with the current target code, the same code GetxyhValue
                // parses with in this mode.
                tbV21.Text = Coord.RadianStrOut(Document.DMSstrIndex2, B2, true);
                tbV22.Text = Coord.RadianStrOut(Document.DMSstrIndex2, L2, false);
                tbV23.Text = H2.ToString("f4");

                lb21.Text = "B:";
                lb22.Text = "L:";
                lb23.Text = "H:";
                // The angle-format box is visible only while BLH is the chosen target mode.
                cbAngleType2.Visible = true;
            }
            else
            {
                tbV21.Text = x2.ToString("f4");
                tbV22.Text = y2.ToString("f4");
                tbV23.Text = h2.ToString("f4");
                lb21.Text = "N:";
                lb22.Text = "E:";
                lb23.Text = "Z:";
                cbAngleType2.Visible = false;
            }

        }

        /// <summary>
        /// 更新大地坐标
        /// </summary>
        public void UpdateSource()
        {
            // Mirrors UpdateLocal for the source group, using DMSstrIndex1, cbAngleType1 and the
            // B1..Z1 and x1..h1 fields.
            this.tbV11.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV12.InputType = QUADATIA.CoordSetCE.InputType.Text;
            if (rbXYZ1.Checked)
            {
                tbV11.Text = X1.ToString("f4");
                tbV12.Text = Y1.ToString("f4");
                tbV13.Text = Z1.ToString("f4");
                lb11.Text = "X:";
                lb12.Text = "Y:";
                lb13.Text = "Z:";
                cbAngleType1.Visible = false;
            }
            else if (rbBLH1.Checked)
            {
                if (Document.DMSstrIndex1 == 3) // DDDMMSS
                {
                    this.tbV11.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
                    this.tbV12.InputType = QUADATIA.CoordSetCE.InputType.Longitude;
                }
                else
                {
                    this.tbV11.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
                    this.tbV12.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
                }
                tbV11.Text = Coord.RadianStrOut(Document.DMSstrIndex1, B1, true);
                tbV12.Text = Coord.RadianStrOut(Document.DMSstrIndex1, L1, false);
                tbV13.Text = H1.ToString("f4");

                lb11.Text = "B:";
                lb12.Text = "L:";
                lb13.Text = "H:";
                cbAngleType1.Visible = true;
            }
            else
            {
                tbV11.Text = x1.ToString("f4");
                tbV12.Text = y1.ToString("f4");
                tbV13.Text = h1.ToString("f4");
                lb11.Text = "N:";
                lb12.Text = "E:";
                lb13.Text = "Z:";
                cbAngleType1.Visible = false;
            }
        }

        /// <summary>
        /// 源坐标方式空间直角坐标改变选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbXYZ1_CheckedChanged(object sender, EventArgs e)
        {
            // Switching modes only redraws from the stored fields and runs no conversion, so the
            // values shown come from the last conversion, or are zero before any. CheckedChanged
            // fires for both the cleared and the newly checked button, so the redraw runs twice
            // with the same result.
            UpdateSource();
        }

        /// <summary>
        /// 源坐标方式大地坐标改变选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbBLH1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSource();
        }

        /// <summary>
        /// 源坐标方式平面坐标改变选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbxyh1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSource();
        }

        /// <summary>
        /// 目标坐标方式空间直角坐标改变选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbXYZ2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLocal();
        }

        /// <summary>
        /// 目标坐标方式大地坐标改变选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbBLH2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLocal();
        }

        /// <summary>
        /// 目标坐标方式平面坐标改变选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbxyh2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLocal();
        }

        /// <summary>
        /// 源坐标大地坐标描述方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAngleType1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo positions 0 to 5 map to format codes 3, 4, 5, 7, 1 and 8. Any other index,
            // such as -1 with nothing selected, leaves the previous code. The settings file stores
            // the position, not the code, so this mapping and the combo items must stay in step.
            switch (cbAngleType1.SelectedIndex)
            {
                case 0:
                    Document.DMSstrIndex1 = 3;
                    break;
                case 1:
                    Document.DMSstrIndex1 = 4;
                    break;
                case 2:
                    Document.DMSstrIndex1 = 5;
                    break;
                case 3:
                    Document.DMSstrIndex1 = 7;
                    break;
                case 4:
                    Document.DMSstrIndex1 = 1;
                    break;
                case 5:
                    Document.DMSstrIndex1 = 8;
                    break;
            }
            // Redraws the source boxes from B1 and L1 in the new format, so a format change
            // rewrites the shown angles rather than reinterpreting the typed text.
            UpdateSource();

        }

        /// <summary>
        /// 目标坐标大地坐标描述方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAngleType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same position-to-code mapping as the source switch; the two must stay identical
            // for saved positions to mean the same format on both sides.
            switch (cbAngleType2.SelectedIndex)
            {
                case 0:
                    Document.DMSstrIndex2 = 3;
                    break;
                case 1:
                    Document.DMSstrIndex2 = 4;
                    break;
                case 2:
                    Document.DMSstrIndex2 = 5;
                    break;
                case 3:
                    Document.DMSstrIndex2 = 7;
                    break;
                case 4:
                    Document.DMSstrIndex2 = 1;
                    break;
                case 5:
                    Document.DMSstrIndex2 = 8;
                    break;
            }
            UpdateLocal();
        }

        /// <summary>
        /// Opens the output file of a file conversion. A path that cannot be written releases the
        /// input again, shows an invalid-input message and gives null.
        /// </summary>
        private StreamWriter OpenOutput(StreamReader sr)
        {
            try
            {
                return new StreamWriter(tbConverFileOutputPath.Text);
            }
            catch (Exception)
            {
                sr.Close();
                MessageBox.Show(Properties.Resources.strInvalidInput);
                return null;
            }
        }

        /// <summary>
        /// 将BL(或BLH)转换成平面文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConvertFile_Click(object sender, EventArgs e)
        {
            if (!File.Exists(tbConverFileInputPath.Text))
            {
                MessageBox.Show(Properties.Resources.strFileNotExist);
                return;
            }
            // Input is decoded with the system default code page. The output file is created or
            // emptied as soon as it is opened, before any line is checked.
            StreamReader sr = new StreamReader(tbConverFileInputPath.Text, Encoding.Default);
            StreamWriter sw = OpenOutput(sr);
            if (sw == null)
            {
                return;
            }


            //按坐标格式输出
            int count = 0;
            try
            {
                string templine;
                while (!sr.EndOfStream)
                {
                    // count is raised before a line is parsed, but it is shown only after every
                    // line succeeded, so in that message it equals the number of points written.
                    count++;
                    templine = sr.ReadLine();
                    templine.Trim();
                    // Each line must be name,B,L,H; "P1,30.1230,114.2030,25.5", for example, gives
                    // name P1 and height 25.5, with B and L parsed under code 3. A line with fewer
                    // than four fields, including an empty line, throws and ends the whole batch
                    // there.
                    String[] vals = templine.Split(',');

                    string name;
                    double B, L, h;
                    double x, y, H;
                    //格式(name,B,L,H)
                    name = vals[0];
                    B = Coord.GetRadian(3, vals[1], true);
                    L = Coord.GetRadian(3, vals[2], false);
                    h = Convert.ToDouble(vals[3]);

                    x = 0;
                    y = 0;
                    H = 0;


                    // Uses the document's current datum without checking IsParaset, so it runs
                    // with whatever the constructor, the settings file or the dialog last loaded.
                    Coord.BLHtoxyh(Document.Instance.myDatumPar, Document.Instance.myTempPar, B, L, h, ref x, ref y, ref H);

                    sw.WriteLine(name + "," + x.ToString("f4") + "," + y.ToString("f4") + "," + H.ToString("f4"));
                    // Flushing after every point keeps the points already converted in the output
                    // file when a later line fails.
                    sw.Flush();
                }
                //finish
                MessageBox.Show(Properties.Resources.strFinishedPointCount + count);

            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.strIncorrectformat, Properties.Resources.strNotice);
            }
            finally
            {
                sr.Close();
                sw.Close();

            }

        }

        /// <summary>
        /// 将平面文件转换成BL(或BLH)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConvertFile2_Click(object sender, EventArgs e)
        {
            if (!File.Exists(tbConverFileInputPath.Text))
            {
                MessageBox.Show(Properties.Resources.strFileNotExist);
                return;
            }

            // Reverse batch: reads name,x,y,h and writes name,B,L,H with angles formatted by code
            // 3, the same code btConvertFile reads.
            StreamReader sr = new StreamReader(tbConverFileInputPath.Text, Encoding.Default);
            StreamWriter sw = OpenOutput(sr);
            if (sw == null)
            {
                return;
            }
            try
            {

                string templine;
                int count = 0;
                while (!sr.EndOfStream)
                {
                    count++;
                    templine = sr.ReadLine();
                    templine.Trim();
                    String[] vals = templine.Split(',');

                    string name;
                    double x, y, h;
                    double B, L, H;

                    name = vals[0];
                    x = Convert.ToDouble(vals[1]);
                    y = Convert.ToDouble(vals[2]);
                    h = Convert.ToDouble(vals[3]);

                    B = 0;
                    L = 0;
                    H = 0;

                    Coord.xyhtoBLH(Document.Instance.myDatumPar, Document.Instance.myTempPar, x, y, h, ref B, ref L, ref H);

                    // There is no per-line flush here; buffered lines reach the file when Close
                    // runs in the finally block, also after a failing line.
                    sw.WriteLine(name + "," + Coord.RadianStrOut(3, B, true) + "," + Coord.RadianStrOut(3, L, false) + "," + H.ToString("f4"));

                }
                //finish
                MessageBox.Show(Properties.Resources.strFinishedPointCount + count);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.strIncorrectformat, Properties.Resources.strNotice);

            }
            finally
            {
                sr.Close();
                sw.Close();

            }
        }

        /// <summary>
        /// 计算七参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCal7_Click(object sender, EventArgs e)
        {
            // Without parameters the coordinate dialog opens first, and the seven-parameter window
            // appears only if that dialog ended with OK.
            if (!IsParaset)
            {
                btCoordPara_Click(sender, e);
            }
            if (IsParaset)
            {
                frmCalc7.Instance.Show();
            }

        }

        /// <summary>
        /// 选择输入文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConverFileInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog opf = new OpenFileDialog();
            opf.Filter = "Text File(*.txt)|*.txt|All(*.*)|*.*";
            if (opf.ShowDialog() == DialogResult.OK)
            {
                if (opf.FileName != "")
                {
                    tbConverFileInputPath.Text = opf.FileName;
                    // Proposes an output name by appending "_output.txt" to the full input name in
                    // the same folder, e.g. pts.txt becomes pts.txt_output.txt, and replaces any
                    // earlier output path.
                    tbConverFileOutputPath.Text = Path.GetDirectoryName(opf.FileName) + "\\" + Path.GetFileName(opf.FileName) + "_output.txt";
                }
            }

        }

        /// <summary>
        /// 按坐标格式输出文件路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConverFileOutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog saf = new SaveFileDialog();

            saf.Filter = "Text File(*.txt)|*.txt|All(*.*)|*.*";
            if (saf.ShowDialog() == DialogResult.OK)
            {
                if (saf.FileName != "")
                {
                    tbConverFileOutputPath.Text = saf.FileName;
                }
            }
        }

        /// <summary>
        /// 窗口关闭时执行，保存配置文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                string exePath = Application.ExecutablePath;
                exePath = exePath.Substring(0, exePath.LastIndexOf("\\") + 1);
                // The settings file beside the executable is rewritten on every close.
                StreamWriter sw = new StreamWriter(exePath + "CoordSettings.txt");
                Document.Instance.Save(sw);

                // The order must match Form1_Load: mode codes 1, 2 and 3 for XYZ, BLH and grid,
                // first for the source group and then for the target group.
                if (rbXYZ1.Checked)
                {
                    sw.WriteLine("1");
                }
                else if (rbBLH1.Checked)
                {
                    sw.WriteLine("2");
                }
                else
                {
                    sw.WriteLine("3");
                }

                if (rbXYZ2.Checked)
                {
                    sw.WriteLine("1");
                }
                else if (rbBLH2.Checked)
                {
                    sw.WriteLine("2");
                }
                else
                {
                    sw.WriteLine("3");
                }
                // Combo positions are stored, not format codes; Form1_Load turns them back into
                // codes by assigning SelectedIndex.
                sw.WriteLine(cbAngleType1.SelectedIndex.ToString());
                sw.WriteLine(cbAngleType2.SelectedIndex.ToString());

                sw.WriteLine(tbV11.Text);
                sw.WriteLine(tbV12.Text);
                sw.WriteLine(tbV13.Text);
                sw.WriteLine(tbV21.Text);
                sw.WriteLine(tbV22.Text);
                sw.WriteLine(tbV23.Text);
                sw.WriteLine(Document.Instance.DatumName);
                sw.Close();
            }
            catch (System.Exception ex)
            {
                // A write error is only reported, and closing continues.
                MessageBox.Show(ex.Message);
            }
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 切换语言
        /// </summary>
        private void cbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each position stores the matching Document.lang value. A restart prompt in the
            // chosen language appears only outside Form1_Load, and nothing in the window is
            // relabelled here.
            if (cbLanguage.SelectedIndex == 0)
            {
                Document.lang = 0;
                if (!Formloading)
                {
                    MessageBox.Show("请重新启动本软件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (cbLanguage.SelectedIndex == 1)
            {
                Document.lang = 1;
                if (!Formloading)
                {
                    MessageBox.Show("Please restart this software .", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (cbLanguage.SelectedIndex == 2)
            {
                Document.lang = 2;
                if (!Formloading)
                {
                    MessageBox.Show("Пожалуйста, перезапустите программу.", "подсказывать", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (cbLanguage.SelectedIndex == 3)
            {
                Document.lang = 3;
                if (!Formloading)
                {
                    MessageBox.Show("Por favor, re-iniciar o software.", "incitar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (cbLanguage.SelectedIndex == 4)
            {
                Document.lang = 4;
                if (!Formloading)
                {
                    MessageBox.Show("Bu yazılımı yeniden lütfen.", "dikkat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (cbLanguage.SelectedIndex == 5)
            {
                Document.lang = 5;
                if (!Formloading)
                {
                    MessageBox.Show("Por favor, reinicie el software!", "billete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void ToolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void rbEnglish_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void lb22_Click(object sender, EventArgs e)
        {

        }

        private void btProjection_Click(object sender, EventArgs e)
        {
            // The shared projection window is shown without blocking this one.
            frmProjection.Instance.Show();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Batch conversion of a position log; it writes the output file the same way as
            // btConvertFile.
            if (!File.Exists(tbConverFileInputPath.Text))
            {
                MessageBox.Show(Properties.Resources.strFileNotExist);
                return;
            }
            StreamReader sr = new StreamReader(tbConverFileInputPath.Text, Encoding.Default);
            StreamWriter sw = OpenOutput(sr);
            if (sw == null)
            {
                return;
            }


            //按坐标格式输出
            int count = 0;
            try
            {
                string templine;
                while (!sr.EndOfStream)
                {
                    templine = sr.ReadLine();
                    // Only lines containing "$GPGGA" anywhere are converted and counted, and every
                    // other log line is skipped.
                    if (templine.Contains("$GPGGA"))
                    {
                        count++;
                        templine.Trim();
                        String[] vals = templine.Split(',');
                        string name;
                        double B, L, h;
                        double x, y, H;
                        // The NMEA GGA fields used are: 1, the UTC time, as the point name; 2 and
                        // 3, latitude and N/S; 4 and 5, longitude and E/W; 9, antenna altitude; 6,
                        // fix quality and 7, satellite count, which are copied through unchanged.
                        name = vals[1];
                        // Latitude and longitude are parsed with format code 6, not the code 3 of
                        // the point files; S and W make them negative.
                        B = Coord.GetRadian(6, vals[2] + vals[3], true);
                        L = Coord.GetRadian(6, vals[4] + vals[5], false);
                        h = Convert.ToDouble(vals[9]);
                        x = 0;
                        y = 0;
                        H = 0;
                        Coord.BLHtoxyh(Document.Instance.myDatumPar, Document.Instance.myTempPar, B, L, h, ref x, ref y, ref H);
                        // The output line holds time, B and L as returned by GetRadian in default
                        // formatting, the input altitude, grid x, y and H with four decimals, then
                        // fix quality and satellite count.
                        sw.WriteLine(name + "," + B.ToString() + "," + L.ToString() + "," + h.ToString() + "," + x.ToString("f4") + "," + y.ToString("f4") + "," + H.ToString("f4") + "," + vals[6] + "," + vals[7]);
                        sw.Flush();
                    }


                }
                //finish
                MessageBox.Show(Properties.Resources.strFinishedPointCount + count);

            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.strIncorrectformat, Properties.Resources.strNotice);
            }
            finally
            {
                sr.Close();
                sw.Close();

            }
        }

        private void btMakeRand7Para_Click(object sender, EventArgs e)
        {
            // Seeded from the tick count, so each click produces different parameter sets.
            Random rnd = new Random(System.Environment.TickCount);
            // Rounding through ToString("f3") and Parse keeps three decimals, so the numbers shown
            // in tbA are exactly the ones used; 1000·u − 500 puts each offset in [-500, 500).
            Par0.DX = double.Parse((1000 * rnd.NextDouble() - 500).ToString("f3"));
            Par0.DY = double.Parse((1000 * rnd.NextDouble() - 500).ToString("f3"));
            Par0.DZ = double.Parse((1000 * rnd.NextDouble() - 500).ToString("f3"));
            // Rotation inputs fall in [-50, 950) and the scale K in [-50, 50).
            Par0.sWX = double.Parse((1000 * rnd.NextDouble() - 50).ToString("f3"));
            Par0.sWY = double.Parse((1000 * rnd.NextDouble() - 50).ToString("f3"));
            Par0.sWZ = double.Parse((1000 * rnd.NextDouble() - 50).ToString("f3"));
            Par0.K = double.Parse((100 * rnd.NextDouble() - 50).ToString("f3"));
            this.tbA.Text = Par0.GetString2();

            // Par2 gets whole-number offsets, zero rotations and a scale with one decimal.
            Par2.DX = double.Parse((1000 * rnd.NextDouble() - 500).ToString("f0"));
            Par2.DY = double.Parse((1000 * rnd.NextDouble() - 500).ToString("f0"));
            Par2.DZ = double.Parse((1000 * rnd.NextDouble() - 500).ToString("f0"));
            Par2.sWX = 0;
            Par2.sWY = 0;
            Par2.sWZ = 0;
            Par2.K = double.Parse((100 * rnd.NextDouble() - 50).ToString("f1"));
            this.tbA2.Text = Par2.GetString2();

            // Treat each set as X' = dX + A·X, with A from GetA and dX from GetDX. Applying Par1
            // and then Par2 gives dX2 + A2·dX1 + A2·A1·X, so matching Par0 needs A1 equal to the
            // inverse of A2 times A0, computed here.
            Matrix A0 = this.GetA(Par0);
            Matrix A2 = this.GetA(Par2);
            Matrix A1 = A2.InvertGaussJordan() * A0;
            //计算dX
            Matrix dX0 = this.GetDX(Par0);
            Matrix dX2 = this.GetDX(Par2);
            // The constant terms give dX1 as the inverse of A2 times (dX0 − dX2).
            Matrix dX1 = A2.InvertGaussJordan() * (dX0 - dX2);
            Par1.DX = dX1[0, 0];
            Par1.DY = dX1[1, 0];
            Par1.DZ = dX1[2, 0];
            //旋转角
            Par1.WX = (A1[1, 2] - A1[2, 1]) / 2;
            Par1.WY = (-A1[0, 2] + A1[2, 0]) / 2;
            Par1.WZ = (-A1[1, 0] + A1[0, 1]) / 2;
            // Scale comes from the mean diagonal: a diagonal of 1.00001 gives 0.00001 after
            // subtracting 1, and 10 after multiplying by 1000000.
            Par1.K = ((A1[0, 0] + A1[1, 1] + A1[2, 2]) / 3 - 1) * 1000000;
            this.tbA1.Text = Par1.GetString2();
            // Runs the check at once so lberror shows how well the derived Par1 reproduces Par0.
            this.tbTest_Click(sender, e);
        }

        /// <summary>
        /// Builds the 3×3 rotation-scale matrix. The diagonal is 1 + K·1e-6 (K = 2 gives 1.000002),
        /// and WX, WY and WZ sit off the diagonal with opposite signs in mirrored positions.
        /// </summary>
        public Matrix GetA(QUADATIASevenPar sPar)
        {
            Matrix A = new Matrix(3, 3);
            A[0, 0] = 1 + sPar.K * 0.000001;
            A[0, 1] = sPar.WZ;
            A[0, 2] = -sPar.WY;
            A[1, 0] = -sPar.WZ;
            A[1, 1] = 1 + sPar.K * 0.000001;
            A[1, 2] = sPar.WX;
            A[2, 0] = sPar.WY;
            A[2, 1] = -sPar.WX;
            A[2, 2] = 1 + sPar.K * 0.000001;
            return A;
        }

        /// <summary>
        /// A 3×1 column of the three translations, shaped to add to A·X in btMakeRand7Para.
        /// </summary>
        public Matrix GetDX(QUADATIASevenPar sPar)
        {
            Matrix DX = new Matrix(3, 1);
            DX[0, 0] = sPar.DX;
            DX[1, 0] = sPar.DY;
            DX[2, 0] = sPar.DZ;
            return DX;
        }

        private void btMakeUser7Para_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 设计转换算过一次
        /// </summary>
        private void tbTest_Click(object sender, EventArgs e)//试一试
        {
            // A fixed Earth-centred test point. x, y, z receive Par0 directly, while dx, dy, dz
            // receive Par1 and then Par2; that order matches the derivation in btMakeRand7Para.
            double X = -2830150.69980726;
            double Y = 4651464.60821399;
            double Z = 3310769.60757431;
            double x = X, y = Y, z = Z;
            Coord.XtoX_Bursa_Simple__(Par0, ref x, ref y, ref z);
            double dx = X, dy = Y, dz = Z;
            Coord.XtoX_Bursa_Simple__(Par1, ref dx, ref dy, ref dz);
            Coord.XtoX_Bursa_Simple__(Par2, ref dx, ref dy, ref dz);
            //show diff
            X = dx - x;
            Y = dy - y;
            Z = dz - z;
            this.lberror.Text = "dX=" + X.ToString("f5") + "  dY=" + Y.ToString("f5") + "  dZ=" + Z.ToString("f5");
        }

        private void tbTest2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns a height correction from a grid file only when HeightModel is 3 and HGridFile is
        /// longer than four characters with a dot after its first character; every other case
        /// returns 0.
        /// </summary>
        public double GetDeltaH(QUADATIADatumPar datumPar, double B84, double L84)
        {
            if (datumPar.HeightModel == 3)
            {
                //计算GeoidH
                if (datumPar.HGridFile != "" && datumPar.HGridFile.Length > 4 && datumPar.HGridFile.IndexOf('.') > 0)
                {
                    string appPath = GetAppPath();
                    // The last three letters pick the grid format, ignoring case: "geoid.ggf"
                    // gives "GGF" and Model 2, and an unknown ending leaves Model as it was.
                    switch (datumPar.HGridFile.Substring(datumPar.HGridFile.Length - 3, 3).ToUpper())
                    {
                        case "ZGF":
                            datumPar.pHFixGrid.Model = 1;
                            break;
                        case "GGF":
                            datumPar.pHFixGrid.Model = 2;
                            break;
                        case "BIN":
                            datumPar.pHFixGrid.Model = 3;
                            break;
                        case "GRD":
                            datumPar.pHFixGrid.Model = 4;
                            break;
                    }
                    // The GeoPath subfolder is searched before the data subfolder. If the file is
                    // in neither, FilePath keeps its earlier value and is used only if that file
                    // exists.
                    if (File.Exists(appPath + @"\GeoPath\" + datumPar.HGridFile))
                    {
                        datumPar.pHFixGrid.FilePath = appPath + @"\GeoPath\" + datumPar.HGridFile;
                    }
                    else if (File.Exists(appPath + @"\data\" + datumPar.HGridFile))
                    {
                        datumPar.pHFixGrid.FilePath = appPath + @"\data\" + datumPar.HGridFile;
                    }

                    if (File.Exists(datumPar.pHFixGrid.FilePath))
                    {
                        // B84 and L84 are passed unchanged to the grid interpolation, and its
                        // result is returned as the correction.
                        return Grid.GridFixHeight(datumPar.pHFixGrid, B84, L84);
                    }
                }
            }
            return 0;
        }

        public static string GetAppPath()
        {
            Match sm = Regex.Match(Assembly.GetExecutingAssembly().GetName().CodeBase.Replace("/", @"\"), @"(?<=file:\\\\\\|^)(?:[^\\]+)?(\\[^\\]+)+(?=\\[^\\]+)");
            // A CodeBase the pattern cannot match throws instead of returning an empty path.
            if (!sm.Success) throw new Exception("Get execute path error.Can not run on this system.");
            // The trailing backslash lets callers append folder or file names directly.
            return sm.Value + @"\";
        }    

    }
}
