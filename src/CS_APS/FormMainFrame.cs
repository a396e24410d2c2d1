namespace CS_APS {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;

    using CS_APS.src;
    using CS_APS.src._01.Main;
    using CS_APS.src._01.Main.FormMainFrame;

    public class FormMainFrame : Form
    {
        protected DataCommon.DataCommonMgr      m_CmnData       = null;
        protected DataRemote.DataRemoteMgr      m_RmtData       = null;
        protected DataSequence.DataSequenceMgr  m_SeqData       = null;

        protected RCComm.RemoteControlMgr       m_RCMgr         = null;

        protected DlgLogging                    m_dlgLogging    = null;
        protected DlgProgress                   m_dlgProgress   = null;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl Tab_ViewChange;
        private System.Windows.Forms.TabPage TabPage_01;
        private System.Windows.Forms.TabPage TabPage_03;
        private System.Windows.Forms.StatusStrip Bar_Status;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_Equipment;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_State;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_Type;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_Mode;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_Time;
        private CustomControl.CustomButton Btn_Setting;
        private CS_APS.UCtrlStatus UCtrl_Status;
        private CS_APS.UCtrlOperation UCtrl_Operation;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_01;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_02;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_03;
        private System.Windows.Forms.ToolStripStatusLabel StsLbl_04;
        private CS_APS.FormSequence UCtrl_Seq;
        private CS_APS.FormRemote UCtrl_Remote;
        private System.Windows.Forms.Button button1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainFrame));
            this.Tab_ViewChange = new System.Windows.Forms.TabControl();
            this.TabPage_01 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.UCtrl_Remote = new CS_APS.FormRemote();
            this.TabPage_03 = new System.Windows.Forms.TabPage();
            this.UCtrl_Seq = new CS_APS.FormSequence();
            this.Bar_Status = new System.Windows.Forms.StatusStrip();
            this.StsLbl_01 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_Equipment = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_02 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_State = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_03 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_Type = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_Mode = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_04 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StsLbl_Time = new System.Windows.Forms.ToolStripStatusLabel();
            this.UCtrl_Operation = new CS_APS.UCtrlOperation();
            this.UCtrl_Status = new CS_APS.UCtrlStatus();
            this.Btn_Setting = new CustomControl.CustomButton();
            this.Tab_ViewChange.SuspendLayout();
            this.TabPage_01.SuspendLayout();
            this.TabPage_03.SuspendLayout();
            this.Bar_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tab_ViewChange
            // 
            this.Tab_ViewChange.AccessibleDescription = null;
            this.Tab_ViewChange.AccessibleName = null;
            resources.ApplyResources(this.Tab_ViewChange, "Tab_ViewChange");
            this.Tab_ViewChange.BackgroundImage = null;
            this.Tab_ViewChange.Controls.Add(this.TabPage_01);
            this.Tab_ViewChange.Controls.Add(this.TabPage_03);
            this.Tab_ViewChange.Font = null;
            this.Tab_ViewChange.Name = "Tab_ViewChange";
            this.Tab_ViewChange.SelectedIndex = 0;
            this.Tab_ViewChange.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.Tab_ViewChange.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.Tab_ViewChange_Selecting);
            this.Tab_ViewChange.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Tab_ViewChange_DrawItem);
            // 
            // TabPage_01
            // 
            this.TabPage_01.AccessibleDescription = null;
            this.TabPage_01.AccessibleName = null;
            resources.ApplyResources(this.TabPage_01, "TabPage_01");
            this.TabPage_01.BackColor = System.Drawing.Color.AliceBlue;
            this.TabPage_01.BackgroundImage = null;
            this.TabPage_01.Controls.Add(this.button1);
            this.TabPage_01.Controls.Add(this.UCtrl_Remote);
            this.TabPage_01.Font = null;
            this.TabPage_01.Name = "TabPage_01";
            this.TabPage_01.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // UCtrl_Remote
            // 
            this.UCtrl_Remote.AccessibleDescription = null;
            this.UCtrl_Remote.AccessibleName = null;
            resources.ApplyResources(this.UCtrl_Remote, "UCtrl_Remote");
            this.UCtrl_Remote.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.UCtrl_Remote.BackgroundImage = null;
            this.UCtrl_Remote.ForeColor = System.Drawing.Color.Black;
            this.UCtrl_Remote.Name = "UCtrl_Remote";
            // 
            // TabPage_03
            // 
            this.TabPage_03.AccessibleDescription = null;
            this.TabPage_03.AccessibleName = null;
            resources.ApplyResources(this.TabPage_03, "TabPage_03");
            this.TabPage_03.BackColor = System.Drawing.Color.AliceBlue;
            this.TabPage_03.BackgroundImage = null;
            this.TabPage_03.Controls.Add(this.UCtrl_Seq);
            this.TabPage_03.Font = null;
            this.TabPage_03.Name = "TabPage_03";
            this.TabPage_03.UseVisualStyleBackColor = true;
            // 
            // UCtrl_Seq
            // 
            this.UCtrl_Seq.AccessibleDescription = null;
            this.UCtrl_Seq.AccessibleName = null;
            resources.ApplyResources(this.UCtrl_Seq, "UCtrl_Seq");
            this.UCtrl_Seq.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.UCtrl_Seq.BackgroundImage = null;
            this.UCtrl_Seq.ForeColor = System.Drawing.Color.Black;
            this.UCtrl_Seq.Name = "UCtrl_Seq";
            // 
            // Bar_Status
            // 
            this.Bar_Status.AccessibleDescription = null;
            this.Bar_Status.AccessibleName = null;
            resources.ApplyResources(this.Bar_Status, "Bar_Status");
            this.Bar_Status.BackColor = System.Drawing.SystemColors.Control;
            this.Bar_Status.BackgroundImage = null;
            this.Bar_Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StsLbl_01,
            this.StsLbl_Equipment,
            this.StsLbl_02,
            this.StsLbl_State,
            this.StsLbl_03,
            this.StsLbl_Type,
            this.StsLbl_Mode,
            this.StsLbl_04,
            this.StsLbl_Time});
            this.Bar_Status.Name = "Bar_Status";
            this.Bar_Status.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.Bar_Status.SizingGrip = false;
            // 
            // StsLbl_01
            // 
            this.StsLbl_01.AccessibleDescription = null;
            this.StsLbl_01.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_01, "StsLbl_01");
            this.StsLbl_01.BackgroundImage = null;
            this.StsLbl_01.Name = "StsLbl_01";
            // 
            // StsLbl_Equipment
            // 
            this.StsLbl_Equipment.AccessibleDescription = null;
            this.StsLbl_Equipment.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_Equipment, "StsLbl_Equipment");
            this.StsLbl_Equipment.BackgroundImage = null;
            this.StsLbl_Equipment.Name = "StsLbl_Equipment";
            // 
            // StsLbl_02
            // 
            this.StsLbl_02.AccessibleDescription = null;
            this.StsLbl_02.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_02, "StsLbl_02");
            this.StsLbl_02.BackgroundImage = null;
            this.StsLbl_02.Name = "StsLbl_02";
            // 
            // StsLbl_State
            // 
            this.StsLbl_State.AccessibleDescription = null;
            this.StsLbl_State.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_State, "StsLbl_State");
            this.StsLbl_State.BackgroundImage = null;
            this.StsLbl_State.Name = "StsLbl_State";
            // 
            // StsLbl_03
            // 
            this.StsLbl_03.AccessibleDescription = null;
            this.StsLbl_03.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_03, "StsLbl_03");
            this.StsLbl_03.BackgroundImage = null;
            this.StsLbl_03.Name = "StsLbl_03";
            // 
            // StsLbl_Type
            // 
            this.StsLbl_Type.AccessibleDescription = null;
            this.StsLbl_Type.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_Type, "StsLbl_Type");
            this.StsLbl_Type.BackgroundImage = null;
            this.StsLbl_Type.Name = "StsLbl_Type";
            // 
            // StsLbl_Mode
            // 
            this.StsLbl_Mode.AccessibleDescription = null;
            this.StsLbl_Mode.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_Mode, "StsLbl_Mode");
            this.StsLbl_Mode.BackgroundImage = null;
            this.StsLbl_Mode.Name = "StsLbl_Mode";
            // 
            // StsLbl_04
            // 
            this.StsLbl_04.AccessibleDescription = null;
            this.StsLbl_04.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_04, "StsLbl_04");
            this.StsLbl_04.BackgroundImage = null;
            this.StsLbl_04.Name = "StsLbl_04";
            // 
            // StsLbl_Time
            // 
            this.StsLbl_Time.AccessibleDescription = null;
            this.StsLbl_Time.AccessibleName = null;
            resources.ApplyResources(this.StsLbl_Time, "StsLbl_Time");
            this.StsLbl_Time.BackColor = System.Drawing.SystemColors.Control;
            this.StsLbl_Time.BackgroundImage = null;
            this.StsLbl_Time.Name = "StsLbl_Time";
            // 
            // UCtrl_Operation
            // 
            this.UCtrl_Operation.AccessibleDescription = null;
            this.UCtrl_Operation.AccessibleName = null;
            resources.ApplyResources(this.UCtrl_Operation, "UCtrl_Operation");
            this.UCtrl_Operation.BackColor = System.Drawing.Color.FromArgb(186, 198, 209);
            this.UCtrl_Operation.BackgroundImage = null;
            this.UCtrl_Operation.Name = "UCtrl_Operation";
            // 
            // UCtrl_Status
            // 
            this.UCtrl_Status.AccessibleDescription = null;
            this.UCtrl_Status.AccessibleName = null;
            resources.ApplyResources(this.UCtrl_Status, "UCtrl_Status");
            this.UCtrl_Status.BackColor = System.Drawing.Color.FromArgb(186, 198, 209);
            this.UCtrl_Status.BackgroundImage = null;
            this.UCtrl_Status.Name = "UCtrl_Status";
            // 
            // Btn_Setting
            // 
            this.Btn_Setting.AccessibleDescription = null;
            this.Btn_Setting.AccessibleName = null;
            resources.ApplyResources(this.Btn_Setting, "Btn_Setting");
            this.Btn_Setting.BackgroundImage = null;
            this.Btn_Setting.FlatAppearance.BorderSize = 0;
            this.Btn_Setting.Font = null;
            this.Btn_Setting.ForeColor = System.Drawing.Color.Black;
            this.Btn_Setting.Image = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Setting.Name = "Btn_Setting";
            this.Btn_Setting.OffImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Setting.OnImage = global::CS_APS.Properties.Resources.btnPlane_Normal;
            this.Btn_Setting.UseVisualStyleBackColor = false;
            this.Btn_Setting.Click += new System.EventHandler(this.Btn_Setting_Click);
            // 
            // FormMainFrame
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(186, 198, 209);
            this.BackgroundImage = null;
            this.Controls.Add(this.UCtrl_Operation);
            this.Controls.Add(this.UCtrl_Status);
            this.Controls.Add(this.Btn_Setting);
            this.Controls.Add(this.Bar_Status);
            this.Controls.Add(this.Tab_ViewChange);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMainFrame";
            this.Load += new System.EventHandler(this.FormMainFrame_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMainFrame_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainFrame_FormClosing);
            this.Tab_ViewChange.ResumeLayout(false);
            this.TabPage_01.ResumeLayout(false);
            this.TabPage_03.ResumeLayout(false);
            this.Bar_Status.ResumeLayout(false);
            this.Bar_Status.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public FormMainFrame() {
            // データ処理Manager作成
            m_CmnData   = new DataCommon.DataCommonMgr();
            m_RmtData   = new DataRemote.DataRemoteMgr();
            m_SeqData   = new DataSequence.DataSequenceMgr();
            m_RCMgr     = new RCComm.RemoteControlMgr();

            // コールバック関数設定
            m_RCMgr.m_CommProgressStart = new RCComm.CommProgressStartHdr(OnCommProgressStart);
            m_RCMgr.m_CommProgressNotice= new RCComm.CommProgressNoticeHdr(OnCommProgressNotice);
            m_RCMgr.m_CommErrorNotice   = new RCComm.CommErrorNoticeHdr(OnCommErrorNotice);

            // データ処理Manager初期化
            m_CmnData.Initialize(this);
            // The common data is initialised first because the remote and sequence managers
            // receive it here, and m_RCMgr then gets all three.
            m_RmtData.Initialize(this, ref m_CmnData);
            m_SeqData.Initialize(this, ref m_CmnData);
            // The progress and error callbacks are already assigned when m_RCMgr.Initialize runs,
            // so any notice it raises during initialisation has a target.
            m_RCMgr.Initialize(this, m_CmnData, m_RmtData, m_SeqData);

            // Closing, tab switching and CONFIG read m_dlgLogging.Visible without a null check. It
            // is therefore created here, before any of them can run, and reused afterwards.
            m_dlgLogging = new DlgLogging(ref m_CmnData, ref m_RmtData, ref m_RCMgr);

            // 内部GUI初期化
            InitializeComponent();

            // 画面最大サイズ
            this.MaximumSize = new Size(1024, 768);

            // TAB Change
            Tab_ViewChange.DrawMode = TabDrawMode.OwnerDrawFixed;

            // メインGUIパターンデータ指示
            UCtrl_Remote.SetDataInstance(ref m_CmnData, ref m_RmtData, ref m_RCMgr);
            UCtrl_Seq.SetDataInstance(ref m_CmnData, ref m_SeqData, ref m_RCMgr);
            UCtrl_Status.SetDataInstance(ref m_CmnData);
            UCtrl_Operation.SetDataInstance(ref m_CmnData, ref m_SeqData, ref m_RCMgr);

            // データ更新通知ハンドラ設定
            m_CmnData.m_ChangeDataHdr = new DataCommon.ChangeCmnDataHdr(OnChangeCmnData);
            // The change handlers are assigned only after InitializeComponent because they write
            // to status labels and user controls that exist only from then on.
            m_RmtData.m_ChangeRmtDataHdr = new DataRemote.ChangeRmtDataHdr(OnChangeRmtData);
            m_RmtData.m_ChangeLogDataHdr = new DataRemote.ChangeLogDataHdr(OnChangeLogData);

            m_SeqData.m_SeqRunUpdateEvent = new DataSequence.UpdateSequenceHdr(OnUpadateSequenceRun);

            // メインGUI表示用イベント
            UCtrl_Remote.m_LoggingShowHdr = new FormRemote.LoggingShowHdr(OnLoggingDlgShow);
        }

        // メインフレーム画面 ロード
        private void FormMainFrame_Load(object sender, System.EventArgs e) {
            // 設定データ削除
            m_RmtData.ClearSettingData();

            // ステータスバー設定初期化
            StsLbl_Mode.Text        = DataCommon.EnumTextMgr.GetDispText(DataCommon.EnumRunStatus.Edit);    // EDIT
            // The time stays blank until OnUpadateSequenceRun writes the elapsed run time.
            StsLbl_Time.Text        = "";
            StsLbl_Equipment.Text   = DataCommon.EnumTextMgr.GetDispText(m_CmnData.Model);
            StsLbl_Type.Text        = DataCommon.EnumTextMgr.GetDispText(m_CmnData.RemoteCtrlIF);
            StsLbl_State.Text       = DataCommon.EnumTextMgr.GetDispText(m_CmnData.ComState);
            return;
        }

        // メインフレーム画面 クローズ前
        private void FormMainFrame_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // Closing is allowed by default, and each check below cancels it and returns. The user
            // is asked first, and the logging and edit checks run only after a Yes.
            e.Cancel = false;

            // ユーザー終了確認
            if (Utility.UserMessage.UserMessageBox(Parent,
                                                   FormMainFrame_Res.Msg_ExitProgram,
                                                   FormMainFrame_Res.MsgTitle_ExitProgram,
                                                   Utility.EnumIconType.ICON_QUESTION,
                                                   Utility.EnumBtnType.BTN_YESNO) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // Logging表示中は画面終了させない
            if (m_dlgLogging.Visible) {
                Utility.UserMessage.UserMessageBox(this,
                                                   FormMainFrame_Res.Msg_CloseLogging,
                                                   FormMainFrame_Res.MsgTitle_CloseLogging,
                                                   Utility.EnumIconType.ICON_INFOMATION);
                e.Cancel = true;
                return;
            }

            // メインGUI終了判断
            if (Tab_ViewChange.SelectedIndex == (int)DataCommon.EnumControlType.Remote) {
                if (!UCtrl_Remote.EditAbort()) {
                    e.Cancel = true;
                    return;
                }
            }
            else if (Tab_ViewChange.SelectedIndex == (int)DataCommon.EnumControlType.Sequence) {
                if (!UCtrl_Seq.EditAbort(true)) {
                    e.Cancel = true;
                    return;
                }
            }
            else {
                // A tab index that is neither Remote nor Sequence shows a message and keeps the
                // form open.
                MessageBox.Show("遷移の抜け");

                e.Cancel = true;
                return;
            }

            return;
        }

        // メインフレーム画面 クローズ
        private void FormMainFrame_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            // RS232C使用OFF
            m_RCMgr.Exit();
            // m_RCMgr is stopped before the data managers it was given in the constructor.
            m_CmnData.Exit();
            m_RmtData.Exit();
            m_SeqData.Exit();
            return;
        }

        // TAB切り替え事前通知
        private void Tab_ViewChange_Selecting(object sender, TabControlCancelEventArgs e) {
            // The selected index is taken as the tab being switched to, and m_CmnData.ControlType
            // as the view being left.
            DataCommon.EnumControlType type = DataCommon.EnumControlType.Remote;         // FormRemote or FormSequence
            // Tab pages map to EnumControlType by index, so their order must follow that enum. Any
            // other index passes with no check.
            switch (Tab_ViewChange.SelectedIndex) {
            case (int)DataCommon.EnumControlType.Remote:       // FormRemote
                type = DataCommon.EnumControlType.Remote;        break;                  // REMOTE CONTROL
            case (int)DataCommon.EnumControlType.Sequence:     // FormSequence
                type = DataCommon.EnumControlType.Sequence;      break;                  // SEQUENCE CONTROL
            default:
                return;
            }

            // 変わってなければ通過
            if (type == m_CmnData.ControlType) {
                // No change needs no edit check. This is the case when OnChangeCmnData has already
                // set ControlType before it moves the tab.
                return;
            }

            // Logging表示中は遷移させない
            if (m_dlgLogging.Visible) {
                Utility.UserMessage.UserMessageBox(this,
                                                   FormMainFrame_Res.Msg_CloseLogging,
                                                   FormMainFrame_Res.MsgTitle_CloseLogging,
                                                   Utility.EnumIconType.ICON_INFOMATION);
                e.Cancel = true;
                return;
            }

            // メインGUI終了
            switch (m_CmnData.ControlType) {
            case DataCommon.EnumControlType.Remote:       // FormRemote
                if (!UCtrl_Remote.EditAbort()) {    // FormRemote -> FormSeqeunce
                    e.Cancel = true;
                    return;
                }
                break;
            case DataCommon.EnumControlType.Sequence:     // FormSequence
                if (!UCtrl_Seq.EditAbort(true)) {   // FormSeqeunce -> FormRemote
                    e.Cancel = true;
                    return;
                }
                break;
            default:
                break;
            }
            // ControlType changes only after the old view agrees to end its edit, so a cancelled
            // switch leaves both the tab and the control type as they were.
            m_CmnData.ControlType = type;       // 操作方式変更

            return;
        }

        // メインフレーム画面Tab 操作Tabはボタンで表示
        private void Tab_ViewChange_DrawItem(object sender, DrawItemEventArgs e) {
            // This handler is raised only because the constructor sets DrawMode to OwnerDrawFixed.
            System.Windows.Forms.TabControl tabctrl = (System.Windows.Forms.TabControl)sender;
            string tabName = tabctrl.TabPages[e.Index].Text;
            
            Image imgTab;
            Brush brushFont, brushTab;

            if (e.State == DrawItemState.Selected) {
                imgTab = CS_APS.Properties.Resources.Main_TabRemote;
                brushFont = new SolidBrush(Color.White);
                brushTab = new SolidBrush(tabctrl.TabPages[e.Index].BackColor);
            }
            else {
                imgTab = CS_APS.Properties.Resources.Main_TabOff;
                brushFont = new SolidBrush(Color.AliceBlue);
                brushTab = new SolidBrush(Color.White);
            }

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // The background is filled first, then the image is drawn over it, and the text goes
            // on top.
            e.Graphics.FillRectangle(brushTab, e.Bounds);
            e.Graphics.DrawImage(imgTab, e.Bounds);
            e.Graphics.DrawString(tabName, e.Font, brushFont, e.Bounds, sf);

            // New brushes are created on every draw call, so they are disposed before returning.
            brushFont.Dispose();
            brushTab.Dispose();
            return;
        }

        // メインフレーム画面 CONFIG
        private void Btn_Setting_Click(object sender, EventArgs e) {
            // Logging表示中は遷移させない
            if (m_dlgLogging.Visible) {
                Utility.UserMessage.UserMessageBox(this,
                                                   FormMainFrame_Res.Msg_CloseLogging,
                                                   FormMainFrame_Res.MsgTitle_CloseLogging,
                                                   Utility.EnumIconType.ICON_INFOMATION);
                return;
            }

            // メインGUI終了
            DataCommon.EnumControlType type = m_CmnData.ControlType;
            switch (type) {
            case DataCommon.EnumControlType.Remote:       // FormRemote
                if (!UCtrl_Remote.EditAbort()) {
                    UCtrl_Remote.SelectView();  return;
                }
                UCtrl_Remote.SelectView();
                break;

            case DataCommon.EnumControlType.Sequence:     // FormSequence
                if (!UCtrl_Seq.EditAbort(false)) {
                    return;
                }
                break;

            default:
                break;
            }

            //  Dialog表示
            using (var dlgCommSetting = new DlgCommSetting(ref m_CmnData)) {
                // Cancel leaves remote and sequence data untouched. Only OK rebuilds them for the
                // model SetCommInfo may have changed.
                if (dlgCommSetting.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) {
                    return;
                }

                // RemoteControl データ初期化（機種切替の可能性があるため）
                m_RmtData.ChangeModelDataType(m_CmnData.Model);

                // 設定データ削除
                m_RmtData.ClearSettingData();

                // Sequence データ初期化
                m_SeqData.ChangeModelDataType(m_CmnData.Model);
                m_SeqData.InitTableData();
            }

            return;
        }

        // REMOTE CONTROL Common Data 通知ハンドラ
        private void OnChangeCmnData(DataCommon.EnumDataCmnNoticeID id) {
            switch (id) {
            case DataCommon.EnumDataCmnNoticeID.SysSetting:    // REMOTE DATA：初期化
                // ステータスバー設定
                StsLbl_Equipment.Text = DataCommon.EnumTextMgr.GetDispText(m_CmnData.Model);            // 機種設定
                StsLbl_Type.Text      = DataCommon.EnumTextMgr.GetDispText(m_CmnData.RemoteCtrlIF);     // 接続設定
                StsLbl_State.Text     = DataCommon.EnumTextMgr.GetDispText(m_CmnData.ComState);         // 通信状態
                UCtrl_Remote.ChangeSystemSetting();     // データ通信用システム設定変更（機種・接続設定変更）
                UCtrl_Seq.ClearStepData();              // シーケンスステップデータ（ワーク）削除
                break;

            case DataCommon.EnumDataCmnNoticeID.CtrlType:
                UCtrl_Operation.UpdateDisp();           // 操作換装
                StsLbl_State.Text = DataCommon.EnumTextMgr.GetDispText(m_CmnData.ComState);                     // 通信状態

                // 操作方式表示（Local/Remote/Lock→Remote/Sequence→Sequence/Sequence→Remote）
                DataCommon.EnumControlType newCtrl = m_CmnData.ControlType;
                int tabIndex = Tab_ViewChange.SelectedIndex;
                // The view being left is deactivated before the new one is selected.
                if (tabIndex == (int)DataCommon.EnumControlType.Remote && newCtrl != DataCommon.EnumControlType.Remote) {
                    UCtrl_Remote.DeactiveView();
                }
                else if (tabIndex == (int)DataCommon.EnumControlType.Sequence && newCtrl != DataCommon.EnumControlType.Sequence) {
                    UCtrl_Seq.DeactiveView();
                }
                    
                switch (newCtrl) {
                case DataCommon.EnumControlType.Remote:
                    // ControlType already equals newCtrl here. If setting SelectedIndex raises
                    // Selecting, that handler returns at its no-change check and asks no view to
                    // end its edit.
                    UCtrl_Remote.SelectView();
                    Tab_ViewChange.SelectedIndex = (int)DataCommon.EnumControlType.Remote;      break;
                case DataCommon.EnumControlType.Sequence:
                    UCtrl_Seq.SelectView();
                    Tab_ViewChange.SelectedIndex = (int)DataCommon.EnumControlType.Sequence;    break;
                default:
                    break;
                }

                // モード関係の表示/非表示（Remote/Sequence）
                StsLbl_Mode.Visible = (newCtrl == DataCommon.EnumControlType.Sequence);
                StsLbl_04.Visible   = (newCtrl == DataCommon.EnumControlType.Sequence);
                StsLbl_Time.Visible = (newCtrl == DataCommon.EnumControlType.Sequence);
                break;

            case DataCommon.EnumDataCmnNoticeID.ComState:
                UCtrl_Operation.UpdateDisp();           // 操作換装
                StsLbl_State.Text = DataCommon.EnumTextMgr.GetDispText(m_CmnData.ComState);                     // 通信状態
                StsLbl_Mode.Text  = DataCommon.EnumTextMgr.GetDispText(m_CmnData.RunStatus);                    // 実験実行状態

                // 通信有無で活性反転
                UCtrl_Remote.UpdateEnableChange();
                UCtrl_Seq.UpdateEnableChange();
                break;

            case DataCommon.EnumDataCmnNoticeID.WarnState:
                UCtrl_Status.Refresh();     // Status Refresh
                break;

            case DataCommon.EnumDataCmnNoticeID.OpeState:
                UCtrl_Operation.UpdateDisp();   // STNDBY・RUN状態変化
                UCtrl_Status.Refresh();     // Status Refresh
                UCtrl_Remote.UpdateEnableChange();
                UCtrl_Seq.UpdateEnableChange();
                break;

            case DataCommon.EnumDataCmnNoticeID.OutpState:  // 出力状態変化
                UCtrl_Operation.UpdateDisp();   // STNDBY・RUN状態変化
                UCtrl_Remote.UpdateEnableChange();
                UCtrl_Seq.UpdateEnableChange();
                break;

            case DataCommon.EnumDataCmnNoticeID.LoggingState:   // 測定データログ機能状態変化
                UCtrl_Operation.UpdateDisp();   // MDIボタン有効変化
                UCtrl_Remote.UpdateEnableChange();
                break;

            case DataCommon.EnumDataCmnNoticeID.RunState:   // USER EDIT：編集（Global）状態変化
                UCtrl_Operation.UpdateDisp();   // SSPボタン有効変化
                UCtrl_Seq.UpdateEnableChange();
                StsLbl_Mode.Text = DataCommon.EnumTextMgr.GetDispText(m_CmnData.RunStatus);                     // モード表示変化
                break;

            default:
                break;
            }

            return;
        }

        // Sequence 動作中表示イベント
        private void OnUpadateSequenceRun() {
            UCtrl_Operation.UpdateDisp();

            // RunTotalElapTick is read as 100 ns DateTime ticks, and only the time of day is
            // shown. 36,000,000,000 ticks give 01:00:00, and 25 hours also shows 01:00:00.
            System.DateTime dtTime = new System.DateTime(m_SeqData.RunTotalElapTick);
            StsLbl_Time.Text = dtTime.ToString("HH:mm:ss");

            UCtrl_Seq.UpdateRunSequence();

            return;
        }

        // REMOTE CONTROL Remote Data 通知ハンドラ
        private void OnChangeRmtData(DataRemote.EnumDataRmtNoticeID id) {
            switch (id) {
            case DataRemote.EnumDataRmtNoticeID.Mode:   // REMOTE DATA：初期化
                UCtrl_Remote.ChangeSystemSetting();     // 機種切替でインターフェース変更
                UCtrl_Remote.UpdateSetting();
                // Only Mode and Meas rebuild the logging grid columns. Range and Wave refresh the
                // remote view only.
                m_dlgLogging.CreateGridColumn();        // Loggingダイアログカラムクリア
                break;

            case DataRemote.EnumDataRmtNoticeID.Range:  // レンジ変更
                UCtrl_Remote.ChangeSystemSetting();     // 機種切替でインターフェース変更
                UCtrl_Remote.UpdateSetting();
                break;

            case DataRemote.EnumDataRmtNoticeID.Wave:   // 任意波形変更
                UCtrl_Remote.ChangeSystemSetting();     // 機種切替でインターフェース変更
                UCtrl_Remote.UpdateSetting();
                break;

            case DataRemote.EnumDataRmtNoticeID.Meas:   // 測定Item（有効/無効）変更
                UCtrl_Remote.ChangeSystemSetting();     // 機種切替でインターフェース変更
                m_dlgLogging.CreateGridColumn();        // Loggingダイアログカラムクリア
                break;

            default:
                // Any other notice only refreshes the remote settings.
                UCtrl_Remote.UpdateSetting();
                break;
            }

            return;
        }

        // REMOTE CONTROL Logging Data 通知ハンドラ
        private void OnChangeLogData(DataRemote.EnumDataLogNoticeID id) {
            // Log notices are dropped while the dialog is hidden. OnLoggingDlgShow rebuilds the
            // grid columns each time the dialog is shown again.
            if (m_dlgLogging == null || !m_dlgLogging.Visible)
            {
                return;
            }

            switch (id) {
            case DataRemote.EnumDataLogNoticeID.Init:   // WATCHING DATA：初期化
                m_dlgLogging.ClearGridLog();
                break;

            case DataRemote.EnumDataLogNoticeID.State:  // WATCHING DATA：更新
                m_dlgLogging.ChangeLoggingState(m_RCMgr.IsMesMonitor());
                break;

            case DataRemote.EnumDataLogNoticeID.Update:  // WATCHING DATA：更新
                m_dlgLogging.UpdateLogData();
                break;

            default:
                break;
            }

            return;
        }

        // コントロール・ロギングイベント
        // Logging表示表示イベント
        private void OnLoggingDlgShow() {
            if (m_dlgLogging == null) {
                return;
            }

            // Log-Grid再描写
            if (m_dlgLogging.Visible) {
                // A dialog that is already open is only brought forward, and its columns are left
                // as they are.
                m_dlgLogging.Select();  return;
            }
            m_dlgLogging.CreateGridColumn();
            m_dlgLogging.Show();

            return;
        }

        // 通信プログレスバー起動イベント
        private void OnCommProgressStart(RCComm.EnumCommProgType type, int max) {
            // ダイアログ表示中はプログレスバーを起動しない
            if (m_dlgProgress != null && !m_dlgProgress.IsDisposed ){
                return;
            }

            string msgProg = "";
            switch (type) {
            case RCComm.EnumCommProgType.MemStore:
                msgProg = FormMainFrame_Res.ProgressMsg_MemStore;           break;
            case RCComm.EnumCommProgType.MemRecall:
                msgProg = FormMainFrame_Res.ProgressMsg_MemRecall;         break;
            case RCComm.EnumCommProgType.MemReset:
                msgProg = FormMainFrame_Res.ProgressMsg_MemReset;         break;
            case RCComm.EnumCommProgType.SeqSet:
                msgProg = FormMainFrame_Res.ProgressMsg_SeqDataSetting;     break;
            case RCComm.EnumCommProgType.WaveTransfer:
                msgProg = FormMainFrame_Res.ProgressMsg_WaveDataSetting;    break;
            // An unknown progress type opens no dialog, so its progress notices are dropped in
            // OnCommProgressNotice.
            default:    return;
            }

            // DlgProgressダイアログ表示
            m_dlgProgress = new DlgProgress(msgProg, max);
            // ShowDialog returns only when the dialog closes. Until then m_dlgProgress stays set,
            // which is what OnCommProgressNotice checks.
            m_dlgProgress.ShowDialog(this);

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            // The field is then cleared so the next start can open a new dialog.
            if (! m_dlgProgress.IsDisposed) {
                m_dlgProgress.Dispose();
            }
            m_dlgProgress = null;
            return;
        }

        // 通信プログレスバー進捗イベント
        private void OnCommProgressNotice(int curr) {
            // Notices that arrive while no progress dialog is open are ignored.
            if (m_dlgProgress == null || m_dlgProgress.IsDisposed) {
                return;
            }

            m_dlgProgress.OnProgressNotice(curr);
            Console.WriteLine("OnCommProgressNotice(...) pos={0}", curr);

            return;
        }

        // 通信エラーイベント
        private void OnCommErrorNotice(string strErrMsg, string strErrMsgTitle) {
            Utility.UserMessage.UserMessageBox(this, strErrMsg, strErrMsgTitle);
            return;
        }
    }
}
