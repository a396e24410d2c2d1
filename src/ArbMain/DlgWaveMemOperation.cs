/*
 * Lets the user pick a memory number from 1 to DataArbMain.ArbSetting.MemoryNoMax for the memory
 * operation passed to the constructor, and exposes the pick through MemoryNo. On load the combo
 * box is filled and its first entry selected, which fires the selection handler and sets the
 * number to 1; the window title is taken from EnumTextMgr for the operation type. The OK and
 * Cancel buttons carry DialogResult values, so a caller reads ShowDialog's result and then
 * MemoryNo.
 */
using System;
using System.Windows.Forms;
using DataCommon;

namespace ArbMain
{
    public partial class DlgWaveMemOperation : Form
    {
        #region Private Variables
        /// <summary>
        /// -1 means nothing picked yet; the load step replaces it with 1 by selecting the first
        /// item.
        /// </summary>
        private int m_nMemoryNo = -1;
        EnumArbOpeCmd m_Type;
        #endregion

        #region Property

        /// <summary>
        /// 選択したｱﾄﾞﾚｽを取得
        /// </summary>
        public int MemoryNo
        {
            // Stays -1 if the form was never loaded.
            get { return m_nMemoryNo; }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 画面コンストラクタ
        /// </summary>
        /// <param name="type">メモリ操作</param>
        public DlgWaveMemOperation(EnumArbOpeCmd type)
        {
            InitializeComponent();
            // Kept for the load step, which turns it into the window title.
            m_Type = type;
        }

        /// <summary>
        /// ﾛｰﾄﾞ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DlgWaveMemOperation_Load(object sender, EventArgs e)
        {
            // ｱﾄﾞﾚｽ設定処理
            for (int number = 1; number <= DataArbMain.ArbSetting.MemoryNoMax; number++)
            {
                // Items are boxed int values, which the selection handler casts back with (int);
                // loading needs MemoryNoMax of at least 1, since selecting index 0 of an empty
                // list throws.
                Cmb_ArbAddr.Items.Add(number);
            }

            // 初期化値設定
            Cmb_ArbAddr.SelectedIndex = 0;

            //フォーム名の設定
            this.Text = EnumTextMgr.GetDispText(m_Type);
        }

        /// <summary>
        /// OKボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_OK_Click(object sender, EventArgs e)
        {
            if (m_nMemoryNo >= 1)
            {
            }
        }

        /// <summary>
        /// キャンセルボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// アドレス選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cmb_ArbAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item is the number itself, so the result is index plus one; for example, index 2
            // gives 3.
            m_nMemoryNo = (int)Cmb_ArbAddr.SelectedItem;
        }
        
        #endregion
    }
}
