using DataCommon;
using DataRemote;

namespace CalcControl
{
    /// <summary>演算子列挙定義</summary>
    public enum Operation
    {
        /// <summary>+</summary>
        Plus,

        /// <summary>-</summary>
        Minus,

        /// <summary>*</summary>
        Mult,

        /// <summary>/</summary>
        div
    }
}
