/*
 * Keeps a list of control points and fits transformation parameters between them. Each point has a
 * source-ellipsoid position (geodetic B/L/H or Cartesian X/Y/Z) and a local position (geodetic,
 * Cartesian or projected x/y/h). Points come from the input boxes, from a comma-separated file, or
 * from points.txt beside the executable, and missing representations are filled in with
 * QUADATIA.CoordLib conversions using the ellipsoids and projection in
 * Document.Instance.myDatumPar. Each point is shown as a grid row whose Tag is its index in
 * listPoint. A seven-parameter fit, or a plane four-parameter fit plus a height fit, stores its
 * datum in calcDatumPar, writes residuals into every point and rebuilds the grid. Closing only
 * hides the form, after saving the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CoordTool
{
    public partial class frmCalc7 : Form
    {
        /// <summary>
        /// Holds the single form created by Instance. It stays usable after the user closes it,
        /// because FormClosing cancels the close and only hides the form.
        /// </summary>
        private static frmCalc7 s_Instance = null;

        /// <summary>
        /// Creates the form on the first read and returns that same object on every later read, so
        /// all callers share listPoint and the fitted parameters.
        /// </summary>
        public static frmCalc7 Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new frmCalc7();
                }
                return s_Instance;
            }
        }
        /// <summary>
        /// One control point with both coordinate sets in several representations. CoordType
        /// records which source fields were entered ("BLH" or "XYZ") and CoordType2 which local
        /// fields were entered ("BLH", "XYZ" or "xyh"); the other fields are derived from those by
        /// the loaders and by GetPtFromUI.
        /// </summary>
        public class OnePt
        {
            /// <summary>
            /// Set from Environment.TickCount; the file readers add the line counter so points read
            /// in the same tick get different keys.
            /// </summary>
            public int Key;
            /// <summary>
            /// Mirrors the check box in grid column 0. Disabled points are skipped by every fit but
            /// still receive residuals and still appear in the residual report.
            /// </summary>
            public bool IsEnabled = true;
            public string Name;
            /// <summary>
            /// Source geodetic latitude and longitude in radians, as returned by GetRadian and
            /// DMSParser and shown again through Radian2DMS; H is the source ellipsoidal height.
            /// </summary>
            public double B;
            public double L;
            public double H;
            /// <summary>
            /// Local projected plane coordinates and height. The plane fits use x and y as their
            /// targets, and the height fit uses h as the known height.
            /// </summary>
            public double x;
            public double y;
            public double h;

            /// <summary>
            /// Source Cartesian coordinates on the ellipsoid selected by SouceEllips.
            /// </summary>
            public double X;
            public double Y;
            public double Z;
            /// <summary>
            /// Local geodetic coordinates on the ellipsoid selected by LocalEllips, in the same
            /// radian units as B and L.
            /// </summary>
            public double B2;
            public double L2;
            public double H2;
            /// <summary>
            /// Local Cartesian coordinates on the LocalEllips ellipsoid.
            /// </summary>
            public double X2;
            public double Y2;
            public double Z2;
            /// <summary>
            /// Defaults match the first file format: source geodetic plus local plane coordinates.
            /// </summary>
            public string CoordType = "BLH";
            public string CoordType2 = "xyh";

            /// <summary>
            /// Residuals, computed as the known local value minus the value transformed with the
            /// latest fit. A value whose magnitude exceeds 0.02 is painted yellow in the grid.
            /// </summary>
            public double dx;
            public double dy;
            public double dh;
            /// <summary>
            /// Completes a point read as source B/L/H plus local x/y/h. Source geodetic goes to
            /// source Cartesian; local plane goes back to local geodetic through the projection;
            /// that local geodetic then goes to local Cartesian. B2 and L2 must be set before the
            /// second BtoX because that call reads them.
            /// </summary>
            public void UpdateFromBLHxyh()
            {
                double tempX = 0;
                double tempY = 0;
                double tempZ = 0;
                QUADATIA.CoordLib.Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                                        this.B, this.L, this.H, ref tempX, ref tempY, ref tempZ);
                this.X = tempX;
                this.Y = tempY;
                this.Z = tempZ;
                double tempB = 0;
                double tempL = 0;
                double tempH = 0;
                // The projection model, the local ellipsoid and the projection parameters PPs all
                // come from Document.Instance.myDatumPar at call time. A point loaded before those
                // settings change keeps the values derived under the old settings.
                QUADATIA.CoordLib.Coord.xtoB((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs, this.x, this.y, this.h, ref tempB, ref tempL, ref tempH,
                    Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                this.B2 = tempB;
                this.L2 = tempL;
                // The local height is taken as h itself, not from the height that xtoB writes into
                // tempH.
                this.H2 = this.h;
                QUADATIA.CoordLib.Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                                      this.B2, this.L2, this.H2, ref tempX, ref tempY, ref tempZ);
                this.X2 = tempX;
                this.Y2 = tempY;
                this.Z2 = tempZ;
            }
            /// <summary>
            /// Completes a point read as two Cartesian sets. Each set is turned into geodetic on
            /// its own ellipsoid, and then the local geodetic is projected to x/y. Btox receives H2
            /// by ref, and h is copied from H2 only after that call, so h holds whatever height
            /// Btox leaves in H2.
            /// </summary>
            public void UpdateFromXYZXYZ()
            {
                QUADATIA.CoordLib.Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F, 
                                        this.X, this.Y, this.Z, ref this.B, ref this.L, ref this.H);
                QUADATIA.CoordLib.Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F, 
                    this.X2, this.Y2, this.Z2, ref this.B2, ref this.L2, ref this.H2);
                QUADATIA.CoordLib.Coord.Btox((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs, this.B2, this.L2, ref this.H2, ref this.x, ref this.y , Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                this.h = this.H2;

            }
        }
        /// <summary>
        /// Datum built by the last fit. The seven-parameter button sets ConvertModel 1 with SPs.
        /// The combined button sets ConvertModel 0 with FPs and HPs. Until a fit runs it is a
        /// default QUADATIADatumPar, and button1 passes a clone of it to frmCoord.
        /// </summary>
        private QUADATIA.CoordLib.QUADATIADatumPar calcDatumPar = new QUADATIA.CoordLib.QUADATIADatumPar();
        /// <summary>
        /// Grid rows store their index into this list in Tag. Any removal from the list must be
        /// followed by RefreshDataGrid, which renumbers every tag; otherwise later rows would point
        /// at the wrong entries.
        /// </summary>
        public List<OnePt> listPoint = new List<OnePt>();
        /// <summary>
        /// Height-fit parameters. A new object replaces this one at the start of each height fit,
        /// and a clone is stored into calcDatumPar.HPs.
        /// </summary>
        private QUADATIA.CoordLib.ZHDHFixPar hfixpar = new QUADATIA.CoordLib.ZHDHFixPar();
        /// <summary>
        /// Plane four-parameter result. A new object replaces it at the start of each plane fit,
        /// and a clone goes into calcDatumPar.FPs.
        /// </summary>
        private QUADATIA.CoordLib.QUADATIAFourPar fourpar = new QUADATIA.CoordLib.QUADATIAFourPar();
        /// <summary>
        /// Seven-parameter result, replaced at the start of each seven-parameter fit and assigned
        /// directly to calcDatumPar.SPs.
        /// </summary>
        private QUADATIA.CoordLib.QUADATIASevenPar sevenpar = new QUADATIA.CoordLib.QUADATIASevenPar();
        /// <summary>
        /// True while points are being loaded, so RowEnter (fired as rows are added) does not copy
        /// a point into the input boxes during the rebuild.
        /// </summary>
        private bool isFormLoading = false;
        public frmCalc7()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles both source radio buttons, so a single switch fires it once for the button being
        /// unchecked and once for the one being checked. All three boxes are first reset to
        /// Numeric, and only the BLH choice turns the first two into angle inputs. The current
        /// row's point is then redisplayed in the newly chosen representation.
        /// </summary>
        private void rbBLH_CheckedChanged(object sender, EventArgs e)
        {
            tbcoord1.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            tbcoord2.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            tbcoord3.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            if (rbBLH.Checked)
            {
                tbcoord1.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
                tbcoord2.InputType = QUADATIA.CoordSetCE.InputType.Longitude;
                lbcoord1.Text = "B:";
                lbcoord2.Text = "L:";
                lbcoord3.Text = "H:";
            }
            else if (rbXYZ.Checked)
            {
                lbcoord1.Text = "X:";
                lbcoord2.Text = "Y:";
                lbcoord3.Text = "Z:";
            }
            if (dataGridView1.Rows.Count > 0)
            {
                if(dataGridView1.CurrentCell.RowIndex >= 0)
                {
                    // The point is found through the row's Tag, which holds its listPoint index,
                    // rather than through the row position.
                    int index = int.Parse(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Tag.ToString());
                    OnePt p = listPoint[index];
                    ShowPtInTextBox(p);
                }

            }
        }

        /// <summary>
        /// Same pattern for the local group, which has three choices: geodetic, Cartesian, or
        /// projected plane. The plane choice is the else branch, because rbxyh2 is the only
        /// remaining button in the group.
        /// </summary>
        private void rbBLH2_CheckedChanged(object sender, EventArgs e)
        {
            tbcoord4.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            tbcoord5.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            tbcoord6.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            if (rbBLH2.Checked)
            {
                tbcoord4.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
                tbcoord5.InputType = QUADATIA.CoordSetCE.InputType.Longitude;
                lbcoord4.Text = "B:";
                lbcoord5.Text = "L:";
                lbcoord6.Text = "H:";
            }
            else if (rbXYZ2.Checked)
            {
                lbcoord4.Text = "X:";
                lbcoord5.Text = "Y:";
                lbcoord6.Text = "Z:";
            }
            else
            {
                // Plane coordinates are labelled as north, east and height.
                lbcoord4.Text = "N:";
                lbcoord5.Text = "E:";
                lbcoord6.Text = "Z:";
            }
            if (dataGridView1.Rows.Count > 0)
            {
                if (dataGridView1.CurrentCell.RowIndex >= 0)
                {
                    int index = int.Parse(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Tag.ToString());
                    OnePt p = listPoint[index];
                    ShowPtInTextBox(p);
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the list to points.txt in the executable's folder, then cancels the close and
        /// hides the form, so the Instance object survives. frmCalc7_Load reads that same file when
        /// the form first loads.
        /// </summary>
        private void frmCalc7_FormClosing(object sender, FormClosingEventArgs e)
        {
            string apppath = Application.ExecutablePath;
            // Keeps everything up to and including the last backslash. For example,
            // C:\tool\app.exe becomes C:\tool\, which then gets points.txt appended.
            apppath = apppath.Substring(0, apppath.LastIndexOf("\\") + 1);
            SaveFile(apppath + "points.txt");
            e.Cancel = true;
            this.Hide();
        }
        /// <summary>
        /// Returns 0 for an empty string and for any text double.Parse rejects, because the
        /// exception is swallowed. Parsing uses the current culture's number format.
        /// </summary>
        public double MydoubleParse(string txt)
        {
            try
            {
                if (txt != "")
                {
                    return double.Parse(txt);
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
        /// <summary>
        /// Builds a point from the input boxes, appends it, and adds a grid row whose Tag is the
        /// new last index. No fit is rerun, so its residuals show as zero.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            OnePt p = GetPtFromUI();
            listPoint.Add(p);
            ShowOnept2DataGridView(p, listPoint.Count - 1);
        }

        /// <summary>
        /// Reads the source group and the local group according to their checked radio buttons.
        /// Each group derives its other representations on its own ellipsoid: SouceEllips for the
        /// source group, LocalEllips for the local group. The projection always comes from
        /// Document.Instance.myDatumPar.
        /// </summary>
        private OnePt GetPtFromUI()
        {
            OnePt p = new OnePt();
            p.Name = tbName.Text;
            double tempB;
            double tempL;
            double tempH;
            double tempx;
            double tempy;
            double temph;
            double tempz;

            if (rbBLH.Checked)
            {
                p.CoordType = "BLH";
                // Angle text in the box is converted to radians, the unit stored in B and L.
                p.B = QUADATIA.CoordLib.Coord.GetRadian(3, tbcoord1.Text.Trim(), true);
                p.L = QUADATIA.CoordLib.Coord.GetRadian(3, tbcoord2.Text.Trim(), true);
                p.H = MydoubleParse(tbcoord3.Text);

                tempx = 0;
                tempy = 0;
                tempz = 0;
                // Source geodetic to source Cartesian, so both source representations are filled
                // whichever one was typed.
                QUADATIA.CoordLib.Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                    p.B, p.L, p.H, ref tempx, ref tempy, ref tempz);
                p.X = tempx;
                p.Y = tempy;
                p.Z = tempz;


            }
            else if (rbXYZ.Checked)
            {
                p.CoordType = "XYZ";
                p.X = MydoubleParse(tbcoord1.Text);
                p.Y = MydoubleParse(tbcoord2.Text);
                p.Z = MydoubleParse(tbcoord3.Text);

                tempB = 0;
                tempL = 0;
                tempH = 0;
                QUADATIA.CoordLib.Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                    p.X, p.Y, p.Z, ref tempB, ref tempL, ref tempH);
                p.B = tempB;
                p.L = tempL;
                p.H = tempH;
            }

            // Local geodetic entry: Cartesian X2/Y2/Z2 comes from BtoX, and plane x/y comes from
            // Btox.
            if (rbBLH2.Checked)
            {
                p.CoordType2 = "BLH";
                p.B2 = QUADATIA.CoordLib.Coord.GetRadian(3, tbcoord4.Text.Trim(), true);
                p.L2 = QUADATIA.CoordLib.Coord.GetRadian(3, tbcoord5.Text.Trim(), true);
                p.H2 = MydoubleParse(tbcoord6.Text);

                tempx = 0;
                tempy = 0;
                tempz = 0;
                QUADATIA.CoordLib.Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    p.B2, p.L2, p.H2, ref tempx, ref tempy, ref tempz);
                p.X2 = tempx;
                p.Y2 = tempy;
                p.Z2 = tempz;

                tempx = 0;
                tempy = 0;
                // temph is copied before Btox receives p.H2 by ref, so p.h gets the height as
                // typed, whatever Btox writes back into H2.
                temph = p.H2;
                QUADATIA.CoordLib.Coord.Btox((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs, p.B2, p.L2, ref p.H2, ref tempx, ref tempy, Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                p.x = tempx;
                p.y = tempy;
                p.h = temph;
            }
            else if (rbXYZ2.Checked)
            {
                p.CoordType2 = "XYZ";
                p.X2 = MydoubleParse(tbcoord4.Text);
                p.Y2 = MydoubleParse(tbcoord5.Text);
                p.Z2 = MydoubleParse(tbcoord6.Text);

                tempB = 0;
                tempL = 0;
                tempH = 0;
                QUADATIA.CoordLib.Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    p.X2, p.Y2, p.Z2, ref tempB, ref tempL, ref tempH);
                p.B2 = tempB;
                p.L2 = tempL;
                p.H2 = tempH;

                tempx = 0;
                tempy = 0;
                // As in the geodetic branch, h takes the height that XtoB produced, read before
                // Btox can change H2.
                temph = p.H2;
                QUADATIA.CoordLib.Coord.Btox((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs,
                    p.B2, p.L2, ref p.H2, ref tempx, ref tempy , Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                p.x = tempx;
                p.y = tempy;
                p.h = temph;
            }
            else if (rbxyh2.Checked)
            {
                // Plane entry: xtoB recovers local geodetic, the typed h is carried over as H2,
                // and BtoX then gives local Cartesian.
                p.CoordType2 = "xyh";
                p.x = MydoubleParse(tbcoord4.Text);
                p.y = MydoubleParse(tbcoord5.Text);
                p.h = MydoubleParse(tbcoord6.Text);

                tempB = 0;
                tempL = 0;
                tempH = 0;
                double X = 0;
                double Y = 0;
                double Z = 0;
                QUADATIA.CoordLib.Coord.xtoB((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, 
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs,
                    p.x, p.y, p.h, ref tempB, ref tempL, ref tempH,
                    Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                p.B2 = tempB;
                p.L2 = tempL;
                p.H2 = p.h;
                QUADATIA.CoordLib.Coord.BtoX(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                                       p.B2, p.L2, p.H2, ref X, ref Y, ref Z);
                p.X2 = X;
                p.Y2 = Y;
                p.Z2 = Z;
            }
            // Two points added within the same tick get the same key.
            p.Key = System.Environment.TickCount;
            return p;
        }

        /// <summary>
        /// Appends one row for p with Tag = id. The displayed source B/L/H is recomputed from X/Y/Z
        /// when CoordType is "XYZ". The displayed local x/y/h is projected from B2/L2, or from
        /// X2/Y2/Z2 through XtoB then Btox, or taken from the stored x/y/h when CoordType2 is
        /// "xyh". Columns are: 0 enable box, 1 delete button, 2 name, 3–5 B/L/H, 6–8 x/y/h, 9–11
        /// dx/dy/dh.
        /// </summary>
        public void ShowOnept2DataGridView(OnePt p, int id)
        {
            QUADATIA.CoordLib.QUADATIACalusSeven one;
            one = new QUADATIA.CoordLib.QUADATIACalusSeven();
            double tempx;
            double tempy;
            double temph;
            if (p.CoordType == "BLH")
            {
                one.B = p.B;
                one.L = p.L;
                one.H = p.H;
            }
            else if (p.CoordType == "XYZ")
            {
                QUADATIA.CoordLib.Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                   p.X, p.Y, p.Z, ref one.B, ref one.L, ref one.H);
            }
            else 
            {
                // Reached for any CoordType other than "BLH" or "XYZ". The row is still added,
                // with B/L/H left at the object's defaults.
                MessageBox.Show("通常84下不应该有xyh");
            }
            
            if (p.CoordType2 == "BLH")
            {
                tempx = 0;
                tempy = 0;
                temph = p.H2;
                QUADATIA.CoordLib.Coord.Btox((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs,
                    p.B2, p.L2, ref temph, ref tempx, ref tempy,Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                one.x = tempx;
                one.y = tempy;
                one.h = temph;
            }
            else if (p.CoordType2 == "XYZ")
            {
                tempx = 0;
                tempy = 0;
                temph = 0;
                // Despite their names, tempx and tempy receive local latitude and longitude here,
                // and temph receives the height; these are then projected to plane coordinates.
                QUADATIA.CoordLib.Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    p.X2, p.Y2, p.Z2, ref tempx, ref tempy, ref temph);
                double tempx2 = 0;
                double tempy2 = 0;
                double temph2 = temph;
                QUADATIA.CoordLib.Coord.Btox((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                    Document.Instance.myDatumPar.PPs,
                   tempx, tempy, ref temph2, ref tempx2, ref tempy2, Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                one.x = tempx2;
                one.y = tempy2;
                one.h = temph2;
            }
            else
            {
                one.x = p.x;
                one.y = p.y;
                one.h = p.h;
            }
            
            // The new row is always the last row, since AllowUserToAddRows is false and there is
            // no placeholder row after it.
            dataGridView1.Rows.Add(1);
            int rowindex = dataGridView1.Rows.Count - 1;
            dataGridView1.Rows[rowindex].Cells[0].Value = p.IsEnabled;
            dataGridView1.Rows[rowindex].Cells[2].Value = p.Name;
            dataGridView1.Rows[rowindex].Cells[3].Value = QUADATIA.CoordLib.Coord.Radian2DMS(3, one.B, true, true);
            dataGridView1.Rows[rowindex].Cells[4].Value = QUADATIA.CoordLib.Coord.Radian2DMS(3, one.L, true, false);
            dataGridView1.Rows[rowindex].Cells[5].Value = one.H.ToString("f4");

            dataGridView1.Rows[rowindex].Cells[6].Value = one.x.ToString("f4");
            dataGridView1.Rows[rowindex].Cells[7].Value = one.y.ToString("f4");
            dataGridView1.Rows[rowindex].Cells[8].Value = one.h.ToString("f4");

            dataGridView1.Rows[rowindex].Cells[9].Value = p.dx.ToString("f4");
            dataGridView1.Rows[rowindex].Cells[10].Value = p.dy.ToString("f4");
            dataGridView1.Rows[rowindex].Cells[11].Value = p.dh.ToString("f4");

            // Flags a residual larger than 0.02 in magnitude. For example, dx = -0.025 is flagged,
            // but dx = 0.02 is not, because the test is strict.
            if (Math.Abs(p.dx) > 0.02)
            {
                dataGridView1.Rows[rowindex].Cells[9].Style.BackColor = Color.Yellow;
                dataGridView1.Rows[rowindex].Cells[9].Style.SelectionBackColor = Color.Yellow;
            }
            if (Math.Abs(p.dy) > 0.02)
            {
                dataGridView1.Rows[rowindex].Cells[10].Style.BackColor = Color.Yellow;
                dataGridView1.Rows[rowindex].Cells[10].Style.SelectionBackColor = Color.Yellow;
            }
            if (Math.Abs(p.dh) > 0.02)
            {
                dataGridView1.Rows[rowindex].Cells[11].Style.BackColor = Color.Yellow;
                dataGridView1.Rows[rowindex].Cells[11].Style.SelectionBackColor = Color.Yellow;
            }
            // The Tag links the row back to listPoint; handlers parse it with
            // int.Parse(Tag.ToString()).
            dataGridView1.Rows[rowindex].Tag = id;
        }

        /// <summary>
        /// Rewrites an existing row straight from the stored B/L/H and x/y/h fields, without
        /// re-deriving them as ShowOnept2DataGridView does. idx is a grid row number.
        /// </summary>
        public void UpdateOnept2DataGridView(OnePt p, int idx)
        {
            QUADATIA.CoordLib.QUADATIACalusSeven one;
            one = new QUADATIA.CoordLib.QUADATIACalusSeven();
            one.B = p.B;
            one.L = p.L;
            one.H = p.H;
            one.x = p.x;
            one.y = p.y;
            one.h = p.h;
            dataGridView1.Rows[idx].Cells[0].Value = p.IsEnabled;
            dataGridView1.Rows[idx].Cells[2].Value = p.Name;
            dataGridView1.Rows[idx].Cells[3].Value = QUADATIA.CoordLib.Coord.Radian2DMS(3, one.B, true, true);
            dataGridView1.Rows[idx].Cells[4].Value = QUADATIA.CoordLib.Coord.Radian2DMS(3, one.L, true, false);
            dataGridView1.Rows[idx].Cells[5].Value = one.H.ToString("f4");

            dataGridView1.Rows[idx].Cells[6].Value = one.x.ToString("f4");
            dataGridView1.Rows[idx].Cells[7].Value = one.y.ToString("f4");
            dataGridView1.Rows[idx].Cells[8].Value = one.h.ToString("f4");

            dataGridView1.Rows[idx].Cells[9].Value = p.dx.ToString("f4");
            dataGridView1.Rows[idx].Cells[10].Value = p.dy.ToString("f4");
            dataGridView1.Rows[idx].Cells[11].Value = p.dh.ToString("f4");

            if (Math.Abs(p.dx) > 0.02)
            {
                dataGridView1.Rows[idx].Cells[9].Style.BackColor = Color.Yellow;
                dataGridView1.Rows[idx].Cells[9].Style.SelectionBackColor = Color.Yellow;
            }
            if (Math.Abs(p.dy) > 0.02)
            {
                dataGridView1.Rows[idx].Cells[10].Style.BackColor = Color.Yellow;
                dataGridView1.Rows[idx].Cells[10].Style.SelectionBackColor = Color.Yellow;
            }
            if (Math.Abs(p.dh) > 0.02)
            {
                dataGridView1.Rows[idx].Cells[11].Style.BackColor = Color.Yellow;
                dataGridView1.Rows[idx].Cells[11].Style.SelectionBackColor = Color.Yellow;
            }

            // Tag gets the row number passed in. btEdit passes the current row, which equals the
            // point's listPoint index while rows stay in the order RefreshDataGrid built them.
            dataGridView1.Rows[idx].Tag = idx;
           
        }

        /// <summary>
        /// Replaces the point behind the current row with a fresh one built from the input boxes.
        /// The fresh point has IsEnabled true and zero residuals until the next fit.
        /// </summary>
        private void btEdit_Click(object sender, EventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (dataGridView1.CurrentCell.RowIndex >= 0)
                {
                    OnePt p = GetPtFromUI();
                    int index = int.Parse(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Tag.ToString());
                    listPoint[index] = p;
                    UpdateOnept2DataGridView(p, dataGridView1.CurrentCell.RowIndex);
                }

            }
            
        }

        /// <summary>
        /// Combined fit. The height fit runs first and the plane four-parameter fit second.
        /// calcDatumPar is then built with ConvertModel 0, plane and height models set to 1, and
        /// the height method taken from the combo, and every point's residuals are computed through
        /// BLHtoxyh. If either sub-fit stops for too few enabled points, the default parameter
        /// object it created at its start is what gets cloned in here.
        /// </summary>
        private void btCal4h_Click(object sender, EventArgs e)
        {
            tbInfo.Text = "";
            if (listPoint.Count < 1)
            {
                tbInfo.Text = Properties.Resources.strPointNotEnough;
                return;
            }
            // btCalh_Click writes its text into tbInfo first and btCal4_Click appends to it. A
            // shortage message from btCal4_Click replaces the height text.
            btCalh_Click();
            btCal4_Click();
            calcDatumPar = new QUADATIA.CoordLib.QUADATIADatumPar();
            calcDatumPar.SouceEllips= Document.Instance.myDatumPar.SouceEllips;
            calcDatumPar.LocalEllips = Document.Instance.myDatumPar.LocalEllips;
            calcDatumPar.ProjModel = Document.Instance.myDatumPar.ProjModel;
            calcDatumPar.helmertformula = Document.Instance.myDatumPar.helmertformula;
            calcDatumPar.PPs = Document.Instance.myDatumPar.PPs.Clone();
            calcDatumPar.ConvertModel = 0;
            // Combo index 0 maps to enum value 1, index 1 to value 2, and so on. The combo lists
            // three items, and Load selects index 1.
            QUADATIA.CoordLib.Coord.HFixEnum type = (QUADATIA.CoordLib.Coord.HFixEnum)(cbHeightFixmode.SelectedIndex + 1);
            calcDatumPar.HeightModel = 1;
            calcDatumPar.HFixModel = (int)type;
            calcDatumPar.HPs = hfixpar.Clone();
            calcDatumPar.PaneModel = 1;
            calcDatumPar.FPs = fourpar.Clone();
            for (int i = 0; i < listPoint.Count; i++)
            {
                OnePt p = listPoint[i];
                double t_x = 0;
                double t_y = 0;
                double t_h = 0;
                QUADATIA.CoordLib.Coord.BLHtoxyh(calcDatumPar, Document.Instance.myTempPar, p.B, p.L, p.H, ref t_x, ref t_y, ref t_h);
                p.dx = p.x - t_x;
                p.dy = p.y - t_y;
                p.dh = p.h - t_h;
            }
            RefreshDataGrid();
            // Makes the last row current at its residual column. This can raise RowEnter, which
            // loads the last point into the input boxes. The list holds at least one point here,
            // so the row exists.
            dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[11];
            tbInfo.Text += GetResidulInfo() + Environment.NewLine + ">>" + Document.Instance.myDatumPar.GetProjectionInfo();
        }

        /// <summary>
        /// Plane four-parameter fit over enabled points. Each point's source B/L is projected with
        /// the source ellipsoid and the shared projection parameters to give SX/SY, and its local
        /// x/y are the targets DX/DY. At least two enabled points are required.
        /// </summary>
        private void btCal4_Click()
        {
            fourpar = new QUADATIA.CoordLib.QUADATIAFourPar();
            List<QUADATIA.CoordLib.QUADATIACalusFour> data = new List<QUADATIA.CoordLib.QUADATIACalusFour>();
            for (int i = 0; i < listPoint.Count; i++)
            {
                OnePt p = listPoint[i];
                if (p.IsEnabled == false)
                {
                    continue;
                }
                double sx = 0;
                double sy = 0;
                double h = 0;
                QUADATIA.CoordLib.QUADATIACalusFour one = new QUADATIA.CoordLib.QUADATIACalusFour();
                // A local copy of H goes to Btox by ref, so the point's own H is not changed by
                // the projection call.
                h = p.H;
                QUADATIA.CoordLib.Coord.Btox((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, 
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                    Document.Instance.myDatumPar.PPs,
                    p.B, p.L, ref h, ref sx, ref sy,Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                one.SX = sx;
                one.SY = sy;
                one.DX = p.x;
                one.DY = p.y;
                data.Add(one);
            }
            
            // Counts only enabled points. For example, three loaded points with two disabled leave
            // one pair, and the fit is refused.
            if (data.Count < 2)
            {
                tbInfo.Text = Properties.Resources.strPointNotEnough + Environment.NewLine;
                return;
            }
            QUADATIA.CoordLib.Coord.GetFourPar(data.ToArray(), data.Count, ref fourpar);
            tbInfo.Text += Properties.Resources.strHelmert2DParameter + Environment.NewLine 
                    + fourpar.GetString() + Environment.NewLine;
        }

        /// <summary>
        /// Height-fit over enabled points. Each sample gets the source plane position X/Y, the
        /// source height H as Z, and the local height h as H. The minimum sample count depends on
        /// the method: 1, 3 or 6 for the three named cases. Any other enum value is not checked.
        /// </summary>
        private void btCalh_Click()
        {
            hfixpar = new QUADATIA.CoordLib.ZHDHFixPar();
            List<QUADATIA.CoordLib.QUADATIACalusH> data = new List<QUADATIA.CoordLib.QUADATIACalusH>();
            for (int i = 0; i < listPoint.Count; i++)
            {
                OnePt p = listPoint[i];
                if (p.IsEnabled == false)
                {
                    continue;
                }
                double sx = 0;
                double sy = 0;
                double h = 0;
                QUADATIA.CoordLib.QUADATIACalusH one = new QUADATIA.CoordLib.QUADATIACalusH();
                h = p.H;
                QUADATIA.CoordLib.Coord.Btox((QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A, Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                    Document.Instance.myDatumPar.PPs,
                    p.B, p.L, ref h, ref sx, ref sy , Document.Instance.myDatumPar.PPs.North, Document.Instance.myDatumPar.PPs.Eath);
                one.X = sx;
                one.Y = sy;
                one.Z = p.H;
                one.H = p.h;
                data.Add(one);
            }
            
            // Same index-to-enum mapping as in btCal4h_Click, so both methods agree on the chosen
            // height model.
            QUADATIA.CoordLib.Coord.HFixEnum type =(QUADATIA.CoordLib.Coord.HFixEnum)(cbHeightFixmode.SelectedIndex + 1);
            switch (type)
            {
                case QUADATIA.CoordLib.Coord.HFixEnum.XieHuiGao:
                    if (data.Count < 1)
                    {
                        tbInfo.Text = Properties.Resources.strPointNotEnoughForHeightFitting;
                        return;
                    }
                    break;
                case QUADATIA.CoordLib.Coord.HFixEnum.XieBiQU:
                    if (data.Count < 3)
                    {
                        tbInfo.Text = Properties.Resources.strPointNotEnoughForHeightFitting;
                        return;
                    }
                    break;
                case QUADATIA.CoordLib.Coord.HFixEnum.SP_quartDiff:
                    if (data.Count < 6)
                    {
                        tbInfo.Text = Properties.Resources.strPointNotEnoughForHeightFitting;
                        return;
                    }
                    break;
            }

            try
            {
                // matrix, sum_dH1 and sum_dH12 receive outputs of GetHFixPar, but nothing here
                // reads them afterwards.
                Algorithm.Matrix matrix = new Algorithm.Matrix();
                double sum_dH1 = 0;
                double sum_dH12 = 0;
                QUADATIA.CoordLib.Coord.GetHFixPar(data.ToArray(), type, ref hfixpar, ref matrix, ref sum_dH1, ref sum_dH12);
            }
            catch (Exception ex)
            {
                // After this message the code still appends hfixpar's text below, with whatever
                // state it holds.
                MessageBox.Show("Matrix Invert Error.Check your data." + ex.Message);
            }
            tbInfo.Text += Properties.Resources.strHeightFittingParameter + Environment.NewLine
                    + hfixpar.GetString() + Environment.NewLine;
        }
        /// <summary>
        /// Seven-parameter fit between the source B/L/H and the local x/y/h of enabled points,
        /// needing at least three. The result becomes calcDatumPar with ConvertModel 1. Residuals
        /// are then computed for every point, enabled or not, and tbInfo is replaced rather than
        /// appended to.
        /// </summary>
        private void btCalc_Click(object sender, EventArgs e)
        {
            sevenpar = new QUADATIA.CoordLib.QUADATIASevenPar();
            List<QUADATIA.CoordLib.QUADATIACalusSeven> data = new List<QUADATIA.CoordLib.QUADATIACalusSeven>();
            for (int i = 0; i < listPoint.Count; i++)
            {
                OnePt p = listPoint[i];
                if (p.IsEnabled == false)
                {
                    continue;
                }
                QUADATIA.CoordLib.QUADATIACalusSeven one = new QUADATIA.CoordLib.QUADATIACalusSeven();
                one.B = p.B;
                one.L = p.L;
                one.H = p.H;
                one.x = p.x;
                one.y = p.y;
                one.h = p.h;
                data.Add(one);
            }
           
            if (data.Count < 3)
            {
                tbInfo.Text = Properties.Resources.strPointNotEnough;
                return;
            }
            // Both ellipsoids and the projection are passed, because the targets are projected
            // plane coordinates and the source values are geodetic on the other ellipsoid.
            QUADATIA.CoordLib.Coord.GetSevenPar(data.ToArray(), QUADATIA.CoordLib.Coord.ConvertEnum.ConvertMode_7Parameter,
                    (QUADATIA.CoordLib.Coord.ProjectionEnum)Document.Instance.myDatumPar.ProjModel,
                    Document.Instance.myDatumPar.PPs,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].A,
                    Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.LocalEllips].F,
                   ref sevenpar);
            calcDatumPar = new QUADATIA.CoordLib.QUADATIADatumPar();
            calcDatumPar.SouceEllips = Document.Instance.myDatumPar.SouceEllips;
            calcDatumPar.LocalEllips = Document.Instance.myDatumPar.LocalEllips;
            calcDatumPar.ProjModel = Document.Instance.myDatumPar.ProjModel;
            calcDatumPar.helmertformula = Document.Instance.myDatumPar.helmertformula;
            calcDatumPar.PPs = Document.Instance.myDatumPar.PPs.Clone();
            calcDatumPar.ConvertModel = 1;
            calcDatumPar.SPs = sevenpar;
            // The residual loop covers all points, so disabled points show how well the fit
            // predicts them without having influenced it.
            for (int i = 0; i < listPoint.Count; i++)
            {
                OnePt p = listPoint[i];
                double t_x = 0;
                double t_y = 0;
                double t_h = 0;
                QUADATIA.CoordLib.Coord.BLHtoxyh(calcDatumPar, Document.Instance.myTempPar, p.B, p.L,p.H, ref t_x, ref t_y,ref t_h);
                p.dx = p.x - t_x;
                p.dy = p.y - t_y;
                p.dh = p.h - t_h;
            }
            RefreshDataGrid();
            dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[11];
            tbInfo.Text = Properties.Resources.strHelmertParameter + Environment.NewLine
                 + Get7String(sevenpar) + GetResidulInfo() + Environment.NewLine + ">>" + Document.Instance.myDatumPar.GetProjectionInfo();

        }
        /// <summary>
        /// Builds a residual table: a header line, then one line per point with name, dx, dy and
        /// dh, each centred in a 20-byte field by SolutionStr. dN, dE and dU label dx, dy and dh.
        /// </summary>
        public string GetResidulInfo()
        {
            string info = Environment.NewLine + Properties.Resources.strResidul + Environment.NewLine;
            info += SolutionStr(Properties.Resources.strPointName, 20) +
                         SolutionStr("dN", 20) + SolutionStr("dE", 20) + SolutionStr("dU", 20) + Environment.NewLine;
            for (int i = 0; i < listPoint.Count; i++)
            {
                info += SolutionStr(listPoint[i].Name, 20) +
                        SolutionStr(listPoint[i].dx.ToString("f4"), 20) + SolutionStr(listPoint[i].dy.ToString("f4"), 20) + SolutionStr(listPoint[i].dh.ToString("f4"), 20) + Environment.NewLine;
            }
            return info;
        }
        /// <summary>
        /// One labelled line per parameter. The labels state the units for the rotations (seconds)
        /// and the scale (ppm); the three shifts follow them.
        /// </summary>
        public string Get7String(QUADATIA.CoordLib.QUADATIASevenPar r)
        {
            string T = "";
            T += "dX:        " + r.DX.ToString() + Environment.NewLine;
            T += "dY:        " + r.DY.ToString() + Environment.NewLine;
            T += "dZ:        " + r.DZ.ToString() + Environment.NewLine;
            T += "RX(sec):   " + r.sWX.ToString() + Environment.NewLine;
            T += "RY(sec):   " + r.sWY.ToString() + Environment.NewLine;
            T += "RZ(sec):   " + r.sWZ.ToString() + Environment.NewLine;
            T += "m(ppm):    " + r.K.ToString() + Environment.NewLine;
            return T;
        }

        /// <summary>
        /// Column 1 is the Del button: it removes the point at the row's Tag index and rebuilds the
        /// grid so the remaining tags are renumbered. Column 0 is the enable box. Its new state is
        /// read from EditingCellFormattedValue, because during a content click the cell's Value
        /// still holds the old state.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            int colindex = e.ColumnIndex;
            int rowindex = e.RowIndex;
            if (rowindex >= 0)
            {
               
                if (colindex == 1 && dataGridView1.Rows[rowindex].IsNewRow == false)
                {
                    listPoint.RemoveAt(int.Parse(dataGridView1.Rows[rowindex].Tag.ToString()));
                    RefreshDataGrid();
                }

                if (colindex == 0 && dataGridView1.Rows[rowindex].IsNewRow == false)
                {
                    OnePt p = listPoint[int.Parse(dataGridView1.Rows[rowindex].Tag.ToString())];
                    DataGridViewCheckBoxCell c0 = dataGridView1.Rows[rowindex].Cells[0] as DataGridViewCheckBoxCell;
                    if (c0 != null)
                    {
                        p.IsEnabled = (bool)c0.EditingCellFormattedValue;
                    }
                }
            }
        }

        /// <summary>
        /// Paints a 1-based row number into each row header. ColumnIndex is -1 for header cells, so
        /// row 0 shows "1". The default background is painted first, and the text is right-aligned
        /// inside a rectangle inset 2 pixels on each side.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                Rectangle rect = e.CellBounds;
                rect.Inflate(-2, -2);
                TextRenderer.DrawText(e.Graphics,
                (e.RowIndex + 1).ToString(),
                e.CellStyle.Font,
                rect,
                e.CellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                // Marks the cell as painted, so the grid does not draw the default header over the
                // number.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Replaces the list with points read from a comma-separated text file. Both filter entries
        /// match *.txt, so the entry the user picks (FilterIndex 1 or 2) decides how each line is
        /// parsed. A line with fewer than seven fields throws, which ends the reading; points read
        /// before it stay in the list.
        /// </summary>
        private void btLoadFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Name,B,L,H,N,E,Z(*.txt)|*.txt|Name,X1,Y1,Z1,X2,Y2,Z2(*.txt)|*.txt";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (dlg.FileName != "")
                {
                    // Suppresses RowEnter while the grid is rebuilt in the finally block.
                    isFormLoading = true;
                    listPoint.Clear();
                    StreamReader sr = new StreamReader(dlg.FileName, Encoding.Default);
                    try
                    {
                        string line;
                        string[] datafiled;
                        int idx = 0;
                        OnePt one;
                        switch (dlg.FilterIndex)
                        {
                            // Format 1: name, source latitude and longitude as angle text, source
                            // height, and local x, y, h.
                            case 1:
                                while (!sr.EndOfStream)
                                {
                                    idx++;
                                    line = sr.ReadLine();
                                    line.Trim();
                                    datafiled = line.Split(',');
                                    one = new OnePt();
                                    one.CoordType = "BLH";
                                    one.CoordType2 = "xyh";
                                    one.Name = datafiled[0];
                                    one.Key = System.Environment.TickCount + idx;
                                    one.B = QUADATIA.CoordLib.Coord.DMSParser(3, datafiled[1].Trim());
                                    one.L = QUADATIA.CoordLib.Coord.DMSParser(3, datafiled[2].Trim());
                                    one.H = MydoubleParse(datafiled[3].Trim());
                                    one.x = MydoubleParse(datafiled[4].Trim());
                                    one.y = MydoubleParse(datafiled[5].Trim());
                                    one.h = MydoubleParse(datafiled[6].Trim());
                                    one.UpdateFromBLHxyh();
                                    listPoint.Add(one);
                                }
                                break;
                            // Format 2: name, source X/Y/Z, and local X/Y/Z, all as plain numbers.
                            case 2:
                                while (!sr.EndOfStream)
                                {
                                    idx++;
                                    line = sr.ReadLine();
                                    line.Trim();
                                    datafiled = line.Split(',');
                                    one = new OnePt();
                                    one.CoordType = "XYZ";
                                    one.CoordType2 = "XYZ";
                                    one.Name = datafiled[0];
                                    // Adding the line counter keeps keys distinct for points read
                                    // within one tick.
                                    one.Key = System.Environment.TickCount + idx;
                                    one.X = MydoubleParse(datafiled[1].Trim());
                                    one.Y = MydoubleParse(datafiled[2].Trim());
                                    one.Z = MydoubleParse(datafiled[3].Trim());
                                    one.X2 = MydoubleParse(datafiled[4].Trim());
                                    one.Y2 = MydoubleParse(datafiled[5].Trim());
                                    one.Z2 = MydoubleParse(datafiled[6].Trim());
                                    one.UpdateFromXYZXYZ();
                                    listPoint.Add(one);
                                }
                                break;
                        }
                    }
                    catch
                    {
                        MessageBox.Show(Properties.Resources.strLoadFailed);
                    }
                    finally
                    {
                        // Runs after a success or a failure. It closes the reader, shows whatever
                        // points were read, and clears the loading flag. The success text appears
                        // whenever at least one point was read, even after a failure message.
                        sr.Close();
                        RefreshDataGrid();
                        isFormLoading = false;
                        if (listPoint.Count > 0)
                        {
                            tbInfo.Text = Properties.Resources.strLoadSucceed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every row in list order with Tag equal to the list index. This is what keeps
        /// tags consistent after a removal.
        /// </summary>
        private void RefreshDataGrid()
        {
            dataGridView1.Rows.Clear();
            for (int i = 0; i < listPoint.Count; i++)
            {
                ShowOnept2DataGridView(listPoint[i], i);
            }
        }

        /// <summary>
        /// Reads points.txt if present, while isFormLoading suppresses RowEnter. It then gives the
        /// map viewer the shared datum settings and the Draw callback and selects the second
        /// height-fit method. Settings changed in Document.Instance later are still seen by the
        /// viewer, since the same objects are assigned, not copies.
        /// </summary>
        private void frmCalc7_Load(object sender, EventArgs e)
        {
            isFormLoading = true;
            string apppath = Application.ExecutablePath;
            apppath = apppath.Substring(0, apppath.LastIndexOf("\\") + 1);
            if (System.IO.File.Exists(apppath + "points.txt"))
            {
                ReadFile(apppath + "points.txt");
            }

            mapViewer1.myDatumPar = Document.Instance.myDatumPar;
            mapViewer1.myTempPar = Document.Instance.myTempPar;
            mapViewer1.PaintMapCE += Draw;
            mapViewer1.UpdateConvertor(0, 0, 1);
            cbHeightFixmode.SelectedIndex = 1;
            isFormLoading = false;
        }
        
        /// <summary>
        /// Paint callback for the map tab. It converts the four screen corners to grid coordinates
        /// and takes their minimum and maximum, so the extent is correct whichever way the grid
        /// axes run on screen. Each point's local x/y inside that extent is drawn as a red triangle
        /// with its name. The locals x1…y4 hide the int fields of the same names.
        /// </summary>
        public void Draw(Graphics g, Graphic.Convertor convertor)
        {
            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            double x3 = 0;
            double y3 = 0;
            double x4 = 0;
            double y4 = 0;
            convertor.Screen2Grid(0, 0, ref x1, ref y1);
            convertor.Screen2Grid(mapViewer1.Width, 0, ref x2, ref y2);
            convertor.Screen2Grid(0, mapViewer1.Height, ref x3, ref y3);
            convertor.Screen2Grid(mapViewer1.Width, mapViewer1.Height, ref x4, ref y4);
            minx = Math.Min(Math.Min(x1, x2), Math.Min(x3, x4));
            maxx = Math.Max(Math.Max(x1, x2), Math.Max(x3, x4));
            miny = Math.Min(Math.Min(y1, y2), Math.Min(y3, y4));
            maxy = Math.Max(Math.Max(y1, y2), Math.Max(y3, y4));


            Pen blackPen = new Pen(Color.Black);
            for (int i = 0; i < listPoint.Count; i++)
            {
                if (IsInView(listPoint[i].x, listPoint[i].y, minx, miny, maxx, maxy))
                {
                    blackPen.Color = Color.Black;
                    // Screen coordinates go into the int fields x and y, which the path and label
                    // below use.
                    convertor.Grid2Screen(listPoint[i].x, listPoint[i].y, ref x, ref y);
                    System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                    // Triangle 14 pixels wide and 12 high around the point. For example, screen
                    // (100, 50) gives the vertices (93, 56), (107, 56) and (100, 44).
                    path.AddLine(x - 7, y + 6, x + 7, y + 6);
                    path.AddLine(x + 7, y + 6, x, y - 6);
                    path.AddLine(x, y - 6, x - 7, y + 6);
                    g.FillPath(Brushes.Red,path);
                    path.Dispose();
                    // The name's top-left corner sits at the point's screen position.
                    g.DrawString(listPoint[i].Name, font, blackBrush, x, y);
                }
            }
            blackPen.Dispose();
        }
        /// <summary>
        /// Screen position of the point currently being drawn, set by Grid2Screen in Draw.
        /// </summary>
        private int x = 0;
        private int y = 0;
        private int x1 = 0;
        private int y1 = 0;
        private int x2 = 0;
        private int y2 = 0;
        private int x3 = 0;
        private int y3 = 0;
        private double azi = 0;
        Pen blackPen = new Pen(Color.Black);
        /// <summary>
        /// Brush and font for the point labels in Draw; both live as long as the form.
        /// </summary>
        Brush blackBrush = new SolidBrush(Color.Black);
        Font font = new System.Drawing.Font("Arial",10, FontStyle.Regular);
        /// <summary>
        /// Grid extent of the viewer computed in the last Draw call.
        /// </summary>
        private double minx = 0;
        private double miny = 0;
        private double maxx = 0;
        private double maxy = 0;
        /// <summary>
        /// True while the pointer is over the map viewer; set by its MouseEnter and MouseLeave
        /// handlers and read by OnMouseWheel.
        /// </summary>
        private bool IsInMap = false;
        /// <summary>
        /// Bounds are inclusive. For example, px = maxx is in view, but px = maxx + 0.001 is not.
        /// </summary>
        public bool IsInView(double px, double py, double minx, double miny, double maxx, double maxy)
        {
            if (px > maxx || px < minx || py < miny || py > maxy) return false;
            else return true;
        }

        /// <summary>
        /// Draws an orange line along the bottom edge of the current row, 1 pixel in from each
        /// side.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                if (e.RowIndex == dataGridView1.CurrentCell.RowIndex)
                {
                    Rectangle rectangle = new Rectangle(e.RowBounds.Left + 1,
                        e.RowBounds.Top,
                        e.RowBounds.Width - 2,
                        e.RowBounds.Height - 2);
                    e.Graphics.DrawLine(Pens.Orange, rectangle.Left, rectangle.Bottom,
                        rectangle.Right, rectangle.Bottom);
                }
            }
           
        }

        /// <summary>
        /// Passes a clone of the last fitted datum to the coordinate form under the name
        /// "Calculated". The control is initialised and the datum shown before the modal dialog
        /// opens. Before any fit, this is a default datum.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            frmCoord.Instance.ctlCoord.DatumName = "Calculated";
            frmCoord.Instance.ctlCoord.datumPar = calcDatumPar.Clone() as QUADATIA.CoordLib.QUADATIADatumPar;
            frmCoord.Instance.ctlCoord.InitControl();
            frmCoord.Instance.ctlCoord.ShowDatum();
            frmCoord.Instance.ShowDialog();
        }

        /// <summary>
        /// Moves focus to the viewer so wheel input is no longer taken by whichever grid or text
        /// box had focus.
        /// </summary>
        private void mapViewer1_MouseEnter(object sender, EventArgs e)
        {
            IsInMap = true;
            mapViewer1.Focus();
        }
        private void mapViewer1_MouseLeave(object sender, EventArgs e)
        {
            IsInMap = false;
        }
        /// <summary>
        /// While the pointer is over the viewer, the wheel zooms at the cursor: in for a positive
        /// delta, out otherwise. The screen position is converted to viewer client coordinates
        /// first. The base handler always runs.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (IsInMap)
            {
                System.Drawing.Point p = mapViewer1.PointToClient(System.Windows.Forms.Control.MousePosition);

                if (e.Delta > 0)
                {
                    mapViewer1.ZoomInAt(p.X, p.Y);
                }
                else
                {
                    mapViewer1.ZoomOutAt(p.X, p.Y);
                }
            }
            base.OnMouseWheel(e);
        }
        private void btZoomIn_Click(object sender, EventArgs e)
        {
            // Only selects a tool; the viewer carries out the zoom on its own mouse input.
            mapViewer1.toolMode = Graphic.ToolModes.ZoomIn;
        }

        private void btZoomOut_Click(object sender, EventArgs e)
        {
            mapViewer1.toolMode = Graphic.ToolModes.ZoomOut;
        }

        private void btPan_Click(object sender, EventArgs e)
        {
            mapViewer1.toolMode = Graphic.ToolModes.Pan;
        }

        private void btZoomInRegion_Click(object sender, EventArgs e)
        {
            mapViewer1.toolMode = Graphic.ToolModes.ZoomInRegion;
        }

        /// <summary>
        /// Shares the fit-to-all-points behaviour of a double-click on the map.
        /// </summary>
        private void btZoomall_Click(object sender, EventArgs e)
        {
            mapViewer1_DoubleClick(sender, e);
        }

        /// <summary>
        /// Fits the view to the bounding box of every point's local x/y, including disabled points.
        /// With no points, all four bounds stay 0. Comparisons with NaN are false, so only a NaN in
        /// the first point survives into the bounds and triggers the NaN check that skips the view
        /// change.
        /// </summary>
        private void mapViewer1_DoubleClick(object sender, EventArgs e)
        {
            double minx = 0;
            double miny = 0;
            double maxx = 0;
            double maxy = 0;
            if (listPoint.Count > 0)
            {
                maxx = listPoint[0].x;
                minx = listPoint[0].x;
                maxy = listPoint[0].y;
                miny = listPoint[0].y;
            }
            
            for (int i = 0; i < listPoint.Count; i++)
            {
                if (listPoint[i].x > maxx) maxx = listPoint[i].x;
                if (listPoint[i].x < minx) minx = listPoint[i].x;
                if (listPoint[i].y > maxy) maxy = listPoint[i].y;
                if (listPoint[i].y < miny) miny = listPoint[i].y;
            }

            if (!double.IsNaN(minx) && !double.IsNaN(maxx) && !double.IsNaN(miny) && !double.IsNaN(maxy))
            {
                mapViewer1.AutoAdjustView(minx, maxx, miny, maxy);
            }
        }

        /// <summary>
        /// Keeps the viewer's drawing size in step with the control's size.
        /// </summary>
        private void mapViewer1_Resize(object sender, EventArgs e)
        {
            mapViewer1.ResizeMap(mapViewer1.Width, mapViewer1.Height);
        }

        /// <summary>
        /// Toggles the grid and asks the viewer to redraw at once.
        /// </summary>
        private void btIsDrawGrid_Click(object sender, EventArgs e)
        {
            mapViewer1.IsDrawGrid = !mapViewer1.IsDrawGrid;
            mapViewer1.BeginDraw();
        }

        /// <summary>
        /// Saves the list in format 1. A confirmation with the path is shown only when SaveFile
        /// reports success.
        /// </summary>
        private void btSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Name,B,L,H,N,E,Z(*.txt)|*.txt";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (dlg.FileName != "")
                {
                    if (SaveFile(dlg.FileName))
                    {
                        MessageBox.Show(Properties.Resources.strFileSaved + dlg.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per point: name, source latitude and longitude as angle text, source
        /// height, and local x, y, h. This is file format 1 whatever format the points were loaded
        /// from. Points whose CoordType is not "BLH" are converted from X/Y/Z to geodetic first.
        /// FileMode.Create replaces an existing file. Only errors raised after the file is opened
        /// turn into a false result.
        /// </summary>
        public bool SaveFile(string file)
        {
            bool issuceed = true;
            FileStream fs = new FileStream(file, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);
            try
            {

                double tempB = 0;
                double tempL = 0;
                double tempH = 0;
                for (int i = 0; i < listPoint.Count; i++)
                {
                    string line = listPoint[i].Name + ',';
                    if (listPoint[i].CoordType == "BLH")
                    {
                        line += QUADATIA.CoordLib.Coord.Radian2DMS(3, listPoint[i].B, false, false)
                        + ',' + QUADATIA.CoordLib.Coord.Radian2DMS(3, listPoint[i].L, false, false)
                        + ',' + listPoint[i].H.ToString() + ',';
                    }
                    else
                    {
                        
                        // Conversion uses the source ellipsoid current at save time, the same one
                        // used when the point was created.
                        QUADATIA.CoordLib.Coord.XtoB(Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].A,
                        Document.Instance.myTempPar.pEllipser[Document.Instance.myDatumPar.SouceEllips].F,
                        listPoint[i].X, listPoint[i].Y, listPoint[i].Z,
                        ref tempB, ref tempL, ref tempH);
                        line += QUADATIA.CoordLib.Coord.Radian2DMS(3, tempB, false, false)
                        + ',' + QUADATIA.CoordLib.Coord.Radian2DMS(3, tempL, false, false)
                        + ',' + tempH.ToString() + ',';
                    }
                    // Numbers are written with default double formatting in the current culture;
                    // MydoubleParse reads them back with that same culture.
                    line += listPoint[i].x.ToString() + ','
                        + listPoint[i].y.ToString() + ','
                        + listPoint[i].h.ToString() + Environment.NewLine;
                    sw.Write(line);
                }
            }
            catch
            {
                issuceed = false;
            }
            finally
            {
                sw.Close();
                fs.Close();
            }
            return issuceed;
        }
        /// <summary>
        /// Reads format-1 lines (name, B, L, H, x, y, h) into a fresh list, without trimming the
        /// fields. Any exception, such as a short line, silently ends the reading. Points read
        /// before the error are kept, and the grid is rebuilt from them in the finally block.
        /// </summary>
        public void ReadFile(string file)
        {
            listPoint.Clear();
            StreamReader sr = new StreamReader(file, Encoding.Default);
            try
            {
                string line;
                string[] datafiled;
                int idx = 0;
                while (!sr.EndOfStream)
                {
                    idx++;
                    line = sr.ReadLine();
                    line.Trim();
                    datafiled = line.Split(',');
                    OnePt one = new OnePt();
                    one.CoordType = "BLH";
                    one.CoordType2 = "xyh";
                    one.Name = datafiled[0];
                    one.Key = System.Environment.TickCount + idx;
                    one.B = QUADATIA.CoordLib.Coord.DMSParser(3, datafiled[1]);
                    one.L = QUADATIA.CoordLib.Coord.DMSParser(3, datafiled[2]);
                    one.H = MydoubleParse(datafiled[3]);
                    one.x = MydoubleParse(datafiled[4]);
                    one.y = MydoubleParse(datafiled[5]);
                    one.h = MydoubleParse(datafiled[6]);
                    // Fills the Cartesian and local geodetic forms, so every representation is
                    // available to the display and edit paths.
                    one.UpdateFromBLHxyh();
                    listPoint.Add(one);
                }
            }
            catch { }
            finally
            {
                sr.Close();
                RefreshDataGrid();
            }
        }
        /// <summary>
        /// 返回一个长度为iLength的空格字符串.
        /// iLength小于零返回空串.
        /// </summary>
        /// <param name="iLength"></param>
        /// <returns></returns>
        private string SpaceStr(int iLength)
        {
            // Built by repeated concatenation, so the cost grows with the square of iLength; the
            // only callers pass widths up to 20.
            string strReturn = string.Empty;
            if (iLength > 0)
            {
                for (int i = 0; i < iLength; i++)
                {
                    strReturn += " ";
                }
            }
            return strReturn;
        }
        /// <summary>
        /// 以特定的字符串和宽度返回字符串，长度等于或大于自身的为原始字符串
        /// </summary>
        /// <param name="strTemp">字符串</param>
        /// <param name="len">最终输出字符串长度</param>
        /// <returns></returns>
        private string SolutionStr(string strTemp, int len)
        {
            // Width is measured in bytes of Encoding.Default, so on a double-byte code page each
            // wide character counts as two columns. For "P1" and len 20: infolen = 18, left = 9,
            // right = 9. For "abc": infolen = 17, left = 8, right = 9. Text of 20 bytes or more
            // gets no padding.
            byte[] infobyte = Encoding.Default.GetBytes(strTemp.Trim());
            int infolen = len - infobyte.Length;
            int left = Math.Max(infolen / 2, 0);
            int right = Math.Max(len - infobyte.Length - left, 0);
            byte[] lbyte = Encoding.Default.GetBytes(SpaceStr(left));
            // Decoding the space bytes gives back exactly left spaces, since each space is one
            // byte in the default encodings.
            string leftstr = Encoding.Default.GetString(lbyte, 0, left);
            byte[] rbyte = Encoding.Default.GetBytes(SpaceStr(right));
            string rightstr = Encoding.Default.GetString(rbyte, 0, right);
            // Padding is computed from the trimmed text, but the untrimmed strTemp is returned
            // between the spaces.
            return leftstr + strTemp + rightstr;
        }
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs fits the map view to all points; this runs on every tab change,
            // including the switch back to the grid.
            mapViewer1_DoubleClick(sender, e);
        }

        /// <summary>
        /// The point most recently copied into the input boxes by ShowPtInTextBox.
        /// </summary>
        public OnePt EditPt;
        /// <summary>
        /// Copies the entered row's point into the input boxes. It returns early when the list is
        /// empty, during loading, when there is no current cell, when the row is entered through
        /// the Del column (so a delete click does not load the row being removed), or when the row
        /// has no Tag yet.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int colindex = e.ColumnIndex;
            int rowindex = e.RowIndex;
            if (listPoint.Count == 0 || isFormLoading == true || dataGridView1.CurrentCell == null || colindex == dataGridView1.Columns[1].Index || dataGridView1.Rows[rowindex].Tag == null)
            {
                return;
            }
            if (rowindex >= 0)
            {
                int index = int.Parse(dataGridView1.Rows[rowindex].Tag.ToString());
                OnePt p = listPoint[index];
                ShowPtInTextBox(p);
            }
        }
        /// <summary>
        /// Fills the boxes in whatever representation the radio buttons currently select. Any
        /// source choice other than BLH shows X/Y/Z. For the local group, the final branch shows
        /// plane x/y/h. The boxes' InputType, set by the CheckedChanged handlers, decides whether
        /// the first two boxes take angles.
        /// </summary>
        private void ShowPtInTextBox(OnePt pt)
        {
            if (pt != null)
            {
                // Recorded before the boxes are written.
                EditPt = pt;
                tbName.Text = pt.Name;
                if (rbBLH.Checked)
                {
                    tbcoord1.data = pt.B;
                    tbcoord2.data = pt.L;
                    tbcoord3.data = pt.H;
                }
                else
                {
                    tbcoord1.data = pt.X;
                    tbcoord2.data = pt.Y;
                    tbcoord3.data = pt.Z;
                }
                if (rbBLH2.Checked)
                {
                    tbcoord4.data = pt.B2;
                    tbcoord5.data = pt.L2;
                    tbcoord6.data = pt.H2;
                }
                else if (rbXYZ2.Checked)
                {
                    tbcoord4.data = pt.X2;
                    tbcoord5.data = pt.Y2;
                    tbcoord6.data = pt.Z2;
                }
                else
                {
                    tbcoord4.data = pt.x;
                    tbcoord5.data = pt.y;
                    tbcoord6.data = pt.h;
                }
            }
        }
    }
}
