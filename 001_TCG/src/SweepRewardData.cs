using System.Collections.Generic;

/// <summary>
/// The rewards of one sweep run, in the order the server sent them.
/// </summary>
public class SweepRewardData
{
    public List<RewardObjectData> m_listSweepReward;

    public SweepRewardData(List<RewardObjectData> listReward)
    {
        m_listSweepReward = listReward ?? new List<RewardObjectData>();
    }
}
