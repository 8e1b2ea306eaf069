/*
 * Converts grid coordinates from a source system to a target system by way of geodetic latitude,
 * longitude and height. Two buttons each load the shared frmCoord dialog with one side's paths,
 * datum name and parameters, and keep the result when the user clicks OK. Single-point conversion
 * reads three text boxes and writes three result boxes. File conversion streams name,x,y,h lines
 * into an output file. Closing only hides the form, so settings survive between openings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using QUADATIA.CoordLib;
using QUADATIA.CoordSetCE;

namespace CoordTool
{
    public partial class frmProjection : Form
    {
        public static frmProjection Instance
        {
            get
            {
                if (null == s_Instance)
                {
                    s_Instance = new frmProjection();
                }
                return s_Instance;
            }
        }
        /// <summary>
        /// All three paths are set on Load to the same GeoPath folder beside the executable. Before
        /// Load they are empty.
        /// </summary>
        public string GeoPath = "";
        public string SysPath = "";
        public string ProjectPath = "";

        /// <summary>
        /// This single object is passed to both conversion steps and handed to the dialog for
        /// either side.
        /// </summary>
        public QUADATIATempPar myTempPar = new QUADATIATempPar();
        public QUADATIADatumPar myDatumPar1 = new QUADATIADatumPar();
        public QUADATIADatumPar myDatumPar2 = new QUADATIADatumPar();

        /// <summary>
        /// Passed to the dialog as the current name and replaced by the dialog's name after OK.
        /// </summary>
        public string DatumName1 = "Default";
        public string DatumName2 = "Default";

        /// <summary>
        /// Each flag becomes true only after that side's dialog returns OK, and point conversion
        /// refuses to run until both are true.
        /// </summary>
        public bool IsParaset1 = false;
        public bool IsParaset2 = false;

        private static frmProjection s_Instance = null;

        public frmProjection()
        {
            InitializeComponent();
        }

        private void frmProjection_Load(object sender, EventArgs e)
        {
            // Keeps the folder with its trailing backslash. For example, C:\Tools\CoordTool.exe
            // becomes C:\Tools\, so every path becomes C:\Tools\GeoPath\.
            string s_filepath = Application.ExecutablePath;
            s_filepath =  s_filepath.Substring(0, s_filepath.LastIndexOf("\\") + 1);
            GeoPath = s_filepath + "GeoPath\\";
            SysPath = s_filepath + "GeoPath\\";
            ProjectPath = s_filepath + "GeoPath\\";
            // Both sides index this ellipsoid table through their datum parameters.
            myTempPar.pEllipser = DatumReader.ReadEllipses(SysPath + "Ellipse.csv");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The dialog is shared by both sides, so every property it reads is overwritten here
            // before InitControl and ShowDatum run. Otherwise it would show the other side's
            // settings.
            frmCoord.Instance.ctlCoord.ProjPath = this.ProjectPath;
            frmCoord.Instance.ctlCoord.SysPath = this.SysPath;
            frmCoord.Instance.ctlCoord.GeoPath = this.GeoPath;
            frmCoord.Instance.ctlCoord.DatumName = this.DatumName1;
            frmCoord.Instance.ctlCoord.tempPar = this.myTempPar;
            frmCoord.Instance.ctlCoord.datumPar = this.myDatumPar1;
            frmCoord.Instance.ctlCoord.InitControl();
            frmCoord.Instance.ctlCoord.ShowDatum();

            if (DialogResult.OK == frmCoord.Instance.ShowDialog())
            {
                // Stored through Clone of the dialog's datumPar, because the next setup call
                // replaces that property with the other side's object.
                this.myDatumPar1 = (QUADATIADatumPar)frmCoord.Instance.ctlCoord.datumPar.Clone();
                DatumName1 = frmCoord.Instance.ctlCoord.DatumName;
                lbName1.Text = DatumName1;
                IsParaset1 = true;
            }
        }

        /// <summary>
        /// Mirrors button1 for the target side, using DatumName2 and myDatumPar2.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            frmCoord.Instance.ctlCoord.ProjPath = this.ProjectPath;
            frmCoord.Instance.ctlCoord.SysPath = this.SysPath;
            frmCoord.Instance.ctlCoord.GeoPath = this.GeoPath;
            frmCoord.Instance.ctlCoord.DatumName = this.DatumName2;
            frmCoord.Instance.ctlCoord.tempPar = this.myTempPar;
            frmCoord.Instance.ctlCoord.datumPar = this.myDatumPar2;
            frmCoord.Instance.ctlCoord.InitControl();
            frmCoord.Instance.ctlCoord.ShowDatum();

            if (DialogResult.OK == frmCoord.Instance.ShowDialog())
            {
                this.myDatumPar2 = (QUADATIADatumPar)frmCoord.Instance.ctlCoord.datumPar.Clone();
                DatumName2 = frmCoord.Instance.ctlCoord.DatumName;
                lbName2.Text = DatumName2;
                IsParaset2 = true;
            }
        }

        private void quadatiaTextBox3_TextChanged(object sender, EventArgs e)
        {

        }

        private void btxy2xy_Click(object sender, EventArgs e)
        {
            // Both checks show the same message, so the user is not told which side is missing.
            if (!IsParaset1)
            {
                MessageBox.Show(Properties.Resources.strPleaseSetPara);
                return;
            }
            if (!IsParaset2)
            {
                MessageBox.Show(Properties.Resources.strPleaseSetPara);
                return;
            }

            double x = 0.0f;
            double y = 0.0f;
            double h = 0.0f;

            double x2 = 0.0f;
            double y2 = 0.0f;
            double h2 = 0.0f;

            try
            {
                // Parse uses the current culture. Empty or non-numeric text throws and lands in
                // the catch below.
                x = double.Parse(tbx1.Text);
                y = double.Parse(tby1.Text);
                h = double.Parse(tbh1.Text);

                // A positive return means both steps finished. Results show four decimals, so
                // 3512345.67891 displays as 3512345.6789.
                if (xy12xy2(x,y,h,ref x2, ref y2, ref h2) > 0)
                {
                    tbx2.Text = x2.ToString("f4");
                    tby2.Text = y2.ToString("f4");
                    tbh2.Text = h2.ToString("f4");
                }
                else
                {
                    MessageBox.Show(Properties.Resources.strInvalidInput);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.strInvalidInput);
                return;
            }
        }

        /// <summary>
        /// Turns source grid x, y, h into geodetic B, L, H with the first datum parameters, then
        /// into target grid values with the second. Both steps share myTempPar. An exception from
        /// either step is caught and reported only as -1; success returns 1.
        /// </summary>
        public int xy12xy2(double x, double y, double h, ref double x2, ref double y2, ref double h2)
        {
            try
            {
                double B = 0.0f;
                double L = 0.0f;
                double H = 0.0f;

                Coord.xyhtoBLH(myDatumPar1, myTempPar,
                            x, y, h,
                            ref B, ref L, ref H);

                Coord.BLHtoxyh(myDatumPar2, myTempPar,
                            B, L, H,
                            ref  x2, ref y2, ref  h2);
            }
            catch (Exception)
            {
                return -1;
            }
            return 1;
        }

        //文件环带转换
        private void btFileconvert_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(this.tbConverFileInputPath.Text))
            {
                MessageBox.Show(Properties.Resources.strFileNotExist);
                return;
            }

            string inputpath = this.tbConverFileInputPath.Text;
            string outputpath = this.tbConverFileOutputPath.Text;
            string tmpbuf;
            string[] tmpbufarray;

            // Input is read in the system's default ANSI code page. The writer creates or
            // overwrites outputpath.
            System.IO.StreamReader theReader = new System.IO.StreamReader(inputpath, System.Text.Encoding.Default);
            System.IO.StreamWriter theWriter;
            try
            {
                theWriter = new System.IO.StreamWriter(outputpath);
            }
            catch (Exception)
            {
                // An output path that cannot be written releases the input again.
                theReader.Close();
                MessageBox.Show(Properties.Resources.strInvalidInput);
                return;
            }
            int ncountpoints = 0;
            try
            {

                string i_pointname;
                double i_x, i_y, i_h;
                double i_x2, i_y2, i_h2;

                string myexception;
                try
                {
                    // Each line must be name,x,y,h, and fields after the fourth are ignored. A
                    // line with fewer fields, including an empty one, or with a non-numeric value
                    // throws. That stops the loop, and lines already written stay in the output.
                    // For example, P1,100.5,200.25,10 is written as P1 followed by the three
                    // converted values, each with four decimals.
                    while (!theReader.EndOfStream)
                    {
                        // Counted before parsing. The total is shown only when every line
                        // succeeds, so it equals the line count.
                        ncountpoints = ncountpoints + 1;
                        tmpbuf = theReader.ReadLine();
                        tmpbuf.Trim();

                        tmpbufarray = tmpbuf.Split(',');

                        i_pointname = tmpbufarray[0];
                        i_x = Convert.ToDouble(tmpbufarray[1]);
                        i_y = Convert.ToDouble(tmpbufarray[2]);
                        i_h = Convert.ToDouble(tmpbufarray[3]);

                        i_x2 = 0.0;
                        i_y2 = 0.0;
                        i_h2 = 0.0;

                        // A conversion that fails stops the run as a bad line does.
                        if (this.xy12xy2(i_x, i_y, i_h, ref  i_x2, ref  i_y2, ref  i_h2) < 0)
                        {
                            MessageBox.Show(Properties.Resources.strInvalidInput);
                            return;
                        }

                        theWriter.WriteLine(i_pointname + "," + i_x2.ToString("f4") + "," + i_y2.ToString("f4") + "," + i_h2.ToString("f4"));
                        // Flushing after each line makes the output on disk grow as the run
                        // proceeds.
                        theWriter.Flush();
                    }

                    MessageBox.Show(Properties.Resources.strFinishedPointCount + ncountpoints.ToString());
                }
                catch (Exception myex)
                {
                    // The message is kept only in this local; the user sees the generic format
                    // notice. The return still runs the finally below.
                    myexception = myex.Message;
                    MessageBox.Show(Properties.Resources.strIncorrectformat, Properties.Resources.strNotice);
                    return;
                }
            }
            finally
            {
                // Runs on success, after a format error and on the early return, so both files are
                // always released.
                theReader.Close();
                theWriter.Close();
            }
        }

        private void btConverFileInput_Click(object sender, EventArgs e)
        {
            OpenFileDialog inputdlg = new OpenFileDialog();
            inputdlg.Filter = "Text File(*.txt)|*.txt|All(*.*)|*.*";
            if (inputdlg.ShowDialog() == DialogResult.OK)
            {
                if (inputdlg.FileName != "")
                {
                    this.tbConverFileInputPath.Text = inputdlg.FileName;
                    // Appends _output.txt to the full input name, so survey.txt proposes
                    // survey.txt_output.txt in the same folder.
                    this.tbConverFileOutputPath.Text = System.IO.Path.GetDirectoryName(inputdlg.FileName) + "\\" + 
                                                          System.IO.Path.GetFileName(inputdlg.FileName) + "_output.txt";
                }
            }
        }

        private void btConverFileOutput_Click(object sender, EventArgs e)
        {
            SaveFileDialog outputdlg = new SaveFileDialog();
            outputdlg.Filter = "Text File(*.txt)|*.txt|All(*.*)|*.*";
            if (outputdlg.ShowDialog() == DialogResult.OK)
            {
                if (outputdlg.FileName != "")
                {
                    this.tbConverFileOutputPath.Text = outputdlg.FileName;
                }
            }
        }

        private void frmProjection_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps this instance undisposed, so Instance keeps returning a
            // usable form with its paths and parameters intact.
            e.Cancel = true;
            this.Hide();
        }
    }
}
