/*
 * Converts a point between a source frame and a local frame in a Windows Forms dialog, and also
 * tests how a seven-parameter transform splits into two chained stages. The user enters the source
 * point as Cartesian XYZ, geodetic BLH or plane coordinates, and GetBLHValue turns that entry into
 * geodetic and Cartesian values held in the suffix-1 fields. One button projects straight to the
 * local datum. The other button runs Proceed, which splits the datum's seven parameters around a
 * fixed second stage and applies both stages in turn. Both paths write the suffix-2 fields and
 * then call UpdateLocal to show them in the chosen output form. Datum, ellipsoid tables and the
 * angle-format codes live in the shared Document.Instance. The form settings are saved to
 * CoordSettings.txt on close and read back on load, in the same line order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using Algorithm;
using QUADATIA.CoordLib;

namespace CoordTool
{
    /// <summary>
    /// Form that holds the input and output coordinate state, the conversion handlers and the
    /// random seven-parameter test.
    /// </summary>
    public class frmCORSConvert : System.Windows.Forms.Form
    {
        #region controls
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem btFile;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Radio group 1 selects how the input boxes tbV11..tbV13 are read and shown, and radio
        /// group 2 does the same for the output boxes tbV21..tbV23.
        /// </summary>
        private System.Windows.Forms.RadioButton rbxyh1;
        private System.Windows.Forms.RadioButton rbBLH1;
        private System.Windows.Forms.RadioButton rbXYZ1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbxyh2;
        private System.Windows.Forms.RadioButton rbXYZ2;
        private System.Windows.Forms.RadioButton rbBLH2;
        /// <summary>
        /// Angle display style for the input side; its index is mapped to the code stored in
        /// Document.DMSstrIndex1.
        /// </summary>
        private System.Windows.Forms.ComboBox cbAngleType1;
        private System.Windows.Forms.Label lb11;
        private System.Windows.Forms.Label lb13;
        private System.Windows.Forms.Label lb12;
        private System.Windows.Forms.Button btBLH2xyh;
        private System.Windows.Forms.ComboBox cbAngleType2;
        private System.Windows.Forms.Label lb22;
        private System.Windows.Forms.Label lb23;
        private System.Windows.Forms.Label lb21;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Variable
        //-----决定坐标解算参数已被设置----
        public bool IsParaset = false;
        //----坐标输出或输入------
        public double x1 = 0;
        /// <summary>
        /// Suffix-1 fields hold the input point in three forms: plane x1/y1/h1, geodetic B1/L1/H1
        /// (as returned by Coord.GetRadian) and Cartesian X1/Y1/Z1. GetBLHValue fills them and
        /// UpdateSource shows them.
        /// </summary>
        public double y1 = 0;
        public double h1 = 0;
        public double B1 = 0;
        public double L1 = 0;
        public double H1 = 0;
        public double X1 = 0;
        public double Y1 = 0;
        public double Z1 = 0;

        /// <summary>
        /// Suffix-2 fields hold the output point in the same three forms; the conversion handlers
        /// fill them and UpdateLocal shows them.
        /// </summary>
        public double x2 = 0;
        public double y2 = 0;
        public double h2 = 0;
        public double B2 = 0;
        public double L2 = 0;
        public double H2 = 0;
        public double X2 = 0;
        public double Y2 = 0;
        public double Z2 = 0;

        /// <summary>
        /// The constructor points all three paths at the same GeoPath folder beside the executable;
        /// LoadEllipsoidnDatum reads Ellipse.csv from SysPath.
        /// </summary>
        public string GeoPath = "";
        public string SysPath = "";
        public string ProjectPath = "";

        /// <summary>
        /// Set to true while Form1_Load restores saved settings.
        /// </summary>
        private bool Formloading = false;
        /// <summary>
        /// Their meaning depends on the checked radio button; the label text and InputType are
        /// switched to match by UpdateSource and UpdateLocal.
        /// </summary>
        QUADATIA.CoordSetCE.QUADATIATextBox tbV11;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV13;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV12;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV23;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV22;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV21;
        private TabControl tabControl1;
        private TabPage tabPage1;
        /// <summary>
        /// tbA, tbA2 and tbA1 show a single transform, the second stage and the computed first
        /// stage; lberror shows the round-trip difference from tbTest_Click.
        /// </summary>
        private Button btMakeRand7Para;
        private TextBox tbA2;
        private TextBox tbA;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox tbA1;
        private Label lberror;
        private Button btCORSConvert;
        /// <summary>
        /// In the random test, Par1 is computed so that applying Par1 and then Par2 reproduces
        /// Par0; btCORSConvert_Click also reuses Par2 as its fixed second stage.
        /// </summary>
        private QUADATIASevenPar Par0, Par1, Par2;
        #endregion

        /// <summary>
        /// Paths must be set before LoadEllipsoidnDatum runs, because it reads from SysPath,
        /// GeoPath and ProjectPath.
        /// </summary>
        public frmCORSConvert()
        {
            InitializeComponent();
            // Keeps everything up to and including the last backslash, giving the executable's
            // folder with a trailing separator.
            string AppPath = System.Windows.Forms.Application.ExecutablePath;
            AppPath = AppPath.Substring(0, AppPath.LastIndexOf("\\") + 1);
            GeoPath = AppPath + @"GeoPath\";
            SysPath = AppPath + @"GeoPath\";
            ProjectPath = AppPath + @"GeoPath\";
            // Uses whatever DatumName Document.Instance holds at construction; Form1_Load may
            // change the name later but does not reload the ellipsoid table.
            LoadEllipsoidnDatum();
        }

        /// <summary>
        /// 窗体打开时，读取参数设置文件，并应用
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Setting SelectedIndex and Checked below fires the change handlers, which redraw the
            // boxes before the saved texts are written over them.
            Formloading = true;

            cbAngleType2.Visible = false;
            int item1 = 0, item2 = 0;
            //-----从参数文件中读取参数
            string AppPath = System.Windows.Forms.Application.ExecutablePath;
            AppPath = AppPath.Substring(0, AppPath.LastIndexOf("\\") + 1);
            // With no settings file, the designer defaults stay: BLH input and plane output.
            if (System.IO.File.Exists(AppPath + @"CoordSettings.txt") == false) return;
            System.IO.StreamReader sr = new System.IO.StreamReader(AppPath + @"CoordSettings.txt");
            try
            {
                // Document reads its own block first, so the lines below start right after it; the
                // read order must match the write order in frmMain_FormClosing.
                Document.Instance.Read(sr);
                //注意这里i的大小根据界面的改变随时注意修改，以存入时的大小为准
                int index1 = int.Parse(sr.ReadLine());
                // Codes 1 and 2 mean XYZ and BLH; any other number falls back to plane
                // coordinates.
                int index2 = int.Parse(sr.ReadLine());
                item1 = int.Parse(sr.ReadLine());
                item2 = int.Parse(sr.ReadLine());
                // An index outside the combo's item range throws and lands in the catch, leaving
                // the remaining fields as they were.
                cbAngleType1.SelectedIndex = item1;
                cbAngleType2.SelectedIndex = item2;
                if (index1 == 1) this.rbXYZ1.Checked = true;
                else if (index1 == 2) this.rbBLH1.Checked = true;
                else this.rbxyh1.Checked = true;
                if (index2 == 1) this.rbXYZ2.Checked = true;
                else if (index2 == 2) this.rbBLH2.Checked = true;
                else this.rbxyh2.Checked = true;
                // The texts are restored as saved; they are only parsed when a conversion runs.
                tbV11.Text = sr.ReadLine();
                tbV12.Text = sr.ReadLine();
                tbV13.Text = sr.ReadLine();
                tbV21.Text = sr.ReadLine();
                tbV22.Text = sr.ReadLine();
                tbV23.Text = sr.ReadLine();

                // A matching .dam file replaces the datum parameters. If it is missing, the
                // parameters loaded by the constructor stay in place.
                Document.Instance.DatumName = sr.ReadLine();
                if (System.IO.File.Exists(GeoPath + "\\" + Document.Instance.DatumName + ".dam"))
                {
                    bool suc = true;
                    Document.Instance.myDatumPar = DatumReader.ReadDatumPar(GeoPath + "\\" + Document.Instance.DatumName + ".dam", ref suc, GeoPath);
                    // A failed read resets to default parameters and clears the name, so the stale
                    // name is not saved again on close.
                    if (!suc)
                    {
                        Document.Instance.myDatumPar = new QUADATIADatumPar();
                        MessageBox.Show(Document.Instance.DatumName + CoordTool.Properties.Resources.strFailedtoRead);
                        Document.Instance.DatumName = "";
                    }
                }

            }
            catch (Exception ex)
            {
                // Any parse or read error is only reported; settings read before the failure stay
                // applied, and the reader is still closed in finally.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                sr.Close();
            }
            Formloading = false;
        }

        #region ---设置椭球与坐标转换参数
        /// <summary>
        /// 打开通用坐标设置窗体
        /// </summary>
        private void btCoordPara_Click(object sender, EventArgs e)
        {
            // The shared frmCoord dialog is loaded with the current paths, datum name and
            // parameter objects before it is shown.
            frmCoord.Instance.ctlCoord.ProjPath = this.ProjectPath;
            frmCoord.Instance.ctlCoord.SysPath = this.SysPath;
            frmCoord.Instance.ctlCoord.GeoPath = this.GeoPath;

            frmCoord.Instance.ctlCoord.DatumName = Document.Instance.DatumName;
            frmCoord.Instance.ctlCoord.tempPar = Document.Instance.myTempPar;
            frmCoord.Instance.ctlCoord.datumPar = Document.Instance.myDatumPar;

            // InitControl and ShowDatum must run after the values above are assigned, so the
            // dialog displays the current datum.
            frmCoord.Instance.ctlCoord.InitControl();
            frmCoord.Instance.ctlCoord.ShowDatum();
            if (DialogResult.OK == frmCoord.Instance.ShowDialog())
            {
                // Takes a clone, so later edits in the dialog do not change Document's parameters
                // until OK is pressed again.
                Document.Instance.myDatumPar = (QUADATIADatumPar)frmCoord.Instance.ctlCoord.datumPar.Clone();

                Document.Instance.DatumName = frmCoord.Instance.ctlCoord.DatumName;

                this.Text = Document.Instance.DatumName;
                // Both conversion buttons refuse to run until this flag is set, and only this
                // handler sets it, so the dialog must be confirmed once in every session.
                IsParaset = true;
            }
        }
        #endregion

        /// <summary>
        /// 坐标转换
        /// </summary>
        private void btBLH2xyh_Click(object sender, EventArgs e)
        {
            // Without confirmed parameters, the user is prompted and nothing is converted.
            if (!IsParaset)
            {
                System.Windows.Forms.MessageBox.Show(CoordTool.Properties.Resources.strPleaseSetPara);
            }
            else
            {
                try
                {
                    // Any parse failure in the input boxes is reported as invalid input, and the
                    // output fields stay unchanged.
                    GetBLHValue();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(CoordTool.Properties.Resources.strInvalidInput);
                    return;
                }

                // Fills both the plane result (x2, y2, h2) and the geodetic result (B2, L2, H2) on
                // the local side in one call.
                Coord.BLHtoxyh(Document.Instance.myDatumPar, Document.Instance.myTempPar, B1, L1, H1, ref x2, ref y2, ref h2, ref B2, ref L2, ref H2);

                //高程不做投影变形的转换
                H2 = h2;

                // H2 has just been replaced by h2, so the Cartesian output uses the same height as
                // the plane output; X2..Z2 are on the local ellipsoid.
                Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, B2, L2, H2, ref X2, ref Y2, ref Z2);
                // All three output forms are now filled, so switching the output radio later only
                // reformats them without converting again.
                UpdateLocal();
            }
        }


        /// <summary>
        /// 读取经纬度转换需要的信息
        /// </summary>
        public void GetBLHValue()
        {
            // Every branch ends with B1/L1/H1 and X1/Y1/Z1 on the source ellipsoid, so callers can
            // use either form. double.Parse throws on non-numeric text, and the callers catch
            // that.
            if (rbXYZ1.Checked)
            {
                X1 = double.Parse(tbV11.Text);
                Y1 = double.Parse(tbV12.Text);
                Z1 = double.Parse(tbV13.Text);
                // XYZ input: geodetic values are derived from Cartesian values using the source
                // ellipsoid's A and F.
                Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, X1, Y1, Z1, ref B1, ref L1, ref H1);
            }
            else if (rbBLH1.Checked)
            {
                // The text is read in the format chosen by Document.DMSstrIndex1, the same code
                // used to display it.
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
                // Plane input: inverse projection with the datum's projection model, the PPs
                // parameters and the North/Eath offsets.
                Coord.xtoB((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                    Document.Instance.myDatumPar.PPs, x1, y1, h1, ref B1, ref L1, ref H1,
                    Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                //高程不做投影变形的转换
                H1 = h1;
                
                // H1 was reset to the entered h1 first, so the Cartesian result uses the height as
                // typed.
                Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, B1, L1, H1, ref X1, ref Y1, ref Z1);
            }
        }
        /// <summary>
        /// 读取当地平面坐标转换需要的信息
        /// </summary>
        public void GetxyhValue()
        {
            // Reverse of GetBLHValue for the output boxes: it fills B2/L2/H2 and x2/y2/h2 from
            // whichever form is entered, all on the local ellipsoid.
            if (rbXYZ2.Checked)
            {
                X2 = double.Parse(tbV21.Text);
                Y2 = double.Parse(tbV22.Text);
                Z2 = double.Parse(tbV23.Text);
                Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, X2, Y2, Z2, ref B2, ref L2, ref H2);
                // H2 is passed by ref, so the projection may adjust it; h2 then copies the result.
                Coord.Btox((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs, B2, L2, ref H2, ref x2, ref y2,
                    Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                // Keeps the plane height equal to the geodetic height.
                h2 = H2;


            }
            else if (rbBLH2.Checked)
            {
                B2 = Coord.GetRadian(Document.DMSstrIndex2, tbV21.Text, true);
                L2 = Coord.GetRadian(Document.DMSstrIndex2, tbV22.Text, true);
                H2 = double.Parse(tbV23.Text);
                Coord.Btox((Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs, B2, L2, ref H2, ref x2, ref y2,
                    Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                h2 = H2;
                
            }
            else
            {
                // Plane entry is only parsed; no geodetic or Cartesian values are derived here.
                x2 = double.Parse(tbV21.Text);
                y2 = double.Parse(tbV22.Text);
                h2 = double.Parse(tbV23.Text);
            }
        }

        /// <summary>
        /// 坐标转换后，更新显示
        /// </summary>
        public void UpdateLocal()
        {
            // Both boxes are set back to Text every time; only the BLH branch changes them to
            // Latitude/Longitude or Numeric.
            tbV21.InputType = QUADATIA.CoordSetCE.InputType.Text;
            tbV22.InputType = QUADATIA.CoordSetCE.InputType.Text;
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
                // Only angle code 3 uses the Latitude/Longitude input types; the other codes use
                // Numeric.
                if (Document.DMSstrIndex2 == 3)
                {
                    tbV21.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
                    tbV22.InputType = QUADATIA.CoordSetCE.InputType.Longitude;
                }
                else
                {
                    tbV21.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
                    tbV22.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
                }
                // Formats the stored angles in the style given by DMSstrIndex2; the bool argument
                // is true for B and false for L. Linear values use "f4", e.g. 12.3 shows as
                // 12.3000.
                tbV21.Text = Coord.RadianStrOut(Document.DMSstrIndex2, B2, true);
                tbV22.Text = Coord.RadianStrOut(Document.DMSstrIndex2, L2, false);
                tbV23.Text = H2.ToString("f4");
                lb21.Text = "B:";
                lb22.Text = "L:";
                lb23.Text = "H:";
                cbAngleType2.Visible = true;
            }
            else
            {
                tbV21.Text = x2.ToString("f4");
                tbV22.Text = y2.ToString("f4");
                tbV23.Text = h2.ToString("f4");
                lb21.Text = "N:";
                lb22.Text = "E:";
                lb23.Text = "U:";
                cbAngleType2.Visible = false;
            }
        }
        /// <summary>
        /// 坐标转换后，更新显示
        /// </summary>
        public void UpdateSource()
        {
            // Mirrors UpdateLocal for the input side, using DMSstrIndex1 and the suffix-1 fields.
            tbV11.InputType = QUADATIA.CoordSetCE.InputType.Text;
            tbV12.InputType = QUADATIA.CoordSetCE.InputType.Text;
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
                // Only angle code 3 uses the Latitude/Longitude input types; the other codes use
                // Numeric.
                if (Document.DMSstrIndex1 == 3)
                {
                    tbV11.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
                    tbV12.InputType = QUADATIA.CoordSetCE.InputType.Longitude;
                }
                else
                {
                    tbV11.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
                    tbV12.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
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
                lb13.Text = "U:";
                cbAngleType1.Visible = false;
            }
        }

        #region 选择输入什么样的坐标或经纬度
        /// <summary>
        /// CheckedChanged fires for the button that loses its check and for the one that gains it,
        /// so a switch redraws twice; the second redraw uses the new mode.
        /// </summary>
        private void rbXYZ1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSource();
        }
        private void rbBLH1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSource();
        }
        private void rbxyh1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSource();
        }
        #endregion

        #region 选择输出什么样的坐标或经纬度
        /// <summary>
        /// Redraws only: output values are reformatted from the last computed fields and are not
        /// converted again.
        /// </summary>
        private void rbXYZ2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLocal();
        }
        private void rbBLH2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLocal();
        }
        private void rbxyh2_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLocal();
        }
        #endregion

        #region 设置角度标识
        /// <summary>
        /// Maps combo positions 0..5 to codes 3, 4, 5, 7, 1, 8; for example, position 3 stores 7.
        /// An index outside 0..5, such as -1, leaves the previous code.
        /// </summary>
        private void cbAngleType1_SelectedIndexChanged(object sender, EventArgs e)
        {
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
            // Redrawing reformats the current B1/L1 in the new style, so the text stays in the
            // same format that GetBLHValue will parse.
            UpdateSource();
        }
        /// <summary>
        /// Same mapping for the output side, stored in DMSstrIndex2 and followed by a redraw of the
        /// output boxes.
        /// </summary>
        private void cbAngleType2_SelectedIndexChanged(object sender, EventArgs e)
        {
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
        #endregion

        /// <summary>
        /// 窗体关闭时，保存坐标转换的基本设置
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An exception is only shown; the form still closes because the close is not
            // cancelled.
            try
            {
                string AppPath = System.Windows.Forms.Application.ExecutablePath;
                AppPath = AppPath.Substring(0, AppPath.LastIndexOf("\\") + 1);
                // Overwrites the settings file in full on every close.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(AppPath + @"CoordSettings.txt");

                Document.Instance.Save(sw);

                // Writes 1 for XYZ, 2 for BLH and 3 for plane; Form1_Load treats 3 as its default
                // case.
                if (rbXYZ1.Checked) sw.WriteLine("1");
                else if (rbBLH1.Checked) sw.WriteLine("2");
                else sw.WriteLine("3");
                if (rbXYZ2.Checked) sw.WriteLine("1");
                else if (rbBLH2.Checked) sw.WriteLine("2");
                else sw.WriteLine("3");
                // Saves the combo positions, not the mapped codes; on load, setting the positions
                // runs the mapping again.
                sw.WriteLine(cbAngleType1.SelectedIndex.ToString());
                sw.WriteLine(cbAngleType2.SelectedIndex.ToString());
                sw.WriteLine(tbV11.Text);
                sw.WriteLine(tbV12.Text);
                sw.WriteLine(tbV13.Text);
                sw.WriteLine(tbV21.Text);
                sw.WriteLine(tbV22.Text);
                sw.WriteLine(tbV23.Text);
                sw.WriteLine(Document.Instance.DatumName);
                // The last line is the datum name, which Form1_Load uses to find the .dam file.
                sw.Close();

            }
            catch (Exception ex)
            {
                // Any write error is only reported, so the previous settings may be lost or left
                // incomplete.
                MessageBox.Show(ex.Message);
            }
        }

        #region ---七参数读写方法
        /// <summary>
        /// Fills the ellipsoid table that SouceEllips and LocalEllips index everywhere in this
        /// form, then loads the project datum. On failure the datum becomes default parameters and
        /// false is returned.
        /// </summary>
        public bool LoadEllipsoidnDatum()
        {
            bool suc = true;
            string ellipsefile = SysPath + @"\Ellipse.csv";
            // Every later pEllipser[...] lookup depends on this table containing the indices named
            // by the datum.
            Document.Instance.myTempPar.pEllipser = DatumReader.ReadEllipses(ellipsefile);
            Document.Instance.myDatumPar = DatumReader.ReadProjectDatumPar(GeoPath, ProjectPath, Document.Instance.DatumName, ref suc);
            if (!suc)
            {
                // Keeps myDatumPar non-null after a failed read, so later lookups can still run.
                Document.Instance.myDatumPar = new QUADATIADatumPar();
            }
            return suc;
        }

        #endregion


        private void btMakeRand7Para_Click(object sender, EventArgs e)
        {
            // Each value below is a random draw scaled into a range and rounded by formatting; for
            // example, 0.73 * 1000 - 500 = 230, stored as 230.000.
            Random r = new Random(System.Environment.TickCount);
            //Par0
            Par0.DX = double.Parse(((r.NextDouble() * 1000 - 500)).ToString("f3"));
            Par0.DY = double.Parse(((r.NextDouble() * 1000 - 500)).ToString("f3"));
            Par0.DZ = double.Parse(((r.NextDouble() * 1000 - 500)).ToString("f3"));
            Par0.sWX = double.Parse(((r.NextDouble() * 1000 - 50)).ToString("f3"));
            Par0.sWY = double.Parse(((r.NextDouble() * 1000 - 50)).ToString("f3"));
            Par0.sWZ = double.Parse(((r.NextDouble() * 1000 - 50)).ToString("f3"));
            Par0.K = double.Parse(((r.NextDouble() * 100 - 50)).ToString("f3"));
            tbA.Text = Par0.GetString2();
            //Par2
            Par2.DX = double.Parse(((r.NextDouble() * 1000 - 500)).ToString("f0"));
            Par2.DY = double.Parse(((r.NextDouble() * 1000 - 500)).ToString("f0"));
            Par2.DZ = double.Parse(((r.NextDouble() * 1000 - 500)).ToString("f0"));
            Par2.sWX = 0;
            Par2.sWY = 0;
            Par2.sWZ = 0;
            Par2.K = double.Parse(((r.NextDouble() * 100 - 50)).ToString("f1"));
            tbA2.Text = Par2.GetString2();
            // The step below finds the first stage such that applying it and then the second stage
            // gives the same A and shift as Par0.
            Matrix A0 = GetA(Par0);
            Matrix A2 = GetA(Par2);
            // A2⁻¹·A0, so that A2·A1 = A0.
            Matrix A1 = A2.InvertGaussJordan() * A0;
            Matrix DX0 = GetDX(Par0);
            Matrix DX2 = GetDX(Par2);
            // A2⁻¹·(DX0 − DX2), so that DX2 + A2·DX1 = DX0.
            Matrix DX1 = A2.InvertGaussJordan() * (DX0 - DX2);
            Par1.DX = DX1[0, 0];
            Par1.DY = DX1[1, 0];
            Par1.DZ = DX1[2, 0];
            // The rotations are taken from the antisymmetric part of A1, matching the layout built
            // by GetA, where A[1,2] = WX and A[2,1] = −WX.
            Par1.WX = (A1[1, 2] - A1[2, 1]) / 2;
            Par1.WY = (-(A1[0, 2] - A1[2, 0])) / 2;
            Par1.WZ = (-(A1[1, 0] - A1[0, 1])) / 2;
            // The scale is the mean diagonal minus 1, in millionths; for example, a diagonal of
            // 1.000002 gives K = 2.
            Par1.K = ((A1[0, 0] + A1[1, 1] + A1[2, 2]) / 3 - 1) * 1E6;

            tbA1.Text = Par1.GetString2();

            // Runs the round-trip check right away, so lberror reflects the new random parameters.
            tbTest_Click(sender, e);
        }

        /// <summary>
        /// Transforms one fixed Cartesian point by Par0 alone and by Par1 followed by Par2, and
        /// shows the difference between the two results.
        /// </summary>
        private void tbTest_Click(object sender, EventArgs e)
        {
            // Fixed test point used by every run, so the differences can be compared between runs.
            double X = -2830150.69980726;
            double Y = 4651464.60821399;
            double Z = 3310769.60757431;
            double X1 = X;
            double Y1 = Y;
            double Z1 = Z;

            // Works on copies, because the call changes its ref arguments in place.
            Coord.XtoX_Bursa_Simple__(Par0, ref X1, ref Y1, ref Z1);
            double X2 = X;
            double Y2 = Y;
            double Z2 = Z;
            // The first stage must be applied before the second; that is the order Get7Par solves
            // for.
            Coord.XtoX_Bursa_Simple__(Par1, ref X2, ref Y2, ref Z2);
            Coord.XtoX_Bursa_Simple__(Par2, ref X2, ref Y2, ref Z2);

            // The difference between the chained result and the single-transform result, shown to
            // five decimals.
            X = X2 - X1;
            Y = Y2 - Y1;
            Z = Z2 - Z1;
            lberror.Text = "dX=" + X.ToString("f5") + "  dY=" + Y.ToString("f5") + "  dZ=" + Z.ToString("f5");
        }

        /// <summary>
        /// Builds the linear matrix with 1 + K·1e-6 on the diagonal and the small-angle rotations
        /// WX/WY/WZ off the diagonal; Get7Par and the random test invert and combine these
        /// matrices.
        /// </summary>
        private Matrix GetA(QUADATIASevenPar sPar)
        {
            Matrix A = new Matrix(3, 3);
            // K = 3 gives 1.000003.
            A[0, 0] = 1 + sPar.K * 1E-6;
            A[0, 1] = sPar.WZ;
            A[0, 2] = -sPar.WY;
            A[1, 0] = -sPar.WZ;
            A[1, 1] = 1 + sPar.K * 1E-6;
            A[1, 2] = +sPar.WX;
            A[2, 0] = sPar.WY;
            A[2, 1] = -sPar.WX;
            A[2, 2] = 1 + sPar.K * 1E-6;
            return A;
        }

        /// <summary>
        /// Column vector of the three shifts, used together with GetA.
        /// </summary>
        private Matrix GetDX(QUADATIASevenPar sPar)
        {
            Matrix A = new Matrix(3, 1);
            A[0, 0] = sPar.DX;
            A[1, 0] = sPar.DY;
            A[2, 0] = sPar.DZ;
            return A;
        }

        /// <summary>
        /// Derives the executable's folder from the assembly CodeBase URI, with slashes turned into
        /// backslashes, and returns it with a trailing backslash. If the pattern does not match, it
        /// throws.
        /// </summary>
        public static string GetAppPath()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // The lookbehind drops the file-URI prefix, and the lookahead drops the final segment,
            // which is the file name.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(asm.GetName().CodeBase.Replace(@"/", @"\"), @"(?<=file:\\\\\\|^)(?:[^\\]+)?(\\[^\\]+)+(?=\\[^\\]+)");
            if (!match.Success)
                throw new Exception("Get execute path error.Can not run on this system.");
            return match.Value + @"\";
        }

        /// <summary>
        /// Same guard and input stage as btBLH2xyh_Click, then it runs the split transform through
        /// Proceed.
        /// </summary>
        private void btCORSConvert_Click(object sender, EventArgs e)
        {
            if (!IsParaset)
            {
                System.Windows.Forms.MessageBox.Show(CoordTool.Properties.Resources.strPleaseSetPara);
            }
            else
            {
                try
                {
                    GetBLHValue();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(CoordTool.Properties.Resources.strInvalidInput);
                    return;
                }

                // Fixed second stage: 100-unit shifts, zero rotation and a scale of 1. It
                // overwrites the random-test Par2.
                Par2.DX = 100;
                Par2.DY = 100;
                Par2.DZ = 100;
                Par2.sWX = 0;
                Par2.sWY = 0;
                Par2.sWZ = 0;
                Par2.K = 1;
                // Passes Document's own datum and tables, so the Document.Instance lookups inside
                // Proceed refer to the same objects.
                Proceed(Document.Instance.myDatumPar, Document.Instance.myTempPar, Par2, B1, L1, H1);
            }
        }

        public void Proceed(QUADATIADatumPar datumPar, QUADATIATempPar tempPar,QUADATIASevenPar par2, double B, double L, double H)
        {
            // Proceed converts the input to Cartesian, applies the grid height correction when the
            // datum's height model is 3, splits the datum's SPs around par2, applies both stages
            // and writes every output form.
            double X = 0, Y = 0, Z = 0;
            // Geodetic to Cartesian on the source ellipsoid.
            Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A,
                Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                B, L, H, ref X, ref Y, ref Z);
            //7参数转换
            double X84 = X;
            double Y84 = Y;
            double Z84 = Z;
            // Both ellipsoids, the datum and par2 are passed; GetShift writes its results back
            // into X84/Y84/Z84 through the out parameters.
            CORSTrans.GetShift(GetAppPath(), Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A,
                Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A,
                Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                datumPar, X84, Y84, Z84, out X84, out Y84, out Z84, par2);
            // Only height model 3 corrects the height; other models keep H as entered.
            if (datumPar.HeightModel == 3)
            {
                //本地椭球分高方式
                double deltaH = GetDeltaH(datumPar, B, L);
                // Height that X, Y and Z reach on the local ellipsoid after the datum's own
                // transform.
                double localh = GetLocalH(datumPar, tempPar, X, Y, Z);
                // Example: deltaH = 2.0, localh = 105.0 and H = 100.0 give deltaglobal = 7.0, so H
                // becomes 93.0 and the point is rebuilt in Cartesian form.
                double deltaglobal = deltaH + (localh - H);
                H -= deltaglobal;
                Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                    B, L, H, ref X, ref Y, ref Z);
            }

            // First stage chosen so that sPare followed by par2 gives the datum's SPs in the GetA
            // form.
            QUADATIASevenPar sPare = Get7Par(datumPar.SPs, par2);
            //测试转换
            tbA.Text = Document.Instance.myDatumPar.SPs.GetString2();
            tbA2.Text = par2.GetString2();
            tbA1.Text = sPare.GetString2();
            // The order matters: sPare first, then par2, as Get7Par assumes.
            Coord.XtoX(Coord.ConvertEnum.ConvertMode_7Parameter, sPare, ref X, ref Y, ref Z);
            Coord.XtoX(Coord.ConvertEnum.ConvertMode_7Parameter, par2, ref X, ref Y, ref Z);

            //从三参数或者七参数改正后的坐标到二维
            Coord.XtoB(tempPar.pEllipser[datumPar.LocalEllips].A, tempPar.pEllipser[datumPar.LocalEllips].F,
                X, Y, Z, ref B2, ref L2, ref h2);
            // Projects to plane coordinates on the local ellipsoid; h2 is passed by ref and may be
            // adjusted.
            Coord.Btox((Coord.ProjectionEnum)datumPar.ProjModel,
                    tempPar.pEllipser[datumPar.LocalEllips].A,
                    tempPar.pEllipser[datumPar.LocalEllips].F,
                    datumPar.PPs, B2, L2, ref h2, ref x2, ref y2,
                    datumPar.PPs.North, datumPar.PPs.Eath);
            // The geodetic output height is taken from the plane height, so the Cartesian output
            // below uses it too.
            H2 = h2;
            // Fills X2..Z2 so that every output form is available to UpdateLocal.
            Coord.BtoX(tempPar.pEllipser[datumPar.LocalEllips].A, tempPar.pEllipser[datumPar.LocalEllips].F, B2, L2, H2, ref X2, ref Y2, ref Z2);
            UpdateLocal();

        }
        /// <summary>
        /// Returns the first stage whose matrix is A2⁻¹·A0 and whose shift is A2⁻¹·(DX0 − DX2);
        /// applying it and then Par2 gives Par0's matrix and shift. Rotation and scale are read
        /// back as in the random test.
        /// </summary>
        public QUADATIASevenPar Get7Par(QUADATIASevenPar Par0, QUADATIASevenPar Par2)
        {
            QUADATIASevenPar Par1 = new QUADATIASevenPar();
            Matrix A0 = GetA(Par0);
            Matrix A2 = GetA(Par2);
            // A2 must be invertible; with small rotations and K near zero, its diagonal stays
            // close to 1.
            Matrix A1 = A2.InvertGaussJordan() * A0;
            Matrix DX0 = GetDX(Par0);
            Matrix DX2 = GetDX(Par2);
            // The shift difference is also rotated back by A2⁻¹, because A2 acts on the output of
            // the first stage.
            Matrix DX1 = A2.InvertGaussJordan() * (DX0 - DX2);
            Par1.DX = DX1[0, 0];
            Par1.DY = DX1[1, 0];
            Par1.DZ = DX1[2, 0];
            // Reads WX, WY and WZ from the antisymmetric entries of A1.
            Par1.WX = (A1[1, 2] - A1[2, 1]) / 2;
            Par1.WY = (-(A1[0, 2] - A1[2, 0])) / 2;
            Par1.WZ = (-(A1[1, 0] - A1[0, 1])) / 2;
            // Scale from the mean diagonal; a mean of 1.0000015 gives K = 1.5.
            Par1.K = ((A1[0, 0] + A1[1, 1] + A1[2, 2]) / 3 - 1) * 1E6;
            return Par1;
        }

        /// <summary>
        /// Returns the grid height correction at B84/L84, or 0 when the model is not 3, the file
        /// name is unusable or no grid file is found.
        /// </summary>
        private double GetDeltaH(QUADATIADatumPar datumPar, double B84, double L84)
        {
            if (datumPar.HeightModel == 3)
            {
                // The name must be non-empty, longer than four characters and contain a dot after
                // its first character, e.g. "geoid.ggf".
                if (datumPar.HGridFile != "" && datumPar.HGridFile.Length > 4 && datumPar.HGridFile.IndexOf('.') > 0)
                {
                    string AppPath = GetAppPath();
                    // The last three characters, in upper case, choose the grid model; for example
                    // "GGF" gives 2. Other extensions leave the previous model.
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

                    // Looks in GeoPath first, then in data, both under the application folder.
                    if (System.IO.File.Exists(AppPath + "\\GeoPath\\" + datumPar.HGridFile))
                    {
                        datumPar.pHFixGrid.FilePath = AppPath + "\\GeoPath\\" + datumPar.HGridFile;
                    }
                    else if (System.IO.File.Exists(AppPath + "\\data\\" + datumPar.HGridFile))
                    {
                        datumPar.pHFixGrid.FilePath = AppPath + "\\data\\" + datumPar.HGridFile;
                    }

                    // If neither folder has the file, FilePath keeps whatever it held before, and
                    // that path is checked instead.
                    if (System.IO.File.Exists(datumPar.pHFixGrid.FilePath))
                    {
                        return Grid.GridFixHeight(datumPar.pHFixGrid, B84, L84);
                    }
                }
            }
            // A zero correction means the height is left unchanged in Proceed.
            return 0;
        }

        /// <summary>
        /// Applies the datum's configured transform mode with SPs to a copy of the Cartesian point,
        /// converts it on the local ellipsoid and returns only the height.
        /// </summary>
        private double GetLocalH(QUADATIADatumPar datumPar, QUADATIATempPar tempPar, double X84, double Y84, double Z84)
        {
            double X = X84;
            double Y = Y84;
            double Z = Z84;
            double B = 0, L = 0, H = 0;
            //服务器参数
            Coord.XtoX((Coord.ConvertEnum)datumPar.ConvertModel, datumPar.SPs, ref X, ref Y, ref Z);
            Coord.XtoB(tempPar.pEllipser[datumPar.LocalEllips].A, tempPar.pEllipser[datumPar.LocalEllips].F, X, Y, Z, ref B, ref L, ref H);
            return H;
        }

        /// <summary>
        /// Releases designer components, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls from resources and wires their handlers. The file menu
        /// item opens the parameter dialog, rbBLH1 and rbxyh2 start checked, and Load and
        /// FormClosing restore and save the settings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCORSConvert));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.btFile = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbAngleType1 = new System.Windows.Forms.ComboBox();
            this.tbV13 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbV12 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.lb12 = new System.Windows.Forms.Label();
            this.lb13 = new System.Windows.Forms.Label();
            this.rbxyh1 = new System.Windows.Forms.RadioButton();
            this.lb11 = new System.Windows.Forms.Label();
            this.rbBLH1 = new System.Windows.Forms.RadioButton();
            this.rbXYZ1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbV23 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.lb22 = new System.Windows.Forms.Label();
            this.tbV22 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.cbAngleType2 = new System.Windows.Forms.ComboBox();
            this.tbV21 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.lb23 = new System.Windows.Forms.Label();
            this.rbxyh2 = new System.Windows.Forms.RadioButton();
            this.lb21 = new System.Windows.Forms.Label();
            this.rbXYZ2 = new System.Windows.Forms.RadioButton();
            this.rbBLH2 = new System.Windows.Forms.RadioButton();
            this.btBLH2xyh = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btCORSConvert = new System.Windows.Forms.Button();
            this.lberror = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbA1 = new System.Windows.Forms.TextBox();
            this.tbA = new System.Windows.Forms.TextBox();
            this.tbA2 = new System.Windows.Forms.TextBox();
            this.btMakeRand7Para = new System.Windows.Forms.Button();
            this.tbV11 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btFile});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // btFile
            // 
            this.btFile.BackColor = System.Drawing.Color.Transparent;
            this.btFile.Name = "btFile";
            resources.ApplyResources(this.btFile, "btFile");
            this.btFile.Click += new System.EventHandler(this.btCoordPara_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbAngleType1);
            this.groupBox1.Controls.Add(this.tbV13);
            this.groupBox1.Controls.Add(this.tbV12);
            this.groupBox1.Controls.Add(this.tbV11);
            this.groupBox1.Controls.Add(this.lb12);
            this.groupBox1.Controls.Add(this.lb13);
            this.groupBox1.Controls.Add(this.rbxyh1);
            this.groupBox1.Controls.Add(this.lb11);
            this.groupBox1.Controls.Add(this.rbBLH1);
            this.groupBox1.Controls.Add(this.rbXYZ1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbAngleType1
            // 
            this.cbAngleType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAngleType1, "cbAngleType1");
            this.cbAngleType1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAngleType1.FormattingEnabled = true;
            this.cbAngleType1.Items.AddRange(new object[] {
            resources.GetString("cbAngleType1.Items"),
            resources.GetString("cbAngleType1.Items1"),
            resources.GetString("cbAngleType1.Items2"),
            resources.GetString("cbAngleType1.Items3"),
            resources.GetString("cbAngleType1.Items4"),
            resources.GetString("cbAngleType1.Items5")});
            this.cbAngleType1.Name = "cbAngleType1";
            this.cbAngleType1.SelectedIndexChanged += new System.EventHandler(this.cbAngleType1_SelectedIndexChanged);
            // 
            // tbV13
            // 
            this.tbV13.data = 0D;
            resources.ApplyResources(this.tbV13, "tbV13");
            this.tbV13.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tbV13.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV13.Max = double.MaxValue;
            this.tbV13.Min = -2147483648D;
            this.tbV13.Name = "tbV13";
            this.tbV13.Sign = true;
            // 
            // tbV12
            // 
            this.tbV12.data = 0D;
            resources.ApplyResources(this.tbV12, "tbV12");
            this.tbV12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tbV12.InputType = QUADATIA.CoordSetCE.InputType.Int;
            this.tbV12.Max = double.MaxValue;
            this.tbV12.Min = -2147483648D;
            this.tbV12.Name = "tbV12";
            this.tbV12.Sign = true;
            // 
            // lb12
            // 
            resources.ApplyResources(this.lb12, "lb12");
            this.lb12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb12.Name = "lb12";
            // 
            // lb13
            // 
            resources.ApplyResources(this.lb13, "lb13");
            this.lb13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb13.Name = "lb13";
            // 
            // rbxyh1
            // 
            resources.ApplyResources(this.rbxyh1, "rbxyh1");
            this.rbxyh1.Name = "rbxyh1";
            this.rbxyh1.UseVisualStyleBackColor = true;
            this.rbxyh1.CheckedChanged += new System.EventHandler(this.rbxyh1_CheckedChanged);
            // 
            // lb11
            // 
            resources.ApplyResources(this.lb11, "lb11");
            this.lb11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb11.Name = "lb11";
            // 
            // rbBLH1
            // 
            resources.ApplyResources(this.rbBLH1, "rbBLH1");
            this.rbBLH1.Checked = true;
            this.rbBLH1.Name = "rbBLH1";
            this.rbBLH1.TabStop = true;
            this.rbBLH1.UseVisualStyleBackColor = true;
            this.rbBLH1.CheckedChanged += new System.EventHandler(this.rbBLH1_CheckedChanged);
            // 
            // rbXYZ1
            // 
            resources.ApplyResources(this.rbXYZ1, "rbXYZ1");
            this.rbXYZ1.Name = "rbXYZ1";
            this.rbXYZ1.UseVisualStyleBackColor = true;
            this.rbXYZ1.CheckedChanged += new System.EventHandler(this.rbXYZ1_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbV23);
            this.groupBox2.Controls.Add(this.lb22);
            this.groupBox2.Controls.Add(this.tbV22);
            this.groupBox2.Controls.Add(this.cbAngleType2);
            this.groupBox2.Controls.Add(this.tbV21);
            this.groupBox2.Controls.Add(this.lb23);
            this.groupBox2.Controls.Add(this.rbxyh2);
            this.groupBox2.Controls.Add(this.lb21);
            this.groupBox2.Controls.Add(this.rbXYZ2);
            this.groupBox2.Controls.Add(this.rbBLH2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbV23
            // 
            this.tbV23.data = 0D;
            resources.ApplyResources(this.tbV23, "tbV23");
            this.tbV23.ForeColor = System.Drawing.Color.Brown;
            this.tbV23.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV23.Max = double.MaxValue;
            this.tbV23.Min = -2147483648D;
            this.tbV23.Name = "tbV23";
            this.tbV23.Sign = true;
            // 
            // lb22
            // 
            resources.ApplyResources(this.lb22, "lb22");
            this.lb22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb22.Name = "lb22";
            // 
            // tbV22
            // 
            this.tbV22.data = 0D;
            resources.ApplyResources(this.tbV22, "tbV22");
            this.tbV22.ForeColor = System.Drawing.Color.Brown;
            this.tbV22.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV22.Max = double.MaxValue;
            this.tbV22.Min = -2147483648D;
            this.tbV22.Name = "tbV22";
            this.tbV22.Sign = true;
            // 
            // cbAngleType2
            // 
            this.cbAngleType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAngleType2, "cbAngleType2");
            this.cbAngleType2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbAngleType2.FormattingEnabled = true;
            this.cbAngleType2.Items.AddRange(new object[] {
            resources.GetString("cbAngleType2.Items"),
            resources.GetString("cbAngleType2.Items1"),
            resources.GetString("cbAngleType2.Items2"),
            resources.GetString("cbAngleType2.Items3"),
            resources.GetString("cbAngleType2.Items4"),
            resources.GetString("cbAngleType2.Items5")});
            this.cbAngleType2.Name = "cbAngleType2";
            this.cbAngleType2.SelectedIndexChanged += new System.EventHandler(this.cbAngleType2_SelectedIndexChanged);
            // 
            // tbV21
            // 
            this.tbV21.data = 0D;
            resources.ApplyResources(this.tbV21, "tbV21");
            this.tbV21.ForeColor = System.Drawing.Color.Brown;
            this.tbV21.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV21.Max = double.MaxValue;
            this.tbV21.Min = -2147483648D;
            this.tbV21.Name = "tbV21";
            this.tbV21.Sign = true;
            // 
            // lb23
            // 
            resources.ApplyResources(this.lb23, "lb23");
            this.lb23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb23.Name = "lb23";
            // 
            // rbxyh2
            // 
            resources.ApplyResources(this.rbxyh2, "rbxyh2");
            this.rbxyh2.Checked = true;
            this.rbxyh2.Name = "rbxyh2";
            this.rbxyh2.TabStop = true;
            this.rbxyh2.UseVisualStyleBackColor = true;
            this.rbxyh2.CheckedChanged += new System.EventHandler(this.rbxyh2_CheckedChanged);
            // 
            // lb21
            // 
            resources.ApplyResources(this.lb21, "lb21");
            this.lb21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb21.Name = "lb21";
            // 
            // rbXYZ2
            // 
            resources.ApplyResources(this.rbXYZ2, "rbXYZ2");
            this.rbXYZ2.Name = "rbXYZ2";
            this.rbXYZ2.UseVisualStyleBackColor = true;
            this.rbXYZ2.CheckedChanged += new System.EventHandler(this.rbXYZ2_CheckedChanged);
            // 
            // rbBLH2
            // 
            resources.ApplyResources(this.rbBLH2, "rbBLH2");
            this.rbBLH2.Name = "rbBLH2";
            this.rbBLH2.UseVisualStyleBackColor = true;
            this.rbBLH2.CheckedChanged += new System.EventHandler(this.rbBLH2_CheckedChanged);
            // 
            // btBLH2xyh
            // 
            resources.ApplyResources(this.btBLH2xyh, "btBLH2xyh");
            this.btBLH2xyh.ForeColor = System.Drawing.Color.Red;
            this.btBLH2xyh.Name = "btBLH2xyh";
            this.btBLH2xyh.UseVisualStyleBackColor = true;
            this.btBLH2xyh.Click += new System.EventHandler(this.btBLH2xyh_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.btCORSConvert);
            this.tabPage1.Controls.Add(this.btBLH2xyh);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btCORSConvert
            // 
            resources.ApplyResources(this.btCORSConvert, "btCORSConvert");
            this.btCORSConvert.ForeColor = System.Drawing.Color.Red;
            this.btCORSConvert.Name = "btCORSConvert";
            this.btCORSConvert.UseVisualStyleBackColor = true;
            this.btCORSConvert.Click += new System.EventHandler(this.btCORSConvert_Click);
            // 
            // lberror
            // 
            resources.ApplyResources(this.lberror, "lberror");
            this.lberror.Name = "lberror";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbA1
            // 
            resources.ApplyResources(this.tbA1, "tbA1");
            this.tbA1.Name = "tbA1";
            // 
            // tbA
            // 
            resources.ApplyResources(this.tbA, "tbA");
            this.tbA.Name = "tbA";
            // 
            // tbA2
            // 
            resources.ApplyResources(this.tbA2, "tbA2");
            this.tbA2.Name = "tbA2";
            // 
            // btMakeRand7Para
            // 
            resources.ApplyResources(this.btMakeRand7Para, "btMakeRand7Para");
            this.btMakeRand7Para.Name = "btMakeRand7Para";
            this.btMakeRand7Para.UseVisualStyleBackColor = true;
            this.btMakeRand7Para.Click += new System.EventHandler(this.btMakeRand7Para_Click);
            // 
            // tbV11
            // 
            this.tbV11.data = 0D;
            resources.ApplyResources(this.tbV11, "tbV11");
            this.tbV11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tbV11.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
            this.tbV11.Max = double.MaxValue;
            this.tbV11.Min = -2147483648D;
            this.tbV11.Name = "tbV11";
            this.tbV11.Sign = true;
            // 
            // frmCORSConvert
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lberror);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btMakeRand7Para);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbA2);
            this.Controls.Add(this.tbA1);
            this.Controls.Add(this.tbA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmCORSConvert";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
