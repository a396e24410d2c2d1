/*
 * Lets the user stretch a marked section of the main wave control's waveform. The X fields set the
 * section's start and end, and the Y fields set its target max, min, amplitude and offset. Every
 * value lives in one ElasticData object, reached through the E-prefixed properties. Each accepted
 * change hands that same object to DrawWave_Elastic on the main wave control for redrawing.
 * SetReference must supply the ArbSetting and UCtrlMainWave before the panel is shown; on becoming
 * visible the panel copies the wave data, reads the marked section's range and records undo data.
 * OK keeps the result and Cancel copies the saved data back, and both then invoke m_CloseBtnHdr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MainWaveControl;
using DataArbMain;
using ArbMain;

namespace ElasticControl
{
    /// <summary>
    /// MainWave에서 커브 변형 하는 UserControl 
    /// </summary>
    public class UCtrlElastic : UserControl
    {
        /// <summary>
        /// arb setting 
        /// </summary>
        private ArbSetting m_ArbSetting = null;
        /// <summary>
        /// MainWaveControl 
        /// </summary>
        private UCtrlMainWave m_MainWaveCtrl = null;
        /// <summary>
        /// UCtrlElastic 에서 변형한 파형 정보 
        /// </summary>
        private ElasticData m_ElasticData = new ElasticData();
        /// <summary>
        /// Elastic창을 닫을 때 호출하는 핸들러 
        /// </summary>
        public UCtrlButtonHdrInfo m_CloseBtnHdr = null;
        /// <summary>
        /// X 텍스트창 배열
        /// </summary>
        private TextBox[] Txt_X;
        /// <summary>
        /// Y 텍스트창 배열
        /// </summary>
        private TextBox[] Txt_Y;

        /// <summary>
        /// Designer component container; it is disposed only when Dispose runs with disposing true
        /// and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CustomControl.CustomButton Btn_Cancel;
        private CustomControl.CustomButton Btn_OK;
        private System.Windows.Forms.GroupBox Grp_y;
        private CustomControl.CustomButton Btn_FitPeak;
        private CustomControl.CustomButton Btn_FitAmp;
        private System.Windows.Forms.Label Lbl_Offs;
        private System.Windows.Forms.RadioButton Radio_AmpOffs;
        private System.Windows.Forms.Label Lbl_Amp;
        private System.Windows.Forms.RadioButton Radio_MaxMin;
        private System.Windows.Forms.Label Lbl_Min;
        private System.Windows.Forms.TextBox Txt_Y3;
        private System.Windows.Forms.Label Lbl_Max;
        private System.Windows.Forms.TextBox Txt_Y4;
        private System.Windows.Forms.TextBox Txt_Y2;
        private System.Windows.Forms.TextBox Txt_Y1;
        private System.Windows.Forms.GroupBox Grp_X;
        private CustomControl.CustomButton Btn_FitLength;
        private System.Windows.Forms.Label Lbl_X4;
        private System.Windows.Forms.Label Lbl_X2;
        private System.Windows.Forms.Label Lbl_X3;
        private System.Windows.Forms.Label Lbl_X1;
        private System.Windows.Forms.TextBox Txt_X2;
        private System.Windows.Forms.TextBox Txt_X4;
        private System.Windows.Forms.TextBox Txt_X3;
        private System.Windows.Forms.TextBox Txt_X1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// 엘라스틱 맥스값
        /// </summary>
        public double EWaveMax
        {
            // These properties read and write fields of m_ElasticData directly, so whatever is set
            // here is exactly what DrawWave_Elastic receives on the next redraw.
            get { return m_ElasticData.m_dWaveMax; }
            set { m_ElasticData.m_dWaveMax = value; }
        }
        /// <summary>
        /// 엘라스틱 민 값
        /// </summary>
        public double EWaveMin
        {
            get { return m_ElasticData.m_dWaveMin; }
            set { m_ElasticData.m_dWaveMin = value; }
        }
        /// <summary>
        /// 엘라스틱 시작 pos 
        /// </summary>
        public double EStartX
        {
            get { return m_ElasticData.m_dStartX; }
            set { m_ElasticData.m_dStartX = value; }
        }
        /// <summary>
        /// 엘라스틱 끝 pos 
        /// </summary>
        public double EEndX
        {
            get { return m_ElasticData.m_dEndX; }
            set { m_ElasticData.m_dEndX = value; }
        }
        /// <summary>
        /// 엘라스틱 amp. 값 
        /// </summary>
        public double EAmplitude
        {
            get { return m_ElasticData.m_dAmplitude; }
            set { m_ElasticData.m_dAmplitude = value; }
        }
        /// <summary>
        /// 엘라스틱 offset 값
        /// </summary>
        public double EOffset
        {
            get { return m_ElasticData.m_dOffset; }
            set { m_ElasticData.m_dOffset = value; }
        }
        /// <summary>
        /// 엘라스틱 핏 대상 
        /// </summary>
        public bool FitElse
        {
            get { return m_ElasticData.m_bFitElse; }
            set { m_ElasticData.m_bFitElse = value; }
        }
        
        /// <summary>
        /// UCtrlElastic 컨트롤 생성자
        /// </summary>
        public UCtrlElastic()
        {
            InitializeComponent();
            #region txt array 
            // The arrays map index to box, and the Leave handlers use that index: X index 0 is
            // start and 1 is end; Y indices 0 to 3 are max, min, amplitude and offset.
            TextBox[] _txt_x = { Txt_X1, Txt_X2, Txt_X3, Txt_X4 };
            Txt_X = _txt_x;
            TextBox[] _txt_y = { Txt_Y1, Txt_Y2, Txt_Y3, Txt_Y4 };
            Txt_Y = _txt_y;
            #endregion
            #region event handling 
            // Only the first two X boxes get handlers, because Txt_X3 and Txt_X4 are read-only,
            // are skipped by Tab, and only display wave values.
            Txt_X[0].Leave += new EventHandler(Txt_X_Leave);
            Txt_X[0].KeyPress += new KeyPressEventHandler(Txt_X_KeyPress);
            Txt_X[1].Leave += new EventHandler(Txt_X_Leave);
            Txt_X[1].KeyPress += new KeyPressEventHandler(Txt_X_KeyPress);
            for (int i = 0; i < Txt_Y.Length; i++)
            {
                Txt_Y[i].Leave += new EventHandler(Txt_Y_Leave);
                Txt_Y[i].KeyPress += new KeyPressEventHandler(Txt_Y_KeyPress); 
            }   
            #endregion
        }
        /// <summary>
        /// UCtrlElastic Visible change event handler
        /// UCtrlElastic 가 visible 될 때 수행 
        /// </summary>
        /// <param name="sender">change event 걸린 object</param>
        /// <param name="e">change event 인자</param>
        private void UCtrl_Elastic_VisibleChanged(object sender, EventArgs e)
        {
            // null 체크 
            if (m_MainWaveCtrl == null || m_ArbSetting == null)
            {
                return; 
            }
            // visible 체크 
            if (!this.Visible)
            {
                return; 
            }
            // The wave data is copied before anything is drawn, so that Cancel can later copy it
            // back with CopyWaveData(false); SetUndoData runs last, after the start values are in
            // place.
            m_MainWaveCtrl.CopyWaveData(true);
            // Setting Max/Min mode raises Radio_MaxMin_CheckedChanged only if the check state
            // actually changes, which then enables the max and min boxes.
            Radio_MaxMin.Checked = true;
            Radio_AmpOffs.Checked = false;
            // 엘라스틱 변수 초기화 
            EStartX = m_MainWaveCtrl.MarkPosA;
            EEndX = m_MainWaveCtrl.MarkPosB;
            EWaveMin = m_MainWaveCtrl.ScopeMin(EStartX, m_MainWaveCtrl.MarkWidth);
            EWaveMax = m_MainWaveCtrl.ScopeMax(EStartX, m_MainWaveCtrl.MarkWidth);
            // Amplitude and offset follow from max and min: for max 1000 and min -200, amplitude
            // is 1200 and offset is 400.
            EAmplitude = (EWaveMax - EWaveMin);
            EOffset = (EWaveMax + EWaveMin) / 2.0;
            // text 초기화 
            SetTextX();
            SetTextY();
            // 엘라스틱 진입하는 순간 Undo 데이터 설정 
            m_MainWaveCtrl.SetUndoData();
        }
        /// <summary>
        /// fit to length btn click event handler
        /// </summary>
        /// <param name="sender">이벤트 걸린 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Btn_FitLength_Click(object sender, EventArgs e)
        {
            // These are the same bounds, 0 to 4096 inclusive, that Txt_X_Leave accepts for a typed
            // position.
            EStartX = 0;
            EEndX = 4096;
            SetTextX();
            m_MainWaveCtrl.DrawWave_Elastic(m_ElasticData);
        }
        /// <summary>
        /// fit to amplitude btn click event handler
        /// </summary>
        /// <param name="sender">이벤트 걸린 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Btn_FitAmp_Click(object sender, EventArgs e)
        {
            // The scope is measured from MarkPosA over MarkWidth, as it is on entry, so the fit
            // uses the data of the marked section.
            double _dScopeMax = m_MainWaveCtrl.ScopeMax(m_MainWaveCtrl.MarkPosA, m_MainWaveCtrl.MarkWidth);
            double _dScopeMin = m_MainWaveCtrl.ScopeMin(m_MainWaveCtrl.MarkPosA, m_MainWaveCtrl.MarkWidth);
            // Both edges move outward by the same distance until the edge with the larger
            // magnitude reaches ±32767, so the offset is kept. For scope max 10000 and min -2000,
            // max becomes 32767 and min becomes -2000 - 22767 = -24767, and the offset stays 4000.
            // On a tie in magnitude, the max branch is taken.
            if (Math.Abs(_dScopeMax) >= Math.Abs(_dScopeMin))
            {
                EWaveMax = 32767;
                EWaveMin = _dScopeMin - (EWaveMax - _dScopeMax);
            }
            else 
            {
                EWaveMin = -32767;
                // For scope max 1000 and min -5000, min becomes -32767 and max becomes 1000 +
                // 27767 = 28767, so the offset stays -2000.
                EWaveMax = _dScopeMax + (Math.Abs(EWaveMin) - Math.Abs(_dScopeMin));
            }
            // Amplitude and offset are recomputed here so that they agree with the new max and min.
            EAmplitude = EWaveMax - EWaveMin;
            EOffset = (EWaveMax + EWaveMin) / 2.0;
            SetTextY();
            // Setting max and min directly always clears m_bFitElse, as in Btn_FitPeak_Click and
            // the max and min cases of Txt_Y_Leave; editing amplitude or offset sets it.
            m_ElasticData.m_bFitElse = false;
            m_MainWaveCtrl.DrawWave_Elastic(m_ElasticData);
        }
        /// <summary>
        /// fit to peak btn click event handler
        /// </summary>
        /// <param name="sender">이벤트 걸린 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Btn_FitPeak_Click(object sender, EventArgs e)
        {
            EWaveMax = 32767;
            EWaveMin = -32767;
            m_ElasticData.m_bFitElse = false;
            m_MainWaveCtrl.DrawWave_Elastic(m_ElasticData);
            // With max 32767 and min -32767, the amplitude is 65534 and the offset is 0.
            EAmplitude = EWaveMax - EWaveMin;
            EOffset = (EWaveMax + EWaveMin) / 2;
            SetTextY();

        }
        /// <summary>
        /// OK btn click event handler
        /// </summary>
        /// <param name="sender">이벤트 걸린 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // undo flag 설정 
            m_MainWaveCtrl.UndoFlag = Undo.Default;
            // close btn 있다면 이벤트 호출 
            if (m_CloseBtnHdr != null)
            {
                // The clicked button is passed on as sender, so the handler can tell OK from
                // Cancel.
                m_CloseBtnHdr.Invoke(this, (Button)sender);
            }
        }
        /// <summary>
        /// Cancel btn click event handler
        /// </summary>
        /// <param name="sender">이벤트 걸린 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // 진입 전 파형 데이터로 치환 
            m_MainWaveCtrl.CopyWaveData(false);
            // Cancel marks undo as disabled, while OK sets Undo.Default and keeps the stretched
            // wave.
            m_MainWaveCtrl.UndoFlag = Undo.Disable;
            // close btn 있다면 이벤트 호출 
            if (m_CloseBtnHdr != null)
            {
                m_CloseBtnHdr.Invoke(this, (Button)sender);
            }
        }
        /// <summary>
        /// X텍스트창들 Leave event 핸들러 
        /// </summary>
        /// <param name="sender">이벤트 시작된 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Txt_X_Leave(object sender, EventArgs e)
        {
            // Returns when the panel is hidden, so that a Leave raised while the panel is not
            // shown changes nothing and draws nothing.
            if (!this.Visible)
            {
                return; 
            }
            int _iIndex = -1;
            for (int i = 0; i < Txt_X.Length; i++)
            {
                if (Txt_X[i].Equals(sender))
                {
                    _iIndex = i;
                    break;
                }
            }
            if (_iIndex == -1)
            {
                return;
            }
            TextBox _txtTemp = Txt_X[_iIndex];
            // The typed text is converted from display units to an address and passed through RInt
            // before the range test.
            double _dTemp = m_ArbSetting.RInt(m_ArbSetting.UnitToAddr(_txtTemp.Text));
            // Start and end are each checked only against 0 to 4096; the code does not compare one
            // against the other.
            if (_iIndex == 0)
            {
                if (_dTemp >= 0 && _dTemp <= 4096)
                {                    
                    EStartX = _dTemp;
                    _txtTemp.Text = m_ArbSetting.AddrToUnit(_dTemp, 11, true);
                }
                else
                {
                    // On an out-of-range value, the box is reset to the stored position and the
                    // method returns without redrawing.
                    _txtTemp.Text = m_ArbSetting.AddrToUnit(EStartX, 11, true);
                    return;
                }
            }
            else
            {
                if (_dTemp >= 0 && _dTemp <= 4096)
                {
                    EEndX = _dTemp;
                    _txtTemp.Text = m_ArbSetting.AddrToUnit(_dTemp, 11, true);
                }
                else
                {
                    _txtTemp.Text = m_ArbSetting.AddrToUnit(EEndX, 11, true);
                    return;
                }
            }
            // Only the Y boxes are refreshed here, because the edited X box has already been
            // rewritten above.
            m_MainWaveCtrl.DrawWave_Elastic(m_ElasticData);
            SetTextY();
            return;
        }
        /// <summary>
        /// X텍스트창들 keyPress event 핸들러 
        /// </summary>
        /// <param name="sender">이벤트 시작된 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Txt_X_KeyPress(object sender, KeyPressEventArgs e)
        {
            // PressEnter Process
            PressEnterProcess(e);
        }
        /// <summary>
        /// Y텍스트창들 Leave event 핸들러
        /// </summary>
        /// <param name="sender">이벤트 시작된 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Txt_Y_Leave(object sender, EventArgs e)
        {
            // Same hidden-panel guard as in Txt_X_Leave.
            if (!this.Visible)
            {
                return; 
            }
            int _iIndex = -1;
            for (int i = 0; i < Txt_Y.Length; i++)
            {
                if (Txt_Y[i].Equals(sender))
                {
                    _iIndex = i;
                    break;
                }
            }
            if (_iIndex == -1)
            {
                return;
            }
            TextBox _txtTemp = Txt_Y[_iIndex];
            double _dTemp = 0;
            switch (_iIndex)
            {
                case 0:
                    _dTemp = m_ArbSetting.RInt(m_ArbSetting.UnitToData(_txtTemp.Text));
                    // Every Y field accepts values between -10000000000 and 10000000000 inclusive;
                    // anything else restores the box's text from the stored value and skips the
                    // redraw.
                    if (_dTemp <= 10000000000 && _dTemp >= -10000000000)
                    {
                        EWaveMax = _dTemp;
                        // After max or min changes, amplitude and offset are recomputed from the
                        // pair so that all four stay consistent.
                        EAmplitude = EWaveMax - EWaveMin;
                        EOffset = (EWaveMax + EWaveMin) / 2;
                        m_ElasticData.m_bFitElse = false;
                    }
                    else
                    {
                        _txtTemp.Text = m_ArbSetting.DataToUnit(EWaveMax, 8, true);
                        return;
                    }
                    break;
                case 1:
                    _dTemp = m_ArbSetting.RInt(m_ArbSetting.UnitToData(_txtTemp.Text));
                    if (_dTemp <= 10000000000 && _dTemp >= -10000000000)
                    {
                        EWaveMin = _dTemp;
                        EAmplitude = EWaveMax - EWaveMin;
                        EOffset = (EWaveMax + EWaveMin) / 2;
                        m_ElasticData.m_bFitElse = false;
                    }
                    else
                    {
                        _txtTemp.Text = m_ArbSetting.DataToUnit(EWaveMin, 8, true);
                        return;
                    }
                    break;
                case 2:
                    // Only the amplitude is parsed with the extra true flag, which matches
                    // SetTextY passing the same extra flag when it formats the amplitude.
                    _dTemp = m_ArbSetting.RInt(m_ArbSetting.UnitToData(_txtTemp.Text, true));
                    if (_dTemp <= 10000000000 && _dTemp >= -10000000000)
                    {
                        EAmplitude = _dTemp;
                        // Max is set to half the amplitude, through RInt, above the offset, and
                        // min is placed one whole amplitude below max. This keeps max minus min
                        // equal to the entered amplitude even when the halving is not exact.
                        EWaveMax = m_ArbSetting.RInt(EAmplitude / 2) + EOffset;
                        EWaveMin = EWaveMax - EAmplitude;
                        m_ElasticData.m_bFitElse = true;
                    }
                    else
                    {
                        _txtTemp.Text = m_ArbSetting.DataToUnit(EAmplitude, 8, true);
                        return;
                    }
                    break;
                case 3:
                    _dTemp = m_ArbSetting.RInt(m_ArbSetting.UnitToData(_txtTemp.Text));
                    if (_dTemp <= 10000000000 && _dTemp >= -10000000000)
                    {
                        EOffset = _dTemp;
                        // Changing the offset keeps the current amplitude and shifts max and min
                        // together around the new centre.
                        EWaveMax = m_ArbSetting.RInt(EAmplitude / 2) + EOffset;
                        EWaveMin = EWaveMax - EAmplitude;

                        m_ElasticData.m_bFitElse = true;
                    }
                    else
                    {
                        _txtTemp.Text = m_ArbSetting.DataToUnit(EOffset, 8, true);
                        return;
                    }
                    break;
                default:
                    return;
            }
            // Both X and Y boxes are refreshed after the redraw, so the read-only X3 and X4 boxes
            // show the current WaveDataA and WaveDataB.
            m_MainWaveCtrl.DrawWave_Elastic(m_ElasticData);
            SetTextX();
            SetTextY();
            return;
        }
        /// <summary>
        /// Y텍스트창들 keyPress event 핸들러 
        /// </summary>
        /// <param name="sender">이벤트 시작된 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Txt_Y_KeyPress(object sender, KeyPressEventArgs e)
        {
            // PressEnter Process
            PressEnterProcess(e);
        }
        /// <summary>
        /// PressEnterProcess 엔터키 누를 때 수행하는 메서드
        /// </summary>
        /// <param name="e">keyPressEventArgs</param>
        private void PressEnterProcess(KeyPressEventArgs e)
        {
            // ENTER.
            if (e.KeyChar == 0x0D)
            {
                // SHIFT + ENTER 처리
                bool bForward = (Control.ModifierKeys == Keys.Shift) ? false : true;
                // Enter moves focus like Tab, forward or backward with Shift. That makes the
                // current box raise Leave, which commits its value. Only Shift alone counts as
                // backward; Ctrl+Shift+Enter moves forward.
                this.ProcessTabKey(bForward);
            }
        }
        /// <summary>
        /// ArbSetting객체와 MainWaveControl 객체를 참조 
        /// </summary>
        /// <param name="ArbSet">ArbSetting 객체</param>
        /// <param name="Ctrl">MainWaveControl 객체</param>
        public void SetReference(ArbSetting ArbSet, UCtrlMainWave Ctrl)
        {
            // No null check happens here; the VisibleChanged handler returns early until both
            // references are set, but the button and Leave handlers use them directly.
            m_ArbSetting = ArbSet;
            m_MainWaveCtrl = Ctrl;
        }        
        /// <summary>
        /// x 텍스트값 세팅
        /// </summary>
        private void SetTextX()
        {
            // Positions are formatted as addresses with AddrToUnit.
            Txt_X[0].Text = m_ArbSetting.AddrToUnit(EStartX, 11, true);
            Txt_X[1].Text = m_ArbSetting.AddrToUnit(EEndX, 11, true);
            // The two read-only boxes show data values from the main wave control, formatted with
            // DataToUnit rather than as addresses.
            Txt_X[2].Text = m_ArbSetting.DataToUnit(m_MainWaveCtrl.WaveDataA, 8, true);
            Txt_X[3].Text = m_ArbSetting.DataToUnit(m_MainWaveCtrl.WaveDataB, 8, true);
        }
        /// <summary>
        /// Y 텍스트값 세팅 
        /// </summary>
        private void SetTextY()
        {
            // Y values are written with 10 digits, while the restore paths in Txt_Y_Leave use 8.
            Txt_Y[0].Text = m_ArbSetting.DataToUnit(EWaveMax, 10, true);
            Txt_Y[1].Text = m_ArbSetting.DataToUnit(EWaveMin, 10, true);
            Txt_Y[2].Text = m_ArbSetting.DataToUnit(EAmplitude, 10, true, true);
            Txt_Y[3].Text = m_ArbSetting.DataToUnit(EOffset, 10, true);
        }
        /// <summary>
        /// Radio_MaxMin check event handler
        /// </summary>
        /// <param name="sender">이벤트 시작된 object</param>
        /// <param name="e">이벤트 인자</param>
        private void Radio_MaxMin_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                return;
            }
            // The two radio buttons share Grp_y, so checking Radio_AmpOffs unchecks Radio_MaxMin
            // and raises this same handler. That is why the one handler covers both modes.
            if (Radio_MaxMin.Checked)
            {
                // In Max/Min mode only max and min can be typed; amplitude and offset stay visible
                // as derived values.
                Txt_Y[0].Enabled = true;
                Txt_Y[1].Enabled = true;
                Txt_Y[2].Enabled = false;
                Txt_Y[3].Enabled = false;
                Lbl_Max.Enabled= true;
                Lbl_Min.Enabled= true;
                Lbl_Amp.Enabled = false;
                Lbl_Offs.Enabled = false;

            }
            else
            {
                // In Amplitude/Offset mode the max and min boxes are disabled, and Txt_Y_Leave
                // derives them from amplitude and offset.
                Txt_Y[0].Enabled = false;
                Txt_Y[1].Enabled = false;
                Txt_Y[2].Enabled = true;
                Txt_Y[3].Enabled = true;
                Lbl_Max.Enabled= false;
                Lbl_Min.Enabled= false;
                Lbl_Amp.Enabled = true;
                Lbl_Offs.Enabled = true;
            }
        }
        /// <summary>
        /// 사용 중인 리소스 정리
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제할지 여부</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose and only if it
            // exists; the base class then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 디자이너 지원에 필요한 메서드
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlElastic));
            this.Grp_y = new System.Windows.Forms.GroupBox();
            this.Txt_Y4 = new System.Windows.Forms.TextBox();
            this.Txt_Y2 = new System.Windows.Forms.TextBox();
            this.Txt_Y1 = new System.Windows.Forms.TextBox();
            this.Btn_FitPeak = new CustomControl.CustomButton();
            this.Btn_FitAmp = new CustomControl.CustomButton();
            this.Lbl_Offs = new System.Windows.Forms.Label();
            this.Radio_AmpOffs = new System.Windows.Forms.RadioButton();
            this.Lbl_Amp = new System.Windows.Forms.Label();
            this.Radio_MaxMin = new System.Windows.Forms.RadioButton();
            this.Lbl_Min = new System.Windows.Forms.Label();
            this.Txt_Y3 = new System.Windows.Forms.TextBox();
            this.Lbl_Max = new System.Windows.Forms.Label();
            this.Grp_X = new System.Windows.Forms.GroupBox();
            this.Txt_X2 = new System.Windows.Forms.TextBox();
            this.Txt_X1 = new System.Windows.Forms.TextBox();
            this.Btn_FitLength = new CustomControl.CustomButton();
            this.Lbl_X4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Lbl_X2 = new System.Windows.Forms.Label();
            this.Lbl_X3 = new System.Windows.Forms.Label();
            this.Txt_X4 = new System.Windows.Forms.TextBox();
            this.Txt_X3 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Lbl_X1 = new System.Windows.Forms.Label();
            this.Btn_Cancel = new CustomControl.CustomButton();
            this.Btn_OK = new CustomControl.CustomButton();
            this.Grp_y.SuspendLayout();
            this.Grp_X.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grp_y
            // 
            this.Grp_y.Controls.Add(this.Txt_Y4);
            this.Grp_y.Controls.Add(this.Txt_Y2);
            this.Grp_y.Controls.Add(this.Txt_Y1);
            this.Grp_y.Controls.Add(this.Btn_FitPeak);
            this.Grp_y.Controls.Add(this.Btn_FitAmp);
            this.Grp_y.Controls.Add(this.Lbl_Offs);
            this.Grp_y.Controls.Add(this.Radio_AmpOffs);
            this.Grp_y.Controls.Add(this.Lbl_Amp);
            this.Grp_y.Controls.Add(this.Radio_MaxMin);
            this.Grp_y.Controls.Add(this.Lbl_Min);
            this.Grp_y.Controls.Add(this.Txt_Y3);
            this.Grp_y.Controls.Add(this.Lbl_Max);
            resources.ApplyResources(this.Grp_y, "Grp_y");
            this.Grp_y.Name = "Grp_y";
            this.Grp_y.TabStop = false;
            // 
            // Txt_Y4
            // 
            resources.ApplyResources(this.Txt_Y4, "Txt_Y4");
            this.Txt_Y4.Name = "Txt_Y4";
            // 
            // Txt_Y2
            // 
            resources.ApplyResources(this.Txt_Y2, "Txt_Y2");
            this.Txt_Y2.Name = "Txt_Y2";
            // 
            // Txt_Y1
            // 
            resources.ApplyResources(this.Txt_Y1, "Txt_Y1");
            this.Txt_Y1.Name = "Txt_Y1";
            // 
            // Btn_FitPeak
            // 
            resources.ApplyResources(this.Btn_FitPeak, "Btn_FitPeak");
            this.Btn_FitPeak.Name = "Btn_FitPeak";
            this.Btn_FitPeak.UseVisualStyleBackColor = true;
            this.Btn_FitPeak.Click += new System.EventHandler(this.Btn_FitPeak_Click);
            // 
            // Btn_FitAmp
            // 
            resources.ApplyResources(this.Btn_FitAmp, "Btn_FitAmp");
            this.Btn_FitAmp.Name = "Btn_FitAmp";
            this.Btn_FitAmp.UseVisualStyleBackColor = true;
            this.Btn_FitAmp.Click += new System.EventHandler(this.Btn_FitAmp_Click);
            // 
            // Lbl_Offs
            // 
            resources.ApplyResources(this.Lbl_Offs, "Lbl_Offs");
            this.Lbl_Offs.Name = "Lbl_Offs";
            // 
            // Radio_AmpOffs
            // 
            resources.ApplyResources(this.Radio_AmpOffs, "Radio_AmpOffs");
            this.Radio_AmpOffs.Name = "Radio_AmpOffs";
            this.Radio_AmpOffs.TabStop = true;
            this.Radio_AmpOffs.UseVisualStyleBackColor = true;
            // 
            // Lbl_Amp
            // 
            resources.ApplyResources(this.Lbl_Amp, "Lbl_Amp");
            this.Lbl_Amp.Name = "Lbl_Amp";
            // 
            // Radio_MaxMin
            // 
            resources.ApplyResources(this.Radio_MaxMin, "Radio_MaxMin");
            this.Radio_MaxMin.Name = "Radio_MaxMin";
            this.Radio_MaxMin.TabStop = true;
            this.Radio_MaxMin.UseVisualStyleBackColor = true;
            this.Radio_MaxMin.CheckedChanged += new System.EventHandler(this.Radio_MaxMin_CheckedChanged);
            // 
            // Lbl_Min
            // 
            resources.ApplyResources(this.Lbl_Min, "Lbl_Min");
            this.Lbl_Min.Name = "Lbl_Min";
            // 
            // Txt_Y3
            // 
            resources.ApplyResources(this.Txt_Y3, "Txt_Y3");
            this.Txt_Y3.Name = "Txt_Y3";
            // 
            // Lbl_Max
            // 
            resources.ApplyResources(this.Lbl_Max, "Lbl_Max");
            this.Lbl_Max.Name = "Lbl_Max";
            // 
            // Grp_X
            // 
            this.Grp_X.Controls.Add(this.Txt_X2);
            this.Grp_X.Controls.Add(this.Txt_X1);
            this.Grp_X.Controls.Add(this.Btn_FitLength);
            this.Grp_X.Controls.Add(this.Lbl_X4);
            this.Grp_X.Controls.Add(this.label2);
            this.Grp_X.Controls.Add(this.Lbl_X2);
            this.Grp_X.Controls.Add(this.Lbl_X3);
            this.Grp_X.Controls.Add(this.Txt_X4);
            this.Grp_X.Controls.Add(this.Txt_X3);
            this.Grp_X.Controls.Add(this.label1);
            this.Grp_X.Controls.Add(this.Lbl_X1);
            resources.ApplyResources(this.Grp_X, "Grp_X");
            this.Grp_X.Name = "Grp_X";
            this.Grp_X.TabStop = false;
            // 
            // Txt_X2
            // 
            resources.ApplyResources(this.Txt_X2, "Txt_X2");
            this.Txt_X2.Name = "Txt_X2";
            // 
            // Txt_X1
            // 
            resources.ApplyResources(this.Txt_X1, "Txt_X1");
            this.Txt_X1.Name = "Txt_X1";
            // 
            // Btn_FitLength
            // 
            resources.ApplyResources(this.Btn_FitLength, "Btn_FitLength");
            this.Btn_FitLength.Name = "Btn_FitLength";
            this.Btn_FitLength.UseVisualStyleBackColor = true;
            this.Btn_FitLength.Click += new System.EventHandler(this.Btn_FitLength_Click);
            // 
            // Lbl_X4
            // 
            resources.ApplyResources(this.Lbl_X4, "Lbl_X4");
            this.Lbl_X4.Name = "Lbl_X4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // Lbl_X2
            // 
            resources.ApplyResources(this.Lbl_X2, "Lbl_X2");
            this.Lbl_X2.Name = "Lbl_X2";
            // 
            // Lbl_X3
            // 
            resources.ApplyResources(this.Lbl_X3, "Lbl_X3");
            this.Lbl_X3.Name = "Lbl_X3";
            // 
            // Txt_X4
            // 
            resources.ApplyResources(this.Txt_X4, "Txt_X4");
            this.Txt_X4.Name = "Txt_X4";
            this.Txt_X4.ReadOnly = true;
            this.Txt_X4.TabStop = false;
            // 
            // Txt_X3
            // 
            resources.ApplyResources(this.Txt_X3, "Txt_X3");
            this.Txt_X3.Name = "Txt_X3";
            this.Txt_X3.ReadOnly = true;
            this.Txt_X3.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Lbl_X1
            // 
            resources.ApplyResources(this.Lbl_X1, "Lbl_X1");
            this.Lbl_X1.Name = "Lbl_X1";
            // 
            // Btn_Cancel
            // 
            resources.ApplyResources(this.Btn_Cancel, "Btn_Cancel");
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_OK
            // 
            resources.ApplyResources(this.Btn_OK, "Btn_OK");
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // UCtrlElastic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Grp_y);
            this.Controls.Add(this.Grp_X);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "UCtrlElastic";
            this.VisibleChanged += new System.EventHandler(this.UCtrl_Elastic_VisibleChanged);
            this.Grp_y.ResumeLayout(false);
            this.Grp_y.PerformLayout();
            this.Grp_X.ResumeLayout(false);
            this.Grp_X.PerformLayout();
            this.ResumeLayout(false);
        }
    } // end of UCtrlElastic 
    /// <summary>
    /// 엘라스틱 정보 저장하는 클래스 
    /// </summary>
    public class ElasticData
    {
        /// <summary>
        /// 최대값 
        /// </summary>
        public double m_dWaveMax;
        /// <summary>
        /// 최소값
        /// </summary>
        public double m_dWaveMin;
        /// <summary>
        /// 시작 포인트
        /// </summary>
        public double m_dStartX;
        /// <summary>
        /// 끝 포인트
        /// </summary>
        public double m_dEndX;
        /// <summary>
        /// 진폭
        /// </summary>
        public double m_dAmplitude;
        /// <summary>
        /// 오프셋
        /// </summary>
        public double m_dOffset;
        /// <summary>
        /// 옵셋 적용
        /// </summary>
        public bool m_bFitElse;
        /// <summary>
        /// ElasticData 클래스의 생성자 
        /// </summary>
        public ElasticData()
        {
            // The positions, values, amplitude and offset all start at zero until the panel is
            // shown and reads them from the marked section.
            m_dWaveMax = 0;
            m_dWaveMin = 0;
            m_dStartX = 0;
            m_dEndX = 0;
            m_dAmplitude = 0;
            m_dOffset = 0;
            // m_bFitElse starts true; the fit buttons and the max and min edits clear it, and the
            // amplitude and offset edits set it again.
            m_bFitElse = true;             
        }
    } // end of ElasticData
}
