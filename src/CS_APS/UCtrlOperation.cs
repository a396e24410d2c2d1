using System;
using System.Drawing;
using System.Windows.Forms;

namespace CS_APS
{
    /// <summary>
    /// Unit Mode 선택에 따라 동일한 유저컨트롤 영역에서 전환 표시하기 위한 유저 컨트롤
    /// </summary>
    public partial class UCtrlOperation : UserControl
    {
        private DataCommon.DataCommonMgr m_pCmnData = null;
        private DataSequence.DataSequenceMgr m_pSeqData = null;
        private RCComm.RemoteControlMgr m_pComm = null;

        /// <summary>
        /// 생성자
        /// </summary>
        public UCtrlOperation()
        {
            InitializeComponent();

            // Both child panels share one origin so that switching the control type only flips
            // visibility and never moves either panel.
            UCtrl_OpeRmt.Location = new Point(2, 2);
            UCtrl_OpeSeq.Location = UCtrl_OpeRmt.Location;
        }

        /// <summary>
        /// 유저 콘트롤 로딩시 초기화 작업 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCtrlOperation_Load(object sender, EventArgs e)
        {
            UpdateDisp();
        }

        /// <summary>
        /// 유저 콘트롤 Size 변경시 호출
        /// size에따른 크기 변경 작업 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCtrlOperation_SizeChanged(object sender, EventArgs e)
        {
            // A 2-pixel margin on each side keeps the children inside the border; for a 404x304
            // control each panel becomes 400x300.
            UCtrl_OpeRmt.Size = new Size(this.Size.Width - 4, this.Size.Height - 4);
            UCtrl_OpeSeq.Size = new Size(this.Size.Width - 4, this.Size.Height - 4);
        }

        /// <summary>
        /// 각 인스턴스 포인터를 유저 콘트롤과 하위 유저콘트롤에 전달 
        /// </summary>
        /// <param name="DataCmn"></param>
        /// <param name="DataSeq"></param>
        /// <param name="Comm"></param>
        public void SetDataInstance(ref DataCommon.DataCommonMgr DataCmn, ref DataSequence.DataSequenceMgr DataSeq, ref RCComm.RemoteControlMgr Comm)
        {
            // These references are stored so that UpdateDisp can read ControlType later; until
            // this is called, UpdateDisp does nothing.
            m_pCmnData = DataCmn;
            m_pSeqData = DataSeq;
            m_pComm = Comm;

            UCtrl_OpeRmt.SetDataInstance(ref DataCmn, ref Comm);
            UCtrl_OpeSeq.SetDataInstance(ref DataCmn, ref DataSeq, ref Comm);
        }

        /// <summary>
        /// Control Type 에 따라 하위 콘트롤 화면 갱신 처리 실행
        /// </summary>
        public void UpdateDisp()
        {
            // Load can fire before SetDataInstance, so a null data reference means there is
            // nothing to show yet.
            if (m_pCmnData == null)
            {
                return;
            }

            DataCommon.EnumControlType enCont = m_pCmnData.ControlType;

            // Exactly one panel is visible for Remote or Sequence; any other control type hides
            // both and refreshes neither.
            UCtrl_OpeRmt.Visible = (enCont == DataCommon.EnumControlType.Remote);
            UCtrl_OpeSeq.Visible = (enCont == DataCommon.EnumControlType.Sequence);

            // Only the visible panel is refreshed, which avoids updating a hidden panel with stale
            // state.
            if (UCtrl_OpeRmt.Visible)
            {
                UCtrl_OpeRmt.UpdateDisp();
            }
            else if (UCtrl_OpeSeq.Visible)
            {
                UCtrl_OpeSeq.UpdateDisp();
            }
        }
    }
}
