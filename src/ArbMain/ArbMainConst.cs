using System.Windows.Forms;
using System.Xml.Serialization;

namespace ArbMain
{
    /// <summary>エラー項目</summary>
    public enum ErrorCode
    {
        // 基本エラー
        /// <summary>ﾒﾓﾘｱﾛｹｰﾄ失敗</summary>
        MemoryAllocFailer,

        /// <summary>ﾌｧｲﾙ読出し失敗</summary>
        FileReadFailer,

        /// <summary>ﾌｧｲﾙ書込み失敗</summary>
        FileWriteFailer,

        /// <summary>ｸﾘｯﾌﾟﾎﾞｰﾄﾞｴﾗｰ</summary>
        CplipBoardErr,

        /// <summary>DLLファイルがありません</summary>
        NoPluginDll,

        /// <summary>非対応フォーマット</summary>
        WrongFileFormat,

        /// <summary>スプラインポイントがありません</summary>
        NoSplinePoint,

        /// <summary>スプラインポイントが同じです</summary>
        SplineSameLR,

        /// <summary>スプラインポイント数オーバーです</summary>
        SplinePointOver,

        /// <summary>定数が未設定です</summary>
        WrongConst,

        /// <summary>設定データがのません</summary>
        NoEnableData,

        // 数式ファイル
        /// <summary>数字エラー</summary>
        EvalNumErr = 100,

        /// <summary>かっこエラー</summary>
        EvalFuncParenthErr,

        /// <summary>かっこエラー</summary>
        EvalParenthErr,

        /// <summary>変数の数があいません</summary>
        EvalFuncArgErr,

        /// <summary>ゼロ除算エラー</summary>
        EvalDivByZero,

        /// <summary>バッファーオーバー</summary>
        EvalNotEnoughBuf,

        /// <summary>ECODEでない</summary>
        EvalNotECode,

        /// <summary>スタックオーバー</summary>
        EvalStackOver,

        /// <summary>ECODE不正</summary>
        EvalUnknownECode
    }

    /// <summary>テキスト入力通知デリゲート</summary>
    public delegate void TextEnterHdr(TextBox ctrl);

    /// <summary>ユーザーコントロールボタン通知デリゲート</summary>
    public delegate void UCtrlButtonHdr(UserControl uctrl, Button btn);

    /// <summary>サブ波形コントロール通知デリゲート</summary>
    public delegate void UCtrlCreateButtonHdr(SubWaveControl.UCtrlSubWave ctrl);

    /// <summary>アンドゥ状態変更通知デリゲート</summary>
    public delegate void UndoFlagChangeEventHdr(MainWaveControl.Undo undoFlag);
}
