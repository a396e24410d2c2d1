/*
 * Edits a step sequence in two grids shown side by side: one holds each step's common values and
 * the other its area values. It also sends sequence and output commands through the remote-control
 * manager. A grid edit or radio click is written into DataSequenceMgr through its Set*Data calls,
 * and the Update* methods then reload the grids from that manager, so the manager holds the values
 * and the grids only show them. The host must call SetDataInstance before the control loads;
 * SelectView, DeactiveView, EditAbort, UpdateEnableChange and UpdateRunSequence then follow the
 * view as it is shown, left or refreshed. The two grids keep the same current row and vertical
 * scroll position through their CurrentCellChanged and Scroll handlers. m_bModified records
 * unsaved edits for the save prompts in EditAbort and FileOpen_SeqData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ArbMain;
using Utility;
using CS_APS.Properties;
using CS_APS.src._12.UI_Sequence.FormSequence;
using DataCommon;
using DataSequence;
using RCComm;

namespace CS_APS
{
    public partial class FormSequence : UserControl
    {
        #region Private - 定数定義
        //                         表示行数
        private const int VIEW_STEP_NUM = 7;

        private const double ROOT2 = 1.414213562373;
        /// <summary>
        /// Pixel offset from a data cell's top-left corner at which Grid_StepArea_CellPainting
        /// draws the distribution icon. The designer gives the area text columns 17 px of left
        /// padding, which keeps their text to the right of the icon.
        /// </summary>
        private const int INDICATOR_POS = 3;
        #endregion

        #region Private - Member変数定義
        /// <summary>
        /// Colours used when restyling or hand-painting cells. LoadInitSetting copies most of them
        /// from Grid_StepCommon's designer styles before anything is painted and sets the rest to
        /// fixed colours.
        /// </summary>
        private Color m_GridHdrBackColor;           // ヘッダ背景色
        private Color m_GridSelBackColor;           // 選択時背景色
        private Color m_GridBackColor;              // 作成可能時背景色
        private Color m_GridAlternateBackColor;     // 作成可能時背景色（偶数行）
        private Color m_GridRunStepBackColor;       // 実行中Step時背景色
        private Color m_GridDisableBackColor;       // 作成不可背景色
        private Color m_GridNotUsedBackColor;       // 未使用背景色
        private Color m_GridHdrForeColor;           // ヘッダ文字色
        private Color m_GridSelForeColor;           // 選択時文字色
        private Color m_GridForeColor;              // 文字色
        private Color m_GridAlternateForeColor;     // 文字色（偶数行）
        private Color m_GridRunStepForeColor;       // 実行中Step時文字色
        private Color m_GridParamForeColor;         // ユーザ入力以外　文字色
        private Color m_GridEditForeColor;          // ユーザ入力　文字色

        /// <summary>
        /// An empty path makes Save (Menu_01_03 and Tool_03) fall back to the Save As dialog. It is
        /// set only by a file loaded through the first open filter or by a save through the dialog.
        /// </summary>
        private string m_strOpenFilePath = "";      // 最終ファイルオープン先
        /// <summary>
        /// Set by every grid, radio or line edit. Cleared after a save, after a discard in
        /// EditAbort, and by a range or mode change, because that change wipes all steps.
        /// </summary>
        private bool m_bModified = false;           // 一度でも データ変更したら True。無通信時セーブ確認用
        #endregion

        #region Protected - 共通データ
        /// <summary>
        /// The three managers arrive through SetDataInstance. Most handlers use them without a null
        /// check, so SetDataInstance has to run before the control loads.
        /// </summary>
        protected DataSequenceMgr m_pSeqData = null;     // シーケンスデータ
        protected DataCommonMgr m_pCmnData = null;     // 共通データ
        protected RemoteControlMgr m_pComm = null;      // 通信制御
        #endregion

        #region Protected - Member変数定義
        /// <summary>
        /// Open DlgArbMain windows started from Tool_04. An entry leaves the list when its window
        /// closes (DlgArbMain_FormClosed), and DeactiveView and Dispose dispose all of them.
        /// EditAbort refuses to leave the view while any undisposed one remains.
        /// </summary>
        protected List<DlgArbMain> m_ArbPopups = new List<DlgArbMain>();     // ポップアップウィンドウのポインタ
        #endregion

        #region グリッドヘッダテーブル
        /// <summary>
        /// Describes Grid_StepCommon column by column: width, header text, cell kind and the
        /// DataSequence field the column edits. Entry n is column n of the grid, so the order must
        /// follow the designer columns Grid_01_01 to Grid_01_07. The header painter also relies on
        /// the two branch columns sitting at indexes 5 and 6.
        /// </summary>
        private GridTable[] s_GridTblCommon = new GridTable[]
        {
            new GridTable( 90, FormSequence_Res.Grid_Cmn_Header01, EnumGridCtrlType.TextBox,        (byte)DataSequence.EnumCmnDataID.jump_num),
            new GridTable( 90, FormSequence_Res.Grid_Cmn_Header02, EnumGridCtrlType.TextBox,        (byte)DataSequence.EnumCmnDataID.end_phase),
            new GridTable(120, FormSequence_Res.Grid_Cmn_Header03, EnumGridCtrlType.CmbBox,         (byte)DataSequence.EnumCmnDataID.terminate),
            new GridTable( 90, FormSequence_Res.Grid_Cmn_Header04, EnumGridCtrlType.TextBox,        (byte)DataSequence.EnumCmnDataID.jump_step),
            new GridTable( 90, FormSequence_Res.Grid_Cmn_Header05, EnumGridCtrlType.TextBox,        (byte)DataSequence.EnumCmnDataID.time),
            new GridTable( 90, FormSequence_Res.Grid_Cmn_Header06, EnumGridCtrlType.TextBox,        (byte)DataSequence.EnumCmnDataID.branch0_jump),
            new GridTable( 90, FormSequence_Res.Grid_Cmn_Header07, EnumGridCtrlType.TextBox,        (byte)DataSequence.EnumCmnDataID.branch1_jump)
        };
        /// <summary>
        /// Same mapping for the six columns of Grid_StepArea, Grid_02_01 to Grid_02_06. Every
        /// handler turns a column index into a field through this table, so reordering it without
        /// reordering the designer columns would send edits to the wrong field.
        /// </summary>
        private GridTable[] s_GridTblArea = new GridTable[]
        {
            new GridTable( 90, FormSequence_Res.Grid_Area_Header01, EnumGridCtrlType.TextBox,       (int)DataSequence.EnumAreaDataID.offset),
            new GridTable( 90, FormSequence_Res.Grid_Area_Header02, EnumGridCtrlType.TextBox,       (int)DataSequence.EnumAreaDataID.volt),
            new GridTable( 90, FormSequence_Res.Grid_Area_Header03, EnumGridCtrlType.TextBox,       (int)DataSequence.EnumAreaDataID.freq),
            new GridTable(130, FormSequence_Res.Grid_Area_Header04, EnumGridCtrlType.CmbBox,        (int)DataSequence.EnumAreaDataID.wave),
            new GridTable( 90, FormSequence_Res.Grid_Area_Header05, EnumGridCtrlType.TextBox,       (int)DataSequence.EnumAreaDataID.start_phase),
            new GridTable( 90, FormSequence_Res.Grid_Area_Header06, EnumGridCtrlType.CmbBox,        (int)DataSequence.EnumAreaDataID.sync)
        };
        #endregion

        #region デリゲート
        /// <summary>
        /// Handler that TextBox_Enter posts through BeginInvoke; it selects the whole text of the
        /// box that received focus.
        /// </summary>
        private delegate void TextBoxEnterHdr(TextBox ctrl);
        private FormSequence.TextBoxEnterHdr m_TextBoxEnterHdr = new FormSequence.TextBoxEnterHdr(OnTextBoxEnterHdr);
        #endregion

        #region Mode 管理
        /// <summary>
        /// Modes offered in Cmb_Mode, filled by DataCommonMgr.GetModeList. Item i of the combo box
        /// is the display text of m_ModeList[i], so the combo box's SelectedIndex doubles as an
        /// index into this list.
        /// </summary>
        private List<EnumMode> m_ModeList = new List<EnumMode>();
        #endregion

        #region レンジ 管理
        private List<int> m_ScaleList = new List<int>();
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormSequence()
        {
            //      コンポーネント初期化
            InitializeComponent();
            m_strOpenFilePath = "";
            m_bModified = false;
        }

        /// <summary>
        /// @Event - 初期化処理
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void FormSequence_Load(object sender, EventArgs e)
        {
            // Runs before the null check, so the header and row colours used by the paint handlers
            // are set even when no sequence data is attached.
            LoadInitSetting();

            // Without sequence data the grids keep their designer rows and no mode list is loaded.
            if (m_pSeqData == null)
            {
                return;
            }

            //      分布アイコンのイメージ取得
            Img_01.Images.Add(Resources.mk_Const, Color.Teal);
            // Together with the Const image just above, the icons go in as Const, Keep, Sweep,
            // with teal treated as transparent. Grid_StepArea_CellPainting indexes Img_01 by the
            // integer value of EnumSeqCtrlMode, so this order has to follow that enum.
            Img_01.Images.Add(Resources.mk_Keep, Color.Teal);
            Img_01.Images.Add(Resources.mk_Sweep, Color.Teal);

            //      グリッド初期化
            Grid_StepCommon.RowCount = m_pSeqData.StepDataCount;
            // Each grid gets one row per step. The loop below applies the header text and width
            // from s_GridTblCommon. For the terminate column it also replaces the designer's fixed
            // items with the display text of every EnumSeqStepMode value.
            for (int nLoop = 0; nLoop < s_GridTblCommon.Length; nLoop++)
            {
                //      ヘッダ名
                Grid_StepCommon.Columns[nLoop].HeaderCell.Value = s_GridTblCommon[nLoop].title;
                //      列幅設定
                Grid_StepCommon.Columns[nLoop].Width = s_GridTblCommon[nLoop].width;
                //      厳密なプルダウン指定用
                if (s_GridTblCommon[nLoop].celltype == EnumGridCtrlType.CmbBox)
                {
                    // Items are added in Enum.GetValues order, which is sorted by value. An item's
                    // position is therefore the number that Grid_StepCommon_CellEndEdit stores and
                    // UpdateCommonGrid reads back.
                    if (s_GridTblCommon[nLoop].paramid == (int)DataSequence.EnumCmnDataID.terminate)
                    {
                        DataGridViewComboBoxColumn cmbBoxColumn = (DataGridViewComboBoxColumn)Grid_StepCommon.Columns[nLoop];
                        cmbBoxColumn.Items.Clear();

                        foreach (DataCommon.EnumSeqStepMode esElapseCtrl in
                                Enum.GetValues(typeof(DataCommon.EnumSeqStepMode)))
                        {
                            cmbBoxColumn.Items.Add(((DataCommon.EnumTextMgr.GetDispText(esElapseCtrl))));
                        }
                    }
                }
            }

            // The area grid gets the same row count, so row n in either grid is step n. The sync,
            // copy and paste code depends on this.
            Grid_StepArea.RowCount = m_pSeqData.StepDataCount;
            for (int nLoop = 0; nLoop < s_GridTblArea.Length; nLoop++)
            {
                //      ヘッダ名
                Grid_StepArea.Columns[nLoop].HeaderCell.Value = s_GridTblArea[nLoop].title;
                //      列幅設定
                Grid_StepArea.Columns[nLoop].Width = s_GridTblArea[nLoop].width;
                //      厳密なプルダウン指定用
                if (s_GridTblArea[nLoop].celltype == EnumGridCtrlType.CmbBox)
                {
                    // The wave column lists every EnumWaveType. Sin and Squ get a " [Vrms]" suffix
                    // and every other type " [Vpp]". The suffix only changes the shown item; the
                    // value stored for a step is still the item's index.
                    if (s_GridTblArea[nLoop].paramid == (int)DataSequence.EnumAreaDataID.wave)
                    {
                        string sConvertString;
                        DataGridViewComboBoxColumn cmbBoxColumn = (DataGridViewComboBoxColumn)Grid_StepArea.Columns[nLoop];
                        cmbBoxColumn.Items.Clear();

                        foreach (DataCommon.EnumWaveType ewType in
                                Enum.GetValues(typeof(DataCommon.EnumWaveType)))
                        {
                            sConvertString = DataCommon.EnumTextMgr.GetDispText(ewType);
                            if (ewType == DataCommon.EnumWaveType.Sin ||
                                ewType == DataCommon.EnumWaveType.Squ)
                            {
                                sConvertString += " [Vrms]";
                            }
                            else
                            {
                                sConvertString += " [Vpp]";
                            }
    
                            cmbBoxColumn.Items.Add(sConvertString);
                        }
                    }
                    else if (s_GridTblArea[nLoop].paramid == (int)DataSequence.EnumAreaDataID.sync)
                    {
                        // The sync column is rebuilt the same way from EnumSepSyncOutpMode. Item
                        // index and stored value again coincide.
                        DataGridViewComboBoxColumn cmbBoxColumn = (DataGridViewComboBoxColumn)Grid_StepArea.Columns[nLoop];
                        cmbBoxColumn.Items.Clear();

                        foreach (DataCommon.EnumSepSyncOutpMode eSyncMode in
                                Enum.GetValues(typeof(DataCommon.EnumSepSyncOutpMode)))
                        {
                            cmbBoxColumn.Items.Add(DataCommon.EnumTextMgr.GetDispText(eSyncMode));
                        }
                    }
                }
            }

            //      モード一覧取得（テキスト作成）
            m_pCmnData.GetModeList(DataCommon.EnumControlType.Sequence, ref m_ModeList);
            // Cmb_Mode is filled from m_ModeList in the same order, so a selected index maps
            // straight back to a mode.
            Cmb_Mode.Items.Clear();
            foreach (DataCommon.EnumMode enMode in m_ModeList)
            {
                Cmb_Mode.Items.Add(DataCommon.EnumTextMgr.GetDispText(enMode));
            }

            // UpdateEnableChange sets which controls may be edited. UpdateDispAll then loads every
            // value from the data manager and runs UpdateEnableChange again at its end.
            UpdateEnableChange();
            UpdateDispAll();
        }

        /// <summary>
        /// Finds the closed window in m_ArbPopups, disposes it if that has not happened yet and
        /// removes it. The loop stops after the first match, because RemoveAt shifts later entries
        /// down one place.
        /// </summary>
        private void DlgArbMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            for (int nLoop = 0; nLoop < m_ArbPopups.Count; nLoop++)
            {
                if (sender.Equals(m_ArbPopups[nLoop]) == true)
                {
                    if (m_ArbPopups[nLoop].IsDisposed == false)
                    {
                        m_ArbPopups[nLoop].Dispose();
                    }
                    m_ArbPopups[nLoop] = null;
                    m_ArbPopups.RemoveAt(nLoop);
                    break;
                }
            }
        }

        /// <summary>
        /// @Event - グリッド描写イベント
        /// 
        /// 
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">DataGridViewCellPaintingEventArgs</param>
        private void Grid_StepCommon_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //      ***************************************************************
            //      ヘッダ部、およびセル選択状態時「以外」はデフォルト動作を定義
            //      ***************************************************************
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                // Data cells. The background is filled by hand: with the selection colour only
                // when the cell is selected and the selection background is being painted,
                // otherwise with the cell's own back colour. UpdateCommonGrid and
                // UpdateRunStepGridColor set that back colour per cell.
                Color thisSelectionBackColor;               //      選択バック色
                DataGridViewPaintParts paintParts;          //      描写要素

                //      描写対象とならないデータの描写可否を判定
                if (((e.PaintParts & DataGridViewPaintParts.SelectionBackground) ==
                        DataGridViewPaintParts.SelectionBackground) &&
                        ((e.State & DataGridViewElementStates.Selected) ==
                        DataGridViewElementStates.Selected))
                {
                    thisSelectionBackColor = e.CellStyle.SelectionBackColor;
                }
                else
                {
                    thisSelectionBackColor = e.CellStyle.BackColor;
                }

                //      セルの背景色を設定（基本的には「白」or「灰」）
                using (SolidBrush cellBackground = new SolidBrush(thisSelectionBackColor))
                {
                    e.Graphics.FillRectangle(cellBackground, e.CellBounds);
                }

                //      背景・コンテンツ背景部は描写終了したとみなす
                paintParts = e.PaintParts & ~DataGridViewPaintParts.Background;
                // Background and content background are removed from the parts passed to e.Paint
                // because they were just filled by hand. The default painter then adds the text
                // and borders, and Handled stops it from painting the cell a second time.
                paintParts &= ~DataGridViewPaintParts.ContentBackground;
                e.Paint(e.ClipBounds, paintParts);
                e.Handled = true;
                return;
            }
            //      ***************************************************************
            //      ヘッダ部、およびセル選択状態時「以外」はデフォルト動作を定義  ここまで
            //      ***************************************************************
            //      ***************************************************************
            //      ロウヘッダ、カラムヘッダ、セル選択状態時を手動描写
            //      ***************************************************************
            else
            {
                // Header cells are painted entirely by hand. The top-left corner shows "Step",
                // each row header shows the 1-based step number, and column headers show their
                // header text in m_GridHdrForeColor on m_GridHdrBackColor.
                DataGridView dgv = (DataGridView)sender;
                Rectangle range = e.CellBounds;

                // Columns 5 and 6, the two branch columns, share one merged header. For column 5
                // the range is moved right by half a width and then grown by half a width on each
                // side; for column 6 it is moved left instead. With 90 px columns and column 5 at
                // x=500, both give x=500 and width 180, so either cell paints the same block
                // spanning both columns.
                if (e.ColumnIndex == 5)
                {
                    range.Offset(range.Width / 2, 0);
                    range.Inflate(range.Width / 2, 0);
                }
                else if (e.ColumnIndex == 6)
                {
                    range.Offset((range.Width / 2) * -1, 0);
                    range.Inflate(e.CellBounds.Width / 2, 0);
                }

                //      ヘッダ部描写に「境界」が邪魔なので先に背景を「白」スペースで「境界」部を少しうめる
                e.Graphics.FillRectangle(Brushes.White, range);

                // After the white fill, the header-colour fill is narrowed by one pixel, plus the
                // divider width for real columns. The white strip that remains at the right edge
                // separates neighbouring header cells.
                if (e.ColumnIndex < 0)
                {
                    range.Width -= 1;
                }
                else
                {
                    range.Width -= dgv.Columns[e.ColumnIndex].DividerWidth + 1;
                }

                //      背景描写
                using (SolidBrush cellBackground = new SolidBrush(m_GridHdrBackColor))
                {
                    e.Graphics.FillRectangle(cellBackground, range);
                    ControlPaint.DrawBorder3D(e.Graphics, range);
                    // Here Background and ContentForeground are excluded, because the header text
                    // is drawn by hand below; otherwise e.Paint would print the header text a
                    // second time.
                    DataGridViewPaintParts paintParts = e.PaintParts & ~DataGridViewPaintParts.Background;        //  背景・コンテンツ前景部は描写終了したとみなす
                    paintParts &= ~DataGridViewPaintParts.ContentForeground;

                    //      文字の設定
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;

                        string strCellStr = "";

                        using (SolidBrush cellForeground = new SolidBrush(m_GridHdrForeColor))
                        {
                            if (e.ColumnIndex != 5 && e.ColumnIndex != 6)
                            {
                                RectangleF fRangeNormal = RectangleF.FromLTRB(range.Left,
                                                                            range.Top,
                                                                            range.Right,
                                                                            range.Bottom);
                                if (e.ColumnIndex < 0)
                                {
                                    if (e.RowIndex < 0)
                                    {
                                        e.Graphics.DrawString("Step", e.CellStyle.Font, cellForeground, fRangeNormal, sf);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.CellStyle.Font, cellForeground, fRangeNormal, sf);
                                    }
                                }
                                else
                                {
                                    if (e.RowIndex < 0)
                                    {
                                        e.Graphics.DrawString(dgv.Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font,
                                                                                                    cellForeground, fRangeNormal, sf);
                                    }
                                    else
                                    {
                                        e.Graphics.DrawString(e.Value.ToString(), e.CellStyle.Font, cellForeground, fRangeNormal, sf);
                                    }
                                }
                            }
                            else
                            {
                                // The merged header draws the shared title from FormSequence_Res
                                // in the top half, then each column's own header text in a smaller
                                // box in the bottom half. Example with range x=500 and width 179:
                                // the top box spans 500 to 679. Shrinking by 44 on each side, then
                                // moving left by 44 and down by half the height, gives 500 to 591
                                // for column 5. Moving right by 89 gives 589 to 680 for column 6.
                                // Each box gets a 3D border.
                                RectangleF fRangeMerge = RectangleF.FromLTRB(range.Left,
                                                                            range.Top,
                                                                            range.Right,
                                                                            range.Bottom - (range.Height / 2));
                                strCellStr = FormSequence_Res.Grid_Cmn_HeaderMerge;
                                e.Graphics.DrawString(strCellStr, e.CellStyle.Font, cellForeground, fRangeMerge, sf);
                                fRangeMerge.Inflate((range.Width / 4) * -1, 0);
                                fRangeMerge.Offset((range.Width / 4) * -1, range.Height / 2);
                                strCellStr = dgv.Columns[5].HeaderText;
                                e.Graphics.DrawString(strCellStr, e.CellStyle.Font, cellForeground, fRangeMerge, sf);
                                ControlPaint.DrawBorder3D(e.Graphics,
                                                          Rectangle.FromLTRB((int)fRangeMerge.Left, (int)fRangeMerge.Top,
                                                          (int)fRangeMerge.Right, (int)fRangeMerge.Bottom));
                                fRangeMerge.Offset(range.Width / 2, 0);
                                strCellStr = dgv.Columns[6].HeaderText;
                                e.Graphics.DrawString(strCellStr, e.CellStyle.Font, cellForeground, fRangeMerge, sf);
                                ControlPaint.DrawBorder3D(e.Graphics,
                                                        Rectangle.FromLTRB((int)fRangeMerge.Left, (int)fRangeMerge.Top,
                                                        (int)fRangeMerge.Right, (int)fRangeMerge.Bottom));
                            }
                        }
                        sf.Dispose();

                        //      背景・コンテンツ前景部は描写終了したとみなす
                        e.Paint(e.ClipBounds, paintParts);
                        e.Handled = true;
                    }
                }
            }
            //      ***************************************************************
            //      ロウヘッダ、カラムヘッダ、セル選択状態時を手動描写
            //      ***************************************************************
        }

        /// <summary>
        /// @Event - グリッド描写イベント
        /// 
        /// 
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">DataGridViewCellPaintingEventArgs</param>
        private void Grid_StepArea_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //      ***************************************************************
            //      ヘッダ部、およびセル選択状態時を手動描写
            //      ***************************************************************
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                // Row headers and the corner get the same hand-drawn "Step" and step numbers as
                // the common grid. Column headers only get the header background and border here.
                // Their text comes from e.Paint at the end, whose parts still include the content
                // foreground.
                Rectangle range = e.CellBounds;
                //      背景描写
                using (SolidBrush cellBackground = new SolidBrush(m_GridHdrBackColor))
                {
                    e.Graphics.FillRectangle(cellBackground, range);
                    ControlPaint.DrawBorder3D(e.Graphics, range);

                    //      文字の設定
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        RectangleF fRange = RectangleF.FromLTRB(range.Left,
                                                                range.Top,
                                                                range.Right,
                                                                range.Bottom);

                        using (SolidBrush cellForeground = new SolidBrush(m_GridHdrForeColor))
                        {
                            if (e.ColumnIndex < 0)
                            {
                                if (e.RowIndex < 0)
                                {
                                    e.Graphics.DrawString("Step", e.CellStyle.Font, cellForeground, fRange, sf);
                                }
                                else
                                {
                                    e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.CellStyle.Font, cellForeground, fRange, sf);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Data cells get their background as in the common grid. On top of it comes the
                // distribution icon, when the column has a mode field and GetDataEnableArea
                // reports the column as enabled.
                Color thisSelectionBackColor;               //      選択バック色
                                                            //      適切な色を使用して選択バックエリアを描画します。
                if (((e.PaintParts & DataGridViewPaintParts.SelectionBackground) ==
                        DataGridViewPaintParts.SelectionBackground) &&
                        ((e.State & DataGridViewElementStates.Selected) ==
                        DataGridViewElementStates.Selected))
                {
                    thisSelectionBackColor = e.CellStyle.SelectionBackColor;
                }
                else
                {
                    thisSelectionBackColor = e.CellStyle.BackColor;
                }

                using (SolidBrush cellBackground = new SolidBrush(thisSelectionBackColor))
                {
                    e.Graphics.FillRectangle(cellBackground, e.CellBounds);
                }

                //      分布アイコン描画
                DataCommon.EnumSeqCtrlMode enSeqCtrlMode;
                // GetCell_SeqCtrlMode returns false for an out-of-range row or column, for a
                // column without a mode field, and for a stored mode other than 0, 1 or 2; no icon
                // is drawn then.
                if (GetCell_SeqCtrlMode(e.RowIndex, e.ColumnIndex, out enSeqCtrlMode) == true)
                {
                    if (m_pSeqData.GetDataEnableArea((DataSequence.EnumAreaDataID)s_GridTblArea[e.ColumnIndex].paramid) == true)
                    {
                        // The icon sits INDICATOR_POS (3 px) in from the top-left corner, e.g. at
                        // (103, 53) for a cell whose bounds start at (100, 50). The image index is
                        // the mode's integer value, which relies on the Const, Keep, Sweep order
                        // used in FormSequence_Load.
                        Point p = new Point(e.CellBounds.Left + INDICATOR_POS, e.CellBounds.Top + INDICATOR_POS);
                        e.Graphics.DrawImage(Img_01.Images[(int)enSeqCtrlMode], p);
                    }
                }
            }

            //      背景・コンテンツ背景部は描写終了したとみなす
            DataGridViewPaintParts paintParts = e.PaintParts & ~DataGridViewPaintParts.Background;
            // Applies to headers and data cells alike: the default painter still draws everything
            // except the two backgrounds filled above, and Handled suppresses its own full paint.
            paintParts &= ~DataGridViewPaintParts.ContentBackground;
            e.Paint(e.ClipBounds, paintParts);
            e.Handled = true;
            //      ***************************************************************
            //      ヘッダ部、およびセル選択状態時を手動描写
            //      ***************************************************************
        }

        /// <summary>
        /// メインウィンドウ Gridのスクロールイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">ScrollEventArgs</param>
        private void Grid_Scroll(object sender, ScrollEventArgs e)
        {
            //      水平スクロールはスルー
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                // Only vertical scrolling is mirrored; horizontal offsets are not shared between
                // the two grids.
                return;
            }

            //      垂直スクロールで両グリッドを追従
            DataGridView dgvSender = (DataGridView)sender;
            // Copies the first displayed row of whichever grid scrolled into the other, so step n
            // of both grids stays on the same line. Any Scroll event this raises on the other grid
            // copies the same index back, so the pair settles.
            if (dgvSender.Equals(Grid_StepArea) == true)
            {
                Grid_StepCommon.FirstDisplayedScrollingRowIndex = Grid_StepArea.FirstDisplayedScrollingRowIndex;
            }
            else if (dgvSender.Equals(Grid_StepCommon) == true)
            {
                Grid_StepArea.FirstDisplayedScrollingRowIndex = Grid_StepCommon.FirstDisplayedScrollingRowIndex;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// フォーカス時点線回避　カスタム処理１
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">DataGridViewRowPrePaintEventArgs</param>
        private void Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Removes the default dotted focus box from every row before painting.
            // Grid_RowPostPaint then draws its own box, around the current cell only.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }

        /// <summary>
        /// フォーカス時点線回避　カスタム処理２（カスタム処理１に組み合わせて実現）
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">DataGridViewRowPostPaintEventArgs</param>
        private void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //      ***********************************
            //      フォーカスした行にフォーカス枠を描く
            //      ***********************************
            DataGridView dgv = sender as DataGridView;
            // The box is drawn only while this grid has focus and only on the current cell of the
            // row being painted. The unfocused grid therefore shows no box, even though its
            // current row is kept in step with the other grid.
            if (dgv != null && dgv.Focused == true && e.RowIndex >= 0 && dgv.CurrentCellAddress.Y == e.RowIndex)
            {
                Rectangle r;        // Rectangleオブジェクト
                //          #  フォーカスが当っているセルの矩形領域を取得
                //          　　　→　第３引数の"false"は、セル内の表示部分のみ処理対象であることを示すフラグ
                r = dgv.GetCellDisplayRectangle(dgv.CurrentCellAddress.X, e.RowIndex, false);

                //          #  行のセル帯に対しフォーカス枠を描画
                ControlPaint.DrawFocusRectangle(e.Graphics, r);
            }
        }

        private void Bar_Menu_EnabledChanged(object sender, EventArgs e)
        {
            // Enabling or disabling the menu bar passes the new state to the three top menus. Each
            // of them raises Menu_EnabledChanged, which sets its drop-down items, so one
            // assignment in SelectView or DeactiveView switches the whole menu.
            Menu_01.Enabled = Bar_Menu.Enabled;
            Menu_02.Enabled = Bar_Menu.Enabled;
            Menu_03.Enabled = Bar_Menu.Enabled;
        }

        private void Menu_EnabledChanged(object sender, EventArgs e)
        {
            // Handles Menu_01 to Menu_03 and passes the menu's new Enabled state down to its
            // drop-down items through ChangeMenuEnabled.
            ToolStripMenuItem tsmSender = (ToolStripMenuItem)sender;
            if (tsmSender == null)
            {
                return;
            }

            ChangeMenuEnabled(tsmSender, tsmSender.Enabled);
        }

        private void Grid_StepCommon_Enter(object sender, EventArgs e)
        {
            // When connected and the device is not in Edit status, or a sequence is running or on
            // hold, focus is moved to the menu bar so the grid cannot be typed into. Offline the
            // grid always accepts focus.
            if (m_pCmnData.ComState == EnumComState.Online)
            {
                if ((m_pCmnData.RunStatus != EnumRunStatus.Edit) ||
                    (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Run) == true) ||
                    (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold) == true)
                    )
                {
                    Bar_Menu.Focus();
                    return;
                }
            }
        }

        private void Grid_StepArea_Enter(object sender, EventArgs e)
        {
            // Same rule as Grid_StepCommon_Enter, applied to the area grid.
            if (m_pCmnData.ComState == EnumComState.Online)
            {
                if ((m_pCmnData.RunStatus != EnumRunStatus.Edit) ||
                    (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Run) == true) ||
                    (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold) == true)
                    )
                {
                    Bar_Menu.Focus();
                    return;
                }
            }
        }

        private void Grid_StepCommon_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header cells and columns outside the table. A text cell's value goes to the
            // data manager as it stands. A combo box cell is sent as the index of its value in the
            // column's items, e.g. the third item gives "2"; IndexOf yields -1 when the value is
            // not among the items.
            if ((e.ColumnIndex < 0) || (s_GridTblCommon.Length <= e.ColumnIndex))
            {
                return;
            }
            if (m_pSeqData == null)
            {
                return;
            }

            DataGridView dgv = (DataGridView)sender;
            string strParam = "";
            switch (s_GridTblCommon[e.ColumnIndex].celltype)
            {
                case EnumGridCtrlType.TextBox:
                    strParam = (string)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    break;
                case EnumGridCtrlType.CmbBox:
                    DataGridViewComboBoxCell dgcmb = (DataGridViewComboBoxCell)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    strParam = dgcmb.Items.IndexOf(dgcmb.Value).ToString();
                    break;
                default:
                    return;
            }
            // After the store, the whole common grid is reloaded from the data manager. The cell
            // then shows what the manager kept, and the enable styling of every row is reapplied.
            m_pSeqData.SetStepCommonData(e.RowIndex, (DataSequence.EnumCmnDataID)s_GridTblCommon[e.ColumnIndex].paramid, strParam);

            UpdateCommonGrid();
            m_bModified = true;
        }

        private void Grid_StepArea_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex < 0) || (s_GridTblArea.Length <= e.ColumnIndex))
            {
                return;
            }
            // A leave from a row whose step is already gone commits nothing; reloading the grid
            // from inside that row's removal would remove it again.
            if (m_pSeqData == null || m_pSeqData.StepDataCount <= e.RowIndex)
            {
                return;
            }

            DataGridView dgv = (DataGridView)sender;
            string strParam = "";
            switch (s_GridTblArea[e.ColumnIndex].celltype)
            {
                case EnumGridCtrlType.TextBox:
                    strParam = (string)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    break;
                case EnumGridCtrlType.CmbBox:
                    DataGridViewComboBoxCell dgcmb = (DataGridViewComboBoxCell)dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    strParam = dgcmb.Items.IndexOf(dgcmb.Value).ToString();
                    break;
                default:
                    return;
            }
            // Stores the value and reloads the area grid from the manager. The designer wires this
            // handler to CellLeave as well as CellEndEdit, so leaving a cell also commits its
            // value.
            m_pSeqData.SetStepAreaData(e.RowIndex, (DataSequence.EnumAreaDataID)s_GridTblArea[e.ColumnIndex].paramid, strParam);

            UpdateAreaGrid();
            m_bModified = true;
        }

        /// <summary>
        /// Runs through BeginInvoke from TextBox_Enter, after the Enter event has returned, so the
        /// select-all is applied once the focus change has been processed.
        /// </summary>
        private static void OnTextBoxEnterHdr(TextBox ctrl)
        {
            ctrl.SelectAll();
        }

        private void RadioRange_CheckedChanged(object sender, EventArgs e)
        {
            if (m_pSeqData == null)
            {
                return;
            }

            // The wanted range is read from the radio pair: Range100 checked means V100, anything
            // else V200.
            DataCommon.EnumRange enRange;
            if (Radio_Range100.Checked == true)
            {
                enRange = DataCommon.EnumRange.V100;
            }
            else
            {
                enRange = DataCommon.EnumRange.V200;
            }

            //      切り替えがなければなにもしない
            if (m_pSeqData.Range == enRange) return;

            // CheckedChanged fires for both radios of the pair and again when the selection is
            // reset below; the unchanged-range return above absorbs these repeats. A real change
            // asks for confirmation first, because switching the range wipes every step.
            if (UserMessage.UserMessageBox(this.Parent,
                                            FormSequence_Res.Msg_SettingClear,
                                            FormSequence_Res.MsgTitle_SettingClear,
                                            EnumIconType.ICON_QUESTION,
                                            EnumBtnType.BTN_YESNO) != DialogResult.Yes)
            {
                //      [No] -> テーブルリセット後変更なし
                if (m_pSeqData.Range == DataCommon.EnumRange.V100)
                {
                    // On No, the radio matching the stored range is checked again. The events this
                    // raises find the range unchanged and return.
                    Radio_Range100.Checked = true;
                }
                else
                {
                    Radio_Range200.Checked = true;
                }
                return;
            }
            // On Yes the range is stored, all steps are cleared and the display rebuilt.
            // m_bModified is cleared because no edited steps are left.
            m_pSeqData.Range = enRange;

            m_pSeqData.ClearStepData();
            UpdateDispAll();
            m_bModified = false;
        }

        private void RadioPhaseEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (m_pSeqData == null)
            {
                return;
            }
            // Each radio of the pair raises CheckedChanged; only the one becoming checked is
            // handled.
            if (((RadioButton)sender).Checked == false)
            {
                return;
            }

            if (Grid_StepCommon.CurrentCell == null)
            {
                return;
            }
            // Works on the current cell of the common grid and only for its four columns that
            // carry an on/off flag. The column's field is swapped for its *_enable partner, e.g.
            // jump_step becomes jump_step_enable; any other column returns.
            int nRow = Grid_StepCommon.CurrentCell.RowIndex;
            int nCol = Grid_StepCommon.CurrentCell.ColumnIndex;
            if (nRow < 0 || m_pSeqData.StepDataCount <= nRow
                || nCol < 0 || s_GridTblCommon.Length <= nCol)
            {
                return;
            }

            DataSequence.EnumCmnDataID enDataID = (DataSequence.EnumCmnDataID)s_GridTblCommon[nCol].paramid;
            if (enDataID == DataSequence.EnumCmnDataID.end_phase)
            {
                enDataID = DataSequence.EnumCmnDataID.end_phase_enable;
            }
            else if (enDataID == DataSequence.EnumCmnDataID.jump_step)
            {
                enDataID = DataSequence.EnumCmnDataID.jump_step_enable;
            }
            else if (enDataID == DataSequence.EnumCmnDataID.branch0_jump)
            {
                enDataID = DataSequence.EnumCmnDataID.branch0_jump_enable;
            }
            else if (enDataID == DataSequence.EnumCmnDataID.branch1_jump)
            {
                enDataID = DataSequence.EnumCmnDataID.branch1_jump_enable;
            }
            else
            {
                return;
            }

            // Phase Enable writes "1" and Phase Disable writes "0".
            string strEnableFlag = "";
            if (sender.Equals(Radio_PhaseEnable) == true)
            {
                strEnableFlag = "1";
            }
            else if (sender.Equals(Radio_PhaseDisable) == true)
            {
                strEnableFlag = "0";
            }
            else
            {
                return;
            }

            string strParam;
            // Nothing is written when the stored flag already matches. This is the path taken when
            // Grid_StepCommon_CurrentCellChanged checks a radio to show the stored flag.
            m_pSeqData.GetStepCommonData(nRow, enDataID, out strParam);
            if (strParam == strEnableFlag)
            {
                return;
            }

            m_pSeqData.SetStepCommonData(nRow, enDataID, strEnableFlag);

            // UpdateCommonGrid reapplies ReadOnly and colours. A cell switched to "0" therefore
            // becomes read-only and gets the disable colour in all four of its style colours.
            UpdateCommonGrid();
            m_bModified = true;
        }

        private void RadioSeqCtrl_CheckedChanged(object sender, EventArgs e)
        {
            if (m_pSeqData == null)
            {
                return;
            }
            if (Grid_StepArea.CurrentCell == null)
            {
                return;
            }

            // Uses the area grid's current cell. Each area column maps to its *_mode field, e.g.
            // volt to volt_mode; a column without a mode field returns.
            int nRow = Grid_StepArea.CurrentCell.RowIndex;
            int nCol = Grid_StepArea.CurrentCell.ColumnIndex;
            if (nRow < 0 || m_pSeqData.StepDataCount <= nRow
                || nCol < 0 || s_GridTblArea.Length <= nCol)
            {
                return;
            }

            DataSequence.EnumAreaDataID enDataID = (DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid;
            if (enDataID == DataSequence.EnumAreaDataID.freq)
            {
                enDataID = DataSequence.EnumAreaDataID.freq_mode;
            }
            else if (enDataID == DataSequence.EnumAreaDataID.wave)
            {
                enDataID = DataSequence.EnumAreaDataID.wave_mode;
            }
            else if (enDataID == DataSequence.EnumAreaDataID.volt)
            {
                enDataID = DataSequence.EnumAreaDataID.volt_mode;
            }
            else if (enDataID == DataSequence.EnumAreaDataID.offset)
            {
                enDataID = DataSequence.EnumAreaDataID.offset_mode;
            }
            else if (enDataID == DataSequence.EnumAreaDataID.start_phase)
            {
                enDataID = DataSequence.EnumAreaDataID.start_phase_mode;
            }
            else if (enDataID == DataSequence.EnumAreaDataID.sync)
            {
                enDataID = DataSequence.EnumAreaDataID.sync_mode;
            }
            else
            {
                return;
            }
            
            // The event from the radio being unchecked is ignored; only the newly checked radio
            // decides the mode.
            if (((RadioButton)sender).Checked == false)
            {
                return;
            }

            // Const, Keep and Sweep radios give the three modes. A sender that is none of them
            // returns without writing.
            DataCommon.EnumSeqCtrlMode ctrlMode = DataCommon.EnumSeqCtrlMode.Const;
            if (sender.Equals(Radio_Const) == true)
            {
                ctrlMode = DataCommon.EnumSeqCtrlMode.Const;
            }
            else if (sender.Equals(Radio_Keep) == true)
            {
                ctrlMode = DataCommon.EnumSeqCtrlMode.Keep;
            }
            else if (sender.Equals(Radio_Sweep) == true)
            {
                ctrlMode = DataCommon.EnumSeqCtrlMode.Sweep;
            }
            else
            {
                return;
            }

            string strMode;
            m_pSeqData.GetStepAreaData(nRow, enDataID, out strMode);
            // Convert.ToInt16 parses the stored mode, e.g. "1" for Keep. When it already equals
            // the chosen mode, as happens when Grid_StepArea_CurrentCellChanged checks the
            // matching radio, nothing is written.
            if (((int)ctrlMode) == Convert.ToInt16(strMode))
            {
                return;
            }

            strMode = ((int)ctrlMode).ToString();
            // The mode is stored as its integer text, the same form GetCell_SeqCtrlMode reads
            // back. Only a repaint follows, because the icons are drawn from this field and no
            // cell value changed.
            m_pSeqData.SetStepAreaData(nRow, enDataID, strMode);

            UpdateIcon();
            m_bModified = true;
        }


        private void Cmb_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_pSeqData == null)
            {
                return;
            }
            ComboBox cbSender = (ComboBox)sender;
            if (cbSender == null)
            {
                return;
            }

            //      切り替えがなければなにもしない（プログラム上選択状態を直す）
            if (m_pSeqData.Mode == m_ModeList[cbSender.SelectedIndex])
            {
                return;
            }

            // A real mode change asks for confirmation first, because it clears all steps.
            // Selections made by code with the mode unchanged, as in UpdateSequenceSetting, return
            // at the check above. On No the combo box is set back to the stored mode's text, which
            // raises this event again and also returns at that check.
            if (UserMessage.UserMessageBox(this.Parent,
                                            FormSequence_Res.Msg_SettingClear,
                                            FormSequence_Res.MsgTitle_SettingClear,
                                            EnumIconType.ICON_QUESTION,
                                            EnumBtnType.BTN_YESNO) != DialogResult.Yes)
            {
                //      [No] -> テーブルリセット後変更なし
                cbSender.SelectedItem = DataCommon.EnumTextMgr.GetDispText(m_pSeqData.Mode);
                return;
            }
            // On Yes the new mode is stored, the steps are cleared and the display rebuilt.
            // m_bModified is cleared because no edited steps remain.
            m_pSeqData.Mode = m_ModeList[cbSender.SelectedIndex];

            m_pSeqData.ClearStepData();
            UpdateDispAll();
            m_bModified = false;
        }

        private void Grid_StepCommon_CurrentCellChanged(object sender, EventArgs e)
        {
            // Without a current cell in both grids there is nothing to edit, so the phase-enable
            // group is disabled.
            if ((Grid_StepCommon.CurrentCell == null) || (Grid_StepArea.CurrentCell == null))
            {
                Grp_04.Enabled = false;
                return;
            }

            // While a sequence runs or holds, the handler stops before syncing rows. The
            // current-cell moves made by UpdateRunStepGridColor therefore do not trigger row
            // syncing.
            if (m_pCmnData.ComState == EnumComState.Online)
            {
                if ((m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Run) == true) ||
                    (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold) == true))
                {
                    return;
                }
            }

            int nRow = Grid_StepCommon.CurrentCell.RowIndex;
            int nCol = Grid_StepCommon.CurrentCell.ColumnIndex;
            // Moves the area grid's current cell to column 0 of the same row. That raises
            // Grid_StepArea_CurrentCellChanged, which finds the rows already equal and does not
            // move this grid back, so the two handlers do not loop.
            if ((Grid_StepArea.Rows.Count > nRow) && (Grid_StepArea.CurrentCell.RowIndex != nRow))
            {
                Grid_StepArea.CurrentCell = Grid_StepArea.Rows[nRow].Cells[0];
                Grid_StepArea.CurrentRow.Selected = true;
            }

            // When online but not in Edit status, rows are still synced, but the buttons and the
            // phase group are left as they are.
            if (m_pCmnData.ComState == EnumComState.Online)
            {
                if (m_pCmnData.RunStatus != EnumRunStatus.Edit)
                {
                    return;
                }
            }

            BtnEnable(nRow);

            string strParam;
            // Only the four columns with an enable flag turn the phase group on. For any other
            // column the group is disabled.
            if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase)
            {
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.end_phase_enable, out strParam);
            }
            else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step)
            {
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.jump_step_enable, out strParam);
            }
            else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump)
            {
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.branch0_jump_enable, out strParam);
            }
            else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump)
            {
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.branch1_jump_enable, out strParam);
            }
            else
            {
                Grp_04.Enabled = false;
                return;
            }
            Grp_04.Enabled = true;

            // A flag of "0" checks Disable, makes the cell read-only and puts a fixed label in it.
            // Checking the radio raises RadioPhaseEnable_CheckedChanged, which finds the flag
            // unchanged and writes nothing.
            if (strParam == "0")
            {
                Radio_PhaseDisable.Checked = true;
                Grid_StepCommon.CurrentCell.ReadOnly = true;
                Grid_StepCommon.CurrentCell.Value = "設定無効";
            }
            else
            {
                // Any other flag value counts as enabled. The cell becomes editable and gets the
                // colours for its row parity: row 2 the base colour, row 3 the alternate colour.
                Radio_PhaseEnable.Checked = true;
                Grid_StepCommon.CurrentCell.ReadOnly = false;
                Grid_StepCommon.CurrentCell.Style.SelectionBackColor = m_GridSelBackColor;
                Grid_StepCommon.CurrentCell.Style.SelectionForeColor = m_GridSelForeColor;
                if ((nRow % 2) == 0)
                {
                    Grid_StepCommon.CurrentCell.Style.BackColor = m_GridBackColor;
                    Grid_StepCommon.CurrentCell.Style.ForeColor = m_GridForeColor;
                }
                else
                {
                    Grid_StepCommon.CurrentCell.Style.BackColor = m_GridAlternateBackColor;
                    Grid_StepCommon.CurrentCell.Style.ForeColor = m_GridAlternateForeColor;
                }
                return;
            }
        }

        private void Grid_StepArea_CurrentCellChanged(object sender, EventArgs e)
        {
            // Mirror of Grid_StepCommon_CurrentCellChanged for the distribution group: no current
            // cell in either grid disables the group.
            if ((Grid_StepCommon.CurrentCell == null) || (Grid_StepArea.CurrentCell == null))
            {
                Grp_07.Enabled = false;
                return;
            }
            if (m_pCmnData.ComState == EnumComState.Online)
            {
                // The two status bits are passed to IsOpeStatus together. While it reports true,
                // the handler returns before syncing rows.
                if (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold | EnumOpeStatusBit.Seq_Run) == true)
                {
                    return;
                }
            }

            int nRow = Grid_StepArea.CurrentCell.RowIndex;
            int nCol = Grid_StepArea.CurrentCell.ColumnIndex;
            // Moves the common grid to column 0 of this row. Its CurrentCellChanged handler then
            // sees equal rows and leaves this grid alone.
            if ((Grid_StepCommon.Rows.Count > nRow) && (Grid_StepCommon.CurrentCell.RowIndex != nRow))
            {
                Grid_StepCommon.CurrentCell = Grid_StepCommon.Rows[nRow].Cells[0];
                Grid_StepCommon.CurrentRow.Selected = true;
            }

            if (m_pCmnData.ComState == EnumComState.Online)
            {
                if (m_pCmnData.RunStatus != EnumRunStatus.Edit)
                {
                    return;
                }
            }

            // The distribution group is enabled only for an area column that GetDataEnableArea
            // reports as enabled and whose stored mode is 0, 1 or 2.
            DataSequence.EnumAreaDataID enAreaDataId = (DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid;
            if (m_pSeqData.GetDataEnableArea(enAreaDataId) == false)
            {
                Grp_07.Enabled = false;
                return;
            }

            DataCommon.EnumSeqCtrlMode enSeqCtrlMode;
            if (GetCell_SeqCtrlMode(nRow, nCol, out enSeqCtrlMode) == false)
            {
                Grp_07.Enabled = false;
                return;
            }

            // Sweep is offered only for frequency, voltage and offset. The wave, start phase and
            // sync columns allow only Const and Keep.
            if ((enAreaDataId == DataSequence.EnumAreaDataID.freq) ||
                (enAreaDataId == DataSequence.EnumAreaDataID.volt) ||
                (enAreaDataId == DataSequence.EnumAreaDataID.offset))
            {
                Radio_Sweep.Enabled = true;
            }
            else
            {
                Radio_Sweep.Enabled = false;
            }

            Grp_07.Enabled = true;

            // Checking the radio for the stored mode raises RadioSeqCtrl_CheckedChanged, which
            // sees the same mode and writes nothing.
            if (enSeqCtrlMode == DataCommon.EnumSeqCtrlMode.Const)
            {
                Radio_Const.Checked = true;
            }
            else if (enSeqCtrlMode == DataCommon.EnumSeqCtrlMode.Keep)
            {
                Radio_Keep.Checked = true;
            }
            else if (enSeqCtrlMode == DataCommon.EnumSeqCtrlMode.Sweep)
            {
                Radio_Sweep.Checked = true;
            }
        }

        /// <summary>
        /// The five step buttons and Edit menu items Menu_02_05 to Menu_02_09 share LineAdd,
        /// LineInsert, LineDelete, LineUp and LineDown. Their boolean results are not used here.
        /// </summary>
        private void Btn_LineAdd_Click(object sender, EventArgs e)
        {
            LineAdd();
        }

        private void Btn_LineInsert_Click(object sender, EventArgs e)
        {
            LineInsert();
        }

        private void Btn_LineDelete_Click(object sender, EventArgs e)
        {
            LineDelete();
        }

        private void Btn_PageUp_Click(object sender, EventArgs e)
        {
            LineUp();
        }

        private void Btn_PageDown_Click(object sender, EventArgs e)
        {
            LineDown();
        }

        private void TextBox_Enter(object sender, EventArgs e)
        {
            // The select-all is posted with BeginInvoke instead of being called here, so it runs
            // only after the Enter event has been handled.
            object[] args = { (TextBox)sender };
            BeginInvoke(m_TextBoxEnterHdr, args);
        }

        /// <summary>
        /// File menu items and toolbar buttons Tool_01 to Tool_03 map onto the same file routines.
        /// New runs EditAbort's checks before clearing.
        /// </summary>
        private void Menu_01_01_Click(object sender, EventArgs e)
        {
            FileMake_SeqData();
        }

        private void Menu_01_02_Click(object sender, EventArgs e)
        {
            FileOpen_SeqData();
        }

        private void Menu_01_03_Click(object sender, EventArgs e)
        {
            // With no remembered path, Save acts as Save As. Otherwise it writes to
            // m_strOpenFilePath; on failure it shows an error and leaves m_bModified set.
            if (m_strOpenFilePath == "")
            {
                FileSave_SeqData();
                return;
            }

            // Saves over the last opened or saved file.
            if (m_pSeqData.SaveFileSetting(m_strOpenFilePath) == false)
            {
                UserMessage.UserMessageBox(this.Parent, 
                                            FormSequence_Res.Msg_SaveFileError,
                                            FormSequence_Res.MsgTitle_SaveFileError);
                return;
            }
            m_bModified = false;
        }

        private void Menu_01_04_Click(object sender, EventArgs e)
        {
            FileSave_SeqData();
        }
        
        private void Menu_01_05_Click(object sender, EventArgs e)
        {
            if (m_pCmnData == null)
            {
                return;
            }
            m_pCmnData.ApplicatinEnd();
        }

        private void Menu_02_01_Click(object sender, EventArgs e)
        {
            GridDataCopy();
        }

        private void Menu_02_02_Click(object sender, EventArgs e)
        {
            GridDataPaste();
        }
        
        private void Menu_02_03_Click(object sender, EventArgs e)
        {
            // Select All acts on whichever grid has focus. If neither grid has focus, nothing is
            // selected.
            if (Grid_StepCommon.Focused == true)
            {
                Grid_StepCommon.SelectAll();
            }
            if (Grid_StepArea.Focused == true)
            {
                Grid_StepArea.SelectAll();
            }
        }

        private void Menu_02_04_Click(object sender, EventArgs e)
        {
            GridDataInit();
        }

        private void Menu_02_05_Click(object sender, EventArgs e)
        {
            LineAdd();
        }

        private void Menu_02_06_Click(object sender, EventArgs e)
        {
            LineInsert();
        }

        private void Menu_02_07_Click(object sender, EventArgs e)
        {
            LineDelete();
        }

        private void Menu_02_08_Click(object sender, EventArgs e)
        {
            LineUp();
        }

        private void Menu_02_09_Click(object sender, EventArgs e)
        {
            LineDown();
        }

        private void Menu_03_01_Click(object sender, EventArgs e)
        {
            // The sequence and output commands go straight to RemoteControlMgr.CommandRequest.
            // UpdateEnableChange enables Menu_03_01 to Menu_03_07 from GetOperationEnable and the
            // output state.
            m_pComm.CommandRequest(EnumCmdReqType.SeqStart);
        }
        
        private void Menu_03_02_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.SeqStop);
        }
        
        private void Menu_03_03_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.SeqHold);
        }
        
        private void Menu_03_04_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.SeqBranch1);
        }
        
        private void Menu_03_05_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.SeqBranch2);
        }
        
        private void Menu_03_06_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.OutpOn);
        }
        
        private void Menu_03_07_Click(object sender, EventArgs e)
        {
            m_pComm.CommandRequest(EnumCmdReqType.OutpOff);
        }
        
        private void Menu_03_08_Click(object sender, EventArgs e)
        {
            // Mode change. In Edit status the sequence is checked first: it needs at least one
            // step, and the last step must pass CheckLastStepTerminal; each failure shows a
            // message and stops. Outside Edit status the request is sent at once.
            if (m_pCmnData.RunStatus == DataCommon.EnumRunStatus.Edit)
            {
                //      ********************
                //      シーケンスチェック
                //      ********************
                if (m_pSeqData.StepDataCount <= 0)
                {
                    UserMessage.UserMessageBox(this.Parent,
                                                FormSequence_Res.Msg_NoStepData,
                                                FormSequence_Res.MsgTitle_NoStepData,
                                                EnumBtnType.BTN_OKONLY);
                    return;
                }
                if (!m_pSeqData.CheckLastStepTerminal())
                {
                    UserMessage.UserMessageBox(this.Parent,
                                                FormSequence_Res.Msg_TerminalStepEnd,
                                                FormSequence_Res.MsgTitle_TerminalStepEnd,
                                                EnumBtnType.BTN_OKONLY);
                    return;
                }
            }

            m_pComm.CommandRequest(EnumCmdReqType.SeqChangeMode);
        }

        private void Tool_01_Click(object sender, EventArgs e)
        {
            FileMake_SeqData();
        }

        private void Tool_02_Click(object sender, EventArgs e)
        {
            FileOpen_SeqData();
        }

        private void Tool_03_Click(object sender, EventArgs e)
        {
            // Same save logic as Menu_01_03.
            if (m_strOpenFilePath == "")
            {
                FileSave_SeqData();
                return;
            }

            if (m_pSeqData.SaveFileSetting(m_strOpenFilePath) == false)
            {
                UserMessage.UserMessageBox(this.Parent,
                                            FormSequence_Res.Msg_SaveFileError,
                                            FormSequence_Res.MsgTitle_SaveFileError);
                return;
            }
            m_bModified = false;
        }

        private void Tool_04_Click(object sender, EventArgs e)
        {
            //      ポップアップ画面共通化
            Form parentForm = m_pCmnData.MainFrame;
            // Opens a modeless DlgArbMain centred on the main frame. Example: a frame at Left 100
            // with Width 1000 and a 600-wide dialog gives Left = 100 + (1000 - 600) / 2 = 300.
            // Each click opens a new dialog.
            DlgArbMain dlg = new DlgArbMain(m_pCmnData, m_pComm);
            dlg.FormClosed += new FormClosedEventHandler(DlgArbMain_FormClosed);
            dlg.StartPosition = FormStartPosition.Manual;
            dlg.Left = parentForm.Left + (parentForm.Width - dlg.Width) / 2;
            dlg.Top = parentForm.Top + (parentForm.Height - dlg.Height) / 2;
            dlg.Show();
            // The window is tracked after Show; the FormClosed handler attached above removes it
            // again.
            m_ArbPopups.Add(dlg);
        }

        public void SetDataInstance(ref DataCommon.DataCommonMgr pCmnData, ref DataSequence.DataSequenceMgr pSeqData, ref RCComm.RemoteControlMgr pComm)
        {
            // Stores the three managers. The ref parameters are only read; the fields refer to the
            // same objects as the caller's variables.
            m_pCmnData = pCmnData;
            m_pSeqData = pSeqData;
            m_pComm = pComm;
        }

        public void SelectView()
        {
            // Switching the menu bar back on reaches every menu item through the EnabledChanged
            // handlers. UpdateEnableChange then narrows them to what the current state allows.
            Bar_Menu.Enabled = true;
            UpdateEnableChange();
        }

        /// <summary>
        /// Disposes every open popup and empties the list. Disabling the menu bar then switches off
        /// all menus through the same cascade.
        /// </summary>
        public void DeactiveView()
        {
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

            Bar_Menu.Enabled = false;
        }

        public bool EditAbort(bool bDeactive)
        {
            // Decides whether the user may leave this view or start a new file, returning false at
            // the first check that fails. Outside Edit status the user is told to stop the
            // sequence and switch to Edit first.
            if (m_pCmnData.RunStatus != EnumRunStatus.Edit)
            {
                UserMessage.UserMessageBox(this.Parent,
                                            FormSequence_Res.Msg_StopSequenceAndEditMode,
                                            FormSequence_Res.MsgTitle_StopSequenceAndEditMode,
                                            EnumBtnType.BTN_OKONLY);
                return false;
            }

            //      ポップアップウィンドウが開いている場合、切り替え遷移を拒否する
            if (m_ArbPopups != null)
            {
                // Any popup still open blocks the switch; the user is asked to close it.
                for (int nLoop = 0; nLoop < m_ArbPopups.Count; nLoop++)
                {
                    if (m_ArbPopups[nLoop].IsDisposed == false)
                    {
                        UserMessage.UserMessageBox(this,
                            FormSequence_Res.Msg_CloseArbEdit,
                            FormSequence_Res.MsgTitle_CloseArbEdit,
                            EnumIconType.ICON_EXCLAMATION);
                        return false;
                    }
                }
            }

            //      ***********
            //      出力OFF確認
            //      ***********
            if (m_pCmnData.OutpState == true)
            {
                // When output is on, the user must agree to turn it off, or the switch is refused.
                if (UserMessage.UserMessageBox(this.Parent,
                                            FormSequence_Res.Msg_OutpOff,
                                            FormSequence_Res.MsgTitle_OutpOff,
                                            EnumIconType.ICON_QUESTION,
                                            EnumBtnType.BTN_YESNO) != DialogResult.Yes)
                {
                    return false;
                }

                // The control is disabled before Ready is requested, so no further input reaches
                // it during the wait below.
                Enabled = false;

                //      レディ状態
                m_pComm.CommandRequest(EnumCmdReqType.Ready);

                // Polls OutpState every 200 ms. DoEvents keeps the message loop running while it
                // waits for OutpState to turn false, after which the control is enabled again.
                while (m_pCmnData.OutpState == true)
                {
                    //      ####### 通信補正時TO対処 #######
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(200);
                }

                Enabled = true;
            }

            //      シーケンスデータ変更確認
            if (m_bModified == true)
            {
                //      変更確認
                DialogResult dlgRes = UserMessage.UserMessageBox(this.Parent,
                                                                FormSequence_Res.Msg_ChangeSeqData,
                                                                FormSequence_Res.MsgTitle_ChangeSeqData,
                                                                EnumIconType.ICON_QUESTION,
                                                                EnumBtnType.BTN_YESNO_CAN);
                // Unsaved changes. Yes saves through the dialog and refuses the switch if that
                // save fails or is cancelled. No discards the changes. Cancel or any other answer
                // refuses the switch. After Yes or No the dirty flag and remembered path are
                // reset, so the next Save asks for a path.
                if (dlgRes == DialogResult.Yes)
                {
                    if (FileSave_SeqData() == false)
                    {
                        return false;
                    }
                    m_bModified = false;
                    m_strOpenFilePath = "";
                }
                else if (dlgRes == DialogResult.Cancel)
                {
                    return false;
                }
                else if (dlgRes == DialogResult.No)
                {
                    m_bModified = false;
                    m_strOpenFilePath = "";
                }
                else
                {
                    return false;
                }
            }

            // FileMake_SeqData passes false so the checks run without leaving the view; true also
            // runs DeactiveView.
            if (bDeactive == true)
            {
                DeactiveView();
            }
            return true;
        }

        /// <summary>
        /// 全表示データ更新
        /// </summary>
        public void UpdateDispAll()
        {
            //      各項目表示修正
            UpdateSequenceSetting();
            // After the mode and range controls are set, both grids' values are reloaded and the
            // area grid is repainted for its icons. UpdateEnableChange then reapplies read-only
            // state and cell styles.
            UpdateCommonGrid();
            UpdateAreaGrid();
            UpdateIcon();
            UpdateEnableChange();

            //      ポップアップを開いていた場合はポインタ更新
            for (int nLoop = 0; nLoop < m_ArbPopups.Count; nLoop++)
            {
                // Open popups are told to refresh through ChangeOnlineState after each full
                // redisplay.
                if (m_ArbPopups != null && !m_ArbPopups[nLoop].IsDisposed)
                {
                    m_ArbPopups[nLoop].ChangeOnlineState();
                }
            }
        }

        /// <summary>
        /// ステップデータ削除イベント ※「編集禁止with確認ダイアログ」
        /// </summary>
        public void ClearStepData()
        {
            // Resets to a blank sequence. The mode list is reloaded, the first mode is selected
            // and stored, all steps are cleared and the display is rebuilt, leaving nothing
            // unsaved.
            if (m_pSeqData == null)
            {
                return;
            }

            m_pCmnData.GetModeList(DataCommon.EnumControlType.Sequence, ref m_ModeList);
            Cmb_Mode.Items.Clear();

            for (int nLoop = 0; nLoop < m_ModeList.Count; nLoop++)
            {
                Cmb_Mode.Items.Add(DataCommon.EnumTextMgr.GetDispText(m_ModeList[nLoop]));
            }

            // With no modes available, the combo box is disabled and the stored mode is left as it
            // was.
            if (Cmb_Mode.Items.Count > 0)
            {
                Cmb_Mode.Enabled = true;
                Cmb_Mode.SelectedIndex = 0;
                m_pSeqData.Mode = m_ModeList[0];
            }
            else
            {
                Cmb_Mode.Enabled = false;
            }

            m_pSeqData.ClearStepData();
            UpdateDispAll();
            m_bModified = false;
        }

        /// <summary>
        /// シーケンス実行中状態の更新
        /// </summary>
        /// <remarks>
        /// CommonControlが画面切り替えするまで 常に動いているイベント（CommonControl_DispTimer_Tick）
        /// 通信接続＆シーケンス動作中は常に描画更新してくる
        /// </remarks>
        public void UpdateRunSequence()
        {
            int nRunStep = m_pSeqData.RunStep;
            double dRunStepTargetTime = m_pSeqData.RunStepTargetTick / 100000.0;
            double dRunStepElapTime = m_pSeqData.RunStepElapTick / 100000.0;

            // Recolouring and scrolling are driven by the running step number alone.
            UpdateRunStepGridColor(nRunStep);
        }
        #region 表示項目更新
        /// <summary>
        /// 分布アイコン、ステップデータ更新
        /// </summary>
        private void UpdateIcon()
        {
            // The icons are not stored in cells; Grid_StepArea_CellPainting draws them, so a full
            // repaint is all that is needed.
            Grid_StepArea.Refresh();
        }

        /// <summary>
        /// シーケンス設定表示 更新
        /// </summary>
        private void UpdateSequenceSetting()
        {
            if (m_pSeqData == null)
            {
                return;
            }

            // Selects the combo item whose mode equals the stored mode; with no match the
            // selection stays as it was. Setting the selection raises
            // Cmb_Mode_SelectedIndexChanged, which returns because the mode is unchanged.
            for (int nLoop = 0; nLoop < m_ModeList.Count; nLoop++)
            {
                if (m_pSeqData.Mode == m_ModeList[nLoop])
                {
                    Cmb_Mode.SelectedIndex = nLoop;
                }
            }
            // Checking a range radio likewise raises RadioRange_CheckedChanged, which returns on
            // an unchanged range.
            if (m_pSeqData.Range == DataCommon.EnumRange.V100)
            {
                Radio_Range100.Checked = true;
            }
            else
            {
                Radio_Range200.Checked = true;
            }
        }

        /// <summary>
        /// ステップ共通データ 更新
        /// </summary>
        private void UpdateCommonGrid()
        {
            // Reloads values and per-cell enable styling of the common grid from the data manager.
            // Every edit handler calls it afterwards.
            if (m_pSeqData == null)
            {
                return;
            }

            try
            {
                // Resizes the grid to the step count. An exception from the resize is swallowed
                // and the fill below still runs.
                Grid_StepCommon.RowCount = m_pSeqData.StepDataCount;
            }
            catch
            {
            }
            string strParam = "";
            // Each cell is filled from GetStepCommonData. Text cells take the string as it stands;
            // combo cells take the item at the stored index, so "1" shows the second item. A combo
            // value that does not parse as an integer leaves the cell untouched and skips its
            // styling.
            for (int nRow = 0; nRow < m_pSeqData.StepDataCount; nRow++)
            {
                for (int nCol = 0; nCol < s_GridTblCommon.Length; nCol++)
                {
                    m_pSeqData.GetStepCommonData(nRow, (DataSequence.EnumCmnDataID)s_GridTblCommon[nCol].paramid, out strParam);

                    switch (s_GridTblCommon[nCol].celltype)
                    {
                        case EnumGridCtrlType.TextBox:
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Value = strParam;
                            break;
                        case EnumGridCtrlType.CmbBox:
                            int iStrParam = 0;
                            try
                            {
                                iStrParam = Convert.ToInt32(strParam);
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            DataGridViewComboBoxCell dgcmb = (DataGridViewComboBoxCell)Grid_StepCommon.Rows[nRow].Cells[nCol];
                            dgcmb.Value = dgcmb.Items[iStrParam].ToString();
                            break;
                        default:
                            continue;
                    }

                    // Next the cell's enable flag is chosen. jump_num, terminate and time are
                    // always enabled ("1"); the other four columns read their *_enable field.
                    if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_num ||
                        s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.terminate)
                    {
                        strParam = "1";
                    }
                    else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase)   //      終了位相
                    {
                        m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.end_phase_enable, out strParam);
                    }
                    else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step)
                    {
                        m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.jump_step_enable, out strParam);
                    }
                    else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.time)
                    {
                        strParam = "1";
                    }
                    else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump)
                    {
                        m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.branch0_jump_enable, out strParam);
                    }
                    else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump)
                    {
                        m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.branch1_jump_enable, out strParam);
                    }
                    else
                    {
                        continue;           //      for文入れ子内でのスキップはcontinueで対応しています。
                    }

                    // A flag of "0" makes the cell read-only and sets its back, fore and both
                    // selection colours to the disable colour, so the value is drawn in the
                    // background colour and cannot be seen. Any other flag gives an editable cell
                    // coloured by row parity: row 0 the base colour, row 1 the alternate colour.
                    if (strParam == "0")
                    {
                        Grid_StepCommon.Rows[nRow].Cells[nCol].ReadOnly = true;
                        Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridDisableBackColor;
                        Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridDisableBackColor;
                        Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridDisableBackColor;
                        Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridDisableBackColor;
                    }
                    else
                    {
                        Grid_StepCommon.Rows[nRow].Cells[nCol].ReadOnly = false;
                        Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridSelBackColor;
                        Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridSelForeColor;
                        if ((nRow % 2) == 0)
                        {
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridBackColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridForeColor;
                        }
                        else
                        {
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridAlternateBackColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridAlternateForeColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ステップエリアデータ 更新
        /// </summary>
        private void UpdateAreaGrid()
        {
            // Fills values only. The area grid's read-only state and colours come from
            // UpdateGridEnable and UpdateRunStepGridColor.
            if (m_pSeqData == null)
            {
                return;
            }

            try
            {
                Grid_StepArea.RowCount = m_pSeqData.StepDataCount;
            }
            catch
            {
            }
            string strParam = "";
            // Same fill rule as UpdateCommonGrid: text as stored, combo cells by item index, and
            // unparsable combo values skipped.
            for (int nRow = 0; nRow < m_pSeqData.StepDataCount; nRow++)
            {
                for (int nCol = 0; nCol < s_GridTblArea.Length; nCol++)
                {
                    m_pSeqData.GetStepAreaData(nRow, (DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid, out strParam);

                    switch (s_GridTblArea[nCol].celltype)
                    {
                        case EnumGridCtrlType.TextBox:
                            Grid_StepArea.Rows[nRow].Cells[nCol].Value = strParam;
                            break;
                        case EnumGridCtrlType.CmbBox:
                            int iStrParam = 0;
                            try
                            {
                                iStrParam = Convert.ToInt32(strParam);
                            }
                            catch
                            {
                                continue;
                            }
                            DataGridViewComboBoxCell dgcmb = (DataGridViewComboBoxCell)Grid_StepArea.Rows[nRow].Cells[nCol];
                            dgcmb.Value = dgcmb.Items[iStrParam].ToString();
                            break;
                        default:
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// シーケンスエリアグリッド　セルの有効 / 無効を設定
        /// </summary>
        private void UpdateGridEnable()
        {
            // Styles each area column from one call to GetDataEnableArea. A disabled column
            // becomes read-only and light grey in every colour on every row, which hides its
            // values. An enabled column becomes editable with the row-parity colours.
            bool bEnable = true;
            for (int nColLoop = 0; nColLoop < s_GridTblArea.Length; nColLoop++)
            {
                bEnable = true;
                if (m_pSeqData.GetDataEnableArea((DataSequence.EnumAreaDataID)s_GridTblArea[nColLoop].paramid) == false)
                {
                    bEnable = false;
                }
                for (int nRowLoop = 0; nRowLoop < Grid_StepArea.RowCount; nRowLoop++)
                {
                    if (bEnable == false)
                    {
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].ReadOnly = true;
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.BackColor = m_GridNotUsedBackColor;
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.ForeColor = m_GridNotUsedBackColor;
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.SelectionBackColor = m_GridNotUsedBackColor;
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.SelectionForeColor = m_GridNotUsedBackColor;
                    }
                    else
                    {
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].ReadOnly = false;
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.SelectionBackColor = m_GridSelBackColor;
                        Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.SelectionForeColor = m_GridSelForeColor;

                        if ((nRowLoop % 2) == 0)
                        {
                            Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.BackColor = m_GridBackColor;
                            Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.ForeColor = m_GridForeColor;
                        }
                        else
                        {
                            Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.BackColor = m_GridAlternateBackColor;
                            Grid_StepArea.Rows[nRowLoop].Cells[nColLoop].Style.ForeColor = m_GridAlternateForeColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// サイクル、シーケンス位相に変更がある場合色をつける
        /// </summary>
        private void UpdateRunStepGridColor(int nRunStep)       //  現在実行しているステップ
        {
            // Colours both grids around the running step. For each row it first reads the common
            // grid's four enable flags: index 0 end phase, 1 jump step, 2 branch 0 and 3 branch 1.
            // Any value other than "0" counts as enabled.
            string strParam;
            bool[] bPhaseEnableArray = new bool[4];
            for (int nRow = 0; nRow < Grid_StepCommon.RowCount; nRow++)
            {
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.end_phase_enable, out strParam);
                bPhaseEnableArray[0] = (strParam == "0") ? false : true;
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.jump_step_enable, out strParam);
                bPhaseEnableArray[1] = (strParam == "0") ? false : true;
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.branch0_jump_enable, out strParam);
                bPhaseEnableArray[2] = (strParam == "0") ? false : true;
                m_pSeqData.GetStepCommonData(nRow, DataSequence.EnumCmnDataID.branch1_jump_enable, out strParam);
                bPhaseEnableArray[3] = (strParam == "0") ? false : true;

                for (int nCol = 0; nCol < Grid_StepCommon.ColumnCount; nCol++)
                {
                    //      実行中
                    if (nRow == nRunStep)
                    {
                        // On the running row, a flagged cell that is disabled keeps the disable
                        // colour; every other cell gets the run colours, spring green behind black
                        // text.
                        if ((s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase &&
                            bPhaseEnableArray[0] == false) ||
                            (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step &&
                            bPhaseEnableArray[1] == false) ||
                            (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump &&
                            bPhaseEnableArray[2] == false) ||
                            (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump &&
                            bPhaseEnableArray[3] == false)
                            )
                        {
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridDisableBackColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridDisableBackColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridDisableBackColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridDisableBackColor;
                        }
                        else
                        {
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridRunStepBackColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridRunStepForeColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridRunStepBackColor;
                            Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridRunStepForeColor;
                        }
                    }
                    //      実行中以外
                    else
                    {
                        // When a step is running (index 0 or more), the other rows get their
                        // normal colours for both the normal and the selected state, so a selected
                        // cell looks unselected. When no step is running, the selection colours
                        // are put back.
                        if (nRunStep >= 0)
                        {
                            if ((s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase &&
                                bPhaseEnableArray[0] == false) ||
                                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step &&
                                bPhaseEnableArray[1] == false) ||
                                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump &&
                                bPhaseEnableArray[2] == false) ||
                                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump &&
                                bPhaseEnableArray[3] == false)
                                )
                            {
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridDisableBackColor;
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridDisableBackColor;
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridDisableBackColor;
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridDisableBackColor;
                            }
                            else
                            {
                                if ((nRow % 2) == 0)
                                {
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridBackColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridForeColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridBackColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridForeColor;
                                }
                                else
                                {
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridAlternateBackColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridAlternateForeColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridAlternateBackColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridAlternateForeColor;
                                }
                            }
                        }
                        else
                        {
                            //      分岐先ステップの分岐・ｼｰｹﾝｽ位相無効の表示
                            if ((s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase &&
                                bPhaseEnableArray[0] == false) ||
                                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step &&
                                bPhaseEnableArray[1] == false) ||
                                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump &&
                                bPhaseEnableArray[2] == false) ||
                                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump &&
                                bPhaseEnableArray[3] == false)
                                )
                            {
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridDisableBackColor;
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridDisableBackColor;
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridDisableBackColor;
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridDisableBackColor;
                            }
                            else
                            {
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridSelBackColor;
                                Grid_StepCommon.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridSelForeColor;
                                if ((nRow % 2) == 0)
                                {
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridBackColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridForeColor;
                                }
                                else
                                {
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.BackColor = m_GridAlternateBackColor;
                                    Grid_StepCommon.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridAlternateForeColor;
                                }
                            }
                        }
                    }
                }
            }

            // The area grid is coloured the same way. Columns that GetDataEnableArea reports as
            // disabled stay light grey on every row. Here the test for the other rows is nRunStep
            // > 0, so with step 0 running the other rows take the branch that restores the
            // selection colours.
            for (int nRow = 0; nRow < Grid_StepArea.RowCount; nRow++)
            {
                for (int nCol = 0; nCol < Grid_StepArea.ColumnCount; nCol++)
                {
                    bool bEnable = true;
                    if (m_pSeqData.GetDataEnableArea((DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid) == false)
                    {
                        bEnable = false;
                    }

                    if (nRow == nRunStep)
                    {
                        if (bEnable == false)
                        {
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridNotUsedBackColor;
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridNotUsedBackColor;
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridNotUsedBackColor;
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridNotUsedBackColor;
                        }
                        else
                        {
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridRunStepBackColor;
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridRunStepForeColor;
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridRunStepBackColor;
                            Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridRunStepForeColor;
                        }
                    }
                    else
                    {
                        if (nRunStep > 0)
                        {
                            if (bEnable == false)
                            {
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridNotUsedBackColor;
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridNotUsedBackColor;
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridNotUsedBackColor;
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridNotUsedBackColor;
                            }
                            else
                            {
                                if ((nRow % 2) == 0)
                                {
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridBackColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridForeColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridBackColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridForeColor;
                                }
                                else
                                {
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridAlternateBackColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridAlternateForeColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridAlternateBackColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridAlternateForeColor;
                                }
                            }
                        }
                        else
                        {
                            //      分岐先ステップの分岐・ｼｰｹﾝｽ位相無効の表示
                            if (bEnable == false)
                            {
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridNotUsedBackColor;
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridNotUsedBackColor;
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridNotUsedBackColor;
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridNotUsedBackColor;
                            }
                            else
                            {
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionBackColor = m_GridSelBackColor;
                                Grid_StepArea.Rows[nRow].Cells[nCol].Style.SelectionForeColor = m_GridSelForeColor;
                                if ((nRow % 2) == 0)
                                {
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridBackColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridForeColor;
                                }
                                else
                                {
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.BackColor = m_GridAlternateBackColor;
                                    Grid_StepArea.Rows[nRow].Cells[nCol].Style.ForeColor = m_GridAlternateForeColor;
                                }
                            }
                        }
                    }
                }
            }

            // Keeps the running step as the fourth visible row: for step 10 the first displayed
            // row becomes 7. A step of 3 or lower, including a negative value, scrolls both grids
            // to the top and makes row 0, column 0 current, which needs at least one row to exist.
            const int nRowsAboveRunStep = 3;

            //      3以上なら下から3
            if (nRunStep > nRowsAboveRunStep)
            {
                Grid_StepCommon.FirstDisplayedScrollingRowIndex = nRunStep - nRowsAboveRunStep;
                Grid_StepArea.FirstDisplayedScrollingRowIndex = nRunStep - nRowsAboveRunStep;
            }
            //      3より小さいなら先頭に
            else
            {
                Grid_StepCommon.FirstDisplayedScrollingRowIndex = 0;
                Grid_StepCommon.CurrentCell = Grid_StepCommon.Rows[0].Cells[0];
                Grid_StepArea.FirstDisplayedScrollingRowIndex = 0;
                Grid_StepArea.CurrentCell = Grid_StepArea.Rows[0].Cells[0];
            }
        }


        /// <summary>
        /// 各コントロール表示可否 設定
        /// </summary>
        public void UpdateEnableChange()
        {
            // Editing is allowed when offline or when the device reports Edit status. Every
            // control group below follows that one flag, with layout suspended while they change.
            this.SuspendLayout();

            //      Output ON ではないとき
            bool bEditEnable = false;

            if((m_pCmnData.ComState != EnumComState.Online) ||
                (m_pCmnData.RunStatus == EnumRunStatus.Edit)
                )
            {
                bEditEnable = true;
            }


            //      画面一括制御
            if (bEditEnable == false)
            {
                // Not editable: both grids become read-only and lose their scrollbars.
                Grid_StepCommon.ScrollBars = ScrollBars.None;
                Grid_StepCommon.ReadOnly = true;
                Grid_StepArea.ScrollBars = ScrollBars.None;
                Grid_StepArea.ReadOnly = true;
            }
            else
            {
                // Editable: both grids get their scrollbars back, and the common grid's enable
                // styling and the area grid's column styling are reapplied.
                Grid_StepCommon.ScrollBars = ScrollBars.Both;
                Grid_StepCommon.ReadOnly = false;
                Grid_StepArea.ScrollBars = ScrollBars.Both;
                Grid_StepArea.ReadOnly = false;

                UpdateCommonGrid();
                UpdateGridEnable();
            }

            //      モード
            Grp_01.Enabled = bEditEnable;

            //      共通固定欄
            int nRow;
            int nCol;
            if (Grid_StepCommon.CurrentCell == null)
            {
                nRow = -1;
                nCol = -1;
            }
            else
            {
                nCol = Grid_StepCommon.CurrentCell.ColumnIndex;
                nRow = Grid_StepCommon.CurrentCell.RowIndex;
            }

            // The phase group is offered only while editing and only when the common grid's
            // current column is one of its four flagged columns.
            if (bEditEnable &&
                (nCol >= 0) && (nCol < s_GridTblCommon.Length) &&
                ((s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase) ||
                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step) ||
                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump) ||
                (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump)))
            {
                Grp_04.Enabled = true;
            }
            else
            {
                Grp_04.Enabled = false;
            }

            //      分布データ設定欄
            Grp_07.Enabled = false;

            // The distribution group starts disabled and is enabled only for an enabled area
            // column with a valid mode. The row used is the common grid's current row read above;
            // the CurrentCellChanged handlers keep both grids on the same row.
            nCol = (Grid_StepArea.CurrentCell == null) ? -1 : Grid_StepArea.CurrentCell.ColumnIndex;

            if (bEditEnable &&
                (nCol >= 0) && (nCol < s_GridTblArea.Length))
            {
                //      Columnから分布（モード設定）をツールスプリッタへ
                DataSequence.EnumAreaDataID enAreaDataID = (DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid;
                //      「分布？」
                DataCommon.EnumSeqCtrlMode enSeqCtrlMode;
                if (m_pSeqData.GetDataEnableArea(enAreaDataID) == true &&
                    GetCell_SeqCtrlMode(nRow, nCol, out enSeqCtrlMode) == true)
                {
                    if ((enAreaDataID == DataSequence.EnumAreaDataID.freq) ||
                        (enAreaDataID == DataSequence.EnumAreaDataID.volt) ||
                        (enAreaDataID == DataSequence.EnumAreaDataID.offset))
                    {
                        Radio_Sweep.Enabled = true;
                    }
                    else
                    {
                        Radio_Sweep.Enabled = false;
                    }

                    Grp_07.Enabled = true;
                    if (enSeqCtrlMode == DataCommon.EnumSeqCtrlMode.Const)
                    {
                        Radio_Const.Checked = true;
                    }
                    else if (enSeqCtrlMode == DataCommon.EnumSeqCtrlMode.Keep)
                    {
                        Radio_Keep.Checked = true;
                    }
                    else if (enSeqCtrlMode == DataCommon.EnumSeqCtrlMode.Sweep)
                    {
                        Radio_Sweep.Checked = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            //      ボタン類
            if (!bEditEnable || (Grid_StepCommon.CurrentCell == null) || (Grid_StepArea.CurrentCell == null))
            {
                // Without editing, or without a current cell in both grids, the five step buttons
                // simply follow the edit flag. Otherwise BtnEnable sets each one from the step
                // count and the current row.
                Btn_LineAdd.Enabled = bEditEnable;
                Btn_LineInsert.Enabled = bEditEnable;
                Btn_LineDelete.Enabled = bEditEnable;
                Btn_PageUp.Enabled = bEditEnable;
                Btn_PageDown.Enabled = bEditEnable;
            }
            else
            {
                BtnEnable(Grid_StepCommon.CurrentCell.RowIndex);
            }

            //      メニューバー
            Bar_Tool.Enabled = bEditEnable;
            // The File and Edit menus follow the edit flag. The Sequence menu items are each set
            // from DataCommonMgr.GetOperationEnable instead.
            Menu_01.Enabled = bEditEnable;
            {
                Menu_02.Enabled = bEditEnable;
                Menu_02_01.Enabled = bEditEnable;
                Menu_02_02.Enabled = bEditEnable;
                Menu_02_03.Enabled = bEditEnable;
                Menu_02_04.Enabled = bEditEnable;
            }
            Menu_03_01.Enabled = m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Sequence, DataCommon.EnumOperationType.Start);
            Menu_03_02.Enabled = m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Sequence, DataCommon.EnumOperationType.Stop);
            Menu_03_03.Enabled = m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Sequence, DataCommon.EnumOperationType.Hold);
            Menu_03_04.Enabled = m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Sequence, DataCommon.EnumOperationType.branch0);
            Menu_03_05.Enabled = m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Sequence, DataCommon.EnumOperationType.branch1);

            // When output control is allowed, exactly one of Output On and Output Off is enabled:
            // On while output is off, Off while it is on.
            if (m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Sequence, DataCommon.EnumOperationType.Output) == false)
            {
                Menu_03_06.Enabled = false;
                Menu_03_07.Enabled = false;
            }
            else
            {
                Menu_03_06.Enabled = !m_pCmnData.OutpState;     //      Output OFF時だけ活性化
                Menu_03_07.Enabled = !Menu_03_06.Enabled;       //      Output ON時だけ活性化
            }

            Menu_03_08.Enabled = m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Sequence, DataCommon.EnumOperationType.Mode);

            this.ResumeLayout();
        }

        /// <summary>
        /// ステップ関連ボタン活性・非活性
        /// </summary>
        private void BtnEnable(int nRow)
        {
            // Changes nothing unless editing is allowed. Add and Insert need the step count below
            // MAX_STEP_NUM, Delete needs at least one step, Up needs a row above and Down a row
            // below. Example: with 5 steps and row 4 current, Up is enabled but Down is not, since
            // 4 < 5 - 1 is false. The Edit menu's step items copy the button states.
            if (m_pCmnData.ComState != EnumComState.Online ||
                    m_pCmnData.RunStatus == DataCommon.EnumRunStatus.Edit)
            {
                if (m_pSeqData.StepDataCount < DataSequence.DataSequenceMgr.MAX_STEP_NUM)
                {
                    Btn_LineAdd.Enabled = true;
                    Btn_LineInsert.Enabled = true;
                }
                else
                {
                    Btn_LineAdd.Enabled = false;
                    Btn_LineInsert.Enabled = false;
                }
                Btn_LineDelete.Enabled = ((m_pSeqData.StepDataCount > 0) ? true : false);
                Btn_PageDown.Enabled = ((nRow < m_pSeqData.StepDataCount - 1) ? true : false);
                Btn_PageUp.Enabled = ((nRow > 0) ? true : false);
                //- メニューバー
                Menu_02_05.Enabled = Btn_LineAdd.Enabled;
                Menu_02_06.Enabled = Btn_LineInsert.Enabled;
                Menu_02_07.Enabled = Btn_LineDelete.Enabled;
                Menu_02_08.Enabled = Btn_PageUp.Enabled;
                Menu_02_09.Enabled = Btn_PageDown.Enabled;
            }
        }
        #endregion
        #region Inside - Subroutine
        /// <summary>
        /// 初期値ロード
        /// </summary>
        private void LoadInitSetting()
        {
            // Takes the header, normal, alternate and selection colours from Grid_StepCommon's
            // designer styles, so changing them in the designer also changes the hand-painted
            // colours. The run, disable and not-used colours are fixed here. The designer sets no
            // alternate fore colour, so m_GridAlternateForeColor is Color.Empty, which a cell
            // style treats as not set.
            m_GridHdrBackColor = Grid_StepCommon.RowHeadersDefaultCellStyle.BackColor;
            m_GridBackColor = Grid_StepCommon.DefaultCellStyle.BackColor;
            m_GridAlternateBackColor = Grid_StepCommon.AlternatingRowsDefaultCellStyle.BackColor;
            m_GridSelBackColor = Grid_StepCommon.DefaultCellStyle.SelectionBackColor;
            m_GridRunStepBackColor = Color.SpringGreen;
            m_GridHdrForeColor = Grid_StepCommon.RowHeadersDefaultCellStyle.ForeColor;
            m_GridForeColor = Grid_StepCommon.DefaultCellStyle.ForeColor;
            m_GridAlternateForeColor = Grid_StepCommon.AlternatingRowsDefaultCellStyle.ForeColor;
            m_GridSelForeColor = Grid_StepCommon.DefaultCellStyle.SelectionForeColor;
            m_GridRunStepForeColor = Color.Black;
            m_GridDisableBackColor = Color.SlateGray;
            m_GridNotUsedBackColor = Color.LightGray;
            m_GridParamForeColor = Color.LightGray;
            m_GridEditForeColor = Color.LightGray;
        }

        private double GetStepAreaToDouble(int step, DataSequence.EnumAreaDataID id)
        {
            string strResult = "";
            double dResult = 0.0;

            m_pSeqData.GetStepAreaData(step, id, out strResult);
            try
            {
                dResult = Convert.ToDouble(strResult);
            }
            catch
            {
                return 0.0;
            }

            return dResult;
        }

        /// <summary>
        /// Column, Row指定のSeq制御モードを設定
        /// </summary>
        /// <param name="nRow">行</param>
        /// <param name="nCol">列</param>
        /// <returns>成功の可否</returns>
        private bool GetCell_SeqCtrlMode(int nRow, int nCol, out DataCommon.EnumSeqCtrlMode seqCtrlMode)
        {
            // The out value defaults to Const and means something only when true is returned.
            // Bounds are checked against the area grid, not the data, so the grid must already
            // have one row per step.
            seqCtrlMode = DataCommon.EnumSeqCtrlMode.Const;

            //      行数/列数オーバーチェック
            if (nRow < 0 || nCol < 0 || Grid_StepArea.RowCount <= nRow || Grid_StepArea.ColumnCount <= nCol)
            {
                return false;
            }

            DataSequence.EnumAreaDataID enAreaDataID;
            // Each area column maps to its *_mode field; a column without one returns false.
            if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.freq)
            {
                enAreaDataID = DataSequence.EnumAreaDataID.freq_mode;
            }
            else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.offset)
            {
                enAreaDataID = DataSequence.EnumAreaDataID.offset_mode;
            }
            else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.wave)
            {
                enAreaDataID = DataSequence.EnumAreaDataID.wave_mode;
            }
            else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.volt)
            {
                enAreaDataID = DataSequence.EnumAreaDataID.volt_mode;
            }
            else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.start_phase)
            {
                enAreaDataID = DataSequence.EnumAreaDataID.start_phase_mode;
            }
            else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.sync)
            {
                enAreaDataID = DataSequence.EnumAreaDataID.sync_mode;
            }
            else
            {
                return false;
            }

            string strParam;
            m_pSeqData.GetStepAreaData(nRow, enAreaDataID, out strParam);

            // Stored text "0", "1" and "2" map to Const, Keep and Sweep, the same integers
            // RadioSeqCtrl_CheckedChanged writes. Any other text returns false.
            if (strParam == "0")
            {
                seqCtrlMode = EnumSeqCtrlMode.Const;
            }
            else if (strParam == "1")
            {
                seqCtrlMode = EnumSeqCtrlMode.Keep;
            }
            else if (strParam == "2")
            {
                seqCtrlMode = EnumSeqCtrlMode.Sweep;
            }
            else
            {
                return false;
            }

            return true;
        }

        private void ChangeMenuEnabled(ToolStripMenuItem Menu, bool bEnable)
        {
            // Only ToolStripMenuItem entries are switched; other item types keep their state. A
            // menu with no drop-down items is left alone.
            if (Menu.HasDropDownItems == false)
            {
                return;
            }

            foreach (ToolStripItem item in Menu.DropDownItems)
            {
                if (item is ToolStripMenuItem)
                {
                    item.Enabled = bEnable;
                }
            }
        }

        private bool LineAdd()
        {
            // Appends a step through the data manager, rebuilds the display and returns the
            // manager's result. The dirty flag is set whatever that result is.
            bool bResult = m_pSeqData.AddStepData();

            UpdateDispAll();
            m_bModified = true;

            return bResult;
        }

        private bool LineInsert()
        {
            bool bResult;

            // With no steps, an insert becomes an add. Otherwise a current row in the common grid
            // is required, and its index is passed to InsertStepData.
            if (m_pSeqData.StepDataCount < 1)
            {
                bResult = m_pSeqData.AddStepData();
            }
            else
            {
                if (Grid_StepCommon.CurrentCell == null)
                {
                    return false;
                }

                if (Grid_StepCommon.CurrentCell.RowIndex < 0)
                {
                    return false;
                }

                bResult = m_pSeqData.InsertStepData(Grid_StepCommon.CurrentCell.RowIndex);
            }

            UpdateDispAll();
            m_bModified = true;

            return bResult;
        }

        private bool LineDelete()
        {
            // Deletes the step at the common grid's current row, after checking that there is a
            // current row and at least one step.
            if (Grid_StepCommon.CurrentCell == null)
            {
                return false;
            }

            if (Grid_StepCommon.CurrentCell.RowIndex < 0)
            {
                return false;
            }

            if (m_pSeqData.StepDataCount < 1)
            {
                return false;
            }

            bool bResult = m_pSeqData.DeleteStepData(Grid_StepCommon.CurrentCell.RowIndex);

            UpdateDispAll();
            m_bModified = true;

            return bResult;
        }

        private bool LineUp()
        {
            if (Grid_StepCommon.CurrentCell == null)
            {
                return false;
            }

            // The first row cannot move up. Before the data moves, the area grid's current cell
            // goes to the row above, and the CurrentCellChanged sync moves the common grid there
            // too. Example: moving row 4 leaves row 3 current in both grids, where the moved step
            // ends up.
            if (Grid_StepCommon.CurrentCell.RowIndex < 1)
            {
                return false;
            }

            int nRowIndex = 0;
            nRowIndex = Grid_StepCommon.CurrentCell.RowIndex;
            Grid_StepArea.CurrentCell = Grid_StepArea.Rows[nRowIndex - 1].Cells[0];
            Grid_StepArea.CurrentRow.Selected = true;
            bool bResult = m_pSeqData.MoveUpStepData(nRowIndex);

            UpdateDispAll();
            m_bModified = true;

            return bResult;
        }

        private bool LineDown()
        {
            if (Grid_StepCommon.CurrentCell == null)
            {
                return false;
            }

            // Mirror of LineUp: the last row cannot move down, and the current cell goes to the
            // row below before MoveDownStepData runs.
            if (Grid_StepCommon.CurrentCell.RowIndex >= Grid_StepCommon.RowCount - 1)
            {
                return false;
            }

            int nRowIndex = 0;
            nRowIndex = Grid_StepCommon.CurrentCell.RowIndex;
            Grid_StepArea.CurrentCell = Grid_StepArea.Rows[nRowIndex + 1].Cells[0];
            Grid_StepArea.CurrentRow.Selected = true;
            bool bResult = m_pSeqData.MoveDownStepData(nRowIndex);

            UpdateDispAll();
            m_bModified = true;

            return bResult;
        }

        private bool GridDataCopy()
        {
            // Copies from whichever grid has focus. The rows run from the first to the last row
            // holding a selected cell. The fields are the selected columns of that first row only,
            // each flagged or distribution column adding its partner field. Example: area columns
            // 0 and 1 selected on rows 2 to 4 give rows 2 to 4 and the fields offset, offset_mode,
            // volt, volt_mode. With nothing selected, both rows stay -1 and the list is empty.
            if (Grid_StepCommon.Focused == true)
            {
                int nRow1 = -1;
                int nRow2 = -1;
                List<DataSequence.EnumCmnDataID> cmnIDList = new List<DataSequence.EnumCmnDataID>();

                for (int nRow = 0; nRow < Grid_StepCommon.RowCount; nRow++)
                {
                    for (int nCol = 0; nCol < Grid_StepCommon.ColumnCount; nCol++)
                    {
                        if (Grid_StepCommon[nCol, nRow].Selected == true)
                        {
                            if (nRow1 == -1)
                            {
                                nRow1 = nRow;
                            }
                            nRow2 = nRow;

                            if (nRow == nRow1)
                            {
                                cmnIDList.Add((DataSequence.EnumCmnDataID)s_GridTblCommon[nCol].paramid);

                                if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.end_phase_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.jump_step_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.branch0_jump_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.branch1_jump_enable));
                                }
                            }
                        }
                    }
                }
                // The block is handed to GridCmnCopy; GridDataPaste later passes its target
                // through GridCmnPaste.
                m_pSeqData.GridCmnCopy(nRow1, nRow2, cmnIDList);
            }

            if (Grid_StepArea.Focused == true)
            {
                int nRow1 = -1;
                int nRow2 = -1;
                List<DataSequence.EnumAreaDataID> areaIDList = new List<DataSequence.EnumAreaDataID>();

                for (int nRow = 0; nRow < Grid_StepArea.RowCount; nRow++)
                {
                    for (int nCol = 0; nCol < Grid_StepArea.ColumnCount; nCol++)
                    {
                        if (Grid_StepArea[nCol, nRow].Selected == true)
                        {
                            if (nRow1 == -1)
                            {
                                nRow1 = nRow;
                            }
                            nRow2 = nRow;

                            //      選択開始行の項目を記録する
                            if (nRow == nRow1)
                            {
                                areaIDList.Add((DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid);

                                if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.freq)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.freq_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.volt)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.volt_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.offset)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.offset_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.start_phase)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.start_phase_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.wave)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.wave_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.sync)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.sync_mode);
                                }
                            }
                        }
                    }
                }
                m_pSeqData.GridAreaCopy(nRow1, nRow2, areaIDList);
            }
            return true;
        }

        private bool GridDataPaste()
        {
            // Uses the same selection rule as GridDataCopy to find the target rows and fields,
            // then reloads the grid. The area side also repaints the icons.
            if (Grid_StepCommon.Focused == true)
            {
                int nRow1 = -1;
                int nRow2 = -1;
                List<DataSequence.EnumCmnDataID> cmnIDList = new List<DataSequence.EnumCmnDataID>();

                for (int nRow = 0; nRow < Grid_StepCommon.RowCount; nRow++)
                {
                    for (int nCol = 0; nCol < Grid_StepCommon.ColumnCount; nCol++)
                    {
                        if (Grid_StepCommon[nCol, nRow].Selected == true)
                        {
                            if (nRow1 == -1)
                            {
                                nRow1 = nRow;
                            }
                            nRow2 = nRow;

                            if (nRow == nRow1)
                            {
                                cmnIDList.Add((DataSequence.EnumCmnDataID)s_GridTblCommon[nCol].paramid);

                                if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.end_phase_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.jump_step_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.branch0_jump_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.branch1_jump_enable));
                                }
                            }
                        }
                    }
                }
                m_pSeqData.GridCmnPaste(nRow1, nRow2, cmnIDList);

                UpdateCommonGrid();
                m_bModified = true;
            }
            if (Grid_StepArea.Focused == true)
            {
                int nRow1 = -1;
                int nRow2 = -1;
                List<DataSequence.EnumAreaDataID> areaIDList = new List<DataSequence.EnumAreaDataID>();

                for (int nRow = 0; nRow < Grid_StepArea.RowCount; nRow++)
                {
                    for (int nCol = 0; nCol < Grid_StepArea.ColumnCount; nCol++)
                    {
                        if (Grid_StepArea[nCol, nRow].Selected == true)
                        {
                            if (nRow1 == -1)
                            {
                                nRow1 = nRow;
                            }
                            nRow2 = nRow;

                            if (nRow == nRow1)
                            {
                                areaIDList.Add((DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid);

                                if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.freq)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.freq_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.volt)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.volt_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.offset)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.offset_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.start_phase)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.start_phase_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.wave)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.wave_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.sync)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.sync_mode);
                                }
                            }
                        }
                    }
                }
                m_pSeqData.GridAreaPaste(nRow1, nRow2, areaIDList);

                UpdateAreaGrid();
                UpdateIcon();
                m_bModified = true;
            }
            return true;
        }

        private bool GridDataInit()
        {
            // Initialising cannot be undone, so it asks first. The selection rules are the same as
            // copy and paste. The focused grid is read before the question, whose dialog takes focus.
            bool bCmnFocused = Grid_StepCommon.Focused;
            bool bAreaFocused = Grid_StepArea.Focused;
            if (UserMessage.UserMessageBox(this.Parent,
                                            FormSequence_Res.Msg_SettingInit,
                                            FormSequence_Res.MsgTitle_SettingInit,
                                            EnumBtnType.BTN_YESNO) != DialogResult.Yes)
            {
                return false;
            }

            // The common side collects fields exactly as copy and paste do and clears them through
            // GridCmnClear.
            if (bCmnFocused == true)
            {
                int nRow1 = -1;
                int nRow2 = -1;
                List<DataSequence.EnumCmnDataID> cmnIDList = new List<DataSequence.EnumCmnDataID>();

                for (int nRow = 0; nRow < Grid_StepCommon.RowCount; nRow++)
                {
                    for (int nCol = 0; nCol < Grid_StepCommon.ColumnCount; nCol++)
                    {
                        if (Grid_StepCommon[nCol, nRow].Selected == true)
                        {
                            if (nRow1 == -1)
                            {
                                nRow1 = nRow;
                            }
                            nRow2 = nRow;

                            if (nRow == nRow1)
                            {
                                cmnIDList.Add((DataSequence.EnumCmnDataID)s_GridTblCommon[nCol].paramid);

                                if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.end_phase)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.end_phase_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.jump_step)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.jump_step_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch0_jump)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.branch0_jump_enable));
                                }
                                else if (s_GridTblCommon[nCol].paramid == (int)DataSequence.EnumCmnDataID.branch1_jump)
                                {
                                    cmnIDList.Add((DataSequence.EnumCmnDataID.branch1_jump_enable));
                                }
                            }
                        }
                    }
                }
                m_pSeqData.GridCmnClear(nRow1, nRow2, cmnIDList);

                UpdateCommonGrid();
                m_bModified = true;
            }
            // On the area side, only frequency, voltage and offset add their mode fields to the
            // list. The wave, start phase and sync columns contribute just their value field.
            if (bAreaFocused == true)
            {
                int nRow1 = -1;
                int nRow2 = -1;
                List<DataSequence.EnumAreaDataID> areaIDList = new List<DataSequence.EnumAreaDataID>();

                for (int nRow = 0; nRow < Grid_StepArea.RowCount; nRow++)
                {
                    for (int nCol = 0; nCol < Grid_StepArea.ColumnCount; nCol++)
                    {
                        if (Grid_StepArea[nCol, nRow].Selected == true)
                        {
                            if (nRow1 == -1)
                            {
                                nRow1 = nRow;
                            }
                            nRow2 = nRow;

                            if (nRow == nRow1)
                            {
                                areaIDList.Add((DataSequence.EnumAreaDataID)s_GridTblArea[nCol].paramid);

                                if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.freq)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.freq_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.volt)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.volt_mode);
                                }
                                else if (s_GridTblArea[nCol].paramid == (int)DataSequence.EnumAreaDataID.offset)
                                {
                                    areaIDList.Add(DataSequence.EnumAreaDataID.offset_mode);
                                }
                            }
                        }
                    }
                }
                m_pSeqData.GridAreaClear(nRow1, nRow2, areaIDList);

                UpdateAreaGrid();
                UpdateIcon();
                m_bModified = true;
            }
            return true;
        }

        private bool FileMake_SeqData()
        {
            // EditAbort runs its checks without leaving the view. Once they pass, the remembered
            // path is dropped and all steps are cleared.
            if (EditAbort(false) == false)
            {
                return false;
            }
            m_strOpenFilePath = "";

            m_pSeqData.ClearStepData();
            UpdateDispAll();
            return true;
        }

        private bool FileOpen_SeqData()
        {
            //      シーケンスデータ変更確認
            if (m_bModified == true)
            {
                // Unsaved changes are offered for saving first. Yes saves through the dialog and
                // continues only if that save succeeds, No continues, and any other answer stops.
                DialogResult dlgRes = UserMessage.UserMessageBox(this.Parent,
                                                                FormSequence_Res.Msg_ChangeSeqData,
                                                                FormSequence_Res.MsgTitle_ChangeSeqData,
                                                                EnumIconType.ICON_QUESTION,
                                                                EnumBtnType.BTN_YESNO_CAN);
                if (dlgRes == DialogResult.Yes)
                {
                    if (FileSave_SeqData() == false)
                    {
                        return false;
                    }
                }
                else if (dlgRes != DialogResult.No)
                {
                    return false;
                }
            }

            using (OpenFileDialog dlg = new OpenFileDialog())
            {

                // FilterIndex is 1-based: entry 1 goes to LoadFileSetting and entry 2 to
                // ImportFileSetting. On failure, strPara as filled by the manager is formatted
                // into the error message.
                dlg.Filter = FormSequence_Res.FILEOPEN_FILTER_DATA;

                if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }

                string strPara = "";
                bool bResult = true;
                if (dlg.FilterIndex == 1)
                {
                    bResult = m_pSeqData.LoadFileSetting(dlg.FileName, ref strPara);
                }
                else if (dlg.FilterIndex == 2)
                {
                    bResult = m_pSeqData.ImportFileSetting(dlg.FileName, ref strPara);
                }

                if (bResult == false)
                {
                    UserMessage.UserMessageBox(this.Parent, 
                                            string.Format(FormSequence_Res.Msg_LoadFileError, strPara),
                                            FormSequence_Res.MsgTitle_LoadFileError);
                    return false;
                }

                //      上書き用ファイルパスを記録
                if (dlg.FilterIndex == 1)
                {
                    // Only a file loaded through entry 1 is remembered for Save. Any other entry
                    // leaves the path empty, so the next Save asks where to write.
                    m_strOpenFilePath = dlg.FileName;
                }
                else
                {
                    m_strOpenFilePath = "";
                }

                UpdateDispAll();

                // Setting column 1 and then column 0 makes the second assignment a real change.
                // CurrentCellChanged then fires and the radio groups show the loaded data even if
                // cell (0,0) was already current.
                if (Grid_StepArea.RowCount > 0)
                {
                    Grid_StepArea.CurrentCell = Grid_StepArea.Rows[0].Cells[1];
                    Grid_StepArea.CurrentCell = Grid_StepArea.Rows[0].Cells[0];
                }
                else
                {
                    Grid_StepArea.CurrentCell = null;
                }

                // The loaded data counts as unmodified.
                m_bModified = false;
                return true;
            }
        }

        private bool FileSave_SeqData()
        {
            // Always asks for a path. On success the path is remembered for later Saves and the
            // dirty flag cleared. Cancel or a write error returns false, which EditAbort and
            // FileOpen_SeqData treat as a reason to stop.
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = FormSequence_Res.FILESAVE_FILTER_DATA;

                if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }

                if (m_pSeqData.SaveFileSetting(dlg.FileName) == false)
                {
                    UserMessage.UserMessageBox(this.Parent, 
                                            FormSequence_Res.Msg_SaveFileError,
                                            FormSequence_Res.MsgTitle_SaveFileError);
                    return false;
                }

                //      上書き用ファイルパスを記録
                m_strOpenFilePath = dlg.FileName;
                m_bModified = false;
                return true;
            }
        }

        #endregion
    }
}
