/*
 * Builds one waveform page whose length equals the main wave's marker width, previews it in an
 * embedded sub-wave control, and on OK hands the result to a target sub-wave control. One
 * TypeWaveData holds the type, parameters, expressions and X range. The combo, the text boxes and
 * drags on the preview all edit it, and edits rebuild the preview through MakeWave. SetReference
 * is called before the control is shown, because the visibility handler does nothing without it.
 */
using System;
using System.Windows.Forms;
using ArbMain;
using CustomControl;
using DataArbMain;
using Declare;
using MainWaveControl;
using SubWaveControl;

namespace CalcCreateControl
{
    /// <summary>
    /// 演算B波形作成用コントロールクラス（波形作成1ページ分をマーカー幅で作成）
    /// </summary>
    public class UCtrlCalcCreate : UserControl
    {
        /// <summary>波形タイプ毎の表示パラメータ（WaveParamのビット、CreateMode順）</summary>
        private static readonly int[] s_nParamMask = { 31, 63, 223, 7, 3, 0 };
        /// <summary>
        /// InitializeComponent indexes this array by row, so it needs at least ParamMax entries.
        /// </summary>
        private static readonly string[] s_strParamName = { "Offset", "Size", "Amplitude", "Period", "Phase", "Symmetry", "Duty", "Tr/Tf" };

        private Label Lbl_WaveType;
        private ComboBox Cmb_WaveType;
        private UCtrlSubWave UCtrl_SubWave;
        private GroupBox Grp_Param;
        private Label[] Lbl_Param = new Label[(int)WaveParam.ParamMax];
        private TextBox[] Txt_Param = new TextBox[(int)WaveParam.ParamMax];
        private GroupBox Grp_Expr;
        private Label Lbl_Const;
        private TextBox Txt_Const;
        private Label Lbl_Expr;
        private TextBox Txt_Expr;
        private CustomButton Btn_Comp;
        private CustomButton Btn_OK;
        private CustomButton Btn_Cancel;

        private ArbSetting m_ArbSetting;
        private UCtrlMainWave m_MainWaveCtrl;
        /// <summary>作成した波形の渡し先（演算B）</summary>
        private UCtrlSubWave m_TargetWave;
        private TypeWaveData m_WaveData = new TypeWaveData();
        /// <summary>閉じるボタン押下時の通知先</summary>
        public UCtrlButtonHdrInfo m_CloseBtnHdr;

        public UCtrlCalcCreate()
        {
            InitializeComponent();

            m_WaveData.ResetParam();
            m_WaveData.nPage = 1;
            m_WaveData.WaveType = CreateMode.Mode_Sin;
            // Amplitude starts at 65534 (32767 × 2).
            m_WaveData.Param[WaveParam.ParamAmplitude] = (double)32767 * 2;
            m_WaveData.Param[WaveParam.ParamPeriod] = 1;
            m_WaveData.Param[WaveParam.ParamSymmetry] = 50;
            m_WaveData.Param[WaveParam.ParamDuty] = 50;

            // Drags on the preview report parameter changes through this delegate, so OnSetText
            // refreshes the text boxes.
            UCtrl_SubWave.m_SetTextDelegate = new SetTextDelegateInfo(this, new SetTextDelegate(OnSetText));
        }

        private void InitializeComponent()
        {
            this.Lbl_WaveType = new Label();
            this.Cmb_WaveType = new ComboBox();
            this.UCtrl_SubWave = new UCtrlSubWave();
            this.Grp_Param = new GroupBox();
            this.Grp_Expr = new GroupBox();
            this.Lbl_Const = new Label();
            this.Txt_Const = new TextBox();
            this.Lbl_Expr = new Label();
            this.Txt_Expr = new TextBox();
            this.Btn_Comp = new CustomButton();
            this.Btn_OK = new CustomButton();
            this.Btn_Cancel = new CustomButton();
            this.Grp_Param.SuspendLayout();
            this.Grp_Expr.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lbl_WaveType / Cmb_WaveType（CreateMode順）
            // 
            this.Lbl_WaveType.Name = "Lbl_WaveType";
            this.Lbl_WaveType.Location = new System.Drawing.Point(8, 11);
            this.Lbl_WaveType.Size = new System.Drawing.Size(84, 16);
            this.Lbl_WaveType.Text = "Wave type";
            this.Cmb_WaveType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cmb_WaveType.Items.AddRange(new object[] { "Sine", "Triangle", "Square", "Noise", "DC", "Expression" });
            this.Cmb_WaveType.Name = "Cmb_WaveType";
            this.Cmb_WaveType.Location = new System.Drawing.Point(96, 8);
            this.Cmb_WaveType.Size = new System.Drawing.Size(196, 21);
            this.Cmb_WaveType.TabIndex = 0;
            this.Cmb_WaveType.SelectedIndexChanged += new EventHandler(this.Cmb_WaveType_SelectedIndexChanged);
            // 
            // UCtrl_SubWave
            // 
            this.UCtrl_SubWave.Name = "UCtrl_SubWave";
            this.UCtrl_SubWave.Location = new System.Drawing.Point(8, 36);
            this.UCtrl_SubWave.Size = new System.Drawing.Size(380, 194);
            this.UCtrl_SubWave.Paint += new PaintEventHandler(this.UCtrl_SubWave_Paint);
            this.UCtrl_SubWave.MouseDown += new MouseEventHandler(this.UCtrl_SubWave_MouseDown);
            this.UCtrl_SubWave.MouseMove += new MouseEventHandler(this.UCtrl_SubWave_MouseMove);
            this.UCtrl_SubWave.MouseUp += new MouseEventHandler(this.UCtrl_SubWave_MouseUp);
            // 
            // Grp_Param（WaveParam順に1行ずつ）
            // 
            for (int i = 0; i < Txt_Param.Length; i++)
            {
                Lbl_Param[i] = new Label();
                Lbl_Param[i].Name = "Lbl_Param" + i;
                Lbl_Param[i].Location = new System.Drawing.Point(10, 23 + i * 25);
                Lbl_Param[i].Size = new System.Drawing.Size(110, 16);
                Lbl_Param[i].Text = s_strParamName[i];
                Txt_Param[i] = new TextBox();
                Txt_Param[i].Name = "Txt_Param" + i;
                Txt_Param[i].Location = new System.Drawing.Point(124, 20 + i * 25);
                Txt_Param[i].Size = new System.Drawing.Size(200, 20);
                Txt_Param[i].TabIndex = i;
                Txt_Param[i].KeyPress += new KeyPressEventHandler(this.Txt_KeyPress);
                Txt_Param[i].Leave += new EventHandler(this.Txt_Param_Leave);
                this.Grp_Param.Controls.Add(Lbl_Param[i]);
                this.Grp_Param.Controls.Add(Txt_Param[i]);
            }
            // サイズはマーカー幅で固定
            Txt_Param[(int)WaveParam.ParamSize].ReadOnly = true;
            this.Grp_Param.Name = "Grp_Param";
            this.Grp_Param.Location = new System.Drawing.Point(400, 4);
            this.Grp_Param.Size = new System.Drawing.Size(380, 228);
            this.Grp_Param.TabIndex = 1;
            this.Grp_Param.TabStop = false;
            this.Grp_Param.Text = "Parameters";
            // 
            // Grp_Expr
            // 
            this.Lbl_Const.Name = "Lbl_Const";
            this.Lbl_Const.Location = new System.Drawing.Point(10, 18);
            this.Lbl_Const.Size = new System.Drawing.Size(200, 16);
            this.Lbl_Const.Text = "Constants";
            this.Txt_Const.Name = "Txt_Const";
            this.Txt_Const.Location = new System.Drawing.Point(10, 36);
            this.Txt_Const.Multiline = true;
            this.Txt_Const.ScrollBars = ScrollBars.Vertical;
            this.Txt_Const.Size = new System.Drawing.Size(360, 70);
            this.Txt_Const.TabIndex = 0;
            this.Txt_Const.Leave += new EventHandler(this.Txt_Const_Leave);
            this.Lbl_Expr.Name = "Lbl_Expr";
            this.Lbl_Expr.Location = new System.Drawing.Point(10, 114);
            this.Lbl_Expr.Size = new System.Drawing.Size(200, 16);
            this.Lbl_Expr.Text = "Expression";
            this.Txt_Expr.Name = "Txt_Expr";
            this.Txt_Expr.Location = new System.Drawing.Point(10, 132);
            this.Txt_Expr.Size = new System.Drawing.Size(360, 20);
            this.Txt_Expr.TabIndex = 1;
            this.Txt_Expr.Leave += new EventHandler(this.Txt_Expr_Leave);
            SplineControl.UCtrlSpline.SetButton(this.Btn_Comp, "Btn_Comp", "Compute", 10, 162, 2, this.Btn_Comp_Click);
            this.Grp_Expr.Controls.AddRange(new Control[] { this.Lbl_Const, this.Txt_Const, this.Lbl_Expr, this.Txt_Expr, this.Btn_Comp });
            this.Grp_Expr.Name = "Grp_Expr";
            this.Grp_Expr.Location = new System.Drawing.Point(400, 4);
            this.Grp_Expr.Size = new System.Drawing.Size(380, 228);
            this.Grp_Expr.TabIndex = 2;
            this.Grp_Expr.TabStop = false;
            this.Grp_Expr.Text = "Expression";
            this.Grp_Expr.Visible = false;
            // 
            // Btn_OK / Btn_Cancel
            // 
            SplineControl.UCtrlSpline.SetButton(this.Btn_OK, "Btn_OK", "OK", 8, 238, 3, this.Btn_OK_Click);
            SplineControl.UCtrlSpline.SetButton(this.Btn_Cancel, "Btn_Cancel", "Cancel", 112, 238, 4, this.Btn_Cancel_Click);
            // 
            // UCtrlCalcCreate
            // 
            this.Controls.AddRange(new Control[] { this.Lbl_WaveType, this.Cmb_WaveType, this.UCtrl_SubWave,
                this.Grp_Param, this.Grp_Expr, this.Btn_OK, this.Btn_Cancel });
            this.Name = "UCtrlCalcCreate";
            this.Size = new System.Drawing.Size(1000, 276);
            this.VisibleChanged += new EventHandler(this.UCtrlCalcCreate_VisibleChanged);
            this.Grp_Param.ResumeLayout(false);
            this.Grp_Param.PerformLayout();
            this.Grp_Expr.ResumeLayout(false);
            this.Grp_Expr.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 参照クラスを登録（Target：作成波形を受け取る演算B）
        /// </summary>
        public void SetReference(ArbSetting ArbSet, UCtrlMainWave WaveCtrl, UCtrlSubWave Target)
        {
            m_ArbSetting = ArbSet;
            m_MainWaveCtrl = WaveCtrl;
            m_TargetWave = Target;
            UCtrl_SubWave.SetReference(m_ArbSetting);
        }

        #region イベント
        private void UCtrlCalcCreate_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the control is ignored, and showing it before SetReference does nothing.
            if (m_ArbSetting == null || m_MainWaveCtrl == null || !this.Visible)
            {
                return;
            }
            // 演算Bは先頭からマーカーA-B幅分
            m_WaveData.StartX = 0;
            // The range is recomputed on every showing, so a marker move made in between is picked
            // up.
            m_WaveData.EndX = m_MainWaveCtrl.MarkWidth;
            m_WaveData.Param[WaveParam.ParamSize] = m_MainWaveCtrl.MarkWidth;
            UCtrl_SubWave.ClearMemory(0, 4096);
            // DispWaveParam sets the combo index. When the stored type differs from the shown one,
            // that raises SelectedIndexChanged and triggers an extra rebuild.
            DispWaveParam();
            ShowParamRows();
            UCtrl_SubWave.MakeWave(m_WaveData, true);
        }

        private void UCtrl_SubWave_Paint(object sender, PaintEventArgs e)
        {
            UCtrl_SubWave.DrawWave_Create(m_WaveData, e.Graphics);
        }

        private void UCtrl_SubWave_MouseDown(object sender, MouseEventArgs e)
        {
            UCtrl_SubWave.MouseDownProcess(m_WaveData, e);
        }

        private void UCtrl_SubWave_MouseMove(object sender, MouseEventArgs e)
        {
            UCtrl_SubWave.MouseMoveProcess(ref m_WaveData, e);
        }

        private void UCtrl_SubWave_MouseUp(object sender, MouseEventArgs e)
        {
            UCtrl_SubWave.MouseUpProcess();
        }

        private void Cmb_WaveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on the combo items being listed in CreateMode order.
            m_WaveData.WaveType = (CreateMode)Cmb_WaveType.SelectedIndex;
            ShowParamRows();
            if (m_ArbSetting != null)
            {
                UCtrl_SubWave.MakeWave(m_WaveData, true);
            }
        }

        private void Txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter moves focus forward, or backward when only Shift is held. The focus change
                // fires Leave, which commits the typed value.
                this.ProcessTabKey(Control.ModifierKeys != Keys.Shift);
            }
        }

        private void Txt_Param_Leave(object sender, EventArgs e)
        {
            int index = Array.IndexOf(Txt_Param, sender);
            // The Size row is read-only and follows the marker width, so it is never parsed.
            if (index == (int)WaveParam.ParamSize || m_ArbSetting == null)
            {
                return;
            }
            // An emptied box is not read as zero; the stored value is written back instead.
            if (Txt_Param[index].TextLength < 1)
            {
                DispWaveParam();
                return;
            }
            double dData;
            switch ((WaveParam)index)
            {
                case WaveParam.ParamOffset:
                    // The value is rounded and clamped to ±32767, so an entry converting to 40000
                    // is stored as 32767. Amplitude below is rounded but not clamped.
                    dData = Math.Max(-32767, Math.Min(32767, m_ArbSetting.RInt(m_ArbSetting.UnitToData(Txt_Param[index].Text))));
                    break;
                case WaveParam.ParamAmplitude:
                    dData = m_ArbSetting.RInt(m_ArbSetting.UnitToData(Txt_Param[index].Text, true));
                    break;
                default:
                    dData = m_ArbSetting.EngVal(Txt_Param[index].Text);
                    break;
            }
            m_WaveData.Param[(WaveParam)index] = dData;
            // Redisplaying rewrites the box from the stored value before the preview is rebuilt.
            DispWaveParam();
            UCtrl_SubWave.MakeWave(m_WaveData, false);
        }

        private void Txt_Const_Leave(object sender, EventArgs e)
        {
            // Only stored here; the preview is not rebuilt until Compute or OK is pressed.
            m_WaveData.ConstExp = Txt_Const.Text.Trim();
        }

        private void Txt_Expr_Leave(object sender, EventArgs e)
        {
            m_WaveData.MathExp = Txt_Expr.Text.Trim();
        }

        private void Btn_Comp_Click(object sender, EventArgs e)
        {
            UCtrl_SubWave.MakeWave(m_WaveData, false);
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // 作成波形を演算Bの先頭からマーカー幅分渡す
            UCtrl_SubWave.MakeWave(m_WaveData, false);
            if (m_TargetWave != null)
            {
                // The length passed is EndX − StartX, which equals the marker width because StartX
                // is 0.
                m_TargetWave.AcceptWaveData(UCtrl_SubWave.MemHndl, 0, 0, m_WaveData.EndX - m_WaveData.StartX);
            }
            if (m_CloseBtnHdr != null)
            {
                // The close notification comes after the handover, so the target already holds the
                // new data when the owner reacts.
                m_CloseBtnHdr.Invoke(this, (Button)sender);
            }
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel only notifies the owner. The target receives nothing, and the edited type and
            // parameters stay in m_WaveData for the next showing.
            if (m_CloseBtnHdr != null)
            {
                m_CloseBtnHdr.Invoke(this, (Button)sender);
            }
        }

        /// <summary>ドラッグでパラメータが変わった時の表示更新</summary>
        private void OnSetText(TypeWaveData WaveData, DrugMode Mode)
        {
            DispWaveParam();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>パラメータを表示させる</summary>
        private void DispWaveParam()
        {
            // Offset and amplitude are shown in units and Size as the width from StartX to EndX.
            // Every row from Period onward shows the raw stored number.
            Txt_Param[(int)WaveParam.ParamOffset].Text = m_ArbSetting.DataToUnit(m_WaveData.Param[WaveParam.ParamOffset], 8, true);
            Txt_Param[(int)WaveParam.ParamSize].Text = m_ArbSetting.WidthToUnit(m_WaveData.StartX, m_WaveData.EndX, 8, true);
            Txt_Param[(int)WaveParam.ParamAmplitude].Text = m_ArbSetting.DataToUnit(m_WaveData.Param[WaveParam.ParamAmplitude], 8, true, true);
            for (int i = (int)WaveParam.ParamPeriod; i < Txt_Param.Length; i++)
            {
                Txt_Param[i].Text = m_WaveData.Param[(WaveParam)i].ToString();
            }
            Txt_Const.Text = m_WaveData.ConstExp;
            Txt_Expr.Text = m_WaveData.MathExp;
            Cmb_WaveType.SelectedIndex = (int)m_WaveData.WaveType;
        }

        /// <summary>波形タイプで使うパラメータだけ表示</summary>
        private void ShowParamRows()
        {
            // The expression type swaps the parameter group for the expression group, which sits
            // in the same place, and its mask of 0 also hides every row.
            bool bExpr = (m_WaveData.WaveType == CreateMode.Mode_Expression);
            Grp_Param.Visible = !bExpr;
            Grp_Expr.Visible = bExpr;
            for (int i = 0; i < Txt_Param.Length; i++)
            {
                bool bShow = ((s_nParamMask[(int)m_WaveData.WaveType] >> i) & 1) != 0;
                Lbl_Param[i].Visible = bShow;
                Txt_Param[i].Visible = bShow;
            }
        }
        #endregion
    }
}
