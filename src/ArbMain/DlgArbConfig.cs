/*
 * A dialog that edits the X axis unit (address, time or user) and the Y axis unit (data, volt or
 * user) of an ArbSetting object. The caller passes the setting through SetReference before showing
 * the dialog, and Load copies its values into the controls. Leaving a text box parses its text,
 * stores it in the setting and rewrites the box from the stored value. The combo boxes switch the
 * unit type and enable only the boxes that mode uses. OK calls BufToMainData, and Cancel calls
 * MainDataToBuf and closes.
 */
using System;
using System.Windows.Forms;
using DataArbMain;
using CS_APS.src._60.Util.DlgMessageBox;

namespace ArbMain {
    /// <summary>
    /// Selects a text box's whole text when it gains focus; the constructor fixes the handler to
    /// OnTextEnterHdr.
    /// </summary>
    public class TextEnterHdrInfo {
        private event TextEnterHdr m_DelegateHdr;

        public TextEnterHdrInfo() {
            m_DelegateHdr = new TextEnterHdr(OnTextEnterHdr);
        }

        /// <summary>
        /// BeginInvoke queues SelectAll on the box's UI thread, so it runs after the Enter event
        /// returns rather than inside it. Returns null when the box is null.
        /// </summary>
        public IAsyncResult Invoke(TextBox ctrl) {
            if(ctrl == null || m_DelegateHdr == null) { return null; }
            return ctrl.BeginInvoke(m_DelegateHdr, new object[] { ctrl });
        }

        private static void OnTextEnterHdr(TextBox ctrl) {
            ctrl.SelectAll();
        }
    }

    public partial class DlgArbConfig : Form {
        TextEnterHdrInfo m_TextEnterHdr = new TextEnterHdrInfo();
        private DataArbMain.ArbSetting m_ArbSetting;
        /// <summary>
        /// Two-element arrays whose index order (0 = minimum, 1 = maximum) the Leave handlers use
        /// to tell which value was edited.
        /// </summary>
        TextBox[] Txt_ParamX;
        TextBox[] Txt_ParamY;
        /// <summary>
        /// Every editable box; each one gets select-on-enter and Enter-as-Tab.
        /// </summary>
        TextBox[] Txt_All;

        public DlgArbConfig() {
            InitializeComponent();
            // Built after InitializeComponent because the controls exist only from then on. The
            // min/max Leave handlers are attached here, not in the designer code.
            Txt_ParamX = new TextBox[] { Txt_MinX, Txt_MaxX };
            Txt_ParamY = new TextBox[] { Txt_MinY, Txt_MaxY };

            Txt_All = new TextBox[] { Txt_Freq, Txt_UnitNameX, Txt_MinX, Txt_MaxX, Txt_Ampl, Txt_UnitNameY, Txt_MinY, Txt_MaxY};
            for (int i = 0; i < Txt_ParamX.Length; i++) 
            {
                Txt_ParamX[i].Leave += new EventHandler(Txt_ParamX_Leave);

            }
            for (int i = 0; i < Txt_ParamY.Length; i++) 
            {
                Txt_ParamY[i].Leave += new EventHandler(Txt_ParamY_Leave);
            }

            for (int i = 0; i < Txt_All.Length; i++) 
            {
                Txt_All[i].Enter += new EventHandler(Txt_All_Enter);
                Txt_All[i].KeyPress += new KeyPressEventHandler(Txt_All_KeyPress);
            }
        }

        private void DlgArbConfig_Load(object sender, System.EventArgs e) {
            // Without a prior SetReference the controls stay unfilled.
            if (m_ArbSetting == null) { return; }
            InitAllConfig();
        }

        private void Btn_OK_Click(object sender, System.EventArgs e) {
            // The button's DialogResult of OK closes the dialog when it is shown modally, after
            // this call.
            m_ArbSetting.BufToMainData();
        }

        private void Btn_Cancel_Click(object sender, System.EventArgs e) {
            // Calls MainDataToBuf before closing, which discards the values the Leave handlers
            // already wrote.
            m_ArbSetting.MainDataToBuf();
            this.Close();
        }

        private void Txt_All_Enter(object sender, EventArgs e) {
            if(m_TextEnterHdr != null) {
                m_TextEnterHdr.Invoke((TextBox)sender);
            }
        }

        private void Txt_All_KeyPress(object sender, KeyPressEventArgs e) {
            // The Enter key ('\r') moves focus like Tab. It goes forward, or backward when Shift
            // is the only modifier held.
            if (e.KeyChar == '\r') {  
                ProcessTabKey(!(ModifierKeys == Keys.Shift));
            }
        }

        private void Txt_ParamX_Leave(object sender, EventArgs e) {
            // The loop finds the sender's index: 0 updates the minimum and 1 the maximum. A box
            // not in the array leaves the loop at 2 and is ignored. The text goes through EngVal
            // into the setter, then the box is rewritten from the stored value with EngNum2.
            TextBox txt = sender as TextBox;
            if (txt == null) { return; }
            int i = 0;
            for (i = 0; i < Txt_ParamX.Length; i++) {
                if (Txt_ParamX[i].Equals(sender)) { break; }
            }
            switch (i) {
                case 0:
                    m_ArbSetting.SetUserMinX(m_ArbSetting.EngVal(txt.Text));
                    txt.Text = m_ArbSetting.EngNum2(m_ArbSetting.UserMinX, 8);
                break;
                case 1:
                    m_ArbSetting.SetUserMaxX(m_ArbSetting.EngVal(txt.Text));
                    txt.Text = m_ArbSetting.EngNum2(m_ArbSetting.UserMaxX, 8);
                break;
                default:
                return;
            }
        }

        private void Txt_ParamY_Leave(object sender, EventArgs e) {
            // Same scheme as Txt_ParamX_Leave, for the Y minimum and maximum.
            TextBox txt = sender as TextBox;
            if (txt == null) { return; }
            int i = 0;
            for (i = 0; i < Txt_ParamX.Length; i++) {
                if (Txt_ParamY[i].Equals(sender)) { break; }
            }
            switch (i) {
                case 0:
                    m_ArbSetting.SetUserMinY(m_ArbSetting.EngVal(txt.Text));
                    txt.Text = m_ArbSetting.EngNum2(m_ArbSetting.UserMinY, 8);
                break;
                case 1:
                    m_ArbSetting.SetUserMaxY(m_ArbSetting.EngVal(txt.Text));
                    txt.Text = m_ArbSetting.EngNum2(m_ArbSetting.UserMaxY, 8);
                break;
                default:
                return;
            }
        }

        private void Txt_Freq_Leave(object sender, EventArgs e) {
            // An empty box is refilled with the current Freq and nothing is stored. Otherwise the
            // parsed value goes through SetFreq and the box shows Freq read back, so it reflects
            // whatever SetFreq kept.
            if (Txt_Freq.Text == "") {
                Txt_Freq.Text = m_ArbSetting.Freq.ToString();
                return;
            }
            m_ArbSetting.SetFreq(m_ArbSetting.EngVal(Txt_Freq.Text));
            Txt_Freq.Text = m_ArbSetting.Freq.ToString();
        }

        private void Txt_UnitNameX_Leave(object sender, EventArgs e) {
            // An empty name restores the stored UserNameX; any other text is stored as typed,
            // without parsing.
            if (Txt_UnitNameX.Text == "") {
                Txt_UnitNameX.Text = m_ArbSetting.UserNameX;
                return;
            }
            m_ArbSetting.UserNameX = Txt_UnitNameX.Text;
        }

        private void Txt_Ampl_Leave(object sender, EventArgs e) {
            // Same empty, parse and read-back pattern as Txt_Freq_Leave, applied to Volt.
            if (Txt_Ampl.Text == "") {
                Txt_Ampl.Text = m_ArbSetting.Volt.ToString();
                return;
            }
            m_ArbSetting.SetVolt(m_ArbSetting.EngVal(Txt_Ampl.Text));
            Txt_Ampl.Text = m_ArbSetting.Volt.ToString();
        }

        private void Txt_UnitNameY_Leave(object sender, EventArgs e) {
            if (Txt_UnitNameY.Text == "") {
                Txt_UnitNameY.Text = m_ArbSetting.UserNameY; ;
                return;
            }
            m_ArbSetting.UserNameY = Txt_UnitNameY.Text;
        }

        private void Cmb_UnitX_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedIndex is cast through byte to the enum, so the combo item order must match
            // the EnumArbUnitTypeX values; an index with no matching member reaches default and
            // changes nothing. Addr disables every X box, Time enables only the frequency, and
            // User enables min, max and unit name.
            switch ((EnumArbUnitTypeX)(byte)Cmb_UnitX.SelectedIndex) {
                case EnumArbUnitTypeX.Addr:
                    Txt_Freq.Enabled = false;
                    Txt_MinX.Enabled = false;
                    Txt_MaxX.Enabled = false;
                    Txt_UnitNameX.Enabled = false;
                    m_ArbSetting.UnitTypeX = EnumArbUnitTypeX.Addr;
                break;
                case EnumArbUnitTypeX.Time:
                    Txt_Freq.Enabled = true;
                    Txt_MinX.Enabled = false;
                    Txt_MaxX.Enabled = false;
                    Txt_UnitNameX.Enabled = false;
                    m_ArbSetting.UnitTypeX = EnumArbUnitTypeX.Time;
                break;
                case EnumArbUnitTypeX.User:
                    Txt_Freq.Enabled = false;
                    Txt_MinX.Enabled = true;
                    Txt_MaxX.Enabled = true;
                    Txt_UnitNameX.Enabled = true;
                    m_ArbSetting.UnitTypeX = EnumArbUnitTypeX.User;
                break;
                default:
                return;
            }
        }

        private void Cmb_UnitY_SelectedIndexChanged(object sender, EventArgs e) {
            // Mirrors the X handler: Data disables every Y box, Volt enables only the amplitude,
            // and User enables min, max and unit name.
            switch ((EnumArbUnitTypeY)(byte)Cmb_UnitY.SelectedIndex) {
                case EnumArbUnitTypeY.Data:
                    Txt_Ampl.Enabled = false;
                    Txt_MinY.Enabled = false;
                    Txt_MaxY.Enabled = false;
                    Txt_UnitNameY.Enabled = false;
                    m_ArbSetting.UnitTypeY = EnumArbUnitTypeY.Data;
                break;
                case EnumArbUnitTypeY.Volt:
                    Txt_Ampl.Enabled = true;
                    Txt_MinY.Enabled = false;
                    Txt_MaxY.Enabled = false;
                    Txt_UnitNameY.Enabled = false;
                    m_ArbSetting.UnitTypeY = EnumArbUnitTypeY.Volt;
                break;
                case EnumArbUnitTypeY.User:
                    Txt_Ampl.Enabled = false;
                    Txt_MinY.Enabled = true;
                    Txt_MaxY.Enabled = true;
                    Txt_UnitNameY.Enabled = true;
                    m_ArbSetting.UnitTypeY = EnumArbUnitTypeY.User;
                break;
                default:
                return;
            }
        }

        private void InitAllConfig() {
            // Setting SelectedIndex fires the change handlers when the index changes. They set
            // each box's Enabled state and write the same unit type back. Min and max are
            // formatted with LocalFmt here, while the Leave handlers use EngNum2.
            Cmb_UnitX.SelectedIndex = (int)(byte)m_ArbSetting.UnitTypeX;
            Cmb_UnitY.SelectedIndex = (int)(byte)m_ArbSetting.UnitTypeY;
            Txt_UnitNameX.Text = m_ArbSetting.UserNameX;
            Txt_UnitNameY.Text = m_ArbSetting.UserNameY;
            Txt_Freq.Text = m_ArbSetting.Freq.ToString();
            Txt_Ampl.Text = m_ArbSetting.Volt.ToString();
            Txt_MinX.Text = m_ArbSetting.LocalFmt(m_ArbSetting.UserMinX, 8);
            Txt_MaxX.Text = m_ArbSetting.LocalFmt(m_ArbSetting.UserMaxX, 8);
            Txt_MinY.Text = m_ArbSetting.LocalFmt(m_ArbSetting.UserMinY, 8);
            Txt_MaxY.Text = m_ArbSetting.LocalFmt(m_ArbSetting.UserMaxY, 8);
        }

        /// <summary>
        /// Must be called before the dialog loads, since the Leave, OK and Cancel handlers use this
        /// object without checking it.
        /// </summary>
        public void SetReference(DataArbMain.ArbSetting ArbSet) { m_ArbSetting = ArbSet; }

    }
}
