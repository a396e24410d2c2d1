/*
 * Drives the waveform editor dialog end to end through its own controls, panels, menus and private
 * methods, checking the samples, markers, files, drawings and instrument memory it produces. The
 * constructor wires the common, remote, sequence and communication managers to an unshown host
 * form, shows the dialog, finds its main wave control and precomputes a 4096-point full-scale sine
 * to compare samples against. Helpers click buttons and pump messages, type text and raise Leave
 * by reflection, and answer message boxes, menu dialogs and file dialogs from 50 ms WinForms
 * timers. Those timers tick while the triggering call blocks in a modal loop. xUnit builds a fresh
 * instance for each test, and Dispose closes the dialog, exits the communication manager and
 * disposes both forms in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ArbMain;
using CreateWaveControl;
using DataArbMain;
using DataCommon;
using DataRemote;
using DataSequence;
using Declare;
using MainWaveControl;
using NationalInstruments.VisaNS;
using RCComm;
using SplineControl;
using SubWaveControl;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using CrtRes = CS_APS.src._31.Dlg_ArbEdit.UCtrlCreate.UCtrlCreate_Res;

namespace CS_APS.Tests
{
    // The waveform editor opened as the REMOTE and SEQUENCE panels open it; its jobs run on the native
    // stand-ins (stubs/native), through the editor's own code.
    public class NativeWaveTests : IDisposable
    {
        /// <summary>
        /// Owner form handed to every manager's Initialize and to nothing else; it is never shown,
        /// only disposed last.
        /// </summary>
        readonly Form m_Main = new Form();
        /// <summary>
        /// Shared settings object, passed by ref to the remote and sequence managers and then by
        /// value to the communication manager and the dialog, so the later calls get whatever
        /// instance the field holds after the ref calls.
        /// </summary>
        DataCommonMgr m_Cmn = new DataCommonMgr();
        readonly RemoteControlMgr m_Comm = new RemoteControlMgr();
        readonly DlgArbMain m_Dlg;
        readonly UCtrlMainWave m_Wave;
        /// <summary>
        /// Expected samples for one sine period: m_Sine[i] = round(32767·sin(2πi/4096)), so index
        /// 1024 holds 32767, 2048 holds 0 and 3072 holds -32767.
        /// </summary>
        readonly short[] m_Sine = new short[4096];

        public NativeWaveTests()
        {
            DataRemoteMgr rmt = new DataRemoteMgr();
            DataSequenceMgr seq = new DataSequenceMgr();
            // The order matters: common data first, then the remote and sequence managers that
            // take it by ref, then the communication manager that takes all three, and the dialog
            // last.
            m_Cmn.Initialize(m_Main);
            rmt.Initialize(m_Main, ref m_Cmn);
            seq.Initialize(m_Main, ref m_Cmn);
            m_Comm.Initialize(m_Main, m_Cmn, rmt, seq);
            m_Dlg = new DlgArbMain(m_Cmn, m_Comm);
            // Showing and pumping once makes the dialog's handle and child layout exist before
            // Find runs and before any test reads control sizes.
            m_Dlg.Show();
            Application.DoEvents();
            m_Wave = Find<UCtrlMainWave>(m_Dlg, "UCtrl_MainWave");
            for (int i = 0; i < 4096; i++)
            {
                // Rounding away from zero: at i = 512, 32767·sin(π/4) ≈ 23169.8, which gives
                // 23170.
                m_Sine[i] = (short)Math.Round(32767 * Math.Sin(2 * Math.PI * i / 4096), MidpointRounding.AwayFromZero);
            }
        }

        public void Dispose()
        {
            // Close runs inside Answer, so any message box that closing shows gets its first
            // button pressed and Close can return.
            Answer(() => m_Dlg.Close());
            m_Comm.Exit();
            m_Dlg.Dispose();
            m_Main.Dispose();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant and casts the first match; no match throws from First, and
            // a control of another type throws from the cast.
            return (T)parent.Controls.Find(name, true).First();
        }

        static void Click(Control parent, string name)
        {
            // Pumping after the click lets messages the click posted be handled before the test
            // reads any state.
            Find<Button>(parent, name).PerformClick();
            Application.DoEvents();
        }

        // Types text into the box and leaves it, as a user's Tab does.
        static void Type(TextBox box, string text)
        {
            box.Text = text;
            // OnLeave is protected on Control, so reflection raises Leave directly without moving
            // focus.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        // Runs act, pressing the first button of each message box it shows; returns their texts.
        static List<string> Answer(Action act)
        {
            // Collects each message box's text in the order the boxes were answered.
            List<string> shown = new List<string>();
            // Ticks only run while a message loop pumps on this thread, which happens inside the
            // modal loop of a box that act opens.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    // ToArray snapshots the list first because clicking a button closes a form and
                    // changes OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f is Utility.DlgMessageBox && f.Visible)
                        {
                            // The label is read before the click so the text is captured while the
                            // box is still open.
                            shown.Add(Find<Label>(f, "Lbl_Message").Text);
                            Find<Button>(f, "Btn_01").PerformClick();
                        }
                    }
                };
                t.Start();
                act();
            }
            // The list is empty when act showed no box; the using block has already disposed the
            // timer, so no later tick fires.
            return shown;
        }

        // Clicks the editor's menu item; act answers the modal dialog it opens.
        void Menu<T>(string item, Action<T> act) where T : Form
        {
            // The timer stops at the first visible T, so act runs exactly once. act must close the
            // dialog, or PerformClick never returns.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dlg != null) { t.Stop(); act(dlg); }
                };
                t.Start();
                // Menu items are ToolStripItems, not controls, so Controls.Find cannot reach them
                // and the item is read from the dialog's field of that name.
                Get<ToolStripMenuItem>(m_Dlg, item).PerformClick();
            }
        }

        // Runs act, answering the file dialog it opens (Mono's own) with this path.
        static void FileDialog(string path, Action act)
        {
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    // The dialog is matched by its type name, then reached through its owner field
                    // and that object's combo box and button fields, which ties this helper to
                    // that dialog implementation's private fields.
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                    if (f == null) return;
                    // Stopping first keeps a slow click from being repeated by a second tick.
                    t.Stop();
                    object fd = Get<object>(f, "owner");
                    Get<ComboBox>(fd, "fileNameComboBox").Text = path;
                    Get<Button>(fd, "openSaveButton").PerformClick();
                };
                t.Start();
                act();
            }
        }

        static T Get<T>(object o, string field)
        {
            // Walks from the runtime type up through the base types until a field of that name is
            // found. A name found nowhere ends in an exception once the walk passes object.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        static void Until(Func<bool> done)
        {
            // Polls every 20 ms for up to 15 seconds and pumps messages each round. done is
            // checked before the deadline, so a condition already true returns at once.
            for (DateTime end = DateTime.Now.AddSeconds(15); !done(); Thread.Sleep(20))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
            }
        }

        object Call(string name, params object[] args)
        {
            // Invokes a private instance method of the dialog. An exception it throws reaches the
            // test wrapped in TargetInvocationException.
            return typeof(DlgArbMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Dlg, args);
        }

        // Page 1 as the create panel opens it (the A-B range, a full-scale sine of one period), OK.
        void CreateSine()
        {
            // Opens the create panel and accepts its first page as it comes up;
            // CreatedSineReachesTheMainWave checks that the result equals m_Sine.
            Click(m_Dlg, "Btn_Create");
            Click(Find<Control>(m_Dlg, "UCtrl_Create"), "Btn_OK");
        }

        [Fact]
        public void CreatedSineReachesTheMainWave()
        {
            CreateSine();
            // The points cover the start, a peak, the zero crossing, the trough and the last
            // stretch of the period.
            foreach (int x in new[] { 0, 100, 1024, 2048, 3072, 4000 })
            {
                Assert.Equal(m_Sine[x], m_Wave.GetWaveData(x));
            }
        }

        [Fact]
        public void ExpressionsEvaluateWithConstantsAndShowTheirErrors()
        {
            Click(m_Dlg, "Btn_Create");
            UCtrlSubWave sub = Find<UCtrlSubWave>(m_Dlg, "UCtrl_SubWave");
            TypeWaveData wd = new TypeWaveData();
            wd.Reset();
            wd.WaveType = CreateMode.Mode_Expression;
            wd.EndX = 100;
            // a = 100 and b = a*2 = 200, so "b+x" at x = 50 gives 250, which is asserted after the
            // wave is moved into the main wave.
            wd.ConstExp = "a=100;b=a*2";
            wd.MathExp = "b+x";
            // MakeWave returns 0 with no message box on success, and -1 with exactly one box on
            // each failure checked below.
            Assert.Empty(Answer(() => Assert.Equal(0, sub.MakeWave(wd, true))));
            // Places the sub wave's buffer into the main wave over 0 to 100 so that its samples
            // can be read back.
            m_Wave.AcceptWaveData(sub.MemHndl, 0, 0, 100);
            Assert.Equal(250, m_Wave.GetWaveData(50));

            // An unclosed parenthesis in the math expression reports a parenthesis error.
            wd.MathExp = "(x+1";
            Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.EvalParenthErr) }, Answer(() => Assert.Equal(-1, sub.MakeWave(wd, true))));
            // Dividing by zero is caught when the expression is evaluated.
            wd.MathExp = "x/0";
            Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.EvalDivByZero) }, Answer(() => Assert.Equal(-1, sub.MakeWave(wd, true))));
            // A bad constant expression reports WrongConst rather than a parenthesis error, even
            // though the fault is again an open parenthesis.
            wd.ConstExp = "c=(1";
            wd.MathExp = "x";
            Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.WrongConst) }, Answer(() => Assert.Equal(-1, sub.MakeWave(wd, true))));
        }

        [Fact]
        public void CutPasteAndUndoOnTheMarkedRange()
        {
            CreateSine();
            // Cutting 1000 to 1100 removes 100 samples: sample 1100 moves to 1000, the tail is
            // filled with 0, and B collapses onto A.
            m_Wave.MarkPosA = 1000;
            m_Wave.MarkPosB = 1100;
            m_Wave.EditCutClickProcess();
            Assert.Equal(m_Sine[1100], m_Wave.GetWaveData(1000));
            Assert.Equal(0, m_Wave.GetWaveData(4095));
            Assert.Equal(1000, m_Wave.MarkPosB);

            // Pasting at A puts the 100 samples back and moves B to 1100, so every point, the last
            // one included, matches the sine again.
            m_Wave.EditPasteClickProcess();
            Assert.Equal(1100, m_Wave.MarkPosB);
            foreach (int x in new[] { 999, 1000, 1050, 1100, 4095 })
            {
                Assert.Equal(m_Sine[x], m_Wave.GetWaveData(x));
            }

            // Undo reverts only the paste, which leaves the wave as it was after the cut.
            m_Wave.EditUndoClickProcess();
            Assert.Equal(m_Sine[1100], m_Wave.GetWaveData(1000));
        }

        [Fact]
        public void StretchFitsTheMarkedHalfPeriodToTheWholeWave()
        {
            CreateSine();
            // The half period 0 to 2048 is fitted to 4096 samples, so new x reads old x/2: 1024
            // reads 512, 2048 reads 1024 (the peak 32767), and 3072 reads 1536.
            m_Wave.MarkPosA = 0;
            m_Wave.MarkPosB = 2048;
            Click(m_Dlg, "Btn_Elastic");
            Click(Find<Control>(m_Dlg, "UCtrl_Elastic"), "Btn_FitLength");
            Assert.Equal(4096, m_Wave.MarkPosB);
            Assert.Equal(m_Sine[512], m_Wave.GetWaveData(1024));
            Assert.Equal(32767, m_Wave.GetWaveData(2048));
            Assert.Equal(m_Sine[1536], m_Wave.GetWaveData(3072));
        }

        // Fit to amplitude measures the marked rising quarter, which already spans 0 to full scale.
        [Fact]
        public void FitToAmplitudeMeasuresTheMarkedSection()
        {
            CreateSine();
            m_Wave.MarkPosA = 0;
            // From 0 to 1024 the section already rises from 0 to 32767, so fitting it to full
            // amplitude leaves samples 512 and 1 unchanged.
            m_Wave.MarkPosB = 1024;
            Click(m_Dlg, "Btn_Elastic");
            Click(Find<Control>(m_Dlg, "UCtrl_Elastic"), "Btn_FitAmp");
            Assert.Equal(m_Sine[512], m_Wave.GetWaveData(512));
            Assert.Equal(m_Sine[1], m_Wave.GetWaveData(1));
        }

        // Each typed stretch range starts again from the section marked on entry, and the markers follow it.
        [Fact]
        public void StretchPreviewsStartFromTheSectionMarkedOnEntry()
        {
            CreateSine();
            m_Wave.MarkPosA = 2000;
            m_Wave.MarkPosB = 3000;
            Click(m_Dlg, "Btn_Elastic");
            // The stretch panel's range boxes are read from its private array field: index 0 is
            // the start and index 1 the end.
            TextBox[] x = Get<TextBox[]>(Find<Control>(m_Dlg, "UCtrl_Elastic"), "Txt_X");
            Type(x[0], "0");
            Type(x[1], "1000");
            // The range becomes 0 to 1500 for the 1000 samples marked at 2000 to 3000, so x = 750,
            // halfway, reads the old midpoint 2500. The 0 to 1000 step in between does not carry
            // over.
            Type(x[1], "1500");
            Assert.Equal(m_Sine[2500], m_Wave.GetWaveData(750));
            Assert.Equal(1500, m_Wave.MarkPosB);
            // Setting the end before the start means the pair never has its start past its end.
            Type(x[1], "4000");
            Type(x[0], "3500");
            Assert.Equal(3500, m_Wave.MarkPosA);
            Assert.Equal(4000, m_Wave.MarkPosB);
        }

        [Fact]
        public void CalcAddsThePastedWaveOnTheMarkedRange()
        {
            CreateSine();
            m_Wave.MarkPosA = 0;
            m_Wave.MarkPosB = 200;
            // Copies the first 200 samples, which the calc panel then takes from the clipboard as
            // its operand.
            m_Wave.EditCopyClickProcess();
            Click(m_Dlg, "Btn_Calc");
            Control calc = Find<Control>(m_Dlg, "UCtrl_Calc");
            Click(calc, "Btn_ClipBoard");
            Click(calc, "Btn_OK");
            // Adding the operand over 0 to 200 doubles sample 150, while sample 300, outside the
            // range, keeps the sine.
            Assert.Equal(2 * m_Sine[150], m_Wave.GetWaveData(150));
            Assert.Equal(m_Sine[300], m_Wave.GetWaveData(300));
        }

        // Both buffers emptied, so that the undo swap an open makes first brings back no sine.
        void Clear()
        {
            // Two full-range deletes, as the comment above explains. The check at 1024, where the
            // sine peaks, proves the samples are gone.
            for (int i = 0; i < 2; i++)
            {
                m_Wave.MarkPosA = 0;
                m_Wave.MarkPosB = 4096;
                m_Wave.EditDeleteClickProcess();
            }
            Assert.Equal(0, m_Wave.GetWaveData(1024));
        }

        [Fact]
        public void WdbAndTextFilesGiveBackTheSamplesAndTheHeader()
        {
            CreateSine();
            // The dialog's settings are read by reflection so that the file header can be compared
            // with them.
            ArbSetting arb = (ArbSetting)typeof(DlgArbMain).GetField("m_ArbSetting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Dlg);
            // GetTempFileName creates both files empty; the finally block deletes them whatever
            // the outcome.
            string wdb = Path.GetTempFileName(), txt = Path.GetTempFileName();
            try
            {
                Assert.True((bool)Call("SaveWdbProcess", wdb));
                byte[] file = File.ReadAllBytes(wdb);
                // The file is a 326-byte header followed by 2 bytes per sample: 326 + 8192 = 8518
                // bytes. UserMinX is read as a double at offset 276, and sample 1024 is read at
                // 326 + 2048 = 2374.
                Assert.Equal(326 + 2 * 4096, file.Length);
                Assert.Equal(arb.UserMinX, BitConverter.ToDouble(file, 276));
                Assert.Equal(m_Sine[1024], BitConverter.ToInt16(file, 326 + 2 * 1024));
                Assert.True((bool)Call("SaveTxtProcess", txt));
                // A unit name longer than its 8-byte slot stops the save with the write-failure message.
                arb.UserNameY = "Volts/div";
                Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.FileWriteFailer) }, Answer(() => Assert.False((bool)Call("SaveWdbProcess", wdb))));

                // Each open starts from a cleared wave, so the samples read back can only have
                // come from the file.
                Clear();
                Assert.True((bool)Call("OpenWdbProcess", wdb));
                Assert.Equal(m_Sine[1024], m_Wave.GetWaveData(1024));
                Clear();
                Assert.True((bool)Call("OpenTxtProcess", txt));
                Assert.Equal(m_Sine[3000], m_Wave.GetWaveData(3000));

                // A file with no samples is refused with the read-failure message; the samples stay.
                m_Wave.SetUndoData();
                // Two lines of words hold no numeric sample, so the open is refused.
                File.WriteAllLines(txt, new[] { "hello", "world" });
                Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.FileReadFailer) }, Answer(() => Assert.False((bool)Call("OpenTxtProcess", txt))));
                Assert.Equal(m_Sine[3000], m_Wave.GetWaveData(3000));
            }
            finally
            {
                File.Delete(wdb);
                File.Delete(txt);
            }
        }

        // The strip above the wave: a press on a marker's tab and a move drag that marker; elsewhere nothing.
        [Fact]
        public void MarkerTabsDragTheirOwnMarker()
        {
            CreateSine();
            m_Wave.MarkPosA = 1000;
            m_Wave.MarkPosB = 3000;
            // Refreshing and pumping draws the markers at their new places before their tab
            // positions are computed.
            m_Wave.Refresh();
            Application.DoEvents();
            PictureBox pic = Find<PictureBox>(m_Wave, "Pic_Wave");
            // Screen x of a marker's tab: the picture's left edge, plus the client x from the
            // private GetMarkClientPosX, plus -2 for A or +7 for B. These offsets land the press
            // on each tab.
            Func<DrugMark, int> tab = m => pic.Left + (int)(double)typeof(UCtrlMainWave).GetMethod("GetMarkClientPosX", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Wave, new object[] { m }) + (m == DrugMark.A ? -2 : 7);
            Action<int, int> drag = (from, to) =>
            {
                // Each drag is a move, a press, a move and a release, all 5 pixels above the
                // picture, in the strip where the tabs are.
                foreach (object[] ev in new[] { new object[] { "OnMouseMove", from }, new object[] { "OnMouseDown", from }, new object[] { "OnMouseMove", to }, new object[] { "OnMouseUp", to } })
                {
                    typeof(Control).GetMethod((string)ev[0], BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Wave, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)ev[1], pic.Top - 5, 0) });
                }
            };
            // The middle of the picture; the range 2000 to 2100 allows for rounding between pixels
            // and samples.
            int middle = pic.Left + pic.Width / 2;
            drag(tab(DrugMark.A), middle);
            Assert.InRange(m_Wave.MarkPosA, 2000, 2100);
            Assert.Equal(3000, m_Wave.MarkPosB);
            // A drag from an eighth to a quarter of the width starts on no tab, so neither marker
            // moves.
            drag(pic.Left + pic.Width / 8, pic.Left + pic.Width / 4);
            Assert.InRange(m_Wave.MarkPosA, 2000, 2100);
            Assert.Equal(3000, m_Wave.MarkPosB);

            // Keeping the width, a marker moved past the other one takes the pair along, typed or dragged.
            Find<CheckBox>(m_Wave, "Chk_Scope").Checked = true;
            // With the width kept, typing A = 3000 past B = 1100 moves B along to 3100, keeping
            // the 100-sample width.
            m_Wave.MarkPosA = 1000;
            m_Wave.MarkPosB = 1100;
            Type(Find<TextBox>(m_Wave, "Txt_MarkA0"), "3000");
            Assert.Equal(new[] { 3000.0, 3100.0 }, new[] { m_Wave.MarkPosA, m_Wave.MarkPosB });
            m_Wave.MarkPosA = 1000;
            m_Wave.MarkPosB = 1100;
            m_Wave.Refresh();
            Application.DoEvents();
            // Dragging A past B shifts B the same way, so B stays exactly 100 beyond wherever A
            // lands.
            drag(tab(DrugMark.A), middle);
            Assert.InRange(m_Wave.MarkPosA, 2000, 2100);
            Assert.Equal(m_Wave.MarkPosA + 100, m_Wave.MarkPosB);
        }

        // The create list: an enabled page keeps its own type when the pages are stepped through.
        [Fact]
        public void EnabledPageKeepsItsTypeOverAPageRoundTrip()
        {
            Click(m_Dlg, "Btn_Create");
            UCtrlCreate create = Find<UCtrlCreate>(m_Dlg, "UCtrl_Create");
            ComboBox type = Find<ComboBox>(create, "Cmb_WaveType");
            // The first page's type is set through the combo, then Btn_Page3 is clicked and DC is
            // chosen while that page shows.
            type.SelectedIndex = (int)CreateMode.Mode_Triangle;
            Click(create, "Btn_Page3");
            type.SelectedIndex = (int)CreateMode.Mode_DC;
            Click(create, "Btn_Page2");
            // After Btn_Page2 the first list entry still holds Triangle, and the combo shows
            // Triangle too.
            Assert.Equal(CreateMode.Mode_Triangle, create.WaveList[0].WaveType);
            Assert.Equal((int)CreateMode.Mode_Triangle, type.SelectedIndex);
        }

        [Fact]
        public void MainWaveIsDrawnInItsPictureBox()
        {
            CreateSine();
            PictureBox pic = Find<PictureBox>(m_Wave, "Pic_Wave");
            // The bitmap matches the picture's client size, so the drawing's scale is the one used
            // on screen.
            using (Bitmap bmp = new Bitmap(pic.ClientSize.Width, pic.ClientSize.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    typeof(UCtrlMainWave).GetMethod("DrawWave_Main", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Wave, new object[] { g });
                }
                // The wave's pen is blue (COLORREF 0xFF0000): its top at a quarter, -0.5 at seven twelfths.
                Func<int, int, bool> blue = (x, y) => { Color c = bmp.GetPixel(x, y); return c.B > c.R + 60; };
                // At a quarter width the peak lies in the top three rows. At 7/12 width, sin(7π/6)
                // = -0.5 lies at three quarters of the height, give or take 2 pixels.
                Assert.Contains(Enumerable.Range(0, 3), y => blue(bmp.Width / 4, y));
                Assert.Contains(Enumerable.Range(bmp.Height * 3 / 4 - 2, 5), y => blue(bmp.Width * 7 / 12, y));
                // Ten pixels below the middle at a quarter width nothing of the wave is drawn,
                // because the only trace in that column is the peak.
                Assert.False(blue(bmp.Width / 4, bmp.Height / 2 + 10));
            }
        }

        [Fact]
        public void EachPanelOpensFromItsButtonAndCancelReturns()
        {
            // The function panel is hidden while any of the four panels is open and shown again
            // after Cancel.
            Control func = Find<Control>(m_Dlg, "Panel_Func");
            foreach (string[] pair in new[] { new[] { "Btn_Create", "UCtrl_Create" }, new[] { "Btn_Spline", "UCtrl_Spline" },
                                              new[] { "Btn_Elastic", "UCtrl_Elastic" }, new[] { "Btn_Calc", "UCtrl_Calc" } })
            {
                Click(m_Dlg, pair[0]);
                Control panel = Find<Control>(m_Dlg, pair[1]);
                Assert.True(panel.Visible, pair[1]);
                Assert.False(func.Visible);

                if (pair[1] == "UCtrl_Calc")
                {
                    // Operand B is made on its own panel and handed back to the calc panel.
                    Control create = Find<Control>(m_Dlg, "UCtrl_CalcCreate");
                    // While operand B is being made, the calc panel stays disabled; OK hides the
                    // operand panel and enables the calc panel again.
                    Click(panel, "Btn_Create");
                    Assert.True(create.Visible);
                    Assert.False(panel.Enabled);
                    Click(create, "Btn_OK");
                    Assert.False(create.Visible);
                    Assert.True(panel.Enabled);
                }

                Click(panel, "Btn_Cancel");
                Assert.False(panel.Visible, pair[1]);
                Assert.True(func.Visible);
            }
        }

        [Fact]
        public void SplinePointsSortApplyToTheWaveAndCancelRestoresIt()
        {
            Click(m_Dlg, "Btn_Spline");
            UCtrlSpline spline = Find<UCtrlSpline>(m_Dlg, "UCtrl_Spline");
            // Opening the spline panel puts the main wave into spline mode.
            Assert.True(m_Wave.SpMode);

            // The points are added out of order; the grid holds them sorted by x, and the
            // selection is index 0.
            spline.UpdateDataGrid(3000, 20000, SplineSelect.New);
            spline.UpdateDataGrid(1000, 10000, SplineSelect.New);
            Assert.Equal(new[] { 1000d, 3000d }, spline.SplineDataX.Take(spline.SplineCount));
            Assert.Equal(0, spline.SplineIndex);

            // The applied curve passes through both points, so the samples at 1000 and 3000 equal
            // their y values.
            Click(spline, "Btn_Exec");
            Assert.Equal(10000, m_Wave.GetWaveData(1000));
            Assert.Equal(20000, m_Wave.GetWaveData(3000));

            // No sine was created, so the wave restored by Cancel is 0 again, and spline mode
            // ends.
            Click(spline, "Btn_Cancel");
            Assert.Equal(0, m_Wave.GetWaveData(1000));
            Assert.False(m_Wave.SpMode);
        }

        [Fact]
        public void TransferAndClearReachTheSimulatedInstrument()
        {
            CommInfo ci = new CommInfo();
            m_Cmn.GetComInfo(ref ci);
            // A random 8-hex-digit serial gives each run its own resource name.
            string serial = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Puts a USB INSTR resource built from the common data's vendor and product ids, and
            // an identity string built from the model's command text, in the environment before
            // any transfer.
            Environment.SetEnvironmentVariable("VISA_SIM_RESOURCE", string.Format("USB0::0x{0:X4}::0x{1:X4}::{2}::INSTR", (ushort)ci.vid, (ushort)ci.pid, serial));
            Environment.SetEnvironmentVariable("VISA_SIM_IDN", "SIM," + EnumTextMgr.GetCmdPrmText(m_Cmn.Model) + "," + serial + ",1.00");
            // The instrument's memory slots are read by reflection; choosing combo index 2 in the
            // memory dialog is expected to fill slot 3.
            short[][] arb = Get<short[][]>(SimInstrument.Current, "m_Arb");
            Action<DlgWaveMemOperation> memory3 = d => { Find<ComboBox>(d, "Cmb_ArbAddr").SelectedIndex = 2; Click(d, "Btn_OK"); };
            // Idle means the communication manager's request event is not set; WaitOne(0) tests it
            // without blocking.
            Func<bool> idle = () => !Get<ManualResetEvent>(m_Comm, "m_evCmdReq").WaitOne(0);

            CreateSine();
            Menu("Menu03_05", memory3);
            Until(idle);
            // Integer division truncates toward zero, so 32767 becomes 16383 and -32767 becomes
            // -16383.
            Assert.Equal(m_Sine.Select(v => (short)(v / 2)), arb[3]);     // halved, as the instrument takes it

            Menu("Menu03_06", memory3);
            Until(idle);
            // The clear menu, aimed at the same memory, empties slot 3.
            Assert.Null(arb[3]);
        }

        [Fact]
        public void ConfigUnitsShowInTheMainWaveLabelsAndValues()
        {
            CreateSine();
            // B sits a quarter period in, at the sine's peak.
            m_Wave.MarkPosB = 1024;
            Menu<DlgArbConfig>("Menu04_01", d =>
            {
                // The combos are indexed by the unit enums, so each enum value must match its
                // item's position in the list.
                Find<ComboBox>(d, "Cmb_UnitX").SelectedIndex = (int)EnumArbUnitTypeX.Time;
                Find<ComboBox>(d, "Cmb_UnitY").SelectedIndex = (int)EnumArbUnitTypeY.Volt;
                Click(d, "Btn_OK");
            });
            // One period of the default 50 Hz across the wave, the default 5 Vpp from top to bottom.
            Assert.Equal(new[] { "[sec]", "[Volt]", "20.0000000m", "2.500000", "5.00000000m", "2.500000" },
                         new[] { "Lbl_UnitX1", "Lbl_UnitY1", "Lbl_EndX", "Lbl_MaxY", "Txt_MarkB0", "Txt_MarkB1" }.Select(n => Find<Control>(m_Wave, n).Text));
        }

        [Fact]
        public void CreateListSavedAndOpenedBackInTheUnitsSet()
        {
            // Units are set in the settings buffer and copied to the main data before the create
            // panel opens, so the list is saved in seconds and volts.
            ArbSetting arb = Get<ArbSetting>(m_Dlg, "m_ArbSetting");
            arb.UnitTypeX = EnumArbUnitTypeX.Time;
            arb.UnitTypeY = EnumArbUnitTypeY.Volt;
            arb.BufToMainData();
            Click(m_Dlg, "Btn_Create");
            UCtrlCreate create = Find<UCtrlCreate>(m_Dlg, "UCtrl_Create");
            TypeWaveData[] list = create.WaveList;
            // The second page becomes an expression wave over samples 1024 to 2048.
            list[1].bEnable = true;
            list[1].WaveType = CreateMode.Mode_Expression;
            list[1].StartX = 1024;
            list[1].EndX = 2048;
            list[1].ConstExp = "a=3";
            list[1].MathExp = "a*x";
            // A unique name in the temp folder, deleted in the finally block.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wcd");
            try
            {
                FileDialog(path, () => Click(create, "Btn_FileSave"));
                // Start x 1024 of 4096 samples over 0.02 s is 0.005 s.
                Assert.Contains("0.005\t\t", File.ReadAllText(path));      // start X in seconds
                // All Clear disables every page, so reopening the file must be what enables them
                // again.
                Click(create, "Btn_AllClear");
                Assert.False(list[0].bEnable || list[1].bEnable);

                FileDialog(path, () => Click(create, "Btn_FileOpen"));
                Assert.True(list[0].bEnable && list[1].bEnable && !list[2].bEnable);
                // Values converted from seconds back to samples are compared to 6 decimal places;
                // 65534 is twice the 32767 peak.
                Assert.Equal(4096, list[0].EndX, 6);
                Assert.Equal(65534, list[0].Param[WaveParam.ParamAmplitude], 6);
                Assert.Equal(1024, list[1].StartX, 6);
                Assert.Equal(2048, list[1].EndX, 6);
                Assert.Equal(new object[] { CreateMode.Mode_Sin, CreateMode.Mode_Expression, "a=3", "a*x" },
                             new object[] { list[0].WaveType, list[1].WaveType, list[1].ConstExp, list[1].MathExp });

                // A list that cannot be written (its folder is a file) is refused with the write-failure message.
                Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.FileWriteFailer) },
                             Answer(() => FileDialog(Path.Combine(path, "b.wcd"), () => Click(create, "Btn_FileSave"))));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PrintPagesDrawTheWaveAndTheCreateList()
        {
            CreateSine();
            // An 850 × 1100 page; the printing margins run from 100 to 750 across and from 100 to
            // 1000 down.
            using (Bitmap bmp = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Rectangle margin = new Rectangle(100, 100, 650, 900);
                PrintPageEventArgs page = new PrintPageEventArgs(g, margin, new Rectangle(0, 0, 850, 1100), null);
                g.Clear(Color.White);
                // The print handler is called directly with a null sender and this page's
                // graphics.
                typeof(UCtrlMainWave).GetMethod("pd_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Wave, new object[] { null, page });
                // The wave's blue pen: a quarter across, only at the top of the picture (below one line of text).
                int[] ys = Enumerable.Range(0, bmp.Height).Where(y => Enumerable.Range(260, 5).Any(x => { Color c = bmp.GetPixel(x, y); return c.B > c.R + 40; })).ToArray();
                Assert.NotEmpty(ys);
                Assert.InRange(ys.Min(), 105, 130);
                Assert.InRange(ys.Max(), 105, 130);
                Assert.False(page.HasMorePages);

                Click(m_Dlg, "Btn_Create");
                UCtrlCreate create = Find<UCtrlCreate>(m_Dlg, "UCtrl_Create");
                // Sixty terms "x*n+" make an expression far longer than one printed line.
                string exp = string.Concat(Enumerable.Range(1, 60).Select(n => "x*" + n + "+"));
                create.WaveList[0].MathExp = exp;
                g.Clear(Color.White);
                typeof(UCtrlCreate).GetMethod("pd_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(create, new object[] { null, page });
                object print = Get<object>(create, "m_Print");
                string[] lines = Get<string[]>(print, "m_strPrintData");
                // The count of lines drawn equals the count of lines prepared, so everything fit
                // on the one page.
                Assert.Equal(lines.Length, Get<int>(print, "m_nDataNumber"));      // every line drawn on the one page
                Assert.Contains(CrtRes.CrtFileHeader03 + "\t\t\t[Word]\n", lines);
                Assert.Contains(CrtRes.CrtFileHeader04 + "\t\t" + CrtRes.UnitNameX00 + "\n", lines);
                Assert.Contains(CrtRes.CrtPrintParam01 + "\t\t\t" + CrtRes.CrtWaveType00 + "\n", lines);
                // A long expression wraps over several lines with none of its characters lost.
                Assert.Contains(exp, string.Concat(lines).Replace("\n", "").Replace("\t", ""));
                Assert.False(page.HasMorePages);
            }
        }
    }
}
