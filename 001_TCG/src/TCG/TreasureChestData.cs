using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// The team chests: when the normal and the win chest started, the wins toward the win chest,
    /// and the cards of the chest just opened.
    /// </summary>
    public class TreasureChestData : DataContainer
    {
        public NumDataHandler<int> normalChestStartTime;
        public NumDataHandler<int> winChestStartTime;
        public NumDataHandler<int> winCount;
        public ListDataHandler<tcgNetwork.DrawReward> rewardList;

        public void Clear()
        {
            normalChestStartTime.Value = 0;
            winChestStartTime.Value = 0;
            winCount.Value = 0;
            rewardList.Value = null;
        }
    }
}
