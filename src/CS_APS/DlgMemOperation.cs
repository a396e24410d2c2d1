/*
 * A modal dialog that asks for a memory number for a store or recall operation. The constructor
 * records the operation type. On load, the combo box is filled with the numbers 1 through
 * DataRemoteMgr.MemoryNoMax and the first entry is selected. That selection raises the selection
 * handler, so m_nMemoryNo holds 1 before the user touches anything. The OK and Cancel buttons
 * carry DialogResult values that close the dialog, and callers read the choice afterwards through
 * MemoryNo. Any type other than Store or Recall makes the form close during load.
 */
namespace CS_APS
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Store/RECALL先のメモリ番号を指定するダイアログ
    /// フォームロード時にコンボボックスにメモリ番号を反映する
    /// </summary>
    public class DlgMemOperation : Form
    {
        private System.ComponentModel.IContainer components;
        private CustomControl.CustomButton Btn_Cancel;
        private CustomControl.CustomButton Btn_OK;
        private System.Windows.Forms.ComboBox Cmb_ArbAddr;
        private System.Windows.Forms.Label Lbl_MemNo;

        // メモリ番号
        private int m_nMemoryNo = -1;
        /// <summary>
        /// Operation type fixed by the constructor; only Store and Recall keep the dialog open past
        /// Load.
        /// </summary>
        private DataCommon.EnumRmtOpeCmd m_Type;

        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgMemOperation));
            this.Cmb_ArbAddr = new System.Windows.Forms.ComboBox();
            this.Lbl_MemNo = new System.Windows.Forms.Label();
            this.Btn_Cancel = new CustomControl.CustomButton();
            this.Btn_OK = new CustomControl.CustomButton();
            this.SuspendLayout();
            // 
            // Cmb_ArbAddr
            // 
            this.Cmb_ArbAddr.AccessibleDescription = null;
            this.Cmb_ArbAddr.AccessibleName = null;
            resources.ApplyResources(this.Cmb_ArbAddr, "Cmb_ArbAddr");
            this.Cmb_ArbAddr.BackgroundImage = null;
            this.Cmb_ArbAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_ArbAddr.FormattingEnabled = true;
            this.Cmb_ArbAddr.Name = "Cmb_ArbAddr";
            this.Cmb_ArbAddr.SelectedIndexChanged += new System.EventHandler(this.Cmb_ArbAddr_SelectedIndexChanged);
            // 
            // Lbl_MemNo
            // 
            this.Lbl_MemNo.AccessibleDescription = null;
            this.Lbl_MemNo.AccessibleName = null;
            resources.ApplyResources(this.Lbl_MemNo, "Lbl_MemNo");
            this.Lbl_MemNo.Name = "Lbl_MemNo";
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.AccessibleDescription = null;
            this.Btn_Cancel.AccessibleName = null;
            resources.ApplyResources(this.Btn_Cancel, "Btn_Cancel");
            this.Btn_Cancel.BackgroundImage = null;
            this.Btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_OK
            // 
            this.Btn_OK.AccessibleDescription = null;
            this.Btn_OK.AccessibleName = null;
            resources.ApplyResources(this.Btn_OK, "Btn_OK");
            this.Btn_OK.BackgroundImage = null;
            this.Btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // DlgMemOperation
            // 
            this.AcceptButton = this.Btn_OK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.BackgroundImage = null;
            this.CancelButton = this.Btn_Cancel;
            this.ControlBox = false;
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Cmb_ArbAddr);
            this.Controls.Add(this.Lbl_MemNo);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgMemOperation";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.DlgMemOperation_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// メモリ番号取得
        /// </summary>
        public int MemoryNo
        {
            // Stays -1 when Load closed the form before any selection was made.
            get { return m_nMemoryNo; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DlgMemOperation(DataCommon.EnumRmtOpeCmd type)
        {
            InitializeComponent();
            // Stored after InitializeComponent and read in Load, which runs only when the form is
            // shown.
            m_Type = type;
        }

        /// <summary>
        /// フォームロード時にコンボボックスにメモリ番号を反映する
        /// </summary>
        private void DlgMemOperation_Load(object sender, EventArgs e)
        {
            if (m_Type == DataCommon.EnumRmtOpeCmd.Store)
            {
                // Items are boxed ints, not strings; if MemoryNoMax were 3, the list would be 1, 2
                // and 3.
                for (int n = 1; n <= DataRemote.DataRemoteMgr.MemoryNoMax; n++)
                {
                    Cmb_ArbAddr.Items.Add(n);
                }
            }
            else if (m_Type == DataCommon.EnumRmtOpeCmd.Recall)
            {
                //　Recallも同じ
                for (int n = 1; n <= DataRemote.DataRemoteMgr.MemoryNoMax; n++)
                {
                    Cmb_ArbAddr.Items.Add(n);
                }
            }
            else
            {
                // An unsupported type closes before items are added or the title is set, leaving
                // MemoryNo at -1.
                Close();
                return;
            }

            // The title comes from the display text for the operation type.
            this.Text = DataCommon.EnumTextMgr.GetDispText(m_Type);

            // Selecting index 0 raises SelectedIndexChanged, which stores 1 as the default memory
            // number.
            Cmb_ArbAddr.SelectedIndex = 0;
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            int nStartMemoryNo = (m_Type == DataCommon.EnumRmtOpeCmd.Store ? 1 : 0);

            if (m_nMemoryNo >= nStartMemoryNo)
            {
            }
        }

        /// <summary>
        /// Cancelボタン押下処理
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            // Btn_Cancel also carries DialogResult.Cancel, so ShowDialog returns Cancel.
            Close();
        }

        /// <summary>
        /// コンボボックス選択処理
        /// </summary>
        private void Cmb_ArbAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast unboxes the int that Load added, so the stored value is the visible number
            // rather than the list index.
            m_nMemoryNo = (int)Cmb_ArbAddr.SelectedItem;
        }
    }
}
