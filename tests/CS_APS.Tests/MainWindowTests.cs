/*
 * Opens the real main window against a simulated instrument and drives its private controls
 * through reflection. The instrument's resource name and identity are set through environment
 * variables built from the model now stored. A WinForms timer treats any message box still visible
 * on two of its ticks as stray: it records the box's text in m_Stray and clicks a button on it.
 * Until pumps messages and fails as soon as m_Stray is set. Dialogs a test expects are answered by
 * OnDialog handlers queued before the click that opens them. Dispose answers Yes to the close
 * prompt unless a test has already closed the window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataCommon;
using Xunit;

namespace CS_APS.Tests
{
    // The main window as Program.Main opens it, against the simulated instrument of the chosen model.
    public class MainWindowTests : IDisposable
    {
        readonly FormMainFrame m_Form = new FormMainFrame();
        /// <summary>
        /// With a 3000 ms interval, a message box has to stay open for at least 3 s, and at most
        /// about 6 s, before the watch takes it as stray.
        /// </summary>
        readonly System.Windows.Forms.Timer m_Watch = new System.Windows.Forms.Timer { Interval = 3000 };
        Form[] m_Seen = new Form[0];
        string m_Stray;     // a message box no test step answered: closed by m_Watch, so nothing hangs

        public MainWindowTests()
        {
            m_Watch.Tick += (s, e) =>
            {
                Form[] boxes = Application.OpenForms.OfType<Utility.DlgMessageBox>().Where(f => f.Visible).ToArray();
                // A box counts only if it was also visible on the previous tick, so a box a test
                // step answers in time is never touched.
                foreach (Form mb in boxes.Intersect(m_Seen))
                {
                    // Once m_Stray is set, any further stray box is disposed as well as clicked,
                    // and its text replaces the recorded one.
                    if (m_Stray != null) mb.Dispose();     // a box its buttons do not close
                    m_Stray = Get<Label>(mb, "Lbl_Message").Text;
                    mb.Controls.OfType<Button>().First(b => b.Visible).PerformClick();
                }
                m_Seen = boxes;
            };
            m_Watch.Start();
            // The environment variables must be in place before the window is shown and starts to
            // connect.
            Instrument();
            m_Form.Show();
            // The constructor returns only once the common data reports Online and no command
            // request is pending, or fails after 20 s.
            Until(() => Cmn.ComState == EnumComState.Online && Idle());
        }

        public void Dispose()
        {
            // Close_AsksAndEndsOnlyOnYes has already disposed the window. In every other case a
            // Yes is queued for the close prompt so that Close really ends it.
            if (!m_Form.IsDisposed)
            {
                OnDialog<Utility.DlgMessageBox>(mb => Press(mb, DialogResult.Yes));
                m_Form.Close();
            }
            m_Watch.Dispose();
        }

        /// <summary>
        /// The loop walks up through the base types, because GetField with NonPublic does not
        /// return private fields declared on a base class. If no type in the chain has the field,
        /// it throws MissingFieldException.
        /// </summary>
        T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        DataCommonMgr Cmn { get { return Get<DataCommonMgr>(m_Form, "m_CmnData"); } }
        string Status(string label) { return Get<ToolStripStatusLabel>(m_Form, label).Text; }
        Control Ope(string panel) { return Get<Control>(Get<UCtrlOperation>(m_Form, "UCtrl_Operation"), panel); }

        // A simulated instrument with the ids and model text of the model now chosen.
        void Instrument()
        {
            CommInfo ci = new CommInfo();
            Cmn.GetComInfo(ref ci);
            // Each id is printed as four hex digits, so a vid of 4660 gives "USB0::0x1234::…". The
            // serial is always "MW1".
            Environment.SetEnvironmentVariable("VISA_SIM_RESOURCE", string.Format("USB0::0x{0:X4}::0x{1:X4}::MW1::INSTR", (ushort)ci.vid, (ushort)ci.pid));
            Environment.SetEnvironmentVariable("VISA_SIM_IDN", "SIM," + EnumTextMgr.GetCmdPrmText(Cmn.Model) + ",MW1,1.00");
        }

        /// <summary>
        /// WaitOne(0) tests the event without blocking. An event that is not set means the
        /// communication thread has no request pending.
        /// </summary>
        bool Idle() { return !Get<ManualResetEvent>(Get<RCComm.RemoteControlMgr>(m_Form, "m_RCMgr"), "m_evCmdReq").WaitOne(0); }

        void Until(Func<bool> done)
        {
            // Each pass first fails on a stray box or after 20 s. It then runs DoEvents, so the
            // window, the timers and the comm results posted to this thread are handled, and
            // sleeps 20 ms.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done())
            {
                Assert.Null(m_Stray);
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Acts on the next dialog of type T once it is shown (modal dialogs run their own loop).
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            // The timer keeps polling every 50 ms until a visible T is open. It then disposes
            // itself before acting, so it acts on one dialog only.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                timer.Dispose();
                act(dlg);
            };
            timer.Start();
        }

        static void Press(Form mb, DialogResult result)
        {
            // First throws if no visible button carries that DialogResult.
            mb.Controls.OfType<Button>().First(b => b.Visible && b.DialogResult == result).PerformClick();
        }

        [Fact]
        public void Start_ShowsStatusBarTabsLampsAndOperationPanel()
        {
            Assert.Equal(EnumTextMgr.GetDispText(Cmn.Model), Status("StsLbl_Equipment"));
            Assert.Equal(EnumTextMgr.GetDispText(Cmn.RemoteCtrlIF), Status("StsLbl_Type"));
            // The tab texts must be exactly these two, in this order. Tabs_SwapOperationPanel
            // relies on that order when it uses EnumControlType values as tab indices.
            Assert.Equal(new[] { "REMOTE", "SEQUENCE" }, Get<TabControl>(m_Form, "Tab_ViewChange").TabPages.Cast<TabPage>().Select(p => p.Text));
            Label lamp = Get<Label>(Get<UCtrlStatus>(m_Form, "UCtrl_Status"), "Lbl_Status01");
            Assert.True(lamp.Visible);
            Assert.Equal(Cmn.GetCtrlStatusTxt(0), lamp.Text);
            Assert.True(Ope("UCtrl_OpeRmt").Visible);
            Assert.False(Ope("UCtrl_OpeSeq").Visible);
            Assert.True(Get<Control>(m_Form, "Btn_Setting").Visible);
        }

        [Fact]
        public void Config_ChosenModelShowsInStatusBar()
        {
            // The first model in enum order that differs from the current one is chosen, so
            // EnumModel needs at least two members.
            EnumModel before = Cmn.Model, other = Enum.GetValues(typeof(EnumModel)).Cast<EnumModel>().First(m => m != before);
            // The handler is queued before the click: if the button opens the dialog modally,
            // PerformClick does not return until the dialog closes.
            OnDialog<DlgCommSetting>(dlg =>
            {
                ((ComboBox)dlg.Controls["Cmb_Model"]).SelectedItem = EnumTextMgr.GetDispText(other);
                ((Button)dlg.Controls["Btn_OK"]).PerformClick();
            });
            Get<Button>(m_Form, "Btn_Setting").PerformClick();

            Until(() => Status("StsLbl_Equipment") == EnumTextMgr.GetDispText(other));
            Assert.Equal(other, Cmn.Model);
            Cmn.SetCommInfo(before, Cmn.RemoteCtrlIF);     // the stored model as the other tests found it
        }

        [Fact]
        public void Tabs_SwapOperationPanel()
        {
            TabControl tabs = Get<TabControl>(m_Form, "Tab_ViewChange");
            // The enum value is used directly as the tab index, so Sequence's value must be the
            // index of the SEQUENCE tab.
            tabs.SelectedIndex = (int)EnumControlType.Sequence;
            Until(() => Ope("UCtrl_OpeSeq").Visible && !Ope("UCtrl_OpeRmt").Visible);
            Assert.Equal(EnumControlType.Sequence, Cmn.ControlType);

            tabs.SelectedIndex = (int)EnumControlType.Remote;
            Until(() => Ope("UCtrl_OpeRmt").Visible && !Ope("UCtrl_OpeSeq").Visible);
            Assert.Equal(EnumControlType.Remote, Cmn.ControlType);
        }

        [Fact]
        public void Output_TurnsInstrumentOutputOnAndOff()
        {
            Button output = Get<Button>(Ope("UCtrl_OpeRmt"), "Btn_Output");
            // The button is only clicked once it is enabled.
            Until(() => output.Enabled);
            output.PerformClick();
            // Waiting for Idle as well lets the request finish before the status label is read.
            Until(() => Cmn.OutpState && Idle());
            Assert.Equal(EnumTextMgr.GetDispText(EnumComState.Online), Status("StsLbl_State"));

            output.PerformClick();
            Until(() => !Cmn.OutpState && Idle());
        }

        [Fact]
        public void Close_AsksAndEndsOnlyOnYes()
        {
            // Answering No leaves the window open: no stray box appears and the form is not
            // disposed.
            OnDialog<Utility.DlgMessageBox>(mb => Press(mb, DialogResult.No));
            m_Form.Close();
            Assert.Null(m_Stray);
            Assert.False(m_Form.IsDisposed);

            // Answering Yes disposes the form. By the time Close returns, the manager's thread
            // field is null.
            OnDialog<Utility.DlgMessageBox>(mb => Press(mb, DialogResult.Yes));
            m_Form.Close();
            Assert.Null(m_Stray);
            Assert.True(m_Form.IsDisposed);
            Assert.Null(Get<Thread>(Get<RCComm.RemoteControlMgr>(m_Form, "m_RCMgr"), "m_Thread"));
        }
    }
}
