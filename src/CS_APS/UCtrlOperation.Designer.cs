namespace CS_APS
{
    partial class UCtrlOperation
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlOperation));
            this.UCtrl_OpeSeq = new CS_APS.UCtrlOpeSeq();
            this.UCtrl_OpeRmt = new CS_APS.UCtrlOpeRmt();
            this.SuspendLayout();
            // 
            // UCtrl_OpeSeq
            // 
            this.UCtrl_OpeSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(209)))));
            resources.ApplyResources(this.UCtrl_OpeSeq, "UCtrl_OpeSeq");
            this.UCtrl_OpeSeq.Name = "UCtrl_OpeSeq";
            // 
            // UCtrl_OpeRmt
            // 
            this.UCtrl_OpeRmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(209)))));
            resources.ApplyResources(this.UCtrl_OpeRmt, "UCtrl_OpeRmt");
            this.UCtrl_OpeRmt.Name = "UCtrl_OpeRmt";
            // 
            // UCtrlOperation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(209)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.UCtrl_OpeSeq);
            this.Controls.Add(this.UCtrl_OpeRmt);
            this.Name = "UCtrlOperation";
            this.Load += new System.EventHandler(this.UCtrlOperation_Load);
            this.SizeChanged += new System.EventHandler(this.UCtrlOperation_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 유저콘트롤 Remote Control
        /// </summary>
        private UCtrlOpeRmt UCtrl_OpeRmt;
        /// <summary>
        /// 유저콘트롤 Sequence Control
        /// </summary>
        private UCtrlOpeSeq UCtrl_OpeSeq;
    }
}
