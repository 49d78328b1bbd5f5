namespace TCG
{
    /// <summary>
    /// One entry of the guild chat, filled from GuildInteractiveInfo. rtype is a MsgType.
    /// </summary>
    public class GuildInteractiveData : DataContainer
    {
        /// <summary>
        /// Entry kinds the client makes itself (same numbers as MsgType).
        /// </summary>
        public enum RequestType
        {
            APPLYSOMEONE = 5,       // 申请入公会成功
        }

        public NumDataHandler<int> guildInfoIndex;
        public NumDataHandler<int> rtype;
        public NumDataHandler<int> uid;
        public StrDataHandler username;
        public NumDataHandler<int> icon;
        public NumDataHandler<int> stair;
        public NumDataHandler<int> stairScore;
        public StrDataHandler chat;
        public NumDataHandler<int> chatTime;
        public StrDataHandler groupCardName;
        public NumDataHandler<int> heroId;
        public NumDataHandler<int> oppUid;
        public StrDataHandler oppUsername;
        public NumDataHandler<int> winner;

        /// <summary>
        /// Same kind from the same player: a removal request built with only rtype (and uid) set
        /// takes out the entries it names.
        /// </summary>
        public bool IsSameEntry(GuildInteractiveData other)
        {
            return other != null && other.rtype.Value == rtype.Value && other.uid.Value == uid.Value;
        }
    }
}
