namespace CoordTool
{
    partial class frmCoord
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCoord));
            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.coordSetCE1 = new QUADATIA.CoordSetCE.CoordSetCE();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = System.Drawing.Color.White;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOk
            // 
            resources.ApplyResources(this.btOk, "btOk");
            this.btOk.BackColor = System.Drawing.Color.White;
            this.btOk.Name = "btOk";
            this.btOk.UseVisualStyleBackColor = false;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // coordSetCE1
            // 
            resources.ApplyResources(this.coordSetCE1, "coordSetCE1");
            this.coordSetCE1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.coordSetCE1.DatumName = "";
            this.coordSetCE1.GeoPath = "";
            this.coordSetCE1.IsReadOnlyDatumName = false;
            this.coordSetCE1.Name = "coordSetCE1";
            this.coordSetCE1.ProjPath = "";
            this.coordSetCE1.SysPath = "";
            // 
            // frmCoord
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.coordSetCE1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCoord";
            this.Load += new System.EventHandler(this.frmCoord_Load);
            this.ResumeLayout(false);
        }

        private QUADATIA.CoordSetCE.CoordSetCE coordSetCE1;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button button1;
    }
}
