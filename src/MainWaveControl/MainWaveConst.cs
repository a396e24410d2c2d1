/*
 * Drag marker, spline selection and undo state enums; None is 2 in DrugMark but 0 in SplineSelect.
 */
namespace MainWaveControl
{
    /// <summary>ドラッグマーカー種別列挙定義</summary>
    public enum DrugMark
    {
        A,
        B,
        None
    }

    /// <summary>スプライン選択状態列挙定義</summary>
    public enum SplineSelect
    {
        None,
        Select,
        New
    }

    /// <summary>アンドゥ状態列挙定義</summary>
    public enum Undo
    {
        Default,
        Cancel,
        Disable
    }
}
