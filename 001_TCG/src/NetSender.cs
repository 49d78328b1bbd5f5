/*
 * Every public method fills one tcgNetwork request message and hands it to SendToGame or
 * SendToBattle. These first register the optional confirm callback, then pass NetManager the
 * packet that Packet builds for that server. Null strings become empty strings before they go out,
 * while optional text fields such as chat, title and content are simply left unset. Results come
 * back through OnConfirm, keyed by the sent C2S code, or through OnRespond, keyed by an S2C code
 * that a caller registered with WaitRespond. Each dictionary gives a callback at most one call,
 * and Reset empties both.
 */
using System;
using System.Collections.Generic;
using tcgNetwork;
using TCG;

/// <summary>
/// 客户端请求：每个方法组好请求消息，按 Packet.PacketTypeC2S 的编码交给 NetManager 发出。
/// Codes from 160 up, the battle-server clock and the battle heartbeat go to the battle socket;
/// everything else to the game server. A request given a callback keeps it under its C2S code
/// until the server's S2C_CONFIRM for that code arrives (OnConfirm), which calls it with the
/// confirm's code (0 is success). A newer callback for the same code replaces a waiting one.
/// </summary>
public class NetSender : Singleton<NetSender>
{
    /// <summary>
    /// C2S_FRIEND_INFO carries one of these in C2S_FriendInfo.action.
    /// </summary>
    public enum FRIEND_ACTION
    {
        /// <summary>
        /// The value goes on the wire as (int)action; VOTE, for example, is sent as 6.
        /// </summary>
        ADD = 1,
        ACCEPT = 2,
        DELETE = 3,
        CHAT = 4,
        CHANGE_STATUS = 5,
        VOTE = 6,
        GET_STATUS = 7,
    }

    /// <summary>
    /// One slot per C2S code. With two requests of one code in flight, the first confirm runs the
    /// newer callback, and the second finds the slot empty and calls nothing.
    /// </summary>
    private readonly Dictionary<Packet.PacketTypeC2S, Action<int>> m_dicConfirmCallback = new Dictionary<Packet.PacketTypeC2S, Action<int>>();
    /// <summary>
    /// Filled only by WaitRespond and emptied by OnRespond or Reset, with one waiter per S2C code.
    /// </summary>
    private readonly Dictionary<Packet.PacketTypeS2C, Action<object>> m_dicRespondCallback = new Dictionary<Packet.PacketTypeS2C, Action<object>>();

    // 登出或重连时清掉所有等待中的回调
    public void Reset()
    {
        // Dropped callbacks are never called, so whoever waits on them gets no result at all.
        m_dicConfirmCallback.Clear();
        m_dicRespondCallback.Clear();
    }

    /// <summary>
    /// From S2C_CONFIRM: args are the confirmed C2S code and the result code. The waiting callback
    /// is taken off before it runs, so it may send the same request again.
    /// </summary>
    public void OnConfirm(object[] args)
    {
        // args[1] is unboxed straight to int, so a boxed value of any other type throws
        // InvalidCastException here.
        Packet.PacketTypeC2S packType = (Packet.PacketTypeC2S)args[0];
        int code = (int)args[1];

        Action<int> callback;
        // A confirm with no waiting callback is ignored without a log, unlike an unclaimed reply
        // in OnRespond.
        if (m_dicConfirmCallback.TryGetValue(packType, out callback))
        {
            m_dicConfirmCallback.Remove(packType);
            if (callback != null)
                callback(code);
        }
    }

    /// <summary>
    /// For a reply that comes as its own message rather than a confirm: args are the S2C code and
    /// the decoded message, handed to whoever waits on that code through WaitRespond.
    /// </summary>
    public void OnRespond(object[] args)
    {
        Packet.PacketTypeS2C respondType = (Packet.PacketTypeS2C)args[0];

        Action<object> callback;
        if (m_dicRespondCallback.TryGetValue(respondType, out callback))
        {
            m_dicRespondCallback.Remove(respondType);
            // Removed before the call, as in OnConfirm, so the callback can register on the same
            // code again.
            callback(args[1]);
        }
        else
        {
            LogMgr.Log("NetSender ||| nobody waits for " + respondType);
        }
    }

    public void WaitRespond(Packet.PacketTypeS2C respondType, Action<object> callback)
    {
        // The assignment replaces any earlier waiter on this code, and a null callback is stored
        // as given.
        m_dicRespondCallback[respondType] = callback;
    }

    private void WaitConfirm(Packet.PacketTypeC2S packType, Action<int> callback)
    {
        // A null callback stores nothing and leaves an older callback for the same code waiting. A
        // request sent without a callback can therefore set off one registered earlier.
        if (callback != null)
            m_dicConfirmCallback[packType] = callback;
    }

    private void SendToGame(Packet.PacketTypeC2S packType, IProto info = null, Action<int> callback = null, bool bIsLock = false)
    {
        // The callback goes in before the packet is handed to NetManager, so it is already waiting
        // when the request leaves.
        WaitConfirm(packType, callback);
        // Only game sends pass bIsLock on; SendToBattle calls Send without it.
        Singleton<NetManager>.Instance.Send(Packet.BuildForGameServer(packType, info), bIsLock);
    }

    private void SendToBattle(Packet.PacketTypeC2S packType, IProto info = null, Action<int> callback = null)
    {
        WaitConfirm(packType, callback);
        Singleton<NetManager>.Instance.Send(Packet.BuildForBattleServer(packType, info));
    }

    /// <summary>
    /// S2C_CommonIdInfo doubles as the body of every request that carries a single int, whether a
    /// stage id, uid, card index or round number.
    /// </summary>
    private static S2C_CommonIdInfo IdInfo(int id)
    {
        S2C_CommonIdInfo info = new S2C_CommonIdInfo();
        info.id = id;
        return info;
    }

    private static C2S_CommonStrInfo StrInfo(string str)
    {
        C2S_CommonStrInfo info = new C2S_CommonStrInfo();
        // Null becomes an empty string, so the field is always set.
        info.str = str ?? string.Empty;
        return info;
    }

    #region 登录、时间、心跳
    public void CS_LoginServerFor37(int uid, string key)
    {
        // The platform uid and key go in a PlatformUser; a null key becomes empty.
        PlatformUser user = new PlatformUser();
        user.platformUid = uid;
        user.key = key ?? string.Empty;
        GameVersion clientVersion = GameVersionSystem.Instance.ClientVersion;
        // The version is set only when GameVersionSystem has a client version; otherwise the field
        // keeps the message's default.
        if (clientVersion != null)
            user.version = clientVersion.VersionCode;
        SendToGame(Packet.PacketTypeC2S.C2S_LOGIN, user);
    }

    public void C2S_RequestServerTime()
    {
        // Sent to the game server with no body. C2S_RequestBatServerTime sends the same code to
        // the battle server with an index.
        SendToGame(Packet.PacketTypeC2S.C2S_SERVER_TIME);
    }

    /// <summary>
    /// The battle server answers with S2C_BATTLE_SERVER_TIME carrying this request's index as
    /// clientNo, which TimeMgr.SetBatTime uses to measure the delay.
    /// </summary>
    public void C2S_RequestBatServerTime(Action<int> callback = null)
    {
        // Unlike the game-server request, this one has a body: the index from
        // TimeMgr.GetRequestIndex in the id field.
        SendToBattle(Packet.PacketTypeC2S.C2S_SERVER_TIME, IdInfo(TimeMgr.GetRequestIndex()), callback);
    }

    public void C2S_HEART_INFO()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_HEART_INFO);
    }

    public void C2S_BATTLE_HEART_INFO()
    {
        // Uses the same C2S_HEART_INFO code as the game heartbeat, only on the battle connection.
        SendToBattle(Packet.PacketTypeC2S.C2S_HEART_INFO);
    }

    // GM指令：type 和 codec 没有对应的字段，不上传
    public void CS_GMTest(int type, string cmd, string param, string codec)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GM_CMD, GMCmd(cmd, param));
    }

    public void CS_GMTestBattle(int type, string cmd, string param, string codec)
    {
        // The same message as CS_GMTest, built by GMCmd, but sent to the battle server.
        SendToBattle(Packet.PacketTypeC2S.C2S_GM_CMD, GMCmd(cmd, param));
    }

    private static C2S_GMCmd GMCmd(string cmd, string param)
    {
        C2S_GMCmd info = new C2S_GMCmd();
        info.msg = cmd ?? string.Empty;
        info.args = param ?? string.Empty;
        return info;
    }
    #endregion

    #region 玩家
    public void C2S_SET_USERNAME(string name, Action<int> callback)
    {
        // The name passes through StrInfo, so a null becomes an empty name; the outcome arrives as
        // the confirm code.
        SendToGame(Packet.PacketTypeC2S.C2S_SET_USERNAME, StrInfo(name), callback);
    }

    public void C2S_SET_PLAYER_ICON(int iconId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_SET_ICON, IdInfo(iconId), callback);
    }

    public void C2S_SET_COMMON_PAIR(string key, string value)
    {
        KeyVal info = new KeyVal();
        info.key = key ?? string.Empty;
        info.value = value ?? string.Empty;
        // Key and value both default to empty, and no callback can be given.
        SendToGame(Packet.PacketTypeC2S.C2S_SET_COMMON_PAIR, info);
    }

    public void CS_BuyVitality()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_BUY_VITALITY);
    }

    public void C2S_BUY_GOLD(int id, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_BUY_GOLD, IdInfo(id), callback);
    }

    public void C2S_EXCHANGE_REWARD(string cdKey)
    {
        // The code typed in goes out as one string under C2S_CDKEY_REWARD_INFO, with no callback.
        SendToGame(Packet.PacketTypeC2S.C2S_CDKEY_REWARD_INFO, StrInfo(cdKey));
    }

    public void C2S_JUMP_FACEBOOK()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_JUMP_FACEBOOK);
    }

    public void C2S_RANK_INFO(int typeId)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_RANK_INFO, IdInfo(typeId));
    }
    #endregion

    #region 卡组、抽卡、合成
    /// <summary>
    /// bIsLock holds back further saves of a deck until the server confirms this one.
    /// </summary>
    public void C2S_GROUPCARD_INFO(int cardIndex, int heroId, List<DeckCardData> cards, string name, List<int> equips, Action<int> callback, bool bIsLock = false)
    {
        tcgNetwork.GroupCardInfo info = new tcgNetwork.GroupCardInfo();
        info.cardIndex = cardIndex;
        // The hero id is sent in the jobId field.
        info.jobId = heroId;
        info.name = name ?? string.Empty;
        List<tcgNetwork.CardInfo> cardList = new List<tcgNetwork.CardInfo>();
        // A null card list sends an empty cardList; each entry is reduced to its card id and
        // count.
        for (int i = 0; cards != null && i < cards.Count; i++)
        {
            tcgNetwork.CardInfo card = new tcgNetwork.CardInfo();
            card.cardId = cards[i].cardId.Value;
            card.num = cards[i].num.Value;
            cardList.Add(card);
        }
        info.cardList = cardList;
        // Copied into a new list, so changes the caller makes to equips after this call do not
        // alter the request.
        info.equipList = equips != null ? new List<int>(equips) : new List<int>();
        // The only request here that passes bIsLock through to SendToGame.
        SendToGame(Packet.PacketTypeC2S.C2S_GROUP_CARD_INFO, info, callback, bIsLock);
    }

    public void C2S_GROUP_CARD_DELETE(int cardIndex, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GROUP_CARD_DELETE, IdInfo(cardIndex), callback);
    }

    public void C2S_DRAW_REWARD_INFO(int drawId, int count, int free)
    {
        C2S_DrawRewardInfo info = new C2S_DrawRewardInfo();
        info.drawId = drawId;
        info.count = count;
        info.free = free;
        SendToGame(Packet.PacketTypeC2S.C2S_DRAW_REWARD_INFO, info);
    }

    public void CS_MAKE_CARD_INFO(int cardId, int num, Action<int> callback)
    {
        tcgNetwork.CardInfo info = new tcgNetwork.CardInfo();
        info.cardId = cardId;
        info.num = num;
        SendToGame(Packet.PacketTypeC2S.C2S_MAKE_CARD_INFO, info, callback);
    }

    public void C2S_FAVOR_INFO(int action, int heroId, int cardIdx, Action<int> callback)
    {
        C2S_FavorInfo info = new C2S_FavorInfo();
        info.action = action;
        info.heroId = heroId;
        info.cardIdx = cardIdx;
        SendToGame(Packet.PacketTypeC2S.C2S_FAVOR_INFO, info, callback);
    }

    public void C2S_START_PVP(int cardIndex)
    {
        // Starts matching with the chosen deck index; CS_ReqStopPVP below cancels it.
        SendToGame(Packet.PacketTypeC2S.C2S_START_PVP, IdInfo(cardIndex));
    }

    public void C2S_BUY_ELITE_COUNT(int stageId)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_BUY_ELITE_COUNT, IdInfo(stageId));
    }

    public void C2S_GET_CHAPTER_REWARD(int chapterId)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GET_CHAPTER_REWARD, IdInfo(chapterId));
    }

    public void C2S_TEAM_SHOP_REFRESH()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_TEAM_SHOP_REFRESH);
    }

    public void C2S_STAIR_SHOP_BUY(int shopId)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_STAIR_SHOP_BUY, IdInfo(shopId));
    }

    public void C2S_SEASON_REWARD()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_SEASON_REWARD);
    }

    public void C2S_SEVEN_DEPOSIT()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_SEVEN_DEPOSIT);
    }

    public void C2S_SHOP_BUY(int id, int num)
    {
        // C2S_SHOP_BUY and C2S_SHOP_BUY_CARD build the same id and num body and differ only in the
        // code.
        C2S_ShopBuyCard info = new C2S_ShopBuyCard();
        info.id = id;
        info.num = num;
        SendToGame(Packet.PacketTypeC2S.C2S_SHOP_BUY, info);
    }

    public void C2S_SHOP_BUY_CARD(int id, int num)
    {
        C2S_ShopBuyCard info = new C2S_ShopBuyCard();
        info.id = id;
        info.num = num;
        SendToGame(Packet.PacketTypeC2S.C2S_SHOP_BUY_CARD, info);
    }

    public void C2S_START_SHOW_CARD(int groupCardId, Action<int> callback)
    {
        // The show-card requests below each carry a single id: a deck id to start, a job id to
        // list, and an index to view or delete.
        SendToGame(Packet.PacketTypeC2S.C2S_START_SHOW_CARD, IdInfo(groupCardId), callback);
    }

    public void C2S_SHOW_CARD_INFO(int jobId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_SHOW_CARD_INFO, IdInfo(jobId), callback);
    }

    public void C2S_SHOW_CARD_DETAIL_INFO(int showCardIndex, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_SHOW_CARD_DETAIL_INFO, IdInfo(showCardIndex), callback);
    }

    public void C2S_SHOW_CARD_DELETE(int showCardIndex, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_SHOW_CARD_DELETE, IdInfo(showCardIndex), callback);
    }
    #endregion

    #region 关卡、竞技场、任务
    public void CS_ReqPVE(int cardIndex, int stageId, int type = 0)
    {
        C2S_StartPve info = new C2S_StartPve();
        info.cardIndex = cardIndex;
        info.stageId = stageId;
        info.type = type;
        SendToGame(Packet.PacketTypeC2S.C2S_START_PVE, info);
    }

    public void CS_Sweep(int stageId, int count)
    {
        C2S_Sweep info = new C2S_Sweep();
        info.stageId = stageId;
        info.count = count;
        // count is sent as given, so the number of sweeps is whatever the caller passes.
        SendToGame(Packet.PacketTypeC2S.C2S_SWEEP, info);
    }

    public void C2S_STAGE_REWARD(int stageId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_STAGE_REWARD, IdInfo(stageId), callback);
    }

    public void C2S_CHAPTER_REWARD_DAY_REWARD(int chapterId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_CHAPTER_REWARD_DAY_REWARD, IdInfo(chapterId), callback);
    }

    public void C2S_STAGE_LIMIT_REWARD(int stageId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_STAGE_LIMIT_REWARD, IdInfo(stageId), callback);
    }

    public void CS_ARENA_INFO(int action, int arg = 0)
    {
        C2S_ArenaInfo info = new C2S_ArenaInfo();
        info.action = action;
        info.arg = arg;
        // arg defaults to 0 when not given.
        SendToGame(Packet.PacketTypeC2S.C2S_ARENA_INFO, info);
    }

    // 唯一的调用方领取的是主线任务（Type 2）的奖励
    public void CS_DAILY_QUESTION_REWARD(int questId, Action<int> callback)
    {
        // The code sent is C2S_MAIN_QUEST_REWARD. LayoutQuestUI rebuilds its tiles when this
        // callback gets code 0.
        SendToGame(Packet.PacketTypeC2S.C2S_MAIN_QUEST_REWARD, IdInfo(questId), callback);
    }

    public void C2S_FLUSH_DAILY_TASK(int questId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_FLUSH_DAILY_TASK, IdInfo(questId), callback);
    }

    public void C2S_SEASON_WATCH(Action<int> callback)
    {
        // Passes no message body, only the code and the callback.
        SendToGame(Packet.PacketTypeC2S.C2S_SEASON_WATCH, null, callback);
    }
    #endregion

    #region 奖励、活动、充值
    public void C2S_MONTH_SIGN(Action<int> callback)
    {
        // The sign, added sign, level reward and month requests send no body, only the code and
        // the callback.
        SendToGame(Packet.PacketTypeC2S.C2S_SIGN, null, callback);
    }

    public void C2S_MONTH_SIGN_ADDITION(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_SIGN_ADD, null, callback);
    }

    public void C2S_LV_REWARD(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_LV_REWARD, null, callback);
    }

    public void C2S_MONTH(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_MONTH, null, callback);
    }

    public void C2S_FIRST_DEPOSIT()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_FIRST_DEPOSIT);
    }

    public void C2S_GET_SEVEN_LOGIN_REWARD()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GET_SEVEN_LOGIN_REWARD);
    }

    public void C2S_ACTIVITY_REWARD(int activityId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_ACTIVITY_REWARD, IdInfo(activityId), callback);
    }

    public void C2S_LIMIT_SHOP_BUY(int id, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_LIMIT_SHOP_BUY, IdInfo(id), callback);
    }

    public void C2S_LIMIT_CHEST_START(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_LIMIT_CHEST_START, null, callback);
    }

    public void C2S_WX_CREATE_DEPOSIT(int channel, int type, int money, string orderInfo1, string orderInfo2, Action<int> callback)
    {
        C2S_WxCreateDeposit info = new C2S_WxCreateDeposit();
        info.channel = channel;
        info.type = type;
        info.money = money;
        // Both order strings default to empty when null; channel, type and money go out unchanged.
        info.orderInfo1 = orderInfo1 ?? string.Empty;
        info.orderInfo2 = orderInfo2 ?? string.Empty;
        SendToGame(Packet.PacketTypeC2S.C2S_WX_CREATE_DEPOSIT, info, callback);
    }

    public void C2S_WX_REFRESH_DEPOSIT(int channel)
    {
        // The channel travels as the single id.
        SendToGame(Packet.PacketTypeC2S.C2S_WX_REFRESH_DEPOSIT, IdInfo(channel));
    }

    public void C2S_VERIFY_DEPOSIT(string tradeNo, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_VERIFY_DEPOSIT, StrInfo(tradeNo), callback);
    }
    #endregion

    #region 好友、邮件
    private void SendFriendInfo(FRIEND_ACTION action, int uid, int status, string chat, Action<int> callback)
    {
        C2S_FriendInfo info = new C2S_FriendInfo();
        info.action = (int)action;
        info.uid = uid;
        info.status = status;
        // chat is assigned only when given, so ACCEPT, DELETE, CHANGE_STATUS, VOTE and GET_STATUS
        // leave it unset.
        if (chat != null)
            info.chat = chat;
        // All friend actions share C2S_FRIEND_INFO, so their callbacks share one confirm slot;
        // only ADD and VOTE register one.
        SendToGame(Packet.PacketTypeC2S.C2S_FRIEND_INFO, info, callback);
    }

    // 按名字加好友：名字放在 chat 字段
    public void C2S_FRIEND_INFO_AddFriend(string name, Action<int> callback)
    {
        // uid and status are sent as 0, so only the name identifies the player.
        SendFriendInfo(FRIEND_ACTION.ADD, 0, 0, name ?? string.Empty, callback);
    }

    public void C2S_FRIEND_INFO_AcceptFriend(int uid, bool bAccept)
    {
        // status carries the answer: 1 accepts, 0 refuses.
        SendFriendInfo(FRIEND_ACTION.ACCEPT, uid, bAccept ? 1 : 0, null, null);
    }

    public void C2S_FRIEND_INFO_DeleteFriend(int uid)
    {
        // No callback is kept, so the result of a delete is never reported through OnConfirm.
        SendFriendInfo(FRIEND_ACTION.DELETE, uid, 0, null, null);
    }

    public void C2S_FRIEND_INFO_SendChat(int uid, string content)
    {
        SendFriendInfo(FRIEND_ACTION.CHAT, uid, 0, content ?? string.Empty, null);
    }

    public void C2S_FRIEND_INFO_ChangeStatus(int status)
    {
        // uid is 0 here; only the new status value is sent.
        SendFriendInfo(FRIEND_ACTION.CHANGE_STATUS, 0, status, null, null);
    }

    public void C2S_FRIEND_INFO_Vote(int uid, Action<int> callback)
    {
        SendFriendInfo(FRIEND_ACTION.VOTE, uid, 0, null, callback);
    }

    public void C2S_FRIEND_INFO_getFriendStatus()
    {
        SendFriendInfo(FRIEND_ACTION.GET_STATUS, 0, 0, null, null);
    }

    /// <summary>
    /// type is SocialMgr.FIGHT_INVITE..FIGHT_CANCEL; the request has the shape of S2C_FightInfo
    /// (uid, type), which the server relays to the other player.
    /// </summary>
    public void C2S_FRIEND_FIGHT_INFO(int uid, int type)
    {
        S2C_FightInfo info = new S2C_FightInfo();
        info.uid = uid;
        info.type = type;
        // No callback is kept, so nothing here learns whether the relay succeeded.
        SendToGame(Packet.PacketTypeC2S.C2S_FRIEND_FIGHT_INFO, info);
    }

    public void C2S_WATCH_FRIEND(int uid, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_WATCH_FRIEND, IdInfo(uid), callback);
    }

    // 邮件：mailIndex/uid 为 -1 表示不指定，title/content 为 null 不上传
    public void C2S_MAIL_INFO(int action, int mailIndex, int uid, string title, string content, Action<int> callback)
    {
        C2S_MailInfo info = new C2S_MailInfo();
        info.action = action;
        info.mailIndex = mailIndex;
        info.uid = uid;
        // title and content are assigned only when non-null and left unset otherwise; action,
        // mailIndex and uid always go out.
        if (title != null)
            info.title = title;
        if (content != null)
            info.content = content;
        SendToGame(Packet.PacketTypeC2S.C2S_MAIL_INFO, info, callback);
    }
    #endregion

    #region 公会
    public void C2S_GUILD_CREATE(string guildName, int icon, string qq, Action<int> callback)
    {
        C2S_GuildCreate info = new C2S_GuildCreate();
        info.guildName = guildName ?? string.Empty;
        info.icon = icon;
        // qq is sent as a string, and null becomes empty.
        info.qq = qq ?? string.Empty;
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CREATE, info, callback);
    }

    public void C2S_GUILD_WATCH(int guildId, Action<int> callback = null)
    {
        // The callback is optional here; without one, nothing is stored.
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_WATCH, IdInfo(guildId), callback);
    }

    public void C2S_GUILD_SHOP_BUY(int id, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_SHOP_BUY, IdInfo(id), callback);
    }

    public void C2S_GUILD_SEARCH(string content, Action<int> callback = null)
    {
        // The search text passes through StrInfo, so a null searches with an empty string.
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_SEARCH, StrInfo(content), callback);
    }

    public void C2S_GUILD_RECOMMEND(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_RECOMMEND, null, callback);
    }

    public void C2S_GUILD_JOIN(int guildId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_JOIN, IdInfo(guildId), callback);
    }

    // agree: 1 批准，0 拒绝
    public void C2S_GUILD_JOIN_APPLY(int uid, int agree, Action<int> callback)
    {
        C2S_GuildJoinApply info = new C2S_GuildJoinApply();
        info.uid = uid;
        info.agree = agree;
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_JOIN_APPLY, info, callback);
    }

    public void C2S_GUILD_VIEW_APPLY(Action<int> callback = null)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_VIEW_APPLY, null, callback);
    }

    public void C2S_GUILD_DELETE(int uid, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_DELETE, IdInfo(uid), callback);
    }

    public void C2S_GUILD_EXIT(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_EXIT, null, callback);
    }

    public void C2S_GUILD_GIVE_CHAIRMAN(int uid, Action<int> callback)
    {
        // GIVE_CHAIRMAN, UPGRADE and DOWNGRADE each send only the member's uid as the id.
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_GIVE_CHAIRMAN, IdInfo(uid), callback);
    }

    public void C2S_GUILD_UPGRADE(int uid, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_UPGRADE, IdInfo(uid), callback);
    }

    public void C2S_GUILD_DOWNGRADE(int uid, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_DOWNGRADE, IdInfo(uid), callback);
    }

    public void C2S_GUILD_CHAT(string content, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CHAT, StrInfo(content), callback);
    }

    // QQ号由输入框读成数字，0 表示没有填
    public void C2S_GUILD_CHANGE_QQ_NOTICE(int qq, string notice, Action<int> callback)
    {
        C2S_GuildQqNotice info = new C2S_GuildQqNotice();
        // For example, 12345 goes out as "12345"; 0 and any negative number go out as an empty
        // string.
        info.qq = qq > 0 ? qq.ToString() : string.Empty;
        info.notice = notice ?? string.Empty;
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_QQ_NOTICE, info, callback);
    }

    public void C2S_GUILD_CHANGE_NEED_STAIR(bool bCanAutoJoin, int stair, Action<int> callback)
    {
        C2S_GuildJoinCondition info = new C2S_GuildJoinCondition();
        info.stair = stair;
        // The bool is sent as 1 or 0 in canAutoJoin.
        info.canAutoJoin = bCanAutoJoin ? 1 : 0;
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_NEED_STAIR, info, callback);
    }

    public void C2S_GUILD_CHANGE_IMAGE(int iconId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CHANGE_IMAGE, IdInfo(iconId), callback);
    }

    public void C2S_GUILD_SHOW_GROUP_CARD(int groupCardId, Action<int> callback = null)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_SHOW_GROUP_CARD, IdInfo(groupCardId), callback);
    }

    public void C2S_GUILD_VIEW_GROUP_CARD(int guildInfoIndex, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_VIEW_GROUP_CARD, IdInfo(guildInfoIndex), callback);
    }

    public void C2S_GUILD_START_CHANGE_SOUL(int fromKind, int toKind, int multiple, Action<int> callback)
    {
        C2S_GuildChangeSoul info = new C2S_GuildChangeSoul();
        info.fromKind = fromKind;
        info.toKind = toKind;
        // multiple goes out unchanged; the exchange is cancelled with
        // C2S_GUILD_CANCEL_CHANGE_SOUL.
        info.multiple = multiple;
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_START_CHANGE_SOUL, info, callback);
    }

    public void C2S_GUILD_CANCEL_CHANGE_SOUL(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHANGE_SOUL, null, callback);
    }

    public void C2S_GUILD_START_CHALLENGE(int groupCardId, Action<int> callback = null)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_START_CHALLENGE, IdInfo(groupCardId), callback);
    }

    public void C2S_GUILD_CANCEL_CHALLENGE(Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CANCEL_CHALLENGE, null, callback);
    }

    public void C2S_GUILD_CHALLENGE(int groupCardId, int uid, Action<int> callback)
    {
        C2S_GuildChallenge info = new C2S_GuildChallenge();
        info.groupCardId = groupCardId;
        info.uid = uid;
        // The deck and the challenged member's uid go together in one C2S_GuildChallenge.
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_CHALLENGE, info, callback);
    }

    public void C2S_GUILD_START_PVE(int groupCardId, Action<int> callback)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_START_PVE, IdInfo(groupCardId), callback);
    }

    // 公会BOSS信息，由 S2C_GUILD_PVE_INFO 返回
    public void C2S_GUILD_BOSS_INFO(Action<int> callback)
    {
        // The code sent is C2S_GUILD_PVE_INFO, with no body.
        SendToGame(Packet.PacketTypeC2S.C2S_GUILD_PVE_INFO, null, callback);
    }
    #endregion

    #region 对战
    public void CS_BALANCE()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_BALANCE);
    }

    // 取消匹配：匹配在网关上进行，此时还没有连对战服
    public void CS_ReqStopPVP()
    {
        SendToGame(Packet.PacketTypeC2S.C2S_STOP_PVP);
    }

    public void CS_ReqStartBattle()
    {
        C2S_StartGame info = new C2S_StartGame();
        // Room key, room type and user id are read from Globals.Instance.m_userData at call time,
        // so they must be stored there before this is sent. The room type goes into roomId.
        info.roomKey = Globals.Instance.m_userData.m_strRoomKey;
        info.roomId = Globals.Instance.m_userData.m_strRoomType;
        info.uid = Globals.Instance.m_userData.m_nUserID;
        SendToBattle(Packet.PacketTypeC2S.C2S_START_GAME, info);
    }

    public void C2S_BATTLE_RECONNECT(int uid, Action<int> callback)
    {
        // The user id travels as the single id field of the reconnect request.
        SendToBattle(Packet.PacketTypeC2S.C2S_BATTLE_RECONNECT, IdInfo(uid), callback);
    }

    // 换手牌：上传要换掉的牌的 cardIndex
    public void CS_ReqChangeCard(List<CardDataVo> kickCards, Action<int> callback)
    {
        C2S_BattleChangeInfo info = new C2S_BattleChangeInfo();
        for (int i = 0; kickCards != null && i < kickCards.Count; i++)
        {
            // Only each card's m_nCardIndex is sent; a null or empty list sends a request with no
            // cards.
            info.cards_Add(kickCards[i].m_nCardIndex);
        }
        SendToBattle(Packet.PacketTypeC2S.C2S_BATTLE_CHANGE_CARD, info, callback);
    }

    public void CS_ReqEmbattle(int bigRound, int cardIndex, int position, int sideType, int side, int targetId, Action<int> callback)
    {
        C2S_LayoutCard info = new C2S_LayoutCard();
        // All six values go out unchanged; none is checked here.
        info.bigRound = bigRound;
        info.cardIndex = cardIndex;
        info.position = position;
        info.sideType = sideType;
        info.side = side;
        info.targetId = targetId;
        SendToBattle(Packet.PacketTypeC2S.C2S_LAYOUT_CARD, info, callback);
    }

    public void CS_ReqEmbattleEnd(int bigRound)
    {
        // The round number is the message id. CS_ReqPlayEnd sends the same shape under
        // C2S_BATTLE_PLAY_END.
        SendToBattle(Packet.PacketTypeC2S.C2S_BATTLE_LAYOUT_END, IdInfo(bigRound));
    }

    public void CS_ReqPlayEnd(int bigRound)
    {
        SendToBattle(Packet.PacketTypeC2S.C2S_BATTLE_PLAY_END, IdInfo(bigRound));
    }

    public void C2S_BATTLE_ROLL_BACK(int bigRound, Action<int> callback)
    {
        // Unlike the two round-end requests above, this one keeps a callback for its confirm.
        SendToBattle(Packet.PacketTypeC2S.C2S_BATTLE_ROLL_BACK, IdInfo(bigRound), callback);
    }

    public void CS_BATTLE_SAY(int textId)
    {
        // Only the text id is sent, on the battle connection, with no callback.
        SendToBattle(Packet.PacketTypeC2S.C2S_BATTLE_SAY, IdInfo(textId));
    }

    // 投降
    public void C2S_BATTLE_FAIL()
    {
        SendToBattle(Packet.PacketTypeC2S.C2S_BATTLE_FAIL);
    }
    #endregion

    // A stage unlock of the shop (StageBuyConfig id), paid with gold (2) or diamonds (1).
    public void C2S_STAGE_BUY(int ticketId, int costType)
    {
        C2S_ShopBuyCard info = new C2S_ShopBuyCard();
        info.id = ticketId;
        // The cost type rides in the num field of the shop-buy message: paying with gold sends num
        // 2, with diamonds num 1.
        info.num = costType;
        SendToGame(Packet.PacketTypeC2S.C2S_STAGE_BUY, info);
    }

    // 组队商店购买
    public void C2S_TEAM_SHOP_BUY(int id)
    {
        SendToGame(Packet.PacketTypeC2S.C2S_TEAM_SHOP_BUY, IdInfo(id));
    }
}
