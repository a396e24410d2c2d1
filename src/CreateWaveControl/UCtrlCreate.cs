/*
 * Builds a waveform out of up to 200 pages. Each page is a TypeWaveData entry with a wave type, an
 * address range inside 0 to 4096, eight numeric parameters and, for expression pages, constant and
 * formula text. The text boxes, the type combo box and the enable radios all edit the page at
 * m_nPage. Most edits redraw a preview through UCtrl_SubWave.MakeWave and keep the main control's
 * A and B markers on the page's range. OK hands the current enabled page to the main wave control
 * through AcceptWaveData, and All OK hands over every enabled page; both then call m_CloseBtnHdr.
 * SetReference must supply the ArbSetting and the main control before the control becomes visible,
 * because showing it runs InitAllParam against them, and pages can also be saved to a text file,
 * read back and printed as a listing.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Utility;
using ArbMain;
using Declare;
using DataArbMain;
using SubWaveControl;
using MainWaveControl;
using CustomControl;
using System.Text;
using UCtrlCreate_Res = CS_APS.src._31.Dlg_ArbEdit.UCtrlCreate.UCtrlCreate_Res;

namespace CreateWaveControl
{
    /// <summary>
    /// 波形作成用コントロールクラス
    /// </summary>
    public class UCtrlCreate : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 最大ページ
        /// </summary>
        const int PageMax = 200;

        #region プライベートメンバ変数
        /// <summary>
        /// 制御用変数
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 定数抽出ラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Const;
        /// <summary>
        /// 定数抽出テクストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Const;
        /// <summary>
        /// 式入力用テキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Expr;
        /// <summary>
        /// 式入力用のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Expr;
        /// <summary>
        /// 式計算ボタン
        /// </summary>
        private CustomButton Btn_Comp;
        /// <summary>
        /// 数式入力用グループボックス
        /// </summary>
        private System.Windows.Forms.GroupBox Grp_Expr;
        /// <summary>
        /// Grp_Paramで0番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param0;
        /// <summary>
        /// Grp_Paramで1番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param1;
        /// <summary>
        /// Grp_Paramで2番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param2;
        /// <summary>
        /// Grp_Paramで3番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param3;
        /// <summary>
        /// Grp_Paramで4番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param4;
        /// <summary>
        /// Grp_Paramで5番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param5;
        /// <summary>
        /// Grp_Paramで6番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param6;
        /// <summary>
        /// Grp_Paramで7番目のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Param7;
        /// <summary>
        /// Grp_Paramで2番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param3;
        /// <summary>
        /// Grp_Paramで0番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param1;
        /// <summary>
        /// Grp_Paramで4番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param5;
        /// <summary>
        /// Grp_Paramで3番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param4;
        /// <summary>
        /// Grp_Paramで5番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param6;
        /// <summary>
        /// Grp_Paramで7番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param8;
        /// <summary>
        /// Grp_Paramで6番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param7;
        /// <summary>
        /// Grp_Paramで1番目のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Param2;
        /// <summary>
        /// パラメータ入力用のグループボックス
        /// </summary>
        private System.Windows.Forms.GroupBox Grp_Param;
        /// <summary>
        /// 波形タイプ選択用のコンボボックス
        /// </summary>
        private System.Windows.Forms.ComboBox Cmb_WaveType;
        /// <summary>
        /// スタートＸ位置テキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_StartX;
        /// <summary>
        /// 設定範囲用のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_Scope;
        /// <summary>
        /// Lbl_ScopeとLbl_Toの間に使うラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_To;
        /// <summary>
        /// 波形タイプ指定用のラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_WaveType;
        /// <summary>
        /// Ｏｋボタン
        /// </summary>
        private CustomButton Btn_OK;
        /// <summary>
        /// 全Ｏｋボタン
        /// </summary>
        private CustomButton Btn_AllOK;
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private CustomButton Btn_Cancel;
        /// <summary>
        /// 現在のページ数入力用のテキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_Page;
        /// <summary>
        /// エンドＸ位置テキストボックス
        /// </summary>
        private System.Windows.Forms.TextBox Txt_EndX;
        /// <summary>
        /// 波形編集有効指定用のラジオボタン
        /// </summary>
        private System.Windows.Forms.RadioButton Radio_Enable;
        /// <summary>
        /// 波形無効指定用のラジオボタン
        /// </summary>
        private System.Windows.Forms.RadioButton Radio_Disable;
        /// <summary>
        /// ページ数２ボタン
        /// </summary>
        private CustomButton Btn_Page2;
        /// <summary>
        /// ページ数１ボタン
        /// </summary>
        private CustomButton Btn_Page1;
        /// <summary>
        /// ページ数３ボタン
        /// </summary>
        private CustomButton Btn_Page3;
        /// <summary>
        /// ページ数４ボタン
        /// </summary>
        private CustomButton Btn_Page4;
        /// <summary>
        /// 波形表示用のサブ波形コントロール
        /// </summary>
        private UCtrlSubWave UCtrl_SubWave;
        /// <summary>
        /// 最大値表示用ラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_MaxY;
        /// <summary>
        /// 中央値表示用ラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_CenterY;
        /// <summary>
        /// 最小値表示用ラベル
        /// </summary>
        private System.Windows.Forms.Label Lbl_MinY;
        /// <summary>
        /// ファイル保存用のボタン
        /// </summary>
        private CustomButton Btn_FileSave;
        /// <summary>
        /// ファイルを開くボタン
        /// </summary>
        private CustomButton Btn_FileOpen;
        /// <summary>
        /// 全てクリアーボタン
        /// </summary>
        private CustomButton Btn_AllClear;
        /// <summary>
        /// クリアーボタン
        /// </summary>
        private CustomButton Btn_Clear;
        /// <summary>
        /// ラジオボタンのグループボックス（コントロールのグループ用）
        /// </summary>
        private System.Windows.Forms.Panel Panel_Effect;
        /// <summary>
        /// 印刷ボタン
        /// </summary>
        private CustomButton Btn_Print;

        /// <summary>
        /// 装置設定用変数
        /// </summary>
        private ArbSetting m_ArbSetting;
        /// <summary>
        /// メイン波形作成コントロール
        /// </summary>
        private UCtrlMainWave m_MainWaveCtrl;
        /// <summary>
        /// 編集中ページ数
        /// </summary>
        private int m_nPage;
        /// <summary>
        /// 閉じるボタン押下時の通知先
        /// </summary>
        public UCtrlButtonHdrInfo m_CloseBtnHdr;
        /// <summary>
        /// 作成波形データ情報
        /// </summary>
        private TypeWaveData[] m_WaveData = new TypeWaveData[PageMax];
        /// <summary>
        /// ドラッグ用情報
        /// </summary>
        private DragData m_DragData = new DragData();
        /// <summary>
        /// 印刷データ
        /// </summary>
        private PrintDataCls m_Print = new PrintDataCls();
        /// <summary>
        /// パラメータ入力テキストボックス用配列
        /// </summary>
        private TextBox[] Txt_Param;
        /// <summary>
        /// パラメータ用ラベル用配列
        /// </summary>
        private Label[] Lbl_Param;
        /// <summary>
        /// ページ用ボタン用配列
        /// </summary>
        private Button[] Btn_Page;
        /// <summary>
        /// 保存時のファイル名
        /// </summary>
        private string m_strFileName = "Untitled";
        #endregion

        #region プロパティ
        /// <summary>
        /// 波形編集用クラスプロパティ
        /// </summary>
        public TypeWaveData[] WaveList
        {
            // Returns the array itself rather than a copy, so a caller that edits an element
            // changes the same page data that this control displays, saves and sends.
            get
            {
                return m_WaveData;
            }
        }
        /// <summary>
        /// 保存時に使われるファイル名プロパティ
        /// </summary>
        public string FileName
        {
            // FileName starts as "Untitled". It feeds the default name of both file dialogs and is
            // replaced only after a successful open or save.
            get
            {
                return m_strFileName;
            }
            set
            {
                m_strFileName = value;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UCtrlCreate()
        {
            // 説明：初期化とイベントの追加初期登録
            // パラメータ：なし
            // 戻り値：戻り値
            // 作成日：10-08-18
            // 備考：備考

            InitializeComponent();

            // 波形初期化
            for (int i = 0; i < m_WaveData.Length; i++)
            {
                // The array elements are used here without being allocated, so TypeWaveData must
                // be a value type, and each element already exists when the array is created.
                m_WaveData[i].ResetParam();
                // nPage is the 1-based page number shown to the user and written to files. The
                // array index used everywhere else is nPage minus 1.
                m_WaveData[i].nPage = i + 1;
                // 32767 * 2 = 65534 is the full span from -32767 to 32767, which is the data range
                // used for the axis labels and the offset clamp.
                m_WaveData[i].Param[WaveParam.ParamAmplitude] = (double)32767 * 2;
                m_WaveData[i].Param[WaveParam.ParamPeriod] = 1;
                m_WaveData[i].Param[WaveParam.ParamSymmetry] = 50;
                m_WaveData[i].Param[WaveParam.ParamDuty] = 50;
                // Offset, phase and rise/fall keep whatever ResetParam gave them. Btn_Clear_Click
                // and Btn_AllClear_Click later set those three to 0 explicitly.
                m_WaveData[i].WaveType = CreateMode.Mode_Sin;
            }

            // The order must match the integer values of WaveParam. Every handler indexes this
            // array with (int)WaveParam, and Txt_Param_Leave turns an index back into a WaveParam.
            Txt_Param = new TextBox[] {
                this.Txt_Param0,
                this.Txt_Param1,
                this.Txt_Param2,
                this.Txt_Param3,
                this.Txt_Param4,
                this.Txt_Param5,
                this.Txt_Param6,
                this.Txt_Param7
            };
            for (int i = 0; i < Txt_Param.Length; i++)
            {
                // KeyPress turns Enter into a focus move. Moving focus then fires Leave, which
                // parses, clamps and stores the value the user typed.
                Txt_Param[i].KeyPress += new KeyPressEventHandler(Txt_KeyPress);
                Txt_Param[i].Leave += new System.EventHandler(Txt_Param_Leave);
            }
            // These three boxes get Enter-to-tab here. Their Leave handlers are attached in
            // InitializeComponent, separately from the parameter boxes.
            Txt_StartX.KeyPress += new KeyPressEventHandler(Txt_KeyPress);
            Txt_EndX.KeyPress += new KeyPressEventHandler(Txt_KeyPress);
            Txt_Page.KeyPress += new KeyPressEventHandler(Txt_KeyPress);

            // Each label is one number higher than its text box, so index i pairs Txt_Param{i}
            // with Lbl_Param{i+1}. The visibility switch in Cmb_WaveType_SelectedIndexChanged
            // depends on this pairing.
            Lbl_Param = new Label[] { Lbl_Param1, Lbl_Param2, Lbl_Param3, Lbl_Param4, Lbl_Param5, Lbl_Param6, Lbl_Param7, Lbl_Param8 };
            // Btn_Page_Click uses the position in this array to choose the move. Index 0 goes to
            // the first enabled page, 1 to the previous page, 2 to the next page and 3 to the last
            // enabled page.
            Btn_Page = new Button[] { Btn_Page1, Btn_Page2, Btn_Page3, Btn_Page4 };

            for (int i = 0; i < Btn_Page.Length; i++)
            {
                Btn_Page[i].Click += new EventHandler(Btn_Page_Click);
            }
            // UCtrl_SubWave reports parameter changes through this delegate. OnSetText then
            // rewrites only the text boxes for the pair of parameters named by the mode.
            UCtrl_SubWave.m_SetTextDelegate = new SetTextDelegateInfo(this, new SetTextDelegate(OnSetText));
        }

        // 説明：コントロールリソース解放
        // パラメータ：bool disposing：リソースが解放されているか
        // 戻り値：無し
        // 作成日：2010/05/07
        // 備考：コンポーネントリソースがあるなら解放
        /// <summary>
        /// リソースをクリーンアップする
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The print font and brush held by
            // m_Print are not released in this method.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 説明：メンバ変数の初期化
        // パラメータ：なし
        // 戻り値：戻り値
        // 作成日：10-08-18
        // 備考：備考
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlCreate));
            this.Lbl_Const = new System.Windows.Forms.Label();
            this.Txt_Const = new System.Windows.Forms.TextBox();
            this.Txt_Expr = new System.Windows.Forms.TextBox();
            this.Lbl_Expr = new System.Windows.Forms.Label();
            this.Grp_Expr = new System.Windows.Forms.GroupBox();
            this.Btn_Comp = new CustomControl.CustomButton();
            this.Grp_Param = new System.Windows.Forms.GroupBox();
            this.Txt_Param2 = new System.Windows.Forms.TextBox();
            this.Txt_Param1 = new System.Windows.Forms.TextBox();
            this.Txt_Param0 = new System.Windows.Forms.TextBox();
            this.Txt_Param4 = new System.Windows.Forms.TextBox();
            this.Txt_Param5 = new System.Windows.Forms.TextBox();
            this.Lbl_Param2 = new System.Windows.Forms.Label();
            this.Lbl_Param6 = new System.Windows.Forms.Label();
            this.Lbl_Param5 = new System.Windows.Forms.Label();
            this.Lbl_Param1 = new System.Windows.Forms.Label();
            this.Txt_Param7 = new System.Windows.Forms.TextBox();
            this.Txt_Param3 = new System.Windows.Forms.TextBox();
            this.Lbl_Param3 = new System.Windows.Forms.Label();
            this.Lbl_Param4 = new System.Windows.Forms.Label();
            this.Txt_Param6 = new System.Windows.Forms.TextBox();
            this.Lbl_Param7 = new System.Windows.Forms.Label();
            this.Lbl_Param8 = new System.Windows.Forms.Label();
            this.Cmb_WaveType = new System.Windows.Forms.ComboBox();
            this.Txt_StartX = new System.Windows.Forms.TextBox();
            this.Lbl_Scope = new System.Windows.Forms.Label();
            this.Lbl_To = new System.Windows.Forms.Label();
            this.Lbl_WaveType = new System.Windows.Forms.Label();
            this.Txt_Page = new System.Windows.Forms.TextBox();
            this.Txt_EndX = new System.Windows.Forms.TextBox();
            this.Radio_Enable = new System.Windows.Forms.RadioButton();
            this.Radio_Disable = new System.Windows.Forms.RadioButton();
            this.Lbl_MaxY = new System.Windows.Forms.Label();
            this.Lbl_CenterY = new System.Windows.Forms.Label();
            this.Lbl_MinY = new System.Windows.Forms.Label();
            this.Panel_Effect = new System.Windows.Forms.Panel();
            this.Btn_Print = new CustomControl.CustomButton();
            this.Btn_AllClear = new CustomControl.CustomButton();
            this.Btn_Clear = new CustomControl.CustomButton();
            this.Btn_FileOpen = new CustomControl.CustomButton();
            this.Btn_FileSave = new CustomControl.CustomButton();
            this.UCtrl_SubWave = new SubWaveControl.UCtrlSubWave();
            this.Btn_Page4 = new CustomControl.CustomButton();
            this.Btn_Page3 = new CustomControl.CustomButton();
            this.Btn_Page1 = new CustomControl.CustomButton();
            this.Btn_Page2 = new CustomControl.CustomButton();
            this.Btn_Cancel = new CustomControl.CustomButton();
            this.Btn_AllOK = new CustomControl.CustomButton();
            this.Btn_OK = new CustomControl.CustomButton();
            this.Grp_Expr.SuspendLayout();
            this.Grp_Param.SuspendLayout();
            this.Panel_Effect.SuspendLayout();
            this.SuspendLayout();
            // 
            // Lbl_Const
            // 
            resources.ApplyResources(this.Lbl_Const, "Lbl_Const");
            this.Lbl_Const.Name = "Lbl_Const";
            // 
            // Txt_Const
            // 
            this.Txt_Const.AcceptsReturn = true;
            resources.ApplyResources(this.Txt_Const, "Txt_Const");
            this.Txt_Const.Name = "Txt_Const";
            this.Txt_Const.Leave += new System.EventHandler(this.Txt_Const_Leave);
            // 
            // Txt_Expr
            // 
            resources.ApplyResources(this.Txt_Expr, "Txt_Expr");
            this.Txt_Expr.Name = "Txt_Expr";
            this.Txt_Expr.Leave += new System.EventHandler(this.Txt_Expr_Leave);
            // 
            // Lbl_Expr
            // 
            resources.ApplyResources(this.Lbl_Expr, "Lbl_Expr");
            this.Lbl_Expr.Name = "Lbl_Expr";
            // 
            // Grp_Expr
            // 
            this.Grp_Expr.Controls.Add(this.Btn_Comp);
            this.Grp_Expr.Controls.Add(this.Lbl_Expr);
            this.Grp_Expr.Controls.Add(this.Txt_Expr);
            this.Grp_Expr.Controls.Add(this.Txt_Const);
            this.Grp_Expr.Controls.Add(this.Lbl_Const);
            resources.ApplyResources(this.Grp_Expr, "Grp_Expr");
            this.Grp_Expr.Name = "Grp_Expr";
            this.Grp_Expr.TabStop = false;
            // 
            // Btn_Comp
            // 
            resources.ApplyResources(this.Btn_Comp, "Btn_Comp");
            this.Btn_Comp.Name = "Btn_Comp";
            this.Btn_Comp.UseVisualStyleBackColor = true;
            this.Btn_Comp.Click += new System.EventHandler(this.Btn_Comp_Click);
            // 
            // Grp_Param
            // 
            this.Grp_Param.Controls.Add(this.Txt_Param2);
            this.Grp_Param.Controls.Add(this.Txt_Param1);
            this.Grp_Param.Controls.Add(this.Txt_Param0);
            this.Grp_Param.Controls.Add(this.Txt_Param4);
            this.Grp_Param.Controls.Add(this.Txt_Param5);
            this.Grp_Param.Controls.Add(this.Lbl_Param2);
            this.Grp_Param.Controls.Add(this.Lbl_Param6);
            this.Grp_Param.Controls.Add(this.Lbl_Param5);
            this.Grp_Param.Controls.Add(this.Lbl_Param1);
            this.Grp_Param.Controls.Add(this.Txt_Param7);
            this.Grp_Param.Controls.Add(this.Txt_Param3);
            this.Grp_Param.Controls.Add(this.Lbl_Param3);
            this.Grp_Param.Controls.Add(this.Lbl_Param4);
            this.Grp_Param.Controls.Add(this.Txt_Param6);
            this.Grp_Param.Controls.Add(this.Lbl_Param7);
            this.Grp_Param.Controls.Add(this.Lbl_Param8);
            resources.ApplyResources(this.Grp_Param, "Grp_Param");
            this.Grp_Param.Name = "Grp_Param";
            this.Grp_Param.TabStop = false;
            // 
            // Txt_Param2
            // 
            resources.ApplyResources(this.Txt_Param2, "Txt_Param2");
            this.Txt_Param2.Name = "Txt_Param2";
            // 
            // Txt_Param1
            // 
            resources.ApplyResources(this.Txt_Param1, "Txt_Param1");
            this.Txt_Param1.Name = "Txt_Param1";
            // 
            // Txt_Param0
            // 
            resources.ApplyResources(this.Txt_Param0, "Txt_Param0");
            this.Txt_Param0.Name = "Txt_Param0";
            // 
            // Txt_Param4
            // 
            resources.ApplyResources(this.Txt_Param4, "Txt_Param4");
            this.Txt_Param4.Name = "Txt_Param4";
            // 
            // Txt_Param5
            // 
            resources.ApplyResources(this.Txt_Param5, "Txt_Param5");
            this.Txt_Param5.Name = "Txt_Param5";
            // 
            // Lbl_Param2
            // 
            resources.ApplyResources(this.Lbl_Param2, "Lbl_Param2");
            this.Lbl_Param2.Name = "Lbl_Param2";
            // 
            // Lbl_Param6
            // 
            resources.ApplyResources(this.Lbl_Param6, "Lbl_Param6");
            this.Lbl_Param6.Name = "Lbl_Param6";
            // 
            // Lbl_Param5
            // 
            resources.ApplyResources(this.Lbl_Param5, "Lbl_Param5");
            this.Lbl_Param5.Name = "Lbl_Param5";
            // 
            // Lbl_Param1
            // 
            resources.ApplyResources(this.Lbl_Param1, "Lbl_Param1");
            this.Lbl_Param1.Name = "Lbl_Param1";
            // 
            // Txt_Param7
            // 
            resources.ApplyResources(this.Txt_Param7, "Txt_Param7");
            this.Txt_Param7.Name = "Txt_Param7";
            // 
            // Txt_Param3
            // 
            resources.ApplyResources(this.Txt_Param3, "Txt_Param3");
            this.Txt_Param3.Name = "Txt_Param3";
            // 
            // Lbl_Param3
            // 
            resources.ApplyResources(this.Lbl_Param3, "Lbl_Param3");
            this.Lbl_Param3.Name = "Lbl_Param3";
            // 
            // Lbl_Param4
            // 
            resources.ApplyResources(this.Lbl_Param4, "Lbl_Param4");
            this.Lbl_Param4.Name = "Lbl_Param4";
            // 
            // Txt_Param6
            // 
            resources.ApplyResources(this.Txt_Param6, "Txt_Param6");
            this.Txt_Param6.Name = "Txt_Param6";
            // 
            // Lbl_Param7
            // 
            resources.ApplyResources(this.Lbl_Param7, "Lbl_Param7");
            this.Lbl_Param7.Name = "Lbl_Param7";
            // 
            // Lbl_Param8
            // 
            resources.ApplyResources(this.Lbl_Param8, "Lbl_Param8");
            this.Lbl_Param8.Name = "Lbl_Param8";
            // 
            // Cmb_WaveType
            // 
            this.Cmb_WaveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb_WaveType.FormattingEnabled = true;
            this.Cmb_WaveType.Items.AddRange(new object[] {
            resources.GetString("Cmb_WaveType.Items"),
            resources.GetString("Cmb_WaveType.Items1"),
            resources.GetString("Cmb_WaveType.Items2"),
            resources.GetString("Cmb_WaveType.Items3"),
            resources.GetString("Cmb_WaveType.Items4"),
            resources.GetString("Cmb_WaveType.Items5")});
            resources.ApplyResources(this.Cmb_WaveType, "Cmb_WaveType");
            this.Cmb_WaveType.Name = "Cmb_WaveType";
            this.Cmb_WaveType.SelectedIndexChanged += new System.EventHandler(this.Cmb_WaveType_SelectedIndexChanged);
            // 
            // Txt_StartX
            // 
            resources.ApplyResources(this.Txt_StartX, "Txt_StartX");
            this.Txt_StartX.Name = "Txt_StartX";
            this.Txt_StartX.Leave += new System.EventHandler(this.Txt_StartX_Leave);
            // 
            // Lbl_Scope
            // 
            resources.ApplyResources(this.Lbl_Scope, "Lbl_Scope");
            this.Lbl_Scope.Name = "Lbl_Scope";
            // 
            // Lbl_To
            // 
            resources.ApplyResources(this.Lbl_To, "Lbl_To");
            this.Lbl_To.Name = "Lbl_To";
            // 
            // Lbl_WaveType
            // 
            resources.ApplyResources(this.Lbl_WaveType, "Lbl_WaveType");
            this.Lbl_WaveType.Name = "Lbl_WaveType";
            // 
            // Txt_Page
            // 
            resources.ApplyResources(this.Txt_Page, "Txt_Page");
            this.Txt_Page.Name = "Txt_Page";
            this.Txt_Page.Leave += new System.EventHandler(this.Txt_Page_Leave);
            // 
            // Txt_EndX
            // 
            resources.ApplyResources(this.Txt_EndX, "Txt_EndX");
            this.Txt_EndX.Name = "Txt_EndX";
            this.Txt_EndX.Leave += new System.EventHandler(this.Txt_EndX_Leave);
            // 
            // Radio_Enable
            // 
            resources.ApplyResources(this.Radio_Enable, "Radio_Enable");
            this.Radio_Enable.Name = "Radio_Enable";
            this.Radio_Enable.TabStop = true;
            this.Radio_Enable.UseVisualStyleBackColor = true;
            this.Radio_Enable.CheckedChanged += new System.EventHandler(this.Radio_Enable_CheckedChanged);
            // 
            // Radio_Disable
            // 
            resources.ApplyResources(this.Radio_Disable, "Radio_Disable");
            this.Radio_Disable.Name = "Radio_Disable";
            this.Radio_Disable.TabStop = true;
            this.Radio_Disable.UseVisualStyleBackColor = true;
            // 
            // Lbl_MaxY
            // 
            resources.ApplyResources(this.Lbl_MaxY, "Lbl_MaxY");
            this.Lbl_MaxY.Name = "Lbl_MaxY";
            // 
            // Lbl_CenterY
            // 
            resources.ApplyResources(this.Lbl_CenterY, "Lbl_CenterY");
            this.Lbl_CenterY.Name = "Lbl_CenterY";
            // 
            // Lbl_MinY
            // 
            resources.ApplyResources(this.Lbl_MinY, "Lbl_MinY");
            this.Lbl_MinY.Name = "Lbl_MinY";
            // 
            // Panel_Effect
            // 
            this.Panel_Effect.Controls.Add(this.Radio_Disable);
            this.Panel_Effect.Controls.Add(this.Radio_Enable);
            resources.ApplyResources(this.Panel_Effect, "Panel_Effect");
            this.Panel_Effect.Name = "Panel_Effect";
            // 
            // Btn_Print
            // 
            resources.ApplyResources(this.Btn_Print, "Btn_Print");
            this.Btn_Print.Name = "Btn_Print";
            this.Btn_Print.UseVisualStyleBackColor = true;
            this.Btn_Print.Click += new System.EventHandler(this.Btn_Print_Click);
            // 
            // Btn_AllClear
            // 
            resources.ApplyResources(this.Btn_AllClear, "Btn_AllClear");
            this.Btn_AllClear.Name = "Btn_AllClear";
            this.Btn_AllClear.UseVisualStyleBackColor = true;
            this.Btn_AllClear.Click += new System.EventHandler(this.Btn_AllClear_Click);
            // 
            // Btn_Clear
            // 
            resources.ApplyResources(this.Btn_Clear, "Btn_Clear");
            this.Btn_Clear.Name = "Btn_Clear";
            this.Btn_Clear.UseVisualStyleBackColor = true;
            this.Btn_Clear.Click += new System.EventHandler(this.Btn_Clear_Click);
            // 
            // Btn_FileOpen
            // 
            resources.ApplyResources(this.Btn_FileOpen, "Btn_FileOpen");
            this.Btn_FileOpen.Name = "Btn_FileOpen";
            this.Btn_FileOpen.UseVisualStyleBackColor = true;
            this.Btn_FileOpen.Click += new System.EventHandler(this.Btn_FileOpen_Click);
            // 
            // Btn_FileSave
            // 
            resources.ApplyResources(this.Btn_FileSave, "Btn_FileSave");
            this.Btn_FileSave.Name = "Btn_FileSave";
            this.Btn_FileSave.UseVisualStyleBackColor = true;
            this.Btn_FileSave.Click += new System.EventHandler(this.Btn_FileSave_Click);
            // 
            // UCtrl_SubWave
            // 
            this.UCtrl_SubWave.BackColor = System.Drawing.Color.White;
            this.UCtrl_SubWave.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.UCtrl_SubWave, "UCtrl_SubWave");
            this.UCtrl_SubWave.Name = "UCtrl_SubWave";
            this.UCtrl_SubWave.Paint += new System.Windows.Forms.PaintEventHandler(this.UCtrl_SubWave_Paint);
            this.UCtrl_SubWave.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UCtrl_SubWave_MouseDown);
            this.UCtrl_SubWave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCtrl_SubWave_MouseMove);
            this.UCtrl_SubWave.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UCtrl_SubWave_MouseUp);
            // 
            // Btn_Page4
            // 
            resources.ApplyResources(this.Btn_Page4, "Btn_Page4");
            this.Btn_Page4.Image = global::CS_APS.Properties.Resources.btnCtrl_FF_mini;
            this.Btn_Page4.Name = "Btn_Page4";
            this.Btn_Page4.OffImage = global::CS_APS.Properties.Resources.btnCtrl_FF_mini;
            this.Btn_Page4.OnImage = global::CS_APS.Properties.Resources.btnCtrl_FF_mini;
            this.Btn_Page4.UseVisualStyleBackColor = true;
            // 
            // Btn_Page3
            // 
            resources.ApplyResources(this.Btn_Page3, "Btn_Page3");
            this.Btn_Page3.Image = global::CS_APS.Properties.Resources.btnCtrl_F_mini;
            this.Btn_Page3.Name = "Btn_Page3";
            this.Btn_Page3.OffImage = global::CS_APS.Properties.Resources.btnCtrl_F_mini;
            this.Btn_Page3.OnImage = global::CS_APS.Properties.Resources.btnCtrl_F_mini;
            this.Btn_Page3.UseVisualStyleBackColor = true;
            // 
            // Btn_Page1
            // 
            this.Btn_Page1.Image = global::CS_APS.Properties.Resources.btnCtrl_RR_mini;
            resources.ApplyResources(this.Btn_Page1, "Btn_Page1");
            this.Btn_Page1.Name = "Btn_Page1";
            this.Btn_Page1.OffImage = global::CS_APS.Properties.Resources.btnCtrl_RR_mini;
            this.Btn_Page1.OnImage = global::CS_APS.Properties.Resources.btnCtrl_RR_mini;
            this.Btn_Page1.UseVisualStyleBackColor = true;
            // 
            // Btn_Page2
            // 
            this.Btn_Page2.Image = global::CS_APS.Properties.Resources.btnCtrl_R_mini;
            resources.ApplyResources(this.Btn_Page2, "Btn_Page2");
            this.Btn_Page2.Name = "Btn_Page2";
            this.Btn_Page2.OffImage = global::CS_APS.Properties.Resources.btnCtrl_R_mini;
            this.Btn_Page2.OnImage = global::CS_APS.Properties.Resources.btnCtrl_R_mini;
            this.Btn_Page2.UseVisualStyleBackColor = true;
            // 
            // Btn_Cancel
            // 
            resources.ApplyResources(this.Btn_Cancel, "Btn_Cancel");
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // Btn_AllOK
            // 
            resources.ApplyResources(this.Btn_AllOK, "Btn_AllOK");
            this.Btn_AllOK.Name = "Btn_AllOK";
            this.Btn_AllOK.UseVisualStyleBackColor = true;
            this.Btn_AllOK.Click += new System.EventHandler(this.Btn_AllOK_Click);
            // 
            // Btn_OK
            // 
            resources.ApplyResources(this.Btn_OK, "Btn_OK");
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // UCtrlCreate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.Grp_Param);
            this.Controls.Add(this.Grp_Expr);
            this.Controls.Add(this.Btn_Print);
            this.Controls.Add(this.Txt_StartX);
            this.Controls.Add(this.Cmb_WaveType);
            this.Controls.Add(this.Btn_AllClear);
            this.Controls.Add(this.Btn_Clear);
            this.Controls.Add(this.Btn_FileOpen);
            this.Controls.Add(this.Btn_FileSave);
            this.Controls.Add(this.Lbl_MinY);
            this.Controls.Add(this.Lbl_CenterY);
            this.Controls.Add(this.Lbl_MaxY);
            this.Controls.Add(this.UCtrl_SubWave);
            this.Controls.Add(this.Btn_Page4);
            this.Controls.Add(this.Btn_Page3);
            this.Controls.Add(this.Btn_Page1);
            this.Controls.Add(this.Btn_Page2);
            this.Controls.Add(this.Txt_EndX);
            this.Controls.Add(this.Txt_Page);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_AllOK);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Lbl_WaveType);
            this.Controls.Add(this.Lbl_To);
            this.Controls.Add(this.Lbl_Scope);
            this.Controls.Add(this.Panel_Effect);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "UCtrlCreate";
            this.VisibleChanged += new System.EventHandler(this.UCtrlCreate_VisibleChanged);
            this.Grp_Expr.ResumeLayout(false);
            this.Grp_Expr.PerformLayout();
            this.Grp_Param.ResumeLayout(false);
            this.Grp_Param.PerformLayout();
            this.Panel_Effect.ResumeLayout(false);
            this.Panel_Effect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region イベントハンドラ

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UCtrl_SubWave_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws the page at m_nPage. A handler that changes m_nPage has to refresh the preview
            // itself, or the picture still shows the old page.
            UCtrl_SubWave.DrawWave_Create(m_WaveData[m_nPage], e.Graphics);
        }

        /// <summary>
        /// マウスダウン時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UCtrl_SubWave_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The page is passed by value. The mouse-down step can only read it, while
            // MouseMoveProcess gets a ref to change the stored page.
            UCtrl_SubWave.MouseDownProcess(m_WaveData[m_nPage], e);
        }

        /// <summary>
        /// マウスが動いた時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UCtrl_SubWave_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Passing the array element by ref lets the sub wave control write new parameters
            // straight into m_WaveData for the current page.
            UCtrl_SubWave.MouseMoveProcess(ref m_WaveData[m_nPage], e);
        }

        /// <summary>
        /// マウスが離れた時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UCtrl_SubWave_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Ends the gesture started in MouseDown. The page data is not passed because the move
            // step has already stored the changes.
            UCtrl_SubWave.MouseUpProcess();
        }

        /// <summary>
        /// Ｏｋボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_OK_Click(object sender, System.EventArgs e)
        {
            // お漏らし対策
            // 訪れたページだけ波形を作成しないと下のページが作られてしまうのでここではじく
            // 式が入力されているページの場合はチェックしない
            CheckVisit();
            // Disabled pages send nothing to the main control. The marker text is still refreshed
            // and the dialog still closes below.
            if (m_WaveData[m_nPage].bEnable)
            {
                // Expression pages are not rebuilt when their range or page changes, so the
                // preview is rebuilt here from the stored MathExp before it is sent.
                if (m_WaveData[m_nPage].WaveType == CreateMode.Mode_Expression)
                {
                    // Other wave types are sent as they stand, because their last edit already
                    // regenerated the sub wave memory for this page.
                    UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
                }
                // CopyWaveData is called before AcceptWaveData, so the main control's step runs
                // before its data is overwritten.
                m_MainWaveCtrl.CopyWaveData(true);
                // The start address is used as both the source and the destination offset. For
                // example, StartX 100 and EndX 300 send 200 points starting at address 100.
                m_MainWaveCtrl.AcceptWaveData(UCtrl_SubWave.MemHndl,
                    m_WaveData[m_nPage].StartX,
                    m_WaveData[m_nPage].StartX,
                    m_WaveData[m_nPage].EndX - m_WaveData[m_nPage].StartX);
            }
            // Resets the main control's undo state before the parent is told to close the dialog.
            m_MainWaveCtrl.UndoFlag = MainWaveControl.Undo.Default;
            // The parent may not have set a handler. The pressed button is passed so one handler
            // can tell OK, All OK and Cancel apart.
            if (m_CloseBtnHdr != null)
            {
                m_CloseBtnHdr.Invoke(this, (Button)sender);
            }
        }

        /// <summary>
        /// Ａｌｌ　Ｏｋボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_AllOK_Click(object sender, System.EventArgs e)
        {
            // Clears all 4096 addresses of the preview memory, so no leftover data from the
            // current page is carried into the page-by-page builds below.
            UCtrl_SubWave.ClearMemory(0, 4096);
            // Pages are built and sent in ascending index order. Each enabled page regenerates the
            // shared sub wave memory, so every page must be sent before the next one is built.
            for (int i = 0; i < m_WaveData.Length; i++)
            {
                if (m_WaveData[i].bEnable)
                {
                    // Expression pages are regenerated here as well, so every enabled page is sent
                    // from its stored parameters rather than from the current preview.
                    UCtrl_SubWave.MakeWave(m_WaveData[i], false);
                    // As in OK, StartX is both the source and the destination offset, and the
                    // length is EndX minus StartX.
                    m_MainWaveCtrl.AcceptWaveData(UCtrl_SubWave.MemHndl,
                        m_WaveData[i].StartX,
                        m_WaveData[i].StartX,
                        m_WaveData[i].EndX - m_WaveData[i].StartX);
                }
            }
            m_MainWaveCtrl.UndoFlag = MainWaveControl.Undo.Default;
            if (m_CloseBtnHdr != null)
            {
                m_CloseBtnHdr.Invoke(this, (Button)sender);
            }
        }

        /// <summary>
        /// Ｃａｎｃｅｌボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_Cancel_Click(object sender, System.EventArgs e)
        {
            // Cancel leaves m_WaveData untouched, so the pages are still there the next time the
            // control is shown. Only the constants and the marker text are reset.
            Declare.DllFunc.ClearConstant();
            // Rewrites the main control's marker text, because page navigation in this control has
            // been moving MarkPosA and MarkPosB.
            m_MainWaveCtrl.SetMarkPosText();
            if (m_CloseBtnHdr != null)
            {
                m_CloseBtnHdr.Invoke(this, (Button)sender);
            }
        }

        /// <summary>
        /// Ｃｏｍｐボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_Comp_Click(object sender, System.EventArgs e)
        {
            // Rebuilds the preview for the current page. For expression pages this is the usual
            // way to see the formula held in MathExp.
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
        }

        /// <summary>
        /// ページ移動ボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_Page_Click(object sender, System.EventArgs e)
        {
            // Stops the click from indexing the pages while m_nPage lies outside the range this
            // check allows.
            if (m_nPage < 0 || m_nPage > PageMax)
            {
                return;
            }

            int i;
            int index = -1;

            // All four buttons share this handler. The clicked button is found by comparing it
            // with the entries of Btn_Page.
            for (i = 0; i < Btn_Page.Length; i++)
            {
                if (Btn_Page[i].Equals(sender))
                {
                    index = i;
                    break;
                }
            }

            // The type is read before the page changes, so an unvisited disabled target page can
            // take on the type of the page the user just left.
            int type = (int)m_WaveData[m_nPage].WaveType;
            switch (index)
            {
                // Looks for the lowest-index enabled page. If none is enabled, m_nPage does not
                // change and the markers follow the current page.
                case 0:
                    for (i = 0; i < m_WaveData.Length; i++)
                    {
                        if (m_WaveData[i].bEnable)
                        {
                            m_nPage = i;
                            break;
                        }
                    }
                    // The markers follow the page range. For example, a page spanning 100 to 300
                    // moves A to 100 and B to 300.
                    m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;
                    m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;

                    break;
                case 1:
                    // On the first page the click does nothing: the handler returns before any
                    // redisplay.
                    if (m_nPage <= 0)
                    {
                        return;
                    }
                    m_nPage -= 1;
                    m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;
                    m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;

                    break;
                case 2:
                    // On the last page (index 199) the click returns without changes, so m_nPage
                    // never moves past the array.
                    if (m_nPage >= m_WaveData.Length - 1)
                    {
                        return;
                    }
                    m_nPage += 1;
                    m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
                    m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;
                    break;
                case 3:
                    // Scans downward for the highest-index enabled page. If none is found, m_nPage
                    // stays where it was.
                    for (i = (m_WaveData.Length - 1);
                        i >= 0;
                        i--)
                    {
                        if (m_WaveData[i].bEnable)
                        {
                            m_nPage = i;
                            break;
                        }
                    }
                    m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
                    m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;

                    break;
            }

            // お漏らし対策　予期しない波形を上書きしてしまわないように
            // 移動したページが訪れていなかったら前に選択されていた波形タイプを代入
            // An enabled page keeps its own type.
            if (!m_WaveData[m_nPage].bVisit && !m_WaveData[m_nPage].bEnable)
            {
                // The page is marked visited, so a later move onto it keeps the type chosen now
                // instead of taking on another page's type.
                m_WaveData[m_nPage].WaveType = (CreateMode)type;
                m_WaveData[m_nPage].bVisit = true;
            }
            // m_nPage must already point at the new page. DispWaveParam sets the radios and the
            // combo box, whose change handlers write back into m_WaveData[m_nPage].
            DispWaveParam();

            // Refreshes the marker text and the main picture after MarkPosA and MarkPosB were
            // moved in the switch.
            m_MainWaveCtrl.SetMarkPosText();
            m_MainWaveCtrl.PictRedraw();
            // Unlike Txt_Page_Leave, this rebuilds the preview for every wave type, including
            // expression pages.
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], true);
        }

        /// <summary>
        /// ファイルを保存ボタンがおされた時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_FileSave_Click(object sender, System.EventArgs e)
        {
            // The result is not used here, because FileSave_Create reports its own errors to the
            // user.
            FileSave_Create();
        }

        /// <summary>
        /// 開くボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_FileOpen_Click(object sender, System.EventArgs e)
        {
            // On a cancelled or failed read, the display is left as it was.
            if (!FileOpen_Create())
            {
                return;
            }
            // The page index does not change on load. The display is refilled because the file may
            // have replaced the page being shown.
            DispWaveParam();
            // The preview is regenerated from the loaded data for the current page, whatever its
            // wave type.
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
            m_MainWaveCtrl.SetMarkPosText();
        }

        /// <summary>
        /// 印刷ボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_Print_Click(object sender, System.EventArgs e)
        {
            // Counts enabled pages, because the listing prints only enabled pages and an empty
            // listing is refused with an error.
            int useNum = 0;
            for (int i = 0; i < m_WaveData.Length; i++)
            {
                if (m_WaveData[i].bEnable)
                {
                    useNum++;
                }
            }
            if (useNum == 0)
            {
                Utility.UserMessage.UserMessageBox(
                    this,
                    ErrorMsgManager.GetErrorMsg(ErrorCode.NoEnableData),
                    EnumIconType.ICON_ERROR,
                    EnumBtnType.BTN_OKONLY);
                return;
            }

            // Both the dialog and the document are disposed when printing ends. Because the
            // PrintPage handler is attached to this fresh document, handlers do not pile up across
            // clicks.
            using (PrintDialog pd = new PrintDialog())
            {
                using (System.Drawing.Printing.PrintDocument pt = new System.Drawing.Printing.PrintDocument())
                {
                    pd.Document = pt;

                    if (pd.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // Sets DataNum back to 0 so printing starts at the first line. Without this, a
                    // second print would resume where the previous one stopped.
                    m_Print.Reset();
                    // StandardPrintController prints without showing the framework's status
                    // dialog.
                    pt.PrintController = new System.Drawing.Printing.StandardPrintController();
                    // Print raises PrintPage once per sheet. The handler sets HasMorePages to ask
                    // for another sheet.
                    pt.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage);
                    pt.Print();
                }
            }
        }

        /// <summary>
        /// 印刷ページ出力処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each sheet starts drawing at the top-left corner of the margin rectangle.
            int x = e.MarginBounds.X;
            int y = e.MarginBounds.Y;

            // The listing is rebuilt on every sheet. DataNum is not reset there, so each sheet
            // continues from the first line not yet printed.
            MakePrintData(e);
            // Prints lines until the list is exhausted or the sheet is full. Lines carry their own
            // "\n" characters, but y moves down by one font height per entry.
            while (m_Print.DataNum < m_Print.PrintData.Length)
            {
                // Stops before a line that would cross the bottom margin. For example, with Bottom
                // 1000 and a font height of 14, a line at y 990 is left for the next sheet.
                if (e.MarginBounds.Bottom < y + m_Print.Font.Height)
                {
                    e.HasMorePages = true;
                    return;
                }

                // Draws the entry at the current DataNum. DataNum is advanced only after drawing,
                // so an entry is never skipped between sheets.
                e.Graphics.DrawString(m_Print.PrintData[m_Print.DataNum], m_Print.Font, m_Print.Brush, x, y);
                y += (int)m_Print.Font.GetHeight(e.Graphics);
                m_Print.DataNum += 1;
            }
            e.HasMorePages = false;
        }

        /// <summary>
        /// クリアーボタンが押された時のイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_Clear_Click(object sender, System.EventArgs e)
        {
            // Clearing a page resets its parameters and expressions but keeps its type, range and
            // enabled state. It also becomes unvisited again, so, while disabled, the next page move
            // sets its type.
            UCtrl_SubWave.ClearMemory(0, 4096);
            // A cleared page counts as unvisited again, as the existing comment notes, so
            // CheckVisit or a page move can mark it once more.
            m_WaveData[m_nPage].bVisit = false;
            // These are the constructor's defaults, plus explicit zeros for offset, phase and
            // rise/fall time.
            m_WaveData[m_nPage].Param[WaveParam.ParamAmplitude] = (double)32767 * 2;
            m_WaveData[m_nPage].Param[WaveParam.ParamOffset] = 0;
            m_WaveData[m_nPage].Param[WaveParam.ParamPeriod] = 1;
            m_WaveData[m_nPage].Param[WaveParam.ParamPhase] = 0;
            m_WaveData[m_nPage].Param[WaveParam.ParamSymmetry] = 50;
            m_WaveData[m_nPage].Param[WaveParam.ParamDuty] = 50;
            m_WaveData[m_nPage].Param[WaveParam.ParamTrtf] = 0;
            m_WaveData[m_nPage].ConstExp = "";
            m_WaveData[m_nPage].MathExp = "";

            // DispWaveParam pushes the reset values back into the text boxes. Otherwise the boxes
            // would still show the old values, and a later Leave would store them again.
            DispWaveParam();
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], true);
        }

        /// <summary>
        /// 全てクリアーボタンが押された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Btn_AllClear_Click(object sender, System.EventArgs e)
        {
            // Clears the preview memory before the pages are reset, so no leftover waveform
            // remains once every page is disabled.
            UCtrl_SubWave.ClearMemory(0, 4096);
            // Every page becomes a disabled, unvisited sine with an empty range from 0 to 0. nPage
            // is not touched and keeps the page's number.
            for (int i = 0; i < PageMax; i++)
            {
                m_WaveData[i].bEnable = false;
                m_WaveData[i].bVisit = false;
                m_WaveData[i].WaveType = CreateMode.Mode_Sin;
                m_WaveData[i].StartX = 0;
                m_WaveData[i].EndX = 0;
                m_WaveData[i].Param[WaveParam.ParamAmplitude] = (double)32767 * 2;
                m_WaveData[i].Param[WaveParam.ParamOffset] = 0;
                m_WaveData[i].Param[WaveParam.ParamPeriod] = 1;
                m_WaveData[i].Param[WaveParam.ParamPhase] = 0;
                m_WaveData[i].Param[WaveParam.ParamSymmetry] = 50;
                m_WaveData[i].Param[WaveParam.ParamDuty] = 50;
                m_WaveData[i].Param[WaveParam.ParamTrtf] = 0;
                m_WaveData[i].ConstExp = "";
                m_WaveData[i].MathExp = "";
            }
            // Returns to the first page. The markers and the display then follow its empty range.
            m_nPage = 0;
            m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
            m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;
            m_MainWaveCtrl.SetMarkPosText();
            DispWaveParam();
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
            m_MainWaveCtrl.PictRedraw();
        }

        /// <summary>
        /// キー入力時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves focus forward, and Enter with Shift alone moves it backward. Moving
            // focus fires Leave on the box, which commits the typed value.
            if (e.KeyChar == '\r')
            {
                this.ProcessTabKey((Control.ModifierKeys != Keys.Shift));
            }
        }

        /// <summary>
        /// パラメータ入力テキストボックスを抜けた時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Txt_Param_Leave(object sender, System.EventArgs e)
        {
            // All eight boxes share this handler. The box that lost focus is found by searching
            // Txt_Param for the sender.
            int index = -1;

            for (int i = 0; i < Txt_Param.Length; i++)
            {
                if (Txt_Param[i].Equals(sender))
                {
                    index = i;
                    break;
                }
            }
            // 無入力であればクリアーして終わり
            if (Txt_Param[index].TextLength < 1)
            {
                // An empty box only gets "0.000000" as text. The stored parameter keeps its
                // previous value, and no preview is rebuilt.
                Txt_Param[index].Text = "0.000000";
                return;
            }

            double dKariData;
            double dKariWidth;
            // The array index is treated as a WaveParam. Offset, amplitude and size go through
            // unit conversion, while the other parameters are parsed as plain engineering numbers.
            switch (index)
            {
                case (int)WaveParam.ParamOffset:
                    // The text is converted from display units to raw data and rounded to an
                    // integer before it is clamped.
                    dKariData = m_ArbSetting.RInt(m_ArbSetting.UnitToData(Txt_Param[index].Text));
                    // The offset is held within ±32767. For example, text that converts to 40000
                    // is stored and shown as 32767.
                    if (dKariData > 32767)
                    {
                        dKariData = 32767;
                    }
                    else if (dKariData < -32767)
                    {
                        dKariData = -32767;
                    }
                    // The box is rewritten from the clamped value with 8 digits, so it shows
                    // exactly what was stored.
                    Txt_Param[index].Text = m_ArbSetting.DataToUnit(dKariData, 8, true);
                    m_WaveData[m_nPage].Param[(WaveParam)index] = dKariData;

                    break;
                case (int)WaveParam.ParamAmplitude:
                    // The amplitude is rounded but not clamped. The extra true argument passed to
                    // both conversions marks it for amplitude handling.
                    dKariData = m_ArbSetting.RInt(m_ArbSetting.UnitToData(Txt_Param[index].Text, true));
                    Txt_Param[index].Text = m_ArbSetting.DataToUnit(dKariData, 8, true, true);
                    m_WaveData[m_nPage].Param[(WaveParam)index] = dKariData;

                    break;
                case (int)WaveParam.ParamSize:
                    // 入力された値をチェック
                    dKariWidth = m_ArbSetting.RInt(m_ArbSetting.UnitToWidth(Txt_Param[index].Text));

                    // The width may not run past address 4096. For example, with StartX 4000 the
                    // largest accepted width is 96, and 100 is rejected.
                    if (dKariWidth < 0 || dKariWidth > 4096 - m_WaveData[m_nPage].StartX)
                    {
                        // 現在のサイズを取得（StartXは先に取得しているのでコンバートできる）
                        Txt_Param[index].Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].Param[(WaveParam)index], 8, true);

                        return;
                    }
                    else
                    {
                        // The size is stored here before EndX is recomputed from it.
                        m_WaveData[m_nPage].Param[(WaveParam)index] = dKariWidth;

                        // サイズ入力に変更が合った場合 
                        // エンド位置とマークＢの位置を変更したサイズに合わせて調整
                        double Endpos;
                        // For example, StartX 1000 with a width of 500 gives an end of 1500.
                        Endpos = m_WaveData[m_nPage].StartX + dKariWidth;

                        Txt_EndX.Text = m_ArbSetting.AddrToUnit(Endpos, 11, true);

                        // EndX is read back from MarkPosB rather than taken from Endpos, so the
                        // page end and the B marker hold the same value.
                        m_MainWaveCtrl.MarkPosB = Endpos;
                        // A new size always moves the end address. The start stays where it was.
                        m_WaveData[m_nPage].EndX = m_MainWaveCtrl.MarkPosB;
                        m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
                        // The box is rewritten from the start and end addresses, so it shows the
                        // width that was actually applied.
                        Txt_Param[index].Text = m_ArbSetting.WidthToUnit(m_WaveData[m_nPage].StartX, m_WaveData[m_nPage].EndX, 8, true);
                        m_MainWaveCtrl.SetMarkPosText();
                        m_MainWaveCtrl.PictRedraw();
                    }
                    break;
                case (int)WaveParam.ParamPeriod:
                    // EngVal parses the number. Writing back ToString normalises the text to the
                    // parsed value.
                    dKariData = m_ArbSetting.EngVal(Txt_Param[index].Text);
                    Txt_Param[index].Text = dKariData.ToString();
                    m_WaveData[m_nPage].Param[(WaveParam)index] = dKariData;
                    break;
                default:
                    dKariData = m_ArbSetting.EngVal(Txt_Param[index].Text);
                    Txt_Param[index].Text = dKariData.ToString();
                    m_WaveData[m_nPage].Param[(WaveParam)index] = dKariData;
                    break;
            }

            // This runs for every accepted parameter, including on expression pages. A rejected
            // size and an empty box return before reaching it.
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
        }

        /// <summary>
        /// テキストボックスを抜けた時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Txt_StartX_Leave(object sender, System.EventArgs e)
        {
            // An empty box is left empty. Nothing is restored or stored, and the preview is not
            // touched.
            if (Txt_StartX.TextLength < 1)
            {
                return;
            }

            // Converts from display units to an address and rounds it. The range check below runs
            // on this rounded value.
            long value = m_ArbSetting.RInt(m_ArbSetting.UnitToAddr(Txt_StartX.Text));

            // Addresses from 0 to 4096 inclusive are accepted. Anything else puts the previous
            // start back in the box and changes nothing.
            if (value < 0 || value > 4096)
            {
                // Shows the stored start with 11 digits, the same format DispWaveParam uses.
                Txt_StartX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].StartX, 11, true);
                return;
            }
            else
            {
                // The new start is stored first. The end is then pulled forward if the start
                // passed it.
                m_WaveData[m_nPage].StartX = value;
                Txt_StartX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].StartX, 11, true);
                // For example, with EndX 500 a new start of 800 moves EndX to 800, which leaves a
                // width of 0.
                if (value > m_WaveData[m_nPage].EndX)
                {
                    m_WaveData[m_nPage].EndX = m_WaveData[m_nPage].StartX;
                    Txt_EndX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].EndX, 11, true);
                }
                // The width is taken after any end adjustment and stored as the size parameter.
                double width = m_WaveData[m_nPage].EndX - m_WaveData[m_nPage].StartX;
                if (width < 0)
                {
                    m_WaveData[m_nPage].EndX = m_WaveData[m_nPage].StartX;
                    Txt_EndX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].EndX, 11, true);
                }
                // The width text goes into the second parameter box, computed from the stored
                // start and end.
                Txt_Param[1].Text = m_ArbSetting.WidthToUnit(m_WaveData[m_nPage].StartX, m_WaveData[m_nPage].EndX, 8, true);
                m_WaveData[m_nPage].Param[WaveParam.ParamSize] = width;

                // MimeTypeにかかわるためこちらも変更禁止
                CheckVisit();

                // The markers are moved to the adjusted range and the main picture is redrawn.
                m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;
                m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
                m_MainWaveCtrl.SetMarkPosText();
                m_MainWaveCtrl.PictRedraw();
            }
            // Expression pages are not rebuilt on a range change. OK and Comp rebuild them from
            // the formula.
            if (m_WaveData[m_nPage].WaveType != CreateMode.Mode_Expression)
            {
                UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
            }
        }

        /// <summary>
        /// エンドＸ位置を入力した後処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Txt_EndX_Leave(object sender, System.EventArgs e)
        {
            // Same flow as the start box, with the roles reversed: an empty box is ignored.
            if (Txt_EndX.TextLength < 1)
            {
                return;
            }

            // The value is rounded, and an address outside 0 to 4096 restores the previous end.
            long value = m_ArbSetting.RInt(m_ArbSetting.UnitToAddr(Txt_EndX.Text));

            if (value < 0 || value > 4096)
            {
                Txt_EndX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].EndX, 11, true);
                return;
            }
            else
            {
                m_WaveData[m_nPage].EndX = value;
                Txt_EndX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].EndX, 11, true);
                // An end before the start pulls the start back. For example, StartX 1000 with a
                // new end of 600 moves the start to 600.
                if (value < m_WaveData[m_nPage].StartX)
                {
                    m_WaveData[m_nPage].StartX = m_WaveData[m_nPage].EndX;
                    Txt_StartX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].StartX, 11, true);
                }
                double width = m_WaveData[m_nPage].EndX - m_WaveData[m_nPage].StartX;
                if (width < 0)
                {
                    m_WaveData[m_nPage].StartX = m_WaveData[m_nPage].EndX;
                    Txt_StartX.Text = m_ArbSetting.AddrToUnit(m_WaveData[m_nPage].StartX, 11, true);
                }
                // The width box and the size parameter are updated from the adjusted pair, as in
                // the start handler.
                Txt_Param[1].Text = m_ArbSetting.WidthToUnit(m_WaveData[m_nPage].StartX, m_WaveData[m_nPage].EndX, 8, true);
                m_WaveData[m_nPage].Param[WaveParam.ParamSize] = width;
                
                // MimeTypeにかかわるためこちらも変更禁止
                CheckVisit();

                m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
                m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;
                m_MainWaveCtrl.SetMarkPosText();
                m_MainWaveCtrl.PictRedraw();
            }
            // As with the start box, expression pages keep their preview until OK or Comp.
            if (m_WaveData[m_nPage].WaveType != CreateMode.Mode_Expression)
            {
                UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
            }
        }

        /// <summary>
        /// 定数抽出部分のテキストボックスを抜けた時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Txt_Const_Leave(object sender, System.EventArgs e)
        {
            // The constant text is saved only when focus leaves the box, with surrounding spaces
            // trimmed. No preview is rebuilt.
            m_WaveData[m_nPage].ConstExp = Txt_Const.Text.Trim();
        }

        /// <summary>
        /// 式入力部分のテキストボックスを抜けた時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Txt_Expr_Leave(object sender, System.EventArgs e)
        {
            // The formula is stored trimmed. OK and Comp read it from here, so it must be
            // committed before they run.
            m_WaveData[m_nPage].MathExp = Txt_Expr.Text.Trim();
        }

        /// <summary>
        /// ページ位置が変更された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Txt_Page_Leave(object sender, System.EventArgs e)
        {
            // An empty box is ignored and the current page stays.
            if (Txt_Page.TextLength < 1)
            {
                return;
            }

            int nInputPage;
            // Text that is not an integer restores the current page number and leaves m_nPage
            // unchanged.
            if (!int.TryParse(Txt_Page.Text, out nInputPage))
            {
                Txt_Page.Text = m_WaveData[m_nPage].nPage.ToString();
                return;
            }
            // The 1-based number typed by the user becomes an array index.
            m_nPage = nInputPage - 1;

            // Out-of-range numbers are clamped rather than rejected. For example, 250 goes to
            // index 199 (page 200), and 0 or a negative number goes to index 0.
            if (m_nPage >= m_WaveData.Length)
            {
                m_nPage = m_WaveData.Length - 1;
            }
            else if (m_nPage < 0)
            {
                m_nPage = 0;
            }

            // Unlike the page buttons, this path neither marks the page visited nor hands it the
            // previous page's type.
            DispWaveParam();
            m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
            m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;
            m_MainWaveCtrl.SetMarkPosText();
            m_MainWaveCtrl.PictRedraw();

            // Expression pages are not regenerated on arrival, matching the range handlers.
            if (m_WaveData[m_nPage].WaveType != CreateMode.Mode_Expression)
            {
                UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], false);
            }
        }

        /// <summary>
        /// 波形有効切り替えチェックボックスが変更されたときの処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Radio_Enable_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes to whatever page m_nPage points at. Code that changes the radios has to
            // update m_nPage first.
            if (Radio_Enable.Checked)
            {
                m_WaveData[m_nPage].bEnable = true;
            }
            else
            {
                m_WaveData[m_nPage].bEnable = false;
            }
        }

        /// <summary>
        /// 波形タイプスイッチの処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void Cmb_WaveType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The items are used in list order as CreateMode values, so the resource item order
            // has to match the enum.
            m_WaveData[m_nPage].WaveType = (CreateMode)Cmb_WaveType.SelectedIndex;
            // Expression pages show the formula group in place of the numeric parameter group.
            if (m_WaveData[m_nPage].WaveType == CreateMode.Mode_Expression)
            {
                Grp_Param.Visible = false;
                Grp_Expr.Visible = true;
            }
            else
            {
                Grp_Param.Visible = true;
                Grp_Expr.Visible = false;
            }
            // Each case sets which parameter rows are visible. Text boxes and labels are toggled
            // in pairs, using the same (int)WaveParam index into both arrays.
            switch (m_WaveData[m_nPage].WaveType)
            {
                // A sine uses amplitude, offset, size, period and phase.
                case CreateMode.Mode_Sin:
                    Txt_Param[(int)WaveParam.ParamAmplitude].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamAmplitude].Visible = true;

                    Txt_Param[(int)WaveParam.ParamOffset].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamOffset].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSize].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamSize].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPeriod].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamPeriod].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPhase].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamPhase].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSymmetry].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamSymmetry].Visible = false;

                    Txt_Param[(int)WaveParam.ParamDuty].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamDuty].Visible = false;

                    Txt_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    break;
                // A triangle uses the sine's rows plus symmetry.
                case CreateMode.Mode_Triangle:
                    Txt_Param[(int)WaveParam.ParamAmplitude].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamAmplitude].Visible = true;

                    Txt_Param[(int)WaveParam.ParamOffset].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamOffset].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSize].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamSize].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPeriod].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamPeriod].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPhase].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamPhase].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSymmetry].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamSymmetry].Visible = true;

                    Txt_Param[(int)WaveParam.ParamDuty].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamDuty].Visible = false;

                    Txt_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    break;
                // A square uses the sine's rows plus duty and rise/fall time, but not symmetry.
                case CreateMode.Mode_Square:
                    Txt_Param[(int)WaveParam.ParamAmplitude].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamAmplitude].Visible = true;

                    Txt_Param[(int)WaveParam.ParamOffset].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamOffset].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSize].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamSize].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPeriod].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamPeriod].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPhase].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamPhase].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSymmetry].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamSymmetry].Visible = false;

                    Txt_Param[(int)WaveParam.ParamDuty].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamDuty].Visible = true;

                    Txt_Param[(int)WaveParam.ParamTrtf].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamTrtf].Visible = true;
                    break;
                // Noise uses only amplitude, offset and size.
                case CreateMode.Mode_Noise:
                    Txt_Param[(int)WaveParam.ParamAmplitude].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamAmplitude].Visible = true;

                    Txt_Param[(int)WaveParam.ParamOffset].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamOffset].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSize].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamSize].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPeriod].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamPeriod].Visible = false;

                    Txt_Param[(int)WaveParam.ParamPhase].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamPhase].Visible = false;

                    Txt_Param[(int)WaveParam.ParamSymmetry].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamSymmetry].Visible = false;

                    Txt_Param[(int)WaveParam.ParamDuty].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamDuty].Visible = false;

                    Txt_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    break;
                // DC uses only offset and size, and hides amplitude as well.
                case CreateMode.Mode_DC:
                    Txt_Param[(int)WaveParam.ParamAmplitude].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamAmplitude].Visible = false;

                    Txt_Param[(int)WaveParam.ParamOffset].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamOffset].Visible = true;

                    Txt_Param[(int)WaveParam.ParamSize].Visible = true;
                    Lbl_Param[(int)WaveParam.ParamSize].Visible = true;

                    Txt_Param[(int)WaveParam.ParamPeriod].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamPeriod].Visible = false;

                    Txt_Param[(int)WaveParam.ParamPhase].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamPhase].Visible = false;

                    Txt_Param[(int)WaveParam.ParamSymmetry].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamSymmetry].Visible = false;

                    Txt_Param[(int)WaveParam.ParamDuty].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamDuty].Visible = false;

                    Txt_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    Lbl_Param[(int)WaveParam.ParamTrtf].Visible = false;
                    break;
            }
            // Changing the type counts as a visit, so later page moves do not overwrite the chosen
            // type.
            CheckVisit();
            // Called on every index change, including changes made in code by DispWaveParam and
            // InitAllParam.
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], true);
        }

        /// <summary>
        /// 表示状態が変更された時の処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント</param>
        private void UCtrlCreate_VisibleChanged(object sender, System.EventArgs e)
        {
            // Before SetReference has run there is nothing to initialise against, so showing the
            // control does nothing.
            if (m_ArbSetting == null || m_MainWaveCtrl == null)
            {
                return;
            }
            // Hiding the control keeps all page data. Only becoming visible re-initialises.
            if (this.Visible == false)
            {
                return;
            }
            // Runs each time the control is shown again, so the start page and the markers are
            // rechosen on every opening.
            InitAllParam();
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 波形作成のファイル読み込み処理
        /// </summary>
        /// <returns>しょり結果</returns>
        public bool FileOpen_Create()
        {
            // ----- ローカル変数宣言 ------------------------------------------

            string strFileName = "";
            // ----- 処理 ------------------------------------------------------

            // ファイルダイアログのインスタンスを生成
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // The default name is the text before the first dot. For example, "wave.txt"
                // offers "wave".
                ofd.FileName = FileName.Split('.')[0];

                // [ファイルの種類] に表示される選択肢を指定する
                ofd.Filter = UCtrlCreate_Res.FILE_FILTER_TEXT;

                // ダイアログを表示する
                if (ofd.ShowDialog(this) != DialogResult.OK)
                {
                    // Cancelling the dialog leaves the pages and FileName unchanged.
                    return false;
                }
                strFileName = ofd.FileName;
            }

            // The handle starts as zero, so the catch block can tell whether there is anything to
            // close.
            IntPtr handle = IntPtr.Zero;
            try
            {
                // The file is opened read-only, may be read by others at the same time, and must
                // already exist.
                handle = DllFunc.CreateFile(
                    strFileName,
                    DllFunc.DesiredAccess.GENERIC_READ,
                    DllFunc.ShareMode.FILE_SHARE_READ,
                    0,
                    DllFunc.CreationDisposition.OPEN_EXISTING,
                    DllFunc.FlagsAndAttributes.FILE_ATTRIBUTE_NORMAL,
                    System.IntPtr.Zero);

                // A value of -1 from the open call means failure. The user sees the read error and
                // nothing is changed.
                if (handle.ToInt32() == -1)
                {
                    Utility.UserMessage.UserMessageBox(
                        this,
                        ErrorMsgManager.GetErrorMsg(ErrorCode.FileReadFailer),
                        EnumIconType.ICON_ERROR,
                        EnumBtnType.BTN_OKONLY);
                    return false;
                }

                #region ヘッダー部の解析
                // The header values start as NaN, so a header that reads without error but leaves
                // any of them unset is still rejected below.
                double dFileX0 = double.NaN;
                double dFileX1 = double.NaN;
                double dFileY0 = double.NaN;
                double dFileY1 = double.NaN;

                // ファイルヘッダー部の解析
                if (DllFunc.ReadWaveListHeader(handle, ref dFileX0, ref dFileX1
                                                , ref dFileY0, ref dFileY1) < 0)
                {
                    // Every error exit closes the handle first, then reports the read error and
                    // returns false.
                    if (handle != System.IntPtr.Zero)
                    {
                        DllFunc.CloseHandle(handle);
                        handle = System.IntPtr.Zero;
                    }

                    Utility.UserMessage.UserMessageBox(
                        this,
                        ErrorMsgManager.GetErrorMsg(ErrorCode.FileReadFailer),
                        EnumIconType.ICON_ERROR,
                        EnumBtnType.BTN_OKONLY);
                    return false;
                }
                else if (double.IsNaN(dFileX0) ||
                        double.IsNaN(dFileX1) ||
                        double.IsNaN(dFileY0) ||
                        double.IsNaN(dFileY1))
                {
                    // All four header values are needed as spans for the conversions below, so a
                    // missing value ends the load.
                    if (handle != System.IntPtr.Zero)
                    {
                        DllFunc.CloseHandle(handle);
                        handle = System.IntPtr.Zero;
                    }
                    Utility.UserMessage.UserMessageBox(
                        this,
                        ErrorMsgManager.GetErrorMsg(ErrorCode.FileReadFailer),
                        EnumIconType.ICON_ERROR,
                        EnumBtnType.BTN_OKONLY);
                    return false;
                }
                #endregion
                #region データ部の解析
                // 読み込みデータを格納
                TypeWaveData tWaveData = new TypeWaveData();
                // One scratch record receives each file record before it is copied into the page
                // array.
                tWaveData.ResetParam();
                StringBuilder ConstExp = new StringBuilder(512);
                StringBuilder MathExp = new StringBuilder(1024);
                int iIndex;
                // The type is read as an integer first, then cast to CreateMode for the target
                // page.
                int iKariType = 0;
                bool bReaded = false;

                // Reads records until the call returns something other than 1. The reference to
                // element 0 of Param.Arry is where the record's parameters are read into.
                while (DllFunc.ReadOneWaveList(handle, ref tWaveData.nPage,
                                            ref iKariType, ref tWaveData.StartX,
                                            ref tWaveData.EndX, ref tWaveData.Param.Arry[0],
                                            ConstExp, MathExp) == 1)
                {
                    // File records carry 1-based page numbers, which are turned into array indexes
                    // here.
                    iIndex = tWaveData.nPage - 1;
                    // A page listed in the file is overwritten. Pages the file does not list keep
                    // their current contents and their enabled state.
                    m_WaveData[iIndex].WaveType = (CreateMode)iKariType;
                    m_WaveData[iIndex].bEnable = true;
                    m_WaveData[iIndex].bVisit = true;
                    // Addresses are converted from file X units using the header span. Start, end
                    // and size all use FileUnitToAddr.
                    m_WaveData[iIndex].StartX = FileUnitToAddr(
                                                    tWaveData.StartX,
                                                    dFileX0,
                                                    dFileX1);
                    m_WaveData[iIndex].EndX = FileUnitToAddr(
                                                    tWaveData.EndX,
                                                    dFileX0,
                                                    dFileX1);
                    // The amplitude is converted as a data span through FileUnitToData. The offset
                    // is copied as stored, matching FileSave_Create, which writes the offset
                    // without conversion.
                    m_WaveData[iIndex].Param[WaveParam.ParamAmplitude] = FileUnitToData(
                                                    tWaveData.Param[WaveParam.ParamAmplitude],
                                                    dFileY0,
                                                    dFileY1);
                    m_WaveData[iIndex].Param[WaveParam.ParamSize] = FileUnitToAddr(
                                                    tWaveData.Param[WaveParam.ParamSize],
                                                    dFileX0,
                                                    dFileX1);
                    // These parameters are stored in the file exactly as held in memory, so they
                    // are copied without conversion.
                    m_WaveData[iIndex].Param[WaveParam.ParamOffset] = tWaveData.Param[WaveParam.ParamOffset];
                    m_WaveData[iIndex].Param[WaveParam.ParamPeriod] = tWaveData.Param[WaveParam.ParamPeriod];
                    m_WaveData[iIndex].Param[WaveParam.ParamPhase] = tWaveData.Param[WaveParam.ParamPhase];
                    m_WaveData[iIndex].Param[WaveParam.ParamSymmetry] = tWaveData.Param[WaveParam.ParamSymmetry];
                    m_WaveData[iIndex].Param[WaveParam.ParamDuty] = tWaveData.Param[WaveParam.ParamDuty];
                    m_WaveData[iIndex].Param[WaveParam.ParamTrtf] = tWaveData.Param[WaveParam.ParamTrtf];
                    m_WaveData[iIndex].ConstExp = ConstExp.ToString();
                    m_WaveData[iIndex].MathExp = MathExp.ToString();
                    // Clears the scratch record, so nothing from this record is carried into the
                    // next one.
                    tWaveData.Reset();
                    bReaded = true;
                }

                // Closes the file after the last record, before deciding whether anything was
                // read.
                DllFunc.CloseHandle(handle);
                handle = System.IntPtr.Zero;
                // A file with a valid header but no records counts as a failure, even though no
                // page was changed.
                if (!bReaded)
                {
                    Utility.UserMessage.UserMessageBox(
                        this,
                        ErrorMsgManager.GetErrorMsg(ErrorCode.FileReadFailer),
                        EnumIconType.ICON_ERROR,
                        EnumBtnType.BTN_OKONLY);
                    return false;
                }
                #endregion
            }
            catch
            {
                // Any exception while reading closes the handle and returns false without a
                // message. Pages loaded before the exception keep their new values.
                if (handle != System.IntPtr.Zero)
                {
                    DllFunc.CloseHandle(handle);
                    handle = System.IntPtr.Zero;
                }
                return false;
            }

            // The current page index stays as it was. Only the markers move, to that page's range
            // as it stands after loading.
            m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
            m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;

            // The full chosen path is recorded only after a successful load.
            FileName = strFileName;

            return true;
        }

        /// <summary>
        /// 波形作成のファイル書き込み処理
        /// </summary>
        /// <returns>しょり結果</returns>
        public bool FileSave_Create()
        {
            // The descriptions are indexed by (int)WaveType, so the order must follow CreateMode.
            string[] FileModeDescription = new string[] { UCtrlCreate_Res.CrtWaveType00,
					                                        UCtrlCreate_Res.CrtWaveType01,
					                                        UCtrlCreate_Res.CrtWaveType02,
					                                        UCtrlCreate_Res.CrtWaveType03,
					                                        UCtrlCreate_Res.CrtWaveType04,
					                                        UCtrlCreate_Res.CrtWaveType05
                                                        };

            // The names are indexed by parameter number 0 to 7 and written after each value. The
            // leading tabs separate the value from its name.
            string[] FileParamNames = new string[] { "\t\t" + UCtrlCreate_Res.CrtFileParam05,
				                                        "\t\t" + UCtrlCreate_Res.CrtFileParam06,
				                                        "\t\t" + UCtrlCreate_Res.CrtFileParam07,
				                                        "\t\t" + UCtrlCreate_Res.CrtFileParam08,
				                                        "\t\t" + UCtrlCreate_Res.CrtFileParam09,
				                                        "\t\t" + UCtrlCreate_Res.CrtFileParam10,
				                                        "\t\t" + UCtrlCreate_Res.CrtFileParam11,
				                                        "\t\t" + UCtrlCreate_Res.CrtFileParam12};

            // Indexed by (int)UnitTypeX and (int)UnitTypeY, so each unit type must map to 0, 1 or
            // 2.
            string[] FileUnitsX = { UCtrlCreate_Res.UnitNameX00,
				                     UCtrlCreate_Res.UnitNameX01,
				                     UCtrlCreate_Res.UnitNameX02};

            string[] FileUnitsY = { UCtrlCreate_Res.UnitNameY00,
				                     UCtrlCreate_Res.UnitNameY01,
				                     UCtrlCreate_Res.UnitNameY02};
            #region 文字チェック
            // With no enabled pages there is nothing to save. The user is told, and no dialog is
            // opened.
            int useNum = 0;
            for (int i = 0; i < m_WaveData.Length; i++)
            {
                if (m_WaveData[i].bEnable)
                {
                    useNum++;
                }
            }
            if (useNum == 0)
            {
                Utility.UserMessage.UserMessageBox(
                    this,
                    ErrorMsgManager.GetErrorMsg(ErrorCode.NoEnableData),
                    EnumIconType.ICON_ERROR,
                    EnumBtnType.BTN_OKONLY);
                return false;
            }
            #endregion

            string strFileName = "";
            // ファイルダイアログのインスタンスを生成
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                // Offers the current name without its extension, as the open dialog does.
                sfd.FileName = FileName.Split('.')[0];

                // [ファイルの種類] に表示される選択肢を指定する
                sfd.Filter = UCtrlCreate_Res.FILE_FILTER_TEXT;

                // ダイアログを表示する
                if (sfd.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }

                strFileName = sfd.FileName;
            }

            string strBuf = "";
            // A single scratch record is reused for every page. Each saved field is overwritten
            // before it is written.
            TypeWaveData tWaveData = new TypeWaveData();
            tWaveData.ResetParam();

            try
            {
                // The StreamWriter constructor creates the file or overwrites an existing one at
                // that path.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strFileName))
                {
                    strBuf = UCtrlCreate_Res.CrtFileHeader00;
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader01;
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader02;
                    sw.WriteLine(strBuf);
                    // The X section of the header records the current X unit and unit type.
                    strBuf = UCtrlCreate_Res.CrtFileHeader03 + "\t" + m_ArbSetting.CurrentUnitX;
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader04 + "\t" + FileUnitsX[(int)m_ArbSetting.UnitTypeX];
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader05;
                    sw.WriteLine(strBuf);
                    // The X range is written as the addresses 0 and 4096 in current units. Loading
                    // uses the header's two X values as the span for FileUnitToAddr.
                    strBuf = (UCtrlCreate_Res.CrtFileHeader06 +
                                "\t" +
                                m_ArbSetting.AddrToUnit(0, 0, false) +
                                "," +
                                m_ArbSetting.AddrToUnit(4096, 0, false));
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader07;
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader03 + "\t" + m_ArbSetting.CurrentUnitY;
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader04 + "\t" + FileUnitsY[(int)m_ArbSetting.UnitTypeY];
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader05;
                    sw.WriteLine(strBuf);
                    // The Y range is written as data -32767 and 32767 in current units. Loading
                    // uses the header's two Y values as the span for FileUnitToData.
                    strBuf = (UCtrlCreate_Res.CrtFileHeader08 +
                                "\t" +
                                m_ArbSetting.DataToUnit(-32767, 0, false) +
                                "," +
                                m_ArbSetting.DataToUnit(32767, 0, false));
                    sw.WriteLine(strBuf);
                    strBuf = UCtrlCreate_Res.CrtFileHeader00;
                    sw.WriteLine(strBuf);

                    // Only enabled pages are written, in ascending order. Each one becomes a block
                    // that starts with the record header and ends with the separator.
                    for (int i = 0; i < WaveList.Length; i++)
                    {
                        if (WaveList[i].bEnable)
                        {
                            // Addresses are written in current X units with no rounding digits.
                            // The text is parsed back into a double before it is written.
                            tWaveData.StartX = double.Parse(m_ArbSetting.AddrToUnit(m_WaveData[i].StartX, 0, false));
                            tWaveData.EndX = double.Parse(m_ArbSetting.AddrToUnit(m_WaveData[i].EndX, 0, false));
                            tWaveData.WaveType = m_WaveData[i].WaveType;
                            // The offset is written as raw data, unlike the amplitude, and loading
                            // copies it back unchanged.
                            tWaveData.Param[WaveParam.ParamOffset] = m_WaveData[i].Param[WaveParam.ParamOffset];
                            // The amplitude goes through the same amplitude-flagged conversion
                            // used for display, and is parsed back into a double.
                            tWaveData.Param[WaveParam.ParamAmplitude] = double.Parse(
                                m_ArbSetting.DataToUnit(m_WaveData[i].Param[WaveParam.ParamAmplitude], 0, false, true));
                            tWaveData.Param[WaveParam.ParamSize] = double.Parse(
                                m_ArbSetting.AddrToUnit(m_WaveData[i].Param[WaveParam.ParamSize], 0, false));
                            tWaveData.Param[WaveParam.ParamPeriod] = m_WaveData[i].Param[WaveParam.ParamPeriod];
                            tWaveData.Param[WaveParam.ParamPhase] = m_WaveData[i].Param[WaveParam.ParamPhase];
                            tWaveData.Param[WaveParam.ParamSymmetry] = m_WaveData[i].Param[WaveParam.ParamSymmetry];
                            tWaveData.Param[WaveParam.ParamDuty] = m_WaveData[i].Param[WaveParam.ParamDuty];
                            tWaveData.Param[WaveParam.ParamTrtf] = m_WaveData[i].Param[WaveParam.ParamTrtf];
                            tWaveData.ConstExp = m_WaveData[i].ConstExp;
                            tWaveData.MathExp = m_WaveData[i].MathExp;

                            strBuf = UCtrlCreate_Res.CrtFileParam00;
                            sw.WriteLine(strBuf);

                            // The page number is written 1-based, as the loader expects.
                            strBuf = (i + 1).ToString() + "\t\t" + UCtrlCreate_Res.CrtFileParam01;
                            sw.WriteLine(strBuf);

                            // The type is written as its enum integer, followed by a readable
                            // description.
                            strBuf = ((int)tWaveData.WaveType).ToString() + "\t\t" + UCtrlCreate_Res.CrtFileParam02 + "\t" + FileModeDescription[(int)WaveList[i].WaveType];
                            sw.WriteLine(strBuf);
                            strBuf = tWaveData.StartX.ToString() + "\t\t" + UCtrlCreate_Res.CrtFileParam03;
                            sw.WriteLine(strBuf);
                            strBuf = tWaveData.EndX.ToString() + "\t\t" + UCtrlCreate_Res.CrtFileParam04;
                            sw.WriteLine(strBuf);
                            // All eight parameters are written in WaveParam order, even those
                            // hidden for the page's type.
                            for (int j = 0; j < 8; j++)
                            {
                                strBuf = tWaveData.Param[(WaveParam)j].ToString() + FileParamNames[j];
                                sw.WriteLine(strBuf);
                            }

                            strBuf = ("\t\t" + UCtrlCreate_Res.CrtFileParam13);
                            sw.WriteLine(strBuf);
                            // All spaces are removed, not only the outer ones. An empty formula
                            // writes a placeholder line, so every record keeps the same number of
                            // lines.
                            strBuf = tWaveData.MathExp.Replace(" ", "");
                            if (strBuf == "")
                            {
                                strBuf = UCtrlCreate_Res.CrtFileParam15;
                            }
                            sw.WriteLine(strBuf);

                            strBuf = ("\t\t" + UCtrlCreate_Res.CrtFileParam14);
                            sw.WriteLine(strBuf);
                            // The constant text gets the same treatment. Line breaks typed in the
                            // box are written as they are.
                            strBuf = tWaveData.ConstExp.Replace(" ", "");
                            if (strBuf == "")
                            {
                                strBuf = UCtrlCreate_Res.CrtFileParam15;
                            }
                            sw.WriteLine(strBuf);

                            // The closing line of each record, followed by the header separator
                            // before the next block.
                            strBuf = UCtrlCreate_Res.CrtFileParam16;
                            sw.WriteLine(strBuf);

                            strBuf = UCtrlCreate_Res.CrtFileHeader09;
                            sw.WriteLine(strBuf);
                        }
                    }
                }
            }
            catch
            {
                // Any write or parse failure shows the write error and returns false, and FileName
                // is not updated. The file may already be partly written.
                Utility.UserMessage.UserMessageBox(
                    this,
                    ErrorMsgManager.GetErrorMsg(ErrorCode.FileWriteFailer),
                    EnumIconType.ICON_ERROR,
                    EnumBtnType.BTN_OKONLY);
                return false;
            }

            // ファイル名記録
            FileName = strFileName;
            return true;
        }

        /// <summary>
        /// 参照クラスを登録
        /// </summary>
        public void SetReference(ArbSetting ArbSet,UCtrlMainWave WaveCtrl)
        {
            // Must be called before the control is shown. The visibility handler and nearly every
            // edit use these two references.
            m_ArbSetting = ArbSet;
            m_MainWaveCtrl = WaveCtrl;
            // The sub wave control gets the same settings, so its preview uses the units shown
            // here.
            UCtrl_SubWave.SetReference(m_ArbSetting);
        }

        #endregion

        #region プライベートメソッド
        /// <summary>
        /// コントロールが開いた時の初期設定
        /// </summary>
        private void InitAllParam()
        {
            // Without the main control there are no markers to read or set.
            if (m_MainWaveCtrl == null)
            {
                return;
            }
            bool bEnableMode = false;
            // m_nPage itself is the loop counter, so the loop leaves it on the first enabled page.
            for (m_nPage = 0; m_nPage < m_WaveData.Length; m_nPage++)
            {
                if (m_WaveData[m_nPage].bEnable)
                {
                    bEnableMode = true;
                    break;
                }
            }
            // When no page is enabled, the loop ends with m_nPage at 200. It is set back to 0
            // here.
            if (!bEnableMode)
            {
                m_nPage = 0;
                // On a first opening, page 1 takes the main control's current A to B range and is
                // enabled.
                m_WaveData[m_nPage].StartX = m_MainWaveCtrl.MarkPosA;
                m_WaveData[m_nPage].EndX = m_MainWaveCtrl.MarkPosB;
                // The size comes from the main control's marker width, not from B minus A.
                m_WaveData[m_nPage].Param[WaveParam.ParamSize] = m_MainWaveCtrl.MarkWidth;
                m_WaveData[m_nPage].bEnable = true;
            }
            // Must come after m_nPage is settled, because the radios and the combo box it sets
            // write back into that page.
            DispWaveParam();

            // Repeats what DispWaveParam has just set. The change handlers store the same enable
            // value again.
            Radio_Enable.Checked = m_WaveData[m_nPage].bEnable;
            Radio_Disable.Checked = !m_WaveData[m_nPage].bEnable;
            
            // Changing the index calls the type handler, which refreshes the preview. The group
            // switch below covers the case where the index does not change.
            Cmb_WaveType.SelectedIndex = (int)m_WaveData[m_nPage].WaveType;

            if (m_WaveData[m_nPage].WaveType == CreateMode.Mode_Expression)
            {
                Grp_Param.Visible = false;
                Grp_Expr.Visible = true;
            }
            else
            {
                Grp_Param.Visible = true;
                Grp_Expr.Visible = false;
            }

            // The main markers are moved to the chosen page's range.
            m_MainWaveCtrl.MarkPosA = m_WaveData[m_nPage].StartX;
            m_MainWaveCtrl.MarkPosB = m_WaveData[m_nPage].EndX;

            // The Y axis labels show data 32767, -32767 and 0 in current units.
            Lbl_MaxY.Text = m_ArbSetting.DataToUnit(32767, 8, true);
            Lbl_MinY.Text = m_ArbSetting.DataToUnit(-32767, 8, true);

            double dOffsetPoint = 0;
            Lbl_CenterY.Text = m_ArbSetting.DataToUnit(dOffsetPoint, 8, true);

            // The preview is rebuilt for the chosen page whatever its wave type, and the marker
            // text is then refreshed.
            UCtrl_SubWave.MakeWave(m_WaveData[m_nPage], true);

            m_MainWaveCtrl.SetMarkPosText();
        }

        /// <summary>
        /// パラメータを表示させる
        /// </summary>
        private void DispWaveParam()
        {
            // Amplitude, offset, size and addresses are converted to display units. The other
            // parameters are shown as plain numbers.
            Txt_Param[(int)WaveParam.ParamAmplitude].Text = m_ArbSetting.DataToUnit(
                        m_WaveData[m_nPage].Param[WaveParam.ParamAmplitude],
                        8,
                        true,
                        true);
            Txt_Param[(int)WaveParam.ParamOffset].Text = m_ArbSetting.DataToUnit(
                        m_WaveData[m_nPage].Param[WaveParam.ParamOffset],
                        8,
                        true);
            // The size box is computed from the start and end addresses, not from the stored size
            // parameter.
            Txt_Param[(int)WaveParam.ParamSize].Text = m_ArbSetting.WidthToUnit(
                        m_WaveData[m_nPage].StartX,
                        m_WaveData[m_nPage].EndX,
                        8,
                        true);
            // Period, phase, symmetry, duty and rise/fall time are shown with default double
            // formatting.
            Txt_Param[(int)WaveParam.ParamPeriod].Text =
                        m_WaveData[m_nPage].Param[WaveParam.ParamPeriod].ToString();
            Txt_Param[(int)WaveParam.ParamPhase].Text =
                        m_WaveData[m_nPage].Param[WaveParam.ParamPhase].ToString();
            Txt_Param[(int)WaveParam.ParamSymmetry].Text =
                        m_WaveData[m_nPage].Param[WaveParam.ParamSymmetry].ToString();
            Txt_Param[(int)WaveParam.ParamDuty].Text =
                        m_WaveData[m_nPage].Param[WaveParam.ParamDuty].ToString();
            Txt_Param[(int)WaveParam.ParamTrtf].Text =
                        m_WaveData[m_nPage].Param[WaveParam.ParamTrtf].ToString();
            Txt_StartX.Text = m_ArbSetting.AddrToUnit(
                        m_WaveData[m_nPage].StartX,
                        11,
                        true);
            Txt_EndX.Text = m_ArbSetting.AddrToUnit(
                        m_WaveData[m_nPage].EndX,
                        11,
                        true);
            // Shows the 1-based page number, which Txt_Page_Leave reads back.
            Txt_Page.Text = m_WaveData[m_nPage].nPage.ToString();
            Txt_Const.Text = m_WaveData[m_nPage].ConstExp;
            Txt_Expr.Text = m_WaveData[m_nPage].MathExp;
            // Setting the radios and then the combo box last can call their change handlers. Those
            // handlers write into m_WaveData[m_nPage] and may rebuild the preview.
            Radio_Enable.Checked = m_WaveData[m_nPage].bEnable;
            Radio_Disable.Checked = !m_WaveData[m_nPage].bEnable;
            // Text assignments above do not fire Leave, so the page's values are shown without
            // being parsed and stored again.
            Cmb_WaveType.SelectedIndex = (int)m_WaveData[m_nPage].WaveType;
        }

        /// <summary>
        /// お漏らし対策
        /// 訪れたページだけ波形を作成しないと下のページが作られてしまうのでここではじく
        /// 式が入力されているページの場合はチェックしない
        /// </summary>
        private void CheckVisit()
        {
            // Only a page that is neither visited nor enabled gets marked. Once marked, page
            // navigation no longer gives it the previous page's type.
            if(!m_WaveData[m_nPage].bVisit && !m_WaveData[m_nPage].bEnable)
            {
                m_WaveData[m_nPage].bVisit = true;
            }
        }

        /// <summary>
        /// 印刷データ作成
        /// </summary>
        private void MakePrintData(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each string added is one entry that pd_PrintPage draws. Embedded "\n" characters are
            // not separate entries.
            List<string> DataArray = new List<string>();
            int i, j;
            string strBuf;
            string[] FileModeDescription = new string[] { UCtrlCreate_Res.CrtWaveType00,
				                                            UCtrlCreate_Res.CrtWaveType01,
				                                            UCtrlCreate_Res.CrtWaveType02,
				                                            UCtrlCreate_Res.CrtWaveType03,
				                                            UCtrlCreate_Res.CrtWaveType04,
				                                            UCtrlCreate_Res.CrtWaveType05};
            string[] FileUnitsX = { UCtrlCreate_Res.UnitNameX00,
				                     UCtrlCreate_Res.UnitNameX01,
				                     UCtrlCreate_Res.UnitNameX02};

            string[] FileUnitsY = { UCtrlCreate_Res.UnitNameY00,
				                     UCtrlCreate_Res.UnitNameY01,
				                     UCtrlCreate_Res.UnitNameY02};

            // The header follows the file header layout, with extra tabs to line up the printed
            // columns.
            strBuf = UCtrlCreate_Res.CrtFileHeader00 + "\n";
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader01 + "\n\n";
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader02 + "\n";
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader03 + "\t\t\t" +
                                                m_ArbSetting.CurrentUnitX + "\n";
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader04 + "\t\t" +
                                                FileUnitsX[(int)m_ArbSetting.UnitTypeX] + "\n";
            DataArray.Add(strBuf);
            // The X range shows addresses 0 and 4096 with trailing '0' characters trimmed from the
            // text.
            strBuf = (UCtrlCreate_Res.CrtFileHeader05 + "\t\t" +
                        m_ArbSetting.AddrToUnit(0, 11, true).TrimEnd('0').TrimEnd('0') + ", " +
                        m_ArbSetting.AddrToUnit(4096, 11, true).TrimEnd('0').TrimEnd('0') + "\n\n");
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader07 + "\n";
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader03 + "\t\t\t" +
                                                m_ArbSetting.CurrentUnitY + "\n";
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader04 + "\t\t" +
                                                FileUnitsY[(int)m_ArbSetting.UnitTypeY] + "\n";
            DataArray.Add(strBuf);
            // The Y range shows data -32767 and 32767, trimmed the same way.
            strBuf = (UCtrlCreate_Res.CrtFileHeader05 + "\t\t" +
                        m_ArbSetting.DataToUnit(-32767, 11, true).TrimEnd('0').TrimEnd('0') + ", " +
                        m_ArbSetting.DataToUnit(32767, 11, true).TrimEnd('0').TrimEnd('0') + "\n");
            DataArray.Add(strBuf);
            strBuf = UCtrlCreate_Res.CrtFileHeader00 + "\n";
            DataArray.Add(strBuf);

            // Only enabled pages are listed, in ascending order, each framed by the record
            // separator.
            for (i = 0; i < m_WaveData.Length; i++)
            {
                if (m_WaveData[i].bEnable)
                {
                    strBuf = UCtrlCreate_Res.CrtFileHeader09 + "\n";
                    DataArray.Add(strBuf);
                    // The printed page number is the stored 1-based nPage.
                    strBuf = (UCtrlCreate_Res.CrtPrintParam00 + "\t\t\t" + m_WaveData[i].nPage + "\n\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam01 + "\t\t\t" + FileModeDescription[(int)m_WaveData[i].WaveType] + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam02 + "\t\t\t" +
                                m_ArbSetting.AddrToUnit(m_WaveData[i].StartX, 8, true) + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam03 + "\t\t\t" +
                                m_ArbSetting.AddrToUnit(m_WaveData[i].EndX, 8, true) + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam04 + "\t\t\t" +
                                m_ArbSetting.DataToUnit(m_WaveData[i].Param[WaveParam.ParamOffset], 8, true) + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam05 + "\t\t\t" +
                                m_ArbSetting.AddrToUnit(m_WaveData[i].Param[WaveParam.ParamSize], 8, true) + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam06 + "\t\t\t" +
                                m_ArbSetting.DataToUnit(m_WaveData[i].Param[WaveParam.ParamAmplitude], 8, true, true) + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam07 + "\t\t\t" +
                                m_WaveData[i].Param[WaveParam.ParamPeriod] + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam08 + "\t\t\t" +
                                m_WaveData[i].Param[WaveParam.ParamPhase] + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam09 + "\t\t\t" +
                                m_WaveData[i].Param[WaveParam.ParamSymmetry] + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam10 + "\t\t\t" +
                                m_WaveData[i].Param[WaveParam.ParamDuty] + "\n");
                    DataArray.Add(strBuf);
                    strBuf = (UCtrlCreate_Res.CrtPrintParam11 + "\t\t\t" +
                                m_WaveData[i].Param[WaveParam.ParamTrtf] + "\n");
                    DataArray.Add(strBuf);
                    // 定数抽出部取得
                    strBuf = m_WaveData[i].ConstExp;
                    // Windows line breaks are normalised first, so the split below gives one entry
                    // per line typed in the constant box.
                    strBuf = strBuf.Replace("\r\n", "\n");
                    // An empty constant text still yields one element, so the label is always
                    // printed.
                    string[] ConstLines = strBuf.Split('\n');
                    for (j = 0; j < ConstLines.Length; j++)
                    {
                        if (j == 0)
                        {
                            // The first line carries the label. The lines after it are indented to
                            // the value column.
                            ConstLines[0] = (UCtrlCreate_Res.CrtPrintParam12 + "\t\t\t") + ConstLines[0];
                        }
                        if (j != 0)
                        {
                            ConstLines[j] = "\t\t\t" + ConstLines[j];
                        }
                        // Each line is wrapped to the printable width, which is why the
                        // PrintPageEventArgs is passed down.
                        DevideString(ConstLines[j], ref DataArray, e);
                    }
                    // 数式入力部取得
                    strBuf = UCtrlCreate_Res.CrtPrintParam13 + "\t\t\t" + m_WaveData[i].MathExp;
                    // The formula is printed as one logical line, wrapped by width only.
                    DevideString(strBuf, ref DataArray, e);
                    strBuf = UCtrlCreate_Res.CrtFileHeader09 + "\n";
                    DataArray.Add(strBuf);
                }
            }

            // Replaces the stored listing. DataNum is not touched, so a later sheet keeps its
            // place.
            m_Print.PrintData = DataArray.ToArray();
        }

        /// <summary>
        /// 印刷幅に合わせて文字列を分割する
        /// </summary>
        private void DevideString(
         string strData,
         ref List<string> DataArray,
         System.Drawing.Printing.PrintPageEventArgs e)
        {
            // i steps through strData, and strBuf holds the chunk being measured.
            int i = 0;
            string strBuf = "";

            // Builds the line one character at a time and re-measures after each one. When the
            // width passes the margin, the last character moves to the next chunk and the line is
            // stored. The next chunk starts with three tabs, so wrapped text lines up with the value
            // column.
            while (true)
            {
                if (i >= strData.Length)
                {
                    i = 0;
                    break;
                }

                // Suppose each character measured 10 units and the margin width were 45. Then
                // "ABCDEF" would store "ABCD\n" when "E" pushes the width to 50, and the next
                // chunk would begin as three tabs plus "E".
                strBuf = strBuf + strData[i++];
                if ((int)e.Graphics.MeasureString(strBuf, m_Print.Font).Width > e.MarginBounds.Width)
                {
                    // The character that went past the margin is removed from this chunk and
                    // starts the next chunk instead.
                    strBuf = strBuf.Substring(0, strBuf.Length - 1) + "\n";
                    DataArray.Add(strBuf);
                    strBuf = "\t\t\t" + strData[i - 1];
                }
            }
            // Whatever is left over is always added as the final line. An empty strData still adds
            // one empty line.
            DataArray.Add(strBuf);
        }
        /// <summary>
        /// ファイルから作成データを読み込むメソッド
        /// </summary>
        /// <param name="dFileData">ファイル上の値</param>
        /// <param name="dStartX">ファイル上の開始位置</param>
        /// <param name="dEndX">ファイル上の終了位置</param>
        /// <returns>アドレス</returns>
        public static double FileUnitToAddr(double dFileData, double dStartX, double dEndX)
        {
            // Scales a file X value into the 4096-address range. For example, with a span of 0 to
            // 1 the divider is 1/4096, so 0.5 becomes 2048. An equal start and end divide by zero,
            // which gives an infinite or NaN result rather than an exception.
            double dKariDevider = (dEndX - dStartX) / (double)4096;
            // The file start is subtracted first, so the file's starting value maps to address 0.
            return ((dFileData - dStartX) / dKariDevider);
        }

        public static double FileUnitToData(double dFileData, double dMinY, double dMaxY)
        {
            // Scales a span, not a position: the file minimum is not subtracted. For example, with
            // a range of -5 to 5 the divider is 10/65534, so an amplitude of 10 becomes 65534.
            double dKariDevider = (dMaxY - dMinY) / 65534;
            return (dFileData / dKariDevider);
        }

        /// <summary>
        /// 波形作成モードの音色が変更された時の処理
        /// </summary>
        /// <param name="WaveData">作成波形の情報</param>
        /// <param name="Mode">データ修正モード</param>
        private void OnSetText(
            TypeWaveData WaveData,
             DrugMode Mode)
        {
            // Only the boxes named by the mode are rewritten. The stored page values are not
            // touched here.
            if (Mode == DrugMode.PERIOD_AMP)
            {
                Txt_Param[(int)WaveParam.ParamPeriod].Text =
                    WaveData.Param[WaveParam.ParamPeriod].ToString("0.#####0");
                Txt_Param[(int)WaveParam.ParamAmplitude].Text = m_ArbSetting.DataToUnit(WaveData.Param[WaveParam.ParamAmplitude], 8, true, true);
            }
            else if (Mode == DrugMode.OFF_PHASE)
            {
                Txt_Param[(int)WaveParam.ParamPhase].Text =
                    WaveData.Param[WaveParam.ParamPhase].ToString("0.#####0");
                Txt_Param[(int)WaveParam.ParamOffset].Text =
                    m_ArbSetting.DataToUnit(WaveData.Param[WaveParam.ParamOffset], 8, true);
            }
            else if (Mode == DrugMode.SYM_DUTY)
            {
                // For a triangle the mode updates symmetry. For other types it updates duty and
                // rise/fall time.
                if (WaveData.WaveType == CreateMode.Mode_Triangle)
                {
                    Txt_Param[(int)WaveParam.ParamSymmetry].Text =
                        WaveData.Param[WaveParam.ParamSymmetry].ToString("0.#####0");
                }
                else
                {
                    Txt_Param[(int)WaveParam.ParamDuty].Text =
                        WaveData.Param[WaveParam.ParamDuty].ToString("0.#####0");
                    Txt_Param[(int)WaveParam.ParamTrtf].Text =
                        WaveData.Param[WaveParam.ParamTrtf].ToString("0.#####0");
                }
            }
        }
        #endregion

        #region プライベートクラス
        /// <summary>
        /// 印刷用のデータ格納クラス
        /// </summary>
        private class PrintDataCls
        {
            /// <summary>
            /// 印刷フォント情報
            /// </summary>
            private System.Drawing.Font m_Font;
            /// <summary>
            /// 印刷ブラシ情報
            /// </summary>
            private System.Drawing.SolidBrush m_Brush;
            /// <summary>
            /// 現在印刷しているページ数
            /// </summary>
            private int m_nCurrentPage;
            /// <summary>
            /// 現在の行数
            /// </summary>
            private int m_nDataNumber;
            /// <summary>
            /// 現在行の左ポジション
            /// </summary>
            private int m_nCurrentPos;
            /// <summary>
            /// 格納しているデータ
            /// </summary>
            private string[] m_strPrintData;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public PrintDataCls()
            {
                // The font and brush are created once for the life of the control and reused by
                // every print.
                m_Font = new System.Drawing.Font("MS UI Gothic", 10);
                m_Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                m_nCurrentPage = 0;
                m_nDataNumber = 0;
                m_nCurrentPos = 0;
                m_strPrintData = null;
            }

            /// <summary>
            /// 初期化メソッド
            /// </summary>
            public void Reset()
            {
                // Called before each print. It clears the line cursor and drops the previous
                // listing. The font and brush are kept.
                m_nCurrentPage = 0;
                m_nDataNumber = 0;
                m_nCurrentPos = 0;
                m_strPrintData = null;
            }

            /// <summary>
            /// 印刷フォント情報プロパティ
            /// </summary>
            public System.Drawing.Font Font
            {
                get { return m_Font; }
            }
            /// <summary>
            /// 印刷ブラシ情報プロパティ
            /// </summary>
            public System.Drawing.SolidBrush Brush
            {
                get { return m_Brush; }
            }
            /// <summary>
            /// 現在印刷中ページ情報プロパティ
            /// </summary>
            public int CurPage
            {
                get { return m_nCurrentPage; }
                set { m_nCurrentPage = value; }
            }
            /// <summary>
            /// 現在行の行数情報プロパティ
            /// </summary>
            public int DataNum
            {
                // DataNum is the index of the next entry in PrintData that pd_PrintPage will draw.
                // It persists across sheets.
                get { return m_nDataNumber; }
                set { m_nDataNumber = value; }
            }
            /// <summary>
            /// 現在印刷行の左ポジション情報プロパティ
            /// </summary>
            public int CurPos
            {
                get { return m_nCurrentPos; }
                set { m_nCurrentPos = value; }
            }
            /// <summary>
            /// 印刷用のデータプロパティ
            /// </summary>
            public string[] PrintData
            {
                // Holds the entries built by MakePrintData. It is null after Reset until the first
                // sheet is prepared.
                get { return m_strPrintData; }
                set { m_strPrintData = value; }
            }
        }
        #endregion
    }
}
