using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArbMain;
using DataArbMain;
using DataCommon;
using DataRemote;
using DataSequence;
using Declare;
using MainWaveControl;
using RCComm;
using SplineControl;
using SubWaveControl;
using Xunit;

namespace CS_APS.Tests
{
    // The waveform editor opened as the REMOTE and SEQUENCE panels open it; its jobs run on the native
    // stand-ins (stubs/native), through the editor's own code.
    public class NativeWaveTests : IDisposable
    {
        readonly Form m_Main = new Form();
        readonly RemoteControlMgr m_Comm = new RemoteControlMgr();
        readonly DlgArbMain m_Dlg;
        readonly UCtrlMainWave m_Wave;
        readonly short[] m_Sine = new short[4096];

        public NativeWaveTests()
        {
            DataCommonMgr cmn = new DataCommonMgr();
            DataRemoteMgr rmt = new DataRemoteMgr();
            DataSequenceMgr seq = new DataSequenceMgr();
            cmn.Initialize(m_Main);
            rmt.Initialize(m_Main, ref cmn);
            seq.Initialize(m_Main, ref cmn);
            m_Comm.Initialize(m_Main, cmn, rmt, seq);
            m_Dlg = new DlgArbMain(cmn, m_Comm);
            m_Dlg.Show();
            Application.DoEvents();
            m_Wave = Find<UCtrlMainWave>(m_Dlg, "UCtrl_MainWave");
            for (int i = 0; i < 4096; i++)
            {
                m_Sine[i] = (short)Math.Round(32767 * Math.Sin(2 * Math.PI * i / 4096), MidpointRounding.AwayFromZero);
            }
        }

        public void Dispose()
        {
            Answer(() => m_Dlg.Close());
            m_Comm.Exit();
            m_Dlg.Dispose();
            m_Main.Dispose();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
            Application.DoEvents();
        }

        // Runs act, pressing the first button of each message box it shows; returns their texts.
        static List<string> Answer(Action act)
        {
            List<string> shown = new List<string>();
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f is Utility.DlgMessageBox && f.Visible)
                        {
                            shown.Add(Find<Label>(f, "Lbl_Message").Text);
                            Find<Button>(f, "Btn_01").PerformClick();
                        }
                    }
                };
                t.Start();
                act();
            }
            return shown;
        }

        object Call(string name, params object[] args)
        {
            return typeof(DlgArbMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Dlg, args);
        }

        // Page 1 as the create panel opens it (the A-B range, a full-scale sine of one period), OK.
        void CreateSine()
        {
            Click(m_Dlg, "Btn_Create");
            Click(Find<Control>(m_Dlg, "UCtrl_Create"), "Btn_OK");
        }

        [Fact]
        public void CreatedSineReachesTheMainWave()
        {
            CreateSine();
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
            wd.ConstExp = "a=100;b=a*2";
            wd.MathExp = "b+x";
            Assert.Empty(Answer(() => Assert.Equal(0, sub.MakeWave(wd, true))));
            m_Wave.AcceptWaveData(sub.MemHndl, 0, 0, 100);
            Assert.Equal(250, m_Wave.GetWaveData(50));

            wd.MathExp = "(x+1";
            Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.EvalParenthErr) }, Answer(() => Assert.Equal(-1, sub.MakeWave(wd, true))));
            wd.MathExp = "x/0";
            Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.EvalDivByZero) }, Answer(() => Assert.Equal(-1, sub.MakeWave(wd, true))));
            wd.ConstExp = "c=(1";
            wd.MathExp = "x";
            Assert.Equal(new[] { ErrorMsgManager.GetErrorMsg(ErrorCode.WrongConst) }, Answer(() => Assert.Equal(-1, sub.MakeWave(wd, true))));
        }

        [Fact]
        public void CutPasteAndUndoOnTheMarkedRange()
        {
            CreateSine();
            m_Wave.MarkPosA = 1000;
            m_Wave.MarkPosB = 1100;
            m_Wave.EditCutClickProcess();
            Assert.Equal(m_Sine[1100], m_Wave.GetWaveData(1000));
            Assert.Equal(0, m_Wave.GetWaveData(4095));
            Assert.Equal(1000, m_Wave.MarkPosB);

            m_Wave.EditPasteClickProcess();
            Assert.Equal(1100, m_Wave.MarkPosB);
            foreach (int x in new[] { 999, 1000, 1050, 1100, 4095 })
            {
                Assert.Equal(m_Sine[x], m_Wave.GetWaveData(x));
            }

            m_Wave.EditUndoClickProcess();
            Assert.Equal(m_Sine[1100], m_Wave.GetWaveData(1000));
        }

        [Fact]
        public void StretchFitsTheMarkedHalfPeriodToTheWholeWave()
        {
            CreateSine();
            m_Wave.MarkPosA = 0;
            m_Wave.MarkPosB = 2048;
            Click(m_Dlg, "Btn_Elastic");
            Click(Find<Control>(m_Dlg, "UCtrl_Elastic"), "Btn_FitLength");
            Assert.Equal(4096, m_Wave.MarkPosB);
            Assert.Equal(m_Sine[512], m_Wave.GetWaveData(1024));
            Assert.Equal(32767, m_Wave.GetWaveData(2048));
            Assert.Equal(m_Sine[1536], m_Wave.GetWaveData(3072));
        }

        [Fact]
        public void CalcAddsThePastedWaveOnTheMarkedRange()
        {
            CreateSine();
            m_Wave.MarkPosA = 0;
            m_Wave.MarkPosB = 200;
            m_Wave.EditCopyClickProcess();
            Click(m_Dlg, "Btn_Calc");
            Control calc = Find<Control>(m_Dlg, "UCtrl_Calc");
            Click(calc, "Btn_ClipBoard");
            Click(calc, "Btn_OK");
            Assert.Equal(2 * m_Sine[150], m_Wave.GetWaveData(150));
            Assert.Equal(m_Sine[300], m_Wave.GetWaveData(300));
        }

        // Both buffers emptied, so that the undo swap an open makes first brings back no sine.
        void Clear()
        {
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
            ArbSetting arb = (ArbSetting)typeof(DlgArbMain).GetField("m_ArbSetting", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Dlg);
            string wdb = Path.GetTempFileName(), txt = Path.GetTempFileName();
            try
            {
                Assert.True((bool)Call("SaveWdbProcess", wdb));
                byte[] file = File.ReadAllBytes(wdb);
                Assert.Equal(326 + 2 * 4096, file.Length);
                Assert.Equal(arb.UserMinX, BitConverter.ToDouble(file, 276));
                Assert.Equal(m_Sine[1024], BitConverter.ToInt16(file, 326 + 2 * 1024));
                Assert.True((bool)Call("SaveTxtProcess", txt));

                Clear();
                Assert.True((bool)Call("OpenWdbProcess", wdb));
                Assert.Equal(m_Sine[1024], m_Wave.GetWaveData(1024));
                Clear();
                Assert.True((bool)Call("OpenTxtProcess", txt));
                Assert.Equal(m_Sine[3000], m_Wave.GetWaveData(3000));
            }
            finally
            {
                File.Delete(wdb);
                File.Delete(txt);
            }
        }

        [Fact]
        public void MainWaveIsDrawnInItsPictureBox()
        {
            CreateSine();
            PictureBox pic = Find<PictureBox>(m_Wave, "Pic_Wave");
            using (Bitmap bmp = new Bitmap(pic.ClientSize.Width, pic.ClientSize.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    typeof(UCtrlMainWave).GetMethod("DrawWave_Main", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Wave, new object[] { g });
                }
                // The wave's pen is blue (COLORREF 0xFF0000): its top at a quarter, -0.5 at seven twelfths.
                Func<int, int, bool> blue = (x, y) => { Color c = bmp.GetPixel(x, y); return c.B > c.R + 60; };
                Assert.Contains(Enumerable.Range(0, 3), y => blue(bmp.Width / 4, y));
                Assert.Contains(Enumerable.Range(bmp.Height * 3 / 4 - 2, 5), y => blue(bmp.Width * 7 / 12, y));
                Assert.False(blue(bmp.Width / 4, bmp.Height / 2 + 10));
            }
        }

        [Fact]
        public void EachPanelOpensFromItsButtonAndCancelReturns()
        {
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
            Assert.True(m_Wave.SpMode);

            spline.UpdateDataGrid(3000, 20000, SplineSelect.New);
            spline.UpdateDataGrid(1000, 10000, SplineSelect.New);
            Assert.Equal(new[] { 1000d, 3000d }, spline.SplineDataX.Take(spline.SplineCount));
            Assert.Equal(0, spline.SplineIndex);

            Click(spline, "Btn_Exec");
            Assert.Equal(10000, m_Wave.GetWaveData(1000));
            Assert.Equal(20000, m_Wave.GetWaveData(3000));

            Click(spline, "Btn_Cancel");
            Assert.Equal(0, m_Wave.GetWaveData(1000));
            Assert.False(m_Wave.SpMode);
        }
    }
}
