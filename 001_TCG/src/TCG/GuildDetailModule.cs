using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// The guild on view in the guild detail window, filled by S2C_WATCH_GUILD_INFO. A member's
    /// power is his rank: 1 member, 2 manager, 3 master.
    /// </summary>
    public class GuildDetailModule : DataContainer
    {
        public enum Authority
        {
            Member = 1,     // 成员
            Manager = 2,    // 管理
            Master = 3,     // 会长
        }

        /// <summary>
        /// 管理员人数上限
        /// </summary>
        public const int MAX_MANAGER_NUM = 2;

        public NumDataHandler<int> guildId;
        public StrDataHandler guildName;
        public NumDataHandler<int> icon;
        public NumDataHandler<int> guildIconId;
        public NumDataHandler<int> qq;
        public StrDataHandler notice;
        public NumDataHandler<int> needStair;
        public ListDataHandler<GuildMember> members;
        public NumDataHandler<int> exp;
        public NumDataHandler<int> lv;
        public NumDataHandler<bool> isRecruitOpen;

        /// <summary>
        /// Takes over the guild fields of another module (the player's own guild).
        /// </summary>
        public void CopyFrom(GuildDetailModule other)
        {
            guildId.Value = other.guildId.Value;
            guildName.Value = other.guildName.Value;
            icon.Value = other.icon.Value;
            guildIconId.Value = other.guildIconId.Value;
            qq.Value = other.qq.Value;
            notice.Value = other.notice.Value;
            needStair.Value = other.needStair.Value;
            members.Value = other.members.Value;
            exp.Value = other.exp.Value;
            lv.Value = other.lv.Value;
            isRecruitOpen.Value = other.isRecruitOpen.Value;
        }

        /// <summary>
        /// The member of that uid, or null when he is not in the list.
        /// </summary>
        public GuildMember FindMember(int uid)
        {
            if (members.Value == null)
            {
                return null;
            }
            return members.Value.Find(m => m.uid.Value == uid);
        }

        /// <summary>
        /// Whether the member of that uid holds exactly this rank; false for a non-member.
        /// </summary>
        public bool IsGuildAuthority(int uid, Authority authority)
        {
            GuildMember member = FindMember(uid);
            return member != null && member.power.Value == (int)authority;
        }

        public bool IsGuildMaster(int uid)
        {
            return IsGuildAuthority(uid, Authority.Master);
        }

        /// <summary>
        /// 管理员或会长
        /// </summary>
        public bool IsGuildManager(int uid)
        {
            GuildMember member = FindMember(uid);
            return member != null && member.power.Value >= (int)Authority.Manager;
        }

        /// <summary>
        /// 管理员已满
        /// </summary>
        public bool IsFullGuildManagerNum()
        {
            if (members.Value == null)
            {
                return false;
            }
            return members.Value.FindAll(m => m.power.Value == (int)Authority.Manager).Count >= MAX_MANAGER_NUM;
        }
    }
}
