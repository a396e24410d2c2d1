/*
 * Shows a waveform held in one of two memory buffers, lets the user place and drag two markers A
 * and B over it, and zooms and scrolls the view. The index m_nDisp picks the shown buffer and its
 * marker pair, while the other buffer holds the undo copy, and undo swaps the two. Mouse handlers
 * on the control and on the picture box, and the Leave handlers of the marker text boxes, all move
 * markers through the MarkPosA and MarkPosB setters, then rewrite the texts and repaint.
 * SetReference must run before Load, because Load does nothing while the setting or spline control
 * is missing.
 */
using System;
using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

using DataArbMain;
using SplineControl;
using ElasticControl;
using Memory;
using ArbMain;        // (Undo Flagで画面表示してあったものを、Formに表示するようにするために追加)
using Declare;

namespace MainWaveControl
{
    public partial class UCtrlMainWave : UserControl
    {
        #region << Declare N. >>
        /// <summary>
        /// The visible window in wave coordinates. X and Width are addresses (0 to 4096 at zoom 1).
        /// Y and Height are data units counted down from 32767, so Top 0 is the data maximum and a
        /// Height of 65534 spans 32767 down to -32767.
        /// </summary>
        private Rectangle m_DispArea = new Rectangle();
        /// <summary>
        /// Unit converter and rounding helper given through SetReference. Every marker text, every
        /// axis label and the spline drawing go through it, and Load returns at once while it is
        /// null.
        /// </summary>
        private ArbSetting m_ArbSetting;

        /// <summary>
        /// Two wave buffers made in the constructor. The one at m_nDisp is shown and edited, and
        /// the one at 1 - m_nDisp is the undo copy.
        /// </summary>
        private MemoryManager[] m_MemManager;

        /// <summary>
        /// Holder of the spline points, given through SetReference. Its point arrays are read for
        /// drawing and written while a selected point follows the mouse.
        /// </summary>
        private UCtrlSpline m_SplineCtrl;
        /// <summary>
        /// When true, clicks on the picture select or add spline points, the cursor away from
        /// markers is a cross, and spline points are drawn over the wave.
        /// </summary>
        private bool m_bSplineMode;
        /// <summary>
        /// One A/B pair per buffer, indexed like m_MemManager, so swapping m_nDisp also brings back
        /// the markers that belong to that buffer.
        /// </summary>
        private Marker[] m_MarkPos;
        /// <summary>
        /// The marker being dragged. It is set on a left press and cleared on mouse up, and each
        /// mouse-move handler reads it to decide whether to move a marker.
        /// </summary>
        private DrugMark m_DrugMode;

        /// <summary>
        /// Either 0 or 1. Only EditUndoClickProcess changes it, by flipping it to 1 - m_nDisp.
        /// </summary>
        private int m_nDisp;
        private bool m_bDrawGrid;

        /// <summary>
        /// Spline interaction state. It is Select while a point follows the mouse and New after a
        /// Ctrl-click on empty space. Pic_Wave_MouseUp hands it to UpdateDataGrid and then resets
        /// it to None.
        /// </summary>
        private SplineSelect m_SpSelect;
        /// <summary>
        /// Spline point index. It is passed by ref to ChangeSplineSelect and used to write the
        /// dragged coordinates. Load sets it to -1.
        /// </summary>
        private int m_nSpIndex;

        /// <summary>
        /// Read and written through UndoFlag, so that each change reaches the owning form's
        /// handler.
        /// </summary>
        private Undo m_UndoState;

        /// <summary>
        /// Besides drawing the lines and tabs, these colours are compared with the screen pixel
        /// under the mouse in UCtrlMainWave_MouseMove to find which tab is hovered. Changing them
        /// changes hit detection, and any other pixel of the same colour also counts as a hit.
        /// </summary>
        private Color m_ColorA = Color.Red;
        private Color m_ColorB = Color.Blue;

        /// <summary>
        /// Address units per horizontal scroll step. SetResolution sets it to 1, and hScrollProcess
        /// and CmbXRatioProcess multiply and divide by it.
        /// </summary>
        private int m_nResolutionX;
        /// <summary>
        /// Zoom factors, each 2 raised to a combo box index. The visible width is 4096 / m_nRatioX,
        /// so index 2 gives a ratio of 4 and a width of 1024.
        /// </summary>
        private int m_nRatioX;
        private int m_nRatioY;
        /// <summary>
        /// Font and brush for the printed labels. The height of the print bitmap and the placement
        /// of each printed label both depend on this font.
        /// </summary>
        private Font m_Font = new Font("MS UI Gothic", 10);
        private SolidBrush m_Brush = new SolidBrush(Color.Black);

        /// <summary>
        /// Number of grid divisions. Lines are drawn only at the inner divisions, so a count of n
        /// gives n - 1 lines.
        /// </summary>
        private int m_nXGridCount;
        private int m_nYGridCount;
        private Color m_XCenterColor;
        private Color m_YCenterColor;
        private Color m_XColor;
        private Color m_YColor;
        /// <summary>
        /// A strip 10 pixels high just above the picture, reaching 10 pixels past it on each side,
        /// where the marker tabs are painted and pressed. It is computed once in the constructor,
        /// so it does not follow later moves or resizes of Pic_Wave.
        /// </summary>
        private Rectangle m_DrawRect;
        /// <summary>
        /// The tab the mouse is over, found by pixel colour while moving. UCtrlMainWave_MouseDown
        /// reads it instead of hit-testing the press itself.
        /// </summary>
        private DrugMark m_OnMarker;

        // Undo Flag を表示するのをForm上にするために追加。変更があったときのイベントハンドラを Form(ParentHandle) 上にする
        public UndoFlagChangeEventHdrInfo m_UndoFlagHdr;

        #endregion

        #region << Property Methods >>
        /// <summary>
        /// Handle of the shown buffer. It goes to the native spline routines and is the copy source
        /// in SetUndoData.
        /// </summary>
        public int MemHndl
        {
            get
            {
                return m_MemManager[m_nDisp].GetMemHndl();
            }
        }

        /// <summary>
        /// The setter calls the form's handler on every assignment, even when the value does not
        /// change.
        /// </summary>
        public Undo UndoFlag
        {
            get
            {
                return m_UndoState;
            }

            set
            {
                m_UndoState = value;

                if (m_UndoFlagHdr != null)
                {
                    m_UndoFlagHdr.Invoke(m_UndoState);    // (このコントロールを包含しているFormのコールバックイベントを呼び出し)
                }
            }
        }

        public SplineSelect SpSelect
        {
            get
            {
                return m_SpSelect;
            }

            set
            {
                m_SpSelect = value;
            }
        }

        public int SpIndex
        {
            get
            {
                return m_nSpIndex;
            }

            set
            {
                m_nSpIndex = value;
            }
        }

        public bool SpMode
        {
            get
            {
                return m_bSplineMode;
            }

            set
            {
                m_bSplineMode = value;
            }
        }

        public bool GridFlag
        {
            get
            {
                return m_bDrawGrid;
            }

            set
            {
                m_bDrawGrid = value;
            }
        }

        /// <summary>
        /// B minus A in address units. The setters keep B at or above A, so this never goes below
        /// 0.
        /// </summary>
        public double MarkWidth
        {
            get
            {
                return m_MarkPos[m_nDisp].addrB - m_MarkPos[m_nDisp].addrA;
            }
        }

        /// <summary>
        /// The setter clamps A to the range 0 to current B. With B at 1000, setting 1500 gives 1000
        /// and setting -5 gives 0. Because the clamp uses the current B, code that moves both
        /// markers first opens B to 4096.
        /// </summary>
        public double MarkPosA
        {
            get
            {
                return m_MarkPos[m_nDisp].addrA;
            }
            set
            {
                if (value >= m_MarkPos[m_nDisp].addrB)
                {
                    m_MarkPos[m_nDisp].addrA = m_MarkPos[m_nDisp].addrB;
                }
                else if (value < 0)
                {
                    m_MarkPos[m_nDisp].addrA = 0;
                }
                else
                {
                    m_MarkPos[m_nDisp].addrA = value;
                }
            }
        }

        /// <summary>
        /// The setter clamps B to the range current A to 4096. With A at 200, setting 100 gives 200
        /// and setting 5000 gives 4096.
        /// </summary>
        public double MarkPosB
        {
            get
            {
                return m_MarkPos[m_nDisp].addrB;
            }

            set
            {
                if (value <= m_MarkPos[m_nDisp].addrA)
                {
                    m_MarkPos[m_nDisp].addrB = m_MarkPos[m_nDisp].addrA;
                }
                else if (value > 4096)
                {
                    m_MarkPos[m_nDisp].addrB = 4096;
                }
                else
                {
                    m_MarkPos[m_nDisp].addrB = value;
                }
            }
        }

        /// <summary>
        /// Wave value at marker A, read from the shown buffer with 4096 passed as the span.
        /// WaveDataB does the same at B.
        /// </summary>
        public double WaveDataA
        {
            get
            {
                return m_MemManager[m_nDisp].GetWaveData(MarkPosA, 4096);
            }
        }

        public double WaveDataB
        {
            get
            {
                return m_MemManager[m_nDisp].GetWaveData(MarkPosB, 4096);
            }
        }

        /// <summary>
        /// The setter replaces the window without touching the scroll bars or axis labels. The
        /// caller must call SetDispAreaLabel and redraw.
        /// </summary>
        public Rectangle DispArea
        {
            get
            {
                return m_DispArea;
            }

            set
            {
                m_DispArea = value;
            }
        }

        public int XGridCount
        {
            get
            {
                return m_nXGridCount;
            }

            set
            {
                m_nXGridCount = value;
            }
        }

        public int YGridCount
        {
            get
            {
                return m_nYGridCount;
            }

            set
            {
                m_nYGridCount = value;
            }
        }

        public Color XCenterColor
        {
            get
            {
                return m_XCenterColor;
            }

            set
            {
                m_XCenterColor = value;
            }
        }

        public Color YCenterColor
        {
            get
            {
                return m_YCenterColor;
            }

            set
            {
                m_YCenterColor = value;
            }
        }

        public Color XColor
        {
            get
            {
                return m_XColor;
            }

            set
            {
                m_XColor = value;
            }
        }

        public Color YColor
        {
            get
            {
                return m_YColor;
            }

            set
            {
                m_YColor = value;
            }
        }
        #endregion

        #region << Control Event >>

        /// <summary>
        /// Allocates both buffers, with 65536 passed as the size, and two marker pairs that start
        /// at A 0 and B 4096. Double buffering lessens flicker during the many Refresh and
        /// Invalidate calls made while dragging.
        /// </summary>
        public UCtrlMainWave()
        {
            this.InitializeComponent();

            m_MemManager = new MemoryManager[2];
            for (int i = 0; i < 2; ++i)
            {
                m_MemManager[i] = new MemoryManager();
                m_MemManager[i].AllocMemory(65536);
            }

            m_MarkPos = new Marker[2];
            m_MarkPos[0] = new Marker();
            m_MarkPos[1] = new Marker();

            // ダブルバッファ化
            SetStyle(ControlStyles.AllPaintingInWmPaint
                        | ControlStyles.UserPaint
                        | ControlStyles.OptimizedDoubleBuffer, true);
            // Worked example: a picture at left 20, top 30 and 500 wide gives the strip (10, 20,
            // 520, 10).
            m_DrawRect = new Rectangle(Pic_Wave.Left - 10, Pic_Wave.Top - 10, Pic_Wave.Width + 20, 10);
        }

        /// <summary>
        /// Without SetReference the handler returns before anything is set, and the unit-change
        /// event is never subscribed.
        /// </summary>
        private void UCtrlMainWave_Load(object sender, EventArgs e)
        {
            if (m_ArbSetting == null || m_SplineCtrl == null)
            {
                return;
            }

            m_DrugMode = DrugMark.None;
            m_bDrawGrid = true;
            // Set through the property so that the owning form sees Disable.
            UndoFlag = Undo.Disable;
            m_SpSelect = SplineSelect.None;
            m_bSplineMode = false;
            m_nSpIndex = -1;

            // Full view: addresses 0 to 4096 and the whole data range.
            m_DispArea.X = 0;
            m_DispArea.Y = 0;
            m_DispArea.Width = 4096;
            m_DispArea.Height = 65534;

            m_nRatioX = 1;
            m_nRatioY = 1;
            m_nDisp = 0;
            m_OnMarker = DrugMark.None;

            this.SetResolution();

            // The data fields start at 0 instead of reading the wave. The real values appear on
            // the first marker move or on SetMarkPosText.
            Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
            Txt_MarkA1.Text = m_ArbSetting.DataToUnit(0);
            Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
            Txt_MarkB1.Text = m_ArbSetting.DataToUnit(0);
            Txt_MarkWidth.Text = m_ArbSetting.WidthToUnit(MarkPosA, MarkPosB);

            Lbl_StartX.Text = m_ArbSetting.DataToUnit(0);
            Lbl_EndX.Text = m_ArbSetting.AddrToUnit(4096);

            Lbl_MaxY.Text = m_ArbSetting.DataToUnit(32767);
            Lbl_MinY.Text = m_ArbSetting.DataToUnit(-32767);
            Lbl_CenterY.Text = m_ArbSetting.AddrToUnit(2048);

            Lbl_XPos.Text = m_ArbSetting.AddrToUnit(0);
            Lbl_YPos.Text = m_ArbSetting.DataToUnit(0);

            Lbl_UnitX1.Text = m_ArbSetting.CurrentUnitX;
            Lbl_UnitX2.Text = m_ArbSetting.CurrentUnitX;

            Lbl_UnitY1.Text = m_ArbSetting.CurrentUnitY;
            Lbl_UnitY2.Text = m_ArbSetting.CurrentUnitY;

            // Moving each combo box to index 0 raises SelectedIndexChanged. This applies ratio 1,
            // disables the scroll bar, resets the window and rewrites the axis labels through
            // SetDispAreaLabel.
            Cmb_ZoomX.SelectedIndex = 0;
            Cmb_ZoomY.SelectedIndex = 0;

            m_nXGridCount = 10;
            m_nYGridCount = 8;
            m_XCenterColor = Color.FromArgb(208, 208, 208);
            m_YCenterColor = Color.FromArgb(0, 0, 255);
            m_XColor = Color.FromArgb(208, 208, 208);
            m_YColor = Color.FromArgb(208, 208, 208);

            // Subscribes on each Load, so OnUnitChange keeps the unit labels current.
            m_ArbSetting.m_UnitChangeEvent += new ArbSetting.UnitChangeEventHandler(this.OnUnitChange);
        }

        /// <summary>
        /// Draws the marker tabs as 10×10 squares in the strip above the picture, only for markers
        /// inside the visible address range. B's tab sits right of its line and A's left of it. At
        /// a marker pixel of 100 with Pic_Wave.Left at 20, B covers x 122 to 131 and A covers 113
        /// to 122, so the tabs stay apart when the markers meet.
        /// </summary>
        private void UCtrlMainWave_Paint(object sender, PaintEventArgs e)
        {
            double posx;
            if (m_MarkPos[m_nDisp].addrB >= m_DispArea.Left && m_MarkPos[m_nDisp].addrB <= m_DispArea.Right)
            {
                posx = GetMarkClientPosX(DrugMark.B);
                using (SolidBrush MarkBrush = new SolidBrush(m_ColorB))
                {
                    Rectangle Mark = new Rectangle(Pic_Wave.Left + (int)posx + 2, Pic_Wave.Top - 10, 10, 10);
                    e.Graphics.FillRectangle(MarkBrush, Mark);
                }
            }

            if (m_MarkPos[m_nDisp].addrA >= m_DispArea.Left && m_MarkPos[m_nDisp].addrA <= m_DispArea.Right)
            {
                posx = GetMarkClientPosX(DrugMark.A);
                using (SolidBrush MarkBrush = new SolidBrush(m_ColorA))
                {
                    Rectangle Mark = new Rectangle(Pic_Wave.Left + (int)posx - 7, Pic_Wave.Top - 10, 10, 10);
                    e.Graphics.FillRectangle(MarkBrush, Mark);
                }
            }
        }

        /// <summary>
        /// Starts a drag only for a plain left press inside the strip. The marker comes from
        /// m_OnMarker, found by colour on the last move. Focusing the picture takes focus away from
        /// the text boxes, so their Leave handlers commit typed values before the drag starts.
        /// </summary>
        private void UCtrlMainWave_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (!m_DrawRect.Contains(e.X, e.Y))
            {
                return;
            }

            if (Control.ModifierKeys != Keys.None)
            {
                return;
            }

            Pic_Wave.Focus();

            // A press on the strip over A drags A, over B drags B, away from any marker nothing.
            if (m_OnMarker == DrugMark.A)
            {
                m_DrugMode = DrugMark.A;
            }
            else if (m_OnMarker == DrugMark.B)
            {
                m_DrugMode = DrugMark.B;
            }
            else
            {
                m_DrugMode = DrugMark.None;
            }
        }

        /// <summary>
        /// Handles hover and dragging for the tab strip. While the mouse is captured after a press
        /// on the strip, moves over the picture also arrive here, which is why the picture
        /// rectangle is accepted too.
        /// </summary>
        private void UCtrlMainWave_MouseMove(object sender, MouseEventArgs e)
        {
            Rectangle CheckRect = new Rectangle(Pic_Wave.Location, Pic_Wave.Size);

            if (!(m_DrawRect.Contains(e.X, e.Y) || CheckRect.Contains(e.X, e.Y)))
            {
                // Outside both areas nothing moves. The drag mode is kept, so a drag resumes when
                // the mouse comes back.
                if (m_DrugMode == DrugMark.None)
                {
                    Cursor = Cursors.Arrow;
                }
                return;
            }

            // Copies the single screen pixel under the mouse into a 1×1 bitmap. Hover detection
            // therefore depends on what is actually on screen: a tab filled with a marker colour,
            // or a marker line drawn in that colour.
            Point CheckPoint = new Point(e.X, e.Y);
            Size CheckSize = new Size(1, 1);
            Color PixelColor;
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(PointToScreen(CheckPoint), new Point(0, 0), CheckSize);
                    PixelColor = bmp.GetPixel(0, 0);
                }
            }

            // Hover is tracked only while no drag runs, so m_OnMarker keeps the dragged marker.
            if (m_DrugMode == DrugMark.None)
            {
                if (PixelColor.ToArgb() == m_ColorA.ToArgb())
                {
                    Cursor = Cursors.SizeWE;
                    m_OnMarker = DrugMark.A;
                }
                else if (PixelColor.ToArgb() == m_ColorB.ToArgb())
                {
                    Cursor = Cursors.SizeWE;
                    m_OnMarker = DrugMark.B;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                    m_OnMarker = DrugMark.None;
                }
            }

            // The width is taken before anything moves, because scope mode keeps this width while
            // one marker follows the mouse.
            double localMarkWidth = this.MarkWidth;

            // e.X is relative to this control. Subtracting Pic_Wave.Left gives the picture's
            // client x. ClientPosToAddr clamps the result to the visible window, and the cast
            // drops the fraction.
            int nX = (int)ClientPosToAddr(e.X - Pic_Wave.Left);
            switch (m_DrugMode)
            {
                case DrugMark.A:
                    // The mouse address is cut to a whole number before it is applied. Markers
                    // dragged by mouse always sit on whole addresses. In scope mode B is first
                    // opened to the end, so that A is not clamped to the old B.
                    if (Chk_Scope.Checked)
                    {
                        this.MarkPosB = 4096;
                    }
                    this.MarkPosA = nX;
                    if (Chk_Scope.Checked)
                    {
                        // With a width of 300 and the mouse at 3900: A is 3900, B is asked for
                        // 4200 and clamped to 4096, the test holds, so A becomes 3796 and B 4096.
                        // The pair slides back and keeps its width.
                        this.MarkPosB = this.MarkPosA + localMarkWidth;
                        if (this.MarkPosB >= 4096)
                        {
                            this.MarkPosA = 4096 - localMarkWidth;
                            this.MarkPosB = 4096;
                        }

                        Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
                        Txt_MarkB1.Text = m_ArbSetting.DataToUnit(WaveDataB);
                    }
                    Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
                    Txt_MarkA1.Text = m_ArbSetting.DataToUnit(WaveDataA);
                    break;

                case DrugMark.B:
                    // In scope mode A is first opened to 0, so that B is not clamped to the old A.
                    if (Chk_Scope.Checked)
                    {
                        this.MarkPosA = 0;
                    }
                    this.MarkPosB = nX;
                    if (Chk_Scope.Checked)
                    {
                        // With a width of 300 and the mouse at 100: B is 100, A is asked for -200
                        // and clamped to 0, the test holds, so B becomes 300 and A 0.
                        this.MarkPosA = this.MarkPosB - localMarkWidth;
                        if (this.MarkPosA <= 0)
                        {
                            this.MarkPosB = localMarkWidth;
                            this.MarkPosA = 0;
                        }

                        Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
                        Txt_MarkA1.Text = m_ArbSetting.DataToUnit(WaveDataA);
                    }

                    Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
                    Txt_MarkB1.Text = m_ArbSetting.DataToUnit(WaveDataB);
                    break;
                default:
                    return;
            }
            // Update forces the invalidated strip to repaint at once, so the tabs follow the mouse
            // during the drag. Passing false leaves the child controls out of the invalidation.
            Txt_MarkWidth.Text = m_ArbSetting.WidthToUnit(MarkPosA, MarkPosB);
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect, false);
            this.Update();
        }

        /// <summary>
        /// Ends a drag that began on the tab strip. Pic_Wave_MouseUp does the same for drags that
        /// began on the picture.
        /// </summary>
        private void UCtrlMainWave_MouseUp(object sender, MouseEventArgs e)
        {
            m_DrugMode = DrugMark.None;

            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        private void Pic_Wave_Paint(object sender, PaintEventArgs e)
        {
            Graphics Grph = e.Graphics;

            DrawWave_Main(Grph);
        }

        /// <summary>
        /// A plain left click first lets spline mode change the point selection, then picks a
        /// marker. A marker is picked when the click is on its exact column, or within the 10
        /// pixels beside it (left of A, right of B) in the top 10 rows. With A at pixel 200, x 190
        /// to 200 at y ≤ 10 picks A. A is tested first, so A wins when both share a column.
        /// </summary>
        private void Pic_Wave_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (Control.ModifierKeys == Keys.None)
            {
                Pic_Wave.Focus();
                if (m_bSplineMode == true)
                {
                    // ChangeSplineSelect gets the click point and may update m_nSpIndex through
                    // ref. Its result becomes the interaction state.
                    m_SpSelect = m_SplineCtrl.ChangeSplineSelect(e.X, e.Y, ref m_nSpIndex);

                    Pic_Wave.Refresh();
                    this.Invalidate(m_DrawRect);
                }

                double posA = this.GetMarkClientPosX(DrugMark.A);
                double posB = this.GetMarkClientPosX(DrugMark.B);
                if (e.X == posA || (e.X <= posA && e.X >= posA - 10 && e.Y <= 10))
                {
                    m_DrugMode = DrugMark.A;
                }
                else if (e.X == posB || (e.X >= posB && e.X <= posB + 10 && e.Y <= 10))
                {
                    m_DrugMode = DrugMark.B;
                }
                else
                {
                    m_DrugMode = DrugMark.None;
                }
            }
            else if (Control.ModifierKeys == Keys.Control)
            {
                if (m_bSplineMode == false)
                {
                    return;
                }

                SplineSelect Select = m_SplineCtrl.ChangeSplineSelect(e.X, e.Y, ref m_nSpIndex);
                if (Select == SplineSelect.None)
                {
                    m_SpSelect = SplineSelect.New;
                }

                Pic_Wave.Refresh();
                this.Invalidate(m_DrawRect);
            }
        }

        /// <summary>
        /// Positions outside the picture's client area are ignored. Under mouse capture they can be
        /// negative or larger than the picture.
        /// </summary>
        private void Pic_Wave_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.X < 0 || e.X > Pic_Wave.ClientSize.Width
                    || e.Y < 0 || e.Y > Pic_Wave.ClientSize.Height)
            {
                return;
            }

            // Cursor readouts, with the address and data clamped to the visible window.
            Lbl_XPos.Text = m_ArbSetting.AddrToUnit(ClientPosToAddr(e.X));
            Lbl_YPos.Text = m_ArbSetting.DataToUnit(ClientPosToData(e.Y));

            // While a spline point is selected, it follows the mouse and no marker moves. The
            // return skips the marker logic below.
            if (m_SpSelect == SplineSelect.Select)
            {
                m_SplineCtrl.SplineDataX[m_nSpIndex] = ClientPosToAddr(e.X);
                m_SplineCtrl.SplineDataY[m_nSpIndex] = ClientPosToData(e.Y);
                Pic_Wave.Refresh();
                this.Invalidate(m_DrawRect);
                return;
            }

            double posA = this.GetMarkClientPosX(DrugMark.A);
            double posB = this.GetMarkClientPosX(DrugMark.B);
            if (m_DrugMode == DrugMark.None)
            {
                // Hover here uses only the exact marker column. The wider tab area is handled by
                // the strip above the picture.
                if (e.X == posA)
                {
                    Pic_Wave.Cursor = Cursors.SizeWE;
                }
                else if (e.X == posB)
                {
                    Pic_Wave.Cursor = Cursors.SizeWE;
                }
                else if(m_bSplineMode)
                {
                    Pic_Wave.Cursor = Cursors.Cross;
                }
                else
                {
                    Pic_Wave.Cursor = Cursors.Arrow;
                }
            }
            // Same drag rules as UCtrlMainWave_MouseMove, but e.X is already a picture coordinate.
            // The strip repaint is only queued, not forced.
            double localMarkWidth = this.MarkWidth;

            int nX = (int)ClientPosToAddr(e.X);
            switch (m_DrugMode)
            {
                case DrugMark.A:
                    // In scope mode B opens to 4096 first, so that the new A is not clamped to the
                    // old B. A then keeps the width, as in the strip handler.
                    if (Chk_Scope.Checked)
                    {
                        this.MarkPosB = 4096;
                    }
                    this.MarkPosA = nX;
                    if (Chk_Scope.Checked)
                    {
                        this.MarkPosB = this.MarkPosA + localMarkWidth;
                        if (this.MarkPosB >= 4096)
                        {
                            this.MarkPosA = 4096 - localMarkWidth;
                            this.MarkPosB = 4096;
                        }

                        Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
                        Txt_MarkB1.Text = m_ArbSetting.DataToUnit(WaveDataB);
                    }
                    Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
                    Txt_MarkA1.Text = m_ArbSetting.DataToUnit(WaveDataA);
                    break;
                case DrugMark.B:
                    if (Chk_Scope.Checked)
                    {
                        this.MarkPosA = 0;
                    }
                    this.MarkPosB = nX;
                    if (Chk_Scope.Checked)
                    {
                        this.MarkPosA = this.MarkPosB - localMarkWidth;
                        if (this.MarkPosA <= 0)
                        {
                            this.MarkPosB = localMarkWidth;
                            this.MarkPosA = 0;
                        }

                        Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
                        Txt_MarkA1.Text = m_ArbSetting.DataToUnit(WaveDataA);
                    }

                    Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
                    Txt_MarkB1.Text = m_ArbSetting.DataToUnit(WaveDataB);
                    break;
                default:
                    return;
            }
            Txt_MarkWidth.Text = m_ArbSetting.WidthToUnit(MarkPosA, MarkPosB);
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        /// <summary>
        /// A release always ends a marker drag. In spline mode, a release inside the picture passes
        /// its address, data and the current selection state to UpdateDataGrid, then clears the
        /// state. A release outside leaves m_SpSelect unchanged.
        /// </summary>
        private void Pic_Wave_MouseUp(object sender, MouseEventArgs e)
        {
            m_DrugMode = DrugMark.None;

            if (m_bSplineMode == false)
            {
                return;
            }

            if (e.X < 0 || e.X > Pic_Wave.ClientSize.Width
                    || e.Y < 0 || e.Y > Pic_Wave.ClientSize.Height)
            {
                return;
            }

            double dAddr = ClientPosToAddr(e.X);
            double dData = ClientPosToData(e.Y);
            m_SplineCtrl.UpdateDataGrid(dAddr, dData, m_SpSelect);
            m_SpSelect = SplineSelect.None;

            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        /// <summary>
        /// Commits a typed A position. The text is converted to an address and passed through RInt.
        /// Without scope, a value past B is refused and the old text restored, while a value below
        /// 0 is clamped to 0 by the setter. With scope, the width is kept: with a width of 300,
        /// typing 3900 gives a B of 4200, over 4096, so A becomes 3796 and B 4096.
        /// </summary>
        private void Txt_MarkA0_Leave(object sender, EventArgs e)
        {
            double nData;
            double dPos;
            double dPosB;
            double localMarkWidth;

            nData = m_ArbSetting.RInt(m_ArbSetting.UnitToAddr(Txt_MarkA0.Text));
            if (nData > MarkPosB && Chk_Scope.Checked == false)
            {
                Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
                return;
            }

            if (Chk_Scope.Checked)
            {
                localMarkWidth = MarkWidth;

                dPos = nData;
                dPosB = dPos + localMarkWidth;

                // In scope mode the width is kept. If it would run past 4096, the pair is shifted
                // so that B = 4096. B is first opened to the end, so that A is not clamped to the
                // old B.
                MarkPosB = 4096;
                if (dPosB > 4096)
                {
                    MarkPosA = 4096 - localMarkWidth;
                    MarkPosB = 4096;
                }
                else
                {
                    MarkPosA = dPos;
                    MarkPosB = dPos + localMarkWidth;
                }
                // In scope mode the width text stays as it is, because the width does not change.
                Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);                
            }
            else
            {
                MarkPosA = nData;
                Txt_MarkWidth.Text = m_ArbSetting.WidthToUnit(MarkPosA, MarkPosB);
            }
            // The text is rewritten from the stored value, so the box shows the position after
            // clamping.
            Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
            Txt_MarkA1.Text = m_ArbSetting.DataToUnit(WaveDataA);
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        /// <summary>
        /// Commits a typed B position. Without scope, a value below A is refused and values above
        /// 4096 clamp to 4096. With scope and a width of 300, typing 200 gives A = -100, so the
        /// pair becomes A 0 and B 300; typing 2000 gives A 1700 and B 2000.
        /// </summary>
        private void Txt_MarkB0_Leave(object sender, EventArgs e)
        {
            double dPos;
            double nData = m_ArbSetting.RInt(m_ArbSetting.UnitToAddr(Txt_MarkB0.Text));
            if (nData < MarkPosA && Chk_Scope.Checked == false)
            {
                Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
                return;
            }

            double localMarkWidth;
            if (Chk_Scope.Checked)
            {
                localMarkWidth = MarkWidth;

                // In scope mode the width is kept. If A would drop below 0, the pair is shifted so
                // that A = 0. B is first opened to the end, so that A is not clamped to the old B.
                MarkPosB = 4096;
                dPos = nData - localMarkWidth;
                if (dPos < 0)
                {
                    MarkPosA = 0;
                    MarkPosB = localMarkWidth;
                }
                else
                {
                    MarkPosA = dPos;
                    MarkPosB = nData;
                }

                Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
            }
            else
            {
                MarkPosB = nData;
                Txt_MarkWidth.Text = m_ArbSetting.WidthToUnit(MarkPosA, MarkPosB);
            }
            Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
            Txt_MarkB1.Text = m_ArbSetting.DataToUnit(WaveDataB);
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        /// <summary>
        /// Applies a typed width by moving B only, capped so that B stays at or below 4096. With A
        /// at 3900, typing 500 gives 196 and B 4096. A negative width puts B below A, so the setter
        /// sets B equal to A and the width becomes 0.
        /// </summary>
        private void Txt_MarkWidth_Leave(object sender, EventArgs e)
        {
            double nData = m_ArbSetting.RInt(m_ArbSetting.UnitToAddr(Txt_MarkWidth.Text));

            if (nData > 4096)
            {
                nData = 4096;
            }

            if (MarkPosA + nData > 4096)
            {
                nData = 4096 - MarkPosA;
            }

            MarkPosB = MarkPosA + nData;
            Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
            Txt_MarkWidth.Text = m_ArbSetting.WidthToUnit(MarkPosA, MarkPosB);
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        private void Txt_MarkA0_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each of these key handlers only forwards the key to PressEnterProcess.
            PressEnterProcess(e);
        }

        private void Txt_MarkB0_KeyPress(object sender, KeyPressEventArgs e)
        {
            PressEnterProcess(e);
        }

        private void Txt_MarkWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            PressEnterProcess(e);
        }

        private void Chk_Scope_KeyPress(object sender, KeyPressEventArgs e)
        {
            PressEnterProcess(e);
        }

        private void Cmb_ZoomX_KeyPress(object sender, KeyPressEventArgs e)
        {
            PressEnterProcess(e);
        }

        private void Cmb_ZoomY_KeyPress(object sender, KeyPressEventArgs e)
        {
            PressEnterProcess(e);
        }

        /// <summary>
        /// A zoom change recomputes the window and scroll bar, rewrites the axis labels, then
        /// repaints the picture and the tab strip.
        /// </summary>
        private void Cmb_ZoomX_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbXRatioProcess(Cmb_ZoomX, Scrl_Horizontal);
            SetDispAreaLabel();
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        private void Cmb_ZoomY_SelectedIndexChanged(object sender, EventArgs e)
        {
            CmbYRatioProcess(Cmb_ZoomY, Scrl_Vertical);
            SetDispAreaLabel();
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        private void Scrl_Horizontal_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling moves the window, then relabels and repaints the same way as a zoom
            // change.
            ScrollBar scroll = sender as ScrollBar;
            hScrollProcess(scroll);
            SetDispAreaLabel();
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        private void Scrl_Vertical_ValueChanged(object sender, EventArgs e)
        {
            ScrollBar scroll = sender as ScrollBar;
            vScrollProcess(scroll);
            SetDispAreaLabel();
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }
        #endregion

        #region << Public Method N. >>

        public short GetWaveData(int x)
        {
            // Reads the shown buffer at an integer address with 4096 as the span and casts the
            // result to short.
            return (short)(m_MemManager[m_nDisp].GetWaveData(x, 4096));
        }

        /// <summary>
        /// Reloads the shown buffer and markers from the other buffer first. Each call therefore
        /// starts from whatever CopyWaveData(true) or SetUndoData last stored there, rather than
        /// from the previous result. It stops when the marked width is 0.
        /// </summary>
        public void DrawWave_Elastic(ElasticData Elastic)
        {
            CopyWaveData(false);

            if (MarkWidth <= 0
                || Math.Abs(Elastic.m_dEndX - Elastic.m_dStartX) < 0)
            {
                return;
            }

            // CompWaveX receives the marked span (A and its width) plus the new start and length.
            // The markers are then moved to the new span.
            CompWaveX(Elastic.m_dStartX, Elastic.m_dEndX - Elastic.m_dStartX);

            // The markers are set to the smaller and larger of start and end, so a span entered in
            // reverse still keeps A less than or equal to B. B is first opened to the end, so that
            // A is not clamped to the old B.
            MarkPosB = 4096;
            if (Elastic.m_dStartX <= Elastic.m_dEndX)
            {
                MarkPosA = Elastic.m_dStartX;
            }
            else
            {
                MarkPosA = Elastic.m_dEndX;
            }

            if (Elastic.m_dStartX > Elastic.m_dEndX)
            {
                MarkPosB = Elastic.m_dStartX;
            }
            else
            {
                MarkPosB = Elastic.m_dEndX;
            }

            // m_bFitElse chooses the amplitude-and-offset fit. Otherwise the max/min fit runs only
            // when the two values differ.
            if (Elastic.m_bFitElse)
            {
                CompAmpOffsY(Elastic.m_dAmplitude, Elastic.m_dOffset);
            }
            else
            {
                if (Elastic.m_dWaveMax != Elastic.m_dWaveMin)
                {
                    CompMaxMinY(Elastic.m_dWaveMax, Elastic.m_dWaveMin);
                }
            }

            // Rewrites every marker text from the new positions and repaints.
            SetMarkPosText();
        }

        /// <summary>
        /// Runs a native interpolation over A to B in the shown buffer from the given spline
        /// points. Passing ref to element 0 hands the native code the start of each array, and
        /// nCount says how many points to use. An empty array throws on index 0, and that
        /// exception, like any other, is caught and the repaint skipped.
        /// </summary>
        public void DrawWave_Spline(ref double[] dSplineX, ref double[] dSplineY, int nCount, SplineMode Mode)
        {
            try
            {
                switch (Mode)
                {
                    case SplineMode.Liner:
                        DllFunc.Spline_Hokan_Line(MemHndl,
                                                MarkPosA, MarkPosB,
                                                ref dSplineX[0], ref dSplineY[0], nCount,
                                                4096, 32767);
                        break;
                    case SplineMode.S_Spline:
                        DllFunc.Spline_Hokan_Spline(0, MemHndl,
                                                MarkPosA, MarkPosB,
                                                ref dSplineX[0], ref dSplineY[0], nCount,
                                                4096, 32767);
                        break;
                    // The flag is 2 when the markers cover the whole range from 0 to 4096, and 1
                    // otherwise. S_Spline always passes 0.
                    case SplineMode.C_Spline:
                        int flag = 0;
                        if (MarkPosA == 0 && MarkPosB >= 4096)
                        {
                            flag = 2;
                        }
                        else
                        {
                            flag = 1;
                        }
                        DllFunc.Spline_Hokan_Spline(flag, MemHndl,
                                                MarkPosA, MarkPosB,
                                                ref dSplineX[0], ref dSplineY[0], nCount,
                                                4096, 32767);
                        break;
                }
            }
            catch
            {
                return;
            }
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        /// <summary>
        /// Copies a span from another memory handle into the shown buffer. No undo copy is saved
        /// first.
        /// </summary>
        public void AcceptWaveData(int SrcMemHndl, double dStartX, double dDstStartX, double dLength)
        {
            m_MemManager[m_nDisp].CopyMemory(SrcMemHndl, dStartX, dDstStartX, dLength);
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        /// <summary>
        /// Rewrites the axis labels from the window. In the full view, Top 0 and Bottom 65534 give
        /// a Max of 32767, a Min of -32767 and a centre of 0, and the X labels run from 0 through
        /// 2048 to 4096.
        /// </summary>
        public void SetDispAreaLabel()
        {
            Lbl_StartX.Text = m_ArbSetting.AddrToUnit(DispArea.Left);
            Lbl_EndX.Text = m_ArbSetting.AddrToUnit(DispArea.Right);
            
            Lbl_MaxY.Text = m_ArbSetting.DataToUnit(32767d - DispArea.Top);
            Lbl_MinY.Text = m_ArbSetting.DataToUnit(32767d - DispArea.Bottom);

            double Center;
            // Equal to 32767 minus the midpoint of Top and Bottom.
            Center = 32767d - ((double)DispArea.Bottom - ((double)DispArea.Bottom - (double)DispArea.Top) / 2);
            Lbl_CenterY.Text = m_ArbSetting.DataToUnit(Center);

            Center = (DispArea.Right + DispArea.Left) / 2d;
            Lbl_CenterX.Text = m_ArbSetting.AddrToUnit(Center);
        }

        /// <summary>
        /// Refreshes all five marker texts from the shown pair and the wave values at A and B, then
        /// repaints.
        /// </summary>
        public void SetMarkPosText()
        {

            Txt_MarkA0.Text = m_ArbSetting.AddrToUnit(MarkPosA);
            Txt_MarkA1.Text = m_ArbSetting.DataToUnit(WaveDataA);
            Txt_MarkB0.Text = m_ArbSetting.AddrToUnit(MarkPosB);
            Txt_MarkB1.Text = m_ArbSetting.DataToUnit(WaveDataB);
            
            Txt_MarkWidth.Text = m_ArbSetting.WidthToUnit(MarkPosA, MarkPosB);
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        /// <summary>
        /// Undo works by swapping which of the two buffers is shown, so a second undo swaps back.
        /// Default turns into Cancel and any other state turns into Default, so the owning form can
        /// tell an undo from a redo.
        /// </summary>
        public void EditUndoClickProcess()
        {
            m_nDisp = 1 - m_nDisp;
            if (m_UndoState == Undo.Default)
            {
                UndoFlag = Undo.Cancel;
            }
            else
            {
                UndoFlag = Undo.Default;
            }

            // m_MarkPos is indexed by m_nDisp too, so the texts now show the pair that belongs to
            // the newly shown buffer.
            SetMarkPosText();
        }

        /// <summary>
        /// The marked span goes to the clipboard before it is deleted. The delete saves the undo
        /// copy itself.
        /// </summary>
        public void EditCutClickProcess()
        {
            SetClipBoard();
            EditDeleteClickProcess();
        }

        /// <summary>
        /// Saves the shown buffer to the undo side and sets Default, then puts the span from A to B
        /// on the clipboard.
        /// </summary>
        public void EditCopyClickProcess()
        {
            SetUndoData();
            SetClipBoard();
        }

        /// <summary>
        /// GetClipBoard works at A, and the length it returns sets B. The B setter caps B at 4096.
        /// </summary>
        public void EditPasteClickProcess()
        {
            SetUndoData();

            int nLength = 0;
            GetClipBoard(ref nLength);
            MarkPosB = MarkPosA + nLength;

            SetMarkPosText();
        }

        /// <summary>
        /// Deletes the width from A to B in the shown buffer and collapses B onto A, leaving a
        /// width of 0.
        /// </summary>
        public void EditDeleteClickProcess()
        {
            SetUndoData();

            m_MemManager[m_nDisp].DeleteWave(MarkPosA, MarkWidth, 4096);
            MarkPosB = MarkPosA;

            SetMarkPosText();
        }

        /// <summary>
        /// ScopeMax and ScopeMin differ only in the flag given to GetMaxMin: 1 here and 0 there.
        /// </summary>
        public double ScopeMax(double dStartX, double dLength)
        {
            return m_MemManager[m_nDisp].GetMaxMin(dStartX, dLength, 1);
        }

        public double ScopeMin(double dStartX, double dLength)
        {
            return m_MemManager[m_nDisp].GetMaxMin(dStartX, dLength, 0);
        }

        /// <summary>
        /// Copies the 4096-address span of the shown buffer into the other buffer and sets Default.
        /// The other buffer's markers are left as they were.
        /// </summary>
        public void SetUndoData()
        {
            m_MemManager[1 - m_nDisp].CopyMemory(MemHndl, 0, 0, 4096);
            UndoFlag = Undo.Default;
        }

        /// <summary>
        /// When true, saves the shown buffer and its markers to the other side. When false, copies
        /// them back from the other side.
        /// </summary>
        public void CopyWaveData(bool bToUndo)
        {
            if (bToUndo)
            {
                m_MemManager[1 - m_nDisp].CopyMemory(m_MemManager[m_nDisp].GetMemHndl(), 0, 0, 4096);
                // The fields are written directly, so the saved pair is copied as it is.
                m_MarkPos[1 - m_nDisp].addrA = MarkPosA;
                m_MarkPos[1 - m_nDisp].addrB = MarkPosB;
            }
            else
            {
                m_MemManager[m_nDisp].CopyMemory(m_MemManager[1 - m_nDisp].GetMemHndl(), 0, 0, 4096);
                // The saved pair is written back as it was saved. Through the setters, each
                // marker would be clamped against the other marker's current place.
                m_MarkPos[m_nDisp].addrA = m_MarkPos[1 - m_nDisp].addrA;
                m_MarkPos[m_nDisp].addrB = m_MarkPos[1 - m_nDisp].addrB;
            }
        }

        /// <summary>
        /// Must run before the control loads, because Load and every unit conversion use these two
        /// references.
        /// </summary>
        public void SetReference(ArbSetting ArbSet, UCtrlSpline Ctrl)
        {
            m_ArbSetting = ArbSet;
            m_SplineCtrl = Ctrl;
        }

        /// <summary>
        /// Repaints the picture at once and queues a repaint of the tab strip.
        /// </summary>
        public void PictRedraw() {
            Pic_Wave.Refresh();
            this.Invalidate(m_DrawRect);
        }

        #endregion

        #region << PrivateMethod N. >>

        /// <summary>
        /// The same left-button marker test as in Pic_Wave_MouseDown, without the focus change or
        /// the spline handling. With B at pixel 300, x 300 to 310 at y ≤ 10 picks B.
        /// </summary>
        private void MouseDownProcess(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            double posA = this.GetMarkClientPosX(DrugMark.A);
            double posB = this.GetMarkClientPosX(DrugMark.B);
            if (e.X == posA || (e.X <= posA && e.X >= posA - 10 && e.Y <= 10))
            {
                m_DrugMode = DrugMark.A;
            }
            else if (e.X == posB || (e.X >= posB && e.X <= posB + 10 && e.Y <= 10))
            {
                m_DrugMode = DrugMark.B;
            }
            else
            {
                m_DrugMode = DrugMark.None;
            }
        }

        /// <summary>
        /// Bounds are checked against this control's client size. It returns true only when a
        /// dragged marker moved, and false when out of bounds or when nothing is being dragged.
        /// </summary>
        private bool MouseMoveProcess(bool bScopeCheck, MouseEventArgs e)
        {
            if (e.X < 0 || e.X > this.ClientSize.Width
                    || e.Y < 0 || e.Y > this.ClientSize.Height)
            {
                return false;
            }

            double posA = this.GetMarkClientPosX(DrugMark.A);
            double posB = this.GetMarkClientPosX(DrugMark.B);
            if (m_DrugMode == DrugMark.None)
            {
                if (e.X == posA || (e.X <= posA && e.X >= posA - 10 && e.Y <= 10))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else if (e.X == posB || (e.X >= posB && e.X <= posB + 10 && e.Y <= 10))
                {
                    this.Cursor = Cursors.SizeWE;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                }
            }

            double localMarkWidth = this.MarkWidth;

            int nX = (int)ClientPosToAddr(e.X);
            switch (m_DrugMode)
            {
                case DrugMark.A:
                    this.MarkPosA = nX;
                    if (bScopeCheck)
                    {
                        this.MarkPosB = this.MarkPosA + localMarkWidth;
                        if (this.MarkPosB >= 4096)
                        {
                            this.MarkPosA = 4096 - MarkWidth;
                            this.MarkPosB = 4096;
                        }
                    }

                    break;

                case DrugMark.B:
                    this.MarkPosB = nX;
                    if (bScopeCheck)
                    {
                        this.MarkPosA = this.MarkPosB + localMarkWidth;
                        if (this.MarkPosA <= 0)
                        {
                            this.MarkPosB = localMarkWidth;
                            this.MarkPosA = 0;
                        }
                    }

                    break;
                default:
                    return false;
            }

            // Refresh repaints the control and its children at once before the strip is
            // invalidated.
            this.Refresh();
            this.Invalidate(m_DrawRect);
            return true;
        }

        private void MouseUpProcess()
        {
            m_DrugMode = DrugMark.None;
        }

        /// <summary>
        /// Draws the grid first so the wave lies over it. The wave is drawn by native code through
        /// the device context. The spline and the markers are drawn with GDI+ only after
        /// ReleaseHdc, because the Graphics cannot be used while its HDC is held. The spline runs
        /// in finally, so it is drawn even when the native drawing throws, but the catch then
        /// returns before the markers are drawn.
        /// </summary>
        private void DrawWave_Main(Graphics Grph)
        {
            if (m_bDrawGrid)
            {
                DrawGrid(Grph);
            }

            IntPtr TempPtr = IntPtr.Zero;
            IntPtr dPen = IntPtr.Zero;

            try
            {
                TempPtr = Grph.GetHdc();
                dPen = DllFunc.CreatePen(0, 1, 0xFF0000);

                // The native pen is selected for W_DrawWave2 and the previous pen is put back
                // afterwards, so the device context leaves as it came.
                IntPtr hOldPen = DllFunc.SelectObject(TempPtr, dPen);

                // W_DrawWave2 receives the window and the picture's client size, and maps the
                // window onto those pixels itself.
                DllFunc.W_DrawWave2(TempPtr,
                                    m_MemManager[m_nDisp].GetMemHndl(),
                                    m_DispArea.X, m_DispArea.Y,
                                    m_DispArea.Width, m_DispArea.Height,
                                    Pic_Wave.ClientSize.Width, Pic_Wave.ClientSize.Height);

                DllFunc.SelectObject(TempPtr, hOldPen);
            }
            catch
            {
                return;
            }
            finally
            {
                DllFunc.DeleteObject(dPen);
                Grph.ReleaseHdc(TempPtr);

                if (m_bSplineMode)
                {
                    DrawSpline(Grph);
                }
            }

            DrawMarker(Grph);
        }

        /// <summary>
        /// B is drawn before A, so A's line is on top where the two meet. A marker outside the
        /// visible range is not drawn.
        /// </summary>
        private void DrawMarker(Graphics Grph)
        {
            double posx;
            Pen markerAPen, markerBPen;
            if (m_MarkPos[m_nDisp].addrB >= m_DispArea.Left && m_MarkPos[m_nDisp].addrB <= m_DispArea.Right)
            {
                posx = GetMarkClientPosX(DrugMark.B);
                // A marker at the right end still shows. In a 500-pixel picture showing 0 to 4096,
                // a marker at 4096 maps to 500 and is drawn at 499.
                if ((int)posx >= Pic_Wave.ClientSize.Width)
                {
                    posx = Pic_Wave.ClientSize.Width - 1;
                }

                markerBPen = new Pen(m_ColorB);
                try
                {
                    Grph.DrawLine(markerBPen, (float)posx, 0, (float)posx, Pic_Wave.ClientSize.Height);
                }
                finally
                {
                    if (markerBPen != null)
                    {
                        markerBPen.Dispose();
                    }
                }
            }

            if (m_MarkPos[m_nDisp].addrA >= m_DispArea.Left && m_MarkPos[m_nDisp].addrA <= m_DispArea.Right)
            {
                posx = GetMarkClientPosX(DrugMark.A);
                if ((int)posx >= Pic_Wave.ClientSize.Width)
                {
                    posx = Pic_Wave.ClientSize.Width - 1;
                }

                markerAPen = new Pen(m_ColorA);
                try
                {
                    Grph.DrawLine(markerAPen, (float)posx, 0, (float)posx, Pic_Wave.ClientSize.Height);
                }
                finally
                {
                    if (markerAPen != null)
                    {
                        markerAPen.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the inner lines at equal spacing. With a height of 400 and 8 divisions, horizontal
        /// lines fall at y 50, 100 up to 350. With a width of 500 and 10 divisions, vertical lines
        /// fall at x 50 up to 450. The same pen is reused by changing its colour.
        /// </summary>
        private void DrawGrid(Graphics Grph)
        {
            float posx = 0;
            float posy;
            float Right = Pic_Wave.ClientSize.Width;

            Pen pen = new Pen(m_YColor, 1.5f);
            //横方向
            try
            {
                for (int i = 1; i < m_nYGridCount; ++i)
                {
                    posy = (float)((double)Pic_Wave.ClientSize.Height / m_nYGridCount * i);

                    Grph.DrawLine(pen, posx, posy, Right, posy);
                }

                posy = 0;
                float Bottom = Pic_Wave.ClientSize.Height;

                pen.Color = m_XColor;

                //縦方向
                for (int i = 1; i < m_nXGridCount; ++i)
                {
                    posx = (float)((double)Pic_Wave.ClientSize.Width / m_nXGridCount * i);

                    Grph.DrawLine(pen, posx, posy, posx, Bottom);
                }

                // With an even count the middle vertical line is drawn again in the centre colour,
                // at the width halved by integer division.
                if (m_nXGridCount % 2 == 0)
                {
                    pen.Color = m_XCenterColor;

                    posx = Pic_Wave.ClientSize.Width / 2;
                    Grph.DrawLine(pen, posx, posy, posx, Bottom);
                }
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
            }

            // The horizontal centre line is always drawn last, in the Y centre colour, at the
            // height halved by integer division, so an odd height rounds down.
            Pen centerPen = new Pen(m_YCenterColor, 1.5f);
            posy = Pic_Wave.ClientSize.Height/2;
            Grph.DrawLine(centerPen, 0, posy, Pic_Wave.ClientSize.Width, posy);
            centerPen.Dispose();
        }

        /// <summary>
        /// Draws each spline point as a small cross, 3 pixels to one side and 4 to the other. The
        /// point at SplineIndex is drawn in red. Points outside the window are skipped; the visible
        /// data range is 32767 - Bottom up to 32767 - Top. In a 500×400 picture showing the full
        /// range, a point at address 1024 and data 0 lands at x 125, y 200.
        /// </summary>
        private void DrawSpline(Graphics Grph)
        {
            double[] SplineDataX = m_SplineCtrl.SplineDataX;
            double[] SplineDataY = m_SplineCtrl.SplineDataY;
            int nCount = m_SplineCtrl.SplineCount;

            Pen penLine = new Pen(Color.Aqua);
            Pen penSelect = new Pen(Color.Red);

            try
            {
                for (int i = 0; i < nCount; ++i)
                {
                    if (SplineDataX[i] < m_DispArea.Left || SplineDataX[i] > m_DispArea.Right
                        || SplineDataY[i] > 32767 - m_DispArea.Top
                        || SplineDataY[i] < System.Math.Abs(-32767) - m_DispArea.Bottom)
                    {
                        continue;
                    }

                    // Both coordinates pass through RInt before the integer cast.
                    int x = (int)m_ArbSetting.RInt(AddrToClientPos(SplineDataX[i]));
                    int y = (int)m_ArbSetting.RInt(DataToClientPos(SplineDataY[i]));

                    if (i == m_SplineCtrl.SplineIndex)
                    {
                        Grph.DrawLine(penSelect, x, y - 3, x, y + 4);
                        Grph.DrawLine(penSelect, x - 3, y, x + 4, y);
                    }
                    else
                    {
                        Grph.DrawLine(penLine, x, y - 3, x, y + 4);
                        Grph.DrawLine(penLine, x - 3, y, x + 4, y);
                    }
                }
            }
            finally
            {
                if (penSelect != null)
                {
                    penSelect.Dispose();
                    penSelect = null;
                }
                if (penLine != null)
                {
                    penLine.Dispose();
                    penLine = null;
                }
            }
        }

        /// <summary>
        /// Returns -1 when no setting is given. Otherwise it scales the marker's offset from the
        /// window's left edge by pixels per address and passes the result through Ceil. A 500-pixel
        /// picture showing 0 to 4096 with a marker at 1000 gives 122.07 before Ceil. Markers
        /// outside the window can map outside the picture, so callers draw only markers inside the
        /// visible range.
        /// </summary>
        private double GetMarkClientPosX(DrugMark SelMarker)
        {
            if (m_ArbSetting == null)
            {
                return -1;
            }

            double pos;
            double getmarkpos = 0;
            switch (SelMarker)
            {
                case DrugMark.A:
                    getmarkpos = m_MarkPos[m_nDisp].addrA;
                    break;
                case DrugMark.B:
                    getmarkpos = m_MarkPos[m_nDisp].addrB;
                    break;
            }
            pos = (double)Pic_Wave.ClientSize.Width / m_DispArea.Width;
            pos = m_ArbSetting.Ceil(pos * (getmarkpos - m_DispArea.Left));

            // A marker at or past the last column is moved back by one pixel so that it stays
            // visible.
            if ((int)pos >= Pic_Wave.ClientSize.Width)
            {
                --pos;
            }

            return pos;
        }

        /// <summary>
        /// Maps a picture x to an address, clamped to the window. Zoomed 4× at X 1024 in a
        /// 500-pixel picture, the ratio is 2.048, so x 250 gives 512 + 1024 = 1536.
        /// </summary>
        private double ClientPosToAddr(int nCurX)
        {
            double RatioX = (double)m_DispArea.Width / (double)Pic_Wave.ClientSize.Width;
            double dAddr = RatioX * nCurX + m_DispArea.Left;

            if (dAddr <= m_DispArea.Left)
            {
                dAddr = m_DispArea.Left;
            }
            else if (dAddr >= m_DispArea.Right)
            {
                dAddr = m_DispArea.Right;
            }

            return dAddr;
        }

        /// <summary>
        /// Maps a picture y to a data value, with 0 at the top meaning 32767 - Top, clamped to
        /// ±32767. In the full view on a 400-pixel picture the ratio is 163.835, so y 100 gives
        /// 32767 - 16383.5 = 16383.5.
        /// </summary>
        private double ClientPosToData(int nCurY)
        {
            double dMax = 32767;
            double RatioY = (double)m_DispArea.Height / (double)Pic_Wave.ClientSize.Height;
            double dData = dMax - (RatioY * nCurY + m_DispArea.Top);

            if (dData <= -dMax)
            {
                dData = -dMax;
            }
            else if (dData >= dMax)
            {
                dData = dMax;
            }

            return dData;
        }

        /// <summary>
        /// The inverse of ClientPosToAddr, with no clamping, so addresses outside the window give
        /// pixels outside the picture.
        /// </summary>
        public double AddrToClientPos(double dAddr)
        {
            double RatioX = (double)(Pic_Wave.ClientSize.Width)  / (double)m_DispArea.Width;
            return RatioX * (dAddr - m_DispArea.Left);
        }

        /// <summary>
        /// The inverse of ClientPosToData, also unclamped. In the full view on 400 pixels, data 0
        /// gives (32767 - 0) × 400 / 65534 = 200.
        /// </summary>
        public double DataToClientPos(double dData)
        {
            double dMax = 32767;
            double RatioY = (double)Pic_Wave.ClientSize.Height / (double)m_DispArea.Height;

            double dTmp = dMax - dData - m_DispArea.Top;
            return (dTmp * RatioY);
        }

        private void SetResolution()
        {
            m_nResolutionX = 1;
        }

        /// <summary>
        /// Does nothing if the position has not changed. Otherwise it moves the window to the
        /// scroll value and resets the width from the zoom. At ratio 4 the width is 1024. With
        /// Maximum 4095 and LargeChange 1024, the largest value a user can reach is 4095 - 1024 + 1
        /// = 3072, so Right tops out at 4096.
        /// </summary>
        private void hScrollProcess(ScrollBar Scroll)
        {
            if (Scroll.Value == m_DispArea.X / m_nResolutionX)
            {
                return;
            }

            m_DispArea.X = Scroll.Value * m_nResolutionX;
            m_DispArea.Width = 4096 / m_nRatioX;
        }

        /// <summary>
        /// The Height is worked out with integer division first: at ratio 4, 65536 / 4 = 16384, so
        /// the Height is 16383.
        /// </summary>
        private void vScrollProcess(ScrollBar Scroll)
        {
            if (Scroll.Value == m_DispArea.Top)
            {
                return;
            }

            m_DispArea.Y = Scroll.Value;
            m_DispArea.Height = (int)m_ArbSetting.RInt(65536 / m_nRatioY) - 1;
        }

        /// <summary>
        /// At ratio 1 the scroll bar is disabled and the full width shown. Otherwise the width is
        /// 4096 / ratio / resolution, with ratio 8 giving 512, and LargeChange is set to that width
        /// so the thumb matches the view. The window starts at the current scroll value. Assigning
        /// Value can raise ValueChanged and run hScrollProcess, and the window is assigned again
        /// afterwards.
        /// </summary>
        private void CmbXRatioProcess(ComboBox Combo, ScrollBar Scroll)
        {
            ChangeXRatio(Combo.SelectedIndex);
            if (m_nRatioX == 1)
            {
                Scroll.Value = 0;
                Scroll.Enabled = false;
                m_DispArea.X = 0;
                m_DispArea.Width = 4096;
            }
            else
            {
                int localAreaWidth = 4096 / m_nRatioX / m_nResolutionX;
                Scroll.Enabled = true;
                Scroll.Maximum = 4095;
                Scroll.LargeChange = localAreaWidth;
                m_DispArea.X = Scroll.Value * m_nResolutionX;
                m_DispArea.Width = localAreaWidth;
            }
        }

        /// <summary>
        /// Works like the X version, with the window height at 65534 / ratio. At a zero scroll
        /// position the view starts at 16383 minus half the new height. Otherwise it keeps the
        /// current view's middle. From Top 8192 and Bottom 24575, moving to ratio 8 gives a middle
        /// of 8192 + 8191 = 16383, so NewPos is 16383 - 4095 = 12288. A view scrolled fully to the
        /// top also has value 0 and takes the first branch.
        /// </summary>
        private void CmbYRatioProcess(ComboBox Combo, ScrollBar Scroll)
        {
            ChangeYRatio(Combo.SelectedIndex);
            if (m_nRatioY == 1)
            {
                Scroll.Value = 0;
                Scroll.Maximum = 32767;
                Scroll.Enabled = false;
                m_DispArea.Y = 0;
                m_DispArea.Height = 65534;
            }
            else
            {
                int localAreaHeight = 65534 / m_nRatioY;

                Scroll.Enabled = true;
                Scroll.Maximum = 65533;
                Scroll.LargeChange = localAreaHeight;
                if (Scroll.Value == 0) // 初めてズームした時は中央に表示する
                {
                    Scroll.Value = 16383 - localAreaHeight / 2;
                }
                else
                {
                    double posCenter = m_DispArea.Top + ((m_DispArea.Bottom - m_DispArea.Top) / 2);
                    int NewPos = (int)posCenter - (localAreaHeight / 2);
                    if (NewPos > Scroll.Maximum)
                    {
                        Scroll.Value = Scroll.Maximum;
                    }
                    else if (NewPos < 0)
                    {
                        Scroll.Value = 0;
                    }
                    else
                    {
                        Scroll.Value = NewPos;
                    }
                }

                m_DispArea.Y = Scroll.Value;
                m_DispArea.Height = (int)m_ArbSetting.RInt(65536 / m_nRatioY) - 1;
            }
        }

        private void ChangeXRatio(int nRatio)
        {
            m_nRatioX = (int)Math.Pow(2, nRatio);
        }

        private void ChangeYRatio(int nRatio)
        {
            m_nRatioY = (int)Math.Pow(2, nRatio);
        }

        /// <summary>
        /// Enter moves the focus like Tab, and Shift+Enter moves it backwards. Leaving a marker
        /// text box raises its Leave handler, which commits the typed value.
        /// </summary>
        private void PressEnterProcess(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (Control.ModifierKeys == Keys.Shift)
                {
                    this.ProcessTabKey(false);
                }
                else
                {
                    this.ProcessTabKey(true);
                }
            }
        }

        /// <summary>
        /// These three helpers pass the marked span (A and its width) of the shown buffer to
        /// MemoryManager and return its result as they get it. DrawWave_Elastic does not use the
        /// result.
        /// </summary>
        private int  CompWaveX(double dStartX, double dLength)
        {
            return m_MemManager[m_nDisp].CompWaveX(MarkPosA, MarkWidth, 4096, dStartX, dLength);
        }

        private int CompMaxMinY(double dMax, double dMin)
        {
            return m_MemManager[m_nDisp].CompMaxMinY(MarkPosA, MarkWidth, dMax, dMin);
        }

        private int CompAmpOffsY(double dAmp, double dOffs)
        {
            return m_MemManager[m_nDisp].CompAmpOffsY(MarkPosA, MarkWidth, dAmp, dOffs);
        }

        /// <summary>
        /// Only the unit labels change. Marker texts and axis labels keep their old text until they
        /// are next rewritten.
        /// </summary>
        private void OnUnitChange()
        {
            if (m_ArbSetting == null)
            {
                return;
            }

            Lbl_UnitX1.Text = m_ArbSetting.CurrentUnitX;
            Lbl_UnitX2.Text = m_ArbSetting.CurrentUnitX;
            Lbl_UnitY1.Text = m_ArbSetting.CurrentUnitY;
            Lbl_UnitY2.Text = m_ArbSetting.CurrentUnitY;
        }
        #endregion


        #region << Print IO >>

        /// <summary>
        /// Prints only after the dialog returns OK. StandardPrintController prints without the
        /// progress dialog that PrintDocument shows by default.
        /// </summary>
        public void PrintWave()
        {
            using (PrintDialog dlg = new PrintDialog())
            {
                using (PrintDocument pd = new PrintDocument())
                {
                    dlg.Document = pd;
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    pd.PrintController = new StandardPrintController();
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                    pd.Print();
                }
            }
        }

        /// <summary>
        /// Draws the wave of the current window into a 4096-pixel-wide bitmap with a border and a
        /// middle line, using the same native routine as the screen. It then scales the bitmap onto
        /// the page at the margin width and half that width in height, below a line of text. The
        /// axis labels are drawn beside and below it, and the output is always a single page.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Bitmap bitmap = new Bitmap(4096, 2048 + (int)m_Font.SizeInPoints))
            {
                using (Graphics graph = Graphics.FromImage(bitmap))
                {
                    graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

                    IntPtr TmpPtr = IntPtr.Zero;
                    IntPtr dotPen = IntPtr.Zero;
                    IntPtr dPen = IntPtr.Zero;

                    try
                    {
                        // Two native pens are made. Selecting dotPen first captures the original
                        // pen, then dPen replaces it for W_DrawWave2. Restoring hOldPen deselects
                        // both pens before they are deleted in finally.
                        dotPen = DllFunc.CreatePen(0, 1, 0);
                        dPen = DllFunc.CreatePen(0, 1, 0xFF0000);

                        using (Pen dotpen = new Pen(Color.Black, 1.0f))
                        {
                            graph.DrawRectangle(dotpen, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                            graph.DrawLine(dotpen, 0, bitmap.Height / 2, bitmap.Width, bitmap.Height / 2);
                        }

                        TmpPtr = graph.GetHdc();
                        IntPtr hOldPen = DllFunc.SelectObject(TmpPtr, dotPen);
                        DllFunc.SelectObject(TmpPtr, dPen);
                        // The bitmap's size is passed as the target size, so the window fills the
                        // whole bitmap.
                        DllFunc.W_DrawWave2(TmpPtr,
                                    m_MemManager[m_nDisp].GetMemHndl(),
                                    m_DispArea.X, m_DispArea.Y,
                                    m_DispArea.Width, m_DispArea.Height,
                                    bitmap.Width, bitmap.Height);
                        DllFunc.SelectObject(TmpPtr, hOldPen);
                    }
                    catch
                    {
                        e.HasMorePages = false;
                        return;
                    }
                    finally
                    {
                        // Each handle is released only if it was obtained, and errors during
                        // cleanup are ignored.
                        try
                        {
                            if (dotPen != IntPtr.Zero)
                            {
                                DllFunc.DeleteObject(dotPen);
                            }
                            if (dPen != IntPtr.Zero)
                            {
                                DllFunc.DeleteObject(dPen);
                            }
                            if (TmpPtr != IntPtr.Zero)
                            {
                                graph.ReleaseHdc(TmpPtr);
                            }
                        }
                        catch
                        {
                        }
                    }

                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // The target height is half the margin width, roughly the bitmap's proportions
                    // of 4096 by about 2058.
                    e.Graphics.DrawImage(bitmap,
                                        e.MarginBounds.X,
                                        e.MarginBounds.Y + m_Font.GetHeight() + 2,
                                        e.MarginBounds.Width,
                                        e.MarginBounds.Width / 2);
                }
                // print others
                {
                    // Y labels run down the left edge: Max at the top of the image, Center a
                    // quarter of the margin width lower, and Min one font height above the image
                    // bottom. The X labels sit below the image, with Start at the left and Center
                    // centred on its measured width.
                    int x, y;
                    try
                    {
                        x = e.MarginBounds.X;
                        y = e.MarginBounds.Y + (int)m_Font.GetHeight() + 2;
                        e.Graphics.DrawString(m_ArbSetting.CurrentUnitY,
                                                m_Font, m_Brush,
                                                x, e.MarginBounds.Y);
                        e.Graphics.DrawString(Lbl_MaxY.Text,
                                                m_Font, m_Brush,
                                                x, y);
                        e.Graphics.DrawString(Lbl_CenterY.Text,
                                                m_Font, m_Brush,
                                                x, y + e.MarginBounds.Width / 2 / 2);
                        e.Graphics.DrawString(Lbl_MinY.Text,
                                                m_Font, m_Brush,
                                                x, y + e.MarginBounds.Width / 2 - (int)m_Font.GetHeight());

                        x = e.MarginBounds.X;
                        y = e.MarginBounds.Y + e.MarginBounds.Width / 2 + (int)m_Font.GetHeight() + 2;
                        e.Graphics.DrawString(Lbl_StartX.Text,
                                                m_Font, m_Brush,
                                                x, y);
                        e.Graphics.DrawString(Lbl_CenterX.Text,
                                                m_Font, m_Brush,
                                                x + e.MarginBounds.Width / 2 - (int)(e.Graphics.MeasureString(Lbl_CenterX.Text, m_Font).Width / 2),
                                                y);
                        e.Graphics.DrawString(Lbl_EndX.Text,
                                                m_Font, m_Brush,
                                                x + e.MarginBounds.Width - (int)e.Graphics.MeasureString(Lbl_CenterX.Text, m_Font).Width,
                                                y);
                        e.Graphics.DrawString(m_ArbSetting.CurrentUnitX,
                                                m_Font, m_Brush,
                                                x + e.MarginBounds.Width - (int)e.Graphics.MeasureString(m_ArbSetting.CurrentUnitY, m_Font).Width,
                                                y + (int)m_Font.GetHeight());
                    }
                    catch
                    {
                        e.HasMorePages = false;
                        return;
                    }

                    e.HasMorePages = false;
                }
            }
        }

        #endregion

        #region <<<< Copy & Paste >>>>

        private void SetClipBoard()
        {
            // Puts the span from A to B of the shown buffer on the clipboard, with the window
            // handle, A and the width cast to int.
            m_MemManager[m_nDisp].SetClipBoard((int)Handle,
                                                (int)MarkPosA, (int)MarkWidth);
        }

        private void GetClipBoard(ref int nLength)
        {
            // Reads the clipboard into the shown buffer at A. nLength returns the length written,
            // and EditPasteClickProcess uses it to place B.
            m_MemManager[m_nDisp].GetClipBoard((int)Handle,
                                                (int)MarkPosA, (int)MarkWidth,
                                                4096,
                                                ref nLength);
        }

        #endregion

        /// <summary>
        /// One A/B pair. A new pair starts at A 0 and B 4096, which marks the full range.
        /// </summary>
        private class Marker
        {
            public double addrA;
            public double addrB;

            public Marker()
            {
                addrA = 0;
                addrB = 4096;
            }
        }
    }
}
