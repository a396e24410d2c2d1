/*
 * Shows a row of status lamps. Each lamp is a label whose image switches between an "on" and an
 * "off" picture according to one status bit read from the shared data manager. The constructor
 * builds a table that ties each label to a bit number, a tooltip and a pair of images.
 * SetDataInstance must run before Load; if it has not, Load and painting return without doing
 * anything. On Load each label receives its text and tooltip, and on every paint the label's bit
 * is queried to pick which image to draw beneath its centred text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CS_APS
{
    public partial class UCtrlStatus : UserControl
    {
        private struct LabelInfo
        {
            public Label ctrl;
            /// <summary>
            /// Bit number passed to GetCtrlStatusTxt and IsWarnStatus. It does not follow label
            /// order: Lbl_Status03 uses 3 and Lbl_Status04 uses 2, and the second group starts at
            /// 10.
            /// </summary>
            public byte bit;
            public string tooltip;
            public Image on_img;
            public Image off_img;

            public LabelInfo(Label Ctrl, byte Bit, string Tooltip, Image OnImg, Image OffImg)
            {
                this.ctrl = Ctrl;
                this.bit = Bit;
                this.tooltip = Tooltip;
                this.on_img = OnImg;
                this.off_img = OffImg;
            }
        }
        private DataCommon.DataCommonMgr m_pCmnData = null;

        private LabelInfo[] m_LabelTable;


        public UCtrlStatus()
        {
            InitializeComponent();

            // The first eight rows use the warning images and the last five use the alert images.
            // Lbl_Status14 to Lbl_Status16 have no row, so the paint handler finds no match for
            // them.
            m_LabelTable = new LabelInfo[]
            {
                   new LabelInfo(Lbl_Status01, 0, Properties.Resources.StausTooltip_OV,     Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)
                ,  new LabelInfo(Lbl_Status02, 1, Properties.Resources.StatusTooltip_OC_RMS,Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)
                ,  new LabelInfo(Lbl_Status03, 3, Properties.Resources.StatusTooltip_OC_PK, Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)
                ,  new LabelInfo(Lbl_Status04, 2, Properties.Resources.StatusTooltip_RTCNT_ERR,Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)
                ,  new LabelInfo(Lbl_Status05, 4, Properties.Resources.StatusTooltip_DC_OV,  Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)
                ,  new LabelInfo(Lbl_Status06, 5, Properties.Resources.StatusTooltip_DC_UV,  Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)
                ,  new LabelInfo(Lbl_Status07, 6, Properties.Resources.StatusTooltip_OH,     Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)
                ,  new LabelInfo(Lbl_Status08, 7, Properties.Resources.StatusTooltip_Freq,   Properties.Resources.StatusWarn_ON,  Properties.Resources.StatusWarn_OFF)

                ,  new LabelInfo(Lbl_Status09, 10,Properties.Resources.StatusTooltip_UNLOCK, Properties.Resources.StatusAlert_ON, Properties.Resources.StatusAlert_OFF)
                ,  new LabelInfo(Lbl_Status10, 11,Properties.Resources.StatusTooltip_SAT_LMT,Properties.Resources.StatusAlert_ON, Properties.Resources.StatusAlert_OFF)
                ,  new LabelInfo(Lbl_Status11, 12,Properties.Resources.StatusTooltip_Watt,   Properties.Resources.StatusAlert_ON, Properties.Resources.StatusAlert_OFF)
                ,  new LabelInfo(Lbl_Status12, 13,Properties.Resources.StatusTooltip_Irms,   Properties.Resources.StatusAlert_ON, Properties.Resources.StatusAlert_OFF)
                ,  new LabelInfo(Lbl_Status13, 14,Properties.Resources.StatusTooltip_Ipk,    Properties.Resources.StatusAlert_ON, Properties.Resources.StatusAlert_OFF)
             };
        }

        private void UCtrlStatus_Load(object sender, EventArgs e)
        {
            // Without a data manager the labels keep their designer text and get no tooltip.
            if (m_pCmnData == null) return;

            for (int loop = 0; loop < m_LabelTable.Length; loop++)
            {
                m_LabelTable[loop].ctrl.Text        = m_pCmnData.GetCtrlStatusTxt(m_LabelTable[loop].bit);
                // A bit with empty status text hides its lamp entirely.
                m_LabelTable[loop].ctrl.Visible     = (m_LabelTable[loop].ctrl.Text == "") ? false : true;
                Tip_Status.SetToolTip(m_LabelTable[loop].ctrl, m_LabelTable[loop].tooltip);
            }
        }

        private void Lbl_Status_Paint(object sender, PaintEventArgs e)
        {
            if (m_pCmnData == null) return;

            Label Label_Base        = null;
            Image Status_Image      = null;

            for (int loop = 0; loop < m_LabelTable.Length; loop++)
            {
                // Every label shares this handler, so the row is found by comparing the sender
                // against each table entry.
                if (m_LabelTable[loop].ctrl.Equals(sender))
                {
                    Label_Base      = m_LabelTable[loop].ctrl;
                    Status_Image    = m_pCmnData.IsWarnStatus(m_LabelTable[loop].bit)
                                ? m_LabelTable[loop].on_img : m_LabelTable[loop].off_img;
                    break;
                }
            }
            // Reached when no row matched the sender, or when the chosen image is null; nothing is
            // drawn over the label in that case.
            if (Label_Base == null || Status_Image == null) return;

            // The image is stretched to fill the whole client area first, so the text drawn next
            // sits on top of it.
            e.Graphics.DrawImage(Status_Image, Label_Base.ClientRectangle);

            StringFormat Format = new StringFormat();
            Format.Alignment = StringAlignment.Center;
            Format.LineAlignment = StringAlignment.Center;

            e.Graphics.DrawString(Label_Base.Text, Label_Base.Font, new SolidBrush(Label_Base.ForeColor), Label_Base.ClientRectangle, Format);
        }

        // お友達関数
        public void SetDataInstance(ref DataCommon.DataCommonMgr DataCmn)
        {
            // Only the reference is stored; Load and the paint handler read the data manager's
            // state through it each time they run.
            m_pCmnData = DataCmn;
        }
    }
}
