using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CS_APS
{
    public partial class FormSequence : UserControl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

            //      ポップアップ　Dispose
            for (int nLoop = 0; nLoop < m_ArbPopups.Count; nLoop++)
            {
                if (m_ArbPopups != null && !m_ArbPopups[nLoop].IsDisposed)
                {
                    m_ArbPopups[nLoop].Dispose();
                }
                m_ArbPopups[nLoop] = null;
            }
            m_ArbPopups.Clear();

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CS_APS.FormSequence));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Grid_StepCommon = new System.Windows.Forms.DataGridView();
            this.Grid_01_01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_01_02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_01_03 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Grid_01_04 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_01_05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_01_06 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_01_07 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_StepArea = new System.Windows.Forms.DataGridView();
            this.Grid_02_01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_02_02 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_02_03 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_02_04 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Grid_02_05 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid_02_06 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Radio_Const = new System.Windows.Forms.RadioButton();
            this.Radio_Keep = new System.Windows.Forms.RadioButton();
            this.Radio_Sweep = new System.Windows.Forms.RadioButton();
            this.Grp_03 = new System.Windows.Forms.GroupBox();
            this.Grp_04 = new System.Windows.Forms.GroupBox();
            this.Radio_PhaseDisable = new System.Windows.Forms.RadioButton();
            this.Radio_PhaseEnable = new System.Windows.Forms.RadioButton();
            this.Lbl_01_02 = new System.Windows.Forms.Label();
            this.Grp_06 = new System.Windows.Forms.GroupBox();
            this.Grp_07 = new System.Windows.Forms.GroupBox();
            this.Radio_Range200 = new System.Windows.Forms.RadioButton();
            this.Radio_Range100 = new System.Windows.Forms.RadioButton();
            this.Lbl_02_01 = new System.Windows.Forms.Label();
            this.Cmb_Mode = new System.Windows.Forms.ComboBox();
            this.Lbl_01_01 = new System.Windows.Forms.Label();
            this.Grp_02 = new System.Windows.Forms.GroupBox();
            this.Grp_01 = new System.Windows.Forms.GroupBox();
            this.Bar_Tool = new System.Windows.Forms.ToolStrip();
            this.Tool_01 = new System.Windows.Forms.ToolStripButton();
            this.Tool_02 = new System.Windows.Forms.ToolStripButton();
            this.Tool_03 = new System.Windows.Forms.ToolStripButton();
            this.Tool_04 = new System.Windows.Forms.ToolStripButton();
            this.Bar_Menu = new System.Windows.Forms.MenuStrip();
            this.Menu_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_04 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_01_05 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_04 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_05 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_06 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_07 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_08 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_02_09 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_01 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_02 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_03 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_04 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_05 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_06 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_07 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_03_08 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.Img_01 = new System.Windows.Forms.ImageList(this.components);
            this.Btn_LineAdd = new CustomControl.CustomButton();
            this.Btn_LineInsert = new CustomControl.CustomButton();
            this.Btn_LineDelete = new CustomControl.CustomButton();
            this.Btn_PageUp = new CustomControl.CustomButton();
            this.Btn_PageDown = new CustomControl.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_StepCommon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_StepArea)).BeginInit();
            this.Grp_03.SuspendLayout();
            this.Grp_04.SuspendLayout();
            this.Grp_06.SuspendLayout();
            this.Grp_07.SuspendLayout();
            this.Grp_02.SuspendLayout();
            this.Grp_01.SuspendLayout();
            this.Bar_Tool.SuspendLayout();
            this.Bar_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grid_StepCommon
            // 
            this.Grid_StepCommon.AllowUserToAddRows = false;
            this.Grid_StepCommon.AllowUserToDeleteRows = false;
            this.Grid_StepCommon.AllowUserToResizeColumns = false;
            this.Grid_StepCommon.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(215)))), ((int)(((byte)(233)))));
            this.Grid_StepCommon.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Grid_StepCommon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Grid_StepCommon.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.Grid_StepCommon.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(215)))), ((int)(((byte)(233)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.PaleGreen;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_StepCommon.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Grid_StepCommon, "Grid_StepCommon");
            this.Grid_StepCommon.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.Grid_StepCommon.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Grid_01_01,
            this.Grid_01_02,
            this.Grid_01_03,
            this.Grid_01_04,
            this.Grid_01_05,
            this.Grid_01_06,
            this.Grid_01_07});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(255)))), ((int)(((byte)(126)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.DarkBlue;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_StepCommon.DefaultCellStyle = dataGridViewCellStyle3;
            this.Grid_StepCommon.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Grid_StepCommon.Name = "Grid_StepCommon";
            this.Grid_StepCommon.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.PaleGreen;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_StepCommon.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.Grid_StepCommon.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.Grid_StepCommon.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.Grid_StepCommon.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Grid_StepCommon.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.Grid_StepCommon.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(255)))), ((int)(((byte)(126)))));
            this.Grid_StepCommon.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkBlue;
            this.Grid_StepCommon.RowTemplate.Height = 23;
            this.Grid_StepCommon.ShowCellToolTips = false;
            this.Grid_StepCommon.TabStop = false;
            this.Grid_StepCommon.Scroll += new System.Windows.Forms.ScrollEventHandler(this.Grid_Scroll);
            this.Grid_StepCommon.Enter += new System.EventHandler(this.Grid_StepCommon_Enter);
            this.Grid_StepCommon.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.Grid_RowPrePaint);
            this.Grid_StepCommon.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.Grid_RowPostPaint);
            this.Grid_StepCommon.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_StepCommon_CellEndEdit);
            this.Grid_StepCommon.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grid_StepCommon_CellPainting);
            this.Grid_StepCommon.CurrentCellChanged += new System.EventHandler(this.Grid_StepCommon_CurrentCellChanged);
            // 
            // Grid_01_01
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_01_01.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.Grid_01_01, "Grid_01_01");
            this.Grid_01_01.Name = "Grid_01_01";
            this.Grid_01_01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_01_01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_01_02
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_01_02.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.Grid_01_02, "Grid_01_02");
            this.Grid_01_02.Name = "Grid_01_02";
            this.Grid_01_02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_01_02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_01_03
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_01_03.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.Grid_01_03, "Grid_01_03");
            this.Grid_01_03.Items.AddRange(new object[] {
            "継続",
            "終了",
            "HOLD"});
            this.Grid_01_03.Name = "Grid_01_03";
            this.Grid_01_03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Grid_01_04
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_01_04.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.Grid_01_04, "Grid_01_04");
            this.Grid_01_04.Name = "Grid_01_04";
            this.Grid_01_04.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_01_04.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_01_05
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_01_05.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.Grid_01_05, "Grid_01_05");
            this.Grid_01_05.Name = "Grid_01_05";
            this.Grid_01_05.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_01_05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_01_06
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_01_06.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.Grid_01_06, "Grid_01_06");
            this.Grid_01_06.Name = "Grid_01_06";
            this.Grid_01_06.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_01_06.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_01_07
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_01_07.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.Grid_01_07, "Grid_01_07");
            this.Grid_01_07.Name = "Grid_01_07";
            this.Grid_01_07.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_01_07.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_StepArea
            // 
            this.Grid_StepArea.AllowUserToAddRows = false;
            this.Grid_StepArea.AllowUserToDeleteRows = false;
            this.Grid_StepArea.AllowUserToResizeColumns = false;
            this.Grid_StepArea.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(215)))), ((int)(((byte)(233)))));
            this.Grid_StepArea.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            this.Grid_StepArea.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Grid_StepArea.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.Grid_StepArea.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_StepArea.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.Grid_StepArea, "Grid_StepArea");
            this.Grid_StepArea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.Grid_StepArea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Grid_02_01,
            this.Grid_02_02,
            this.Grid_02_03,
            this.Grid_02_04,
            this.Grid_02_05,
            this.Grid_02_06});
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.PaleGreen;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_StepArea.DefaultCellStyle = dataGridViewCellStyle14;
            this.Grid_StepArea.Name = "Grid_StepArea";
            this.Grid_StepArea.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.Grid_StepArea.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.Grid_StepArea.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.Grid_StepArea.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Grid_StepArea.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.Grid_StepArea.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(255)))), ((int)(((byte)(126)))));
            this.Grid_StepArea.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.DarkBlue;
            this.Grid_StepArea.RowTemplate.Height = 23;
            this.Grid_StepArea.ShowCellToolTips = false;
            this.Grid_StepArea.TabStop = false;
            this.Grid_StepArea.Scroll += new System.Windows.Forms.ScrollEventHandler(this.Grid_Scroll);
            this.Grid_StepArea.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_StepArea_CellEndEdit);
            this.Grid_StepArea.Enter += new System.EventHandler(this.Grid_StepArea_Enter);
            this.Grid_StepArea.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.Grid_RowPrePaint);
            this.Grid_StepArea.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.Grid_RowPostPaint);
            this.Grid_StepArea.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_StepArea_CellEndEdit);
            this.Grid_StepArea.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grid_StepArea_CellPainting);
            this.Grid_StepArea.CurrentCellChanged += new System.EventHandler(this.Grid_StepArea_CurrentCellChanged);
            // 
            // Grid_02_01
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(17, 0, 0, 0);
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_02_01.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.Grid_02_01, "Grid_02_01");
            this.Grid_02_01.Name = "Grid_02_01";
            this.Grid_02_01.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_02_01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_02_02
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Padding = new System.Windows.Forms.Padding(17, 0, 0, 0);
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_02_02.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.Grid_02_02, "Grid_02_02");
            this.Grid_02_02.Name = "Grid_02_02";
            this.Grid_02_02.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_02_02.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_02_03
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Padding = new System.Windows.Forms.Padding(17, 0, 0, 0);
            this.Grid_02_03.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.Grid_02_03, "Grid_02_03");
            this.Grid_02_03.Name = "Grid_02_03";
            this.Grid_02_03.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_02_03.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_02_04
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_02_04.DefaultCellStyle = dataGridViewCellStyle18;
            this.Grid_02_04.DividerWidth = 2;
            resources.ApplyResources(this.Grid_02_04, "Grid_02_04");
            this.Grid_02_04.Items.AddRange(new object[] {
            "SIN",
            "SQU",
            "ARB1",
            "ARB2",
            "ARB3",
            "ARB4",
            "ARB5",
            "ARB6",
            "ARB7",
            "ARB8",
            "ARB9",
            "ARB10",
            "ARB11",
            "ARB12",
            "ARB13",
            "ARB14",
            "ARB15",
            "ARB16"});
            this.Grid_02_04.Name = "Grid_02_04";
            this.Grid_02_04.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Grid_02_05
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Padding = new System.Windows.Forms.Padding(17, 0, 0, 0);
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid_02_05.DefaultCellStyle = dataGridViewCellStyle19;
            this.Grid_02_05.DividerWidth = 2;
            resources.ApplyResources(this.Grid_02_05, "Grid_02_05");
            this.Grid_02_05.Name = "Grid_02_05";
            this.Grid_02_05.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid_02_05.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Grid_02_06
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Grid_02_06.DefaultCellStyle = dataGridViewCellStyle20;
            resources.ApplyResources(this.Grid_02_06, "Grid_02_06");
            this.Grid_02_06.Items.AddRange(new object[] {
            "0(00)",
            "1(01)",
            "2(10)",
            "3(11)"});
            this.Grid_02_06.Name = "Grid_02_06";
            this.Grid_02_06.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Radio_Const
            // 
            this.Radio_Const.Image = global::CS_APS.Properties.Resources.mk_Const;
            resources.ApplyResources(this.Radio_Const, "Radio_Const");
            this.Radio_Const.Name = "Radio_Const";
            this.Radio_Const.TabStop = true;
            this.Radio_Const.UseVisualStyleBackColor = true;
            this.Radio_Const.CheckedChanged += new System.EventHandler(this.RadioSeqCtrl_CheckedChanged);
            // 
            // Radio_Keep
            // 
            this.Radio_Keep.Image = global::CS_APS.Properties.Resources.mk_Keep;
            resources.ApplyResources(this.Radio_Keep, "Radio_Keep");
            this.Radio_Keep.Name = "Radio_Keep";
            this.Radio_Keep.TabStop = true;
            this.Radio_Keep.UseVisualStyleBackColor = true;
            this.Radio_Keep.CheckedChanged += new System.EventHandler(this.RadioSeqCtrl_CheckedChanged);
            // 
            // Radio_Sweep
            // 
            this.Radio_Sweep.Image = global::CS_APS.Properties.Resources.mk_Sweep;
            resources.ApplyResources(this.Radio_Sweep, "Radio_Sweep");
            this.Radio_Sweep.Name = "Radio_Sweep";
            this.Radio_Sweep.TabStop = true;
            this.Radio_Sweep.UseVisualStyleBackColor = true;
            this.Radio_Sweep.CheckedChanged += new System.EventHandler(this.RadioSeqCtrl_CheckedChanged);
            // 
            // Grp_03
            // 
            this.Grp_03.Controls.Add(this.Btn_LineAdd);
            this.Grp_03.Controls.Add(this.Btn_LineInsert);
            this.Grp_03.Controls.Add(this.Btn_LineDelete);
            this.Grp_03.Controls.Add(this.Btn_PageUp);
            this.Grp_03.Controls.Add(this.Btn_PageDown);
            this.Grp_03.Controls.Add(this.Grp_04);
            this.Grp_03.Controls.Add(this.Grid_StepCommon);
            resources.ApplyResources(this.Grp_03, "Grp_03");
            this.Grp_03.Name = "Grp_03";
            this.Grp_03.TabStop = false;
            // 
            // Grp_04
            // 
            this.Grp_04.Controls.Add(this.Radio_PhaseDisable);
            this.Grp_04.Controls.Add(this.Radio_PhaseEnable);
            resources.ApplyResources(this.Grp_04, "Grp_04");
            this.Grp_04.Name = "Grp_04";
            this.Grp_04.TabStop = false;
            // 
            // Radio_PhaseDisable
            // 
            resources.ApplyResources(this.Radio_PhaseDisable, "Radio_PhaseDisable");
            this.Radio_PhaseDisable.Name = "Radio_PhaseDisable";
            this.Radio_PhaseDisable.TabStop = true;
            this.Radio_PhaseDisable.UseVisualStyleBackColor = true;
            this.Radio_PhaseDisable.CheckedChanged += new System.EventHandler(this.RadioPhaseEnable_CheckedChanged);
            // 
            // Radio_PhaseEnable
            // 
            resources.ApplyResources(this.Radio_PhaseEnable, "Radio_PhaseEnable");
            this.Radio_PhaseEnable.Name = "Radio_PhaseEnable";
            this.Radio_PhaseEnable.TabStop = true;
            this.Radio_PhaseEnable.UseVisualStyleBackColor = true;
            this.Radio_PhaseEnable.CheckedChanged += new System.EventHandler(this.RadioPhaseEnable_CheckedChanged);
            // 
            // Lbl_01_02
            // 
            resources.ApplyResources(this.Lbl_01_02, "Lbl_01_02");
            this.Lbl_01_02.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_01_02.Name = "Lbl_01_02";
            // 
            // Grp_06
            // 
            this.Grp_06.Controls.Add(this.Grp_07);
            this.Grp_06.Controls.Add(this.Grid_StepArea);
            resources.ApplyResources(this.Grp_06, "Grp_06");
            this.Grp_06.Name = "Grp_06";
            this.Grp_06.TabStop = false;
            // 
            // Grp_07
            // 
            this.Grp_07.Controls.Add(this.Radio_Sweep);
            this.Grp_07.Controls.Add(this.Radio_Const);
            this.Grp_07.Controls.Add(this.Radio_Keep);
            this.Grp_07.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.Grp_07, "Grp_07");
            this.Grp_07.Name = "Grp_07";
            this.Grp_07.TabStop = false;
            // 
            // Radio_Range200
            // 
            resources.ApplyResources(this.Radio_Range200, "Radio_Range200");
            this.Radio_Range200.Name = "Radio_Range200";
            this.Radio_Range200.TabStop = true;
            this.Radio_Range200.UseVisualStyleBackColor = true;
            this.Radio_Range200.CheckedChanged += new System.EventHandler(this.RadioRange_CheckedChanged);
            // 
            // Radio_Range100
            // 
            resources.ApplyResources(this.Radio_Range100, "Radio_Range100");
            this.Radio_Range100.Name = "Radio_Range100";
            this.Radio_Range100.TabStop = true;
            this.Radio_Range100.UseVisualStyleBackColor = true;
            this.Radio_Range100.CheckedChanged += new System.EventHandler(this.RadioRange_CheckedChanged);
            // 
            // Lbl_02_01
            // 
            resources.ApplyResources(this.Lbl_02_01, "Lbl_02_01");
            this.Lbl_02_01.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_02_01.Name = "Lbl_02_01";
            // 
            // Cmb_Mode
            // 
            this.Cmb_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Cmb_Mode, "Cmb_Mode");
            this.Cmb_Mode.FormattingEnabled = true;
            this.Cmb_Mode.Items.AddRange(new object[] {
            resources.GetString("Cmb_Mode.Items"),
            resources.GetString("Cmb_Mode.Items1")});
            this.Cmb_Mode.Name = "Cmb_Mode";
            this.Cmb_Mode.SelectedIndexChanged += new System.EventHandler(this.Cmb_Mode_SelectedIndexChanged);
            // 
            // Lbl_01_01
            // 
            resources.ApplyResources(this.Lbl_01_01, "Lbl_01_01");
            this.Lbl_01_01.ForeColor = System.Drawing.Color.Navy;
            this.Lbl_01_01.Name = "Lbl_01_01";
            // 
            // Grp_02
            // 
            this.Grp_02.Controls.Add(this.Radio_Range200);
            this.Grp_02.Controls.Add(this.Radio_Range100);
            this.Grp_02.Controls.Add(this.Lbl_02_01);
            resources.ApplyResources(this.Grp_02, "Grp_02");
            this.Grp_02.Name = "Grp_02";
            this.Grp_02.TabStop = false;
            // 
            // Grp_01
            // 
            this.Grp_01.Controls.Add(this.Cmb_Mode);
            this.Grp_01.Controls.Add(this.Lbl_01_01);
            this.Grp_01.Controls.Add(this.Lbl_01_02);
            this.Grp_01.Controls.Add(this.Grp_02);
            resources.ApplyResources(this.Grp_01, "Grp_01");
            this.Grp_01.Name = "Grp_01";
            this.Grp_01.TabStop = false;
            // 
            // Bar_Tool
            // 
            resources.ApplyResources(this.Bar_Tool, "Bar_Tool");
            this.Bar_Tool.BackgroundImage = global::CS_APS.Properties.Resources.barMainTitle_ToolBar;
            this.Bar_Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Bar_Tool.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.Bar_Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tool_01,
            this.Tool_02,
            this.Tool_03,
            this.Tool_04});
            this.Bar_Tool.Name = "Bar_Tool";
            this.Bar_Tool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // Tool_01
            // 
            resources.ApplyResources(this.Tool_01, "Tool_01");
            this.Tool_01.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_01.Image = global::CS_APS.Properties.Resources.iconNewFile;
            this.Tool_01.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_01.Name = "Tool_01";
            this.Tool_01.Click += new System.EventHandler(this.Tool_01_Click);
            // 
            // Tool_02
            // 
            resources.ApplyResources(this.Tool_02, "Tool_02");
            this.Tool_02.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_02.Image = global::CS_APS.Properties.Resources.iconOpenFile;
            this.Tool_02.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_02.Name = "Tool_02";
            this.Tool_02.Click += new System.EventHandler(this.Tool_02_Click);
            // 
            // Tool_03
            // 
            resources.ApplyResources(this.Tool_03, "Tool_03");
            this.Tool_03.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_03.Image = global::CS_APS.Properties.Resources.iconSaveFile;
            this.Tool_03.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_03.Name = "Tool_03";
            this.Tool_03.Click += new System.EventHandler(this.Tool_03_Click);
            // 
            // Tool_04
            // 
            resources.ApplyResources(this.Tool_04, "Tool_04");
            this.Tool_04.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tool_04.Image = global::CS_APS.Properties.Resources.iconGoWAVEDESIGNER;
            this.Tool_04.Margin = new System.Windows.Forms.Padding(2);
            this.Tool_04.Name = "Tool_04";
            this.Tool_04.Click += new System.EventHandler(this.Tool_04_Click);
            // 
            // Bar_Menu
            // 
            this.Bar_Menu.BackColor = System.Drawing.SystemColors.Control;
            this.Bar_Menu.BackgroundImage = global::CS_APS.Properties.Resources.barMainTitle_Menu;
            resources.ApplyResources(this.Bar_Menu, "Bar_Menu");
            this.Bar_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_01,
            this.Menu_02,
            this.Menu_03});
            this.Bar_Menu.Name = "Bar_Menu";
            this.Bar_Menu.EnabledChanged += new System.EventHandler(this.Bar_Menu_EnabledChanged);
            // 
            // Menu_01
            // 
            this.Menu_01.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_01_01,
            this.Menu_01_02,
            this.Menu_01_03,
            this.Menu_01_04,
            this.Menu_01_05});
            this.Menu_01.ForeColor = System.Drawing.Color.White;
            this.Menu_01.Name = "Menu_01";
            resources.ApplyResources(this.Menu_01, "Menu_01");
            this.Menu_01.EnabledChanged += new System.EventHandler(this.Menu_EnabledChanged);
            // 
            // Menu_01_01
            // 
            this.Menu_01_01.Name = "Menu_01_01";
            resources.ApplyResources(this.Menu_01_01, "Menu_01_01");
            this.Menu_01_01.Click += new System.EventHandler(this.Menu_01_01_Click);
            // 
            // Menu_01_02
            // 
            this.Menu_01_02.Name = "Menu_01_02";
            resources.ApplyResources(this.Menu_01_02, "Menu_01_02");
            this.Menu_01_02.Click += new System.EventHandler(this.Menu_01_02_Click);
            // 
            // Menu_01_03
            // 
            this.Menu_01_03.Name = "Menu_01_03";
            resources.ApplyResources(this.Menu_01_03, "Menu_01_03");
            this.Menu_01_03.Click += new System.EventHandler(this.Menu_01_03_Click);
            // 
            // Menu_01_04
            // 
            this.Menu_01_04.Name = "Menu_01_04";
            resources.ApplyResources(this.Menu_01_04, "Menu_01_04");
            this.Menu_01_04.Click += new System.EventHandler(this.Menu_01_04_Click);
            // 
            // Menu_01_05
            // 
            this.Menu_01_05.Name = "Menu_01_05";
            resources.ApplyResources(this.Menu_01_05, "Menu_01_05");
            this.Menu_01_05.Click += new System.EventHandler(this.Menu_01_05_Click);
            // 
            // Menu_02
            // 
            this.Menu_02.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_02_01,
            this.Menu_02_02,
            this.Menu_02_03,
            this.Menu_02_04,
            this.Menu_02_05,
            this.Menu_02_06,
            this.Menu_02_07,
            this.Menu_02_08,
            this.Menu_02_09});
            this.Menu_02.ForeColor = System.Drawing.Color.White;
            this.Menu_02.Name = "Menu_02";
            resources.ApplyResources(this.Menu_02, "Menu_02");
            this.Menu_02.EnabledChanged += new System.EventHandler(this.Menu_EnabledChanged);
            // 
            // Menu_02_01
            // 
            this.Menu_02_01.Name = "Menu_02_01";
            resources.ApplyResources(this.Menu_02_01, "Menu_02_01");
            this.Menu_02_01.Click += new System.EventHandler(this.Menu_02_01_Click);
            // 
            // Menu_02_02
            // 
            this.Menu_02_02.Name = "Menu_02_02";
            resources.ApplyResources(this.Menu_02_02, "Menu_02_02");
            this.Menu_02_02.Click += new System.EventHandler(this.Menu_02_02_Click);
            // 
            // Menu_02_03
            // 
            this.Menu_02_03.Name = "Menu_02_03";
            resources.ApplyResources(this.Menu_02_03, "Menu_02_03");
            this.Menu_02_03.Click += new System.EventHandler(this.Menu_02_03_Click);
            // 
            // Menu_02_04
            // 
            this.Menu_02_04.Name = "Menu_02_04";
            resources.ApplyResources(this.Menu_02_04, "Menu_02_04");
            this.Menu_02_04.Click += new System.EventHandler(this.Menu_02_04_Click);
            // 
            // Menu_02_05
            // 
            this.Menu_02_05.Name = "Menu_02_05";
            resources.ApplyResources(this.Menu_02_05, "Menu_02_05");
            this.Menu_02_05.Click += new System.EventHandler(this.Menu_02_05_Click);
            // 
            // Menu_02_06
            // 
            this.Menu_02_06.Name = "Menu_02_06";
            resources.ApplyResources(this.Menu_02_06, "Menu_02_06");
            this.Menu_02_06.Click += new System.EventHandler(this.Menu_02_06_Click);
            // 
            // Menu_02_07
            // 
            this.Menu_02_07.Name = "Menu_02_07";
            resources.ApplyResources(this.Menu_02_07, "Menu_02_07");
            this.Menu_02_07.Click += new System.EventHandler(this.Menu_02_07_Click);
            // 
            // Menu_02_08
            // 
            this.Menu_02_08.Name = "Menu_02_08";
            resources.ApplyResources(this.Menu_02_08, "Menu_02_08");
            this.Menu_02_08.Click += new System.EventHandler(this.Menu_02_08_Click);
            // 
            // Menu_02_09
            // 
            this.Menu_02_09.Name = "Menu_02_09";
            resources.ApplyResources(this.Menu_02_09, "Menu_02_09");
            this.Menu_02_09.Click += new System.EventHandler(this.Menu_02_09_Click);
            // 
            // Menu_03
            // 
            this.Menu_03.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_03_01,
            this.Menu_03_02,
            this.Menu_03_03,
            this.Menu_03_04,
            this.Menu_03_05,
            this.Menu_03_06,
            this.Menu_03_07,
            this.Menu_03_08});
            this.Menu_03.ForeColor = System.Drawing.Color.White;
            this.Menu_03.Name = "Menu_03";
            resources.ApplyResources(this.Menu_03, "Menu_03");
            this.Menu_03.EnabledChanged += new System.EventHandler(this.Menu_EnabledChanged);
            // 
            // Menu_03_01
            // 
            this.Menu_03_01.Name = "Menu_03_01";
            resources.ApplyResources(this.Menu_03_01, "Menu_03_01");
            this.Menu_03_01.Click += new System.EventHandler(this.Menu_03_01_Click);
            // 
            // Menu_03_02
            // 
            this.Menu_03_02.Name = "Menu_03_02";
            resources.ApplyResources(this.Menu_03_02, "Menu_03_02");
            this.Menu_03_02.Click += new System.EventHandler(this.Menu_03_02_Click);
            // 
            // Menu_03_03
            // 
            this.Menu_03_03.Name = "Menu_03_03";
            resources.ApplyResources(this.Menu_03_03, "Menu_03_03");
            this.Menu_03_03.Click += new System.EventHandler(this.Menu_03_03_Click);
            // 
            // Menu_03_04
            // 
            this.Menu_03_04.Name = "Menu_03_04";
            resources.ApplyResources(this.Menu_03_04, "Menu_03_04");
            this.Menu_03_04.Click += new System.EventHandler(this.Menu_03_04_Click);
            // 
            // Menu_03_05
            // 
            this.Menu_03_05.Name = "Menu_03_05";
            resources.ApplyResources(this.Menu_03_05, "Menu_03_05");
            this.Menu_03_05.Click += new System.EventHandler(this.Menu_03_05_Click);
            // 
            // Menu_03_06
            // 
            this.Menu_03_06.Name = "Menu_03_06";
            resources.ApplyResources(this.Menu_03_06, "Menu_03_06");
            this.Menu_03_06.Click += new System.EventHandler(this.Menu_03_06_Click);
            // 
            // Menu_03_07
            // 
            this.Menu_03_07.Name = "Menu_03_07";
            resources.ApplyResources(this.Menu_03_07, "Menu_03_07");
            this.Menu_03_07.Click += new System.EventHandler(this.Menu_03_07_Click);
            // 
            // Menu_03_08
            // 
            this.Menu_03_08.Name = "Menu_03_08";
            resources.ApplyResources(this.Menu_03_08, "Menu_03_08");
            this.Menu_03_08.Click += new System.EventHandler(this.Menu_03_08_Click);
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // Img_01
            // 
            this.Img_01.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.Img_01, "Img_01");
            this.Img_01.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Btn_LineAdd
            // 
            this.Btn_LineAdd.Image = global::CS_APS.Properties.Resources.btnPlane_Normal;
            resources.ApplyResources(this.Btn_LineAdd, "Btn_LineAdd");
            this.Btn_LineAdd.Name = "Btn_LineAdd";
            this.Btn_LineAdd.OffImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_LineAdd.OnImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_LineAdd.UseVisualStyleBackColor = true;
            this.Btn_LineAdd.Click += new System.EventHandler(this.Btn_LineAdd_Click);
            // 
            // Btn_LineInsert
            // 
            resources.ApplyResources(this.Btn_LineInsert, "Btn_LineInsert");
            this.Btn_LineInsert.Name = "Btn_LineInsert";
            this.Btn_LineInsert.OffImage = ((System.Drawing.Image)(resources.GetObject("Btn_LineInsert.OffImage")));
            this.Btn_LineInsert.OnImage = ((System.Drawing.Image)(resources.GetObject("Btn_LineInsert.OnImage")));
            this.Btn_LineInsert.UseVisualStyleBackColor = true;
            this.Btn_LineInsert.Click += new System.EventHandler(this.Btn_LineInsert_Click);
            // 
            // Btn_LineDelete
            // 
            resources.ApplyResources(this.Btn_LineDelete, "Btn_LineDelete");
            this.Btn_LineDelete.Name = "Btn_LineDelete";
            this.Btn_LineDelete.OffImage = ((System.Drawing.Image)(resources.GetObject("Btn_LineDelete.OffImage")));
            this.Btn_LineDelete.OnImage = ((System.Drawing.Image)(resources.GetObject("Btn_LineDelete.OnImage")));
            this.Btn_LineDelete.UseVisualStyleBackColor = true;
            this.Btn_LineDelete.Click += new System.EventHandler(this.Btn_LineDelete_Click);
            // 
            // Btn_PageUp
            // 
            this.Btn_PageUp.Image = global::CS_APS.Properties.Resources.SeqUpBtn_On;
            resources.ApplyResources(this.Btn_PageUp, "Btn_PageUp");
            this.Btn_PageUp.Name = "Btn_PageUp";
            this.Btn_PageUp.OffImage = global::CS_APS.Properties.Resources.SeqUpBtn_On;
            this.Btn_PageUp.OnImage = global::CS_APS.Properties.Resources.SeqUpBtn_On;
            this.Btn_PageUp.UseVisualStyleBackColor = true;
            this.Btn_PageUp.Click += new System.EventHandler(this.Btn_PageUp_Click);
            // 
            // Btn_PageDown
            // 
            this.Btn_PageDown.Image = global::CS_APS.Properties.Resources.SeqDwnBtn_On;
            resources.ApplyResources(this.Btn_PageDown, "Btn_PageDown");
            this.Btn_PageDown.Name = "Btn_PageDown";
            this.Btn_PageDown.OffImage = global::CS_APS.Properties.Resources.SeqDwnBtn_On;
            this.Btn_PageDown.OnImage = global::CS_APS.Properties.Resources.SeqDwnBtn_On;
            this.Btn_PageDown.UseVisualStyleBackColor = true;
            this.Btn_PageDown.Click += new System.EventHandler(this.Btn_PageDown_Click);
            // 
            // FormSequence
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.Bar_Tool);
            this.Controls.Add(this.Bar_Menu);
            this.Controls.Add(this.Grp_01);
            this.Controls.Add(this.Grp_03);
            this.Controls.Add(this.Grp_06);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "FormSequence";
            this.Load += new System.EventHandler(this.FormSequence_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Grid_StepCommon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_StepArea)).EndInit();
            this.Grp_03.ResumeLayout(false);
            this.Grp_04.ResumeLayout(false);
            this.Grp_04.PerformLayout();
            this.Grp_06.ResumeLayout(false);
            this.Grp_07.ResumeLayout(false);
            this.Grp_02.ResumeLayout(false);
            this.Grp_02.PerformLayout();
            this.Grp_01.ResumeLayout(false);
            this.Bar_Tool.ResumeLayout(false);
            this.Bar_Tool.PerformLayout();
            this.Bar_Menu.ResumeLayout(false);
            this.Bar_Menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion

        private System.Windows.Forms.DataGridView Grid_StepCommon;
        private System.Windows.Forms.DataGridView Grid_StepArea;
        private System.Windows.Forms.RadioButton Radio_Const;
        private System.Windows.Forms.RadioButton Radio_Keep;
        private System.Windows.Forms.RadioButton Radio_Sweep;
        private System.Windows.Forms.GroupBox Grp_03;
        private System.Windows.Forms.GroupBox Grp_06;
        private System.Windows.Forms.GroupBox Grp_07;
        private System.Windows.Forms.RadioButton Radio_Range200;
        private System.Windows.Forms.RadioButton Radio_Range100;
        private System.Windows.Forms.Label Lbl_02_01;
        private System.Windows.Forms.ComboBox Cmb_Mode;
        private System.Windows.Forms.Label Lbl_01_01;
        private System.Windows.Forms.GroupBox Grp_02;
        private System.Windows.Forms.GroupBox Grp_01;
        private System.Windows.Forms.ToolStrip Bar_Tool;
        private System.Windows.Forms.MenuStrip Bar_Menu;
        private System.Windows.Forms.ToolStripMenuItem Menu_01;
        private System.Windows.Forms.ToolStripButton Tool_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_03;
        private System.Windows.Forms.ToolStripButton Tool_02;
        private System.Windows.Forms.ToolStripButton Tool_03;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Label Lbl_01_02;
        private System.Windows.Forms.GroupBox Grp_04;
        private System.Windows.Forms.RadioButton Radio_PhaseDisable;
        private System.Windows.Forms.RadioButton Radio_PhaseEnable;
        private System.Windows.Forms.ToolStripMenuItem Menu_03_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_03_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_03_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_03_04;
        private System.Windows.Forms.ToolStripMenuItem Menu_03_05;
        private System.Windows.Forms.ToolStripMenuItem Menu_03_06;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_04;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_05;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_06;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_07;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_08;
        private System.Windows.Forms.ToolStripMenuItem Menu_02_09;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_01;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_02;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_03;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_04;
        private System.Windows.Forms.ToolStripMenuItem Menu_01_05;
        private System.Windows.Forms.ToolStripButton Tool_04;
        private System.Windows.Forms.ImageList Img_01;
        private CustomControl.CustomButton Btn_LineAdd;
        private CustomControl.CustomButton Btn_LineInsert;
        private CustomControl.CustomButton Btn_LineDelete;
        private CustomControl.CustomButton Btn_PageUp;
        private CustomControl.CustomButton Btn_PageDown;
        private ToolStripMenuItem Menu_03_07;
        private ToolStripMenuItem Menu_03_08;
        private DataGridViewTextBoxColumn Grid_01_01;
        private DataGridViewTextBoxColumn Grid_01_02;
        private DataGridViewComboBoxColumn Grid_01_03;
        private DataGridViewTextBoxColumn Grid_01_04;
        private DataGridViewTextBoxColumn Grid_01_05;
        private DataGridViewTextBoxColumn Grid_01_06;
        private DataGridViewTextBoxColumn Grid_01_07;
        private DataGridViewTextBoxColumn Grid_02_01;
        private DataGridViewTextBoxColumn Grid_02_02;
        private DataGridViewTextBoxColumn Grid_02_03;
        private DataGridViewComboBoxColumn Grid_02_04;
        private DataGridViewTextBoxColumn Grid_02_05;
        private DataGridViewComboBoxColumn Grid_02_06;
    }
}
