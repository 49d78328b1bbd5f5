/*
 * Keeps the client's social state: the friend list, incoming friend applications, private chat and
 * friend challenges. Server replies enter through the Process methods, which update the lists and
 * then tell the UI by event, bubble popup, confirm box or dialog. The Net_ methods send requests,
 * and some of them change the local lists first. A detail reply names no player, so it is matched
 * to the uid stored by the last Net_GetFriendDetail call. One popup dialog at a time is kept in a
 * field, and every new dialog destroys the one before it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 社交管理：好友列表、好友申请、私聊消息和好友切磋。
/// Incoming chat goes to two queues: the peer's unread queue (read by the chat window through
/// PullMsg, which moves a message into the peer's history) and the bubble queue (read by the
/// small talk bubbles through PullMsgAllQueue). Messages the player sends go straight into the
/// history.
/// </summary>
public class SocialMgr
{
    /// <summary>
    /// 好友（或好友申请人）
    /// </summary>
    public class FriendInfo : PlayerInfo
    {
        public FriendInfo()
        {
            // Every FriendInfo starts with a PlayerDetail, which SetStair and ProcessFriendDetail
            // read back through an as cast.
            Detail = new PlayerDetail();
        }

        public bool isOnLine
        {
            // Any status other than OFFLINE counts as online, so applicants, which
            // ProcessFriendInfo sets to ONLINE, always report true.
            get { return status != (int)GameDefine.UserStatus.OFFLINE; }
        }

        public string UserStatus
        {
            get { return GameDefine.GetUserStatusStr((GameDefine.UserStatus)status); }
        }

        public bool Challegable
        {
            get { return GameDefine.GetUserStatusChallenge((GameDefine.UserStatus)status); }
        }
    }

    /// <summary>
    /// 一条聊天消息
    /// </summary>
    public class ChatInfo
    {
        public int uid;             // 发送者
        public string name;
        public string message;
        /// <summary>
        /// Sent and received messages share one history list, and this flag is the only thing that
        /// tells them apart.
        /// </summary>
        public bool isIncoming;
        /// <summary>
        /// Taken from the local clock when the object is built, so an incoming message is stamped
        /// with its arrival time.
        /// </summary>
        public string Time;         // 收发时间 HH:mm

        /// <summary>
        /// A message the player sends.
        /// </summary>
        public ChatInfo(string strMessage)
        {
            uid = Globals.Instance.m_userData.m_nUserID;
            name = Globals.Instance.m_userData.strUserName;
            message = strMessage;
            isIncoming = false;
            Time = TimeMgr.CurrentDateTime.ToString("HH:mm");
        }

        public ChatInfo(tcgNetwork.S2C_ChatInfo info)
        {
            uid = info.fromUid;
            name = info.name;
            message = info.message;
            isIncoming = true;
            Time = TimeMgr.CurrentDateTime.ToString("HH:mm");
        }
    }

    // Fight info types: 1 an invitation, 2 accepted, 3 refused, 4 cancelled.
    public const int FIGHT_INVITE = 1;
    /// <summary>
    /// These values are both sent through C2S_FRIEND_FIGHT_INFO and compared against info.type in
    /// ProcessFriendBattle.
    /// </summary>
    public const int FIGHT_ACCEPT = 2;
    public const int FIGHT_REFUSE = 3;
    public const int FIGHT_CANCEL = 4;

    private const string FRIEND_OTHER_PATH = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendOtherUI";
    private const string SMALL_TALK_PATH = "Prefab/UI/TemplateUI/FriendUI/TemplateSmallTalkUI";

    /// <summary>
    /// GetFriend is checked before every add, so this list holds one entry per uid.
    /// </summary>
    public List<FriendInfo> m_CurrentFriend = new List<FriendInfo>();
    /// <summary>
    /// A uid leaves this list when it arrives as a friend or when the player answers it through
    /// Net_AcceptFriend.
    /// </summary>
    public List<FriendInfo> m_PendingFriendRequire = new List<FriendInfo>();
    /// <summary>
    /// Keyed by peer uid; entries are added in the order they are pulled or sent and are never
    /// trimmed here.
    /// </summary>
    public Dictionary<int, List<ChatInfo>> m_ChatHistory = new Dictionary<int, List<ChatInfo>>();

    public bool isFriendUIOpened = false;
    /// <summary>
    /// This class only ever sets the flag to true, so it must be cleared when the bubble stack
    /// closes, or no later message pops one up.
    /// </summary>
    public bool isMsgBubInDisplay = false;

    /// <summary>
    /// Keyed by sender uid; a queue is created on that sender's first message and stays in the map
    /// after it has been emptied.
    /// </summary>
    private readonly Dictionary<int, Queue<ChatInfo>> m_dicUnread = new Dictionary<int, Queue<ChatInfo>>();
    /// <summary>
    /// Holds the same ChatInfo objects as the unread queues, and pulling from one does not remove
    /// from the other.
    /// </summary>
    private readonly Queue<ChatInfo> m_queBubble = new Queue<ChatInfo>();
    private readonly List<FriendInfo> m_listPendingBattle = new List<FriendInfo>();
    private GameObject m_objDialog = null;
    /// <summary>
    /// Stays -1 until Net_GetFriendDetail runs, and a later call overwrites it.
    /// </summary>
    private int m_nDetailUid = -1;

    #region 好友
    public FriendInfo GetFriend(int uid)
    {
        // Linear search that returns the first match, or null when the uid is not a friend.
        return m_CurrentFriend.Find(friend => friend.uid == uid);
    }

    /// <summary>
    /// bInit replaces both lists; otherwise friends are added or updated by uid, new applications
    /// are added and the removed uids leave the friend list.
    /// </summary>
    public void ProcessFriendInfo(tcgNetwork.S2C_FriendInfo info)
    {
        if (info.bInit == 1)
        {
            m_CurrentFriend.Clear();
            m_PendingFriendRequire.Clear();
        }

        foreach (tcgNetwork.Friend friend in info.friends)
        {
            // An existing uid is updated in place rather than added again.
            FriendInfo friendInfo = GetFriend(friend.uid);
            if (friendInfo == null)
            {
                friendInfo = new FriendInfo();
                m_CurrentFriend.Add(friendInfo);
            }
            friendInfo.uid = friend.uid;
            friendInfo.displayName = friend.username;
            friendInfo.friendShip = friend.friendShip;
            friendInfo.lv = friend.lv;
            friendInfo.status = friend.status;
            friendInfo.lastTime = friend.lastTime;
            friendInfo.icon = friend.icon;
            // canVote is true only when sendVitality is 0.
            friendInfo.canVote = friend.sendVitality == 0;
            friendInfo.layoutState = PlayerDetailLayoutState.Friend;
            SetStair(friendInfo, friend.stair, friend.stairScore);
            // Becoming a friend drops any pending application from the same uid.
            m_PendingFriendRequire.RemoveAll(item => item.uid == friend.uid);
        }

        foreach (tcgNetwork.Apply apply in info.applyList)
        {
            if (m_PendingFriendRequire.Exists(item => item.uid == apply.uid))
                continue;
            FriendInfo applyInfo = new FriendInfo();
            applyInfo.uid = apply.uid;
            applyInfo.displayName = apply.username;
            // The apply record carries no status, so applicants are shown as online.
            applyInfo.status = (int)GameDefine.UserStatus.ONLINE;
            applyInfo.layoutState = PlayerDetailLayoutState.General;
            SetStair(applyInfo, apply.stair, apply.stairScore);
            m_PendingFriendRequire.Add(applyInfo);
        }

        // Removal runs after the adds, so a uid that appears in both friends and removeList in one
        // message ends up removed.
        foreach (int uid in info.removeList)
        {
            m_CurrentFriend.RemoveAll(item => item.uid == uid);
        }

        // The refresh event is sent even when the message changed nothing.
        EventManager.SendEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT);
    }

    private static void SetStair(FriendInfo friendInfo, int nStair, int nStairScore)
    {
        PlayerInfo.PlayerDetail detail = friendInfo.Detail as PlayerInfo.PlayerDetail;
        detail.stair = nStair;
        detail.stairScore = nStairScore;
    }

    /// <summary>
    /// The answer names no player: it belongs to the last Net_GetFriendDetail.
    /// </summary>
    public void ProcessFriendDetail(tcgNetwork.S2C_WatchInfo info)
    {
        // The reply goes to whichever uid was requested last, and it is dropped when that uid is
        // no longer in the friend list.
        FriendInfo friendInfo = GetFriend(m_nDetailUid);
        if (friendInfo == null)
            return;

        PlayerInfo.PlayerDetail detail = friendInfo.Detail as PlayerInfo.PlayerDetail;
        detail.stair = info.stair;
        detail.star = info.star;
        detail.stairScore = info.stairScore;
        detail.bestWin = info.bestWin;
        detail.heroIdList = info.heroIdList;
        detail.strGuildName = info.guildName;
        // isDetailInited is set only after every field has been filled, and NotifyChanged follows
        // it.
        detail.isDetailInited = true;
        detail.NotifyChanged();
    }

    /// <summary>
    /// The reply says whether the name was found: the notice pops up here.
    /// </summary>
    public void AddFriend(string strName)
    {
        Singleton<NetSender>.Instance.C2S_FRIEND_INFO_AddFriend(strName, (int errorCode) =>
        {
            // Error code 0 shows the AddFriend notice; any other code shows FriendNotFound.
            TemplateFriendOtherUI.Style style = errorCode == 0 ? TemplateFriendOtherUI.Style.AddFriend : TemplateFriendOtherUI.Style.FriendNotFound;
            ShowDialog(style, string.Empty, null);
        });
    }

    public void Net_AcceptFriend(int uid, bool bAccept)
    {
        // The application is removed locally before the server answers, and nothing here puts it
        // back.
        m_PendingFriendRequire.RemoveAll(item => item.uid == uid);
        Singleton<NetSender>.Instance.C2S_FRIEND_INFO_AcceptFriend(uid, bAccept);
        EventManager.SendEvent(GameEvent.EventType.UI_FRIEND_REFRESH_CONTENT);
    }

    public void Net_GetFriendDetail(int uid)
    {
        // This must be set before sending, because ProcessFriendDetail looks the reply up by this
        // uid.
        m_nDetailUid = uid;
        Singleton<NetSender>.Instance.C2S_WATCH_FRIEND(uid, null);
    }
    #endregion

    #region 聊天
    public void ProcessChat(tcgNetwork.S2C_ChatInfo info)
    {
        ChatInfo chatInfo = new ChatInfo(info);
        Queue<ChatInfo> queUnread = null;
        if (!m_dicUnread.TryGetValue(chatInfo.uid, out queUnread))
        {
            queUnread = new Queue<ChatInfo>();
            m_dicUnread[chatInfo.uid] = queUnread;
        }
        queUnread.Enqueue(chatInfo);
        // The same object goes into both queues, so a message can be read in the chat window and
        // still appear as a bubble.
        m_queBubble.Enqueue(chatInfo);

        // One bubble stack at a time; it pulls the queue until it is empty and then goes.
        if (!isMsgBubInDisplay && !isFriendUIOpened)
        {
            // While the friend UI is open no bubble pops up, but messages keep queuing in both
            // queues.
            isMsgBubInDisplay = true;
            Singleton<UIManager>.Instance.Popup(SMALL_TALK_PATH);
        }
    }

    public bool HasPendingMsg(int uid)
    {
        Queue<ChatInfo> queUnread = null;
        // Returns false both for a sender never seen and for one whose queue has been emptied.
        return m_dicUnread.TryGetValue(uid, out queUnread) && queUnread.Count > 0;
    }

    /// <summary>
    /// The peer's oldest unread message, now moved into the history; null when none is left.
    /// </summary>
    public ChatInfo PullMsg(int uid)
    {
        Queue<ChatInfo> queUnread = null;
        if (!m_dicUnread.TryGetValue(uid, out queUnread) || queUnread.Count == 0)
            return null;

        ChatInfo chatInfo = queUnread.Dequeue();
        // Because the queues are keyed by sender, the message is filed under that sender's
        // history.
        AddHistory(chatInfo, uid);
        return chatInfo;
    }

    public ChatInfo PullMsgAllQueue()
    {
        // Returns null once the queue is empty, which is what ends the bubble stack's reading.
        return m_queBubble.Count > 0 ? m_queBubble.Dequeue() : null;
    }

    /// <summary>
    /// A message the player sent to uid.
    /// </summary>
    public void PushMsg(ChatInfo chatInfo, int uid)
    {
        // A received message reaches the history only when PullMsg moves it there, so history
        // order follows pulling, not arrival.
        AddHistory(chatInfo, uid);
    }

    private void AddHistory(ChatInfo chatInfo, int uid)
    {
        List<ChatInfo> listHistory = null;
        if (!m_ChatHistory.TryGetValue(uid, out listHistory))
        {
            listHistory = new List<ChatInfo>();
            m_ChatHistory[uid] = listHistory;
        }
        listHistory.Add(chatInfo);
    }
    #endregion

    #region 切磋
    public bool PendingBattleContain(int uid)
    {
        return m_listPendingBattle.Exists(item => item.uid == uid);
    }

    public void AddPendingBattle(FriendInfo friendInfo)
    {
        // The check is by uid, so the first FriendInfo added for a uid is the one kept.
        if (!PendingBattleContain(friendInfo.uid))
            m_listPendingBattle.Add(friendInfo);
    }

    /// <summary>
    /// The waiting notice of a challenge sent to the friend; its button takes the challenge back.
    /// </summary>
    public void CreateTemplateFriendOtherPrefabPath(string strTips, FriendInfo friendInfo)
    {
        // The uid is copied out before the lambda, and the cancel button uses this value.
        int uid = friendInfo.uid;
        ShowDialog(TemplateFriendOtherUI.Style.PendingChallenge, strTips, () =>
        {
            // The field is cleared without calling Destroy, so a later DestroyDialog leaves that
            // dialog object alone.
            m_objDialog = null;
            Net_CancelBattle(uid);
        });
    }

    public void DestroyDialog()
    {
        // Unity's overloaded null check also treats an already destroyed dialog as null.
        if (m_objDialog != null)
            GameObject.Destroy(m_objDialog);
        m_objDialog = null;
    }

    public void Net_StartBattle(int uid)
    {
        Singleton<NetSender>.Instance.C2S_FRIEND_FIGHT_INFO(uid, FIGHT_INVITE);
    }

    public void Net_AcceptBattle(int uid, bool bAccept)
    {
        Singleton<NetSender>.Instance.C2S_FRIEND_FIGHT_INFO(uid, bAccept ? FIGHT_ACCEPT : FIGHT_REFUSE);
    }

    public void Net_CancelBattle(int uid)
    {
        // The entry is dropped locally before the cancel request goes to the server.
        m_listPendingBattle.RemoveAll(item => item.uid == uid);
        Singleton<NetSender>.Instance.C2S_FRIEND_FIGHT_INFO(uid, FIGHT_CANCEL);
    }

    /// <summary>
    /// An invitation asks the player; any other answer ends the challenge the player sent to that
    /// friend.
    /// </summary>
    public void ProcessFriendBattle(tcgNetwork.S2C_FightInfo info)
    {
        int uid = info.uid;
        if (info.type == FIGHT_INVITE)
        {
            FriendInfo friendInfo = GetFriend(uid);
            // When the sender is not in the friend list, the uid digits are shown in place of a
            // name.
            string strName = friendInfo == null ? uid.ToString() : friendInfo.displayName;
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT,
                MessageManager.Instance.GetMessageInfo(1152, strName),
                () => { Net_AcceptBattle(uid, true); },
                () => { Net_AcceptBattle(uid, false); });
            return;
        }

        // Any type other than an invitation closes the challenge. For example, type 2 just removes
        // the waiting dialog, while type 3 or 4 also shows the CancelChallenge notice.
        m_listPendingBattle.RemoveAll(item => item.uid == uid);
        DestroyDialog();
        if (info.type != FIGHT_ACCEPT)
            ShowDialog(TemplateFriendOtherUI.Style.CancelChallenge, string.Empty, null);
    }
    #endregion

    private void ShowDialog(TemplateFriendOtherUI.Style style, string strContent, Action onSubmit)
    {
        // Destroying the old dialog first keeps at most one on screen and keeps m_objDialog
        // pointing at the newest.
        DestroyDialog();
        m_objDialog = Singleton<UIManager>.Instance.Popup(FRIEND_OTHER_PATH);
        m_objDialog.GetComponent<TemplateFriendOtherUI>().ReInit(style, strContent, onSubmit);
    }
}
