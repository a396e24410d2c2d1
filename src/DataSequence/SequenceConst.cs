/*
 * A sequence update delegate and the byte enums naming sequence parameter areas, common step items
 * and sequence commands.
 */
using System;
using DataCommon;
using Logging;

namespace DataSequence
{
    /// <summary>シーケンス更新通知デリゲート</summary>
    public delegate void UpdateSequenceHdr();

    /// <summary>
    /// シーケンスパラメータデータ部エリアID列挙定義
    /// </summary>
    public enum EnumAreaDataID : byte
    {
        freq,
        freq_mode,
        volt_vrms,
        volt_vpp,
        volt_mode,
        offset,
        offset_mode,
        wave,
        wave_mode,
        start_phase,
        start_phase_mode,
        sync,
        sync_mode,
        /// <summary>
        /// volt is 240, following sync_mode at 12. This type shares its name with
        /// DataRemote.EnumAreaDataID but not its values: volt_vrms is 2 here and 0 there, so code
        /// that imports both namespaces must qualify the name.
        /// </summary>
        volt = 240
    }

    /// <summary>
    /// シーケンスパラメータデータ部共通項目ID列挙定義
    /// </summary>
    public enum EnumCmnDataID : byte
    {
        time,
        end_phase,
        end_phase_enable,
        terminate,
        jump_step,
        jump_step_enable,
        jump_num,
        branch0_jump,
        branch0_jump_enable,
        branch1_jump,
        branch1_jump_enable
    }

    /// <summary>
    /// シーケンスコマンド種別列挙定義
    /// </summary>
    public enum EnumSeqPrmCmd : byte
    {
        Mode,
        Range,
        TimeUnit,
        Function,
        MeasMode,
        CommonParam,
        StepParam,
        SeqStep,
        RunStart,
        RunStop,
        RunHold,
        RunBranch1,
        RunBranch2,
        RunStep
    }
}
