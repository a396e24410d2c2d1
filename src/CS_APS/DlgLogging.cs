/*
 * Shows remote-measurement log lines in a grid and starts or stops logging through the
 * remote-control manager. CreateGridColumn builds columns from the comma-separated header that the
 * data manager writes, then UpdateGridData pulls pending lines into a shared buffer, puts each
 * line's first field in the row header and the rest in the columns, and keeps at most 3600 rows.
 * ChangeLoggingState enables the start or stop items and runs whenever the form is shown. The
 * close box hides the form rather than closing it, after stopping a running measurement once the
 * user confirms. Cells are custom-painted so the header and row colors stay fixed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using DataCommon;
using CS_APS.src._11.UI_Remote.DlgLogging;

namespace CS_APS
{
    public partial class DlgLogging : Form
    {
        /// <summary>
        /// Filled by GetLogData on each grid update and emptied in that update's finally block, so
        /// no line carries over to the next update.
        /// </summary>
        List<string> m_ListWork = new List<string>();

        DataRemote.DataRemoteMgr m_RmtMgr;
        RCComm.RemoteControlMgr m_RmtComm;

        List<EnumMeasType> m_MeasTypeList = new List<EnumMeasType>();

        #region Grid変数宣言

        // ヘッダーの背景色
        Color m_GridHdrBackColor = Color.LightSteelBlue;
        // 選択時の行背景色
        Color  m_GridSelBackColor = Color.FromArgb(190, 255, 126);

        // detaGridView偶数列（row）色
        Color m_GridBackColor = Color.White;
        // dataGridView奇数列（row）色
        Color m_GridAlternateBackColor = Color.FromArgb(192, 192, 255);

        // 最終列の色保存用
        Color m_GridLastBackColor = Color.FromArgb(192, 192, 255);

        // 選択時ののforecolor
        Color m_GridSelForeColor = Color.DarkGreen;
        // dgv偶数
        Color m_GridForeColor = Color.Black;
        // dgv奇数
        Color m_GridAlternateForeColor = Color.Black;

        #endregion

        public DlgLogging(ref DataCommon.DataCommonMgr CmnMgr, ref DataRemote.DataRemoteMgr RmtMgr, ref RCComm.RemoteControlMgr RmtComm)
        {
            InitializeComponent();
            // The data manager supplies headers and log lines; the remote-control manager takes
            // measurement commands and reports whether a measurement is running.
            m_RmtMgr = RmtMgr;
            m_RmtComm = RmtComm;
        }

        // Load Callback
        private void DlgLogging_Load(object sender, EventArgs e)
        {
            // Starting state has the stop items and log clear disabled; the real logging state is
            // applied when the form becomes visible.
            Tool_02.Enabled = false;
            Menu_01_02.Enabled = false;
            Menu_01_03.Enabled = false;
        }

        // Visible Change Callback
        private void DlgLogging_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // Because closing only hides the form, the states are resynced on every show.
                ChangeLoggingState(m_RmtComm.IsMesMonitor());
            }
        }

        // Winodow　プロシージャ
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == 0x0112)
                {   // WM_SYSCOMMAND
                    if (m.WParam.ToInt32() == 0xF060)
                    {   // SC_CLOSE
                        if (m_RmtComm.IsMesMonitor())
                        {   // 測定中
                            // Any result other than OK keeps the window open and measurement
                            // running.
                            if (Utility.UserMessage.UserMessageBox(this, DlgLogging_Res.Msg_StopAndCloseView, DlgLogging_Res.MsgTitle_StopAndCloseView, Utility.EnumIconType.ICON_INFOMATION, Utility.EnumBtnType.BTN_OK_CAN) != DialogResult.OK)
                            {   // キャンセル
                                m.Result = IntPtr.Zero;
                                return;
                            }
                            // Stop is sent only after confirmation, and the form is then hidden
                            // below.
                            m_RmtComm.CommandRequest(RCComm.EnumCmdReqType.MeasStop);
                        }
                        // Hiding keeps this instance and its grid rows for the next show.
                        this.Hide();
                        m.Result = IntPtr.Zero;
                        return;
                    }
                }
                // Mono follows SC_CLOSE with WM_CLOSE; it is dropped too, so Cancel keeps the form open.
                if (m.Msg == 0x0010)
                {   // WM_CLOSE
                    m.Result = IntPtr.Zero;
                    return;
                }
                
                // All other messages get the default handling.
                base.WndProc(ref m);
            }
            catch (Exception /* ex */)
            {
            }
        }

        // Grid描画イベント
        private void Grid_Log_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // ヘッダー
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                // A negative index marks a header cell, including the top-left corner; each gets a
                // flat LightSteelBlue fill and a 3D border.
                Rectangle rect = e.CellBounds;
                using (SolidBrush bkbrush = new SolidBrush(m_GridHdrBackColor))
                {   // 背景色
                    e.Graphics.FillRectangle(bkbrush, rect);
                }
                ControlPaint.DrawBorder3D(e.Graphics, rect);
            }
            else
            {
                Color backColor;
                // The selection color is used only when both the painter is asked for the
                // selection background and the cell is selected; otherwise the cell style's color,
                // which UpdateGridData sets per row, is used.
                if ((e.PaintParts & DataGridViewPaintParts.SelectionBackground)
                    == DataGridViewPaintParts.SelectionBackground
                    && (e.State & DataGridViewElementStates.Selected)
                    == DataGridViewElementStates.Selected)
                {   // 選択時は背景色
                    backColor = e.CellStyle.SelectionBackColor;
                }
                else
                {
                    backColor = e.CellStyle.BackColor;
                }

                using (SolidBrush bkbrush = new SolidBrush(backColor))
                {   // 背景色
                    e.Graphics.FillRectangle(bkbrush, e.CellBounds);
                }
            }

            DataGridViewPaintParts part = e.PaintParts;
            // The background is already filled above, so it is removed from the parts to keep the
            // default painter from drawing over it; Handled then stops the grid's own painting.
            part &= ~DataGridViewPaintParts.Background;
            // サブメソッドを呼び出して、セルの描画を行う。
            e.Paint(e.ClipBounds, part);
            e.Handled = true;
        }

        // ロギング開始ボタンクリック
        private void Tool_01_Click(object sender, EventArgs e)
        {
            // Only sends the command; this handler does not toggle the buttons itself.
            m_RmtComm.CommandRequest(RCComm.EnumCmdReqType.MeasStart);
        }

        // ロギング終了ボタンクリック
        private void Tool_02_Click(object sender, EventArgs e)
        {
            m_RmtComm.CommandRequest(RCComm.EnumCmdReqType.MeasStop);
        }

        // ログクリアメニュー
        private void Menu_01_03_Click(object sender, EventArgs e)
        {
            // This handler leaves the grid rows as they are; ClearGridLog empties them.
            m_RmtMgr.ClearLogData();
        }

        // ロギング設定メニュー
        private void Menu_02_01_Click(object sender, EventArgs e)
        {
            // Modal, owned by this form and disposed on return; ChangeLoggingState disables this
            // menu while logging.
            using (DlgLoggingSetting dlg = new DlgLoggingSetting(m_RmtMgr))
            {
                dlg.ShowDialog(this);
            }
        }

        // ロギングメニュードロップダウンオープン
        private void Menu_01_DropDownOpening(object sender, EventArgs e)
        {
            // Rechecked on every menu opening, so clear is offered only while the grid holds rows.
            if (Grid_Log.RowCount > 0)
            {   // データ有り
                Menu_01_03.Enabled = true;
            }
            else
            {   // 無し
                Menu_01_03.Enabled = false;
            }
        }

        public void CreateGridColumn()
        {
            try
            {
                int nCnt = 0;
                string strHeader = "";
                // The header comes back by reference; for example, "Time,A,B" gives the corner
                // caption "Time" and data columns A and B.
                m_RmtMgr.MakeLogFileHeader(ref strHeader);
                string[] aryHeader = strHeader.Split(',');

                if (aryHeader == null || aryHeader.Length < 1)
                {
                    Grid_Log.Columns.Clear();
                    return;
                }

                Grid_Log.Columns.Clear();

                // 左上に時間カラム追加（カラム追加不可)
                Grid_Log.TopLeftHeaderCell.Value = aryHeader[0];

                // 時間カラム横幅設定
                Grid_Log.RowHeadersWidth = 165;
                Grid_Log.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

                // Starts at 1 because field 0 is the corner caption; each column is 50 pixels wide
                // and unsortable, so rows stay in arrival order.
                for (int i = 1; i < aryHeader.Length; i++)
                {
                    nCnt = Grid_Log.Columns.Add(aryHeader[i], aryHeader[i]);
                    Grid_Log.Columns[nCnt].SortMode = DataGridViewColumnSortMode.NotSortable;
                    Grid_Log.Columns[nCnt].Width = 50;
                }

                // Pending lines are loaded into the new columns right away.
                UpdateGridData();
            }
            catch (Exception /* ex */)
            {
                // Any failure leaves the grid with no columns.
                Grid_Log.Columns.Clear();
            }
        }

        // ログデータ更新
        public void UpdateLogData()
        {
            UpdateGridData();
        }

        // グリッドログクリア
        public void ClearGridLog()
        {
            // m_GridLastBackColor is not reset, so the row coloring continues from the last row
            // shown.
            Grid_Log.RowCount = 0;
        }

        // ロギング中かどうかの状態を変更
        public void ChangeLoggingState(bool bLogging)
        {
            // Start items and the settings menu are enabled only while not logging, the stop items
            // only while logging.
            Tool_01.Enabled = !bLogging;
            Tool_02.Enabled = bLogging;

            Menu_01_01.Enabled = !bLogging;
            Menu_01_02.Enabled = bLogging;
            Menu_02_01.Enabled = !bLogging;
        }

        // グリッドデータ更新
        private void UpdateGridData()
        {
            // ペンディングのログデータ取得
            m_RmtMgr.GetLogData(ref m_ListWork);

            #region 1分前データ削除

            // With nothing pending the grid is left as it is.
            if (m_ListWork.Count <= 0)
            {
                return;
            }

            // 最大データ数
            long nMaxLogData = 3600;
            // For example, 4000 pending lines lose their oldest 400, leaving 3600.
            if (m_ListWork.Count > nMaxLogData)
            {
                m_ListWork.RemoveRange(0, (int)(m_ListWork.Count - nMaxLogData));
            }

            // Drops the oldest grid rows one by one until old rows plus new lines are at most
            // 3600; for example, 3500 rows and 200 new lines remove 100 rows.
            while (true)
            {
                // グリッド表示最大数を超える場合、古いデータら削除
                if (Grid_Log.RowCount + m_ListWork.Count > nMaxLogData)
                {
                    Grid_Log.Rows.RemoveAt(0);
                }
                else
                {
                    break;
                }
            }

            // グリッド表示数取得
            int nGridRowCnt = Grid_Log.RowCount;
            // Growing RowCount appends empty rows; the loop fills them from the old count, pairing
            // row nGridRowCnt+k with buffer line k.
            Grid_Log.RowCount = nGridRowCnt + m_ListWork.Count;

            #endregion

            try
            {
                try 
	            {	
                    // 列挙でデータ取得数だけ
                    // 取得したlistの内容をグリッド追加
                    string[] aryData = null;
                    for (int nCnt = nGridRowCnt; nCnt < Grid_Log.RowCount; nCnt++)
                    {
                        string strData = m_ListWork[(nCnt - nGridRowCnt)];
                        aryData = strData.Split(',');

                        //カラムヘッダー追加
                        Grid_Log.Rows[nCnt].HeaderCell.Value = aryData[0];
                        // Field i+1 goes to column i; fields beyond the last column are skipped,
                        // and a line with fewer fields leaves the rest of its row empty.
                        for (int nCntIn = 0; nCntIn < aryData.Length - 1; nCntIn++)
                        {
                            // カラム数以上の表示を行わない
                            if (Grid_Log.ColumnCount - 1 < nCntIn)
                            {
                                break;
                            }

                            // ヘッダー作成時にタグ名とか見たりしている処理で時間差で表示数以上の
                            // 移行を表示しようとする場合がある
                            Grid_Log[nCntIn, nCnt].Value = aryData[(nCntIn + 1)];
                            Grid_Log[nCntIn, nCnt].Style.SelectionBackColor = m_GridSelBackColor;
                            Grid_Log[nCntIn, nCnt].Style.SelectionForeColor = m_GridSelForeColor;

                            // 行単位での着色
                            if (m_GridLastBackColor != Color.White)
                            {
                                // Rows alternate by the previous row's saved color: after a
                                // non-white row the next is white, otherwise it gets the alternate
                                // color; the saved color starts as the alternate one, so the first
                                // row is white.
                                Grid_Log[nCntIn, nCnt].Style.BackColor = m_GridBackColor;
                                Grid_Log[nCntIn, nCnt].Style.ForeColor = m_GridForeColor;
                            }
                            else
                            {
                                Grid_Log[nCntIn, nCnt].Style.BackColor = m_GridAlternateBackColor;
                                Grid_Log[nCntIn, nCnt].Style.ForeColor = m_GridAlternateForeColor;
                            }
                        }

                        // 背景色保存
                        m_GridLastBackColor = Grid_Log[0, nCnt].Style.BackColor;
                    }

                    // 更新前の行数を現在の行数を保存
                    nGridRowCnt = Grid_Log.RowCount;

                    // 表示列数>描画していない列数の場合、スクロールさせる
                    if (nGridRowCnt - Grid_Log.DisplayedColumnCount(false) > 0)
                    {
                        // The first shown row becomes the row count minus the number of displayed
                        // columns; for example, 100 rows and 10 displayed columns give row 90.
                        Grid_Log.FirstDisplayedScrollingRowIndex = nGridRowCnt - Grid_Log.DisplayedColumnCount(false);
                    }
                }
	            catch (Exception /* ex */)
	            {
	            }
            }
            finally
            {
                // Runs even when filling fails, so a failed batch is not added again on the next
                // update.
                m_ListWork.Clear();
            }
        }
    }
}
