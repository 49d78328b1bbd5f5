using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// The ladder record of the player last looked at (S2C_WATCH_FRIEND).
    /// </summary>
    public class PlayerWatchData : DataContainer
    {
        public NumDataHandler<int> stair;
        public NumDataHandler<int> star;
        public NumDataHandler<int> stairScore;
        public NumDataHandler<int> bestWin;
        public ListDataHandler<int> heroIdList;
        public StrDataHandler guildName;
    }
}
