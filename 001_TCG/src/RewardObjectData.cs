/// <summary>
/// One reward the server gave: an item ID and how many.
/// </summary>
public class RewardObjectData
{
    public int m_nRewardId;
    public int m_nRewardNum;

    public RewardObjectData(int nRewardId, int nRewardNum)
    {
        m_nRewardId = nRewardId;
        m_nRewardNum = nRewardNum;
    }
}
