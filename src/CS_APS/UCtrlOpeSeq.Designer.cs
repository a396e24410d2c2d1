namespace CS_APS
{
    partial class UCtrlOpeSeq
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlOpeSeq));
            this.Btn_Mode = new CustomControl.CustomButton();
            this.Btn_Output = new CustomControl.CustomButton();
            this.Btn_Branch2 = new CustomControl.CustomButton();
            this.Btn_Branch1 = new CustomControl.CustomButton();
            this.Btn_Hold = new CustomControl.CustomButton();
            this.Btn_Stop = new CustomControl.CustomButton();
            this.Btn_Start = new CustomControl.CustomButton();
            this.SuspendLayout();
            // 
            // Btn_Mode
            // 
            this.Btn_Mode.AccessibleDescription = null;
            this.Btn_Mode.AccessibleName = null;
            resources.ApplyResources(this.Btn_Mode, "Btn_Mode");
            this.Btn_Mode.BackgroundImage = null;
            this.Btn_Mode.Image = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Mode.Name = "Btn_Mode";
            this.Btn_Mode.OffImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Mode.OnImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Mode.UseVisualStyleBackColor = true;
            this.Btn_Mode.Click += new System.EventHandler(this.Btn_Mode_Click);
            // 
            // Btn_Output
            // 
            this.Btn_Output.AccessibleDescription = null;
            this.Btn_Output.AccessibleName = null;
            resources.ApplyResources(this.Btn_Output, "Btn_Output");
            this.Btn_Output.BackgroundImage = null;
            this.Btn_Output.Image = global::CS_APS.Properties.Resources.btnOutput;
            this.Btn_Output.Name = "Btn_Output";
            this.Btn_Output.OffImage = global::CS_APS.Properties.Resources.btnOutput;
            this.Btn_Output.OnImage = global::CS_APS.Properties.Resources.btnOutput;
            this.Btn_Output.UseVisualStyleBackColor = true;
            this.Btn_Output.Click += new System.EventHandler(this.Btn_Output_Click);
            // 
            // Btn_Branch2
            // 
            this.Btn_Branch2.AccessibleDescription = null;
            this.Btn_Branch2.AccessibleName = null;
            resources.ApplyResources(this.Btn_Branch2, "Btn_Branch2");
            this.Btn_Branch2.BackgroundImage = null;
            this.Btn_Branch2.Image = global::CS_APS.Properties.Resources.btnCtrl_Plane;
            this.Btn_Branch2.Name = "Btn_Branch2";
            this.Btn_Branch2.OffImage = global::CS_APS.Properties.Resources.btnCtrl_Plane;
            this.Btn_Branch2.OnImage = global::CS_APS.Properties.Resources.btnCtrl_Plane;
            this.Btn_Branch2.UseVisualStyleBackColor = true;
            this.Btn_Branch2.Click += new System.EventHandler(this.Btn_Branch2_Click);
            // 
            // Btn_Branch1
            // 
            this.Btn_Branch1.AccessibleDescription = null;
            this.Btn_Branch1.AccessibleName = null;
            resources.ApplyResources(this.Btn_Branch1, "Btn_Branch1");
            this.Btn_Branch1.BackgroundImage = null;
            this.Btn_Branch1.Image = global::CS_APS.Properties.Resources.btnCtrl_Plane;
            this.Btn_Branch1.Name = "Btn_Branch1";
            this.Btn_Branch1.OffImage = global::CS_APS.Properties.Resources.btnCtrl_Plane;
            this.Btn_Branch1.OnImage = global::CS_APS.Properties.Resources.btnCtrl_Plane;
            this.Btn_Branch1.UseVisualStyleBackColor = true;
            this.Btn_Branch1.Click += new System.EventHandler(this.Btn_Branch1_Click);
            // 
            // Btn_Hold
            // 
            this.Btn_Hold.AccessibleDescription = null;
            this.Btn_Hold.AccessibleName = null;
            resources.ApplyResources(this.Btn_Hold, "Btn_Hold");
            this.Btn_Hold.BackgroundImage = null;
            this.Btn_Hold.Image = global::CS_APS.Properties.Resources.btnCtrl_Pause;
            this.Btn_Hold.Name = "Btn_Hold";
            this.Btn_Hold.OffImage = global::CS_APS.Properties.Resources.btnCtrl_Pause;
            this.Btn_Hold.OnImage = global::CS_APS.Properties.Resources.btnCtrl_Pause;
            this.Btn_Hold.UseVisualStyleBackColor = true;
            this.Btn_Hold.Click += new System.EventHandler(this.Btn_Hold_Click);
            // 
            // Btn_Stop
            // 
            this.Btn_Stop.AccessibleDescription = null;
            this.Btn_Stop.AccessibleName = null;
            resources.ApplyResources(this.Btn_Stop, "Btn_Stop");
            this.Btn_Stop.BackgroundImage = null;
            this.Btn_Stop.Image = global::CS_APS.Properties.Resources.btnCtrl_Stop;
            this.Btn_Stop.Name = "Btn_Stop";
            this.Btn_Stop.OffImage = global::CS_APS.Properties.Resources.btnCtrl_Stop;
            this.Btn_Stop.OnImage = global::CS_APS.Properties.Resources.btnCtrl_Stop;
            this.Btn_Stop.UseVisualStyleBackColor = true;
            this.Btn_Stop.Click += new System.EventHandler(this.Btn_Stop_Click);
            // 
            // Btn_Start
            // 
            this.Btn_Start.AccessibleDescription = null;
            this.Btn_Start.AccessibleName = null;
            resources.ApplyResources(this.Btn_Start, "Btn_Start");
            this.Btn_Start.BackgroundImage = null;
            this.Btn_Start.Image = global::CS_APS.Properties.Resources.btnCtrl_Play;
            this.Btn_Start.Name = "Btn_Start";
            this.Btn_Start.OffImage = global::CS_APS.Properties.Resources.btnCtrl_Play;
            this.Btn_Start.OnImage = global::CS_APS.Properties.Resources.btnCtrl_Play;
            this.Btn_Start.UseVisualStyleBackColor = true;
            this.Btn_Start.Click += new System.EventHandler(this.Btn_Start_Click);
            // 
            // UCtrlOpeSeq
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(209)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.Btn_Mode);
            this.Controls.Add(this.Btn_Output);
            this.Controls.Add(this.Btn_Branch2);
            this.Controls.Add(this.Btn_Branch1);
            this.Controls.Add(this.Btn_Hold);
            this.Controls.Add(this.Btn_Stop);
            this.Controls.Add(this.Btn_Start);
            this.Name = "UCtrlOpeSeq";
            this.Load += new System.EventHandler(this.UCtrlOpeSeq_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private CustomControl.CustomButton Btn_Branch2;
        private CustomControl.CustomButton Btn_Branch1;
        private CustomControl.CustomButton Btn_Hold;
        private CustomControl.CustomButton Btn_Stop;
        private CustomControl.CustomButton Btn_Start;
        private CustomControl.CustomButton Btn_Output;
        private CustomControl.CustomButton Btn_Mode;
    }
}
