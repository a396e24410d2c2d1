/*
 * A calculation panel for user-defined waveforms. It combines a segment of the main edited
 * waveform (A) with a second waveform (B) to give a result (C), and it can write C back into the
 * main waveform. SetReference must be called first; until then the paint, visibility and
 * calculation paths return early. Each time the panel becomes visible, B and C are cleared, the
 * operation resets to the first entry and C is recomputed. C is recomputed on every repaint, so
 * refreshing it is the way to apply a new B or operation. OK writes C into the main waveform and
 * then invokes the close handler; Cancel only invokes the close handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalcControl
{
    using CustomControl;
    using DataArbMain;
    using MainWaveControl;
    using SubWaveControl;

    /// <summary>
    /// ユーザ任意波形作成-演算 ユーザコントロール
    /// </summary>
    public class UCtrlCalc : UserControl
    {
        private System.ComponentModel.IContainer components;
        private SubWaveControl.UCtrlSubWave UCtrl_SrcWave;
        private SubWaveControl.UCtrlSubWave UCtrl_DstWave;
        private SubWaveControl.UCtrlSubWave UCtrl_RsltWave;
        private CustomControl.CustomButton Btn_OK;
        private CustomControl.CustomButton Btn_Cancel;
        private System.Windows.Forms.ComboBox Cmb_OpeSelect;
        private CustomControl.CustomButton Btn_Create;
        private CustomControl.CustomButton Btn_ClipBoard;
        private System.Windows.Forms.Label Lbl_Src;
        private System.Windows.Forms.Label Lbl_Dst;
        private System.Windows.Forms.Label Lbl_Rslt;

        /// <summary>
        /// Editing settings shared with the three sub-wave controls; supplied by SetReference.
        /// </summary>
        private ArbSetting m_ArbSetting;
        /// <summary>
        /// Main waveform control that supplies A, the marker range and the target for OK.
        /// </summary>
        private UCtrlMainWave m_MainWaveCtrl;
        /// <summary>
        /// Operation applied by CalcWave; it changes only through the combo box.
        /// </summary>
        private Operation m_Operation;

        /// <summary>
        /// Invoked on OK and Cancel with this control and the pressed button, so the host can close
        /// the panel.
        /// </summary>
        public ArbMain.UCtrlButtonHdrInfo m_CloseBtnHdr = null;
        /// <summary>
        /// Invoked asynchronously by Create with the B control as its argument.
        /// </summary>
        public ArbMain.UCtrlCreateButtonHdr m_CreateButtonHdr = null;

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

        /// <summary>
        /// Windows フォーム デザイナで生成されたコード
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlCalc));
            this.Cmb_OpeSelect = new System.Windows.Forms.ComboBox();
            this.Lbl_Src = new System.Windows.Forms.Label();
            this.Lbl_Dst = new System.Windows.Forms.Label();
            this.Lbl_Rslt = new System.Windows.Forms.Label();
            this.Btn_ClipBoard = new CustomControl.CustomButton();
            this.Btn_Create = new CustomControl.CustomButton();
            this.Btn_Cancel = new CustomControl.CustomButton();
            this.Btn_OK = new CustomControl.CustomButton();
            this.UCtrl_RsltWave = new SubWaveControl.UCtrlSubWave();
            this.UCtrl_DstWave = new SubWaveControl.UCtrlSubWave();
            this.UCtrl_SrcWave = new SubWaveControl.UCtrlSubWave();
            this.SuspendLayout();
            // 
            // Cmb_OpeSelect
            // 
            resources.ApplyResources(this.Cmb_OpeSelect, "Cmb_OpeSelect");
            this.Cmb_OpeSelect.FormattingEnabled = true;
            this.Cmb_OpeSelect.Items.AddRange(new object[] {
            resources.GetString("Cmb_OpeSelect.Items"),
            resources.GetString("Cmb_OpeSelect.Items1"),
            resources.GetString("Cmb_OpeSelect.Items2"),
            resources.GetString("Cmb_OpeSelect.Items3")});
            this.Cmb_OpeSelect.Name = "Cmb_OpeSelect";
            this.Cmb_OpeSelect.SelectedIndexChanged += new System.EventHandler(this.Cmb_OpeSelect_SelectedIndexChanged);
            // 
            // Lbl_Src
            // 
            resources.ApplyResources(this.Lbl_Src, "Lbl_Src");
            this.Lbl_Src.Name = "Lbl_Src";
            // 
            // Lbl_Dst
            // 
            resources.ApplyResources(this.Lbl_Dst, "Lbl_Dst");
            this.Lbl_Dst.Name = "Lbl_Dst";
            // 
            // Lbl_Rslt
            // 
            resources.ApplyResources(this.Lbl_Rslt, "Lbl_Rslt");
            this.Lbl_Rslt.Name = "Lbl_Rslt";
            // 
            // Btn_ClipBoard
            // 
            resources.ApplyResources(this.Btn_ClipBoard, "Btn_ClipBoard");
            this.Btn_ClipBoard.Name = "Btn_ClipBoard";
            this.Btn_ClipBoard.UseVisualStyleBackColor = true;
            this.Btn_ClipBoard.Click += new System.EventHandler(this.Btn_ClipBoard_Click);
            // 
            // Btn_Create
            // 
            resources.ApplyResources(this.Btn_Create, "Btn_Create");
            this.Btn_Create.Name = "Btn_Create";
            this.Btn_Create.UseVisualStyleBackColor = true;
            this.Btn_Create.Click += new System.EventHandler(this.Btn_Create_Click);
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
            // UCtrl_RsltWave
            // 
            this.UCtrl_RsltWave.BackColor = System.Drawing.Color.White;
            this.UCtrl_RsltWave.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.UCtrl_RsltWave, "UCtrl_RsltWave");
            this.UCtrl_RsltWave.Name = "UCtrl_RsltWave";
            this.UCtrl_RsltWave.Paint += new System.Windows.Forms.PaintEventHandler(this.UCtrl_RsltWave_Paint);
            // 
            // UCtrl_DstWave
            // 
            this.UCtrl_DstWave.BackColor = System.Drawing.Color.White;
            this.UCtrl_DstWave.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.UCtrl_DstWave, "UCtrl_DstWave");
            this.UCtrl_DstWave.Name = "UCtrl_DstWave";
            this.UCtrl_DstWave.Paint += new System.Windows.Forms.PaintEventHandler(this.UCtrl_DstWave_Paint);
            // 
            // UCtrl_SrcWave
            // 
            this.UCtrl_SrcWave.BackColor = System.Drawing.Color.White;
            this.UCtrl_SrcWave.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.UCtrl_SrcWave, "UCtrl_SrcWave");
            this.UCtrl_SrcWave.Name = "UCtrl_SrcWave";
            this.UCtrl_SrcWave.Paint += new System.Windows.Forms.PaintEventHandler(this.UCtrl_SrcWave_Paint);
            // 
            // UCtrlCalc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.Controls.Add(this.Lbl_Rslt);
            this.Controls.Add(this.Lbl_Dst);
            this.Controls.Add(this.Lbl_Src);
            this.Controls.Add(this.Cmb_OpeSelect);
            this.Controls.Add(this.Btn_ClipBoard);
            this.Controls.Add(this.Btn_Create);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.UCtrl_RsltWave);
            this.Controls.Add(this.UCtrl_DstWave);
            this.Controls.Add(this.UCtrl_SrcWave);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "UCtrlCalc";
            this.VisibleChanged += new System.EventHandler(this.UCtrlCalc_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UCtrlCalc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ビジブル変更処理
        /// ビジブル変更時に演算波形の再表示を行う
        /// </summary>
        private void UCtrlCalc_VisibleChanged(object sender, EventArgs e)
        {
            // Runs only when the panel is shown and SetReference has supplied both references.
            if ((this.Visible == false) || (m_MainWaveCtrl == null) || (m_ArbSetting == null))
            {
                return;
            }

            // Both B and C are wiped, so a previous session's data never carries over.
            UCtrl_DstWave.ClearMemory(0, 4096);
            UCtrl_RsltWave.ClearMemory(0, 4096);

            // Changing to index 0 raises SelectedIndexChanged, which resets m_Operation and
            // repaints C; nothing fires if the index is already 0.
            Cmb_OpeSelect.SelectedIndex = 0;

            UCtrl_SrcWave.Refresh();
            UCtrl_DstWave.Refresh();
            // C is computed immediately as well as on each paint.
            CalcProcess();
        }

        /// <summary>
        /// 演算A波形ペイントイベント処理
        /// 演算開始位置マーカー位置から、演算マーカーA-B幅分記録データを演算Aデータとして表示
        /// </summary>
        private void UCtrl_SrcWave_Paint(object sender, PaintEventArgs e)
        {
            if (m_MainWaveCtrl == null)
            {
                return;
            }

            // A is a view into the main waveform memory, starting at marker A and spanning the A-B
            // marker width.
            UCtrl_SrcWave.DrawWave_Calc(e.Graphics, m_MainWaveCtrl.MemHndl, m_MainWaveCtrl.MarkPosA, m_MainWaveCtrl.MarkWidth);
        }

        /// <summary>
        /// 演算B波形ペイントイベント処理
        /// 演算Bのデータを先頭からマーカーA-B幅分表示
        /// </summary>
        private void UCtrl_DstWave_Paint(object sender, PaintEventArgs e)
        {
            if (m_MainWaveCtrl == null)
            {
                return;
            }

            // B is drawn from its own buffer starting at offset 0, using the same width as A.
            UCtrl_DstWave.DrawWave_Calc(e.Graphics, UCtrl_DstWave.MemHndl, 0, m_MainWaveCtrl.MarkWidth);
        }

        /// <summary>
        /// 演算結果波形ペイントイベント処理
        /// 演算を行い、結果を先頭からマーカーA-B幅分表示
        /// </summary>
        private void UCtrl_RsltWave_Paint(object sender, PaintEventArgs e)
        {
            if (m_MainWaveCtrl == null)
            {
                return;
            }

            // C is recomputed before each draw, so it always reflects the current B buffer and
            // operation.
            CalcProcess();
            UCtrl_RsltWave.DrawWave_Calc(e.Graphics, UCtrl_RsltWave.MemHndl, 0, m_MainWaveCtrl.MarkWidth);
        }

        /// <summary>
        /// Createボタン押下処理
        /// 演算B波形を対象に波形作成処理を呼び出す
        /// </summary>
        private void Btn_Create_Click(object sender, EventArgs e)
        {
            if (m_CreateButtonHdr != null)
            {
                // BeginInvoke queues the handler on the UI thread, so it runs after this click
                // handler returns.
                this.BeginInvoke(m_CreateButtonHdr, new object[] { UCtrl_DstWave });
            }
        }

        /// <summary>
        /// 波形格納ボタン押下処理
        /// クリップボードの波形を演算Bに取り込む
        /// </summary>
        private void Btn_ClipBoard_Click(object sender, EventArgs e)
        {
            int nSrcClipAt = 0;

            // Pastes the clipboard waveform into B, using the main wave control's window handle.
            UCtrl_DstWave.GetClipBoard((int)m_MainWaveCtrl.Handle, ref nSrcClipAt);
            UCtrl_DstWave.Refresh();
            // Refreshing C repaints it, and its Paint handler recomputes the result with the new
            // B.
            UCtrl_RsltWave.Refresh();
        }

        /// <summary>
        /// OKボタン押下処理
        /// 演算結果を演算開始位置より演算幅分、編集波形に反映する
        /// </summary>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // Called before AcceptWaveData so it acts on the waveform as it was before the result
            // is written.
            m_MainWaveCtrl.CopyWaveData(true);
            // Copies C from offset 0 into the main waveform at marker A for the marker width; with
            // MarkPosA 100 and width 50, main samples 100–149 receive C samples 0–49.
            m_MainWaveCtrl.AcceptWaveData(UCtrl_RsltWave.MemHndl, 0, m_MainWaveCtrl.MarkPosA, m_MainWaveCtrl.MarkWidth);
            m_MainWaveCtrl.UndoFlag = Undo.Default;

            if (m_CloseBtnHdr != null)
            {
                // The sender is cast to CustomButton, so this handler must stay wired only to
                // CustomButton clicks.
                m_CloseBtnHdr.Invoke(this, (CustomButton)sender);
            }
        }

        /// <summary>
        /// Cancelボタン押下イベント処理
        /// </summary>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            if (m_CloseBtnHdr != null)
            {
                m_CloseBtnHdr.Invoke(this, (CustomButton)sender);
            }
        }

        /// <summary>
        /// 演算選択コンボボックス変更イベント処理
        /// 演算Cの演算式を更新
        /// </summary>
        private void Cmb_OpeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Visible == false)
            {
                // Changes made while hidden are ignored; VisibleChanged resets the selection on
                // the next show.
                return;
            }

            // The combo box index is cast directly to Operation, so its four items must stay in
            // the enum's order.
            m_Operation = (Operation)Cmb_OpeSelect.SelectedIndex;
            UCtrl_RsltWave.Refresh();
        }

        /// <summary>
        /// マスター情報設定処理
        /// </summary>
        /// <param name="ArbSet">ユーザ任意波形作成-波形編集情報</param>
        /// <param name="MainWaveCtrl">演算元となる波形表示ユーザコントロール</param>
        public void SetReference(ArbSetting ArbSet, UCtrlMainWave MainWaveCtrl)
        {
            m_ArbSetting = ArbSet;
            m_MainWaveCtrl = MainWaveCtrl;

            // All three sub-wave controls share the same settings object.
            UCtrl_DstWave.SetReference(m_ArbSetting);
            UCtrl_RsltWave.SetReference(m_ArbSetting);
            UCtrl_SrcWave.SetReference(m_ArbSetting);
        }

        /// <summary>
        /// 演算処理
        /// 演算Cを更新
        /// </summary>
        private void CalcProcess()
        {
            if ((this.Visible == false) || (m_MainWaveCtrl == null))
            {
                return;
            }

            // Combines main memory from marker A with B over the marker width using m_Operation,
            // and stores the result in C's buffer.
            UCtrl_RsltWave.CalcWave(m_MainWaveCtrl.MemHndl, UCtrl_DstWave.MemHndl, m_MainWaveCtrl.MarkPosA, m_MainWaveCtrl.MarkWidth, m_Operation);
        }
    }
}
