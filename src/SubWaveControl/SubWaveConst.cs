/*
 * Drag kinds, and a delegate that passes wave data with the drag kind; MODE_NONE is 3.
 */
namespace SubWaveControl
{
    /// <summary>ドラッグ種別列挙定義</summary>
    public enum DrugMode
    {
        PERIOD_AMP,
        OFF_PHASE,
        SYM_DUTY,
        MODE_NONE
    }

    /// <summary>波形パラメータ表示更新デリゲート</summary>
    public delegate void SetTextDelegate(Declare.TypeWaveData WaveData, DrugMode Mode);
}
