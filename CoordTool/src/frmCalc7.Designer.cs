namespace CoordTool
{
    partial class frmCalc7
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalc7));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbcoord3 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbcoord2 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbcoord1 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.rbXYZ = new System.Windows.Forms.RadioButton();
            this.rbBLH = new System.Windows.Forms.RadioButton();
            this.lbcoord1 = new System.Windows.Forms.Label();
            this.lbcoord2 = new System.Windows.Forms.Label();
            this.lbcoord3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbcoord4 = new System.Windows.Forms.Label();
            this.lbcoord5 = new System.Windows.Forms.Label();
            this.tbcoord6 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbcoord5 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbcoord4 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.lbcoord6 = new System.Windows.Forms.Label();
            this.rbxyh2 = new System.Windows.Forms.RadioButton();
            this.rbXYZ2 = new System.Windows.Forms.RadioButton();
            this.rbBLH2 = new System.Windows.Forms.RadioButton();
            this.btAdd = new System.Windows.Forms.Button();
            this.btEdit = new System.Windows.Forms.Button();
            this.btLoadFile = new System.Windows.Forms.Button();
            this.btCalc = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbInfo = new System.Windows.Forms.TextBox();
            this.btCal4h = new System.Windows.Forms.Button();
            this.cbHeightFixmode = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btZoomall = new System.Windows.Forms.Button();
            this.btZoomInRegion = new System.Windows.Forms.Button();
            this.btZoomOut = new System.Windows.Forms.Button();
            this.btZoomIn = new System.Windows.Forms.Button();
            this.btIsDrawGrid = new System.Windows.Forms.Button();
            this.btPan = new System.Windows.Forms.Button();
            this.mapViewer1 = new Graphic.MapViewer();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btSaveFile = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.tbName.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tbcoord3);
            this.groupBox2.Controls.Add(this.tbcoord2);
            this.groupBox2.Controls.Add(this.tbcoord1);
            this.groupBox2.Controls.Add(this.rbXYZ);
            this.groupBox2.Controls.Add(this.rbBLH);
            this.groupBox2.Controls.Add(this.lbcoord1);
            this.groupBox2.Controls.Add(this.lbcoord2);
            this.groupBox2.Controls.Add(this.lbcoord3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbcoord3
            // 
            this.tbcoord3.data = 0D;
            this.tbcoord3.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            resources.ApplyResources(this.tbcoord3, "tbcoord3");
            this.tbcoord3.Max = double.MaxValue;
            this.tbcoord3.Min = -2147483648D;
            this.tbcoord3.Name = "tbcoord3";
            this.tbcoord3.Sign = true;
            // 
            // tbcoord2
            // 
            this.tbcoord2.data = 0D;
            this.tbcoord2.InputType = QUADATIA.CoordSetCE.InputType.Longitude;
            resources.ApplyResources(this.tbcoord2, "tbcoord2");
            this.tbcoord2.Max = double.MaxValue;
            this.tbcoord2.Min = -2147483648D;
            this.tbcoord2.Name = "tbcoord2";
            this.tbcoord2.Sign = true;
            // 
            // tbcoord1
            // 
            this.tbcoord1.data = 0D;
            this.tbcoord1.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
            resources.ApplyResources(this.tbcoord1, "tbcoord1");
            this.tbcoord1.Max = double.MaxValue;
            this.tbcoord1.Min = -2147483648D;
            this.tbcoord1.Name = "tbcoord1";
            this.tbcoord1.Sign = true;
            // 
            // rbXYZ
            // 
            resources.ApplyResources(this.rbXYZ, "rbXYZ");
            this.rbXYZ.Name = "rbXYZ";
            this.rbXYZ.UseVisualStyleBackColor = true;
            this.rbXYZ.CheckedChanged += new System.EventHandler(this.rbBLH_CheckedChanged);
            // 
            // rbBLH
            // 
            resources.ApplyResources(this.rbBLH, "rbBLH");
            this.rbBLH.Checked = true;
            this.rbBLH.Name = "rbBLH";
            this.rbBLH.TabStop = true;
            this.rbBLH.UseVisualStyleBackColor = true;
            this.rbBLH.CheckedChanged += new System.EventHandler(this.rbBLH_CheckedChanged);
            // 
            // lbcoord1
            // 
            resources.ApplyResources(this.lbcoord1, "lbcoord1");
            this.lbcoord1.Name = "lbcoord1";
            // 
            // lbcoord2
            // 
            resources.ApplyResources(this.lbcoord2, "lbcoord2");
            this.lbcoord2.Name = "lbcoord2";
            // 
            // lbcoord3
            // 
            resources.ApplyResources(this.lbcoord3, "lbcoord3");
            this.lbcoord3.Name = "lbcoord3";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lbcoord4);
            this.groupBox1.Controls.Add(this.lbcoord5);
            this.groupBox1.Controls.Add(this.tbcoord6);
            this.groupBox1.Controls.Add(this.tbcoord5);
            this.groupBox1.Controls.Add(this.tbcoord4);
            this.groupBox1.Controls.Add(this.lbcoord6);
            this.groupBox1.Controls.Add(this.rbxyh2);
            this.groupBox1.Controls.Add(this.rbXYZ2);
            this.groupBox1.Controls.Add(this.rbBLH2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lbcoord4
            // 
            resources.ApplyResources(this.lbcoord4, "lbcoord4");
            this.lbcoord4.Name = "lbcoord4";
            // 
            // lbcoord5
            // 
            resources.ApplyResources(this.lbcoord5, "lbcoord5");
            this.lbcoord5.Name = "lbcoord5";
            // 
            // tbcoord6
            // 
            this.tbcoord6.data = 0D;
            this.tbcoord6.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            resources.ApplyResources(this.tbcoord6, "tbcoord6");
            this.tbcoord6.Max = double.MaxValue;
            this.tbcoord6.Min = -2147483648D;
            this.tbcoord6.Name = "tbcoord6";
            this.tbcoord6.Sign = true;
            // 
            // tbcoord5
            // 
            this.tbcoord5.data = 0D;
            this.tbcoord5.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            resources.ApplyResources(this.tbcoord5, "tbcoord5");
            this.tbcoord5.Max = double.MaxValue;
            this.tbcoord5.Min = -2147483648D;
            this.tbcoord5.Name = "tbcoord5";
            this.tbcoord5.Sign = true;
            // 
            // tbcoord4
            // 
            this.tbcoord4.data = 0D;
            this.tbcoord4.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            resources.ApplyResources(this.tbcoord4, "tbcoord4");
            this.tbcoord4.Max = double.MaxValue;
            this.tbcoord4.Min = -2147483648D;
            this.tbcoord4.Name = "tbcoord4";
            this.tbcoord4.Sign = true;
            // 
            // lbcoord6
            // 
            resources.ApplyResources(this.lbcoord6, "lbcoord6");
            this.lbcoord6.Name = "lbcoord6";
            // 
            // rbxyh2
            // 
            resources.ApplyResources(this.rbxyh2, "rbxyh2");
            this.rbxyh2.Checked = true;
            this.rbxyh2.Name = "rbxyh2";
            this.rbxyh2.TabStop = true;
            this.rbxyh2.UseVisualStyleBackColor = true;
            this.rbxyh2.CheckedChanged += new System.EventHandler(this.rbBLH2_CheckedChanged);
            // 
            // rbXYZ2
            // 
            resources.ApplyResources(this.rbXYZ2, "rbXYZ2");
            this.rbXYZ2.Name = "rbXYZ2";
            this.rbXYZ2.UseVisualStyleBackColor = true;
            this.rbXYZ2.CheckedChanged += new System.EventHandler(this.rbBLH2_CheckedChanged);
            // 
            // rbBLH2
            // 
            resources.ApplyResources(this.rbBLH2, "rbBLH2");
            this.rbBLH2.Name = "rbBLH2";
            this.rbBLH2.UseVisualStyleBackColor = true;
            this.rbBLH2.CheckedChanged += new System.EventHandler(this.rbBLH2_CheckedChanged);
            // 
            // btAdd
            // 
            resources.ApplyResources(this.btAdd, "btAdd");
            this.btAdd.Image = global::CoordTool.Properties.Resources.ADD2;
            this.btAdd.Name = "btAdd";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btEdit
            // 
            resources.ApplyResources(this.btEdit, "btEdit");
            this.btEdit.Image = global::CoordTool.Properties.Resources.property_blue_16x16;
            this.btEdit.Name = "btEdit";
            this.btEdit.UseVisualStyleBackColor = true;
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            // 
            // btLoadFile
            // 
            resources.ApplyResources(this.btLoadFile, "btLoadFile");
            this.btLoadFile.Image = global::CoordTool.Properties.Resources.folder16;
            this.btLoadFile.Name = "btLoadFile";
            this.btLoadFile.UseVisualStyleBackColor = true;
            this.btLoadFile.Click += new System.EventHandler(this.btLoadFile_Click);
            // 
            // btCalc
            // 
            resources.ApplyResources(this.btCalc, "btCalc");
            this.btCalc.Name = "btCalc";
            this.btCalc.UseVisualStyleBackColor = true;
            this.btCalc.Click += new System.EventHandler(this.btCalc_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column12,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.Frozen = true;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.Text = "Del";
            this.Column2.UseColumnTextForButtonValue = true;
            // 
            // Column12
            // 
            this.Column12.Frozen = true;
            resources.ApplyResources(this.Column12, "Column12");
            this.Column12.Name = "Column12";
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            resources.ApplyResources(this.Column6, "Column6");
            this.Column6.Name = "Column6";
            // 
            // Column7
            // 
            resources.ApplyResources(this.Column7, "Column7");
            this.Column7.Name = "Column7";
            // 
            // Column8
            // 
            resources.ApplyResources(this.Column8, "Column8");
            this.Column8.Name = "Column8";
            // 
            // Column9
            // 
            resources.ApplyResources(this.Column9, "Column9");
            this.Column9.Name = "Column9";
            // 
            // Column10
            // 
            resources.ApplyResources(this.Column10, "Column10");
            this.Column10.Name = "Column10";
            // 
            // Column11
            // 
            resources.ApplyResources(this.Column11, "Column11");
            this.Column11.Name = "Column11";
            // 
            // tbInfo
            // 
            this.tbInfo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbInfo, "tbInfo");
            this.tbInfo.Name = "tbInfo";
            // 
            // btCal4h
            // 
            resources.ApplyResources(this.btCal4h, "btCal4h");
            this.btCal4h.Name = "btCal4h";
            this.btCal4h.UseVisualStyleBackColor = true;
            this.btCal4h.Click += new System.EventHandler(this.btCal4h_Click);
            // 
            // cbHeightFixmode
            // 
            this.cbHeightFixmode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeightFixmode.FormattingEnabled = true;
            this.cbHeightFixmode.Items.AddRange(new object[] {
            resources.GetString("cbHeightFixmode.Items"),
            resources.GetString("cbHeightFixmode.Items1"),
            resources.GetString("cbHeightFixmode.Items2")});
            resources.ApplyResources(this.cbHeightFixmode, "cbHeightFixmode");
            this.cbHeightFixmode.Name = "cbHeightFixmode";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.cbHeightFixmode);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.btCalc);
            this.groupBox3.Controls.Add(this.btCal4h);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btZoomall);
            this.tabPage2.Controls.Add(this.btZoomInRegion);
            this.tabPage2.Controls.Add(this.btZoomOut);
            this.tabPage2.Controls.Add(this.btZoomIn);
            this.tabPage2.Controls.Add(this.btIsDrawGrid);
            this.tabPage2.Controls.Add(this.btPan);
            this.tabPage2.Controls.Add(this.mapViewer1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btZoomall
            // 
            resources.ApplyResources(this.btZoomall, "btZoomall");
            this.btZoomall.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btZoomall.Image = global::CoordTool.Properties.Resources.collapseall_16x16;
            this.btZoomall.Name = "btZoomall";
            this.btZoomall.UseVisualStyleBackColor = true;
            this.btZoomall.Click += new System.EventHandler(this.btZoomall_Click);
            // 
            // btZoomInRegion
            // 
            resources.ApplyResources(this.btZoomInRegion, "btZoomInRegion");
            this.btZoomInRegion.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btZoomInRegion.Image = global::CoordTool.Properties.Resources.selection_16x16;
            this.btZoomInRegion.Name = "btZoomInRegion";
            this.btZoomInRegion.UseVisualStyleBackColor = true;
            this.btZoomInRegion.Click += new System.EventHandler(this.btZoomInRegion_Click);
            // 
            // btZoomOut
            // 
            resources.ApplyResources(this.btZoomOut, "btZoomOut");
            this.btZoomOut.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btZoomOut.Image = global::CoordTool.Properties.Resources.magnifier_zoom_out_16x16;
            this.btZoomOut.Name = "btZoomOut";
            this.btZoomOut.UseVisualStyleBackColor = true;
            this.btZoomOut.Click += new System.EventHandler(this.btZoomOut_Click);
            // 
            // btZoomIn
            // 
            resources.ApplyResources(this.btZoomIn, "btZoomIn");
            this.btZoomIn.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btZoomIn.Image = global::CoordTool.Properties.Resources.magnifier_zoom_in_16x16;
            this.btZoomIn.Name = "btZoomIn";
            this.btZoomIn.UseVisualStyleBackColor = true;
            this.btZoomIn.Click += new System.EventHandler(this.btZoomIn_Click);
            // 
            // btIsDrawGrid
            // 
            resources.ApplyResources(this.btIsDrawGrid, "btIsDrawGrid");
            this.btIsDrawGrid.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btIsDrawGrid.Image = global::CoordTool.Properties.Resources.grid_16x16;
            this.btIsDrawGrid.Name = "btIsDrawGrid";
            this.btIsDrawGrid.UseVisualStyleBackColor = true;
            this.btIsDrawGrid.Click += new System.EventHandler(this.btIsDrawGrid_Click);
            // 
            // btPan
            // 
            resources.ApplyResources(this.btPan, "btPan");
            this.btPan.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.btPan.Image = global::CoordTool.Properties.Resources.cursor_hand_16x16;
            this.btPan.Name = "btPan";
            this.btPan.UseVisualStyleBackColor = true;
            this.btPan.Click += new System.EventHandler(this.btPan_Click);
            // 
            // mapViewer1
            // 
            this.mapViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mapViewer1, "mapViewer1");
            this.mapViewer1.Name = "mapViewer1";
            this.mapViewer1.toolMode = Graphic.ToolModes.None;
            this.mapViewer1.DoubleClick += new System.EventHandler(this.mapViewer1_DoubleClick);
            this.mapViewer1.MouseEnter += new System.EventHandler(this.mapViewer1_MouseEnter);
            this.mapViewer1.MouseLeave += new System.EventHandler(this.mapViewer1_MouseLeave);
            this.mapViewer1.Resize += new System.EventHandler(this.mapViewer1_Resize);
            // 
            // tabControl2
            // 
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.tbInfo);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btSaveFile
            // 
            resources.ApplyResources(this.btSaveFile, "btSaveFile");
            this.btSaveFile.Image = global::CoordTool.Properties.Resources.save_edit_16x16;
            this.btSaveFile.Name = "btSaveFile";
            this.btSaveFile.UseVisualStyleBackColor = true;
            this.btSaveFile.Click += new System.EventHandler(this.btSaveFile_Click);
            // 
            // frmCalc7
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btLoadFile);
            this.Controls.Add(this.btSaveFile);
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label1);
            this.Name = "frmCalc7";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalc7_FormClosing);
            this.Load += new System.EventHandler(this.frmCalc7_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lbcoord1;
        private System.Windows.Forms.Label lbcoord2;
        private System.Windows.Forms.Label lbcoord3;
        private System.Windows.Forms.RadioButton rbXYZ;
        private System.Windows.Forms.RadioButton rbBLH;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lbcoord4;
        private System.Windows.Forms.Label lbcoord5;
        private System.Windows.Forms.Label lbcoord6;
        private System.Windows.Forms.RadioButton rbxyh2;
        private System.Windows.Forms.RadioButton rbXYZ2;
        private System.Windows.Forms.RadioButton rbBLH2;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btEdit;
        private System.Windows.Forms.Button btLoadFile;
        private System.Windows.Forms.Button btCalc;
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox tbInfo;
        private System.Windows.Forms.Button btCal4h;
        private System.Windows.Forms.ComboBox cbHeightFixmode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox3;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbcoord3;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbcoord2;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbcoord1;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbcoord6;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbcoord5;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbcoord4;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private Graphic.MapViewer mapViewer1;
        private System.Windows.Forms.Button btZoomall;
        private System.Windows.Forms.Button btZoomInRegion;
        private System.Windows.Forms.Button btZoomOut;
        private System.Windows.Forms.Button btZoomIn;
        private System.Windows.Forms.Button btIsDrawGrid;
        private System.Windows.Forms.Button btPan;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btSaveFile;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.DataGridViewButtonColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
    }
}
