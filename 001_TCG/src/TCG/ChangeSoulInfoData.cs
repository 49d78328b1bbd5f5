using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// One soul trade of a guild member, shown in the guild chat. Filled from ChangeSoulInfo by
    /// S2C_CHANG_SOUL_INFO; a member has at most one trade, so uid names it.
    /// </summary>
    public class ChangeSoulInfoData : DataContainer
    {
        public NumDataHandler<int> uid;
        public StrDataHandler username;
        public NumDataHandler<int> fromKind;
        public NumDataHandler<int> toKind;
        public NumDataHandler<int> remainCount;
        public NumDataHandler<int> totalCount;
        public NumDataHandler<int> startTime;
        public ListDataHandler<int> changeUidList;
    }
}
