/*
 * Interpolation kinds; None comes last with the value 3, after the three methods.
 */
namespace SplineControl
{
    /// <summary>補間方式列挙定義</summary>
    public enum SplineMode
    {
        Liner,
        S_Spline,
        C_Spline,
        None
    }
}
