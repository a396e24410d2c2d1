/*
 * Edits the logging settings held by a DataRemoteMgr: the save folder, whether logging is on, the
 * interval in seconds and the measurement type. Load copies the manager's values into the
 * controls. It builds the measurement list only from types the manager reports as enabled.
 * Btn_OK_Click checks the type, the folder and the interval in that order, writes all four values
 * back only when every check passes, and then closes; Cancel closes without writing.
 * ChangeCtrlEnable ties the folder box and browse button to the logging checkbox, and it runs
 * after Load and on every checkbox change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using DataRemote;
using DataCommon;
using Utility;
using CS_APS.Properties;
using CS_APS.src._11.UI_Remote.DlgLoggingSetting;

namespace CS_APS
{
	/// <summary>
	/// DlgLoggingSetting の概要の説明です。
	/// </summary>
	public class DlgLoggingSetting : Form
	{
		#region フィールド
		/// <summary> 必要なデザイナ変数です。 </summary>
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox Grp_LogSave;
        private System.Windows.Forms.CheckBox Chk_LogSave;
        private System.Windows.Forms.Label Lbl_LoggingInt;
        private System.Windows.Forms.Label Lbl_SaveDir;
        private CustomControl.CustomButton Btn_SaveDir;
        private System.Windows.Forms.TextBox Txt_SaveDir;
        private System.Windows.Forms.TextBox Txt_LoggingInt;
        private System.Windows.Forms.Label Lbl_UnitSec;
        private CustomControl.CustomButton Btn_OK;
        private CustomControl.CustomButton Btn_Cancel;
		/// <summary>
		/// Supplies the initial values and receives the accepted ones. Load reads it, so the
		/// constructor argument must be set before the form is shown.
		/// </summary>
		private DataRemoteMgr m_RmtMgr;
        private System.Windows.Forms.ComboBox Cmb_Measure;
        private System.Windows.Forms.Label Lbl_Measure;
		#endregion
		// ========================================================================
		#region DlgLoggingSetting コントラクタ
		/// <param name="mgr"></param>
		public DlgLoggingSetting(DataRemoteMgr mgr)
		{
			InitializeComponent();
			m_RmtMgr = mgr;
		}
        #endregion
		// ========================================================================
		#region IDispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		// ========================================================================
		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLoggingSetting));
            this.Grp_LogSave = new System.Windows.Forms.GroupBox();
            this.Txt_SaveDir = new System.Windows.Forms.TextBox();
            this.Chk_LogSave = new System.Windows.Forms.CheckBox();
            this.Lbl_SaveDir = new System.Windows.Forms.Label();
            this.Lbl_LoggingInt = new System.Windows.Forms.Label();
            this.Txt_LoggingInt = new System.Windows.Forms.TextBox();
            this.Lbl_UnitSec = new System.Windows.Forms.Label();
            this.Cmb_Measure = new System.Windows.Forms.ComboBox();
            this.Lbl_Measure = new System.Windows.Forms.Label();
            this.Btn_Cancel = new CustomControl.CustomButton();
            this.Btn_OK = new CustomControl.CustomButton();
            this.Btn_SaveDir = new CustomControl.CustomButton();
            this.Grp_LogSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grp_LogSave
            // 
            this.Grp_LogSave.Controls.Add(this.Btn_SaveDir);
            this.Grp_LogSave.Controls.Add(this.Txt_SaveDir);
            this.Grp_LogSave.Controls.Add(this.Chk_LogSave);
            this.Grp_LogSave.Controls.Add(this.Lbl_SaveDir);
            resources.ApplyResources(this.Grp_LogSave, "Grp_LogSave");
            this.Grp_LogSave.Name = "Grp_LogSave";
            this.Grp_LogSave.TabStop = false;
            // 
            // Txt_SaveDir
            // 
            resources.ApplyResources(this.Txt_SaveDir, "Txt_SaveDir");
            this.Txt_SaveDir.Name = "Txt_SaveDir";
            // 
            // Chk_LogSave
            // 
            resources.ApplyResources(this.Chk_LogSave, "Chk_LogSave");
            this.Chk_LogSave.Name = "Chk_LogSave";
            this.Chk_LogSave.UseVisualStyleBackColor = true;
            this.Chk_LogSave.CheckedChanged += new System.EventHandler(this.Chk_LogSave_CheckedChanged);
            // 
            // Lbl_SaveDir
            // 
            resources.ApplyResources(this.Lbl_SaveDir, "Lbl_SaveDir");
            this.Lbl_SaveDir.Name = "Lbl_SaveDir";
            // 
            // Lbl_LoggingInt
            // 
            resources.ApplyResources(this.Lbl_LoggingInt, "Lbl_LoggingInt");
            this.Lbl_LoggingInt.Name = "Lbl_LoggingInt";
            // 
            // Txt_LoggingInt
            // 
            resources.ApplyResources(this.Txt_LoggingInt, "Txt_LoggingInt");
            this.Txt_LoggingInt.Name = "Txt_LoggingInt";
            this.Txt_LoggingInt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_LoggingInt_KeyPress);
            // 
            // Lbl_UnitSec
            // 
            resources.ApplyResources(this.Lbl_UnitSec, "Lbl_UnitSec");
            this.Lbl_UnitSec.Name = "Lbl_UnitSec";
            // 
            // Cmb_Measure
            // 
            this.Cmb_Measure.DisplayMember = "Name";
            this.Cmb_Measure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Cmb_Measure, "Cmb_Measure");
            this.Cmb_Measure.FormattingEnabled = true;
            this.Cmb_Measure.Name = "Cmb_Measure";
            this.Cmb_Measure.ValueMember = "Value";
            // 
            // Lbl_Measure
            // 
            resources.ApplyResources(this.Lbl_Measure, "Lbl_Measure");
            this.Lbl_Measure.Name = "Lbl_Measure";
            // 
            // Btn_Cancel
            // 
            resources.ApplyResources(this.Btn_Cancel, "Btn_Cancel");
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_OK
            // 
            resources.ApplyResources(this.Btn_OK, "Btn_OK");
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // Btn_SaveDir
            // 
            resources.ApplyResources(this.Btn_SaveDir, "Btn_SaveDir");
            this.Btn_SaveDir.Name = "Btn_SaveDir";
            this.Btn_SaveDir.UseVisualStyleBackColor = true;
            this.Btn_SaveDir.Click += new System.EventHandler(this.Btn_SaveDir_Click);
            // 
            // DlgLoggingSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ControlBox = false;
            this.Controls.Add(this.Lbl_Measure);
            this.Controls.Add(this.Cmb_Measure);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Lbl_UnitSec);
            this.Controls.Add(this.Txt_LoggingInt);
            this.Controls.Add(this.Grp_LogSave);
            this.Controls.Add(this.Lbl_LoggingInt);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLoggingSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.DlgLoggingSetting_Load);
            this.Grp_LogSave.ResumeLayout(false);
            this.Grp_LogSave.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		// ========================================================================
        #region DlgLoggingSetting_Load
        ///======================
        /// <summary>
        /// フォームロード時処理
        /// </summary>
        ///======================
        private void DlgLoggingSetting_Load(object sender, System.EventArgs e)
        {
            // 保存するフォルダパスの表示
            Txt_SaveDir.Text = m_RmtMgr.LogSaveDir;

            // Loggingの有効無効フラグの表示
            Chk_LogSave.Checked = m_RmtMgr.LogSaveEnable;

            // Logging間隔の表示
            Txt_LoggingInt.Text = m_RmtMgr.LogSaveInterval.ToString();

            // 測定種別の表示
            // 有効な測定種別でコンボボックスのアイテムを作成
            Cmb_Measure.Items.Clear();
            // A column added by name alone is a string column, so the Value column holds each enum
            // value's name rather than the enum itself. That is why SelectedValue is matched as a
            // string and converted back with a TypeConverter further down.
            DataTable dt = new DataTable(typeof(EnumMeasType).ToString());
            dt.Columns.Add(Cmb_Measure.DisplayMember);
            dt.Columns.Add(Cmb_Measure.ValueMember);
            DataRow dr;
            // Only types for which GetMeasTypeEnable returns true become rows, in the order
            // Enum.GetValues yields them. If no type is enabled, the list stays empty.
            foreach (EnumMeasType et in Enum.GetValues(typeof(EnumMeasType)))
            {
                if (m_RmtMgr.GetMeasTypeEnable(et))
                {
                    dr = dt.NewRow();
                    // GetDispText returns a marker string such as "*err2" instead of throwing when
                    // the resource text is missing, so a row is still added.
                    dr[Cmb_Measure.DisplayMember] = EnumTextMgr.GetDispText(et);
                    dr[Cmb_Measure.ValueMember] = et;
                    dt.Rows.Add(dr);
                }
            }
            // Marks the new rows as unchanged before the table is bound to the combo.
            dt.AcceptChanges();

            // 作成したデータをコンボボックスデータソースに設定
            Cmb_Measure.DataSource = dt;
            try
            {
                // The selection is matched by name, the same form the Value column stores. For
                // example, a manager value of RMS selects the row whose Value is "RMS".
                Cmb_Measure.SelectedValue = m_RmtMgr.Measer.ToString();
            }
            catch
            {
                // If the assignment throws, the first listed type is selected and written back to
                // the manager, so the combo and the manager agree. This is the only place the
                // dialog changes the manager before OK is pressed.
                Cmb_Measure.SelectedIndex = 0;
                TypeConverter cvt = TypeDescriptor.GetConverter(typeof(EnumMeasType));
                m_RmtMgr.Measer = (EnumMeasType)cvt.ConvertFrom(Cmb_Measure.SelectedValue);
            }
            // Setting Checked to the value it already holds raises no CheckedChanged, so this call
            // is what applies the enabled state on first display.
            ChangeCtrlEnable();
        }
        #endregion
		// ========================================================================
        #region Txt_LoggingInt_KeyPress
        ///================================
        /// <summary>
        /// 数値のみ入力処理（CustomNumTextBoxと同等）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        ///================================
        private void Txt_LoggingInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 半角数字と削除キー以外のキーが入力された場合は、その入力をキャンセル
            if ('0' > e.KeyChar || '9' < e.KeyChar)
            {
                // Char code 8 is backspace, which is let through so digits can still be deleted.
                if (8 != e.KeyChar)
                {
                    // Handled drops the typed character. Text that reaches the box by other means
                    // is checked again by int.Parse in Btn_OK_Click.
                    e.Handled = true;
                }
            }
        }
        #endregion
		// ========================================================================
        #region Btn_SaveDir_Click
        ///======================
        /// <summary>
        /// 保存フォルダパス参照ボタンの押下処理
        /// </summary>
        ///======================
        private void Btn_SaveDir_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = DlgLoggingSetting_Res.SelDirBrows_TitleDesc;
            // The folder dialog is disposed on both paths. Cancelling it leaves the previous text
            // in the box unchanged.
            if (fbd.ShowDialog(this) != DialogResult.OK)
            {
                fbd.Dispose();
                return;
            }

            Txt_SaveDir.Text = fbd.SelectedPath;

            fbd.Dispose();
        }
        #endregion
		// ========================================================================
		// ========================================================================
        #region Btn_OK_Click
        ///======================
        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        ///======================
        private void Btn_OK_Click(object sender, System.EventArgs e)
        {
            // This initial value is replaced by the conversion below before it is used.
            EnumMeasType em = EnumMeasType.RMS;
            // コンボボックスが１つも選択されていない場合
            if (0 > Cmb_Measure.SelectedIndex)
            {
                // SelectedIndex is -1 when nothing is selected, for example when no type was
                // enabled. The dialog stays open and focus goes back to the combo.
                UserMessage.UserMessageBox(this.Parent,
                                            DlgLoggingSetting_Res.Msg_SelectDisplayMeasure,
                                            DlgLoggingSetting_Res.MsgTitle_SelectDisplayMeasure,
                                            EnumIconType.ICON_INFOMATION, 
                                            EnumBtnType.BTN_OKONLY);
                Cmb_Measure.Select();
                return;
            }
            TypeConverter enumconverter = TypeDescriptor.GetConverter(typeof(EnumMeasType));
            // Turns the stored name string back into the enum value through the converter
            // registered for EnumMeasType.
            em = (EnumMeasType)enumconverter.ConvertFrom(Cmb_Measure.SelectedValue);

            string dirpath = Txt_SaveDir.Text;

            // The folder is only checked when logging is on, so a missing folder is accepted while
            // logging is off.
            if ( Chk_LogSave.Checked && 
                 !System.IO.Directory.Exists(dirpath))
            {
                System.Windows.Forms.DialogResult result;
                result = UserMessage.UserMessageBox(this.Parent,
                                                        DlgLoggingSetting_Res.Msg_InvalidLogFolderPath,
                                                        DlgLoggingSetting_Res.MsgTitle_InvalidLogFolderPath,
                                                        EnumIconType.ICON_ERROR, 
                                                        EnumBtnType.BTN_YESNO);
                // No keeps the dialog open with nothing written. Yes turns logging off, which also
                // disables the folder controls through CheckedChanged, and saving goes on with the
                // typed path as it is.
                if(result != DialogResult.Yes)
                {
                    return;
                }
                else
                {
                    Chk_LogSave.Checked = false;
                }
            }
            // -1 marks a failed check. Both the range branch and the catch set it, and the test
            // after the try turns any value of 0 or less into an early return.
            int loggingInt = -1;
            try
            {
                // 入力値が数値変換可能な場合は、ロギング間隔の有効性チェック
                loggingInt = int.Parse(Txt_LoggingInt.Text);

                // ロギング間隔が入力可能範囲内か
                if (0 >= loggingInt || loggingInt > 300)
                {
                    // The accepted range is 1 to 300 seconds. For example, "0" or "301" shows this
                    // message, while "45" passes.
                    loggingInt = -1;
                    UserMessage.UserMessageBox(this.Parent,
                                                string.Format(Resources.CmnMsg_EnterWithinVal, 1, 300),
                                                Resources.CmnMsgTitle_EnterWithinVal,
                                                EnumIconType.ICON_INFOMATION, 
                                                EnumBtnType.BTN_OKONLY);
                }
            }
            catch
            {
                // 入力値が数値変換不可な場合は、エラー
                loggingInt = -1;
                // Reached when int.Parse throws, for example on empty text or on text too large
                // for an int such as "9999999999".
                UserMessage.UserMessageBox(this.Parent,
                                            Resources.CmnMsg_EnterNumVal,
                                            Resources.CmnMsgTitle_EnterNumVal,
                                            EnumIconType.ICON_INFOMATION, 
                                            EnumBtnType.BTN_OKONLY);
            }
            // ロギング間隔のチェックNGの場合
            if (0 >= loggingInt)
            {
                // Focuses the interval box and selects its whole text so the user can retype it at
                // once.
                Txt_LoggingInt.Select();
                Txt_LoggingInt.SelectAll();
                return;
            }

            // All four values are written together only after every check has passed, so an OK
            // press that is turned back leaves the manager untouched.
            m_RmtMgr.Measer             = em;
            m_RmtMgr.LogSaveDir         = dirpath;
            m_RmtMgr.LogSaveEnable      = Chk_LogSave.Checked;
            m_RmtMgr.LogSaveInterval    = loggingInt;

            Close();
        }
        #endregion
		// ========================================================================
        #region Btn_Cancel_Click
        ///======================
        /// <summary>
        /// Cancelボタン押下処理
        /// </summary>
        ///======================
        private void Btn_Cancel_Click(object sender, System.EventArgs e)
        {
            // Closes without writing anything to the manager.
            Close();
        }
        #endregion
		// ========================================================================
        #region Chk_LogSave_CheckedChanged
        /// ==========================================================
        /// <summary>
        /// Chk_Logging_チェック状態変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ==========================================================
        private void Chk_LogSave_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the folder controls in step with the checkbox each time the user toggles it.
            ChangeCtrlEnable();
        }
        #endregion
		// ========================================================================
        #region ChangeCtrlEnable
        ///================================
        /// <summary>
        /// 状態変更時にコントロールの活性／非活性状態を切替
        /// </summary>
        ///================================
        private void ChangeCtrlEnable()
        {
            // Only the folder controls follow the checkbox; the interval and measurement controls
            // stay enabled either way.
            Txt_SaveDir.Enabled = Chk_LogSave.Checked;
            Btn_SaveDir.Enabled = Chk_LogSave.Checked;
        }
        #endregion
	}
}
