/// <summary>
/// Error table ids the client shows on its own.
/// </summary>
public enum ERROR_TYPE
{
    ERRORINFO_LACK_SCORE = 64,      // 积分不足
}
