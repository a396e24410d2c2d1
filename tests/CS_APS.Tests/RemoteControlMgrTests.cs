/*
 * Drives RemoteControlMgr directly, without the main window, against a simulated instrument. The
 * manager is joined to the common, remote and sequence managers over a bare Form whose handle has
 * been created. The constructor gives each test a new instrument with a random serial and the ids
 * of the stored model. Request submits one command and waits until the communication thread clears
 * m_evCmdReq. Error notices are caught by title in m_Errors instead of being shown, and most tests
 * end by checking exactly which titles arrived. Dispose calls Exit before it disposes the form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DataCommon;
using DataRemote;
using DataSequence;
using RCComm;
using Xunit;
using Res = CS_APS.Properties.Resources;

namespace CS_APS.Tests
{
    // RemoteControlMgr joined to the three data managers as FormMainFrame joins them, against the simulated instrument.
    public class RemoteControlMgrTests : IDisposable
    {
        // Idle tells when the communication thread has finished a request.
        class Mgr : RemoteControlMgr { public bool Idle { get { return !m_evCmdReq.WaitOne(0); } } }

        readonly Form m_Main = new Form();
        DataCommonMgr m_Cmn = new DataCommonMgr();
        readonly DataRemoteMgr m_Rmt = new DataRemoteMgr();
        readonly DataSequenceMgr m_Seq = new DataSequenceMgr();
        readonly Mgr m_RC = new Mgr();
        readonly List<string> m_Errors = new List<string>();   // titles of the error notices

        public RemoteControlMgrTests()
        {
            // Reading Handle creates the form's window handle, which an unshown form does not
            // otherwise have, before any manager receives the form.
            IntPtr h = m_Main.Handle;
            // The notice only records its title, so no dialog can block the thread running the
            // test.
            m_RC.m_CommErrorNotice = (msg, title) => m_Errors.Add(title);
            m_Cmn.Initialize(m_Main);
            m_Rmt.Initialize(m_Main, ref m_Cmn);
            m_Seq.Initialize(m_Main, ref m_Cmn);
            // The sequence run update handler is given an empty body, so a run's updates need no
            // window.
            m_Seq.m_SeqRunUpdateEvent = () => { };
            // The instrument must be described before Initialize, which is given the managers to
            // work with.
            Instrument(EnumTextMgr.GetCmdPrmText(m_Cmn.Model));
            m_RC.Initialize(m_Main, m_Cmn, m_Rmt, m_Seq);
        }

        public void Dispose() { m_RC.Exit(); m_Main.Dispose(); }

        // A fresh simulated instrument of the chosen vendor/product ids answering with this model text.
        void Instrument(string model)
        {
            CommInfo ci = new CommInfo();
            m_Cmn.GetComInfo(ref ci);
            // Eight hex characters from a new Guid make the resource name differ between tests and
            // between calls within a test.
            string serial = Guid.NewGuid().ToString("N").Substring(0, 8);
            Environment.SetEnvironmentVariable("VISA_SIM_RESOURCE", string.Format("USB0::0x{0:X4}::0x{1:X4}::{2}::INSTR", (ushort)ci.vid, (ushort)ci.pid, serial));
            Environment.SetEnvironmentVariable("VISA_SIM_IDN", "SIM," + model + "," + serial + ",1.00");
        }

        void Until(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // One last pass handles messages that were queued just before the condition became
            // true.
            Application.DoEvents();
        }

        void Request(EnumCmdReqType req)
        {
            // The request must be accepted. The wait then lasts until the thread has cleared the
            // event, or fails after 15 s.
            Assert.True(m_RC.CommandRequest(req));
            Until(() => m_RC.Idle);
        }

        string Common(DataRemote.EnumCommonDataID id) { string s; m_Rmt.GetSettingCommon(id, out s); return s; }
        string Area(DataRemote.EnumAreaDataID id) { string s; m_Rmt.GetSettingArea(id, out s); return s; }

        [Fact]
        public void Connect_OnlineAfterIdentity_NoInstrumentOrAnotherModelRefused()
        {
            // Setting the variable to null removes it, so no instrument is found. Refresh gives
            // one CommError notice and leaves the state Offline.
            Environment.SetEnvironmentVariable("VISA_SIM_RESOURCE", null);
            Request(EnumCmdReqType.RmtRefresh);
            Assert.Equal(new[] { Res.CmnMsgTitle_CommError }, m_Errors);
            Assert.Equal(EnumComState.Offline, m_Cmn.ComState);

            Instrument(EnumTextMgr.GetCmdPrmText(m_Cmn.Model));
            Request(EnumCmdReqType.RmtRefresh);
            Assert.Equal(EnumComState.Online, m_Cmn.ComState);
            // The successful connection adds no notice, so only the first error remains.
            Assert.Single(m_Errors);

            Request(EnumCmdReqType.Disconnect);
            Assert.Equal(EnumComState.Offline, m_Cmn.ComState);
            // Each call overwrites the variables, so the last model in enum order other than the
            // stored one wins. Its resource ids still match the stored model, but its identity
            // text does not, which gives DevChkError.
            foreach (EnumModel other in Enum.GetValues(typeof(EnumModel)))
                if (other != m_Cmn.Model) Instrument(EnumTextMgr.GetCmdPrmText(other));
            Request(EnumCmdReqType.RmtRefresh);
            Assert.Equal(Res.CmnMsgTitle_DevChkError, m_Errors[1]);
            Assert.Equal(EnumComState.Offline, m_Cmn.ComState);
        }

        [Fact]
        public void RemoteSettingsSentAndReadBack_OutputOnAndOff()
        {
            m_Rmt.Mode = EnumMode.ACDC_INT;
            m_Rmt.Range = EnumRange.V200;
            Assert.True(m_Rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "60.5", false));
            Assert.True(m_Rmt.SetSettingArea(DataRemote.EnumAreaDataID.volt, "120.0", false));
            Assert.True(m_Rmt.SetSettingArea(DataRemote.EnumAreaDataID.offset, "-5.0", false));
            // The values are sent first, then changed and cleared locally, so that RmtRefresh must
            // read the sent values back from the instrument.
            Request(EnumCmdReqType.RmtUpdate);

            m_Rmt.Mode = EnumMode.AC_INT;
            m_Rmt.Range = EnumRange.V100;
            m_Rmt.ClearSettingData();
            Request(EnumCmdReqType.RmtRefresh);
            Assert.Empty(m_Errors);
            Assert.Equal(EnumMode.ACDC_INT, m_Rmt.Mode);
            Assert.Equal(EnumRange.V200, m_Rmt.Range);
            Assert.Equal("60.5", Common(DataRemote.EnumCommonDataID.freq));
            Assert.Equal("120.0", Area(DataRemote.EnumAreaDataID.volt));
            Assert.Equal("-5.0", Area(DataRemote.EnumAreaDataID.offset));

            Request(EnumCmdReqType.OutpOn);
            Assert.True(m_Cmn.OutpState);
            m_Rmt.Mode = EnumMode.AC_INT;
            Request(EnumCmdReqType.RmtUpdate);     // a mode change is refused while output is on
            Assert.Equal(new[] { Res.CmnMsgTitle_TurnOutpOff }, m_Errors);
            Request(EnumCmdReqType.OutpOff);
            Assert.False(m_Cmn.OutpState);
        }

        [Fact]
        public void MemoryStoreRecallReset()
        {
            Assert.True(m_Rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "60.0", false));
            // Address 3 is the one both the store request and the recall request below use.
            m_Rmt.OpeAddr = 3;
            Request(EnumCmdReqType.RmtMemSav);
            Assert.True(m_Rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "45.0", false));
            // Sending 45.0 means the 60.0 seen after the recall can only come from the stored
            // memory.
            Request(EnumCmdReqType.RmtUpdate);

            Request(EnumCmdReqType.RmtMemRcl);
            Assert.Equal("60.0", Common(DataRemote.EnumCommonDataID.freq));
            // A memory reset brings freq back to its default 50.0.
            Request(EnumCmdReqType.RmtMemRst);
            Assert.Equal("50.0", Common(DataRemote.EnumCommonDataID.freq));
            Assert.Empty(m_Errors);
        }

        [Fact]
        public void MeasurementLoggingRows()
        {
            Assert.True(m_Rmt.SetSettingArea(DataRemote.EnumAreaDataID.volt, "100.0", false));
            Request(EnumCmdReqType.RmtUpdate);
            Request(EnumCmdReqType.OutpOn);
            // The log save interval is set to 1 before logging starts. Until then polls GetLogData
            // until at least one row has arrived.
            m_Rmt.LogSaveInterval = 1;
            Request(EnumCmdReqType.MeasStart);
            Assert.True(m_Cmn.LoggingState);

            List<string> rows = new List<string>();
            Until(() => { m_Rmt.GetLogData(ref rows); return rows.Count > 0; });
            Request(EnumCmdReqType.MeasStop);
            Assert.False(m_Cmn.LoggingState);
            Assert.Empty(m_Errors);

            // Time, then the AC measurements in EnumMeasData order: Vrms, Vmax, Vmin, Aave, Arms, ...
            string[] col = rows[0].Split(',');
            string header = "";
            m_Rmt.MakeLogFileHeader(ref header);
            // A row has as many columns as the log file header.
            Assert.Equal(header.Split(',').Length, col.Length);
            // The third argument is a count of decimal places: Vrms must round to 100.0 at one
            // place.
            Assert.Equal(100.0, double.Parse(col[1]), 1);
            // Vmax is the sine peak: 100 × √2 ≈ 141.42.
            Assert.Equal(141.42, double.Parse(col[2]), 1);
            Assert.Equal(1.0, double.Parse(col[5]), 2);
        }

        [Fact]
        public void ArbWaveSetAndCleared_RefusedWhenBadOrOutputOn()
        {
            byte[] wave = new byte[8192];
            // There are 4096 sixteen-bit points, high byte first, with the first half at +8000 and
            // the second at −8000. For example, −8000 is 0xE0C0, which is stored as 0xE0 then
            // 0xC0.
            for (int i = 0; i < 4096; i++) { short v = (short)(i < 2048 ? 8000 : -8000); wave[2 * i] = (byte)(v >> 8); wave[2 * i + 1] = (byte)v; }
            m_Cmn.ArbAddress = 2;
            m_Cmn.CreateArbSetCommand(wave);
            Request(EnumCmdReqType.ArbSet);
            Request(EnumCmdReqType.ArbClr);
            Assert.Empty(m_Errors);

            m_Cmn.ArbAddress = 17;                  // no such memory: the instrument's error is shown
            m_Cmn.CreateArbSetCommand(wave);
            Request(EnumCmdReqType.ArbSet);
            // Turning output on raises no notice. ArbClr with output on is then refused with
            // TurnOutpOff, after the earlier ErrorCheckResp from address 17.
            Request(EnumCmdReqType.OutpOn);
            Request(EnumCmdReqType.ArbClr);
            Assert.Equal(new[] { Res.CmnMsgTitle_ErrorCheckResp, Res.CmnMsgTitle_TurnOutpOff }, m_Errors);
        }

        [Fact]
        public void SequenceSentStartedHeldStopped_RunningStepReported()
        {
            // Three steps of 1.5 s each are set up, and only the last has terminate "1".
            m_Cmn.ControlType = EnumControlType.Sequence;
            m_Seq.ClearStepData();
            for (int i = 0; i < 3; i++)
            {
                Assert.True(m_Seq.AddStepData());
                Assert.True(m_Seq.SetStepCommonData(i, DataSequence.EnumCmnDataID.time, "1.5"));
                Assert.True(m_Seq.SetStepCommonData(i, DataSequence.EnumCmnDataID.terminate, i < 2 ? "0" : "1"));
            }
            // The mode change must leave the run status at Control before output goes on and the
            // sequence starts.
            Request(EnumCmdReqType.SeqChangeMode);
            Assert.Equal(EnumRunStatus.Control, m_Cmn.RunStatus);
            Request(EnumCmdReqType.OutpOn);

            Request(EnumCmdReqType.SeqStart);
            Assert.True(m_Cmn.IsOpeStatus(EnumOpeStatusBit.Seq_Run));
            // RunStep is zero-based, so 1 is the second step, reached after about 1.5 s.
            Until(() => m_Seq.RunStep == 1);
            Request(EnumCmdReqType.SeqHold);
            Assert.True(m_Cmn.IsOpeStatus(EnumOpeStatusBit.Seq_Hold));
            // Sleeping 2 s is longer than the 1.5 s step time, so a sequence that was not held
            // would have moved on to step 2.
            Thread.Sleep(2000);
            Assert.Equal(1, m_Seq.RunStep);
            Assert.True(m_Cmn.IsOpeStatus(EnumOpeStatusBit.Seq_Hold));

            Request(EnumCmdReqType.SeqStop);
            Assert.False(m_Cmn.IsOpeStatus(EnumOpeStatusBit.Seq_Run | EnumOpeStatusBit.Seq_Hold));
            // After the stop, RunStep goes back to −1, meaning no step is running.
            Until(() => m_Seq.RunStep == -1);
            Assert.Empty(m_Errors);
        }
    }
}
