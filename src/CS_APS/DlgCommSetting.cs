/*
 * Lets the user pick a model and then one of the remote interfaces that model supports. Both are
 * written back to the shared DataCommonMgr only when OK is pressed. Choosing a model refills the
 * interface list from GetComTypeList, so the model combo is filled and selected before the
 * interface combo has any items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DataCommon;

namespace CS_APS
{
    /// <summary>
    /// CONFIG dialog: chooses the model and the remote interface, applied with SetCommInfo on OK.
    /// </summary>
    public class DlgCommSetting : Form
    {
        private DataCommonMgr m_CmnData;
        private List<EnumModel> m_ModelList = new List<EnumModel>();
        private List<EnumRemoteCtrlIF> m_RmtIFList = new List<EnumRemoteCtrlIF>();

        private Label Lbl_Model;
        private Label Lbl_RemoteIF;
        private ComboBox Cmb_Model;
        private ComboBox Cmb_RemoteIF;
        private Button Btn_OK;
        private Button Btn_Cancel;

        public DlgCommSetting(ref DataCommonMgr CmnData)
        {
            m_CmnData = CmnData;
            InitializeComponent();

            // Every model, starting from the current one
            foreach (EnumModel model in Enum.GetValues(typeof(EnumModel)))
            {
                m_ModelList.Add(model);
                Cmb_Model.Items.Add(EnumTextMgr.GetDispText(model));
            }
            // Changing the index from -1 raises SelectedIndexChanged, which fills the interface
            // list. If the current model is not in the list, the first entry is selected.
            Cmb_Model.SelectedIndex = Math.Max(0, m_ModelList.IndexOf(m_CmnData.Model));
        }

        private void InitializeComponent()
        {
            this.Lbl_Model = new Label();
            this.Lbl_RemoteIF = new Label();
            this.Cmb_Model = new ComboBox();
            this.Cmb_RemoteIF = new ComboBox();
            this.Btn_OK = new Button();
            this.Btn_Cancel = new Button();
            this.SuspendLayout();
            // 
            // Lbl_Model
            // 
            this.Lbl_Model.Location = new Point(16, 20);
            this.Lbl_Model.Name = "Lbl_Model";
            this.Lbl_Model.Size = new Size(110, 20);
            this.Lbl_Model.Text = "Model";
            // 
            // Cmb_Model
            // 
            this.Cmb_Model.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cmb_Model.Location = new Point(130, 17);
            this.Cmb_Model.Name = "Cmb_Model";
            this.Cmb_Model.Size = new Size(170, 21);
            this.Cmb_Model.TabIndex = 0;
            this.Cmb_Model.SelectedIndexChanged += new EventHandler(this.Cmb_Model_SelectedIndexChanged);
            // 
            // Lbl_RemoteIF
            // 
            this.Lbl_RemoteIF.Location = new Point(16, 56);
            this.Lbl_RemoteIF.Name = "Lbl_RemoteIF";
            this.Lbl_RemoteIF.Size = new Size(110, 20);
            this.Lbl_RemoteIF.Text = "Interface";
            // 
            // Cmb_RemoteIF
            // 
            this.Cmb_RemoteIF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Cmb_RemoteIF.Location = new Point(130, 53);
            this.Cmb_RemoteIF.Name = "Cmb_RemoteIF";
            this.Cmb_RemoteIF.Size = new Size(170, 21);
            this.Cmb_RemoteIF.TabIndex = 1;
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new Point(130, 96);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new Size(80, 26);
            this.Btn_OK.TabIndex = 2;
            this.Btn_OK.Text = "OK";
            this.Btn_OK.Click += new EventHandler(this.Btn_OK_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.DialogResult = DialogResult.Cancel;
            this.Btn_Cancel.Location = new Point(220, 96);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new Size(80, 26);
            this.Btn_Cancel.TabIndex = 3;
            this.Btn_Cancel.Text = "Cancel";
            // 
            // DlgCommSetting
            // 
            this.AcceptButton = this.Btn_OK;
            this.CancelButton = this.Btn_Cancel;
            this.ClientSize = new Size(320, 138);
            this.Controls.Add(this.Lbl_Model);
            this.Controls.Add(this.Cmb_Model);
            this.Controls.Add(this.Lbl_RemoteIF);
            this.Controls.Add(this.Cmb_RemoteIF);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCommSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Communication Settings";
            this.ResumeLayout(false);
        }

        // The interfaces the chosen model supports, starting from the current one
        private void Cmb_Model_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnumRemoteCtrlIF ifs = m_CmnData.GetComTypeList(m_ModelList[Cmb_Model.SelectedIndex]);
            m_RmtIFList.Clear();
            Cmb_RemoteIF.Items.Clear();
            foreach (EnumRemoteCtrlIF rmtif in Enum.GetValues(typeof(EnumRemoteCtrlIF)))
            {
                // GetComTypeList returns flag bits, and an interface is listed only if its bit is
                // set. A model with no bits leaves the list empty and nothing selected.
                if ((ifs & rmtif) == 0) continue;
                m_RmtIFList.Add(rmtif);
                Cmb_RemoteIF.Items.Add(EnumTextMgr.GetDispText(rmtif));
            }
            if (m_RmtIFList.Count > 0) Cmb_RemoteIF.SelectedIndex = Math.Max(0, m_RmtIFList.IndexOf(m_CmnData.RemoteCtrlIF));
        }

        // [OK]: applies the choice
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // With no interface selected, OK does nothing and the dialog stays open.
            if (Cmb_RemoteIF.SelectedIndex < 0) return;
            m_CmnData.SetCommInfo(m_ModelList[Cmb_Model.SelectedIndex], m_RmtIFList[Cmb_RemoteIF.SelectedIndex]);
            this.DialogResult = DialogResult.OK;
        }
    }
}
