namespace ArbMain {
    partial class DlgArbConfig {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgArbConfig));
            this.Grp_UnitX = new System.Windows.Forms.GroupBox();
            this.Lbl_Hz = new System.Windows.Forms.Label();
            this.Lbl_Freq = new System.Windows.Forms.Label();
            this.Txt_Freq = new System.Windows.Forms.TextBox();
            this.Lbl_ToX = new System.Windows.Forms.Label();
            this.Txt_UnitNameX = new System.Windows.Forms.TextBox();
            this.Txt_MaxX = new System.Windows.Forms.TextBox();
            this.Txt_MinX = new System.Windows.Forms.TextBox();
            this.Cmb_UnitX = new System.Windows.Forms.ComboBox();
            this.Lbl_MaxMinX = new System.Windows.Forms.Label();
            this.Lbl_UnitNameX = new System.Windows.Forms.Label();
            this.Lbl_UnitX = new System.Windows.Forms.Label();
            this.Grp_UnitY = new System.Windows.Forms.GroupBox();
            this.Lbl_Vpp = new System.Windows.Forms.Label();
            this.Lbl_Ampl = new System.Windows.Forms.Label();
            this.Txt_Ampl = new System.Windows.Forms.TextBox();
            this.Lbl_ToY = new System.Windows.Forms.Label();
            this.Txt_MaxY = new System.Windows.Forms.TextBox();
            this.Txt_MinY = new System.Windows.Forms.TextBox();
            this.Txt_UnitNameY = new System.Windows.Forms.TextBox();
            this.Cmb_UnitY = new System.Windows.Forms.ComboBox();
            this.Lbl_MaxMinY = new System.Windows.Forms.Label();
            this.Lbl_UnitNameY = new System.Windows.Forms.Label();
            this.Lbl_UnitY = new System.Windows.Forms.Label();
            this.Btn_Cancel = new CustomControl.CustomButton();
            this.Btn_OK = new CustomControl.CustomButton();
            this.Grp_UnitX.SuspendLayout();
            this.Grp_UnitY.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grp_UnitX
            // 
            this.Grp_UnitX.Controls.Add(this.Lbl_Hz);
            this.Grp_UnitX.Controls.Add(this.Lbl_Freq);
            this.Grp_UnitX.Controls.Add(this.Txt_Freq);
            this.Grp_UnitX.Controls.Add(this.Lbl_ToX);
            this.Grp_UnitX.Controls.Add(this.Txt_UnitNameX);
            this.Grp_UnitX.Controls.Add(this.Txt_MaxX);
            this.Grp_UnitX.Controls.Add(this.Txt_MinX);
            this.Grp_UnitX.Controls.Add(this.Cmb_UnitX);
            this.Grp_UnitX.Controls.Add(this.Lbl_MaxMinX);
            this.Grp_UnitX.Controls.Add(this.Lbl_UnitNameX);
            this.Grp_UnitX.Controls.Add(this.Lbl_UnitX);
            resources.ApplyResources(this.Grp_UnitX, "Grp_UnitX");
            this.Grp_UnitX.Name = "Grp_UnitX";
            this.Grp_UnitX.TabStop = false;
            // 
            // Lbl_Hz
            // 
            resources.ApplyResources(this.Lbl_Hz, "Lbl_Hz");
            this.Lbl_Hz.Name = "Lbl_Hz";
            // 
            // Lbl_Freq
            // 
            resources.ApplyResources(this.Lbl_Freq, "Lbl_Freq");
            this.Lbl_Freq.Name = "Lbl_Freq";
            // 
            // Txt_Freq
            // 
            resources.ApplyResources(this.Txt_Freq, "Txt_Freq");
            this.Txt_Freq.Name = "Txt_Freq";
            this.Txt_Freq.Leave += new System.EventHandler(this.Txt_Freq_Leave);
            // 
            // Lbl_ToX
            // 
            resources.ApplyResources(this.Lbl_ToX, "Lbl_ToX");
            this.Lbl_ToX.Name = "Lbl_ToX";
            // 
            // Txt_UnitNameX
            // 
            resources.ApplyResources(this.Txt_UnitNameX, "Txt_UnitNameX");
            this.Txt_UnitNameX.Name = "Txt_UnitNameX";
            this.Txt_UnitNameX.Leave += new System.EventHandler(this.Txt_UnitNameX_Leave);
            // 
            // Txt_MaxX
            // 
            resources.ApplyResources(this.Txt_MaxX, "Txt_MaxX");
            this.Txt_MaxX.Name = "Txt_MaxX";
            // 
            // Txt_MinX
            // 
            resources.ApplyResources(this.Txt_MinX, "Txt_MinX");
            this.Txt_MinX.Name = "Txt_MinX";
            // 
            // Cmb_UnitX
            // 
            this.Cmb_UnitX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_UnitX.FormattingEnabled = true;
            this.Cmb_UnitX.Items.AddRange(new object[] {
            resources.GetString("Cmb_UnitX.Items"),
            resources.GetString("Cmb_UnitX.Items1"),
            resources.GetString("Cmb_UnitX.Items2")});
            resources.ApplyResources(this.Cmb_UnitX, "Cmb_UnitX");
            this.Cmb_UnitX.Name = "Cmb_UnitX";
            this.Cmb_UnitX.SelectedIndexChanged += new System.EventHandler(this.Cmb_UnitX_SelectedIndexChanged);
            // 
            // Lbl_MaxMinX
            // 
            resources.ApplyResources(this.Lbl_MaxMinX, "Lbl_MaxMinX");
            this.Lbl_MaxMinX.Name = "Lbl_MaxMinX";
            // 
            // Lbl_UnitNameX
            // 
            resources.ApplyResources(this.Lbl_UnitNameX, "Lbl_UnitNameX");
            this.Lbl_UnitNameX.Name = "Lbl_UnitNameX";
            // 
            // Lbl_UnitX
            // 
            resources.ApplyResources(this.Lbl_UnitX, "Lbl_UnitX");
            this.Lbl_UnitX.Name = "Lbl_UnitX";
            // 
            // Grp_UnitY
            // 
            this.Grp_UnitY.Controls.Add(this.Lbl_Vpp);
            this.Grp_UnitY.Controls.Add(this.Lbl_Ampl);
            this.Grp_UnitY.Controls.Add(this.Txt_Ampl);
            this.Grp_UnitY.Controls.Add(this.Lbl_ToY);
            this.Grp_UnitY.Controls.Add(this.Txt_MaxY);
            this.Grp_UnitY.Controls.Add(this.Txt_MinY);
            this.Grp_UnitY.Controls.Add(this.Txt_UnitNameY);
            this.Grp_UnitY.Controls.Add(this.Cmb_UnitY);
            this.Grp_UnitY.Controls.Add(this.Lbl_MaxMinY);
            this.Grp_UnitY.Controls.Add(this.Lbl_UnitNameY);
            this.Grp_UnitY.Controls.Add(this.Lbl_UnitY);
            resources.ApplyResources(this.Grp_UnitY, "Grp_UnitY");
            this.Grp_UnitY.Name = "Grp_UnitY";
            this.Grp_UnitY.TabStop = false;
            // 
            // Lbl_Vpp
            // 
            resources.ApplyResources(this.Lbl_Vpp, "Lbl_Vpp");
            this.Lbl_Vpp.Name = "Lbl_Vpp";
            // 
            // Lbl_Ampl
            // 
            resources.ApplyResources(this.Lbl_Ampl, "Lbl_Ampl");
            this.Lbl_Ampl.Name = "Lbl_Ampl";
            // 
            // Txt_Ampl
            // 
            resources.ApplyResources(this.Txt_Ampl, "Txt_Ampl");
            this.Txt_Ampl.Name = "Txt_Ampl";
            this.Txt_Ampl.Leave += new System.EventHandler(this.Txt_Ampl_Leave);
            // 
            // Lbl_ToY
            // 
            resources.ApplyResources(this.Lbl_ToY, "Lbl_ToY");
            this.Lbl_ToY.Name = "Lbl_ToY";
            // 
            // Txt_MaxY
            // 
            resources.ApplyResources(this.Txt_MaxY, "Txt_MaxY");
            this.Txt_MaxY.Name = "Txt_MaxY";
            // 
            // Txt_MinY
            // 
            resources.ApplyResources(this.Txt_MinY, "Txt_MinY");
            this.Txt_MinY.Name = "Txt_MinY";
            // 
            // Txt_UnitNameY
            // 
            resources.ApplyResources(this.Txt_UnitNameY, "Txt_UnitNameY");
            this.Txt_UnitNameY.Name = "Txt_UnitNameY";
            this.Txt_UnitNameY.Leave += new System.EventHandler(this.Txt_UnitNameY_Leave);
            // 
            // Cmb_UnitY
            // 
            this.Cmb_UnitY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_UnitY.FormattingEnabled = true;
            this.Cmb_UnitY.Items.AddRange(new object[] {
            resources.GetString("Cmb_UnitY.Items"),
            resources.GetString("Cmb_UnitY.Items1"),
            resources.GetString("Cmb_UnitY.Items2")});
            resources.ApplyResources(this.Cmb_UnitY, "Cmb_UnitY");
            this.Cmb_UnitY.Name = "Cmb_UnitY";
            this.Cmb_UnitY.SelectedIndexChanged += new System.EventHandler(this.Cmb_UnitY_SelectedIndexChanged);
            // 
            // Lbl_MaxMinY
            // 
            resources.ApplyResources(this.Lbl_MaxMinY, "Lbl_MaxMinY");
            this.Lbl_MaxMinY.Name = "Lbl_MaxMinY";
            // 
            // Lbl_UnitNameY
            // 
            resources.ApplyResources(this.Lbl_UnitNameY, "Lbl_UnitNameY");
            this.Lbl_UnitNameY.Name = "Lbl_UnitNameY";
            // 
            // Lbl_UnitY
            // 
            resources.ApplyResources(this.Lbl_UnitY, "Lbl_UnitY");
            this.Lbl_UnitY.Name = "Lbl_UnitY";
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Btn_Cancel, "Btn_Cancel");
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_OK
            // 
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.Btn_OK, "Btn_OK");
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // DlgArbConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ControlBox = false;
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Grp_UnitY);
            this.Controls.Add(this.Grp_UnitX);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgArbConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.DlgArbConfig_Load);
            this.Grp_UnitX.ResumeLayout(false);
            this.Grp_UnitX.PerformLayout();
            this.Grp_UnitY.ResumeLayout(false);
            this.Grp_UnitY.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox Grp_UnitX;
        private System.Windows.Forms.Label Lbl_MaxMinX;
        private System.Windows.Forms.Label Lbl_UnitNameX;
        private System.Windows.Forms.Label Lbl_UnitX;
        private System.Windows.Forms.GroupBox Grp_UnitY;
        private System.Windows.Forms.Label Lbl_MaxMinY;
        private System.Windows.Forms.Label Lbl_UnitNameY;
        private System.Windows.Forms.Label Lbl_UnitY;
        private System.Windows.Forms.ComboBox Cmb_UnitX;
        private System.Windows.Forms.ComboBox Cmb_UnitY;
        private System.Windows.Forms.Label Lbl_ToX;
        private System.Windows.Forms.TextBox Txt_UnitNameX;
        private System.Windows.Forms.TextBox Txt_MaxX;
        private System.Windows.Forms.TextBox Txt_MinX;
        private System.Windows.Forms.Label Lbl_ToY;
        private System.Windows.Forms.TextBox Txt_MaxY;
        private System.Windows.Forms.TextBox Txt_MinY;
        private System.Windows.Forms.TextBox Txt_UnitNameY;
        private CustomControl.CustomButton Btn_OK;
        private CustomControl.CustomButton Btn_Cancel;
        private System.Windows.Forms.Label Lbl_Freq;
        private System.Windows.Forms.TextBox Txt_Freq;
        private System.Windows.Forms.Label Lbl_Ampl;
        private System.Windows.Forms.TextBox Txt_Ampl;
        private System.Windows.Forms.Label Lbl_Hz;
        private System.Windows.Forms.Label Lbl_Vpp;
    }
}
