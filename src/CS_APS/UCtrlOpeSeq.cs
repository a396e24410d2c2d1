/*
 * Provides the panel of seven sequence buttons that send commands through the remote-control
 * manager and show state read from the common data. SetDataInstance must be called before any
 * click or UpdateDisp call, since each handler asserts and returns while the managers are null.
 * Load calls UpdateDisp once. After that the display changes only when a caller calls UpdateDisp
 * again. m_BtnArray pairs each button with an operation type, so UpdateDisp can enable each button
 * from the common data, then set the Mode and Output labels and images from the run status and
 * output state.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Utility;
using DataCommon;
using DataSequence;
using RCComm;

namespace CS_APS
{
    public partial class UCtrlOpeSeq : UserControl
    {
        /// <summary>
        /// These managers are handed in by SetDataInstance and stay null until then; the control
        /// only holds the references and never creates or disposes them.
        /// </summary>
        private DataCommonMgr   m_pCmnData = null;
        private DataSequenceMgr m_pSeqData = null;
        private RemoteControlMgr m_pComm = null;

        /// <summary>
        /// Lookup table that UpdateDisp walks to set each button's Enabled state from its operation
        /// type.
        /// </summary>
        private BtnInfo[] m_BtnArray = null;

        private struct BtnInfo
        {
            public Button Ctrl;
            public EnumOperationType Type;

            public BtnInfo(Button ctrl, EnumOperationType type)
            {
                Ctrl = ctrl;
                Type = type;
            }
        }
        // *********************************************************************
        #region Constructor
        // *********************************************************************
        public UCtrlOpeSeq()
        {
            InitializeComponent();

            // Built after InitializeComponent because the button fields are null before it runs.
            // Btn_Branch1 is paired with branch0 and Btn_Branch2 with branch1, so the enable
            // lookup is zero-based while the button names and the commands sent are one-based.
            m_BtnArray = new BtnInfo[]{ new BtnInfo(Btn_Mode, EnumOperationType.Mode),
                                        new BtnInfo(Btn_Output, EnumOperationType.Output),
                                        new BtnInfo(Btn_Start, EnumOperationType.Start),
                                        new BtnInfo(Btn_Stop, EnumOperationType.Stop),
                                        new BtnInfo(Btn_Hold, EnumOperationType.Hold),
                                        new BtnInfo(Btn_Branch1, EnumOperationType.branch0),
                                        new BtnInfo(Btn_Branch2, EnumOperationType.branch1)
                                       };
        }
        #endregion
        // =====================================================================
        #region Event
        // =====================================================================
        private void UCtrlOpeSeq_Load(object sender, EventArgs e)
        {
            // If SetDataInstance has not been called before the control loads, UpdateDisp asserts
            // and returns, and the buttons keep their designer state.
            this.UpdateDisp();
        }
        // =====================================================================
        #region Operation Button
        // ---------------------------------------------------------------------
        // MODE Button
        // ---------------------------------------------------------------------
        private void Btn_Mode_Click(object sender, EventArgs e)
        {            
            if (null == m_pCmnData || null == m_pComm)
            {
                Debug.Assert(false);
                return;
            }
            // ------------------------------
            // Check start step(Edit Mode Only)
            // ------------------------------
            if (m_pCmnData.RunStatus == EnumRunStatus.Edit )
            {
                if ( m_pSeqData.StepDataCount <= 0 )
                {
                    UserMessage.UserMessageBox(this.Parent,
                        src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_NoStepData,
                        src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_NoStepData,
                        EnumBtnType.BTN_OKONLY);
                    return;
                }

                if ( false == m_pSeqData.CheckLastStepTerminal() )
                {
                    UserMessage.UserMessageBox(this.Parent,
                        src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_TerminalStepEnd,
                        src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_TerminalStepEnd,
                        EnumBtnType.BTN_OKONLY);
                    return;
                }
            }

            m_pComm.CommandRequest( EnumCmdReqType.SeqChangeMode );
        }
        // ---------------------------------------------------------------------
        // OUTPUT Button
        // ---------------------------------------------------------------------
        private void Btn_Output_Click(object sender, EventArgs e)
        {
            if (null == m_pCmnData || null == m_pComm)
            {
                Debug.Assert(false);
                return;
            }
            // ------------------------------------
            // Turn on/off the output(OUTP ON/OFF)
            // ------------------------------------
            bool onOff = m_pCmnData.OutpState;
            m_pComm.CommandRequest( onOff ? EnumCmdReqType.OutpOff : EnumCmdReqType.OutpOn);

        }
        #endregion
        #region Sequence Control Button
        // ---------------------------------------------------------------------
        // START Button
        // ---------------------------------------------------------------------
        private void Btn_Start_Click(object sender, EventArgs e)
        {
            if (null == m_pCmnData || null == m_pComm)
            {
                Debug.Assert(false);
                return;
            }
            // Start, Stop and Hold each send a single command with no local state check. Whether
            // the button can be clicked at all is decided by the enable flags set in UpdateDisp.
            m_pComm.CommandRequest( EnumCmdReqType.SeqStart );
        }
        // ---------------------------------------------------------------------
        // STOP Button
        // ---------------------------------------------------------------------
        private void Btn_Stop_Click(object sender, EventArgs e)
        {
            if (null == m_pCmnData || null == m_pComm)
            {
                Debug.Assert(false);
                return;
            }
            m_pComm.CommandRequest( EnumCmdReqType.SeqStop );
        }
        // ---------------------------------------------------------------------
        // HOLD Button
        // ---------------------------------------------------------------------
        private void Btn_Hold_Click(object sender, EventArgs e)
        {
            if (null == m_pCmnData || null == m_pComm)
            {
                Debug.Assert(false);
                return;
            }
            m_pComm.CommandRequest( EnumCmdReqType.SeqHold );
        }
        // ---------------------------------------------------------------------
        // BRANCH1 Button
        // ---------------------------------------------------------------------
        private void Btn_Branch1_Click(object sender, EventArgs e)
        {
            if (null == m_pCmnData || null == m_pComm)
            {
                Debug.Assert(false);
                return;
            }
            // Sends SeqBranch1, while UpdateDisp enables this button from the branch0 operation
            // type.
            m_pComm.CommandRequest( EnumCmdReqType.SeqBranch1 );
        }
        // ---------------------------------------------------------------------
        // BRANCH2 Button
        // ---------------------------------------------------------------------
        private void Btn_Branch2_Click(object sender, EventArgs e)
        {
            if (null == m_pCmnData || null == m_pComm)
            {
                Debug.Assert(false);
                return;
            }
            m_pComm.CommandRequest( EnumCmdReqType.SeqBranch2 );
        }
        #endregion
        #endregion

        // =====================================================================
        #region Public Method
        // =====================================================================
        public void SetDataInstance(ref DataCommonMgr DataCmn, ref DataSequenceMgr DataSeq, ref RemoteControlMgr Comm)
        {
            // The ref parameters are only read, so the control shares the caller's manager
            // instances rather than copies of them.
            m_pCmnData = DataCmn;
            m_pSeqData = DataSeq;
            m_pComm = Comm;
        }
        // ---------------------------------------------------------------------
        // 描画を更新する
        // ---------------------------------------------------------------------
        public void UpdateDisp()
        {
            if (null == m_pCmnData)
            {
                Debug.Assert(false);
                return;
            }

            // Each button's Enabled state comes from GetOperationEnable for the Sequence control
            // type and that button's paired operation type.
            for (int i = 0; i < m_BtnArray.Length; i++ )
            {
                m_BtnArray[i].Ctrl.Enabled = m_pCmnData.GetOperationEnable(EnumControlType.Sequence, m_BtnArray[i].Type );
            }

            // The Mode button label is "Edit" in Edit status and "Control" in every other status.
            if (m_pCmnData.RunStatus == EnumRunStatus.Edit)
            {
                Btn_Mode.Text = "Edit";
                Btn_Mode.OffImage = CS_APS.Properties.Resources.btnPlane_Normal;
            }
            else
            {
                Btn_Mode.Text = "Control";
                Btn_Mode.OffImage = CS_APS.Properties.Resources.btnPlane_Normal;
            }

            // A disabled Output button only has its text set, so its OffImage keeps whatever was
            // set last. The two branches below switch the image between the output image (on) and
            // the plain image (off).
            if (Btn_Output.Enabled == false)
            {
                Btn_Output.Text = "OUTPUT";
            }
            else if (m_pCmnData.OutpState == true)
            {               
                Btn_Output.Text = "OUTPUT";
                Btn_Output.OffImage = CS_APS.Properties.Resources.btnOutput;
            }
            else
            {
                Btn_Output.Text = "OUTPUT";
                Btn_Output.OffImage = CS_APS.Properties.Resources.btnPlane_Normal;
            }
        }
        #endregion

    }
}
