namespace CS_APS
{
    partial class UCtrlOpeRmt
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CS_APS.UCtrlOpeRmt));
            this.Btn_Output = new CustomControl.CustomButton();
            this.SuspendLayout();
            // 
            // Btn_Output
            // 
            this.Btn_Output.AccessibleDescription = null;
            this.Btn_Output.AccessibleName = null;
            resources.ApplyResources(this.Btn_Output, "Btn_Output");
            this.Btn_Output.BackgroundImage = global::CS_APS.Properties.Resources.btnOutput;
            this.Btn_Output.Image = global::CS_APS.Properties.Resources.btnOutput;
            this.Btn_Output.Name = "Btn_Output";
            this.Btn_Output.OffImage = global::CS_APS.Properties.Resources.btnOutput;
            this.Btn_Output.OnImage = global::CS_APS.Properties.Resources.btnOutput;
            this.Btn_Output.UseVisualStyleBackColor = true;
            this.Btn_Output.Click += new System.EventHandler(this.Btn_Output_Click);
            // 
            // UCtrlOpeRmt
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(198)))), ((int)(((byte)(209)))));
            this.BackgroundImage = null;
            this.Controls.Add(this.Btn_Output);
            this.Name = "UCtrlOpeRmt";
            this.Load += new System.EventHandler(this.UCtrlOpeRmt_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 本体ボタン
        /// </summary>
        private CustomControl.CustomButton Btn_Output;
    }
}
