/*
 * A message dialog that shows a title, a message, one of the system icons and one to three buttons
 * chosen by EnumBtnType. Callers pass the content through SetDispParam before showing it. The Load
 * handler applies that content, draws the icon into a bitmap and places the buttons around the
 * form's centre line. Closing is tied to m_bCloseOK: FormClosing refuses every close until a
 * button click sets it, and FormClosed then disposes the icon bitmap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CS_APS.src._60.Util.DlgMessageBox;


namespace Utility
{
	/// <summary>
	/// Summary description for DlgMessageBox.
	/// </summary>
	public class DlgMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Lbl_Message;
		private System.Windows.Forms.Button Btn_01;
		private System.Windows.Forms.Button Btn_02;
		private System.Windows.Forms.Button Btn_03;
		private System.Windows.Forms.PictureBox Pic_Icon;
		/// <summary>
		/// The icon is drawn into this 32x32 bitmap on Load, and the bitmap is disposed in
		/// FormClosed.
		/// </summary>
		private System.Drawing.Bitmap		m_bmpIcon = new Bitmap(32,32);
		/// <summary>
		/// Load sets it false and Btn_Click sets it true; FormClosing cancels any close while it is
		/// false.
		/// </summary>
		private bool						m_bCloseOK;
		private string						m_strGuideMsg = "";
		private string						m_strTitle = "ガイダンス";
		/// <summary>
		/// These are the defaults when SetDispParam is not called. m_BtnType has no initializer, so
		/// it holds the enum's default value.
		/// </summary>
		private EnumIconType				m_IconType = EnumIconType.ICON_WARNING;
		private EnumBtnType					m_BtnType;
		private System.ComponentModel.IContainer components = null;

		public DlgMessageBox()
		{
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgMessageBox));
			this.Lbl_Message = new System.Windows.Forms.Label();
			this.Btn_01 = new System.Windows.Forms.Button();
			this.Btn_02 = new System.Windows.Forms.Button();
			this.Btn_03 = new System.Windows.Forms.Button();
			this.Pic_Icon = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.Pic_Icon)).BeginInit();
			this.SuspendLayout();
			// 
			// Lbl_Message
			// 
			this.Lbl_Message.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.Lbl_Message, "Lbl_Message");
			this.Lbl_Message.Name = "Lbl_Message";
			// 
			// Btn_01
			// 
			resources.ApplyResources(this.Btn_01, "Btn_01");
			this.Btn_01.Name = "Btn_01";
			this.Btn_01.UseVisualStyleBackColor = true;
			this.Btn_01.Click += new System.EventHandler(this.Btn_Click);
			// 
			// Btn_02
			// 
			resources.ApplyResources(this.Btn_02, "Btn_02");
			this.Btn_02.Name = "Btn_02";
			this.Btn_02.UseVisualStyleBackColor = true;
			this.Btn_02.Click += new System.EventHandler(this.Btn_Click);
			// 
			// Btn_03
			// 
			resources.ApplyResources(this.Btn_03, "Btn_03");
			this.Btn_03.Name = "Btn_03";
			this.Btn_03.UseVisualStyleBackColor = true;
			this.Btn_03.Click += new System.EventHandler(this.Btn_Click);
			// 
			// Pic_Icon
			// 
			this.Pic_Icon.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.Pic_Icon, "Pic_Icon");
			this.Pic_Icon.Name = "Pic_Icon";
			this.Pic_Icon.TabStop = false;
			// 
			// DlgMessageBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ControlBox = false;
			this.Controls.Add(this.Pic_Icon);
			this.Controls.Add(this.Btn_03);
			this.Controls.Add(this.Btn_02);
			this.Controls.Add(this.Btn_01);
			this.Controls.Add(this.Lbl_Message);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgMessageBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.DlgMessageBox_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgMessageBox_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgMessageBox_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.Pic_Icon)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		//***************************************************************************
		//	ダイアログ表示前に サイズ、位置等を設定する関数
		//***************************************************************************

		public void SetDispParam(string strGuideMsg, string strTitle, EnumIconType icon, EnumBtnType btn)
		{
			// Only stores the values; they reach the screen when Load runs, so call this before
			// showing the form.
			m_strGuideMsg	= strGuideMsg;
			m_strTitle		= strTitle;
			m_IconType		= icon;
			m_BtnType		= btn;
		}

		#region 基本イベント処理
		//***************************************************************************
		//	ダイアログロード時の初期設定処理
		//***************************************************************************

		private void DlgMessageBox_Load(object sender, System.EventArgs e)
		{
			// Reset on every Load so that only a button click during this showing lets the form
			// close.
			m_bCloseOK		= false;
			this.Text		= m_strTitle;
			Lbl_Message.Text = m_strGuideMsg;

			// Application is the fallback for any icon type the switch does not list.
			Icon icon		= SystemIcons.Application;

			switch(m_IconType)
			{
				case EnumIconType.ICON_ASTERISK:		icon	= SystemIcons.Asterisk;				break;
				case EnumIconType.ICON_ERROR:			icon	= SystemIcons.Error;				break;
				case EnumIconType.ICON_EXCLAMATION:		icon	= SystemIcons.Exclamation;			break;
				case EnumIconType.ICON_HAND:			icon	= SystemIcons.Hand;					break;
				case EnumIconType.ICON_INFOMATION:		icon	= SystemIcons.Information;			break;
				case EnumIconType.ICON_QUESTION:		icon	= SystemIcons.Question;				break;
				case EnumIconType.ICON_WARNING:			icon	= SystemIcons.Warning;				break;
				case EnumIconType.ICON_WINLOGO:			icon	= SystemIcons.WinLogo;				break;
				case EnumIconType.ICON_APPLICATION:		icon	= SystemIcons.Application;			break;
			}

			// pictureboxに表示するので Bitmapを作る
			Graphics gr = Graphics.FromImage(m_bmpIcon);
			gr.DrawIcon(icon, 0, 0);
			gr.Dispose();
			icon.Dispose();

			Pic_Icon.BackgroundImage = m_bmpIcon;


			switch(m_BtnType)
			{
				//-----------------------------------
				// [OK]
				//-----------------------------------
				case EnumBtnType.BTN_OKONLY:
					Btn_01.Visible = true;
					Btn_01.Text = DlgMessageBox_Res.BTN_OK;
					Btn_01.DialogResult = DialogResult.OK;
					// A single button is centred at half the form width minus half its own width;
					// for example, form 300 and button 80 give x 110.
					Btn_01.Location = new Point ((Size.Width/2 - Btn_01.Width/2),Btn_01.Location.Y);

					Btn_02.Visible = false;
					Btn_02.Text = "";
					// Hidden buttons get empty text and DialogResult None in every layout.
					Btn_02.DialogResult = DialogResult.None;

					Btn_03.Visible = false;
					Btn_03.Text = "";
					Btn_03.DialogResult = DialogResult.None;
					break;

				//-----------------------------------
				// [OK] [CANCEL]
				//-----------------------------------
				case EnumBtnType.BTN_OK_CAN:
					Btn_01.Visible = true;
					Btn_01.Text = DlgMessageBox_Res.BTN_OK;
					Btn_01.DialogResult = DialogResult.OK;
					// Two buttons sit 5 pixels either side of the centre line; with form 300 and
					// buttons 80, the left one is at 65 and the right at 155.
					Btn_01.Location = new Point ((Size.Width/2 - Btn_01.Width - 5),Btn_01.Location.Y);

					Btn_02.Visible = true;
					Btn_02.Text = DlgMessageBox_Res.BTN_CANCEL;
					Btn_02.DialogResult = DialogResult.Cancel;
					Btn_02.Location = new Point ((Size.Width/2 + 5),Btn_02.Location.Y);

					Btn_03.Visible = false;
					Btn_03.Text = "";
					Btn_03.DialogResult = DialogResult.None;
					break;

				//-----------------------------------
				// [アボート] [再試行] [無視]
				//-----------------------------------
				case EnumBtnType.BTN_ABORT:
					Btn_01.Visible = true;
					Btn_01.Text = DlgMessageBox_Res.BTN_ABORT;
					Btn_01.DialogResult = DialogResult.Abort;
					// The middle button is centred, and each outer button sits 10 pixels beyond
					// its edges. For example, form 300 with buttons 80 puts them at 20, 110 and
					// 200.
					Btn_01.Location = new Point(((Size.Width/2 - Btn_02.Width/2) - Btn_01.Width - 10),Btn_01.Location.Y);

					Btn_02.Visible = true;
					Btn_02.Text = DlgMessageBox_Res.BTN_RETRY;
					Btn_02.DialogResult = DialogResult.Retry;
					Btn_02.Location = new Point ((Size.Width/2 - Btn_02.Width/2),Btn_02.Location.Y);

					Btn_03.Visible = true;
					Btn_03.Text = DlgMessageBox_Res.BTN_IGNORE;
					Btn_03.DialogResult = DialogResult.Ignore;
					Btn_03.Location = new Point ((Size.Width/2 + Btn_02.Width/2 + 10),Btn_03.Location.Y);
					break;

				//-----------------------------------
				// [はい] [いいえ] [キャンセル]
				//-----------------------------------
				case EnumBtnType.BTN_YESNO_CAN:
					Btn_01.Visible = true;
					Btn_01.Text = DlgMessageBox_Res.BTN_YES;
					Btn_01.DialogResult = DialogResult.Yes;
					Btn_01.Location = new Point(((Size.Width/2 - Btn_02.Width/2) - Btn_01.Width - 10),Btn_01.Location.Y);

					Btn_02.Visible = true;
					Btn_02.Text = DlgMessageBox_Res.BTN_NO;
					Btn_02.DialogResult = DialogResult.No;
					Btn_02.Location = new Point ((Size.Width/2 - Btn_02.Width/2),Btn_02.Location.Y);

					Btn_03.Visible = true;
					Btn_03.Text = DlgMessageBox_Res.BTN_CANCEL;
					Btn_03.DialogResult = DialogResult.Cancel;
					Btn_03.Location = new Point ((Size.Width/2 + Btn_02.Width/2 + 10),Btn_03.Location.Y);
					break;

				//-----------------------------------
				// [はい] [いいえ]
				//-----------------------------------
				case EnumBtnType.BTN_YESNO:
				{
					Btn_01.Visible = true;
					Btn_01.Text = DlgMessageBox_Res.BTN_YES;
					Btn_01.DialogResult = DialogResult.Yes;
					// Same two-button spacing as OK/Cancel, so both pairs line up identically.
					Btn_01.Location = new Point ((Size.Width/2 - Btn_01.Width - 5),Btn_01.Location.Y);

					Btn_02.Visible = true;
					Btn_02.Text = DlgMessageBox_Res.BTN_NO;
					Btn_02.DialogResult = DialogResult.No;
					Btn_02.Location = new Point ((Size.Width/2 + 5),Btn_02.Location.Y);

					Btn_03.Visible = false;
					Btn_03.Text = "";
					Btn_03.DialogResult = DialogResult.None;
					break;
				}

				//-----------------------------------
				// [再試行] [キャンセル]
				//-----------------------------------
				case EnumBtnType.BTN_RETRY_CAN:
				{
					Btn_01.Visible = true;
					Btn_01.Text = DlgMessageBox_Res.BTN_RETRY;
					Btn_01.DialogResult = DialogResult.Retry;
					Btn_01.Location = new Point (((Size.Width/2 - Btn_01.Width - 5)),Btn_01.Location.Y);

					Btn_02.Visible = true;
					Btn_02.Text = DlgMessageBox_Res.BTN_CANCEL;
					Btn_02.DialogResult = DialogResult.Cancel;
					Btn_02.Location = new Point ((Size.Width/2 + 5),Btn_02.Location.Y);

					Btn_03.Visible = false;
					Btn_03.Text = "";
					Btn_03.DialogResult = DialogResult.None;
					break;
				}
			}
		}



		//***************************************************************************
		//		フォーム クローズ中処理 
		//***************************************************************************
		private void DlgMessageBox_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing is allowed only after a button set m_bCloseOK, so Alt+F4 and the system menu
			// are refused.
			if(m_bCloseOK == false)
			{
				// Alt+F4キー押下または、ウィンドウメニューからの「閉じる」ボタン押下

				e.Cancel = true;
			}
		}

		//***************************************************************************
		//		フォーム クローズ後処理 
		//***************************************************************************
		private void DlgMessageBox_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Frees the bitmap made on Load; this runs only after a close that FormClosing
			// allowed.
			m_bmpIcon.Dispose();
		}


		//***************************************************************************
		//		ボタンクリック時 
		//***************************************************************************
		private void Btn_Click(object sender, System.EventArgs e)
		{
			// Raises the flag and closes again with the button's DialogResult (Mono raises the
			// close before Click, where it is refused).
			m_bCloseOK = true;
			this.DialogResult = ((Button)sender).DialogResult;
		}

		#endregion


	}
}
