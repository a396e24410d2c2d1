/*
 * Checks the remote settings and sequence managers, each joined to one common manager, against
 * files in a new temporary folder. The tests save settings and load them back, and check that the
 * defaults return after a clear. They also check that a value out of range or not a number is
 * refused, that a saved file naming another model is refused with that model in the message, and
 * that a legacy text import applies its values but fails on a value out of range.
 */
using System.IO;
using System.Windows.Forms;
using DataCommon;
using DataRemote;
using DataSequence;
using Xunit;

namespace CS_APS.Tests
{
    // The data managers joined as FormMainFrame joins them, without the window.
    public class DataLayerTests
    {
        readonly Form m_Parent = new Form();
        readonly DataCommonMgr m_Cmn = new DataCommonMgr();
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes its files into a folder
        /// of its own with a random name under the temp path.
        /// </summary>
        readonly string m_Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// The common manager is initialized here, before Remote() or the sequence test passes it
        /// on.
        /// </summary>
        public DataLayerTests() { m_Cmn.Initialize(m_Parent); }

        DataRemoteMgr Remote()
        {
            DataRemoteMgr rmt = new DataRemoteMgr();
            DataCommonMgr cmn = m_Cmn;
            // The ref argument is a local copy of the reference, so anything Initialize assigns to
            // it leaves m_Cmn as it was.
            rmt.Initialize(null, ref cmn);
            return rmt;
        }

        static string Common(DataRemoteMgr rmt, DataRemote.EnumCommonDataID id)
        {
            string s;
            rmt.GetSettingCommon(id, out s);
            return s;
        }

        [Fact]
        public void RemoteSettingsSaveAndLoadBack_AnotherModelRefused()
        {
            DataRemoteMgr rmt = Remote();
            Assert.True(rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "60.5", false));
            string file = Path.Combine(m_Dir, "rmt.xml"), err = "";
            Assert.True(rmt.SaveFileSetting(file));

            rmt.ClearSettingData();
            // After the clear, freq reads back as the default "50.0", so the "60.5" seen after
            // loading can only have come from the file.
            Assert.Equal("50.0", Common(rmt, DataRemote.EnumCommonDataID.freq));
            Assert.True(rmt.LoadFileSetting(file, ref err));
            Assert.Equal("60.5", Common(rmt, DataRemote.EnumCommonDataID.freq));

            string other = Path.Combine(m_Dir, "other.xml");
            // The model's display text in the saved file is replaced by "XYZ-9", so the load is
            // refused and err carries the FileLoadErr_Model message formatted with "XYZ-9".
            File.WriteAllText(other, File.ReadAllText(file).Replace(EnumTextMgr.GetDispText(m_Cmn.Model), "XYZ-9"));
            Assert.False(rmt.LoadFileSetting(other, ref err));
            Assert.Equal(string.Format(CS_APS.Properties.Resources.FileLoadErr_Model, "XYZ-9"), err);
        }

        [Fact]
        public void ValueOutsideItsRangeIsRefused()
        {
            DataRemoteMgr rmt = Remote();
            // "5500.1" is past the accepted range and "abc" does not parse; both calls return
            // false and freq keeps its default "50.0".
            Assert.False(rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "5500.1", false));
            Assert.False(rmt.SetSettingCommon(DataRemote.EnumCommonDataID.freq, "abc", false));
            Assert.Equal("50.0", Common(rmt, DataRemote.EnumCommonDataID.freq));
        }

        [Fact]
        public void LegacySettingsImport_AppliedOnlyWhenReadToTheEnd()
        {
            DataRemoteMgr rmt = Remote();
            string file = Path.Combine(m_Dir, "old.txt"), err = "";
            // An ARB wave read while the settings show SIN: its amplitude is in Vpp.
            string text = "[FILE]\nPROGID=SPSC\nVERNO=1.00\n[MODEL]\nNAME=APS-1102\n[OSCPRM]\nOSC_PRM00=0,4\nOSC_PRM01=0,1\nOSC_PRM02=1,400.0\nOSC_PRM03=0,2\nOSC_PRM04=1,40.0\n";
            File.WriteAllText(file, text);
            // The import sets the mode, the range, freq from OSC_PRM02 and the Vpp amplitude from
            // OSC_PRM04, as the assertions below check.
            Assert.True(rmt.ImportFileSetting(file, ref err));
            Assert.Equal(EnumMode.ACDC_INT, rmt.Mode);
            Assert.Equal(EnumRange.V200, rmt.Range);
            Assert.Equal("400.0", Common(rmt, DataRemote.EnumCommonDataID.freq));
            string volt;
            rmt.GetSettingArea(DataRemote.EnumAreaDataID.volt_vpp, out volt);
            Assert.Equal("40.0", volt);

            // Only OSC_PRM02 changes, to 9999.0, and that alone makes the whole import return
            // false with the format error.
            File.WriteAllText(file, text.Replace("OSC_PRM02=1,400.0", "OSC_PRM02=1,9999.0"));
            Assert.False(rmt.ImportFileSetting(file, ref err));
            Assert.Equal(CS_APS.Properties.Resources.FileLoadErr_Format, err);
        }

        [Fact]
        public void SequenceSaveAndLoadBack()
        {
            DataSequenceMgr seq = new DataSequenceMgr();
            DataCommonMgr cmn = m_Cmn;
            seq.Initialize(m_Parent, ref cmn);
            seq.ClearStepData();
            Assert.True(seq.AddStepData());
            Assert.True(seq.AddStepData());
            // Step indices are zero-based, so index 1 is the second of the two steps just added.
            Assert.True(seq.SetStepCommonData(1, DataSequence.EnumCmnDataID.time, "2.5"));
            string file = Path.Combine(m_Dir, "seq.xml"), err = "", got;
            Assert.True(seq.SaveFileSetting(file));

            seq.ClearStepData();
            Assert.Equal(0, seq.StepDataCount);
            Assert.True(seq.LoadFileSetting(file, ref err));
            Assert.Equal(2, seq.StepDataCount);
            seq.GetStepCommonData(1, DataSequence.EnumCmnDataID.time, out got);
            // The time reads back with four decimals, so the "2.5" that was set comes back as
            // "2.5000".
            Assert.Equal("2.5000", got);
        }
    }
}
