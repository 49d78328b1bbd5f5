/// <summary>
/// Something the player can claim a reward from.
/// </summary>
public interface IGetReward
{
    void GetReward();
}
