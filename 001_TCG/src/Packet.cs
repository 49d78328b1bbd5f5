/*
 * Wraps the messages exchanged with the game and battle servers. An incoming message arrives as a
 * server-to-client code plus a protobuf byte array. Parse looks the code up in a static table that
 * the static constructor fills once, then builds the registered message class by reflection,
 * passing the bytes to its constructor. Outgoing messages come from BuildForGameServer or
 * BuildForBattleServer, which record the client-to-server code and the target socket. Serialize
 * then turns the attached object back into bytes through IProto.
 */
using System;
using System.Collections.Generic;
using tcgNetwork;
using UnityEngine;

public class Packet
{
    /// <summary>
    /// Holds a PacketTypeS2C value for parsed packets and a PacketTypeC2S value for built ones,
    /// both as int. The two enums reuse the same numbers (1 is both C2S_LOGIN and S2C_CONFIRM), so
    /// the value only means something once the direction is known.
    /// </summary>
    public int m_type;
    /// <summary>
    /// Set only through the public constructor, which Parse uses; packets from BuildPacket leave
    /// this and m_sno at 0.
    /// </summary>
    public int m_requestType;
    public int m_sno;
    /// <summary>
    /// For a parsed packet this is the decoded message object; for a built packet it is the payload
    /// to send, or null when no info was given. Serialize expects it to implement IProto.
    /// </summary>
    public object m_object;
    /// <summary>
    /// Assigned only by BuildPacket, so a parsed packet keeps the default value 0, which is
    /// GAME_SOCKET.
    /// </summary>
    public SOCKET_TYPE m_socketType;

    /// <summary>
    /// Maps each server code to its parser. Dictionary.Add throws on a repeated key, so each code
    /// may be registered only once. One message class may still serve several codes:
    /// S2C_DrawCardInfo is registered for four.
    /// </summary>
    private static Dictionary<PacketTypeS2C, PacketParser> m_parsers = 
        new Dictionary<PacketTypeS2C, PacketParser>();

    /// <summary>
    /// Used only by BuildPacket, which fills the fields itself instead of taking them as
    /// constructor arguments.
    /// </summary>
    private Packet()
    {
    }

    public Packet(int type, object obj, int requestType, int sno)
    {
        m_type = type;
        m_object = obj;
        m_requestType = requestType;
        m_sno = sno;
    }

    /// <summary>
    /// T must have a public constructor taking a byte[]. This is not checked here;
    /// Activator.CreateInstance in PacketParser.Parse fails with MissingMethodException the first
    /// time such a code arrives.
    /// </summary>
    private static void AddParser<T>(PacketTypeS2C type)
    {
        m_parsers.Add(type, new PacketParser(type, typeof(T)));
    }

    /// <summary>
    /// Returns null for any code without a registered parser, after logging it, so callers must
    /// handle null. For example, S2C_OWN_EQUIP_INFO (6) exists in the enum but is never registered.
    /// </summary>
    public static Packet Parse(PacketTypeS2C type, byte[] protobuf, int requestType, int sno)
    {
        PacketParser parser = null;
        if (m_parsers.TryGetValue(type, out parser))
        {
            return parser.Parse(protobuf, requestType, sno);
        }

        // Enum.ToString("x") prints the underlying int as eight hex digits, so
        // S2C_STAGE_COUNT_INFO logs as "unknown packet type: 0x00000010".
        LogMgr.Log("unknown packet type: 0x" + type.ToString("x"), LogType.Error);
        return null;
    }

    /// <summary>
    /// Returns null when no payload was attached. If m_object does not implement IProto, the
    /// as-cast yields null and the Serialize call throws a NullReferenceException, so every payload
    /// passed to the builders must be an IProto.
    /// </summary>
    public byte[] Serialize()
    {
        if (m_object != null)
        {
            return (m_object as IProto).Serialize();
        }
        return null;
    }

    /// <summary>
    /// The info argument is optional; it defaults to null, which gives a packet with no payload,
    /// and Serialize on that packet returns null.
    /// </summary>
    public static Packet BuildForBattleServer(PacketTypeC2S type, object info = null)
    {
        return BuildPacket(SOCKET_TYPE.BATTLE_SOCKET, type, info);
    }

    public static Packet BuildForGameServer(PacketTypeC2S type, object info = null)
    {
        return BuildPacket(SOCKET_TYPE.GAME_SOCKET, type, info);
    }

    /// <summary>
    /// Only the code, socket and optional payload are filled in. m_requestType and m_sno stay 0
    /// because only the public constructor sets them.
    /// </summary>
    private static Packet BuildPacket(SOCKET_TYPE serverType, PacketTypeC2S packetType, object info)
    {
        Packet pkt = new Packet();
        pkt.m_type = (int)packetType;
        pkt.m_socketType = serverType;
        if (info != null)
        {
            pkt.m_object = info;
        }
        return pkt;
    }

    /// <summary>
    /// Binds one server code to the message class that decodes its bytes; each instance lives in
    /// m_parsers for the life of the program.
    /// </summary>
    private class PacketParser
    {
        private int m_type;
        private Type m_objType;

        public PacketParser(PacketTypeS2C type, Type t)
        {
            // Stored as int so Parse can pass it straight to the Packet constructor's type
            // parameter.
            this.m_type = (int)type;
            this.m_objType = t;
        }

        public Packet Parse(byte[] protobuf, int requestType, int sno)
        {
            // The one-element argument array makes Activator select the constructor that takes a
            // byte[]. Any exception thrown inside that constructor while decoding surfaces wrapped
            // in a TargetInvocationException.
            var obj = Activator.CreateInstance(m_objType, new object[] { protobuf });
            return new Packet(m_type, obj, requestType, sno);
        }
    }

    /// <summary>
    /// Runs once, before any static member of Packet is used or any instance is created. A repeated
    /// code here would make Add throw, the type initializer would fail, and every later use of
    /// Packet would throw TypeInitializationException.
    /// </summary>
    static Packet()
    {
        AddParser<S2C_ConfirmInfo>(PacketTypeS2C.S2C_CONFIRM);
        AddParser<S2C_LoginChar>(PacketTypeS2C.S2C_LOGIN_CHAR_INFO);
        AddParser<LoginReturn>(PacketTypeS2C.S2C_LOGIN_END);
        AddParser<S2C_GroupCardInfo>(PacketTypeS2C.S2C_GROUP_CARD_INFO);

        AddParser<S2C_OwnCardInfo>(PacketTypeS2C.S2C_OWN_CARD_INFO);
        AddParser<S2C_VitalityInfo>(PacketTypeS2C.S2C_VITALITY_INFO);
        AddParser<S2C_ServerTime>(PacketTypeS2C.S2C_SERVER_TIME);
        AddParser<S2C_StageCountInfo>(PacketTypeS2C.S2C_STAGE_COUNT_INFO);
        AddParser<S2C_StageScheduleInfo>(PacketTypeS2C.S2C_STAGE_SCHEDULE_INFO);

        AddParser<S2C_StageStarInfo>(PacketTypeS2C.S2C_STAGE_STAR_INFO);
        AddParser<S2C_StageSweepReward>(PacketTypeS2C.S2C_STAGE_SWEEP_REWARD);
        AddParser<S2C_StageBattleEndReward>(PacketTypeS2C.S2C_STAGE_BATTLE_END_REWARD);

        AddParser<S2C_UnlockInfo>(PacketTypeS2C.S2C_UNLOCK_INFO);
        AddParser<S2C_BagInfo>(PacketTypeS2C.S2C_BAG_INFO);
        AddParser<S2C_BattleRoomInfo>(PacketTypeS2C.S2C_BATTLE_INFO);
        AddParser<S2C_BattleEvents>(PacketTypeS2C.S2C_BATTLE_EVENT);
        AddParser<S2C_BattleEnd>(PacketTypeS2C.S2C_BATTLE_END);
        AddParser<S2C_BattleChangeInfo>(PacketTypeS2C.S2C_BATTLE_CHANGE_CARD);

        AddParser<S2C_BattleLayoutEvent>(PacketTypeS2C.S2C_BATTLE_LAYOUT_EVENT);
        AddParser<S2C_BattleStartInfo>(PacketTypeS2C.S2C_BATTLE_START);
        AddParser<S2C_StartLayout>(PacketTypeS2C.S2C_START_LAYOUT);
        AddParser<S2C_LayoutReturn>(PacketTypeS2C.S2C_LAYOUT_RETURN);

        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_DRAW_REWARD_INFO);
        AddParser<S2C_DrawTimeInfo>(PacketTypeS2C.S2C_DRAW_TIME_INFO);
        AddParser<S2C_ArenaInfo>(PacketTypeS2C.S2C_ARENA_INFO);
        AddParser<S2C_ArenaRewardInfo>(PacketTypeS2C.S2C_ARENA_REWARD_INFO);
        AddParser<S2C_MainQuestInfo>(PacketTypeS2C.S2C_MAIN_QUEST_INFO);
        AddParser<S2C_DailyQuestInfo>(PacketTypeS2C.S2C_DAILY_QUEST_INFO);
        AddParser<S2C_ChallengeQuestInfo>(PacketTypeS2C.S2C_CHALLENGE_INFO);
        AddParser<S2C_StairInfo>(PacketTypeS2C.S2C_STAIR_INFO);
        AddParser<S2C_FriendInfo>(PacketTypeS2C.S2C_FRIEND_INFO);
        AddParser<S2C_FightInfo>(PacketTypeS2C.S2C_FIGHT_INFO);
        AddParser<S2C_AnnounceInfo>(PacketTypeS2C.S2C_ANNOUNCE_INFO);
        AddParser<S2C_ChatInfo>(PacketTypeS2C.S2C_CHAT_INFO);
        AddParser<S2C_HeroFavorInfo>(PacketTypeS2C.S2C_FAVOR_INFO);

        // FriendStatus decodes two codes, 169 and 177, one from the battle range and one outside
        // it.
        AddParser<FriendStatus>(PacketTypeS2C.S2C_BATTLE_SAY);
        AddParser<FriendStatus>(PacketTypeS2C.S2C_FRIEND_STATUE);

        AddParser<S2C_BattleReconnectInfo>(PacketTypeS2C.S2C_BATTLE_RECONNECT);
        // The battle server's time message (176) is decoded with the same class as the game
        // server's time message (7).
        AddParser<S2C_ServerTime>(PacketTypeS2C.S2C_BATTLE_SERVER_TIME);
        AddParser<S2C_LvUpInfo>(PacketTypeS2C.S2C_LV_UP_INFO);
        AddParser<S2C_TeamShopInfo>(PacketTypeS2C.S2C_TEAM_SHOP_INFO);
        AddParser<S2C_CdKeyRewardInfo>(PacketTypeS2C.S2C_CDKEY_REWARD_INFO);
        AddParser<S2C_MailInfo>(PacketTypeS2C.S2C_MAIL_INFO);
        AddParser<S2C_WatchInfo>(PacketTypeS2C.S2C_WATCH_FRIEND);
        AddParser<S2C_StairChestInfo>(PacketTypeS2C.S2C_STAIR_CHEST_INFO);
        AddParser<S2C_TeamPvpInfo>(PacketTypeS2C.S2C_TEAM_PVP_INFO);
        AddParser<S2C_SetCommonPair>(PacketTypeS2C.S2C_COMMON_PAIR);

        AddParser<S2C_GuildInfo>(PacketTypeS2C.S2C_GUILD_INFO);
        AddParser<S2C_SearchGuildInfo>(PacketTypeS2C.S2C_SEARCH_GUILD_INFO);
        AddParser<S2C_WatchGuildInfo>(PacketTypeS2C.S2C_WATCH_GUILD_INFO);
        AddParser<S2C_GuildInteractiveInfo>(PacketTypeS2C.S2C_GUILD_INTERACTIVE_INFO);
        AddParser<S2C_GuildViewGroupCardInfo>(PacketTypeS2C.S2C_VIEW_GROUP_CARD);
        AddParser<S2C_GuildViewApply>(PacketTypeS2C.S2C_GUILD_VIEW_APPLY);
        AddParser<S2C_ChangeSoulInfo>(PacketTypeS2C.S2C_CHANG_SOUL_INFO);
        AddParser<S2C_AutoMakeCard>(PacketTypeS2C.S2C_AUTO_MAKE_CARD);
        AddParser<S2C_StairShopInfo>(PacketTypeS2C.S2C_STAIR_SHOP_INFO);
        // S2C_RewardInfo is also registered for S2C_STAIR_REWARD_INFO below, so two codes share
        // one decoder.
        AddParser<S2C_RewardInfo>(PacketTypeS2C.S2C_SHOP_CARD_REWARD);

        AddParser<S2C_ShopCardInfo>(PacketTypeS2C.S2C_SHOP_CARD_INFO);
        AddParser<S2C_RankInfo>(PacketTypeS2C.S2C_RANK_INFO);
        AddParser<S2C_SignInfo>(PacketTypeS2C.S2C_SIGN_INFO);
        AddParser<S2C_LvRewardInfo>(PacketTypeS2C.S2C_LV_REWARD_INFO);
        AddParser<S2C_RewardInfo>(PacketTypeS2C.S2C_STAIR_REWARD_INFO);
        AddParser<S2C_MonthInfo>(PacketTypeS2C.S2C_MONTH_INFO);
        AddParser<S2C_DepositInfo>(PacketTypeS2C.S2C_DEPOSIT_INFO);
        // The class name and the code name differ here; the pairing is taken as registered.
        AddParser<S2C_BlankInfo>(PacketTypeS2C.S2C_APPLY_INFO);

        AddParser<S2C_ShowCardInfo>(PacketTypeS2C.S2C_SHOW_CARD_INFO);
        AddParser<S2C_ShowCardDetailInfo>(PacketTypeS2C.S2C_SHOW_CARD_DETAIL_INFO);
        AddParser<S2C_ShowCardCollectionInfo>(PacketTypeS2C.S2C_SHOW_CARD_COLLECTION_INFO);

        AddParser<S2C_AppstoreDeposit>(PacketTypeS2C.S2C_APPSTORE_PURCHASE);
        AddParser<S2C_VipInfo>(PacketTypeS2C.S2C_VIP_INFO);
        AddParser<S2C_DayCountInfo>(PacketTypeS2C.S2C_DAY_COUNT_INFO);
        AddParser<S2C_ActivityInfo>(PacketTypeS2C.S2C_ACTIVITY_INFO);

        AddParser<S2C_NewChestInfo>(PacketTypeS2C.S2C_NEW_CHEST_INFO);
        // S2C_DrawCardInfo serves this code, the two after it that use the same class, and
        // S2C_DRAW_REWARD_INFO registered above, four codes in all.
        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_NEW_CHEST_REWARD_INFO);
        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_CHAPTER_DAY_REWARD_INFO);
        AddParser<S2C_FirstDepositInfo>(PacketTypeS2C.S2C_FIRST_DEPOSIT);
        AddParser<S2C_DrawCardInfo>(PacketTypeS2C.S2C_NEW_SEASON_CHEST_REWARD_INFO);
        AddParser<S2C_StageTicketInfo>(PacketTypeS2C.S2C_STAGE_TICKET_INFO);
        AddParser<S2C_GuildPveBossInfo>(PacketTypeS2C.S2C_GUILD_PVE_INFO);

        AddParser<S2C_LimitShopInfo>(PacketTypeS2C.S2C_LIMIT_SHOP_INFO);
        AddParser<S2C_LimitChestInfo>(PacketTypeS2C.S2C_LIMIT_CHEST_INFO);
        AddParser<S2C_SevenDepositInfo>(PacketTypeS2C.S2C_SEVEN_DEPOSIT_INFO);
        AddParser<S2C_SyncGoods>(PacketTypeS2C.S2C_SYNC_GOODS);
        AddParser<S2C_AlreadyBuyDeposit>(PacketTypeS2C.S2C_ALREADY_BUY);
        AddParser<S2C_Vars>(PacketTypeS2C.S2C_PLAYER_VAR);
    }

    /// <summary>
    /// Only two connections exist; the first member is the default value, so a Packet that never
    /// had m_socketType set targets GAME_SOCKET.
    /// </summary>
    public enum SOCKET_TYPE
    {
        GAME_SOCKET,
        BATTLE_SOCKET,
    }
    /// <summary>
    /// The explicit numbers are the codes written into m_type, so the order of the lines does not
    /// matter and new members need an explicit unused value. Gaps such as 4 and 10 to 15 are
    /// unassigned, and members are not listed in numeric order: 58, 74 and 81 appear after 96.
    /// </summary>
    public enum PacketTypeC2S
    {
        C2S_LOGIN = 1,
        C2S_START_PVE = 2,
        C2S_START_PVP = 3,
        C2S_GROUP_CARD_INFO = 5,
        C2S_BALANCE = 7,
        C2S_GROUP_CARD_DELETE = 6,

        C2S_SERVER_TIME = 8,
        C2S_BUY_VITALITY = 9,

        C2S_SWEEP = 16,

        C2S_RECIPE = 17,
        C2S_DRAW_REWARD_INFO = 18,
        C2S_ARENA_INFO = 19,
        C2S_MAKE_CARD_INFO = 20,
        C2S_MAIN_QUEST_REWARD = 21,
        C2S_DAILY_QUEST_REWARD = 22,
        C2S_CHALLENGE_QUEST_CHANGE = 23,
        C2S_FRIEND_INFO = 24,
        C2S_FRIEND_FIGHT_INFO = 25,

        C2S_BUY_ELITE_COUNT = 32,
        C2S_GET_CHAPTER_REWARD = 33,
        C2S_FAVOR_INFO = 34,

        C2S_TEAM_SHOP_BUY = 36,
        C2S_TEAM_SHOP_REFRESH = 37,
        C2S_MAIL_INFO = 38,
        C2S_CDKEY_REWARD_INFO = 39,
        C2S_SET_COMMON_PAIR = 40,
        C2S_SET_USERNAME = 41,

        C2S_WATCH_FRIEND = 48,
        C2S_SLOG_CLIENT = 49,
        C2S_SHOP_BUY = 50,
        C2S_STAIR_CHEST_START_OPEN = 51,
        C2S_STAIR_CHEST_OPEN = 52,

        C2S_GUILD_CREATE = 53,
        C2S_GUILD_WATCH = 54,
        C2S_GUILD_SEARCH = 55,
        C2S_GUILD_JOIN = 56,
        C2S_GUILD_JOIN_APPLY = 57,

        C2S_GUILD_DELETE = 64,
        C2S_GUILD_CHAT = 65,
        C2S_GUILD_SHOW_GROUP_CARD = 66,
        C2S_GUILD_VIEW_GROUP_CARD = 67,
        C2S_GUILD_START_CHANGE_SOUL = 68,
        C2S_GUILD_CANCEL_CHANGE_SOUL = 69,
        C2S_GUILD_CHANGE_SOUL = 70,
        C2S_GUILD_CHANGE_QQ_NOTICE = 71,
        C2S_GUILD_VIEW_APPLY = 72,
        C2S_GUILD_CHANGE_NEED_STAIR = 73,

        C2S_GUILD_GIVE_CHAIRMAN = 80,
        C2S_GUILD_EXIT = 84,

        C2S_GUILD_START_CHALLENGE = 85,
        C2S_GUILD_CANCEL_CHALLENGE = 86,
        C2S_GUILD_CHALLENGE = 87,

        C2S_BUY_GOLD = 96,
        C2S_GUILD_RECOMMEND = 58,
        C2S_SHOP_BUY_CARD = 74,
        C2S_SIGN = 88,
        C2S_SIGN_ADD = 89,
        C2S_LV_REWARD = 90,

        C2S_STAIR_SHOP_BUY = 81,
        C2S_STAIR_SHOP_REFRESH = 82,
        C2S_RANK_INFO = 83,

        C2S_BIND_ACCOUNT = 91,

        C2S_WX_CREATE_DEPOSIT = 92,
        C2S_WX_REFRESH_DEPOSIT = 93,

        C2S_VERIFY_DEPOSIT = 124,

        C2S_SET_ICON = 125,
        C2S_MONTH = 94,

        C2S_FIRST_DEPOSIT = 95,
        C2S_GET_SEVEN_LOGIN_REWARD = 97,
        C2S_GUILD_UPGRADE = 98,
        C2S_GUILD_DOWNGRADE = 99,

        C2S_START_SHOW_CARD = 100,
        C2S_SHOW_CARD_INFO = 101,
        C2S_SHOW_CARD_DETAIL_INFO = 102,
        C2S_SHOW_CARD_COLLECTION = 103,
        C2S_SHOW_CARD_DELETE = 104,

        C2S_APPSTORE_DEPOSIT = 105,
        C2S_VIP_REWARD = 106,
        C2S_SEASON_REWARD = 107,
        C2S_SEASON_WATCH = 108,

        C2S_ACTIVITY_REWARD = 109,

        C2S_NEW_CHEST_REWARD = 110,

        C2S_STAGE_REWARD = 111,
        C2S_CHAPTER_REWARD_DAY_REWARD = 112,
        C2S_STAGE_BUY = 113,
        C2S_STAGE_LIMIT_REWARD = 114,

        C2S_GUILD_START_PVE = 115,
        C2S_GUILD_PVE_INFO = 116,
        C2S_GUILD_SHOP_BUY = 117,
        C2S_GUILD_CHANGE_IMAGE = 122,

        C2S_QUEST_FINISH = 118,
        C2S_LIMIT_SHOP_BUY = 119,
        C2S_LIMIT_CHEST_START = 120,
        C2S_SEVEN_DEPOSIT = 121,

        C2S_FLUSH_DAILY_TASK = 123,

        C2S_JUMP_FACEBOOK = 126,

        C2S_START_GAME = 160,
        C2S_BATTLE_CHANGE_CARD = 161,
        C2S_LAYOUT_CARD = 162,
        C2S_BATTLE_PLAY_END = 163,
        C2S_BATTLE_LAYOUT_END = 164,
        C2S_STOP_PVP = 165,
        C2S_BATTLE_SAY = 166,
        C2S_BATTLE_FAIL = 168,
        C2S_BATTLE_ROLL_BACK = 169,
        C2S_BATTLE_RECONNECT = 170,

        C2S_Test = 200,
        /// <summary>
        /// These last three codes, 253, 254 and 255, are written in hex and sit at the top of the
        /// single-byte range.
        /// </summary>
        C2S_GM_CMD = 0xfd,
        C2S_HEART_INFO = 0xfe,
        C2S_ACK = 0xff,
    }

    /// <summary>
    /// Only some of these codes have parsers in the static constructor; Parse returns null for the
    /// others. As in the client enum, the values are explicit and some ranges are skipped.
    /// </summary>
    public enum PacketTypeS2C
    {
        S2C_CONFIRM = 1,
        S2C_LOGIN_END = 2,
        S2C_LOGIN_CHAR_INFO = 3,
        S2C_GROUP_CARD_INFO = 4,
        S2C_OWN_CARD_INFO = 5,
        S2C_OWN_EQUIP_INFO = 6,
        S2C_SERVER_TIME = 7,
        S2C_VITALITY_INFO = 8,
        S2C_STAGE_STAR_INFO = 9,

        /// <summary>
        /// 0x10 is 16, so after 9 the numbering jumps over 10 to 15, matching the gap in the client
        /// enum.
        /// </summary>
        S2C_STAGE_COUNT_INFO = 0x10,
        S2C_STAGE_SCHEDULE_INFO = 17,
        S2C_STAGE_SWEEP_REWARD = 18,
        S2C_UNLOCK_INFO = 19,
        S2C_STAGE_BATTLE_END_REWARD = 20,
        S2C_BAG_INFO = 21,
        S2C_DRAW_REWARD_INFO = 22,
        S2C_DRAW_TIME_INFO = 23,
        S2C_ARENA_INFO = 24,
        S2C_ARENA_REWARD_INFO = 25,
        S2C_MAIN_QUEST_INFO = 32,
        S2C_DAILY_QUEST_INFO = 33,
        S2C_CHALLENGE_INFO = 34,
        S2C_STAIR_INFO = 35,

        S2C_CHAT_INFO = 36,
        S2C_FRIEND_INFO = 37,
        S2C_FIGHT_INFO = 38,
        S2C_ANNOUNCE_INFO = 39,
        S2C_FAVOR_INFO = 40,
        S2C_TEAM_PVP_INFO = 41,

        S2C_LV_UP_INFO = 48,
        S2C_TEAM_SHOP_INFO = 49,
        S2C_MAIL_INFO = 50,
        S2C_CDKEY_REWARD_INFO = 51,
        S2C_COMMON_PAIR = 52,

        S2C_WATCH_FRIEND = 53,
        S2C_STAIR_CHEST_INFO = 54,

        S2C_GUILD_INFO = 55,
        S2C_SEARCH_GUILD_INFO = 56,
        S2C_WATCH_GUILD_INFO = 57,

        S2C_GUILD_INTERACTIVE_INFO = 64,
        S2C_VIEW_GROUP_CARD = 65,
        S2C_GUILD_VIEW_APPLY = 66,
        S2C_CHANG_SOUL_INFO = 67,

        S2C_STAIR_SHOP_INFO = 68,
        S2C_SHOP_CARD_REWARD = 69,
        S2C_SHOP_CARD_INFO = 70,
        S2C_RANK_INFO = 71,
        S2C_SIGN_INFO = 72,
        S2C_LV_REWARD_INFO = 73,
        S2C_STAIR_REWARD_INFO = 74,
        S2C_DEPOSIT_INFO = 75,
        S2C_AUTO_MAKE_CARD = 76,

        S2C_MONTH_INFO = 77,
        S2C_APPLY_INFO = 78,

        S2C_SHOW_CARD_INFO = 79,
        S2C_SHOW_CARD_DETAIL_INFO = 80,
        S2C_SHOW_CARD_COLLECTION_INFO = 81,

        S2C_APPSTORE_PURCHASE = 82,
        S2C_VIP_INFO = 83,
        S2C_DAY_COUNT_INFO = 84,
        S2C_ACTIVITY_INFO = 85,
        S2C_NEW_CHEST_INFO = 86,
        S2C_NEW_CHEST_REWARD_INFO = 87,
        S2C_CHAPTER_DAY_REWARD_INFO = 88,
        S2C_FIRST_DEPOSIT = 89,
        S2C_NEW_SEASON_CHEST_REWARD_INFO = 90,
        S2C_STAGE_TICKET_INFO = 91,
        S2C_GUILD_PVE_INFO = 92,
        S2C_LIMIT_SHOP_INFO = 93,
        S2C_LIMIT_CHEST_INFO = 94,
        S2C_SEVEN_DEPOSIT_INFO = 95,

        /// <summary>
        /// Battle messages start at 161, and 170 and 172 to 175 are unused. As with the client
        /// codes, these values overlap the client enum's battle range (161 is also
        /// C2S_BATTLE_CHANGE_CARD).
        /// </summary>
        S2C_BATTLE_INFO = 161,
        S2C_BATTLE_START = 162,
        S2C_BATTLE_CHANGE_CARD = 163,
        S2C_START_LAYOUT = 164,
        S2C_BATTLE_LAYOUT_EVENT = 165,
        S2C_BATTLE_EVENT = 166,
        S2C_BATTLE_END = 167,
        S2C_LAYOUT_RETURN = 168,
        S2C_BATTLE_SAY = 169,
        S2C_BATTLE_RECONNECT = 171,
        S2C_BATTLE_SERVER_TIME = 176,
        S2C_FRIEND_STATUE = 177,

        S2C_SYNC_GOODS = 178,
        S2C_ALREADY_BUY = 179,
        S2C_PLAYER_VAR = 180
    }
}
