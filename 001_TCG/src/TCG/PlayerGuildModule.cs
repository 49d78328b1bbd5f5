using System.Collections.Generic;

namespace TCG
{
    /// <summary>
    /// The player's own guild: the guild fields of GuildDetailModule (guildId 0 means no guild),
    /// the guild chat (GuildInteractiveData and ChangeSoulInfoData entries, oldest first), the
    /// applications to join, and the player's own challenge and soul trade state.
    /// </summary>
    public class PlayerGuildModule : GuildDetailModule
    {
        public ListDataHandler<IDataModule> chatList;
        public ListDataHandler<GuildApplyInfoData> applyList;
        public NumDataHandler<int> selfChallengeStatus;
        public NumDataHandler<int> selfTradeRemainCout;
        public NumDataHandler<int> selfTradeStartTime;

        public bool IsMyGuild(int id)
        {
            return guildId.Value != 0 && guildId.Value == id;
        }

        /// <summary>
        /// Forgets the guild and everything that came with it.
        /// </summary>
        public void QuitGuild()
        {
            guildId.Value = 0;
            guildName.Value = null;
            icon.Value = 0;
            guildIconId.Value = 0;
            qq.Value = 0;
            notice.Value = null;
            needStair.Value = 0;
            members.Value = null;
            exp.Value = 0;
            lv.Value = 0;
            isRecruitOpen.Value = false;
            chatList.Value = null;
            applyList.Value = null;
            selfChallengeStatus.Value = 0;
            selfTradeRemainCout.Value = 0;
            selfTradeStartTime.Value = 0;
        }

        /// <summary>
        /// Adds entries to the chat. A member has one soul trade, so a trade replaces the earlier
        /// one of the same uid; a chat entry with an index already held replaces that one.
        /// </summary>
        public void AddChatContent(params IDataModule[] contents)
        {
            List<IDataModule> list = chatList.Value ?? new List<IDataModule>();
            foreach (IDataModule content in contents)
            {
                list.RemoveAll(old => IsReplacedBy(old, content));
                list.Add(content);
            }
            chatList.Value = list;
        }

        /// <summary>
        /// Removes the given entries, or entries standing for the same thing: the soul trade of the
        /// same uid, the chat entry of the same kind from the same player.
        /// </summary>
        public void RemoveChatContent(params IDataModule[] contents)
        {
            if (chatList.Value == null)
            {
                return;
            }
            List<IDataModule> list = chatList.Value;
            foreach (IDataModule content in contents)
            {
                list.RemoveAll(old => old == content || IsSame(old, content));
            }
            chatList.Value = list;
        }

        /// <summary>
        /// Puts the chat in time order, oldest first (soul trades by their start time).
        /// </summary>
        public void SortChatContent()
        {
            if (chatList.Value == null)
            {
                return;
            }
            // List.Sort is not stable: entries of the same second keep no fixed order, so the
            // index breaks ties.
            List<IDataModule> list = new List<IDataModule>(chatList.Value);
            List<IDataModule> order = new List<IDataModule>(list);
            list.Sort((a, b) =>
            {
                int result = GetTime(a).CompareTo(GetTime(b));
                return result != 0 ? result : order.IndexOf(a).CompareTo(order.IndexOf(b));
            });
            chatList.Value = list;
        }

        static int GetTime(IDataModule content)
        {
            GuildInteractiveData chat = content as GuildInteractiveData;
            if (chat != null)
            {
                return chat.chatTime.Value;
            }
            ChangeSoulInfoData trade = content as ChangeSoulInfoData;
            return trade != null ? trade.startTime.Value : 0;
        }

        static bool IsSame(IDataModule a, IDataModule b)
        {
            ChangeSoulInfoData tradeA = a as ChangeSoulInfoData;
            ChangeSoulInfoData tradeB = b as ChangeSoulInfoData;
            if (tradeA != null && tradeB != null)
            {
                return tradeA.uid.Value == tradeB.uid.Value;
            }
            GuildInteractiveData chatA = a as GuildInteractiveData;
            return chatA != null && chatA.IsSameEntry(b as GuildInteractiveData);
        }

        static bool IsReplacedBy(IDataModule old, IDataModule content)
        {
            if (old is ChangeSoulInfoData)
            {
                return IsSame(old, content);
            }
            GuildInteractiveData chatOld = old as GuildInteractiveData;
            GuildInteractiveData chatNew = content as GuildInteractiveData;
            return chatOld != null && chatNew != null && chatNew.guildInfoIndex.Value != 0
                && chatOld.guildInfoIndex.Value == chatNew.guildInfoIndex.Value;
        }
    }
}
