namespace TCG
{
    /// <summary>
    /// One row of a rank list. For a ladder list Num is the player's stair and StairScore his
    /// legend score; for the guild list PlayerId holds the guild's ID.
    /// </summary>
    public class RankInfoModule : DataContainer
    {
        /// <summary>
        /// Rank lists that are not the ladder (3 the server ladder, 5 the friends' ladder).
        /// </summary>
        public enum RankType
        {
            GUILD = 1,          // 公会排行
            ExploitRank = 2,    // 功勋排行
        }

        public NumDataHandler<int> TypeId;
        public NumDataHandler<int> Rank;
        public NumDataHandler<int> PlayerId;
        public StrDataHandler Name;
        public NumDataHandler<int> Num;
        public NumDataHandler<int> StairScore;
        public NumDataHandler<int> RankStar;

        /// <summary>
        /// The player of the row once he is looked at (ladder rows only).
        /// </summary>
        public PlayerInfo PlayerInfo { get; private set; }

        public bool isRankLevelView
        {
            get { return TypeId.Value != (int)RankType.GUILD && TypeId.Value != (int)RankType.ExploitRank; }
        }

        public bool IsSelf
        {
            get { return TypeId.Value != (int)RankType.GUILD && PlayerId.Value == Globals.Instance.m_userData.m_nUserID; }
        }

        /// <summary>
        /// The row of the player's own guild.
        /// </summary>
        public bool IsGuildee
        {
            get
            {
                if (TypeId.Value != (int)RankType.GUILD)
                {
                    return false;
                }
                PlayerGuildModule guild = DataRepository.GlobalRepo.FetchDataModule<PlayerGuildModule>();
                return guild != null && guild.IsMyGuild(PlayerId.Value);
            }
        }

        /// <summary>
        /// Asks the server for the row's details: the guild of a guild row, else the player, whose
        /// answer RankMgr writes into PlayerInfo.
        /// </summary>
        public void Watch(System.Action<int> callback)
        {
            if (TypeId.Value == (int)RankType.GUILD)
            {
                Singleton<NetSender>.Instance.C2S_GUILD_WATCH(PlayerId.Value, callback);
                return;
            }
            if (PlayerInfo == null)
            {
                PlayerInfo = new PlayerInfo();
                PlayerInfo.uid = PlayerId.Value;
                PlayerInfo.displayName = Name.Value;
                PlayerInfo.Detail = new PlayerInfo.PlayerDetail();
                PlayerInfo.layoutState = PlayerDetailLayoutState.General;
            }
            Globals.Instance.m_RankMgr.WatchingRank = this;
            Singleton<NetSender>.Instance.C2S_WATCH_FRIEND(PlayerId.Value, callback);
        }
    }
}
