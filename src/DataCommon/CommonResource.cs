/*
 * Enumerations shared by the remote and sequence parts of the program: communication command
 * kinds, connection, run and control states, device identifiers, output, wave and measurement
 * settings, and operation status bit masks. Most use byte as the underlying type; the identifier
 * enums use ushort and the status masks use uint. Many members carry a CustomDisplayName text for
 * display. EnumMode also names a TypeConverter. Values not given explicitly follow declaration
 * order from zero, so inserting a member renumbers every later one.
 */
using System;
using System.ComponentModel;
using CalcControl;

namespace DataCommon
{
    /// <summary>通信コマンド種別列挙定義</summary>
    public enum EnumCmnCmdType
    {
        /// <summary>*IDN?</summary>
        Idn,

        /// <summary>:OUTPut {<bool>|ON|OFF}</summary>
        Output,

        /// <summary>*RST</summary>
        Reset,

        /// <summary>*CLS</summary>
        ErrCheck,

        /// <summary>STATus:QUEStionable:CONDition?</summary>
        WarnState,

        /// <summary>STATus:OPERation:CONDition?</summary>
        OpeState,

        /// <summary>:ARB:SET</summary>
        ArbSet,

        /// <summary>:ARB:CLE</summary>
        ArbClear
    }

    /// <summary>通信状態列挙定義</summary>
    public enum EnumComState : byte
    {
        /// <summary>オフライン</summary>
        Offline,

        /// <summary>オンライン</summary>
        Online
    }

    /// <summary>制御方式列挙定義</summary>
    public enum EnumRunStatus : byte
    {
        /// <summary>監視</summary>
        Control,

        /// <summary>編集</summary>
        Edit
    }

    /// <summary>通信プロダクトID列挙定義</summary>
    public enum EnumProductID : ushort
    {
        /// <summary>
        /// These values are explicit and out of declaration order: the first member is 57 and the
        /// second is 8.
        /// </summary>
        [CustomDisplayName("APS-1102A")]
        APS_1102A = 57,

        [CustomDisplayName("APS-1102")]
        APS_1102 = 8
    }

    /// <summary>製品モデル列挙定義</summary>
    public enum EnumModel : byte
    {
        /// <summary>
        /// Here the same two members are 0 and 1 by declaration order, so casting a value between
        /// this enum and EnumProductID does not keep the model.
        /// </summary>
        [CustomDisplayName("APS-1102A")]
        APS_1102A,

        [CustomDisplayName("APS-1102")]
        APS_1102
    }

    /// <summary>通信ベンダID列挙定義</summary>
    public enum EnumVenderID : ushort
    {
        /// <summary>
        /// A single ushort member fixed at 8580.
        /// </summary>
        NF = 8580
    }

    /// <summary>共通データ情報列挙定義</summary>
    public enum EnumDataCmnNoticeID : byte
    {
        /// <summary>システム設定</summary>
        SysSetting,

        /// <summary>制御方式</summary>
        CtrlType,

        /// <summary>通信情報</summary>
        ComInfo,

        /// <summary>アラーム発生</summary>
        WarnState,

        /// <summary>動作状態</summary>
        OpeState,

        /// <summary>出力状態</summary>
        OutpState,

        /// <summary>通信状態</summary>
        ComState,

        /// <summary>動作状態</summary>
        RunState,

        /// <summary>ロギングオン/オフ</summary>
        LoggingState
    }

    /// <summary>レンジID列挙定義</summary>
    public enum EnumRange : byte
    {
        /// <summary>
        /// V100 is 0 and V200 is 1; the display texts carry only the number.
        /// </summary>
        [CustomDisplayName("100")]
        V100,

        [CustomDisplayName("200")]
        V200
    }

    /// <summary>出力モード列挙定義</summary>
    [TypeConverter(typeof(EnumDisplayConverter))]
    public enum EnumMode : byte
    {
        /// <summary>
        /// EnumMode is the only enum in this file with a TypeConverter attribute, so
        /// TypeDescriptor.GetConverter, and controls such as PropertyGrid that rely on it, use
        /// EnumDisplayConverter for it. Display texts swap the identifier's underscore for a
        /// hyphen, e.g. AC_INT shows as AC-INT. The values run from 0 (AC_INT) to 7 (ACDC_SYNC),
        /// with the four AC members first.
        /// </summary>
        [CustomDisplayName("AC-INT")]
        AC_INT,

        [CustomDisplayName("AC-EXT")]
        AC_EXT,

        [CustomDisplayName("AC-ADD")]
        AC_ADD,

        [CustomDisplayName("AC-SYNC")]
        AC_SYNC,

        [CustomDisplayName("ACDC-INT")]
        ACDC_INT,

        [CustomDisplayName("ACDC-EXT")]
        ACDC_EXT,

        [CustomDisplayName("ACDC-ADD")]
        ACDC_ADD,

        [CustomDisplayName("ACDC-SYNC")]
        ACDC_SYNC
    }

    /// <summary>リモート詳細操作種別列挙定義</summary>
    public enum EnumRmtOpeCmd : byte
    {
        /// <summary>リセット</summary>
        Reset,

        /// <summary>読込み</summary>
        Recall,

        /// <summary>書込み</summary>
        Store
    }

    /// <summary>シーケンス詳細操作種別列挙定義</summary>
    public enum EnumArbOpeCmd : byte
    {
        /// <summary>セット</summary>
        Transfer,

        /// <summary>クリア</summary>
        Clear
    }

    /// <summary>リモート制御種別ID列挙定義</summary>
    [Flags]
    public enum EnumRemoteCtrlIF : ushort
    {
        /// <summary>
        /// A [Flags] enum with one bit, value 1; any further member must take a distinct power of
        /// two to combine with it by OR.
        /// </summary>
        VISA_USBTMC = 1,
    }

    /// <summary>制御種別列挙定義</summary>
    public enum EnumControlType : byte
    {
        Remote,
        Sequence
    }

    /// <summary>リソース種別列挙定義</summary>
    public enum EnumResourceType : byte
    {
        /// <summary>
        /// Remote and Sequence appear here as in EnumControlType, but as 1 and 2 rather than 0 and
        /// 1, so the two enums cannot be cast into each other.
        /// </summary>
        Common,
        Remote,
        Sequence,
        Arb
    }

    /// <summary>シーケンス区間単位種別列挙定義</summary>
    public enum EnumTimeUnit : byte
    {
        Millisec,
        Second
    }

    /// <summary>シーケンスステップトリガ種別列挙定義</summary>
    public enum EnumSeqTrigger : byte
    {
        /// <summary>
        /// OFF is 0 and ON is 1, so a bool maps over as (EnumSeqTrigger)(flag ? 1 : 0).
        /// </summary>
        OFF,
        ON
    }

    /// <summary>シーケンスステップモード種別列挙定義</summary>
    public enum EnumSeqStepMode : byte
    {
        /// <summary>
        /// Continue, Stop and Hold are 0, 1 and 2.
        /// </summary>
        Continue,
        Stop,
        Hold
    }

    /// <summary>金種列挙定義</summary>
    public enum EnumWaveType : byte
    {
        /// <summary>
        /// Sin is 0 and Squ is 1, so each ArbN has the value N + 1, e.g. Arb16 is 17; the display
        /// names are the identifiers in upper case.
        /// </summary>
        [CustomDisplayName("SIN")]
        Sin,

        [CustomDisplayName("SQU")]
        Squ,

        [CustomDisplayName("ARB1")]
        Arb1,

        [CustomDisplayName("ARB2")]
        Arb2,

        [CustomDisplayName("ARB3")]
        Arb3,

        [CustomDisplayName("ARB4")]
        Arb4,

        [CustomDisplayName("ARB5")]
        Arb5,

        [CustomDisplayName("ARB6")]
        Arb6,

        [CustomDisplayName("ARB7")]
        Arb7,

        [CustomDisplayName("ARB8")]
        Arb8,

        [CustomDisplayName("ARB9")]
        Arb9,

        [CustomDisplayName("ARB10")]
        Arb10,

        [CustomDisplayName("ARB11")]
        Arb11,

        [CustomDisplayName("ARB12")]
        Arb12,

        [CustomDisplayName("ARB13")]
        Arb13,

        [CustomDisplayName("ARB14")]
        Arb14,

        [CustomDisplayName("ARB15")]
        Arb15,

        [CustomDisplayName("ARB16")]
        Arb16
    }

    /// <summary>入力同期選択ID列挙定義</summary>
    public enum EnumInpSyncType : byte
    {
        /// <summary>
        /// Line is 0 and Ext is 1.
        /// </summary>
        [CustomDisplayName("LINE")]
        Line,

        [CustomDisplayName("EXT")]
        Ext
    }

    /// <summary>分離同期出力モードID列挙定義</summary>
    public enum EnumSepSyncOutpMode : byte
    {
        /// <summary>
        /// Each SyncN has the value N, from 0 to 3.
        /// </summary>
        Sync0,

        Sync1,

        Sync2,

        Sync3
    }

    /// <summary>測定種別ID列挙定義</summary>
    public enum EnumMeasType : byte
    {
        /// <summary>
        /// The display names match the identifiers; HC1 to HC4 take the values 3 to 6.
        /// </summary>
        [CustomDisplayName("RMS")]
        RMS,

        [CustomDisplayName("AVG")]
        AVG,

        [CustomDisplayName("PEAK")]
        PEAK,

        [CustomDisplayName("HC1")]
        HC1,

        [CustomDisplayName("HC2")]
        HC2,

        [CustomDisplayName("HC3")]
        HC3,

        [CustomDisplayName("HC4")]
        HC4,
    }

    /// <summary>測定データ列挙定義</summary>
    public enum EnumMeasData : byte
    {
        /// <summary>
        /// The 23 members are grouped by blank lines, which do not affect numbering. The values run
        /// 0 to 22: Vmin is 3, Apk is 8, Freq is 14, HC31_40 is 18 and HCP31_40 is 22.
        /// </summary>
        Vavg,
        Vrms,
        Vmax,
        Vmin,

        Aave,
        Arms,
        Amax,
        Amin,
        Apk,

        CF,
        VA,
        W,
        Var,
        PF,
        Freq,

        HC01_10,
        HC11_20,
        HC21_30,
        HC31_40,

        HCP01_10,
        HCP11_20,
        HCP21_30,
        HCP31_40
    }

    /// <summary>シーケンス制御種別列挙定義</summary>
    public enum EnumSeqCtrlMode : byte
    {
        Const,
        Keep,
        Sweep
    }

    /// <summary>動作種別列挙定義</summary>
    public enum EnumOperationType : byte
    {
        /// <summary>
        /// branch0 and branch1, the only lower-case members, are 5 and 6.
        /// </summary>
        Mode,
        Output,
        Start,
        Stop,
        Hold,
        branch0,
        branch1
    }

    /// <summary>動作状態フラグ列挙定義</summary>
    [Flags]
    public enum EnumOpeStatusBit : uint
    {
        /// <summary>
        /// Single-bit masks, tested as (value &amp; mask) != 0. Busy is bit 1 (2), Seq_Hold is bit
        /// 12 (4096) and Seq_Run is bit 14 (16384). For example, 0x5002 has all three set, and
        /// 0x4000 has only Seq_Run.
        /// </summary>
        Busy = 0x00000002,
        Seq_Hold = 0x00001000,
        Seq_Run = 0x00004000
    }
}
