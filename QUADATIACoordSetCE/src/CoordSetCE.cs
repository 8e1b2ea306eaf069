/*
 * A user control that builds its labels, lists and text boxes in code from resource strings, and
 * lets the user view, edit and save one set of datum parameters. The host assigns tempPar, the
 * path properties and datumPar, then calls InitControl to fill the ellipsoid and saved-parameter
 * lists. Only after that can ShowDatum run, because it selects list entries by index. EnterValue
 * validates the boxes, converts degrees and seconds back to radians, writes a .dam file through
 * DatumReader and reloads it into datumPar. Choosing a saved entry in the list loads and shows
 * that file instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// 坐标参数设置控件：参数名称、源椭球与目标椭球、投影参数、七参数、平面四参数和高程参数
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
        #region -----属性定义区-----
        /// <summary>
        /// 工程目录(以\结尾)，参数保存为 工程目录\参数名称.dam
        /// </summary>
        public string ProjPath { get; set; }

        /// <summary>
        /// 系统目录(以\结尾)
        /// </summary>
        public string SysPath { get; set; }

        /// <summary>
        /// 高程格网文件所在目录(以\结尾)
        /// </summary>
        public string GeoPath { get; set; }

        /// <summary>
        /// 参数名称，EnterValue成功后为输入的名称
        /// </summary>
        public string DatumName { get; set; }

        /// <summary>
        /// 参数名称是否只读
        /// </summary>
        public bool IsReadOnlyDatumName
        {
            get
            {
                return tbDatumName.ReadOnly;
            }
            set
            {
                tbDatumName.ReadOnly = value;
            }
        }

        /// <summary>
        /// 椭球库，SouceEllips、LocalEllips为其中的序号
        /// </summary>
        public QUADATIATempPar tempPar = new QUADATIATempPar();

        /// <summary>
        /// 显示的基准参数，EnterValue成功后为新保存的参数
        /// </summary>
        public QUADATIADatumPar datumPar = new QUADATIADatumPar();
        #endregion

        #region -----字段区-----
        /// <summary>
        /// One resource manager serves label texts, list items and message texts; each control name
        /// doubles as its resource key.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(CoordSetCE));
        private TextBox tbDatumName;
        private ComboBox cbDatum, cbSouceEllips, cbLocalEllips;
        private ComboBox cbProjModel, cbConvertModel, cbPaneModel, cbHeightModel, cbHFixModel;
        private TextBox tbCentralMeridian, tbScale, tbNorth, tbEath;
        private TextBox tbFourDX, tbFourDY, tbFourR, tbFourScale;
        private TextBox tbDX, tbDY, tbDZ, tbWX, tbWY, tbWZ, tbK;
        private TextBox tbHGridFile, tbHX0, tbHY0, tbHA0, tbHA1, tbHA2, tbHA3, tbHA4, tbHA5;
        #endregion

        public CoordSetCE()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 创建界面：上两行为参数名称、已保存参数和两个椭球，下面为投影、四参数、七参数、高程四组，每行27像素
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            tbDatumName = AddTextBox(this, "DatumName", 14, 8);
            cbDatum = AddComboBox(this, "Datum", 320, 8, 0);
            cbDatum.SelectedIndexChanged += new EventHandler(cbDatum_SelectedIndexChanged);
            cbSouceEllips = AddComboBox(this, "SouceEllips", 14, 35, 0);
            cbLocalEllips = AddComboBox(this, "LocalEllips", 320, 35, 0);

            GroupBox gb = AddGroupBox("gbProjection", 8, 64, 5);
            cbProjModel = AddComboBox(gb, "ProjModel", 6, 20, 1);
            tbCentralMeridian = AddTextBox(gb, "CentralMeridian", 6, 47);
            tbScale = AddTextBox(gb, "Scale", 6, 74);
            tbNorth = AddTextBox(gb, "North", 6, 101);
            tbEath = AddTextBox(gb, "Eath", 6, 128);

            gb = AddGroupBox("gbFour", 8, 227, 5);
            cbPaneModel = AddComboBox(gb, "PaneModel", 6, 20, 2);
            tbFourDX = AddTextBox(gb, "FourDX", 6, 47);
            tbFourDY = AddTextBox(gb, "FourDY", 6, 74);
            tbFourR = AddTextBox(gb, "FourR", 6, 101);
            tbFourScale = AddTextBox(gb, "FourScale", 6, 128);

            gb = AddGroupBox("gbSeven", 314, 64, 8);
            cbConvertModel = AddComboBox(gb, "ConvertModel", 6, 20, 2);
            tbDX = AddTextBox(gb, "DX", 6, 47);
            tbDY = AddTextBox(gb, "DY", 6, 74);
            tbDZ = AddTextBox(gb, "DZ", 6, 101);
            tbWX = AddTextBox(gb, "WX", 6, 128);
            tbWY = AddTextBox(gb, "WY", 6, 155);
            tbWZ = AddTextBox(gb, "WZ", 6, 182);
            tbK = AddTextBox(gb, "K", 6, 209);

            gb = AddGroupBox("gbHeight", 620, 64, 11);
            cbHeightModel = AddComboBox(gb, "HeightModel", 6, 20, 3);
            cbHFixModel = AddComboBox(gb, "HFixModel", 6, 47, 3);
            tbHGridFile = AddTextBox(gb, "HGridFile", 6, 74);
            tbHX0 = AddTextBox(gb, "HX0", 6, 101);
            tbHY0 = AddTextBox(gb, "HY0", 6, 128);
            tbHA0 = AddTextBox(gb, "HA0", 6, 155);
            tbHA1 = AddTextBox(gb, "HA1", 6, 182);
            tbHA2 = AddTextBox(gb, "HA2", 6, 209);
            tbHA3 = AddTextBox(gb, "HA3", 6, 236);
            tbHA4 = AddTextBox(gb, "HA4", 6, 263);
            tbHA5 = AddTextBox(gb, "HA5", 6, 290);

            this.Name = "CoordSetCE";
            this.Size = new Size(928, 392);
            this.ResumeLayout(false);
        }

        #region -----方法区-----
        /// <summary>
        /// 填充椭球列表和ProjPath中已保存参数(*.dam)的列表，每次打开对话框时调用
        /// </summary>
        public void InitControl()
        {
            // Both ellipsoid lists are rebuilt in the order of tempPar.pEllipser, so a list index
            // equals the index stored in SouceEllips or LocalEllips.
            cbSouceEllips.Items.Clear();
            cbLocalEllips.Items.Clear();
            foreach (QUADATIAEllipse ellipse in tempPar.pEllipser)
            {
                cbSouceEllips.Items.Add(ellipse.Name);
                cbLocalEllips.Items.Add(ellipse.Name);
            }

            cbDatum.Items.Clear();
            // 路径以\分隔，在Mono下换成本系统的分隔符
            string path = DatumReader.FixPath(ProjPath);
            if (Directory.Exists(path))
            {
                // The full paths are sorted, and only the bare names are listed; ProjPath is
                // joined back on when an entry is loaded.
                string[] files = Directory.GetFiles(path, "*.dam");
                Array.Sort(files);
                foreach (string file in files)
                {
                    cbDatum.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        /// <summary>
        /// 显示datumPar和DatumName；角度以度显示，旋转以秒显示
        /// </summary>
        public void ShowDatum()
        {
            tbDatumName.Text = DatumName;
            // Assigning a SelectedIndex beyond the list size throws ArgumentOutOfRangeException,
            // so InitControl must have filled the lists first.
            cbSouceEllips.SelectedIndex = datumPar.SouceEllips;
            cbLocalEllips.SelectedIndex = datumPar.LocalEllips;

            cbProjModel.SelectedIndex = datumPar.ProjModel;
            // The central meridian is shown in degrees; EnterValue converts it back to radians.
            tbCentralMeridian.Text = (datumPar.PPs.CentralMeridian * 180 / Math.PI).ToString();
            tbScale.Text = datumPar.PPs.Scale.ToString();
            tbNorth.Text = datumPar.PPs.North.ToString();
            tbEath.Text = datumPar.PPs.Eath.ToString();

            cbPaneModel.SelectedIndex = datumPar.PaneModel;
            tbFourDX.Text = datumPar.FPs.DX.ToString();
            tbFourDY.Text = datumPar.FPs.DY.ToString();
            // R in radians becomes arc seconds, so 4.848e-6 rad shows as about 1.
            tbFourR.Text = (datumPar.FPs.R * 180 * 3600 / Math.PI).ToString();
            tbFourScale.Text = datumPar.FPs.Scale.ToString();

            cbConvertModel.SelectedIndex = datumPar.ConvertModel;
            tbDX.Text = datumPar.SPs.DX.ToString();
            tbDY.Text = datumPar.SPs.DY.ToString();
            tbDZ.Text = datumPar.SPs.DZ.ToString();
            tbWX.Text = datumPar.SPs.sWX.ToString();
            tbWY.Text = datumPar.SPs.sWY.ToString();
            tbWZ.Text = datumPar.SPs.sWZ.ToString();
            tbK.Text = datumPar.SPs.K.ToString();

            // 高程方式：列表第3项为大地水准面格网(HeightModel为3)
            cbHeightModel.SelectedIndex = datumPar.HeightModel == 3 ? 2 : datumPar.HeightModel;
            // HFixModel counts from 1, the list from 0.
            cbHFixModel.SelectedIndex = datumPar.HFixModel - 1;
            tbHGridFile.Text = datumPar.HGridFile;
            tbHX0.Text = datumPar.HPs.X0.ToString();
            tbHY0.Text = datumPar.HPs.Y0.ToString();
            tbHA0.Text = datumPar.HPs.A[0].ToString();
            tbHA1.Text = datumPar.HPs.A[1].ToString();
            tbHA2.Text = datumPar.HPs.A[2].ToString();
            tbHA3.Text = datumPar.HPs.A[3].ToString();
            tbHA4.Text = datumPar.HPs.A[4].ToString();
            tbHA5.Text = datumPar.HPs.A[5].ToString();
        }

        /// <summary>
        /// 把界面上的参数读入新的基准参数，保存为 ProjPath\DatumName.dam 并重新读入datumPar；
        /// 名称为空或某项不是数字时提示并返回false，datumPar不变
        /// </summary>
        public bool EnterValue()
        {
            string name = tbDatumName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(resources.GetString("strNameEmpty"));
                tbDatumName.Focus();
                return false;
            }

            // A fresh object starts with default values; fields with no box on screen, such as the
            // grid descriptor, keep those defaults, except helmertformula, which is copied below.
            QUADATIADatumPar par = new QUADATIADatumPar();
            double cm = 0, r = 0, wx = 0, wy = 0, wz = 0;
            // The || chain stops at the first box that is not a number, so only that box is
            // reported and focused, and the half-filled par is discarded.
            if (!GetValue(tbCentralMeridian, ref cm) || !GetValue(tbScale, ref par.PPs.Scale)
                || !GetValue(tbNorth, ref par.PPs.North) || !GetValue(tbEath, ref par.PPs.Eath)
                || !GetValue(tbFourDX, ref par.FPs.DX) || !GetValue(tbFourDY, ref par.FPs.DY)
                || !GetValue(tbFourR, ref r) || !GetValue(tbFourScale, ref par.FPs.Scale)
                || !GetValue(tbDX, ref par.SPs.DX) || !GetValue(tbDY, ref par.SPs.DY) || !GetValue(tbDZ, ref par.SPs.DZ)
                || !GetValue(tbWX, ref wx) || !GetValue(tbWY, ref wy) || !GetValue(tbWZ, ref wz)
                || !GetValue(tbK, ref par.SPs.K)
                || !GetValue(tbHX0, ref par.HPs.X0) || !GetValue(tbHY0, ref par.HPs.Y0)
                || !GetValue(tbHA0, ref par.HPs.A[0]) || !GetValue(tbHA1, ref par.HPs.A[1])
                || !GetValue(tbHA2, ref par.HPs.A[2]) || !GetValue(tbHA3, ref par.HPs.A[3])
                || !GetValue(tbHA4, ref par.HPs.A[4]) || !GetValue(tbHA5, ref par.HPs.A[5]))
            {
                return false;
            }
            // Screen values in degrees and arc seconds are turned back into radians; tbFourR = 1
            // gives R ≈ 4.848e-6, and the three rotations go through the second-based properties.
            par.PPs.CentralMeridian = cm * Math.PI / 180;
            par.FPs.R = r * Math.PI / 180 / 3600;
            par.SPs.sWX = wx;
            par.SPs.sWY = wy;
            par.SPs.sWZ = wz;
            par.SouceEllips = cbSouceEllips.SelectedIndex;
            par.LocalEllips = cbLocalEllips.SelectedIndex;
            par.ProjModel = cbProjModel.SelectedIndex;
            par.helmertformula = datumPar.helmertformula;
            par.PaneModel = cbPaneModel.SelectedIndex;
            par.ConvertModel = cbConvertModel.SelectedIndex;
            // List item 2 stands for HeightModel 3, the reverse of the mapping in ShowDatum.
            par.HeightModel = cbHeightModel.SelectedIndex == 2 ? 3 : cbHeightModel.SelectedIndex;
            par.HFixModel = cbHFixModel.SelectedIndex + 1;
            par.HGridFile = tbHGridFile.Text.Trim();
            // 高程格网只能读取Surfer ASCII格网(.grd)
            if (par.HeightModel == 3 && Path.GetExtension(par.HGridFile).ToUpper() != ".GRD")
            {
                MessageBox.Show(string.Format(resources.GetString("strGridNotSupported"), par.HGridFile));
                tbHGridFile.Focus();
                return false;
            }

            // DatumName changes only after every check has passed.
            DatumName = name;
            // ProjPath is joined by plain concatenation, so it has to end with a separator.
            string file = ProjPath + DatumName + ".dam";
            DatumReader.SaveDatumPar(file, par);
            // 重新读入，使高程格网文件按GeoPath定位
            bool succeed = true;
            datumPar = DatumReader.ReadDatumPar(file, ref succeed, GeoPath);
            return true;
        }

        /// <summary>
        /// 按当前区域格式读取文本框中的数字；不是数字时提示该项(分组名和标签)并返回false
        /// </summary>
        private bool GetValue(TextBox tb, ref double value)
        {
            // TryParse uses the current culture, the same one ShowDatum's ToString calls use, so
            // displayed numbers read back unchanged.
            if (double.TryParse(tb.Text, out value))
            {
                return true;
            }
            // The message names the box by its group caption and the label found through the
            // shared key: "tbScale" looks up "lbScale" in the same parent.
            string caption = tb.Parent.Text + " " + tb.Parent.Controls["lb" + tb.Name.Substring(2)].Text;
            MessageBox.Show(string.Format(resources.GetString("strNotNumber"), caption));
            tb.Focus();
            return false;
        }

        /// <summary>
        /// 在parent的(x, y)处加标签"lb"+key(文字取自资源)，右边加文本框"tb"+key
        /// </summary>
        private TextBox AddTextBox(Control parent, string key, int x, int y)
        {
            AddLabel(parent, key, x, y);
            TextBox tb = new TextBox();
            tb.Name = "tb" + key;
            // The label sits at x and the input box 136 pixels to its right, on the same row.
            tb.SetBounds(x + 136, y, 150, 21);
            parent.Controls.Add(tb);
            return tb;
        }

        /// <summary>
        /// 在parent的(x, y)处加标签"lb"+key，右边加下拉列表"cb"+key，列表项取自资源"cb"+key+".Items"、".Items1"…
        /// </summary>
        private ComboBox AddComboBox(Control parent, string key, int x, int y, int itemCount)
        {
            AddLabel(parent, key, x, y);
            ComboBox cb = new ComboBox();
            cb.Name = "cb" + key;
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.SetBounds(x + 136, y, 150, 20);
            for (int i = 0; i < itemCount; i++)
            {
                // The first item's key is "cbKey.Items", later ones "cbKey.Items1",
                // "cbKey.Items2"; with itemCount 0, the list is filled by InitControl.
                cb.Items.Add(resources.GetString(cb.Name + ".Items" + (i == 0 ? "" : i.ToString())));
            }
            parent.Controls.Add(cb);
            return cb;
        }

        private void AddLabel(Control parent, string key, int x, int y)
        {
            Label lb = new Label();
            lb.Name = "lb" + key;
            lb.Text = resources.GetString(lb.Name);
            lb.AutoSize = true;
            // The label is shifted down 3 pixels so its text lines up with the box beside it.
            lb.Location = new Point(x, y + 3);
            parent.Controls.Add(lb);
        }

        /// <summary>
        /// 加分组框，宽300，高按行数rows
        /// </summary>
        private GroupBox AddGroupBox(string name, int x, int y, int rows)
        {
            GroupBox gb = new GroupBox();
            gb.Name = name;
            gb.Text = resources.GetString(name);
            // Height is 22 plus 27 per row: gbProjection with 5 rows is 157 high and ends at 221,
            // just above gbFour at 227, while gbHeight with 11 rows ends at 383 inside the
            // 392-pixel control.
            gb.SetBounds(x, y, 300, 22 + 27 * rows);
            this.Controls.Add(gb);
            return gb;
        }
        #endregion

        #region -----事件处理区-----
        /// <summary>
        /// 选中已保存的参数时读入并显示
        /// </summary>
        private void cbDatum_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means nothing is selected, for example after the list was cleared.
            if (cbDatum.SelectedIndex < 0)
            {
                return;
            }
            string name = cbDatum.SelectedItem.ToString();
            bool succeed = true;
            QUADATIADatumPar par = DatumReader.ReadDatumPar(ProjPath + name + ".dam", ref succeed, GeoPath);
            // On a failed read, the message is shown and datumPar, DatumName and the screen stay
            // as they were.
            if (!succeed)
            {
                MessageBox.Show(string.Format(resources.GetString("strReadFailed"), name + ".dam"));
                return;
            }
            // datumPar and DatumName are set before ShowDatum because it displays those two
            // members.
            datumPar = par;
            DatumName = name;
            ShowDatum();
        }
        #endregion
    }
}
