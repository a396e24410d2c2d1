/*
 * Shows a message and a progress bar that a caller advances through OnProgressNotice, and refuses
 * to close by any other route. FormClosing cancels each close while m_bClose is false.
 * OnProgressNotice sets the flag and closes when it gets a negative position or when setting the
 * bar throws. The bar's maximum comes from the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS_APS
{
	/// <summary>
	/// DlgProgress の概要の説明です。
	/// </summary>
	public class DlgProgress : Form 
	{

		#region コントロール
		///******************** コントロール ********************
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label Lbl_01;
		private System.Windows.Forms.ProgressBar Progress_01;
		#endregion

		#region フィールド
		///******************** フィールド ********************
		protected bool m_bClose;
		#endregion

		// ====================================================================
		// クリーンアップ処理
		// ====================================================================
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
		// ====================================================================
		#region コントロール初期化 InitializeComponent
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容
		/// をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgProgress));
			this.Lbl_01 = new System.Windows.Forms.Label();
			this.Progress_01 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// Lbl_01
			// 
			resources.ApplyResources(this.Lbl_01, "Lbl_01");
			this.Lbl_01.Name = "Lbl_01";
			// 
			// Progress_01
			// 
			this.Progress_01.ForeColor = System.Drawing.Color.ForestGreen;
			resources.ApplyResources(this.Progress_01, "Progress_01");
			this.Progress_01.Name = "Progress_01";
			// 
			// DlgProgress
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
			this.ControlBox = false;
			this.Controls.Add(this.Progress_01);
			this.Controls.Add(this.Lbl_01);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DlgProgress";
			this.Load += new System.EventHandler(this.DlgProgress_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgProgress_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgProgress_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion

		#region DlgProgress_Load
		///======================
		/// <summary>
		/// フォームロード時処理
		/// </summary>
		///======================
		private void DlgProgress_Load(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region DlgProgress_FormClosed
		///======================
		/// <summary>
		/// フォームクローズ後イベント
		/// </summary>
		///======================
		private void DlgProgress_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}
		#endregion

		#region DlgProgress_FormClosing
		///======================
		/// <summary>
		/// フォームクローズ前処理
		/// </summary>
		///======================
		private void DlgProgress_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// m_bClose starts false, so a close from Close() or from the user is cancelled until
			// OnProgressNotice sets the flag.
			e.Cancel = !m_bClose;
		}
		#endregion

		#region DlgProgress コントラクタ
		///================================
		public DlgProgress(string msg, int max)
		{
			InitializeComponent();
			Lbl_01.Text = msg;
			// Positions passed later to OnProgressNotice must stay within the bar's range, which
			// ends at this maximum.
			Progress_01.Maximum = max;
		}
		#endregion

		#region OnProgressNotice
		///================================
		/// <summary>
		/// 進捗通知イベント時処理
		/// </summary>
		/// <param name="pos">現在位置</param>
		///================================
		public void OnProgressNotice(int pos)
		{
			try
			{
				// A negative position is the end signal. For example, pos = -1 closes the form,
				// while pos = 0 only empties the bar.
				if(0 > pos)
				{
					m_bClose = true;
					Close();
				}
				else
				{
					// A position outside the bar's Minimum..Maximum range makes this setter throw
					// ArgumentOutOfRangeException, which the catch handles. For example, max 100
					// with pos 150 shows the message and closes the form.
					Progress_01.Value = pos;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Exception");
				// The flag must be set before Close(), or FormClosing would cancel the close.
				m_bClose = true;
				Close();
			}
		}
		#endregion
	}
}
