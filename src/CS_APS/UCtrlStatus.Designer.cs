namespace CS_APS
{
    partial class UCtrlStatus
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlStatus));
            this.Lbl_Status10 = new System.Windows.Forms.Label();
            this.Lbl_Status11 = new System.Windows.Forms.Label();
            this.Lbl_Status02 = new System.Windows.Forms.Label();
            this.Lbl_Status03 = new System.Windows.Forms.Label();
            this.Lbl_Status04 = new System.Windows.Forms.Label();
            this.Lbl_Status06 = new System.Windows.Forms.Label();
            this.Lbl_Status05 = new System.Windows.Forms.Label();
            this.Lbl_Status07 = new System.Windows.Forms.Label();
            this.Lbl_Status08 = new System.Windows.Forms.Label();
            this.Lbl_Status16 = new System.Windows.Forms.Label();
            this.Lbl_Status15 = new System.Windows.Forms.Label();
            this.Lbl_Status14 = new System.Windows.Forms.Label();
            this.Lbl_Status13 = new System.Windows.Forms.Label();
            this.Lbl_Status12 = new System.Windows.Forms.Label();
            this.Lbl_Status09 = new System.Windows.Forms.Label();
            this.Lbl_Status01 = new System.Windows.Forms.Label();
            this.Tip_Status = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // Lbl_Status10
            // 
            resources.ApplyResources(this.Lbl_Status10, "Lbl_Status10");
            this.Lbl_Status10.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status10.Name = "Lbl_Status10";
            this.Lbl_Status10.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status11
            // 
            resources.ApplyResources(this.Lbl_Status11, "Lbl_Status11");
            this.Lbl_Status11.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status11.Name = "Lbl_Status11";
            this.Lbl_Status11.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status02
            // 
            resources.ApplyResources(this.Lbl_Status02, "Lbl_Status02");
            this.Lbl_Status02.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status02.Name = "Lbl_Status02";
            this.Lbl_Status02.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status03
            // 
            resources.ApplyResources(this.Lbl_Status03, "Lbl_Status03");
            this.Lbl_Status03.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status03.Name = "Lbl_Status03";
            this.Lbl_Status03.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status04
            // 
            resources.ApplyResources(this.Lbl_Status04, "Lbl_Status04");
            this.Lbl_Status04.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status04.Name = "Lbl_Status04";
            this.Lbl_Status04.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status06
            // 
            resources.ApplyResources(this.Lbl_Status06, "Lbl_Status06");
            this.Lbl_Status06.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status06.Name = "Lbl_Status06";
            this.Lbl_Status06.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status05
            // 
            resources.ApplyResources(this.Lbl_Status05, "Lbl_Status05");
            this.Lbl_Status05.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status05.Name = "Lbl_Status05";
            this.Lbl_Status05.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status07
            // 
            resources.ApplyResources(this.Lbl_Status07, "Lbl_Status07");
            this.Lbl_Status07.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status07.Name = "Lbl_Status07";
            this.Lbl_Status07.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status08
            // 
            resources.ApplyResources(this.Lbl_Status08, "Lbl_Status08");
            this.Lbl_Status08.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status08.Name = "Lbl_Status08";
            this.Lbl_Status08.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status16
            // 
            resources.ApplyResources(this.Lbl_Status16, "Lbl_Status16");
            this.Lbl_Status16.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status16.Name = "Lbl_Status16";
            this.Lbl_Status16.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status15
            // 
            resources.ApplyResources(this.Lbl_Status15, "Lbl_Status15");
            this.Lbl_Status15.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status15.Name = "Lbl_Status15";
            this.Lbl_Status15.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status14
            // 
            resources.ApplyResources(this.Lbl_Status14, "Lbl_Status14");
            this.Lbl_Status14.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status14.Name = "Lbl_Status14";
            this.Lbl_Status14.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status13
            // 
            resources.ApplyResources(this.Lbl_Status13, "Lbl_Status13");
            this.Lbl_Status13.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status13.Name = "Lbl_Status13";
            this.Lbl_Status13.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status12
            // 
            resources.ApplyResources(this.Lbl_Status12, "Lbl_Status12");
            this.Lbl_Status12.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status12.Name = "Lbl_Status12";
            this.Lbl_Status12.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status09
            // 
            resources.ApplyResources(this.Lbl_Status09, "Lbl_Status09");
            this.Lbl_Status09.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status09.Name = "Lbl_Status09";
            this.Lbl_Status09.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // Lbl_Status01
            // 
            resources.ApplyResources(this.Lbl_Status01, "Lbl_Status01");
            this.Lbl_Status01.ForeColor = System.Drawing.Color.White;
            this.Lbl_Status01.Name = "Lbl_Status01";
            this.Lbl_Status01.Paint += new System.Windows.Forms.PaintEventHandler(this.Lbl_Status_Paint);
            // 
            // UCtrlStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(209)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.Lbl_Status10);
            this.Controls.Add(this.Lbl_Status11);
            this.Controls.Add(this.Lbl_Status02);
            this.Controls.Add(this.Lbl_Status03);
            this.Controls.Add(this.Lbl_Status04);
            this.Controls.Add(this.Lbl_Status06);
            this.Controls.Add(this.Lbl_Status05);
            this.Controls.Add(this.Lbl_Status07);
            this.Controls.Add(this.Lbl_Status08);
            this.Controls.Add(this.Lbl_Status16);
            this.Controls.Add(this.Lbl_Status15);
            this.Controls.Add(this.Lbl_Status14);
            this.Controls.Add(this.Lbl_Status13);
            this.Controls.Add(this.Lbl_Status12);
            this.Controls.Add(this.Lbl_Status09);
            this.Controls.Add(this.Lbl_Status01);
            this.Name = "UCtrlStatus";
            this.Load += new System.EventHandler(this.UCtrlStatus_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label Lbl_Status10;
        private System.Windows.Forms.Label Lbl_Status11;
        private System.Windows.Forms.Label Lbl_Status02;
        private System.Windows.Forms.Label Lbl_Status03;
        private System.Windows.Forms.Label Lbl_Status04;
        private System.Windows.Forms.Label Lbl_Status06;
        private System.Windows.Forms.Label Lbl_Status05;
        private System.Windows.Forms.Label Lbl_Status07;
        private System.Windows.Forms.Label Lbl_Status08;
        private System.Windows.Forms.Label Lbl_Status16;
        private System.Windows.Forms.Label Lbl_Status15;
        private System.Windows.Forms.Label Lbl_Status14;
        private System.Windows.Forms.Label Lbl_Status13;
        private System.Windows.Forms.Label Lbl_Status12;
        private System.Windows.Forms.Label Lbl_Status09;
        private System.Windows.Forms.Label Lbl_Status01;
        private System.Windows.Forms.ToolTip Tip_Status;
    }
}
