/*
 * Change-notification delegates for log and remote data, and the byte enums naming remote
 * parameter areas, common items, notice kinds and commands.
 */
namespace DataRemote
{
    /// <summary>ログデータ更新時通知デリゲート情報</summary>
    public delegate void ChangeLogDataHdr(EnumDataLogNoticeID id);

    /// <summary>リモートデータ更新時通知デリゲート情報</summary>
    public delegate void ChangeRmtDataHdr(EnumDataRmtNoticeID id);

    /// <summary>リモートパラメータデータ部エリアID列挙定義</summary>
    public enum EnumAreaDataID : byte
    {
        volt_vrms,
        volt_vpp,
        offset,
        /// <summary>
        /// volt jumps to 240, leaving 3 to 239 unassigned after offset (2).
        /// </summary>
        volt = 240
    }

    /// <summary>リモートパラメータデータ部共通項目ID列挙定義</summary>
    public enum EnumCommonDataID : byte
    {
        wave_type,
        inp_sync_type,
        inp_gain,
        phase_start,
        curr_lim_avg,
        curr_lim_high,
        curr_lim_low,
        volt_vpp_high,
        volt_vpp_low,
        freq,
        freq_lim_high,
        freq_lim_low
    }

    /// <summary>ログデータ情報列挙定義</summary>
    public enum EnumDataLogNoticeID : byte
    {
        State,
        Init,
        Update
    }

    /// <summary>リモートデータ情報列挙定義</summary>
    public enum EnumDataRmtNoticeID : byte
    {
        Mode,
        Range,
        Meas,
        Wave,
        Cmn,
        Area,
        /// <summary>
        /// TermCnt takes 6, the number of members declared before it.
        /// </summary>
        TermCnt
    }

    /// <summary>リモートコマンド種別列挙定義</summary>
    public enum EnumRmtPrmCmd : byte
    {
        /// <summary>
        /// Mode and Range are 0 and 1 here, as they are in EnumSeqPrmCmd.
        /// </summary>
        Mode,
        Range,
        Measur
    }
}
