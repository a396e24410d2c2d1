/*
 * Log kinds; TermCnt is 3, the number of kinds declared before it.
 */
namespace Logging
{
    /// <summary>ログ種別列挙定義</summary>
    public enum EnumLogType
    {
        Ope,
        Comm,
        Application,
        TermCnt
    }
}
