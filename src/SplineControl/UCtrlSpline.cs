/*
 * Lets the user edit up to 256 spline control points through a grid, X/Y text boxes, text files
 * and mouse picks forwarded from the main wave control, then interpolates the points between
 * markers A and B into that control's waveform. The points sit in two parallel arrays whose first
 * m_nCount entries are valid. Each edit re-sorts them with SortPoint, RefreshGrid rebuilds the
 * grid and PictRedraw repaints. SetReference must come before the panel is shown or used. The
 * first Apply after showing saves the undo copy that Cancel restores.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ArbMain;
using CustomControl;
using DataArbMain;
using Declare;
using MainWaveControl;
using Utility;
using UCtrlSpline_Res = CS_APS.src._31.Dlg_ArbEdit.UCtrlSpline.UCtrlSpline_Res;

namespace SplineControl
{
    /// <summary>
    /// スプライン補間用コントロールクラス
    /// </summary>
    public class UCtrlSpline : UserControl
    {
        /// <summary>最大ポイント数</summary>
        const int SplineMax = 256;
        /// <summary>ポイント選択の許容ピクセル</summary>
        const int HitRange = 4;

        private Label Lbl_Guide;
        private DataGridView Grid_Point;
        private Label Lbl_X;
        private TextBox Txt_X;
        private Label Lbl_Y;
        private TextBox Txt_Y;
        private CustomButton Btn_Add;
        private CustomButton Btn_Change;
        private CustomButton Btn_Delete;
        private CustomButton Btn_Clear;
        private CustomButton Btn_FileOpen;
        private CustomButton Btn_FileSave;
        private Label Lbl_Mode;
        private ComboBox Cmb_Mode;
        private CustomButton Btn_Exec;
        private CustomButton Btn_OK;
        private CustomButton Btn_Cancel;

        private ArbSetting m_ArbSetting;
        private UCtrlMainWave m_MainWaveCtrl;
        /// <summary>閉じるボタン押下時の通知先</summary>
        public UCtrlButtonHdrInfo m_CloseBtnHdr;
        /// <summary>
        /// Parallel point arrays of fixed length SplineMax; only indices below m_nCount are valid,
        /// and the scan in ApplySpline relies on SortPoint keeping them in X order.
        /// </summary>
        private double[] m_dSplineX = new double[SplineMax];
        private double[] m_dSplineY = new double[SplineMax];
        private int m_nCount;
        /// <summary>
        /// Selected point, -1 for none; SortPoint and the event handlers copy it to
        /// m_MainWaveCtrl.SpIndex.
        /// </summary>
        private int m_nIndex = -1;
        /// <summary>表示後に波形へ反映したか（アンドゥ用コピー済み）</summary>
        private bool m_bApplied;
        /// <summary>グリッド再構築中は選択変更を無視</summary>
        private bool m_bGridUpdate;
        private string m_strFileName = "Untitled";

        #region プロパティ
        public string FileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value; }
        }
        /// <summary>選択中ポイント（-1:なし）</summary>
        public int SplineIndex
        {
            get { return m_nIndex; }
            set { m_nIndex = value; }
        }
        public int SplineCount
        {
            get { return m_nCount; }
        }
        /// <summary>
        /// Returns the SplineMax-long array itself, so callers see later edits; only the first
        /// SplineCount entries hold points.
        /// </summary>
        public double[] SplineDataX
        {
            get { return m_dSplineX; }
        }
        public double[] SplineDataY
        {
            get { return m_dSplineY; }
        }
        #endregion

        public UCtrlSpline()
        {
            InitializeComponent();
            // The combo items are added in SplineMode order, so this index and the one read in
            // ApplySpline map straight onto SplineMode.
            Cmb_Mode.SelectedIndex = (int)SplineMode.S_Spline;
        }

        private void InitializeComponent()
        {
            this.Lbl_Guide = new Label();
            this.Grid_Point = new DataGridView();
            this.Lbl_X = new Label();
            this.Txt_X = new TextBox();
            this.Lbl_Y = new Label();
            this.Txt_Y = new TextBox();
            this.Btn_Add = new CustomButton();
            this.Btn_Change = new CustomButton();
            this.Btn_Delete = new CustomButton();
            this.Btn_Clear = new CustomButton();
            this.Btn_FileOpen = new CustomButton();
            this.Btn_FileSave = new CustomButton();
            this.Lbl_Mode = new Label();
            this.Cmb_Mode = new ComboBox();
            this.Btn_Exec = new CustomButton();
            this.Btn_OK = new CustomButton();
            this.Btn_Cancel = new CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Point)).BeginInit();
            this.SuspendLayout();
            // 
            // Lbl_Guide
            // 
            this.Lbl_Guide.Name = "Lbl_Guide";
            this.Lbl_Guide.Location = new System.Drawing.Point(8, 6);
            this.Lbl_Guide.Size = new System.Drawing.Size(392, 16);
            this.Lbl_Guide.Text = "Ctrl+click on the wave to add a point. Drag a point to move it.";
            // 
            // Grid_Point
            // 
            this.Grid_Point.AllowUserToAddRows = false;
            this.Grid_Point.AllowUserToDeleteRows = false;
            this.Grid_Point.AllowUserToResizeRows = false;
            this.Grid_Point.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid_Point.Columns.Add("Col_No", "No.");
            this.Grid_Point.Columns.Add("Col_X", "X");
            this.Grid_Point.Columns.Add("Col_Y", "Y");
            this.Grid_Point.Name = "Grid_Point";
            this.Grid_Point.Location = new System.Drawing.Point(8, 24);
            this.Grid_Point.MultiSelect = false;
            this.Grid_Point.ReadOnly = true;
            this.Grid_Point.RowHeadersVisible = false;
            this.Grid_Point.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Grid_Point.Size = new System.Drawing.Size(392, 206);
            this.Grid_Point.TabIndex = 0;
            this.Grid_Point.SelectionChanged += new EventHandler(this.Grid_Point_SelectionChanged);
            // 
            // Lbl_X / Txt_X / Lbl_Y / Txt_Y
            // 
            this.Lbl_X.Name = "Lbl_X";
            this.Lbl_X.Location = new System.Drawing.Point(412, 27);
            this.Lbl_X.Size = new System.Drawing.Size(18, 16);
            this.Lbl_X.Text = "X";
            this.Txt_X.Name = "Txt_X";
            this.Txt_X.Location = new System.Drawing.Point(432, 24);
            this.Txt_X.Size = new System.Drawing.Size(140, 20);
            this.Txt_X.TabIndex = 1;
            this.Txt_X.KeyPress += new KeyPressEventHandler(this.Txt_KeyPress);
            this.Lbl_Y.Name = "Lbl_Y";
            this.Lbl_Y.Location = new System.Drawing.Point(584, 27);
            this.Lbl_Y.Size = new System.Drawing.Size(18, 16);
            this.Lbl_Y.Text = "Y";
            this.Txt_Y.Name = "Txt_Y";
            this.Txt_Y.Location = new System.Drawing.Point(604, 24);
            this.Txt_Y.Size = new System.Drawing.Size(140, 20);
            this.Txt_Y.TabIndex = 2;
            this.Txt_Y.KeyPress += new KeyPressEventHandler(this.Txt_KeyPress);
            // 
            // 点編集・ファイルボタン
            // 
            SetButton(this.Btn_Add, "Btn_Add", "Add", 412, 54, 3, this.Btn_Add_Click);
            SetButton(this.Btn_Change, "Btn_Change", "Change", 516, 54, 4, this.Btn_Change_Click);
            SetButton(this.Btn_Delete, "Btn_Delete", "Delete", 620, 54, 5, this.Btn_Delete_Click);
            SetButton(this.Btn_Clear, "Btn_Clear", "Clear All", 412, 90, 6, this.Btn_Clear_Click);
            SetButton(this.Btn_FileOpen, "Btn_FileOpen", "Open...", 516, 90, 7, this.Btn_FileOpen_Click);
            SetButton(this.Btn_FileSave, "Btn_FileSave", "Save...", 620, 90, 8, this.Btn_FileSave_Click);
            // 
            // Lbl_Mode / Cmb_Mode（SplineMode順）
            // 
            this.Lbl_Mode.Name = "Lbl_Mode";
            this.Lbl_Mode.Location = new System.Drawing.Point(412, 135);
            this.Lbl_Mode.Size = new System.Drawing.Size(90, 16);
            this.Lbl_Mode.Text = "Interpolation";
            this.Cmb_Mode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cmb_Mode.Items.AddRange(new object[] { "Linear", "S-Spline", "C-Spline" });
            this.Cmb_Mode.Name = "Cmb_Mode";
            this.Cmb_Mode.Location = new System.Drawing.Point(516, 132);
            this.Cmb_Mode.Size = new System.Drawing.Size(204, 21);
            this.Cmb_Mode.TabIndex = 9;
            // 
            // 実行・OK・キャンセル
            // 
            SetButton(this.Btn_Exec, "Btn_Exec", "Apply", 412, 166, 10, this.Btn_Exec_Click);
            SetButton(this.Btn_OK, "Btn_OK", "OK", 8, 238, 11, this.Btn_OK_Click);
            SetButton(this.Btn_Cancel, "Btn_Cancel", "Cancel", 112, 238, 12, this.Btn_Cancel_Click);
            // 
            // UCtrlSpline
            // 
            this.Controls.AddRange(new Control[] { this.Lbl_Guide, this.Grid_Point, this.Lbl_X, this.Txt_X, this.Lbl_Y, this.Txt_Y,
                this.Btn_Add, this.Btn_Change, this.Btn_Delete, this.Btn_Clear, this.Btn_FileOpen, this.Btn_FileSave,
                this.Lbl_Mode, this.Cmb_Mode, this.Btn_Exec, this.Btn_OK, this.Btn_Cancel });
            this.Name = "UCtrlSpline";
            this.Size = new System.Drawing.Size(1000, 276);
            this.VisibleChanged += new EventHandler(this.UCtrlSpline_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.Grid_Point)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Places a panel button (also used by the calc-create panel).</summary>
        internal static void SetButton(Button btn, string name, string text, int x, int y, int tab, EventHandler click)
        {
            btn.Name = name;
            btn.Location = new System.Drawing.Point(x, y);
            btn.Size = new System.Drawing.Size(100, 30);
            btn.TabIndex = tab;
            btn.Text = text;
            btn.UseVisualStyleBackColor = true;
            btn.Click += click;
        }

        #region パブリックメソッド
        /// <summary>参照クラスを登録</summary>
        public void SetReference(ArbSetting ArbSet, UCtrlMainWave WaveCtrl)
        {
            m_ArbSetting = ArbSet;
            m_MainWaveCtrl = WaveCtrl;
        }

        /// <summary>
        /// メイン波形上のクリック位置(x, y)にあるポイントを選択する
        /// </summary>
        public SplineSelect ChangeSplineSelect(int x, int y, ref int index)
        {
            m_nIndex = -1;
            for (int i = 0; i < m_nCount; i++)
            {
                if (Math.Abs(m_MainWaveCtrl.AddrToClientPos(m_dSplineX[i]) - x) <= HitRange
                    && Math.Abs(m_MainWaveCtrl.DataToClientPos(m_dSplineY[i]) - y) <= HitRange)
                {
                    m_nIndex = i;
                    break;
                }
            }
            index = m_nIndex;
            RefreshGrid();
            return (m_nIndex < 0) ? SplineSelect.None : SplineSelect.Select;
        }

        /// <summary>
        /// メイン波形でのマウス操作結果を反映（New:追加、Select:移動確定）
        /// </summary>
        public void UpdateDataGrid(double dAddr, double dData, SplineSelect Select)
        {
            if (Select == SplineSelect.New)
            {
                AddPoint(dAddr, dData);
            }
            else if (Select == SplineSelect.Select && m_nIndex >= 0 && m_nIndex < m_nCount)
            {
                m_dSplineX[m_nIndex] = dAddr;
                m_dSplineY[m_nIndex] = dData;
                SortPoint();
            }
            RefreshGrid();
        }
        #endregion

        #region イベント
        /// <summary>
        /// Acts only when the panel becomes visible with references set. The points are kept from
        /// the last session, while the selection and m_bApplied are reset so the next Apply takes a
        /// fresh undo copy.
        /// </summary>
        private void UCtrlSpline_VisibleChanged(object sender, EventArgs e)
        {
            if (m_ArbSetting == null || m_MainWaveCtrl == null || !this.Visible)
            {
                return;
            }
            m_bApplied = false;
            m_nIndex = -1;
            m_MainWaveCtrl.SpIndex = -1;
            m_MainWaveCtrl.SpSelect = SplineSelect.None;
            m_MainWaveCtrl.SpMode = true;
            RefreshGrid();
            m_MainWaveCtrl.PictRedraw();
        }

        private void Grid_Point_SelectionChanged(object sender, EventArgs e)
        {
            // RefreshGrid sets m_bGridUpdate while clearing and refilling rows, so the selection
            // changes that causes do not overwrite m_nIndex mid-rebuild.
            if (m_bGridUpdate || m_MainWaveCtrl == null)
            {
                return;
            }
            m_nIndex = (Grid_Point.SelectedRows.Count > 0) ? Grid_Point.SelectedRows[0].Index : -1;
            m_MainWaveCtrl.SpIndex = m_nIndex;
            SetPointText();
            m_MainWaveCtrl.PictRedraw();
        }

        /// <summary>
        /// Enter moves focus like Tab, backwards when only Shift is held.
        /// </summary>
        private void Txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.ProcessTabKey(Control.ModifierKeys != Keys.Shift);
            }
        }

        private void Btn_Add_Click(object sender, EventArgs e)
        {
            // The typed values are converted and clamped by TextToAddr and TextToData; the new
            // point becomes the selection and keeps it after sorting.
            AddPoint(TextToAddr(Txt_X.Text), TextToData(Txt_Y.Text));
            RefreshGrid();
            m_MainWaveCtrl.PictRedraw();
        }

        private void Btn_Change_Click(object sender, EventArgs e)
        {
            if (m_nIndex < 0 || m_nIndex >= m_nCount)
            {
                return;
            }
            m_dSplineX[m_nIndex] = TextToAddr(Txt_X.Text);
            m_dSplineY[m_nIndex] = TextToData(Txt_Y.Text);
            SortPoint();
            RefreshGrid();
            m_MainWaveCtrl.PictRedraw();
        }

        private void Btn_Delete_Click(object sender, EventArgs e)
        {
            if (m_nIndex < 0 || m_nIndex >= m_nCount)
            {
                return;
            }
            // 後ろのポイントを詰める
            Array.Copy(m_dSplineX, m_nIndex + 1, m_dSplineX, m_nIndex, m_nCount - m_nIndex - 1);
            // Together with the X copy above, this moves the points after the deleted one down:
            // with 5 points and index 1, entries 2..4 go to 1..3. Deleting the last point copies
            // nothing and only lowers the count.
            Array.Copy(m_dSplineY, m_nIndex + 1, m_dSplineY, m_nIndex, m_nCount - m_nIndex - 1);
            m_nCount--;
            m_nIndex = -1;
            m_MainWaveCtrl.SpIndex = -1;
            RefreshGrid();
            m_MainWaveCtrl.PictRedraw();
        }

        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            m_nCount = 0;
            m_nIndex = -1;
            m_MainWaveCtrl.SpIndex = -1;
            RefreshGrid();
            m_MainWaveCtrl.PictRedraw();
        }

        /// <summary>
        /// Reads one "X,Y" pair per line in invariant culture, so the decimal separator is always
        /// '.'. Blank lines are skipped and fields after the second are ignored. An unreadable
        /// file, or any line with a bad or missing number, aborts the load before the current
        /// points are touched.
        /// </summary>
        private void Btn_FileOpen_Click(object sender, EventArgs e)
        {
            string strFileName;
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // Everything from the first '.' on is dropped, so "curve.txt" is offered as
                // "curve".
                ofd.FileName = FileName.Split('.')[0];
                ofd.Filter = UCtrlSpline_Res.FILE_FILTER_TEXT;
                if (ofd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                strFileName = ofd.FileName;
            }
            // 1行1ポイント「アドレス,データ」
            List<double[]> Points = new List<double[]>();
            try
            {
                foreach (string strLine in File.ReadAllLines(strFileName))
                {
                    if (strLine.Trim() == "")
                    {
                        continue;
                    }
                    string[] strVal = strLine.Split(',');
                    Points.Add(new double[] { double.Parse(strVal[0], CultureInfo.InvariantCulture),
                                              double.Parse(strVal[1], CultureInfo.InvariantCulture) });
                }
            }
            catch
            {
                ShowErrMessage(ErrorCode.FileReadFailer);
                return;
            }
            if (Points.Count > SplineMax)
            {
                ShowErrMessage(ErrorCode.SplinePointOver);
                return;
            }
            for (int i = 0; i < Points.Count; i++)
            {
                // Loaded values are clamped to the same ranges as typed ones but not rounded with
                // RInt; e.g. the line "5000,-40000" becomes the point (4096, -32767).
                m_dSplineX[i] = Math.Max(0, Math.Min(4096, Points[i][0]));
                m_dSplineY[i] = Math.Max(-32767, Math.Min(32767, Points[i][1]));
            }
            m_nCount = Points.Count;
            m_nIndex = -1;
            SortPoint();
            FileName = strFileName;
            RefreshGrid();
            m_MainWaveCtrl.PictRedraw();
        }

        private void Btn_FileSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.FileName = FileName.Split('.')[0];
                sfd.Filter = UCtrlSpline_Res.FILE_FILTER_TEXT;
                if (sfd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    using (StreamWriter sw = new StreamWriter(sfd.FileName))
                    {
                        for (int i = 0; i < m_nCount; i++)
                        {
                            sw.WriteLine(m_dSplineX[i].ToString(CultureInfo.InvariantCulture) + "," +
                                         m_dSplineY[i].ToString(CultureInfo.InvariantCulture));
                        }
                    }
                }
                catch
                {
                    ShowErrMessage(ErrorCode.FileWriteFailer);
                    return;
                }
                FileName = sfd.FileName;
            }
        }

        private void Btn_Exec_Click(object sender, EventArgs e)
        {
            ApplySpline();
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // The panel stays open when ApplySpline reports a marker or point error.
            if (!ApplySpline())
            {
                return;
            }
            m_MainWaveCtrl.UndoFlag = Undo.Default;
            ClosePanel((Button)sender);
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // 反映済みなら表示前の波形に戻す
            if (m_bApplied)
            {
                // CopyWaveData(false) restores the copy ApplySpline took with CopyWaveData(true);
                // when Apply was never pressed nothing is restored and UndoFlag is left alone.
                m_MainWaveCtrl.CopyWaveData(false);
                m_MainWaveCtrl.UndoFlag = Undo.Disable;
            }
            ClosePanel((Button)sender);
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// マーカーA-B間のポイントで補間し、メイン波形に反映する
        /// </summary>
        private bool ApplySpline()
        {
            double dStart = m_MainWaveCtrl.MarkPosA;
            double dEnd = m_MainWaveCtrl.MarkPosB;
            // 補間範囲の左右（マーカーA,B）が同じ位置
            if (dStart >= dEnd)
            {
                ShowErrMessage(ErrorCode.SplineSameLR);
                return false;
            }
            int nFirst = 0;
            while (nFirst < m_nCount && m_dSplineX[nFirst] < dStart)
            {
                nFirst++;
            }
            int nNum = 0;
            while (nFirst + nNum < m_nCount && m_dSplineX[nFirst + nNum] <= dEnd)
            {
                nNum++;
            }
            if (nNum == 0)
            {
                ShowErrMessage(ErrorCode.NoSplinePoint);
                return false;
            }
            double[] dX = new double[nNum];
            double[] dY = new double[nNum];
            Array.Copy(m_dSplineX, nFirst, dX, 0, nNum);
            Array.Copy(m_dSplineY, nFirst, dY, 0, nNum);

            // 最初の反映前にアンドゥ用にコピー
            if (!m_bApplied)
            {
                // m_bApplied stays true until the panel is shown again, so later Apply presses
                // keep the wave from before the first one as the undo copy.
                m_MainWaveCtrl.CopyWaveData(true);
                m_bApplied = true;
            }
            m_MainWaveCtrl.DrawWave_Spline(ref dX, ref dY, nNum, (SplineMode)Cmb_Mode.SelectedIndex);
            m_MainWaveCtrl.SetMarkPosText();
            return true;
        }

        /// <summary>
        /// Leaves spline mode, clears the main control's pick state, repaints, then tells
        /// m_CloseBtnHdr, if set, which button closed the panel.
        /// </summary>
        private void ClosePanel(Button btn)
        {
            m_MainWaveCtrl.SpMode = false;
            m_MainWaveCtrl.SpSelect = SplineSelect.None;
            m_MainWaveCtrl.PictRedraw();
            if (m_CloseBtnHdr != null)
            {
                m_CloseBtnHdr.Invoke(this, btn);
            }
        }

        /// <summary>
        /// Appends at the end, selects the new point and re-sorts so the selection follows it;
        /// shows an error and returns false when SplineMax points already exist.
        /// </summary>
        private bool AddPoint(double dAddr, double dData)
        {
            if (m_nCount >= SplineMax)
            {
                ShowErrMessage(ErrorCode.SplinePointOver);
                return false;
            }
            m_dSplineX[m_nCount] = dAddr;
            m_dSplineY[m_nCount] = dData;
            m_nIndex = m_nCount;
            m_nCount++;
            SortPoint();
            return true;
        }

        /// <summary>
        /// X順に並べ替え、選択中ポイントの位置を追う
        /// </summary>
        private void SortPoint()
        {
            if (m_nCount > 1)
            {
                bool bSel = (m_nIndex >= 0 && m_nIndex < m_nCount);
                double dSelX = bSel ? m_dSplineX[m_nIndex] : 0;
                double dSelY = bSel ? m_dSplineY[m_nIndex] : 0;
                DllFunc.Q_Sort(ref m_dSplineX[0], ref m_dSplineY[0], 0, m_nCount - 1);
                if (bSel)
                {
                    for (int i = 0; i < m_nCount; i++)
                    {
                        if (m_dSplineX[i] == dSelX && m_dSplineY[i] == dSelY)
                        {
                            m_nIndex = i;
                            break;
                        }
                    }
                }
            }
            m_MainWaveCtrl.SpIndex = m_nIndex;
        }

        private void RefreshGrid()
        {
            m_bGridUpdate = true;
            Grid_Point.Rows.Clear();
            for (int i = 0; i < m_nCount; i++)
            {
                Grid_Point.Rows.Add((i + 1).ToString(),
                                    m_ArbSetting.AddrToUnit(m_dSplineX[i], 11, true),
                                    m_ArbSetting.DataToUnit(m_dSplineY[i], 8, true));
            }
            // Drops any selection the rebuild left, so only the m_nIndex row ends up selected, or
            // none for -1.
            Grid_Point.ClearSelection();
            if (m_nIndex >= 0 && m_nIndex < m_nCount)
            {
                Grid_Point.Rows[m_nIndex].Selected = true;
            }
            m_bGridUpdate = false;
            SetPointText();
        }

        private void SetPointText()
        {
            // With no valid selection the text boxes keep their last values, which Add can reuse.
            if (m_nIndex < 0 || m_nIndex >= m_nCount)
            {
                return;
            }
            Txt_X.Text = m_ArbSetting.AddrToUnit(m_dSplineX[m_nIndex], 11, true);
            Txt_Y.Text = m_ArbSetting.DataToUnit(m_dSplineY[m_nIndex], 8, true);
        }

        private double TextToAddr(string strText)
        {
            // Converts text in user units to an address, rounds it with RInt and clamps it to
            // 0..4096; e.g. a value converting to 5000 becomes 4096 and a negative one 0.
            return Math.Max(0, Math.Min(4096, m_ArbSetting.RInt(m_ArbSetting.UnitToAddr(strText))));
        }

        private double TextToData(string strText)
        {
            return Math.Max(-32767, Math.Min(32767, m_ArbSetting.RInt(m_ArbSetting.UnitToData(strText))));
        }

        private void ShowErrMessage(ErrorCode Code)
        {
            UserMessage.UserMessageBox(this, ErrorMsgManager.GetErrorMsg(Code), EnumIconType.ICON_ERROR, EnumBtnType.BTN_OKONLY);
        }
        #endregion
    }
}
