namespace CS_APS
{
    partial class DlgLogging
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLogging));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Bar_Menu = new System.Windows.Forms.MenuStrip();
            this.Menu_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Bar_Tool = new System.Windows.Forms.ToolStrip();
            this.Tool_01 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Tool_02 = new System.Windows.Forms.ToolStripButton();
            this.Grid_Log = new System.Windows.Forms.DataGridView();
            this.Bar_Menu.SuspendLayout();
            this.Bar_Tool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Log)).BeginInit();
            this.SuspendLayout();
            // 
            // Bar_Menu
            // 
            this.Bar_Menu.BackColor = System.Drawing.SystemColors.Control;
            this.Bar_Menu.BackgroundImage = global::CS_APS.Properties.Resources.Main_TabRemote;
            resources.ApplyResources(this.Bar_Menu, "Bar_Menu");
            this.Bar_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_01,
            this.Menu_02});
            this.Bar_Menu.Name = "Bar_Menu";
            // 
            // Menu_01
            // 
            this.Menu_01.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_01_01,
            this.Menu_01_02,
            this.Menu_01_03});
            this.Menu_01.ForeColor = System.Drawing.Color.White;
            this.Menu_01.Name = "Menu_01";
            resources.ApplyResources(this.Menu_01, "Menu_01");
            this.Menu_01.DropDownOpening += new System.EventHandler(this.Menu_01_DropDownOpening);
            // 
            // Menu_01_01
            // 
            this.Menu_01_01.Name = "Menu_01_01";
            resources.ApplyResources(this.Menu_01_01, "Menu_01_01");
            this.Menu_01_01.Click += new System.EventHandler(this.Tool_01_Click);
            // 
            // Menu_01_02
            // 
            this.Menu_01_02.Name = "Menu_01_02";
            resources.ApplyResources(this.Menu_01_02, "Menu_01_02");
            this.Menu_01_02.Click += new System.EventHandler(this.Tool_02_Click);
            // 
            // Menu_01_03
            // 
            this.Menu_01_03.Name = "Menu_01_03";
            resources.ApplyResources(this.Menu_01_03, "Menu_01_03");
            this.Menu_01_03.Click += new System.EventHandler(this.Menu_01_03_Click);
            // 
            // Menu_02
            // 
            this.Menu_02.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_02_01});
            this.Menu_02.ForeColor = System.Drawing.Color.White;
            this.Menu_02.Name = "Menu_02";
            resources.ApplyResources(this.Menu_02, "Menu_02");
            // 
            // Menu_02_01
            // 
            this.Menu_02_01.Name = "Menu_02_01";
            resources.ApplyResources(this.Menu_02_01, "Menu_02_01");
            this.Menu_02_01.Click += new System.EventHandler(this.Menu_02_01_Click);
            // 
            // Bar_Tool
            // 
            resources.ApplyResources(this.Bar_Tool, "Bar_Tool");
            this.Bar_Tool.BackgroundImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Bar_Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Bar_Tool.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.Bar_Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_01,
            this.toolStripSeparator1,
            this.Tool_02});
            this.Bar_Tool.Name = "Bar_Tool";
            this.Bar_Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // Tool_01
            // 
            resources.ApplyResources(this.Tool_01, "Tool_01");
            this.Tool_01.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_01.Image = global::CS_APS.Properties.Resources.iconLoggingStart;
            this.Tool_01.Name = "Tool_01";
            this.Tool_01.Click += new System.EventHandler(this.Tool_01_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Tool_02
            // 
            resources.ApplyResources(this.Tool_02, "Tool_02");
            this.Tool_02.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_02.Image = global::CS_APS.Properties.Resources.iconLoggingStop;
            this.Tool_02.Name = "Tool_02";
            this.Tool_02.Click += new System.EventHandler(this.Tool_02_Click);
            // 
            // Grid_Log
            // 
            this.Grid_Log.AllowUserToAddRows = false;
            this.Grid_Log.AllowUserToDeleteRows = false;
            this.Grid_Log.AllowUserToResizeColumns = false;
            this.Grid_Log.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Grid_Log.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Grid_Log.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.Grid_Log.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(255)))), ((int)(((byte)(126)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_Log.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Grid_Log, "Grid_Log");
            this.Grid_Log.Name = "Grid_Log";
            this.Grid_Log.ReadOnly = true;
            this.Grid_Log.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_Log.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.Grid_Log.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Grid_Log.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.Grid_Log.RowTemplate.Height = 21;
            this.Grid_Log.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Grid_Log.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grid_Log_CellPainting);
            // 
            // DlgLogging
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(209)))));
            this.Controls.Add(this.Grid_Log);
            this.Controls.Add(this.Bar_Tool);
            this.Controls.Add(this.Bar_Menu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.Bar_Menu;
            this.MaximizeBox = false;
            this.Name = "DlgLogging";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.DlgLogging_Load);
            this.VisibleChanged += new System.EventHandler(this.DlgLogging_VisibleChanged);
            this.Bar_Menu.ResumeLayout(false);
            this.Bar_Menu.PerformLayout();
            this.Bar_Tool.ResumeLayout(false);
            this.Bar_Tool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Log)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip Bar_Menu;
        private System.Windows.Forms.ToolStrip Bar_Tool;
        private System.Windows.Forms.ToolStripButton Tool_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_01;
        private System.Windows.Forms.DataGridView Grid_Log;
        private System.Windows.Forms.ToolStripButton Tool_02;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
