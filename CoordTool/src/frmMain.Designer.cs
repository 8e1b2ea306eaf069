namespace CoordTool
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ToolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.btFile = new System.Windows.Forms.ToolStripMenuItem();
            this.计算参数ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btCal7 = new System.Windows.Forms.ToolStripMenuItem();
            this.btProjection = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbAngleType1 = new System.Windows.Forms.ComboBox();
            this.tbV13 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbV12 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbV11 = new QUADATIA.CoordSetCE.QUADATIATextBox();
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
            this.xyh2BLH = new System.Windows.Forms.Button();
            this.btBLH2xyh = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.btConvertFile2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btConvertFile = new System.Windows.Forms.Button();
            this.tbConverFileOutputPath = new System.Windows.Forms.TextBox();
            this.btConverFileOutput = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.tbConverFileInputPath = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btConverFileInput = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lberror = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbA1 = new System.Windows.Forms.TextBox();
            this.tbA = new System.Windows.Forms.TextBox();
            this.tbA2 = new System.Windows.Forms.TextBox();
            this.btMakeRand7Para = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemFile,
            this.btFile,
            this.计算参数ToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // ToolStripMenuItemFile
            // 
            resources.ApplyResources(this.ToolStripMenuItemFile, "ToolStripMenuItemFile");
            this.ToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemExit});
            this.ToolStripMenuItemFile.Name = "ToolStripMenuItemFile";
            // 
            // ToolStripMenuItemExit
            // 
            resources.ApplyResources(this.ToolStripMenuItemExit, "ToolStripMenuItemExit");
            this.ToolStripMenuItemExit.Name = "ToolStripMenuItemExit";
            this.ToolStripMenuItemExit.Click += new System.EventHandler(this.ToolStripMenuItemExit_Click);
            // 
            // btFile
            // 
            resources.ApplyResources(this.btFile, "btFile");
            this.btFile.BackColor = System.Drawing.Color.Transparent;
            this.btFile.Name = "btFile";
            this.btFile.Click += new System.EventHandler(this.btCoordPara_Click);
            // 
            // 计算参数ToolStripMenuItem
            // 
            resources.ApplyResources(this.计算参数ToolStripMenuItem, "计算参数ToolStripMenuItem");
            this.计算参数ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btCal7,
            this.btProjection});
            this.计算参数ToolStripMenuItem.Name = "计算参数ToolStripMenuItem";
            // 
            // btCal7
            // 
            resources.ApplyResources(this.btCal7, "btCal7");
            this.btCal7.Image = global::CoordTool.Properties.Resources.metacontact_online;
            this.btCal7.Name = "btCal7";
            this.btCal7.Click += new System.EventHandler(this.btCal7_Click);
            // 
            // btProjection
            // 
            resources.ApplyResources(this.btProjection, "btProjection");
            this.btProjection.Name = "btProjection";
            this.btProjection.Click += new System.EventHandler(this.btProjection_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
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
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbAngleType1
            // 
            resources.ApplyResources(this.cbAngleType1, "cbAngleType1");
            this.cbAngleType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            resources.ApplyResources(this.tbV13, "tbV13");
            this.tbV13.data = 0D;
            this.tbV13.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tbV13.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV13.Max = double.MaxValue;
            this.tbV13.Min = -2147483648D;
            this.tbV13.Name = "tbV13";
            this.tbV13.Sign = true;
            // 
            // tbV12
            // 
            resources.ApplyResources(this.tbV12, "tbV12");
            this.tbV12.data = 0D;
            this.tbV12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tbV12.InputType = QUADATIA.CoordSetCE.InputType.Int;
            this.tbV12.Max = double.MaxValue;
            this.tbV12.Min = -2147483648D;
            this.tbV12.Name = "tbV12";
            this.tbV12.Sign = true;
            // 
            // tbV11
            // 
            resources.ApplyResources(this.tbV11, "tbV11");
            this.tbV11.data = 0D;
            this.tbV11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tbV11.InputType = QUADATIA.CoordSetCE.InputType.Latitude;
            this.tbV11.Max = double.MaxValue;
            this.tbV11.Min = -2147483648D;
            this.tbV11.Name = "tbV11";
            this.tbV11.Sign = true;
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
            resources.ApplyResources(this.groupBox2, "groupBox2");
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
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tbV23
            // 
            resources.ApplyResources(this.tbV23, "tbV23");
            this.tbV23.data = 0D;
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
            this.lb22.Click += new System.EventHandler(this.lb22_Click);
            // 
            // tbV22
            // 
            resources.ApplyResources(this.tbV22, "tbV22");
            this.tbV22.data = 0D;
            this.tbV22.ForeColor = System.Drawing.Color.Brown;
            this.tbV22.InputType = QUADATIA.CoordSetCE.InputType.Text;
            this.tbV22.Max = double.MaxValue;
            this.tbV22.Min = -2147483648D;
            this.tbV22.Name = "tbV22";
            this.tbV22.Sign = true;
            // 
            // cbAngleType2
            // 
            resources.ApplyResources(this.cbAngleType2, "cbAngleType2");
            this.cbAngleType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            resources.ApplyResources(this.tbV21, "tbV21");
            this.tbV21.data = 0D;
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
            // xyh2BLH
            // 
            resources.ApplyResources(this.xyh2BLH, "xyh2BLH");
            this.xyh2BLH.ForeColor = System.Drawing.Color.Blue;
            this.xyh2BLH.Name = "xyh2BLH";
            this.xyh2BLH.UseVisualStyleBackColor = true;
            this.xyh2BLH.Click += new System.EventHandler(this.xyh2BLH_Click);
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
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.btBLH2xyh);
            this.tabPage1.Controls.Add(this.xyh2BLH);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.btConvertFile2);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.btConvertFile);
            this.tabPage2.Controls.Add(this.tbConverFileOutputPath);
            this.tabPage2.Controls.Add(this.btConverFileOutput);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.tbConverFileInputPath);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.btConverFileInput);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // btConvertFile2
            // 
            resources.ApplyResources(this.btConvertFile2, "btConvertFile2");
            this.btConvertFile2.Name = "btConvertFile2";
            this.btConvertFile2.UseVisualStyleBackColor = true;
            this.btConvertFile2.Click += new System.EventHandler(this.btConvertFile2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btConvertFile
            // 
            resources.ApplyResources(this.btConvertFile, "btConvertFile");
            this.btConvertFile.Name = "btConvertFile";
            this.btConvertFile.UseVisualStyleBackColor = true;
            this.btConvertFile.Click += new System.EventHandler(this.btConvertFile_Click);
            // 
            // tbConverFileOutputPath
            // 
            resources.ApplyResources(this.tbConverFileOutputPath, "tbConverFileOutputPath");
            this.tbConverFileOutputPath.Name = "tbConverFileOutputPath";
            // 
            // btConverFileOutput
            // 
            resources.ApplyResources(this.btConverFileOutput, "btConverFileOutput");
            this.btConverFileOutput.Name = "btConverFileOutput";
            this.btConverFileOutput.UseVisualStyleBackColor = true;
            this.btConverFileOutput.Click += new System.EventHandler(this.btConverFileOutput_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // tbConverFileInputPath
            // 
            resources.ApplyResources(this.tbConverFileInputPath, "tbConverFileInputPath");
            this.tbConverFileInputPath.Name = "tbConverFileInputPath";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btConverFileInput
            // 
            resources.ApplyResources(this.btConverFileInput, "btConverFileInput");
            this.btConverFileInput.Name = "btConverFileInput";
            this.btConverFileInput.UseVisualStyleBackColor = true;
            this.btConverFileInput.Click += new System.EventHandler(this.btConverFileInput_Click);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.lberror);
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.tbA1);
            this.tabPage3.Controls.Add(this.tbA);
            this.tabPage3.Controls.Add(this.tbA2);
            this.tabPage3.Controls.Add(this.btMakeRand7Para);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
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
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label7.Name = "label7";
            // 
            // cbLanguage
            // 
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            resources.GetString("cbLanguage.Items"),
            resources.GetString("cbLanguage.Items1"),
            resources.GetString("cbLanguage.Items2"),
            resources.GetString("cbLanguage.Items3"),
            resources.GetString("cbLanguage.Items4"),
            resources.GetString("cbLanguage.Items5")});
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem btFile;
        private System.Windows.Forms.ToolStripMenuItem 计算参数ToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbxyh1;
        private System.Windows.Forms.RadioButton rbBLH1;
        private System.Windows.Forms.RadioButton rbXYZ1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbxyh2;
        private System.Windows.Forms.RadioButton rbXYZ2;
        private System.Windows.Forms.RadioButton rbBLH2;
        private System.Windows.Forms.ComboBox cbAngleType1;
        private System.Windows.Forms.Label lb11;
        private System.Windows.Forms.Label lb13;
        private System.Windows.Forms.Label lb12;
        private System.Windows.Forms.Button xyh2BLH;
        private System.Windows.Forms.Button btBLH2xyh;
        private System.Windows.Forms.ComboBox cbAngleType2;
        private System.Windows.Forms.Label lb22;
        private System.Windows.Forms.Label lb23;
        private System.Windows.Forms.Label lb21;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btConvertFile2;
        private System.Windows.Forms.Button btConvertFile;
        private System.Windows.Forms.TextBox tbConverFileOutputPath;
        private System.Windows.Forms.Button btConverFileOutput;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbConverFileInputPath;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btConverFileInput;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripMenuItem btCal7;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV11;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV13;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV12;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV23;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV22;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbV21;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.ToolStripMenuItem btProjection;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btMakeRand7Para;
        private System.Windows.Forms.TextBox tbA2;
        private System.Windows.Forms.TextBox tbA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbA1;
        private System.Windows.Forms.Label lberror;
    }
}
