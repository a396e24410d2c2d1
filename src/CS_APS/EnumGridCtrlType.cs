/*
 * Grid control kinds; TermCnt is 5, following the five kinds before it.
 */
namespace CS_APS
{
    /// <summary>グリッドコントロール種別列挙定義</summary>
    public enum EnumGridCtrlType : byte
    {
        TextBox,
        CmbBox,
        Button,
        ChkBox,
        Image,
        TermCnt
    }
}
