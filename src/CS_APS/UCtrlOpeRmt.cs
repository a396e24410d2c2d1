/*
 * User control with one button that switches a remote output on and off. SetDataInstance must
 * first supply the shared data and communication objects; until then UpdateDisp and a click do
 * nothing. A click reads the current output state and requests the opposite command. UpdateDisp
 * enables the button from the operation permission for remote control and picks its off image from
 * the output state. The click itself does not repaint, so the button changes only on a later
 * UpdateDisp call.
 */
using System;
using System.Windows.Forms;

namespace CS_APS
{
    /// <summary>
    /// リモート出力制御ユーザーコントロール
    /// </summary>
    public partial class UCtrlOpeRmt : UserControl
    {
        #region 【メンバー定数】
        #endregion
        #region 【メンバー変数】
        /// <summary>
        /// 共通情報インスタンス
        /// </summary>
        private DataCommon.DataCommonMgr m_pCmnData = null;
        /// <summary>
        /// 通信クラス
        /// </summary>
        private RCComm.RemoteControlMgr m_pComm = null;
        #endregion

        #region 【コンストラクタ】
        /// <summary>
        /// コントラクタ
        /// </summary>
        public UCtrlOpeRmt()
        {
            InitializeComponent();
        }
        #endregion
        #region 【デストラクタ】
        #endregion
        #region 【メンバー関数】
        /// <summary>
        /// ロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCtrlOpeRmt_Load(object sender, EventArgs e)
        {
            // If SetDataInstance has not run before the control loads, this call returns at once
            // and the designer's button settings remain.
            UpdateDisp();
        }
        /// <summary>
        /// 出力ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Output_Click(object sender, EventArgs e)
        {
            if ((this.m_pCmnData == null) || (this.m_pComm == null))
            {
                return;
            }
            //
            bool status = m_pCmnData.OutpState;
            // Toggle: OutpState true sends OutpOff, and false sends OutpOn.
            RCComm.EnumCmdReqType reqtype = status ? RCComm.EnumCmdReqType.OutpOff : RCComm.EnumCmdReqType.OutpOn;
            m_pComm.CommandRequest(reqtype);
        }
        /// <summary>
        /// 本クラスにデータインスタンスを登録する
        /// </summary>
        /// <param name="DataCmn">共通情報インスタンス（登録前提）</param>
        /// <param name="Comm">通信クラス</param>
        public void SetDataInstance(ref DataCommon.DataCommonMgr DataCmn, ref RCComm.RemoteControlMgr Comm)
        {
            // Only the references are stored; the ref parameters are not reassigned, and the
            // control does not dispose these objects.
            this.m_pCmnData = DataCmn;
            this.m_pComm = Comm;
        }
        /// <summary>
        /// 表示更新
        /// </summary>
        public void UpdateDisp()
        {
            if (this.m_pCmnData == null)
            {
                return;
            }
            //現在の制御区分取得
            DataCommon.EnumControlType ctrl = m_pCmnData.ControlType;
            //ボタンの活性/非活性設定
            Btn_Output.Enabled = m_pCmnData.GetOperationEnable(DataCommon.EnumControlType.Remote, DataCommon.EnumOperationType.Output);
            // A disabled button keeps whatever OffImage it last had; only its text is set.
            if (!Btn_Output.Enabled)
            {
                Btn_Output.Text = "OUTPUT";
            }
            else
            {
                if (m_pCmnData.OutpState)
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
        }
        #endregion
    }
}
