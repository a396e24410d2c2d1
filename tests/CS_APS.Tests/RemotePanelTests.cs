using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CS_APS.src._11.UI_Remote.FormRemote;
using DataCommon;
using DataRemote;
using RCComm;
using Utility;
using Xunit;
using Res = CS_APS.Properties.Resources;

namespace CS_APS.Tests
{
    // The REMOTE panel inside the main window, against the simulated instrument, used as a user uses it.
    public class RemotePanelTests : IDisposable
    {
        readonly FormMainFrame m_Main = new FormMainFrame();
        readonly FormRemote m_Pnl;
        readonly DataCommonMgr m_Cmn;
        readonly DataRemoteMgr m_Rmt;
        readonly RemoteControlMgr m_RC;
        readonly List<string> m_Shown = new List<string>();     // texts of the message boxes answered
        readonly Queue<Action<Form>> m_Dialogs = new Queue<Action<Form>>();  // answers for the next other dialogs
        readonly System.Windows.Forms.Timer m_Answer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        DialogResult m_Reply = DialogResult.Yes;

        static T F<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        public RemotePanelTests()
        {
            m_Cmn = F<DataCommonMgr>(m_Main, "m_CmnData");
            m_Rmt = F<DataRemoteMgr>(m_Main, "m_RmtData");
            m_RC = F<RemoteControlMgr>(m_Main, "m_RCMgr");
            m_Pnl = F<FormRemote>(m_Main, "UCtrl_Remote");
            CommInfo ci = new CommInfo();
            m_Cmn.GetComInfo(ref ci);
            string serial = "RP" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Environment.SetEnvironmentVariable("VISA_SIM_RESOURCE", string.Format("USB0::0x{0:X4}::0x{1:X4}::{2}::INSTR", (ushort)ci.vid, (ushort)ci.pid, serial));
            Environment.SetEnvironmentVariable("VISA_SIM_IDN", "SIM," + EnumTextMgr.GetCmdPrmText(m_Cmn.Model) + "," + serial + ",1.00");
            // Message boxes are answered with m_Reply (their text kept); other dialogs from m_Dialogs, or cancelled.
            m_Answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    if (f is DlgProgress) continue;
                    if (f is DlgMessageBox)
                    {
                        m_Shown.Add(F<Label>(f, "Lbl_Message").Text);
                        (new[] { "Btn_01", "Btn_02", "Btn_03" }.Select(n => F<Button>(f, n)).FirstOrDefault(b => b.Visible && b.DialogResult == m_Reply)
                            ?? F<Button>(f, "Btn_01")).PerformClick();
                    }
                    else if (m_Dialogs.Count > 0)
                    {
                        Action<Form> act = m_Dialogs.Dequeue();
                        f.BeginInvoke((MethodInvoker)(() => act(f)));   // out of Tick, so a box it shows is answered too
                    }
                    else { m_Shown.Add("unexpected " + f.GetType().Name); f.DialogResult = DialogResult.Cancel; }
                }
            };
            m_Answer.Start();
            m_Main.Show();
            Until(() => m_Cmn.ComState == EnumComState.Online && Idle());
        }

        public void Dispose()
        {
            m_Answer.Stop();
            m_RC.Exit();
            m_Main.Dispose();
        }

        bool Idle() { return !F<EventWaitHandle>(m_RC, "m_evCmdReq").WaitOne(0); }

        static void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        T C<T>(string name) { return F<T>(m_Pnl, name); }
        void Click(string button) { Until(Idle); C<Button>(button).PerformClick(); Until(Idle); }
        string Common(DataRemote.EnumCommonDataID id) { string s; m_Rmt.GetSettingCommon(id, out s); return s; }

        // Answers the next file dialog (Mono's, behind CommonDialog.form) with this path and filter.
        void OnFileDialog(string path, int filterIndex)
        {
            m_Dialogs.Enqueue(f =>
            {
                object fd = F<object>(f, "owner");
                F<ComboBox>(fd, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                F<ComboBox>(fd, "fileNameComboBox").Text = path;
                F<Button>(fd, "openSaveButton").PerformClick();
            });
        }

        void Output(bool on)
        {
            Until(Idle);
            Assert.True(m_RC.CommandRequest(on ? EnumCmdReqType.OutpOn : EnumCmdReqType.OutpOff));
            Until(() => m_Cmn.OutpState == on && Idle());
        }

        [Fact]
        public void ModeWaveSource_SetFromPanel_ModeAndRangeRefusedWhileOutputOn()
        {
            ComboBox mode = C<ComboBox>("Cmb_Mode");
            mode.SelectedIndex = C<List<EnumMode>>("m_ModeList").IndexOf(EnumMode.ACDC_SYNC);
            Call(m_Pnl, "Cmb_Mode_SelectionChangeCommitted", mode, EventArgs.Empty);
            Until(() => C<ComboBox>("Cmb_OutSideSource").Enabled);
            Assert.Equal(EnumMode.ACDC_SYNC, m_Rmt.Mode);

            C<ComboBox>("Cmb_OutSideSource").SelectedIndex = (int)EnumInpSyncType.Line;
            Call(m_Pnl, "Cmb_OutSideSource_SelectedIndexChanged", C<ComboBox>("Cmb_OutSideSource"), EventArgs.Empty);
            Assert.Equal(((int)EnumInpSyncType.Line).ToString(), Common(DataRemote.EnumCommonDataID.inp_sync_type));
            C<ComboBox>("Cmb_Wave").SelectedIndex = 2;     // ARB1: amplitude in Vpp
            Until(() => C<Label>("Lbl_03_21").Text == "[Vpp]");
            Click("Btn_Update");
            Assert.Equal(new[] { FormRemote_Res.Msg_SettingReset }, m_Shown);

            Output(true);
            mode.SelectedIndex = 0;
            Call(m_Pnl, "Cmb_Mode_SelectionChangeCommitted", mode, EventArgs.Empty);
            C<RadioButton>("Radio_Range200").Checked = true;
            Assert.Equal(new[] { FormRemote_Res.Msg_SelectAfterOutpOff, FormRemote_Res.Msg_SelectAfterOutpOff }, m_Shown.Skip(1));
            Assert.Equal(EnumMode.ACDC_SYNC, m_Rmt.Mode);
            Assert.Equal(EnumRange.V100, m_Rmt.Range);
            Assert.True(C<RadioButton>("Radio_Range100").Checked);
            Output(false);
        }

        [Fact]
        public void EachTextBox_ValueOutOfRangeShowsMessageAndIsNotTaken()
        {
            m_Rmt.Mode = EnumMode.ACDC_ADD;     // every box in use
            Until(() => C<TextBox>("Text_OutSideInputGain").Enabled && C<TextBox>("Text_DCVoltage").Enabled);
            string[] boxes = { "Text_Frequency", "Text_StartPhase", "Text_DCVoltage", "Text_ACAmplitude", "Text_OutSideInputGain", "Text_VoltageLimitMin",
                               "Text_VoltageLimitMax", "Text_FrequencyLimitMin", "Text_FrequencyLimitMax", "Text_CurrLimitMin", "Text_CurrLimitMax", "Text_CurrLimitAvg" };
            foreach (string name in boxes)
            {
                TextBox box = C<TextBox>(name);
                string was = box.Text;
                box.Text = "99999";
                Call(m_Pnl, name == "Text_DCVoltage" || name == "Text_ACAmplitude" ? "Text_SettingArea_Leave" : "Text_SettingCmn_Leave", box, EventArgs.Empty);
                Until(() => box.Text == was);
            }
            Assert.Equal(boxes.Length, m_Shown.Count);
            Assert.All(m_Shown, s => Assert.StartsWith(Res.CmnMsg_EnterWithinVal.Split('{')[0], s));

            C<TextBox>("Text_Frequency").Text = "60";
            Call(m_Pnl, "Text_SettingCmn_Leave", C<TextBox>("Text_Frequency"), EventArgs.Empty);
            Assert.Equal("60.0", Common(DataRemote.EnumCommonDataID.freq));
        }

        [Fact]
        public void MemoryStoreAndRecall_SlotChosenInDialog_ReadBackIntoPanel()
        {
            C<TextBox>("Text_Frequency").Text = "60";
            Call(m_Pnl, "Text_SettingCmn_Leave", C<TextBox>("Text_Frequency"), EventArgs.Empty);
            m_Dialogs.Enqueue(f => { F<ComboBox>(f, "Cmb_ArbAddr").SelectedItem = 7; F<Button>(f, "Btn_OK").PerformClick(); });
            Click("Btn_Store");
            Assert.True(m_Rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "45.0", false));
            Click("Btn_Update");

            m_Dialogs.Enqueue(f => { F<ComboBox>(f, "Cmb_ArbAddr").SelectedItem = 7; F<Button>(f, "Btn_OK").PerformClick(); });
            Click("Btn_Recall");
            Until(() => C<TextBox>("Text_Frequency").Text == "60.0");
            Assert.Equal(7, m_Rmt.OpeAddr);
            Assert.Empty(m_Shown);
        }

        [Fact]
        public void Files_SaveAsKeepsPathForSave_OtherModelRefused_LegacyImported()
        {
            string file = Path.Combine(m_Dir, "a.RData");
            OnFileDialog(file, 1);
            Call(m_Pnl, "Menu_01_03_Click", null, EventArgs.Empty);        // Save As
            Assert.True(m_Rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "60.0", false));
            Call(m_Pnl, "Menu_01_02_Click", null, EventArgs.Empty);        // Save: to the same file, no dialog
            Assert.True(m_Rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "45.0", false));
            OnFileDialog(file, 1);
            Call(m_Pnl, "Menu_01_01_Click", null, EventArgs.Empty);        // Open
            Until(() => C<TextBox>("Text_Frequency").Text == "60.0");
            Assert.Empty(m_Shown);

            string other = Path.Combine(m_Dir, "b.RData");
            File.WriteAllText(other, File.ReadAllText(file).Replace(EnumTextMgr.GetDispText(m_Cmn.Model), "XYZ-9"));
            OnFileDialog(other, 1);
            Call(m_Pnl, "Menu_01_01_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { string.Format(FormRemote_Res.Msg_LoadFileError, string.Format(Res.FileLoadErr_Model, "XYZ-9")) }, m_Shown);

            string old = Path.Combine(m_Dir, "old.txt");
            File.WriteAllText(old, "[FILE]\nPROGID=SPSC\nVERNO=1.00\n[MODEL]\nNAME=APS-1102\n[OSCPRM]\nOSC_PRM00=0,4\nOSC_PRM02=1,45.0\n");
            OnFileDialog(old, 2);
            Call(m_Pnl, "Menu_01_01_Click", null, EventArgs.Empty);
            Until(() => C<TextBox>("Text_Frequency").Text == "45.0" && m_Rmt.Mode == EnumMode.ACDC_INT);
            Assert.Single(m_Shown);
        }

        [Fact]
        public void WarningLampsFollowInstrument_ClearedFromMenu()
        {
            Assert.True(m_Rmt.SetSettingCommon(DataRemote.EnumCommonDataID.curr_lim_avg, "1.0", false));
            Assert.True(m_Rmt.SetSettingArea(DataRemote.EnumAreaDataID.volt, "120.0", false));    // 1.2 A into the 100 ohm load
            Click("Btn_Update");
            Output(true);
            Label ocRms = F<Label>(F<UCtrlStatus>(m_Main, "UCtrl_Status"), "Lbl_Status02");
            Assert.Equal(m_Cmn.GetCtrlStatusTxt(1), ocRms.Text);
            Until(() => m_Cmn.IsWarnStatus(1));     // the lamp's paint reads this bit

            Output(false);
            Call(m_Pnl, "Menu_03_01_Click", null, EventArgs.Empty);
            Until(() => Idle() && m_Cmn.WarnStatus == 0);
        }

        DlgLogging ShowLogging()
        {
            Call(m_Pnl, "Menu_04_01_Click", null, EventArgs.Empty);
            Until(() => F<DlgLogging>(m_Main, "m_dlgLogging").Visible);
            return F<DlgLogging>(m_Main, "m_dlgLogging");
        }

        [Fact]
        public void Logging_SettingsShowStoredType_RowsAndFileWritten_Cleared()
        {
            m_Rmt.Measer = EnumMeasType.AVG;
            DlgLogging dlg = ShowLogging();
            object shown = null;
            m_Dialogs.Enqueue(f =>
            {
                shown = F<ComboBox>(f, "Cmb_Measure").SelectedValue;
                F<CheckBox>(f, "Chk_LogSave").Checked = true;
                F<TextBox>(f, "Txt_SaveDir").Text = m_Dir;
                F<TextBox>(f, "Txt_LoggingInt").Text = "1";
                F<Button>(f, "Btn_OK").PerformClick();
            });
            Call(dlg, "Menu_02_01_Click", null, EventArgs.Empty);
            Assert.Equal("AVG", shown);
            Assert.True(m_Rmt.LogSaveEnable);
            Assert.Equal(1, m_Rmt.LogSaveInterval);

            DataGridView grid = F<DataGridView>(dlg, "Grid_Log");
            F<ToolStripButton>(dlg, "Tool_01").PerformClick();
            Until(() => grid.RowCount >= 2);
            F<ToolStripButton>(dlg, "Tool_02").PerformClick();
            Until(() => !m_Cmn.LoggingState && Idle());
            string[] lines = File.ReadAllLines(Directory.GetFiles(m_Dir, "*.txt").Single());
            string header = "";
            m_Rmt.MakeLogFileHeader(ref header);
            Assert.Equal(header, lines[0]);
            Assert.True(lines.Length >= 3);

            Call(dlg, "Menu_01_03_Click", null, EventArgs.Empty);
            Until(() => grid.RowCount == 0);
            Assert.Empty(m_Shown);
        }

        [Fact]
        public void LoggingWindowClosedWhileLogging_CancelKeepsIt_OkStopsAndHides()
        {
            DlgLogging dlg = ShowLogging();
            F<ToolStripButton>(dlg, "Tool_01").PerformClick();
            Until(() => m_Cmn.LoggingState && Idle());
            MethodInfo wndProc = typeof(DlgLogging).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            Action titleBarClose = () =>    // as Mono delivers it: SC_CLOSE, then WM_CLOSE
            {
                wndProc.Invoke(dlg, new object[] { Message.Create(dlg.Handle, 0x0112, (IntPtr)0xF060, IntPtr.Zero) });
                wndProc.Invoke(dlg, new object[] { Message.Create(dlg.Handle, 0x0010, IntPtr.Zero, IntPtr.Zero) });
            };

            m_Reply = DialogResult.Cancel;
            titleBarClose();
            Assert.Single(m_Shown);
            Assert.False(dlg.IsDisposed);
            Assert.True(dlg.Visible);
            Assert.True(m_Cmn.LoggingState);

            m_Reply = DialogResult.OK;
            titleBarClose();
            Until(() => !m_Cmn.LoggingState && Idle());
            Assert.Equal(2, m_Shown.Count);
            Assert.False(dlg.IsDisposed);
            Assert.False(dlg.Visible);
        }

        [Fact]
        public void ArbEditorOpensFromToolbar()
        {
            C<ToolStripButton>("Tool_06").PerformClick();
            ArbMain.DlgArbMain arb = C<List<ArbMain.DlgArbMain>>("m_ArbPopups").Single();
            Until(() => arb.Visible);
            arb.Close();
            Until(() => C<List<ArbMain.DlgArbMain>>("m_ArbPopups").Count == 0);
        }
    }
}
