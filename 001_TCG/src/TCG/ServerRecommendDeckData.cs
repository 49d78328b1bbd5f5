using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// A deck shared by a player (or a preset deck shown alongside them): who shared it, his
    /// ladder stair, how often it was collected and its equipment. Its row type is 1.
    /// </summary>
    public class ServerRecommendDeckData : DeckCellData
    {
        public StrDataHandler playerName;
        public NumDataHandler<int> stair;
        public NumDataHandler<int> stairScore;
        public NumDataHandler<int> collectionCount;
        public ListDataHandler<int> equips;

        public ServerRecommendDeckData()
        {
            type.Value = 1;
        }
    }
}
