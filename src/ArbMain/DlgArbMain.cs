/*
 * Runs the main editing window for an arbitrary waveform: it hosts the main wave view and five
 * sub-panels (create, spline, formula calc, calc-create, elastic), saves and loads waves through
 * native file functions, and sends or clears waveform memory through the shared data and
 * communication managers. One ArbSetting instance is handed to the main view, every sub-panel, the
 * config dialog and the file routines, so all of them work on the same settings. Opening a
 * sub-panel hides the function panel and disables the menu and tool bars. The panel's close button
 * calls OnPushButton, which restores them. Each enable change of the menu bar fires
 * Bar_Menu_EnabledChanged, which resets the menu items and rebuilds the undo items from the main
 * view's undo flag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CS_APS.Properties;
using DataArbMain;
using DataCommon;
using RCComm;
using Utility;
using CS_APS.src._31.Dlg_ArbEdit.DlgArbMain;

namespace ArbMain
{
    public partial class DlgArbMain : Form
    {
        /// <summary>
        /// The transfer and clear handlers write the target memory number into this data manager,
        /// and the transfer handler also builds the set command through it.
        /// </summary>
        protected DataCommonMgr m_pCmnData;
        /// <summary>
        /// Sends the requests that were prepared in m_pCmnData.
        /// </summary>
        protected RemoteControlMgr m_pComm;

        /// <summary>
        /// This one settings instance is shared by the main view, each sub-panel, the config dialog
        /// and the wdb save and open routines.
        /// </summary>
        private ArbSetting m_ArbSetting = new ArbSetting();
        /// <summary>
        /// Receives every TextBox Enter event registered by RegTextBoxEnterEvent, because Txt_Enter
        /// forwards the entered box to it.
        /// </summary>
        private TextEnterHdrInfo m_TextEnterHdr = new TextEnterHdrInfo();
        /// <summary>
        /// "Untitled" marks a wave that has never been saved or opened. FileSave_Overwrite checks
        /// for this exact string to decide whether to ask for a name.
        /// </summary>
        private string m_strFileName = "Untitled";
        /// <summary>
        /// A single text buffer for edit commands on a focused TextBox, used instead of the system
        /// clipboard. Cut and copy fill it, paste inserts it, and undo writes it back.
        /// </summary>
        private string m_strUndo = "";
        /// <summary>
        /// A reused send buffer: 4096 samples of two bytes each give 8192 bytes.
        /// </summary>
        private byte[] m_bySendData = new byte[8192];

        public DlgArbMain(DataCommonMgr CmnData, RemoteControlMgr Comm)
        {
            // This must run first, because every later step touches the designer-created controls.
            InitializeComponent();

            m_pCmnData = CmnData;
            m_pComm = Comm;

            // Set eventHandler
            UCtrl_Create.Visible = false;
            UCtrl_Spline.Visible = false;
            UCtrl_Calc.Visible = false;
            UCtrl_CalcCreate.Visible = false;
            UCtrl_Elastic.Visible = false;

            // The close button of every sub-panel is routed to OnPushButton with this form as
            // owner, and that handler restores the main layout. Only Calc also gets a
            // create-button handler, which opens the calc-create panel on top of it.
            UCtrl_Create.m_CloseBtnHdr = new UCtrlButtonHdrInfo(this, new UCtrlButtonHdr(OnPushButton));
            UCtrl_Spline.m_CloseBtnHdr = new UCtrlButtonHdrInfo(this, new UCtrlButtonHdr(OnPushButton));
            UCtrl_Calc.m_CloseBtnHdr = new UCtrlButtonHdrInfo(this, new UCtrlButtonHdr(OnPushButton));
            UCtrl_Calc.m_CreateButtonHdr = new UCtrlCreateButtonHdr(OnPushCreate);
            UCtrl_CalcCreate.m_CloseBtnHdr = new UCtrlButtonHdrInfo(this, new UCtrlButtonHdr(OnPushButton));
            UCtrl_Elastic.m_CloseBtnHdr = new UCtrlButtonHdrInfo(this, new UCtrlButtonHdr(OnPushButton));
            // Changes to the undo flag in the main view update the Undo and Redo menu items
            // through OnUndoFlagChanged.
            UCtrl_MainWave.m_UndoFlagHdr = new UndoFlagChangeEventHdrInfo(new UndoFlagChangeEventHdr(OnUndoFlagChanged));

            // Walks the finished control tree once, so TextBoxes added after this point are not
            // hooked.
            RegTextBoxEnterEvent(this);

            // Links the main view to the settings and the spline panel. ShowSplineCtrl repeats
            // this link each time the spline panel opens.
            UCtrl_MainWave.SetReference(m_ArbSetting, UCtrl_Spline);

            ChangeOnlineState();

            // Runs during construction, before any event handler can call
            // ErrorMsgManager.ShowErrMessageBox.
            ErrorMsgManager.CreateHashtable();

            // Set TitleStr
            this.Text = String.Format("{0} <{1}>", this.Text, m_strFileName);
        }

        /// <summary>
        /// Every way of closing asks for confirmation, including the Close menu item. Any answer
        /// other than OK sets e.Cancel and keeps the window open.
        /// </summary>
        private void DlgArbMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Check message display.
            if (UserMessage.UserMessageBox(this, 
                                       DlgArbMain_Res.ArbAskMsg_EndConfirm, 
                                       DlgArbMain_Res.ArbAskMsgTitle_EndConfirm, 
                                       EnumIconType.ICON_QUESTION, 
                                       EnumBtnType.BTN_OK_CAN) != DialogResult.OK)
            {
                // Close cancel
                e.Cancel = true;
            }
        }
        // text  
        private void Txt_Enter(object sender, EventArgs e)
        {
            if (m_TextEnterHdr != null)
            {
                // The cast holds because only TextBoxes are registered for this handler.
                m_TextEnterHdr.Invoke((TextBox)sender);
            }
        }
        // Create
        private void Btn_Create_Click(object sender, EventArgs e)
        {
            // Does the same as the Wave Entry menu item. The other three buttons below also mirror
            // their menu items.
            ShowCreateCtrl();
        }
        // Spline
        private void Btn_Spline_Click(object sender, EventArgs e)
        {
            ShowSplineCtrl();
        }
        // Calc
        private void Btn_Calc_Click(object sender, EventArgs e)
        {
            ShowCalcCtrl();
        }
        // Elastic 
        private void Btn_Elastic_Click(object sender, EventArgs e)
        {
            ShowElasticCtrl();
        }
        // OpenFileDialog
        private void Menu01_01_Click(object sender, EventArgs e)
        {
            // The open-file toolbar button also fires this handler. On cancel or a failed read
            // nothing is redrawn. On success, the marker text, display-area label and picture are
            // refreshed for either file type.
            if (!FileOpen_MainWave())
            {
                return;
            }
            UCtrl_MainWave.SetMarkPosText();
            UCtrl_MainWave.SetDispAreaLabel();
            UCtrl_MainWave.PictRedraw();
        }
        // FileOverWrite
        private void Menu01_02_Click(object sender, EventArgs e)
        {
            // The save toolbar button is bound to this handler as well.
            FileSave_Overwrite();
        }
        // FileSave
        private void Menu01_03_Click(object sender, EventArgs e)
        {
            FileSave_Org();
        }
        // Text:Save
        private void Menu01_04_Click(object sender, EventArgs e)
        {
            FileSave_Txt();
        }
        // Print
        private void Menu01_06_Click(object sender, EventArgs e)
        {
            UCtrl_MainWave.PrintWave();
        }
        // Close
        private void Menu01_07_Click(object sender, EventArgs e)
        {
            // Goes through DlgArbMain_FormClosing, so the end confirmation is still shown.
            Close();
        }
        // Undo
        private void Menu02_01_Click(object sender, EventArgs e)
        {
            // When a TextBox in the main view has focus, the edit commands act on its text and
            // m_strUndo instead of on the wave. Example: for the text "1.25" with "25" selected,
            // Cut leaves "1." and stores "25"; Undo then replaces the whole text with "25".
            if (UCtrl_MainWave.ActiveControl is TextBox)
            {
                TextBox tbox = UCtrl_MainWave.ActiveControl as TextBox;

                tbox.Text = m_strUndo;
                return;
            }
            // With no TextBox focused, the undo is handed to the main view.
            UCtrl_MainWave.EditUndoClickProcess();
        }
        // Undo cancel
        private void Menu02_02_Click(object sender, EventArgs e)
        {
            // Takes the same two paths as Undo. OnUndoFlagChanged decides which of the two items
            // is enabled.
            if (UCtrl_MainWave.ActiveControl is TextBox)
            {
                TextBox tbox = UCtrl_MainWave.ActiveControl as TextBox;
                tbox.Text = m_strUndo;
                return;
            }
            UCtrl_MainWave.EditUndoClickProcess();
        }
        // Cut
        private void Menu02_03_Click(object sender, EventArgs e)
        {
            if (UCtrl_MainWave.ActiveControl is TextBox)
            {
                TextBox tbox = UCtrl_MainWave.ActiveControl as TextBox;

                // Backup
                m_strUndo = tbox.SelectedText;
                // Runs only after the selection has been stored. In the other order the buffer
                // would receive an empty string.
                tbox.SelectedText = "";
                return;
            }
            UCtrl_MainWave.EditCutClickProcess();
        }
        // Copy
        private void Menu02_04_Click(object sender, EventArgs e)
        {
            if (UCtrl_MainWave.ActiveControl is TextBox)
            {
                TextBox tbox = UCtrl_MainWave.ActiveControl as TextBox;

                // Backup
                m_strUndo = tbox.SelectedText;
                // Copy only fills the buffer and leaves the text as it is.
                return;
            }
            UCtrl_MainWave.EditCopyClickProcess();
        }
        // Paste
        private void Menu02_05_Click(object sender, EventArgs e)
        {
            // Paste replaces the current selection with the buffer, or inserts it at the caret
            // when nothing is selected. With an empty buffer it just deletes the selection.
            if (UCtrl_MainWave.ActiveControl is TextBox)
            {
                TextBox tbox = UCtrl_MainWave.ActiveControl as TextBox;

                // Insert
                tbox.SelectedText = m_strUndo;
                return;
            }
            UCtrl_MainWave.EditPasteClickProcess();
        }
        // Delete
        private void Menu02_06_Click(object sender, EventArgs e)
        {
            if (UCtrl_MainWave.ActiveControl is TextBox)
            {
                TextBox tbox = UCtrl_MainWave.ActiveControl as TextBox;
                // Clears the whole box, not just the selection, and leaves the buffer unchanged.
                tbox.Clear();
                return;
            }
            UCtrl_MainWave.EditDeleteClickProcess();
        }
        // Wave Entry
        private void Menu03_01_Click(object sender, EventArgs e)
        {
            ShowCreateCtrl();
        }
        // Spline
        private void Menu03_02_Click(object sender, EventArgs e)
        {
            ShowSplineCtrl();
        }
        // Calc
        private void Menu03_03_Click(object sender, EventArgs e)
        {
            ShowCalcCtrl();
        }
        // Elastic
        private void Menu03_04_Click(object sender, EventArgs e)
        {
            ShowElasticCtrl();
        }
        // Trans
        private void Menu03_05_Click(object sender, EventArgs e)
        {
            // The transfer toolbar button also fires this handler. The dialog picks the memory
            // number, and on any result other than OK nothing is sent.
            using (DlgWaveMemOperation TransferDialog = new DlgWaveMemOperation(EnumArbOpeCmd.Transfer))
            {
                if (TransferDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Execution of transfer command
                Int16 DataPoint = -1;

                // Data transfer
                for (int index = 0; index < 4096; ++index)
                {
                    // Reads the samples from the main view by index, from 0 to 4095.
                    DataPoint = UCtrl_MainWave.GetWaveData(index);

                    // Halves each sample. C# integer division truncates toward zero, so 1001
                    // becomes 500 and -1001 becomes -500.
                    DataPoint /= 2;

                    // Stores each sample high byte first. Example: 500 is 0x01F4, giving 0x01 and
                    // then 0xF4. -500 widens to the int 0xFFFFFE0C, so the mask and shift give
                    // 0xFE and the low byte is 0x0C.
                    m_bySendData[index * 2] = (Byte)((DataPoint & 0xff00) >> 8);
                    m_bySendData[index * 2 + 1] = (Byte)((DataPoint & 0x00ff));
                }

                // Both the memory number and the packed data go into the shared data manager
                // before the communication manager is asked to send an ArbSet request.
                m_pCmnData.ArbAddress = TransferDialog.MemoryNo;
                m_pCmnData.CreateArbSetCommand(m_bySendData);

                m_pComm.CommandRequest(EnumCmdReqType.ArbSet);
            }
        }
        // Clear
        private void Menu03_06_Click(object sender, EventArgs e)
        {
            // The clear toolbar button also fires this handler. Only the memory number is passed,
            // with no wave data.
            using (DlgWaveMemOperation ClearDialog = new DlgWaveMemOperation(EnumArbOpeCmd.Clear))
            {
                if (ClearDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                m_pCmnData.ArbAddress = ClearDialog.MemoryNo;
                m_pComm.CommandRequest(EnumCmdReqType.ArbClr);
            }
        }
        private void Menu04_01_Click(object sender, EventArgs e)
        {
                        // The config dialog gets the shared settings. The labels and picture are
                        // refreshed only on OK, so a cancel changes nothing on screen.
                        using (DlgArbConfig dlg = new DlgArbConfig())
                        {
                                dlg.SetReference(m_ArbSetting);
                                if (dlg.ShowDialog(this) == DialogResult.OK)
                                {
                                        UCtrl_MainWave.SetDispAreaLabel();
                                        UCtrl_MainWave.SetMarkPosText();
                                        UCtrl_MainWave.PictRedraw();
                                }
                        }
        }
        // Grid display
        private void Menu04_02_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click runs, so the grid flag
            // follows the new state. Both start as true in the designer.
            UCtrl_MainWave.GridFlag = Menu04_02.Checked;
            UCtrl_MainWave.PictRedraw();
        }
        private void Menu05_01_Click(object sender, EventArgs e)
        {
        }
        // Valid/Invalid
        private void Bar_Menu_EnabledChanged(object sender, EventArgs e)
        {
            // Fires when a Show method disables the menu bar and when OnPushButton enables it
            // again. Only the children of the first two menus are switched one by one.
            ChangeMenuEnabled(Menu01, Bar_Menu.Enabled);
            ChangeMenuEnabled(Menu02, Bar_Menu.Enabled);

            // Undo
            if (Bar_Menu.Enabled == true)
            {
                // ChangeMenuEnabled has just enabled both undo items, so their real state is
                // rebuilt from the main view's undo flag.
                OnUndoFlagChanged(UCtrl_MainWave.UndoFlag);
            }
        }
        // Menu Valid/Invalid
        private void ChangeMenuEnabled(ToolStripMenuItem Menu, bool bEnable)
        {
            // A menu with no children is left alone.
            if (!Menu.HasDropDownItems)
            {
                return;
            }

            foreach (ToolStripItem ChildMenu in Menu.DropDownItems)
            {
                // Separators are skipped, and only menu items change state.
                if (ChildMenu is ToolStripMenuItem)
                {
                    ChildMenu.Enabled = bEnable;
                }
            }
        }
        // On-line by on-line switching
        public void ChangeOnlineState()
        {
        }
        // File name display
        private void SetFileName(string strFile)
        {
            m_strFileName = strFile;
            // Rebuilds the title from the part before the first '<', which the constructor added.
            // Example: "Editor <Untitled>" with "C:\w\a.wdb" becomes "Editor <C:\w\a.wdb>". The
            // title must contain '<', or IndexOf returns -1 and Substring throws.
            this.Text = String.Format("{0} <{1}>", this.Text.Substring(0, this.Text.IndexOf('<')).TrimEnd(), strFile);
        }
        // Wave selection creation popup
        private void ShowCreateCtrl()
        {
            // The create, calc and elastic panels each get the shared settings and the main view.
            // Each is brought to the front while the function panel is hidden and both bars are
            // disabled, and OnPushButton reverses this when the panel closes.
            UCtrl_Create.SetReference(m_ArbSetting, UCtrl_MainWave);
            UCtrl_Create.Visible = true;
            UCtrl_Create.BringToFront();
            Panel_Func.Visible = false;
            // A disabled main view takes no input while the panel is open over it.
            UCtrl_MainWave.Enabled = false;

            Bar_Menu.Enabled = false;
            Bar_Tool.Enabled = false;
        }
        // Spline
        private void ShowSplineCtrl()
        {
            // Unlike the other panels, the spline panel leaves the main view enabled and re-links
            // the view to the panel, so both stay usable together.
            UCtrl_Spline.SetReference(m_ArbSetting, UCtrl_MainWave);
            UCtrl_MainWave.SetReference(m_ArbSetting, UCtrl_Spline);
            UCtrl_Spline.Visible = true;
            UCtrl_Spline.Enabled = true;
            UCtrl_Spline.BringToFront();
            Panel_Func.Visible = false;

            Bar_Menu.Enabled = false;
            Bar_Tool.Enabled = false;
        }
        // Self-designation formula calculation usage popup
        private void ShowCalcCtrl()
        {
            UCtrl_Calc.SetReference(m_ArbSetting, UCtrl_MainWave);
            UCtrl_Calc.Visible = true;
            UCtrl_Calc.BringToFront();
            Panel_Func.Visible = false;
            UCtrl_MainWave.Enabled = false;

            Bar_Menu.Enabled = false;
            Bar_Tool.Enabled = false;
        }
        // Elastic Wave Setting Popup
        private void ShowElasticCtrl()
        {
            UCtrl_Elastic.SetReference(m_ArbSetting, UCtrl_MainWave);
            UCtrl_Elastic.Visible = true;
            UCtrl_Elastic.BringToFront();
            Panel_Func.Visible = false;
            UCtrl_MainWave.Enabled = false;

            Bar_Menu.Enabled = false;
            Bar_Tool.Enabled = false;
        }
        // File Save Overwrite
        private void FileSave_Overwrite()
        {
            // A wave that has never been saved goes through the save-as dialog instead.
            if (m_strFileName == "Untitled")
            {
                FileSave_Org();
                return;
            }

            string ext = System.IO.Path.GetExtension(m_strFileName);

            // The extension test is case-sensitive. "a.wdb" is saved in binary form, while "a.WDB"
            // or "a.txt" goes to the text writer.
            if (ext == ".wdb")
            {
                SaveWdbProcess(m_strFileName);
            }
            else
            {
                SaveTxtProcess(m_strFileName);
            }
        }
        // File Save (with a file name)
        private bool FileSave_Org()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                // Suggests the current name cut at its first dot, so "C:\w\a.wdb" becomes
                // "C:\w\a".
                dlg.FileName = m_strFileName.Split('.')[0];
                dlg.Filter = DlgArbMain_Res.FILE_FILTER_BIN;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                // Whatever name is chosen here is written in wdb form.
                return SaveWdbProcess(dlg.FileName);
            }
        }
        // Text Save
        private bool FileSave_Txt()
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.FileName = m_strFileName.Split('.')[0];
                dlg.Filter = DlgArbMain_Res.FILE_FILTER_TEXT;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                // Whatever name is chosen here is written as text.
                return SaveTxtProcess(dlg.FileName);
            }
        }
        // File Load
        private bool FileOpen_MainWave()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileName = m_strFileName.Split('.')[0];
                dlg.Filter = DlgArbMain_Res.FILE_FILTER_BINTEXT;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                // Follows the same case-sensitive rule as saving: only ".wdb" is read as binary,
                // and every other extension is read as text.
                string ext = System.IO.Path.GetExtension(dlg.FileName);

                if (ext == ".wdb")
                {
                    return OpenWdbProcess(dlg.FileName);
                }
                else
                {
                    return OpenTxtProcess(dlg.FileName);
                }
            }
        }
        // File Save
        private unsafe bool SaveWdbProcess(string strFileName)
        {
            // A null or empty name returns false without a message.
            if (strFileName == null || strFileName == "")
            {
                return false;
            }

            // The whole system part starts zeroed, so any byte not written below stays zero,
            // including unused name bytes.
            byte[] byData = new byte[ArbSetting.WDB_SYSTEMPART_SIZE];

            // Fields go at fixed byte offsets in the machine's byte order. CheckWdbSetting reads
            // the same offsets back, so any offset changed here must also change there.
            try
            {
                // Header (fixed)
                BitConverter.GetBytes(ArbSetting.WAVE_WIDTH).CopyTo(byData, 90);//memory_width
                BitConverter.GetBytes(ArbSetting.WAVE_HEIGHT).CopyTo(byData, 94);//memory_height
                BitConverter.GetBytes(ArbSetting.WAVE_MIN).CopyTo(byData, 98);//memory_min
                BitConverter.GetBytes(ArbSetting.WAVE_MAX).CopyTo(byData, 100);//memory_max

                // Frequency
                BitConverter.GetBytes(m_ArbSetting.Freq).CopyTo(byData, 138);//system_set_freq
                BitConverter.GetBytes(1.0).CopyTo(byData, 146);//system_xdiv
                BitConverter.GetBytes(1.0).CopyTo(byData, 154);//system_zdiv

                //ｼｽﾃﾑ設定情報
                BitConverter.GetBytes((1.0 / m_ArbSetting.Freq)).CopyTo(byData, 170);//system_setup_xdiv
                BitConverter.GetBytes(0.0018181818181818182)
                            .CopyTo(byData, 178);//system_setup_zdiv
                BitConverter.GetBytes(1.0).CopyTo(byData, 186);//system_setup_basefreq

                // Amplitude
                BitConverter.GetBytes(m_ArbSetting.Volt).CopyTo(byData, 206);//wvam_gain

                // Term
                BitConverter.GetBytes(0.0).CopyTo(byData, 214);//start_zvalue
                BitConverter.GetBytes(400.0).CopyTo(byData, 222);//stop_zvalue

                // X UNIT
                BitConverter.GetBytes((Int16)m_ArbSetting.UnitTypeX).CopyTo(byData, 274);//user_setup_unit_xtype
                BitConverter.GetBytes(m_ArbSetting.UserMinX).CopyTo(byData, 276);//user_xstart
                BitConverter.GetBytes(m_ArbSetting.UserMaxX).CopyTo(byData, 284);//user_xend

                // Unit types are cast to Int16 so each takes two bytes, matching the ToInt16
                // reads. The doubles after them take eight bytes each, so 274+2 gives 276 and
                // 276+8 gives 284.
                BitConverter.GetBytes((Int16)m_ArbSetting.UnitTypeY).CopyTo(byData, 292);//user_setup_unit_ztype
                BitConverter.GetBytes(m_ArbSetting.UserMinY).CopyTo(byData, 294);//user_zstart
                BitConverter.GetBytes(m_ArbSetting.UserMaxY).CopyTo(byData, 302);//user_zend

                // GetEncoding(0) is the system's default ANSI code page. Each name has an 8-byte
                // slot, and the Y name's slot ends at byte 326. A longer Y name makes CopyTo
                // throw, and the catch then shows the write failure and returns false.
                System.Text.Encoding.GetEncoding(0).GetBytes(m_ArbSetting.UserNameX).CopyTo(byData, 310);//user_xname
                System.Text.Encoding.GetEncoding(0).GetBytes(m_ArbSetting.UserNameY).CopyTo(byData, 318);//user_zname

                // Pins the buffer so the native writer gets a fixed address for the call. The
                // samples come from the main view's memory handle.
                fixed (byte* pbyData = byData)
                {
                    // Any nonzero return counts as a failure.
                    int retErr = Declare.DllFunc.Save0105File(strFileName, (IntPtr)pbyData, UCtrl_MainWave.MemHndl);
                    if (retErr != 0)
                    {
                        ErrorMsgManager.ShowErrMessageBox(ErrorCode.FileWriteFailer);
                        return false;
                    }
                }
            }
            catch
            {
                // Any exception shows the write failure and returns false, and the file name is
                // left unchanged.
                ErrorMsgManager.ShowErrMessageBox(ErrorCode.FileWriteFailer);
                return false;
            }

            // The title and the create and spline panels take the new name only after a successful
            // write.
            SetFileName(strFileName);
            UCtrl_Create.FileName = strFileName;
            UCtrl_Spline.FileName = strFileName;

            return true;
        }
        // Text Save
        private bool SaveTxtProcess(string strFileName)
        {
            if (strFileName == null || strFileName == "")
            {
                return false;
            }

            try
            {
                // Passes the main view's memory handle with 0 and 4096, and any nonzero return
                // counts as a failure.
                int retErr = Declare.DllFunc.SaveWaveData(strFileName, UCtrl_MainWave.MemHndl, 0, 4096);
                if (retErr != 0)
                {
                    ErrorMsgManager.ShowErrMessageBox(ErrorCode.FileWriteFailer);
                    return false;
                }
            }
            catch
            {
                // Any exception shows the write failure and returns false, and the file name is
                // left unchanged.
                ErrorMsgManager.ShowErrMessageBox(ErrorCode.FileWriteFailer);
                return false;
            }

            // As with the binary save, the name changes only on success.
            SetFileName(strFileName);
            UCtrl_Create.FileName = strFileName;
            UCtrl_Spline.FileName = strFileName;

            return true;
        }
        // File read
        private unsafe bool OpenWdbProcess(string strFileName)
        {
            // A null settings object also returns false, before anything is read.
            if (strFileName == null || strFileName == "" || m_ArbSetting == null)
            {
                return false;
            }

            UCtrl_MainWave.EditUndoClickProcess();
            byte[] byData = new byte[ArbSetting.WDB_SYSTEMPART_SIZE];

            try
            {
                // The native reader fills the pinned header buffer and loads the samples through
                // the main view's memory handle.
                fixed (byte* pbyData = byData)
                {
                    int retErr = Declare.DllFunc.Read0105File(strFileName, (IntPtr)pbyData, UCtrl_MainWave.MemHndl);
                    if (retErr != 0)
                    {
                        ErrorMsgManager.ShowErrMessageBox(ErrorCode.FileReadFailer);
                        return false;
                    }

                    WdbSystemSetting wdbBuf;
                    wdbBuf = new WdbSystemSetting();
                    // The settings buffer is reset before the check, and it is copied into the
                    // main settings only when CheckWdbSetting returns true. A failed check keeps
                    // the old settings, but the method still returns true and takes the file name.
                    m_ArbSetting.ResetBufData();

                    if (CheckWdbSetting(byData, ref wdbBuf))
                    {
                        m_ArbSetting.BufToMainData();
                    }
                }
            }
            catch
            {
                // Unlike the save paths, an exception here returns false without a message.
                return false;
            }

            SetFileName(strFileName);
            UCtrl_Create.FileName = strFileName;
            UCtrl_Spline.FileName = strFileName;

            // Refreshes the view here, and Menu01_01 refreshes it again after this method returns.
            UCtrl_MainWave.SetMarkPosText();
            UCtrl_MainWave.SetDispAreaLabel();
            UCtrl_MainWave.PictRedraw();

            return true;
        }
        // Text read
        private bool OpenTxtProcess(string strFileName)
        {
            if (strFileName == null || strFileName == "")
            {
                return false;
            }

            UCtrl_MainWave.EditUndoClickProcess();

            try
            {
                int retErr = Declare.DllFunc.LoadWaveData(strFileName, UCtrl_MainWave.MemHndl, 0, 4096);
                if (retErr != 0)
                {
                    ErrorMsgManager.ShowErrMessageBox(ErrorCode.FileReadFailer);
                    return false;
                }
            }
            catch
            {
                // An exception returns false without a message.
                return false;
            }

            SetFileName(strFileName);
            UCtrl_Create.FileName = strFileName;
            UCtrl_Spline.FileName = strFileName;

            // The text path leaves the display refresh to the caller.
            return true;
        }
        // Wdb data check (use main storage area)
        private bool CheckWdbSetting(Byte[] byData, ref WdbSystemSetting WdbBuf)
        {
            // Any read past the end of a too-short array throws, and the check then returns false.
            // The double at 302 needs bytes up to 309, and the Y name reads up to byte 325.
            try
            {
                // Header data
                WdbBuf.m_nWdbMemoryWidth = BitConverter.ToInt32(byData, 90);
                WdbBuf.m_nWdbMemoryHeight = BitConverter.ToInt32(byData, 94);
                WdbBuf.m_shWdbMemoryMin = BitConverter.ToInt16(byData, 98);
                WdbBuf.m_shWdbMemoryMax = BitConverter.ToInt16(byData, 100);

                WdbBuf.m_dWdbFreq = BitConverter.ToDouble(byData, 138);
                WdbBuf.m_dWdbAmplitude = BitConverter.ToDouble(byData, 206);
                WdbBuf.m_shWdbUserUnitX = BitConverter.ToInt16(byData, 274);
                WdbBuf.m_dWdbUserStartX = BitConverter.ToDouble(byData, 276);
                WdbBuf.m_dWdbUserEndX = BitConverter.ToDouble(byData, 284);
                WdbBuf.m_shWdbUserUnitY = BitConverter.ToInt16(byData, 292);
                WdbBuf.m_dWdbUserMinY = BitConverter.ToDouble(byData, 294);
                WdbBuf.m_dWdbUserMaxY = BitConverter.ToDouble(byData, 302);
                // Each name slot is eight bytes. Spaces are trimmed before NULs, so "V" followed
                // by seven NULs becomes "V". But "V", two spaces and five NULs becomes "V  ",
                // because the spaces were not at the end when they were trimmed.
                WdbBuf.m_strWdbUserNameX = System.Text.Encoding.GetEncoding(0).GetString(byData, 310, 8).Trim(' ').Trim((char)0);
                WdbBuf.m_strWdbUserNameY = System.Text.Encoding.GetEncoding(0).GetString(byData, 318, 8).Trim(' ').Trim((char)0);
            }
            catch
            {
                return false;
            }

            // File reading data check
            return m_ArbSetting.CheckWdbData(WdbBuf);
        }

        // Textbox Entry Event Registration
        private void RegTextBoxEnterEvent(Control parent)
        {
            // A null parent ends the walk.
            if (null == parent)
            {
                return;
            }
            foreach (Control ctrl in parent.Controls)
            {
                // TextBoxes are hooked and not searched further. Every other control, including
                // panels and user controls, is searched recursively.
                if (ctrl is TextBox)
                {
                    ctrl.Enter += new EventHandler(this.Txt_Enter);
                }
                else
                {
                    this.RegTextBoxEnterEvent(ctrl);
                }
            }
        }
        // Button Click
        private void OnPushButton(UserControl uctrl, Button btn)
        {
            // CalcCreate is returned to Calc
            if (uctrl.Equals(UCtrl_CalcCreate))
            {
                // Closing calc-create returns to the calc panel, which OnPushCreate disabled. The
                // function panel and both bars stay as they were.
                UCtrl_Calc.Enabled = true;
                UCtrl_Calc.Visible = true;
                UCtrl_Calc.BringToFront();
                uctrl.Visible = false;
                return;
            }
            // For every other panel the Show layout is undone: the function panel is shown and
            // enabled, and the main view and both bars are enabled. Enabling the menu bar also
            // fires Bar_Menu_EnabledChanged.
            Panel_Func.BringToFront();
            Panel_Func.Visible = true;
            Panel_Func.Enabled = true;
            UCtrl_MainWave.Enabled = true;

            Bar_Menu.Enabled = true;
            Bar_Tool.Enabled = true;

            uctrl.Visible = false;

            UCtrl_MainWave.SetMarkPosText();

            // Moves focus to the function panel once the sub-panel is hidden.
            Panel_Func.Focus();
        }
        // Self-Designated Creation Screen Call
        private void OnPushCreate(SubWaveControl.UCtrlSubWave ctrl)
        {
            // Gives calc-create the sub wave control from the calc panel, together with the shared
            // settings and the main view.
            UCtrl_CalcCreate.SetReference(m_ArbSetting, UCtrl_MainWave, ctrl);

            // The numerical text becomes Disable to prevent overwriting from the high screen
            UCtrl_Calc.Enabled = false;

            // Display changes
            UCtrl_CalcCreate.Visible = true;
            UCtrl_CalcCreate.BringToFront();
        }
        // Undo Menu Item valid/invalid
        private void OnUndoFlagChanged(MainWaveControl.Undo undoFlag)
        {
            // Default enables only Undo, Cancel enables only its counterpart, and Disable enables
            // neither. Any other value leaves both items as they are.
            switch (undoFlag)
            {
                case MainWaveControl.Undo.Default:
                    Menu02_01.Enabled = true;
                    Menu02_02.Enabled = false;
                    break;
                case MainWaveControl.Undo.Cancel:
                    Menu02_01.Enabled = false;
                    Menu02_02.Enabled = true;
                    break;
                case MainWaveControl.Undo.Disable:
                    Menu02_01.Enabled = false;
                    Menu02_02.Enabled = false;
                    break;
                default:
                    break;
            }
        }
    }
}
