using System.Collections.Generic;

/// <summary>
/// The card bag a draw screen shows, and the result of a draw.
/// </summary>
public class CardShopData
{
    /// <summary>
    /// What one draw gave (S2C_DRAW_REWARD_INFO), in the order the server sent it.
    /// </summary>
    public class DrawCardData
    {
        /// <summary>
        /// One card drawn; split 1 means it was smelted into resources at once.
        /// </summary>
        public class DrawReward
        {
            public int rewardId;
            public int rewardNum;
            public int split;
        }

        public List<DrawReward> rewards = new List<DrawReward>();

        public void Parse(tcgNetwork.S2C_DrawCardInfo info)
        {
            rewards.Clear();
            foreach (tcgNetwork.DrawReward reward in info.rewards)
            {
                rewards.Add(new DrawReward { rewardId = reward.rewardId, rewardNum = reward.rewardNum, split = reward.split });
            }
        }
    }

    public CardShopInfo m_cardShopInfo;
}
