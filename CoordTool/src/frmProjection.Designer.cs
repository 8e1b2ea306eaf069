namespace CoordTool
{
    partial class frmProjection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjection));
            this.lbcoord4 = new System.Windows.Forms.Label();
            this.lbcoord5 = new System.Windows.Forms.Label();
            this.tbh1 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tby1 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbx1 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.lbcoord6 = new System.Windows.Forms.Label();
            this.btxy2xy = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbx2 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tby2 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.tbh2 = new QUADATIA.CoordSetCE.QUADATIATextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.lbName1 = new System.Windows.Forms.Label();
            this.lbName2 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btFileconvert = new System.Windows.Forms.Button();
            this.tbConverFileOutputPath = new System.Windows.Forms.TextBox();
            this.btConverFileOutput = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.tbConverFileInputPath = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btConverFileInput = new System.Windows.Forms.Button();
            System.Windows.Forms.TabControl tabControl1 = new System.Windows.Forms.TabControl();
            tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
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
            // tbh1
            // 
            resources.ApplyResources(this.tbh1, "tbh1");
            this.tbh1.data = 0D;
            this.tbh1.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            this.tbh1.Max = double.MaxValue;
            this.tbh1.Min = -2147483648D;
            this.tbh1.Name = "tbh1";
            this.tbh1.Sign = true;
            // 
            // tby1
            // 
            resources.ApplyResources(this.tby1, "tby1");
            this.tby1.data = 0D;
            this.tby1.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            this.tby1.Max = double.MaxValue;
            this.tby1.Min = -2147483648D;
            this.tby1.Name = "tby1";
            this.tby1.Sign = true;
            // 
            // tbx1
            // 
            resources.ApplyResources(this.tbx1, "tbx1");
            this.tbx1.data = 0D;
            this.tbx1.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            this.tbx1.Max = double.MaxValue;
            this.tbx1.Min = -2147483648D;
            this.tbx1.Name = "tbx1";
            this.tbx1.Sign = true;
            // 
            // lbcoord6
            // 
            resources.ApplyResources(this.lbcoord6, "lbcoord6");
            this.lbcoord6.Name = "lbcoord6";
            // 
            // btxy2xy
            // 
            resources.ApplyResources(this.btxy2xy, "btxy2xy");
            this.btxy2xy.ForeColor = System.Drawing.Color.Red;
            this.btxy2xy.Name = "btxy2xy";
            this.btxy2xy.UseVisualStyleBackColor = true;
            this.btxy2xy.Click += new System.EventHandler(this.btxy2xy_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbx2
            // 
            resources.ApplyResources(this.tbx2, "tbx2");
            this.tbx2.data = 0D;
            this.tbx2.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            this.tbx2.Max = double.MaxValue;
            this.tbx2.Min = -2147483648D;
            this.tbx2.Name = "tbx2";
            this.tbx2.Sign = true;
            // 
            // tby2
            // 
            resources.ApplyResources(this.tby2, "tby2");
            this.tby2.data = 0D;
            this.tby2.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            this.tby2.Max = double.MaxValue;
            this.tby2.Min = -2147483648D;
            this.tby2.Name = "tby2";
            this.tby2.Sign = true;
            // 
            // tbh2
            // 
            resources.ApplyResources(this.tbh2, "tbh2");
            this.tbh2.data = 0D;
            this.tbh2.InputType = QUADATIA.CoordSetCE.InputType.Numeric;
            this.tbh2.Max = double.MaxValue;
            this.tbh2.Min = -2147483648D;
            this.tbh2.Name = "tbh2";
            this.tbh2.Sign = true;
            this.tbh2.TextChanged += new System.EventHandler(this.quadatiaTextBox3_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lbName1
            // 
            resources.ApplyResources(this.lbName1, "lbName1");
            this.lbName1.Name = "lbName1";
            // 
            // lbName2
            // 
            resources.ApplyResources(this.lbName2, "lbName2");
            this.lbName2.Name = "lbName2";
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Controls.Add(this.tabPage1);
            tabControl1.Controls.Add(this.tabPage2);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.btxy2xy);
            this.tabPage1.Controls.Add(this.lbcoord6);
            this.tabPage1.Controls.Add(this.tbx1);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.tbx2);
            this.tabPage1.Controls.Add(this.tby1);
            this.tabPage1.Controls.Add(this.tby2);
            this.tabPage1.Controls.Add(this.lbcoord4);
            this.tabPage1.Controls.Add(this.tbh1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.tbh2);
            this.tabPage1.Controls.Add(this.lbcoord5);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.btFileconvert);
            this.tabPage2.Controls.Add(this.tbConverFileOutputPath);
            this.tabPage2.Controls.Add(this.btConverFileOutput);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.tbConverFileInputPath);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Controls.Add(this.btConverFileInput);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btFileconvert
            // 
            resources.ApplyResources(this.btFileconvert, "btFileconvert");
            this.btFileconvert.Name = "btFileconvert";
            this.btFileconvert.UseVisualStyleBackColor = true;
            this.btFileconvert.Click += new System.EventHandler(this.btFileconvert_Click);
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
            // frmProjection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tabControl1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbName2);
            this.Controls.Add(this.lbName1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmProjection";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProjection_FormClosing);
            this.Load += new System.EventHandler(this.frmProjection_Load);
            tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbcoord4;
        private System.Windows.Forms.Label lbcoord5;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbh1;
        private QUADATIA.CoordSetCE.QUADATIATextBox tby1;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbx1;
        private System.Windows.Forms.Label lbcoord6;
        private System.Windows.Forms.Button btxy2xy;
        private System.Windows.Forms.Label label1;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbx2;
        private QUADATIA.CoordSetCE.QUADATIATextBox tby2;
        private QUADATIA.CoordSetCE.QUADATIATextBox tbh2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label lbName1;
        private System.Windows.Forms.Label lbName2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox tbConverFileOutputPath;
        private System.Windows.Forms.Button btConverFileOutput;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbConverFileInputPath;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btConverFileInput;
        private System.Windows.Forms.Button btFileconvert;
    }
}
