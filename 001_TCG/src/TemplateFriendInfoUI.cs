/*
 * Shows one friend in a friend-list row and wires its buttons to social actions. ReInit fills the
 * name, level, online state, avatar icon and rank art from a SocialMgr.FriendInfo. It then takes
 * one of two branches: a pending friend request gets accept and reject buttons, while a normal
 * friend gets view, battle and chat buttons. OnSafeAwake must run before ReInit, because it
 * resolves the level label and registers RefreshStatus for status events, which OnSafeDestroy
 * unregisters. Child components are found by path on first use and held in a weak-reference cache,
 * and Update polls the social manager each frame to show or hide the unread-message marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static UIDefine;
using TCG;

[BindInterface(typeof(IBindTemplateFriendInfoUI))]
public class TemplateFriendInfoUI : TemplateBase
{
    /// <summary>
    /// Child paths are relative to this row's transform and serve both the lazy property lookups
    /// and the RespondData bindings, so renaming a child in the prefab means changing its path
    /// here.
    /// </summary>
    const string m_PlayerName_PATH = "PlayerName";
    const string m_PlayerState_PATH = "PlayerState";
    const string m_InServer_PATH = "InServer";
    const string m_BattleBtn_PATH = "BattleBtn";
    const string m_ViewBtn_PATH = "ViewBtn";
    const string m_PlusApBtn_PATH = "PlusApBtn";
    const string m_HaveMessage_PATH = "HaveMessage";
    const string m_PendingYesBtn_PATH = "YesBtn";
    const string m_PendingNoBtn_PATH = "NoBtn";
    const string m_stairScore_PATH = "AvatarImage/StairScore";
    /// <summary>
    /// This prefab is loaded and cloned when the chat button is pressed for an online friend.
    /// </summary>
    const string TemplateFriendChatUIPrefabPath = "Prefab/UI/TemplateUI/FriendUI/TemplateFriendTalkUI";

    UILabel m_level;
    /// <summary>
    /// Set by ReInit. The chat handler and RefreshStatus read this field rather than the captured
    /// ReInit argument, so a status written here by RefreshStatus is what the chat handler sees.
    /// </summary>
    SocialMgr.FriendInfo m_friendInfo;
    /// <summary>
    /// Set when the row shows a pending request, which makes Update leave the message marker
    /// untouched.
    /// </summary>
    bool isFriendRequireUI = false;
    /// <summary>
    /// Set by the battle button so that only this row applies the next status-refresh event;
    /// RefreshStatus clears it.
    /// </summary>
    bool isCurrSelected = false;

    /// <summary>
    /// Maps a cache key to a weak reference to the found component or object, so an entry does not
    /// keep its target alive on its own.
    /// </summary>
    Dictionary<string, System.WeakReference> _componentCache = new Dictionary<string, WeakReference>();

    public TemplateFriendInfoUI() : base(UI_DEPTH.TEMPLATE) { }

    public virtual Dictionary<string, WeakReference> componentCache { get { return _componentCache; } }

    public virtual UILabel m_PlayerName { get { return searchComponent<UILabel>("m_PlayerName", TemplateFriendInfoUI.m_PlayerName_PATH); } }
    public virtual UILabel m_PlayerState { get { return searchComponent<UILabel>("m_PlayerState", TemplateFriendInfoUI.m_PlayerState_PATH); } }
    public virtual UILabel m_InServer { get { return searchComponent<UILabel>("m_InServer", TemplateFriendInfoUI.m_InServer_PATH); } }
    public virtual UISprite m_BattleBtn { get { return searchComponent<UISprite>("m_BattleBtn", TemplateFriendInfoUI.m_BattleBtn_PATH); } }
    public virtual UISprite m_ViewBtn { get { return searchComponent<UISprite>("m_ViewBtn", TemplateFriendInfoUI.m_ViewBtn_PATH); } }
    public virtual UISprite m_PlusApBtn { get { return searchComponent<UISprite>("m_PlusApBtn", TemplateFriendInfoUI.m_PlusApBtn_PATH); } }
    public virtual UISprite m_HaveMessage { get { return searchComponent<UISprite>("m_HaveMessage", TemplateFriendInfoUI.m_HaveMessage_PATH); } }
    public virtual UISprite m_PendingYesBtn { get { return searchComponent<UISprite>("m_PendingYesBtn", TemplateFriendInfoUI.m_PendingYesBtn_PATH); } }
    public virtual UISprite m_PendingNoBtn { get { return searchComponent<UISprite>("m_PendingNoBtn", TemplateFriendInfoUI.m_PendingNoBtn_PATH); } }
    public virtual UILabel m_stairScore { get { return searchComponent<UILabel>("m_stairScore", TemplateFriendInfoUI.m_stairScore_PATH); } }

    /// <summary>
    /// Returns the cached component when the key is present and its weak target is still alive.
    /// Otherwise it finds the child at path, takes its T component and replaces the cache entry.
    /// Example: the first read of m_PlayerName finds "PlayerName" and stores it under
    /// "m_PlayerName"; later reads skip the lookup until that target is collected.
    /// </summary>
    T searchComponent<T>(string name, string path)
        where T : UnityEngine.Component
    {
        UnityEngine.Object unityObject = null;
        System.WeakReference objRef;
        componentCache.TryGetValue(name, out objRef);
        if (object.Equals(null, objRef) || object.Equals(null, objRef.Target))
        {
            unityObject = transform.FindChild(path).GetComponent<T>();
            objRef = new System.WeakReference(unityObject);
            componentCache[name] = objRef;
        }
        else
        {
            unityObject = (T)objRef.Target;
        }
        return (T)unityObject;
    }

    /// <summary>
    /// Uses the same caching scheme as the generic overload but stores the child GameObject itself.
    /// It shares the same dictionary, so its keys must not collide with component keys.
    /// </summary>
    UnityEngine.GameObject searchComponent(string name, string path)
    {
        UnityEngine.Object unityObject = null;
        System.WeakReference objRef;
        componentCache.TryGetValue(name, out objRef);
        if (object.Equals(null, objRef) || object.Equals(null, objRef.Target))
        {
            unityObject = transform.FindChild(path).gameObject;
            objRef = new System.WeakReference(unityObject);
            componentCache[name] = objRef;
        }
        else
        {
            unityObject = (UnityEngine.GameObject)objRef.Target;
        }
        return (UnityEngine.GameObject)unityObject;
    }

    /// <summary>
    /// Each RespondData_ wrapper binds one child path to a data-module field through the base
    /// RespondData, with the responder typed to that child's component.
    /// </summary>
    void RespondData_PlayerName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_PlayerName_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_PlayerState(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_PlayerState_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_InServer(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_InServer_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_BattleBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_BattleBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_ViewBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_ViewBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_PlusApBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_PlusApBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_HaveMessage(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_HaveMessage_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_PendingYesBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_PendingYesBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_PendingNoBtn(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_PendingNoBtn_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_stairScore(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_stairScore_PATH, interestDataMdl, interestDataField, responder);
    }

    //------------------------------------------生成代码 请勿修改---------------------------------------------------
    protected override void OnSafeAwake()
    {
        // Fills static button captions from the message table, skipping any caption child that is
        // absent.
        UILabel baseLabel = null;
        baseLabel = MGUtility.GetCompt<UILabel>(gameObject, "BattleBtn/Label");
        if (null != baseLabel)
        {  
            baseLabel.text = MessageManager.Instance.GetMessageInfo(4900);
        }
        baseLabel = MGUtility.GetCompt<UILabel>(gameObject, "ViewBtn/Label");
        if (null != baseLabel)
        {  
            baseLabel.text = MessageManager.Instance.GetMessageInfo(4901);
        }
        baseLabel = MGUtility.GetCompt<UILabel>(gameObject, "Chat/Label");
        if (null != baseLabel)
        {  
            baseLabel.text = MessageManager.Instance.GetMessageInfo(4902);
        }
        baseLabel = MGUtility.GetCompt<UILabel>(gameObject, "FramWidget/Label");
        if (null != baseLabel)
        {  
            baseLabel.text = MessageManager.Instance.GetMessageInfo(5800);
        }
        baseLabel = MGUtility.GetCompt<UILabel>(gameObject, "YesBtn/Label");
        if (null != baseLabel)
        {  
            baseLabel.text = MessageManager.Instance.GetMessageInfo(5801);
        }
        baseLabel = MGUtility.GetCompt<UILabel>(gameObject, "NoBtn/Label");
        if (null != baseLabel)
        {  
            baseLabel.text = MessageManager.Instance.GetMessageInfo(5802);
        }

        // Resolved once here instead of through the cache, so ReInit depends on OnSafeAwake having
        // run first.
        m_level = MGUtility.GetCompt<UILabel>(gameObject, "Level");
        // Every row registers, so each live row receives every status-refresh event, and
        // RefreshStatus filters them by isCurrSelected.
        EventManager.RegisterEvent(GameEvent.EventType.UI_FRIEND_REFRESH_STATUS, RefreshStatus);
    }

    public void ReInit(SocialMgr.FriendInfo friendInfo, bool isPending = false)
    {
        m_friendInfo = friendInfo;

        m_PlayerName.text = friendInfo.displayName + "";
        // Width 2 right-aligns the level: lv 5 gives "lv 5" and lv 12 gives "lv12".
        m_level.text = string.Format("lv{0,2}", friendInfo.lv);
        // Offline friends get a gray color prefix, while online ones get an empty prefix so the
        // text keeps its default color.
        m_PlayerState.text = (friendInfo.isOnLine ? "" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)) + friendInfo.UserStatus;
        m_InServer.text = (friendInfo.isOnLine ? "" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)) + MessageManager.Instance.GetMessageInfo(1154);

        UITexture texture = MGUtility.GetCompt<UITexture>(gameObject, "FramWidget/Player");
        if (null != texture)
        {
            TCG.PlayerIconData iconData = null;
            // An icon id with no config entry falls back to the first entry in the dictionary's
            // enumeration order.
            if (StaticData.ms_dicPlayerIconConfig.TryGetValue(friendInfo.icon, out iconData))
            {
                string path = string.Format("{0}/{1}", iconData.Path.Value, iconData.Icon.Value);
                texture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.Texture>(path);
            }
            else
            {
                iconData = StaticData.ms_dicPlayerIconConfig.Values.ElementAt(0);
                string path = string.Format("{0}/{1}", iconData.Path.Value, iconData.Icon.Value);
                texture.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<UnityEngine.Texture>(path);
            }
        }

        // The rank sprite comes from StairRank and the level sprite from RankNum. Legend ranks
        // show the numeric stair score in place of the level sprite.
        RankStair rankStair = new RankStair(friendInfo.Detail.stair, friendInfo.Detail.stairScore);
        if (rankStair != null)
        {
            UISprite spt = MGUtility.GetCompt<UISprite>(gameObject, "AvatarImage");
            if (spt != null) spt.spriteName = rankStair.StairRank;

            spt = MGUtility.GetCompt<UISprite>(gameObject, "AvatarImage/Level");
            if (spt != null) spt.spriteName = rankStair.RankNum.ToString();

            m_stairScore.text = "" + rankStair.StairScore;
            m_stairScore.gameObject.SetActive(rankStair.IsLegend);
            // At this point spt refers to the AvatarImage/Level sprite, so the level sprite is
            // toggled opposite to the score label.
            spt.gameObject.SetActive(!rankStair.IsLegend);
        }

        // Pending requests wire only accept and reject, each sending Net_AcceptFriend with true or
        // false for this uid; the view, battle and chat handlers are not set.
        if (isPending)
        {
            UIEventListener.Get(m_PendingYesBtn.gameObject).onClick = (GameObject btn) =>
            {
                Globals.Instance.m_socialMgr.Net_AcceptFriend(friendInfo.uid, true);
            };

            UIEventListener.Get(m_PendingNoBtn.gameObject).onClick = (GameObject btn) =>
            {
                Globals.Instance.m_socialMgr.Net_AcceptFriend(friendInfo.uid, false);
            };

            isFriendRequireUI = true;
        }
        else
        {
            // Opens the friend detail view with the current info, then requests fresh detail from
            // the server.
            UIEventListener.Get(m_ViewBtn.gameObject).onClick = (GameObject btn) =>
            {
                TemplateFriendViewUI friendViewUI = TemplateFriendViewUI.Create();
                friendViewUI.ReInit(friendInfo);
                Globals.Instance.m_socialMgr.Net_GetFriendDetail(friendInfo.uid);
            };

            // Grays the battle button when the friend cannot be challenged. The click handler
            // below still runs, and it checks only for a pending battle.
            m_BattleBtn.Gray = friendInfo.Challegable ? false : true;
            UIEventListener.Get(m_BattleBtn.gameObject).onClick = (GameObject btn) =>
            {
                // A second press while a battle request for this uid is pending does nothing.
                // Otherwise the tip prefab is shown and the friend is recorded as pending, and
                // only then is the start request sent.
                if (!Globals.Instance.m_socialMgr.PendingBattleContain(friendInfo.uid))
                {
                    isCurrSelected = true;
                    var tips = MessageManager.Instance.GetMessageInfo(1151);
                    Globals.Instance.m_socialMgr.CreateTemplateFriendOtherPrefabPath(tips, friendInfo);
                    Globals.Instance.m_socialMgr.AddPendingBattle(friendInfo);
                    Globals.Instance.m_socialMgr.Net_StartBattle(friendInfo.uid);
                }
            };

            // Online friends get a chat window parented under LayoutGuild when that UI exists.
            // Offline friends get a mail-compose window after the friend layout is destroyed, and
            // its callback recreates LayoutGuild.
            UIEventListener.Get(MGUtility.GetObj(gameObject, "Chat")).onClick = (GameObject btn) =>
            {
                if (m_friendInfo.isOnLine)
                {
                    /// 1 在线 打开聊天窗口
                    GameObject go = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TemplateFriendChatUIPrefabPath);
                    GameObject clone = UnityEngine.Object.Instantiate(go) as GameObject;

                    TemplateFriendTalkUI friendChatUI = clone.GetComponent<TemplateFriendTalkUI>();
                    friendChatUI.ReInit(friendInfo);

                    LayoutGuild layout = Singleton<UIManager>.Instance.FindUI<LayoutGuild>();
                    if (null != layout)
                    {
                        // Without a LayoutGuild, the clone stays at the scene root with its prefab
                        // scale.
                        clone.transform.parent = layout.transform;
                        clone.transform.localScale = Vector3.one;
                    }
                }
                else
                {
                    /// 2 离线 打开留言窗
                    Singleton<UIManager>.Instance.DestroyUI(LAYOUT_TYPE.LayoutFriend);

                    TemplateWriteMailUI writeMailUI = TemplateWriteMailUI.Create();
                    writeMailUI.ReInit(m_friendInfo.uid, m_friendInfo.displayName, ()=>
                    {
                        Singleton<UIManager>.Instance.CreatUI(LAYOUT_TYPE.LayoutGuild, null);
                    });

                    // Parents the window under the UI root at unit scale and the origin, so it
                    // renders independently of the destroyed friend layout.
                    writeMailUI.transform.parent = GameObject.Find("/UI Root").transform;
                    writeMailUI.transform.localScale = Vector3.one;
                    writeMailUI.transform.localPosition = Vector3.zero;
                }
            };
        }
    }

    /// <summary>
    /// Acts only on the row whose battle button was pressed, taking the status from obj[0], which
    /// must be a boxed int. It then recomputes the state text, server text and battle-button gray
    /// state from the updated info.
    /// </summary>
    void RefreshStatus(object[] obj)
    {
        if (isCurrSelected)
        {
            // Cleared first, so a later event meant for another row is ignored here.
            isCurrSelected = false;
            m_friendInfo.status = (int)obj[0];

            m_PlayerState.text = (m_friendInfo.isOnLine ? "" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)) + m_friendInfo.UserStatus;
            m_InServer.text = (m_friendInfo.isOnLine ? "" : GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY)) + MessageManager.Instance.GetMessageInfo(1154);

            m_BattleBtn.Gray = m_friendInfo.Challegable ? false : true;
        }
    }

    void Update()
    {
        // Runs every frame; rows showing requests and rows not yet given info skip the poll.
        if (!isFriendRequireUI && m_friendInfo != null)
        {
            // Alpha 1 shows the marker when the social manager holds a message from this friend,
            // and alpha 0 hides it.
            m_HaveMessage.alpha = Globals.Instance.m_socialMgr.HasPendingMsg(m_friendInfo.uid) ? 1 : 0;
        }
    }

    protected override void OnSafeDestroy()
    {
        base.OnSafeDestroy();

        // Removes the handler registered in OnSafeAwake, so events raised after destruction do not
        // reach this row.
        EventManager.UnRegisterEvent(GameEvent.EventType.UI_FRIEND_REFRESH_STATUS, RefreshStatus);
    }
}
