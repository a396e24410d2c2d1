using ArbMain;
using DataCommon;

namespace RCComm
{
    /// <summary>リモートコマンド要求種別列挙定義</summary>
    public enum EnumCmdReqType : byte
    {
        // 共通要求
        /// <summary>切断要求(OFFのみ)</summary>
        Disconnect,

        /// <summary>OUTPUT ON要求</summary>
        OutpOn,

        /// <summary>OUTPUT OFF要求</summary>
        OutpOff,

        /// <summary>アラーム解除要求</summary>
        WarnClr,

        /// <summary>ARBメモリCLE要求</summary>
        ArbClr = 10,

        /// <summary>ARBメモリSET要求</summary>
        ArbSet,

        /// <summary>コマンド入力可能状態</summary>
        Ready = 100,

        // リモート要求
        /// <summary>リモートデータ参照要求</summary>
        RmtRefresh = 20,

        /// <summary>リモートパラメータ設定要求</summary>
        RmtUpdate,

        /// <summary>リモートメモリリセット要求</summary>
        RmtMemRst,

        /// <summary>リモートメモリRECALL要求</summary>
        RmtMemRcl,

        /// <summary>リモートメモリSTORE要求</summary>
        RmtMemSav,

        /// <summary>波形測定開始要求</summary>
        MeasStart = 30,

        /// <summary>波形測定停止要求</summary>
        MeasStop,

        // シーケンス要求
        /// <summary>シーケンス装置モード選択要求</summary>
        SeqChangeMode = 40,

        /// <summary>シーケンス装置起動要求</summary>
        SeqStart,

        /// <summary>シーケンス起動要求(トリガHOLD)</summary>
        SeqHold,

        /// <summary>シーケンス起動要求(トリガSTOP)</summary>
        SeqStop,

        /// <summary>シーケンスBranch1要求</summary>
        SeqBranch1,

        /// <summary>シーケンスBranch2要求</summary>
        SeqBranch2,

        /// <summary>不正な要求</summary>
        Unknown = 255
    }

    /// <summary>リモート通信処理遅延通知デリゲート情報</summary>
    public delegate void CommErrorNoticeHdr(string strErrMsg, string strErrMsgTitle);

    /// <summary>リモート通信競合待ち通知開始デリゲート情報</summary>
    public delegate void CommProgressStartHdr(EnumCommProgType type, int max);

    /// <summary>リモート通信進捗通知デリゲート情報</summary>
    public delegate void CommProgressNoticeHdr(int pos);

    /// <summary>リモート通信中プログレスバー列挙定義</summary>
    public enum EnumCommProgType : byte
    {
        /// <summary>本体メモリ設定</summary>
        MemStore,

        /// <summary>本体メモリ読込み</summary>
        MemRecall,

        /// <summary>本体メモリリセット</summary>
        MemReset,

        /// <summary>シーケンス動作設定</summary>
        SeqSet,

        /// <summary>波形データ送信</summary>
        WaveTransfer
    };
}
