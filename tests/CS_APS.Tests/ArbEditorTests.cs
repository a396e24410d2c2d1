using System;
using System.Linq;
using System.Windows.Forms;
using ArbMain;
using DataCommon;
using DataRemote;
using DataSequence;
using MainWaveControl;
using RCComm;
using SplineControl;
using Xunit;

namespace CS_APS.Tests
{
    // The waveform editor opened as the REMOTE and SEQUENCE panels open it.
    public class ArbEditorTests : IDisposable
    {
        readonly Form m_Main = new Form();
        readonly RemoteControlMgr m_Comm = new RemoteControlMgr();
        readonly DlgArbMain m_Dlg;

        public ArbEditorTests()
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
        }

        public void Dispose()
        {
            m_Comm.Exit();
            m_Dlg.Dispose();
            m_Main.Dispose();
        }

        T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
            Application.DoEvents();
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
            UCtrlMainWave wave = Find<UCtrlMainWave>(m_Dlg, "UCtrl_MainWave");
            Assert.True(wave.SpMode);

            spline.UpdateDataGrid(3000, 20000, SplineSelect.New);
            spline.UpdateDataGrid(1000, 10000, SplineSelect.New);
            Assert.Equal(new[] { 1000d, 3000d }, spline.SplineDataX.Take(spline.SplineCount));
            Assert.Equal(0, spline.SplineIndex);

            Click(spline, "Btn_Exec");
            Assert.Equal(10000, wave.GetWaveData(1000));
            Assert.Equal(20000, wave.GetWaveData(3000));

            Click(spline, "Btn_Cancel");
            Assert.Equal(0, wave.GetWaveData(1000));
            Assert.False(wave.SpMode);
        }
    }
}
