/// <summary>
/// Whether a stage still has tries left today.
/// </summary>
public enum CountNum
{
    Enough = 0,         // 次数足够
    NotEnough = 1,      // 次数不足
}
