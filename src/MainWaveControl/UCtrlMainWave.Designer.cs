namespace MainWaveControl
{
    partial class UCtrlMainWave
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlMainWave));
            this.Lbl_UnitY2 = new System.Windows.Forms.Label();
            this.Lbl_UnitY1 = new System.Windows.Forms.Label();
            this.Lbl_UnitX2 = new System.Windows.Forms.Label();
            this.Lbl_CenterX = new System.Windows.Forms.Label();
            this.Pic_Wave = new System.Windows.Forms.PictureBox();
            this.Lbl_EndX = new System.Windows.Forms.Label();
            this.Lbl_StartX = new System.Windows.Forms.Label();
            this.Lbl_CenterY = new System.Windows.Forms.Label();
            this.Lbl_MinY = new System.Windows.Forms.Label();
            this.Lbl_MaxY = new System.Windows.Forms.Label();
            this.Lbl_Y2 = new System.Windows.Forms.Label();
            this.Lbl_X2 = new System.Windows.Forms.Label();
            this.Lbl_UnitX1 = new System.Windows.Forms.Label();
            this.Lbl_XPos = new System.Windows.Forms.Label();
            this.Lbl_YPos = new System.Windows.Forms.Label();
            this.Lbl_X1 = new System.Windows.Forms.Label();
            this.Lbl_Y1 = new System.Windows.Forms.Label();
            this.Lbl_Width = new System.Windows.Forms.Label();
            this.Lbl_Cursor = new System.Windows.Forms.Label();
            this.Txt_MarkA1 = new System.Windows.Forms.TextBox();
            this.Txt_MarkB1 = new System.Windows.Forms.TextBox();
            this.Lbl_MarkWidth = new System.Windows.Forms.Label();
            this.Lbl_MarkA = new System.Windows.Forms.Label();
            this.Txt_MarkB0 = new System.Windows.Forms.TextBox();
            this.Txt_MarkWidth = new System.Windows.Forms.TextBox();
            this.Txt_MarkA0 = new System.Windows.Forms.TextBox();
            this.Chk_Scope = new System.Windows.Forms.CheckBox();
            this.Cmb_ZoomX = new System.Windows.Forms.ComboBox();
            this.Cmb_ZoomY = new System.Windows.Forms.ComboBox();
            this.Scrl_Horizontal = new System.Windows.Forms.HScrollBar();
            this.Scrl_Vertical = new System.Windows.Forms.VScrollBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox_Red = new System.Windows.Forms.PictureBox();
            this.pictureBox_Blue = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Wave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Red)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Blue)).BeginInit();
            this.SuspendLayout();
            // 
            // Lbl_UnitY2
            // 
            this.Lbl_UnitY2.AccessibleDescription = null;
            this.Lbl_UnitY2.AccessibleName = null;
            resources.ApplyResources(this.Lbl_UnitY2, "Lbl_UnitY2");
            this.Lbl_UnitY2.Name = "Lbl_UnitY2";
            // 
            // Lbl_UnitY1
            // 
            this.Lbl_UnitY1.AccessibleDescription = null;
            this.Lbl_UnitY1.AccessibleName = null;
            resources.ApplyResources(this.Lbl_UnitY1, "Lbl_UnitY1");
            this.Lbl_UnitY1.Name = "Lbl_UnitY1";
            // 
            // Lbl_UnitX2
            // 
            this.Lbl_UnitX2.AccessibleDescription = null;
            this.Lbl_UnitX2.AccessibleName = null;
            resources.ApplyResources(this.Lbl_UnitX2, "Lbl_UnitX2");
            this.Lbl_UnitX2.Name = "Lbl_UnitX2";
            // 
            // Lbl_CenterX
            // 
            this.Lbl_CenterX.AccessibleDescription = null;
            this.Lbl_CenterX.AccessibleName = null;
            resources.ApplyResources(this.Lbl_CenterX, "Lbl_CenterX");
            this.Lbl_CenterX.Name = "Lbl_CenterX";
            // 
            // Pic_Wave
            // 
            this.Pic_Wave.AccessibleDescription = null;
            this.Pic_Wave.AccessibleName = null;
            resources.ApplyResources(this.Pic_Wave, "Pic_Wave");
            this.Pic_Wave.BackColor = System.Drawing.Color.White;
            this.Pic_Wave.BackgroundImage = null;
            this.Pic_Wave.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Pic_Wave.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.Pic_Wave.Font = null;
            this.Pic_Wave.ImageLocation = null;
            this.Pic_Wave.Name = "Pic_Wave";
            this.Pic_Wave.TabStop = false;
            this.Pic_Wave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pic_Wave_MouseMove);
            this.Pic_Wave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pic_Wave_MouseDown);
            this.Pic_Wave.Paint += new System.Windows.Forms.PaintEventHandler(this.Pic_Wave_Paint);
            this.Pic_Wave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pic_Wave_MouseUp);
            // 
            // Lbl_EndX
            // 
            this.Lbl_EndX.AccessibleDescription = null;
            this.Lbl_EndX.AccessibleName = null;
            resources.ApplyResources(this.Lbl_EndX, "Lbl_EndX");
            this.Lbl_EndX.Name = "Lbl_EndX";
            // 
            // Lbl_StartX
            // 
            this.Lbl_StartX.AccessibleDescription = null;
            this.Lbl_StartX.AccessibleName = null;
            resources.ApplyResources(this.Lbl_StartX, "Lbl_StartX");
            this.Lbl_StartX.Name = "Lbl_StartX";
            // 
            // Lbl_CenterY
            // 
            this.Lbl_CenterY.AccessibleDescription = null;
            this.Lbl_CenterY.AccessibleName = null;
            resources.ApplyResources(this.Lbl_CenterY, "Lbl_CenterY");
            this.Lbl_CenterY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Lbl_CenterY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Lbl_CenterY.Image = global::CS_APS.Properties.Resources.btnMarker_Guage1_mini;
            this.Lbl_CenterY.Name = "Lbl_CenterY";
            // 
            // Lbl_MinY
            // 
            this.Lbl_MinY.AccessibleDescription = null;
            this.Lbl_MinY.AccessibleName = null;
            resources.ApplyResources(this.Lbl_MinY, "Lbl_MinY");
            this.Lbl_MinY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Lbl_MinY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Lbl_MinY.Image = global::CS_APS.Properties.Resources.btnMarker_Guage3_mini;
            this.Lbl_MinY.Name = "Lbl_MinY";
            // 
            // Lbl_MaxY
            // 
            this.Lbl_MaxY.AccessibleDescription = null;
            this.Lbl_MaxY.AccessibleName = null;
            resources.ApplyResources(this.Lbl_MaxY, "Lbl_MaxY");
            this.Lbl_MaxY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Lbl_MaxY.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Lbl_MaxY.Image = global::CS_APS.Properties.Resources.btnMarker_Guage2_mini;
            this.Lbl_MaxY.Name = "Lbl_MaxY";
            // 
            // Lbl_Y2
            // 
            this.Lbl_Y2.AccessibleDescription = null;
            this.Lbl_Y2.AccessibleName = null;
            resources.ApplyResources(this.Lbl_Y2, "Lbl_Y2");
            this.Lbl_Y2.Font = null;
            this.Lbl_Y2.Name = "Lbl_Y2";
            // 
            // Lbl_X2
            // 
            this.Lbl_X2.AccessibleDescription = null;
            this.Lbl_X2.AccessibleName = null;
            resources.ApplyResources(this.Lbl_X2, "Lbl_X2");
            this.Lbl_X2.Font = null;
            this.Lbl_X2.Name = "Lbl_X2";
            // 
            // Lbl_UnitX1
            // 
            this.Lbl_UnitX1.AccessibleDescription = null;
            this.Lbl_UnitX1.AccessibleName = null;
            resources.ApplyResources(this.Lbl_UnitX1, "Lbl_UnitX1");
            this.Lbl_UnitX1.Name = "Lbl_UnitX1";
            // 
            // Lbl_XPos
            // 
            this.Lbl_XPos.AccessibleDescription = null;
            this.Lbl_XPos.AccessibleName = null;
            resources.ApplyResources(this.Lbl_XPos, "Lbl_XPos");
            this.Lbl_XPos.Name = "Lbl_XPos";
            // 
            // Lbl_YPos
            // 
            this.Lbl_YPos.AccessibleDescription = null;
            this.Lbl_YPos.AccessibleName = null;
            resources.ApplyResources(this.Lbl_YPos, "Lbl_YPos");
            this.Lbl_YPos.Name = "Lbl_YPos";
            // 
            // Lbl_X1
            // 
            this.Lbl_X1.AccessibleDescription = null;
            this.Lbl_X1.AccessibleName = null;
            resources.ApplyResources(this.Lbl_X1, "Lbl_X1");
            this.Lbl_X1.Font = null;
            this.Lbl_X1.Name = "Lbl_X1";
            // 
            // Lbl_Y1
            // 
            this.Lbl_Y1.AccessibleDescription = null;
            this.Lbl_Y1.AccessibleName = null;
            resources.ApplyResources(this.Lbl_Y1, "Lbl_Y1");
            this.Lbl_Y1.Font = null;
            this.Lbl_Y1.Name = "Lbl_Y1";
            // 
            // Lbl_Width
            // 
            this.Lbl_Width.AccessibleDescription = null;
            this.Lbl_Width.AccessibleName = null;
            resources.ApplyResources(this.Lbl_Width, "Lbl_Width");
            this.Lbl_Width.Name = "Lbl_Width";
            // 
            // Lbl_Cursor
            // 
            this.Lbl_Cursor.AccessibleDescription = null;
            this.Lbl_Cursor.AccessibleName = null;
            resources.ApplyResources(this.Lbl_Cursor, "Lbl_Cursor");
            this.Lbl_Cursor.Font = null;
            this.Lbl_Cursor.Name = "Lbl_Cursor";
            // 
            // Txt_MarkA1
            // 
            this.Txt_MarkA1.AccessibleDescription = null;
            this.Txt_MarkA1.AccessibleName = null;
            resources.ApplyResources(this.Txt_MarkA1, "Txt_MarkA1");
            this.Txt_MarkA1.BackgroundImage = null;
            this.Txt_MarkA1.Name = "Txt_MarkA1";
            this.Txt_MarkA1.ReadOnly = true;
            this.Txt_MarkA1.TabStop = false;
            // 
            // Txt_MarkB1
            // 
            this.Txt_MarkB1.AccessibleDescription = null;
            this.Txt_MarkB1.AccessibleName = null;
            resources.ApplyResources(this.Txt_MarkB1, "Txt_MarkB1");
            this.Txt_MarkB1.BackgroundImage = null;
            this.Txt_MarkB1.Name = "Txt_MarkB1";
            this.Txt_MarkB1.ReadOnly = true;
            this.Txt_MarkB1.TabStop = false;
            // 
            // Lbl_MarkWidth
            // 
            this.Lbl_MarkWidth.AccessibleDescription = null;
            this.Lbl_MarkWidth.AccessibleName = null;
            resources.ApplyResources(this.Lbl_MarkWidth, "Lbl_MarkWidth");
            this.Lbl_MarkWidth.Font = null;
            this.Lbl_MarkWidth.Name = "Lbl_MarkWidth";
            // 
            // Lbl_MarkA
            // 
            this.Lbl_MarkA.AccessibleDescription = null;
            this.Lbl_MarkA.AccessibleName = null;
            resources.ApplyResources(this.Lbl_MarkA, "Lbl_MarkA");
            this.Lbl_MarkA.Font = null;
            this.Lbl_MarkA.Name = "Lbl_MarkA";
            // 
            // Txt_MarkB0
            // 
            this.Txt_MarkB0.AccessibleDescription = null;
            this.Txt_MarkB0.AccessibleName = null;
            resources.ApplyResources(this.Txt_MarkB0, "Txt_MarkB0");
            this.Txt_MarkB0.BackgroundImage = null;
            this.Txt_MarkB0.Name = "Txt_MarkB0";
            this.Txt_MarkB0.Leave += new System.EventHandler(this.Txt_MarkB0_Leave);
            // 
            // Txt_MarkWidth
            // 
            this.Txt_MarkWidth.AccessibleDescription = null;
            this.Txt_MarkWidth.AccessibleName = null;
            resources.ApplyResources(this.Txt_MarkWidth, "Txt_MarkWidth");
            this.Txt_MarkWidth.BackgroundImage = null;
            this.Txt_MarkWidth.Name = "Txt_MarkWidth";
            this.Txt_MarkWidth.Leave += new System.EventHandler(this.Txt_MarkWidth_Leave);
            // 
            // Txt_MarkA0
            // 
            this.Txt_MarkA0.AccessibleDescription = null;
            this.Txt_MarkA0.AccessibleName = null;
            resources.ApplyResources(this.Txt_MarkA0, "Txt_MarkA0");
            this.Txt_MarkA0.BackgroundImage = null;
            this.Txt_MarkA0.Name = "Txt_MarkA0";
            this.Txt_MarkA0.Leave += new System.EventHandler(this.Txt_MarkA0_Leave);
            // 
            // Chk_Scope
            // 
            this.Chk_Scope.AccessibleDescription = null;
            this.Chk_Scope.AccessibleName = null;
            resources.ApplyResources(this.Chk_Scope, "Chk_Scope");
            this.Chk_Scope.BackgroundImage = null;
            this.Chk_Scope.Name = "Chk_Scope";
            this.Chk_Scope.UseVisualStyleBackColor = true;
            // 
            // Cmb_ZoomX
            // 
            this.Cmb_ZoomX.AccessibleDescription = null;
            this.Cmb_ZoomX.AccessibleName = null;
            resources.ApplyResources(this.Cmb_ZoomX, "Cmb_ZoomX");
            this.Cmb_ZoomX.BackgroundImage = null;
            this.Cmb_ZoomX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_ZoomX.FormattingEnabled = true;
            this.Cmb_ZoomX.Items.AddRange(new object[] {
            resources.GetString("Cmb_ZoomX.Items"),
            resources.GetString("Cmb_ZoomX.Items1"),
            resources.GetString("Cmb_ZoomX.Items2"),
            resources.GetString("Cmb_ZoomX.Items3"),
            resources.GetString("Cmb_ZoomX.Items4"),
            resources.GetString("Cmb_ZoomX.Items5"),
            resources.GetString("Cmb_ZoomX.Items6"),
            resources.GetString("Cmb_ZoomX.Items7")});
            this.Cmb_ZoomX.Name = "Cmb_ZoomX";
            this.Cmb_ZoomX.SelectedIndexChanged += new System.EventHandler(this.Cmb_ZoomX_SelectedIndexChanged);
            // 
            // Cmb_ZoomY
            // 
            this.Cmb_ZoomY.AccessibleDescription = null;
            this.Cmb_ZoomY.AccessibleName = null;
            resources.ApplyResources(this.Cmb_ZoomY, "Cmb_ZoomY");
            this.Cmb_ZoomY.BackgroundImage = null;
            this.Cmb_ZoomY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_ZoomY.FormattingEnabled = true;
            this.Cmb_ZoomY.Items.AddRange(new object[] {
            resources.GetString("Cmb_ZoomY.Items"),
            resources.GetString("Cmb_ZoomY.Items1"),
            resources.GetString("Cmb_ZoomY.Items2"),
            resources.GetString("Cmb_ZoomY.Items3"),
            resources.GetString("Cmb_ZoomY.Items4"),
            resources.GetString("Cmb_ZoomY.Items5"),
            resources.GetString("Cmb_ZoomY.Items6"),
            resources.GetString("Cmb_ZoomY.Items7"),
            resources.GetString("Cmb_ZoomY.Items8")});
            this.Cmb_ZoomY.Name = "Cmb_ZoomY";
            this.Cmb_ZoomY.SelectedIndexChanged += new System.EventHandler(this.Cmb_ZoomY_SelectedIndexChanged);
            // 
            // Scrl_Horizontal
            // 
            this.Scrl_Horizontal.AccessibleDescription = null;
            this.Scrl_Horizontal.AccessibleName = null;
            resources.ApplyResources(this.Scrl_Horizontal, "Scrl_Horizontal");
            this.Scrl_Horizontal.BackgroundImage = null;
            this.Scrl_Horizontal.Font = null;
            this.Scrl_Horizontal.LargeChange = 1;
            this.Scrl_Horizontal.Maximum = 1;
            this.Scrl_Horizontal.Name = "Scrl_Horizontal";
            this.Scrl_Horizontal.ValueChanged += new System.EventHandler(this.Scrl_Horizontal_ValueChanged);
            // 
            // Scrl_Vertical
            // 
            this.Scrl_Vertical.AccessibleDescription = null;
            this.Scrl_Vertical.AccessibleName = null;
            resources.ApplyResources(this.Scrl_Vertical, "Scrl_Vertical");
            this.Scrl_Vertical.BackgroundImage = null;
            this.Scrl_Vertical.Font = null;
            this.Scrl_Vertical.LargeChange = 1;
            this.Scrl_Vertical.Maximum = 1;
            this.Scrl_Vertical.Name = "Scrl_Vertical";
            this.Scrl_Vertical.ValueChanged += new System.EventHandler(this.Scrl_Vertical_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::CS_APS.Properties.Resources.btnMarker_Guage1_mini;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = null;
            this.pictureBox2.AccessibleName = null;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackgroundImage = null;
            this.pictureBox2.Font = null;
            this.pictureBox2.Image = global::CS_APS.Properties.Resources.btnMarker_Guage2_mini;
            this.pictureBox2.ImageLocation = null;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.AccessibleDescription = null;
            this.pictureBox3.AccessibleName = null;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.BackgroundImage = null;
            this.pictureBox3.Font = null;
            this.pictureBox3.Image = global::CS_APS.Properties.Resources.btnMarker_Guage3_mini;
            this.pictureBox3.ImageLocation = null;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox_Red
            // 
            this.pictureBox_Red.AccessibleDescription = null;
            this.pictureBox_Red.AccessibleName = null;
            resources.ApplyResources(this.pictureBox_Red, "pictureBox_Red");
            this.pictureBox_Red.BackgroundImage = null;
            this.pictureBox_Red.Font = null;
            this.pictureBox_Red.Image = global::CS_APS.Properties.Resources.MarkerRED;
            this.pictureBox_Red.ImageLocation = null;
            this.pictureBox_Red.Name = "pictureBox_Red";
            this.pictureBox_Red.TabStop = false;
            // 
            // pictureBox_Blue
            // 
            this.pictureBox_Blue.AccessibleDescription = null;
            this.pictureBox_Blue.AccessibleName = null;
            resources.ApplyResources(this.pictureBox_Blue, "pictureBox_Blue");
            this.pictureBox_Blue.BackgroundImage = null;
            this.pictureBox_Blue.Font = null;
            this.pictureBox_Blue.Image = global::CS_APS.Properties.Resources.MarkerBLUE;
            this.pictureBox_Blue.ImageLocation = null;
            this.pictureBox_Blue.Name = "pictureBox_Blue";
            this.pictureBox_Blue.TabStop = false;
            // 
            // UCtrlMainWave
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.pictureBox_Blue);
            this.Controls.Add(this.pictureBox_Red);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Lbl_UnitY2);
            this.Controls.Add(this.Lbl_UnitY1);
            this.Controls.Add(this.Lbl_CenterX);
            this.Controls.Add(this.Pic_Wave);
            this.Controls.Add(this.Lbl_EndX);
            this.Controls.Add(this.Lbl_StartX);
            this.Controls.Add(this.Lbl_CenterY);
            this.Controls.Add(this.Lbl_MinY);
            this.Controls.Add(this.Lbl_MaxY);
            this.Controls.Add(this.Lbl_Y2);
            this.Controls.Add(this.Lbl_X2);
            this.Controls.Add(this.Lbl_UnitX1);
            this.Controls.Add(this.Lbl_XPos);
            this.Controls.Add(this.Lbl_YPos);
            this.Controls.Add(this.Lbl_X1);
            this.Controls.Add(this.Lbl_Y1);
            this.Controls.Add(this.Lbl_Width);
            this.Controls.Add(this.Lbl_Cursor);
            this.Controls.Add(this.Txt_MarkA1);
            this.Controls.Add(this.Txt_MarkB1);
            this.Controls.Add(this.Lbl_MarkWidth);
            this.Controls.Add(this.Lbl_MarkA);
            this.Controls.Add(this.Txt_MarkB0);
            this.Controls.Add(this.Txt_MarkWidth);
            this.Controls.Add(this.Txt_MarkA0);
            this.Controls.Add(this.Chk_Scope);
            this.Controls.Add(this.Cmb_ZoomX);
            this.Controls.Add(this.Cmb_ZoomY);
            this.Controls.Add(this.Scrl_Horizontal);
            this.Controls.Add(this.Scrl_Vertical);
            this.Controls.Add(this.Lbl_UnitX2);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "UCtrlMainWave";
            this.Load += new System.EventHandler(this.UCtrlMainWave_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UCtrlMainWave_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCtrlMainWave_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UCtrlMainWave_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UCtrlMainWave_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Wave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Red)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Blue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Lbl_UnitY2;
        private System.Windows.Forms.Label Lbl_UnitY1;
        private System.Windows.Forms.Label Lbl_UnitX2;
        private System.Windows.Forms.Label Lbl_CenterX;
        private System.Windows.Forms.PictureBox Pic_Wave;
        private System.Windows.Forms.Label Lbl_EndX;
        private System.Windows.Forms.Label Lbl_StartX;
        private System.Windows.Forms.Label Lbl_CenterY;
        private System.Windows.Forms.Label Lbl_MinY;
        private System.Windows.Forms.Label Lbl_MaxY;
        private System.Windows.Forms.Label Lbl_Y2;
        private System.Windows.Forms.Label Lbl_X2;
        private System.Windows.Forms.Label Lbl_UnitX1;
        private System.Windows.Forms.Label Lbl_XPos;
        private System.Windows.Forms.Label Lbl_YPos;
        private System.Windows.Forms.Label Lbl_X1;
        private System.Windows.Forms.Label Lbl_Y1;
        private System.Windows.Forms.Label Lbl_Width;
        private System.Windows.Forms.Label Lbl_Cursor;
        private System.Windows.Forms.TextBox Txt_MarkA1;
        private System.Windows.Forms.TextBox Txt_MarkB1;
        private System.Windows.Forms.Label Lbl_MarkWidth;
        private System.Windows.Forms.Label Lbl_MarkA;
        private System.Windows.Forms.TextBox Txt_MarkB0;
        private System.Windows.Forms.TextBox Txt_MarkWidth;
        private System.Windows.Forms.TextBox Txt_MarkA0;
        private System.Windows.Forms.CheckBox Chk_Scope;
        private System.Windows.Forms.ComboBox Cmb_ZoomX;
        private System.Windows.Forms.ComboBox Cmb_ZoomY;
        private System.Windows.Forms.HScrollBar Scrl_Horizontal;
        private System.Windows.Forms.VScrollBar Scrl_Vertical;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox_Red;
        private System.Windows.Forms.PictureBox pictureBox_Blue;
    }
}
