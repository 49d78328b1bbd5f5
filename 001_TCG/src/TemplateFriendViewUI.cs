/*
 * Shows a player detail popup and fills it either from another player's data through the ReInit
 * overload or from the local user's own data through SetReInit. Widget lookups go through
 * properties backed by a name-keyed cache of weak references, so each child is found by path on
 * first use and found again only after its reference is collected. ReInit hooks the player's vote
 * and detail change events and an UPDATE_MEMBER_INFO game event, and OnSafeDestroy removes them.
 * Both fill paths end in RefreshPanelInfo, which draws the guild name, rank, best arena win count
 * and up to three favourite heroes. Guild buttons are shown or hidden from the viewer's guild role
 * in guildDetail.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TCG;

[BindInterface(typeof(ITemplateFriendViewUI))]
public class TemplateFriendViewUI : TemplateBase
{
    /// <summary>
    /// Child paths are relative to this view's transform and are used both for cached lookups and
    /// for the data responders below.
    /// </summary>
    private const string	m_PlayerName_PATH		= @"MainWidget/PlayerName";
    private const string	m_PlayerLevel_PATH		= @"MainWidget/LVNum";
    private const string	m_PlayerStatus_PATH		= @"MainWidget/PlayState";
    private const string	m_PlayerRelation_PATH	= @"MainWidget/FriendLevel";
    private const string	m_PlayerRalationProgress_PATH = @"MainWidget/FriendSlider";
    private const string	m_DeleteFriend_PATH		= @"MainWidget/DeleteBtn";
    private const string	m_BackBtn_PATH			= @"MainWidget/BackBtn";
    private const string	m_PlusAP_PATH			= @"MainWidget/PlusAPIcon";
    /// <summary>
    /// This path points at the Label under OKBtn, so m_OKBtn returns that label's GameObject and
    /// click handling is bound to it.
    /// </summary>
    private const string    m_OKBtn_PATH            = @"MainWidget/OKBtn/Label";
    private const string    m_rankLab_PATH          = @"MainWidget/RankWidget/RankLevelLab";
    private const string    m_turRankBigIcon_PATH   = @"MainWidget/RankWidget/RankIcon";
    private const string    m_sprRankNumIcon_PATH   = @"MainWidget/RankWidget/RankNumIcon";
    private const string    m_labWinNum_PATH        = @"MainWidget/ArenaWidget/ArenaNum";
    private const string    m_turArenaIcon_PATH     = @"MainWidget/ArenaWidget/ArenaIcon";
    private const string    m_turArenaCircle_PATH   = @"MainWidget/ArenaWidget/ArenaHuan";
    private const string    m_turArenaFlower1_PATH  = @"MainWidget/ArenaWidget/ArenaFlower1";
    private const string    m_turArenaFlower2_PATH  = @"MainWidget/ArenaWidget/ArenaFlower2";
    private const string    m_turHero1_PATH         = @"MainWidget/UseHeroWidget/Hero1";
    private const string    m_turHero2_PATH         = @"MainWidget/UseHeroWidget/Hero2";
    private const string    m_turHero3_PATH         = @"MainWidget/UseHeroWidget/Hero3";
    private const string    m_gridLevelStar_PATH    = @"MainWidget/RankWidget/Grid";
    private const string    m_stairScore_PATH       = @"MainWidget/PlayerIcon/StairScore";
    private const string    m_rankStairScore_PATH   = @"MainWidget/RankWidget/ScoreBG/RankStairScore";
    //经验条数值
    private const string    m_EXPNow_PATH           = @"MainWidget/ExpSlider/EXPNow";
    private const string    m_EXPMax_PATH           = @"MainWidget/ExpSlider/EXPMAX";
    private const string    m_EXPSlider_PATH        = @"MainWidget/ExpSlider";

    /// <summary>
    /// Prefab path that Create loads and instantiates.
    /// </summary>
    public const string RES_PATH = @"Prefab/UI/TemplateUI/FriendUI/TemplateFriendViewUI";

    private UITexture _playerIcon;
    /// <summary>
    /// Maps a property name to a weak reference to its found component or GameObject; entries are
    /// replaced once their target has been collected.
    /// </summary>
    Dictionary<string, System.WeakReference> _componentCache = new Dictionary<string, System.WeakReference>();

    /// <summary>
    /// Passes the template UI depth to the base class.
    /// </summary>
    public TemplateFriendViewUI() : base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    #region Cached components
    /// <summary>
    /// Exposes the same dictionary the search methods fill, so outside code sees and can change the
    /// cached entries.
    /// </summary>
    public Dictionary<string, System.WeakReference> componentCache
    {
        get { return _componentCache; }
    }

    public UILabel m_PlayerName
    {
        get
        {
            return searchComponent<UILabel>("m_PlayerName", m_PlayerName_PATH);
        }
    }

    public UILabel m_PlayerLevel
    {
        get
        {
            return searchComponent<UILabel>("m_PlayerLevel", m_PlayerLevel_PATH);
        }
    }

    public UILabel m_PlayerStatus
    {
        get
        {
            return searchComponent<UILabel>("m_PlayerStatus", m_PlayerStatus_PATH);
        }
    }

    public UILabel m_PlayerRelation
    {
        get
        {
            return searchComponent<UILabel>("m_PlayerRelation", m_PlayerRelation_PATH);
        }
    }

    public UIProgressBar m_PlayerRalationProgress
    {
        get
        {
            return searchComponent<UIProgressBar>("m_PlayerRalationProgress", m_PlayerRalationProgress_PATH);
        }
    }

    public GameObject m_DeleteFriend
    {
        get
        {
            return searchComponent("m_DeleteFriend", m_DeleteFriend_PATH);
        }
    }

    public GameObject m_BackBtn
    {
        get
        {
            return searchComponent("m_BackBtn", m_BackBtn_PATH);
        }
    }

    public GameObject m_PlusAP
    {
        get
        {
            return searchComponent("m_PlusAP", m_PlusAP_PATH);
        }
    }

    /// <summary>
    /// Click handlers are attached to the OKBtn Label object, because of the path above.
    /// </summary>
    public GameObject m_OKBtn {
        get {
            return searchComponent("m_OKBtn", m_OKBtn_PATH);
        }
    }

    public UILabel m_rankLab 
    {
        get
        {
            return searchComponent<UILabel>("m_rankLab", m_rankLab_PATH);
        }
    }
    public UITexture m_turRankBigIcon 
    {
        get
        {
            return searchComponent<UITexture>("m_turRankBigIcon", m_turRankBigIcon_PATH);
        }
    }
    public UISprite m_sprRankNumIcon 
    {
        get
        {
            return searchComponent<UISprite>("m_sprRankNumIcon", m_sprRankNumIcon_PATH);
        }
    }
    public UILabel m_labWinNum 
    {
        get
        {
            return searchComponent<UILabel>("m_labWinNum", m_labWinNum_PATH);
        }
    }
    public UITexture m_turArenaIcon 
    {
        get
        {
            return searchComponent<UITexture>("m_turArenaIcon", m_turArenaIcon_PATH);
        }
    }
    public UITexture m_turArenaCircle 
    {
        get
        {
            return searchComponent<UITexture>("m_turArenaCircle", m_turArenaCircle_PATH);
        }
    }
    public UITexture m_turArenaFlower1 
    {
        get
        {
            return searchComponent<UITexture>("m_turArenaFlower1", m_turArenaFlower1_PATH);
        }
    }
    public UITexture m_turArenaFlower2 
    {
        get
        {
            return searchComponent<UITexture>("m_turArenaFlower2", m_turArenaFlower2_PATH);
        }
    }
    public UITexture m_turHero1 
    {
        get
        {
            return searchComponent<UITexture>("m_turHero1", m_turHero1_PATH);
        }
    }
    public UITexture m_turHero2 
    {
        get
        {
            return searchComponent<UITexture>("m_turHero2", m_turHero2_PATH);
        }
    }
    public UITexture m_turHero3 
    {
        get
        {
            return searchComponent<UITexture>("m_turHero3", m_turHero3_PATH);
        }
    }
    public UIGrid m_gridLevelStar 
    {
        get
        {
            return searchComponent<UIGrid>("m_gridLevelStar", m_gridLevelStar_PATH);
        }
    }
    public UILabel m_stairScore 
    {
        get
        {
            return searchComponent<UILabel>("m_stairScore", m_stairScore_PATH);
        }
    }
    public UILabel m_rankStairScore 
    {
        get
        {
            return searchComponent<UILabel>("m_rankStairScore", m_rankStairScore_PATH);
        }
    }
    //经验条数值
    public UILabel m_EXPNow 
    {
        get
        {
            return searchComponent<UILabel>("m_EXPNow", m_EXPNow_PATH);
        }
    }
    public UILabel m_EXPMax 
    {
        get
        {
            return searchComponent<UILabel>("m_EXPMax", m_EXPMax_PATH);
        }
    }
    public UISlider m_EXPSlider 
    {
        get
        {
            return searchComponent<UISlider>("m_EXPSlider", m_EXPSlider_PATH);
        }
    }

    /// <summary>
    /// Returns the cached component when its weak target is still alive; otherwise it finds the
    /// child by path, takes its T component and stores a new weak reference under the name. A
    /// missing path makes FindChild return null, so the chained GetComponent throws a
    /// NullReferenceException. Only the reference target is checked, so an entry is looked up again
    /// only after garbage collection has cleared it.
    /// </summary>
    T searchComponent<T>(string name, string path) where T : Component
    {
        Object obj = null;
        System.WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        // The static object.Equals is used here, so this is a plain null check and does not go
        // through Unity's overloaded equality.
        if (Equals(null, weakRef) || Equals(null, weakRef.Target))
        {
            obj = transform.FindChild(path).GetComponent<T>();
            weakRef = new System.WeakReference(obj);
            componentCache[name] = weakRef;
        }
        else
        {
            obj = (T)weakRef.Target;
        }
        return (T)obj;
    }

    /// <summary>
    /// Works like the generic overload but caches and returns the child's GameObject itself.
    /// </summary>
    GameObject searchComponent(string name, string path)
    {
        Object obj = null;
        System.WeakReference weakRef;
        componentCache.TryGetValue(name, out weakRef);
        if (Equals(null, weakRef) || Equals(null, weakRef.Target))
        {
            obj = transform.FindChild(path).gameObject;
            weakRef = new System.WeakReference(obj);
            componentCache[name] = weakRef;
        }
        else
        {
            obj = (GameObject)weakRef.Target;
        }
        return (GameObject)obj;
    }
    #endregion

    #region Data responders
    /// <summary>
    /// Each responder passes its widget's path, plus the caller's data module, field name and
    /// handler, to the base RespondData, so the handler is tied to that widget and field.
    /// </summary>
    void RespondData_PlayerName(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_PlayerName_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_PlayerLevel(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_PlayerLevel_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_PlayerStatus(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_PlayerStatus_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_PlayerRelation(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_PlayerRelation_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_PlayerRalationProgress(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIProgressBar> responder)
    {
        RespondData(m_PlayerRalationProgress_PATH, interestDataMdl, interestDataField, responder);
    }

    void RespondData_rankLab(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_rankLab_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turRankBigIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turRankBigIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_sprRankNumIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISprite> responder)
    {
        RespondData(m_sprRankNumIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_labWinNum(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_labWinNum_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turArenaIcon(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turArenaIcon_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turArenaCircle(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turArenaCircle_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turArenaFlower1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turArenaFlower1_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turArenaFlower2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turArenaFlower2_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turHero1(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turHero1_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turHero2(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turHero2_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_turHero3(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UITexture> responder)
    {
        RespondData(m_turHero3_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_gridLevelStar(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UIGrid> responder)
    {
        RespondData(m_gridLevelStar_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_stairScore(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_stairScore_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_rankStairScore(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_rankStairScore_PATH, interestDataMdl, interestDataField, responder);
    }
    //经验条数值
    void RespondData_EXPNow(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_EXPNow_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_EXPMax(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UILabel> responder)
    {
        RespondData(m_EXPMax_PATH, interestDataMdl, interestDataField, responder);
    }
    void RespondData_EXPSlider(IDataModule interestDataMdl, string interestDataField, ViewHandlerDelegate<UISlider> responder)
    {
        RespondData(m_EXPSlider_PATH, interestDataMdl, interestDataField, responder);
    }

    #endregion

    /// <summary>
    /// One-time setup: writes localized text into fixed labels, caches the level buttons and icon
    /// widgets, and subscribes to member updates. The level buttons start hidden and only
    /// UpdateUpDownBtn shows them.
    /// </summary>
    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/FramWidget/Title").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.FRIEND_VIEW_TITLE);
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/DeleteBtn/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.FRIEND_VIEW_DELETE);

        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/GuildDismissMemberButton/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.GUILD_DELETE_PERSON);
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/GuildTransferMasterButton/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.GUILD_TRANSFER_PRESIDENT);
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/AddFriendButton/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.TEMPLATE_FRIENDVIEW_ADDFRIENDBUTTON_LABEL);
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/LevelDownButton/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.TEMPLATE_FRIENDVIEW_LEVELDOWNBUTTON_LABEL);
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/LevelUpButton/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.TEMPLATE_FRIENDVIEW_LEVELUPBUTTON_LABEL);

        _levelUp = MGUtility.GetObj(this.gameObject, "MainWidget/LevelUpButton");
        _levelDown = MGUtility.GetObj(this.gameObject, "MainWidget/LevelDownButton");

        m_playericon = MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/PlayerIcon");
        m_playericonnum = MGUtility.GetCompt<UISprite>(this.gameObject, "MainWidget/PlayerIcon/Num");
        _playerIcon = MGUtility.GetCompt<UITexture>(this.gameObject, "MainWidget/FramWidget/Player");

        // Removed again in OnSafeDestroy. Without that, the event would keep calling into a
        // destroyed view.
        EventManager.RegisterEvent(GameEvent.EventType.UPDATE_MEMBER_INFO, UpdateMemberInfo);


        _levelUp.SetActive(false);
        _levelDown.SetActive(false);
    }

    /// <summary>
    /// The parameterless override does nothing; views are filled through the ReInit overload or
    /// SetReInit.
    /// </summary>
    public override void ReInit()
    {
    }


    protected override void OnDisable()
    {
    }

    /// <summary>
    /// Loads the prefab, instantiates it and parents it under the scene object named "/UI Root".
    /// Assigning transform.parent keeps the world transform, so the local scale is set back to one
    /// afterwards.
    /// </summary>
    public static TemplateFriendViewUI Create()
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(RES_PATH);
        GameObject instance = Instantiate(prefab) as GameObject;
        TemplateFriendViewUI ret = instance.GetComponent<TemplateFriendViewUI>();
        instance.transform.parent = GameObject.Find("/UI Root").transform;
        instance.transform.localScale = Vector3.one;
        return ret;
    }
    /// <summary>
    /// 初始化玩家头像
    /// </summary>
    void InitPlayerIcon(int iconId)
    {

        // Looks up iconId in the icon config. On a miss it falls back to the first entry in the
        // dictionary's enumeration order, and ElementAt(0) throws if the config is empty. The
        // texture path is Path and Icon joined by a slash, so Path "Icons" with Icon "p1" loads
        // "Icons/p1".
        PlayerIconData playerIconData = null;
        if (StaticData.ms_dicPlayerIconConfig.TryGetValue(iconId, out playerIconData))
        {

            string strTexturePath = string.Format("{0}/{1}", playerIconData.Path.Value, playerIconData.Icon.Value);
            _playerIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(strTexturePath);
        }
        else
        {
            playerIconData = StaticData.ms_dicPlayerIconConfig.Values.ElementAt(0);

            string strTexturePath = string.Format("{0}/{1}", playerIconData.Path.Value, playerIconData.Icon.Value);
            _playerIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject<Texture>(strTexturePath);
        }      
    }
    /// <summary>
    /// Takes the GuildMember from the first event argument; UpdateUpDownBtn then ignores members
    /// other than the one this view already shows.
    /// </summary>
    private void UpdateMemberInfo(object[] args)
    {
        GuildMember member = args[0] as GuildMember;
       UpdateUpDownBtn(member);
    }
    /// <summary>
    /// Fills the view for another player. guildMember and callBackParam are optional: with a
    /// member, guild buttons follow that member's role; without one, they follow friendInfo's
    /// layout state. callBackParam runs only after a successful guild transfer or dismissal.
    /// </summary>
    public void ReInit(IPlayerInfo friendInfo, GuildMember guildMember = null, System.Action callBackParam = null)
    {
        // Stored so OnSafeDestroy can unsubscribe from this player's events.
        m_friendInfo = friendInfo;

        InitPlayerIcon(friendInfo.icon);

        // Layouts other than Friend hide the frame label, and below that the online status too.
        if (friendInfo.layoutState != PlayerDetailLayoutState.Friend)
        {
            MGUtility.GetObj(this.gameObject, "MainWidget/FramWidget/Label").SetActive(false);
        }

        m_PlayerName.text = friendInfo.displayName;

        // Offline players get a gray color prefix and only the part of the status text before the
        // first comma. Other statuses are wrapped in a fixed NGUI color tag.
        if (friendInfo.status == (int)GameDefine.UserStatus.OFFLINE)
        {
            string[] userStatus = GameDefine.GetUserStatusStr((GameDefine.UserStatus)friendInfo.status).Split(',');
            m_PlayerStatus.text = GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_GRAY) + "(" + userStatus[0] + ")";
        }
        else
        {
            m_PlayerStatus.text = "[26FF1E](" + GameDefine.GetUserStatusStr((GameDefine.UserStatus)friendInfo.status) + ")";
        }

        if (friendInfo.layoutState != PlayerDetailLayoutState.Friend)
        {
            m_PlayerStatus.gameObject.SetActive(false);
        }
        var maxFriendShip = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_FRIEND_MAX_EXP);
        m_PlayerRalationProgress.value = friendInfo.friendShip / maxFriendShip;
        m_EXPSlider.gameObject.SetActive(false);
        // The level is formatted through a localized message template that takes the level as
        // argument 0.
        m_PlayerLevel.text = string.Format(MessageManager.Instance.GetMessageInfo((int)Messageinfo.BATTLE_ATTHERO_LEVEL), friendInfo.lv);

        // Deleting asks for confirmation, then sends the request and destroys this view at once
        // without waiting for the server reply.
        RespondButtonClick(m_DeleteFriend, delegate(GameObject btn)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, MessageManager.Instance.GetMessageInfo((int)Messageinfo.DELETE_FRIEND), delegate()
            {
                Singleton<NetSender>.Instance.C2S_FRIEND_INFO_DeleteFriend(friendInfo.uid);
                Object.Destroy(gameObject);
            }, null);
        });

        RespondButtonClick(m_BackBtn, OnCloseClick);
        RespondButtonClick(m_OKBtn, OnCloseClick);

        // The vote icon appears only when showVote is set and is grayed while the player cannot be
        // voted for. It stays usable as a click target either way.
        if (friendInfo.showVote)
        {
            m_PlusAP.GetComponent<UISprite>().Gray = !friendInfo.canVote;
            RespondButtonClick(m_PlusAP, delegate(GameObject btn)
            {
                Singleton<NetSender>.Instance.C2S_FRIEND_INFO_Vote(friendInfo.uid, delegate(int err)
                {
                    // Unity's overloaded == reports a destroyed object as null, so a reply that
                    // arrives after the view is gone returns here before touching widgets.
                    if (this == null) return;
                    m_PlusAP.GetComponent<UISprite>().Gray = true;
                    friendInfo.SetVoted();
                });
            });
        }
        else
        {
            m_PlusAP.gameObject.SetActive(false);
        }

        // Keeps the icon's gray state in line with later vote changes; removed in OnSafeDestroy.
        friendInfo.canVoteChanged += OnCanVoteChanged;

        // The panel becomes fully visible only once detail data is drawn: now if the detail is
        // already loaded, otherwise when OnChanged later calls FillFriendView.
        if (friendInfo.Detail.isDetailInited)
        {
            FillFriendView(friendInfo.Detail);
            GetComponent<UIPanel>().alpha = 1.0f;
        }

        // Also removed in OnSafeDestroy. The handler redraws the view on every later detail
        // change.
        friendInfo.Detail.OnChanged += FillFriendView;

        // The delete button is shown only in the Friend layout, whatever state the prefab had.
        MGUtility.GetObj(gameObject, m_DeleteFriend_PATH).SetActive(friendInfo.layoutState == PlayerDetailLayoutState.Friend);

        // Transferring guild leadership asks for confirmation showing the player's name. On reply
        // the view is popped down whatever the error code is, but the callback runs only when err
        // is 0.
        RespondButtonClick("MainWidget/GuildTransferMasterButton", delegate(GameObject go)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, string.Format(MessageManager.Instance.GetMessageInfo((int)Messageinfo.GUILD_TRANS_PRESIDENT), m_friendInfo.displayName), delegate()
            {
                Singleton<NetSender>.Instance.C2S_GUILD_GIVE_CHAIRMAN(friendInfo.uid, delegate(int err)
                {
                    if (err == 0 && callBackParam != null)
                        callBackParam();

                    Singleton<UIManager>.Instance.Popdown(gameObject);
                });
            }, null);
        });


        // Dismissal follows the same confirm, send, callback-on-success and pop-down order as the
        // transfer button.
        RespondButtonClick("MainWidget/GuildDismissMemberButton", delegate(GameObject go)
        {
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, string.Format(MessageManager.Instance.GetMessageInfo((int)Messageinfo.GUILD_DELETE_PERSON_MSG), m_friendInfo.displayName), delegate()
            {
                Singleton<NetSender>.Instance.C2S_GUILD_DELETE(friendInfo.uid, delegate(int err)
                {
                    if (err == 0 && callBackParam != null)
                        callBackParam();
                    Singleton<UIManager>.Instance.Popdown(gameObject);
                });
            }, null);

        });

        // Sends the friend request by display name and closes the view without waiting for a
        // result.
        RespondButtonClick("MainWidget/AddFriendButton", delegate(GameObject go)
        {
            Globals.Instance.m_socialMgr.AddFriend(friendInfo.displayName);
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });


        // Replaces the label texts that OnSafeAwake wrote for these two buttons with the guild
        // promote and demote messages.
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/LevelUpButton/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.GUILD_UP);
        MGUtility.GetCompt<UILabel>(this.gameObject, @"MainWidget/LevelDownButton/Label").text = MessageManager.Instance.GetMessageInfo((int)Messageinfo.GUILD_DOWN);

        //升级
        RespondButtonClick("MainWidget/LevelUpButton", delegate(GameObject go)
        {
            // The viewed player's uid is used, as for the other guild buttons. These handlers
            // are bound even when ReInit is called without a member.
            Singleton<NetSender>.Instance.C2S_GUILD_UPGRADE(friendInfo.uid, delegate(int err)
            {
                // After a successful promotion the guild is fetched again, so guildDetail-based
                // checks see the new roles.
                if (err == 0)
                {
                    Singleton<NetSender>.Instance.C2S_GUILD_WATCH(guildDetail.guildId.Value);
                }
            });
        });

        //降级
        RespondButtonClick("MainWidget/LevelDownButton", delegate(GameObject go)
        {
            // Without a guildMember this click does nothing, because the demotion request needs
            // the member's uid.
            if (guildMember != null)
                Singleton<NetSender>.Instance.C2S_GUILD_DOWNGRADE(guildMember.uid.Value, delegate(int err)
                {
                    if (err == 0)
                    {
                        Singleton<NetSender>.Instance.C2S_GUILD_WATCH(guildDetail.guildId.Value);

                    }
                });
        });

       

        // With a member, UpdateUpDownBtn decides the guild buttons. Otherwise each button needs
        // the General layout and a viewed player who is not the local user, plus its own role
        // check.
        if (guildMember != null)
        {
            UpdateUpDownBtn(guildMember);
        }
        else
        {
            MGUtility.GetObj(gameObject, "MainWidget/GuildTransferMasterButton").SetActive(
                    friendInfo.layoutState == PlayerDetailLayoutState.General
                    && guildDetail.IsGuildMaster(Globals.Instance.m_userData.m_nUserID)
                    && friendInfo.uid != Globals.Instance.m_userData.m_nUserID
            );

            // Dismissal needs the viewer to be a guild manager and the viewed player to hold only
            // the Member authority.
            MGUtility.GetObj(gameObject, "MainWidget/GuildDismissMemberButton").SetActive(
                    friendInfo.layoutState == PlayerDetailLayoutState.General
                    && guildDetail.IsGuildManager(Globals.Instance.m_userData.m_nUserID)
                    && friendInfo.uid != Globals.Instance.m_userData.m_nUserID
                    && guildDetail.IsGuildAuthority(friendInfo.uid, GuildDetailModule.Authority.Member)
                );

            // Add Friend is offered only when the social manager has no friend entry for this uid.
            MGUtility.GetObj(gameObject, "MainWidget/AddFriendButton").SetActive(
                    friendInfo.layoutState == PlayerDetailLayoutState.General
                    && Globals.Instance.m_socialMgr.GetFriend(friendInfo.uid) == null
                    && friendInfo.uid != Globals.Instance.m_userData.m_nUserID
            );
        }
    }

    /// <summary>
    /// Grays the vote icon whenever the player can no longer be voted for.
    /// </summary>
    void OnCanVoteChanged(bool canVote)
    {
        m_PlusAP.GetComponent<UISprite>().Gray = !canVote;
    }

    /// <summary>
    /// Removes the handlers added in ReInit. After SetReInit m_friendInfo stays null, so only the
    /// game event is unregistered.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        if (m_friendInfo != null)
        {
            m_friendInfo.Detail.OnChanged -= FillFriendView;
            m_friendInfo.canVoteChanged -= OnCanVoteChanged;
        }
        EventManager.UnRegisterEvent(GameEvent.EventType.UPDATE_MEMBER_INFO, UpdateMemberInfo);
    }

    /// <summary>
    /// Turns the detail's hero ids into favourite hero entries in list order, keeping at most three
    /// and skipping ids with no config row. For ids [5, 9, 7, 2] with 9 missing, heroes 5, 7 and 2
    /// are kept. It then redraws the panel and makes it visible.
    /// </summary>
    void FillFriendView(IPlayerDetail friendDetail)
    {
        List<FavorData.FavorHeroData> favorHeros = new List<FavorData.FavorHeroData>();
        friendDetail.heroIdList.ForEach(delegate(int heroId)
        {
            // The config list is searched again for every hero id.
            FavorData.FavorHeroData favorHeroData = (FavorData.FavorHeroData)StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config).Find(delegate(FavorInfo.FavorHero info)
            {
                return info.ID == heroId;
            });
            if (favorHeros.Count < 3 && favorHeroData != null)
                favorHeros.Add(favorHeroData);
        });
        RefreshPanelInfo(friendDetail.strGuildName, friendDetail.stair, friendDetail.star, friendDetail.stairScore, friendDetail.bestWin, favorHeros);

        GetComponent<UIPanel>().alpha = 1.0f;
    }

    /// <summary>
    /// Fills the view with the local user's own profile: guild and friend buttons are hidden, the
    /// relation slider shows experience progress, and favourites come from the user's hero use
    /// counts.
    /// </summary>
    public void SetReInit()
    {
        MGUtility.GetObj(this.gameObject, "MainWidget/FramWidget/Label").SetActive(false);
        MGUtility.GetObj(this.gameObject, "MainWidget/GuildTransferMasterButton").SetActive(false);
        MGUtility.GetObj(this.gameObject, "MainWidget/GuildDismissMemberButton").SetActive(false);
        MGUtility.GetObj(this.gameObject, "MainWidget/AddFriendButton").SetActive(false);

        m_PlayerName.text = Globals.Instance.m_userData.strUserName;
        m_PlayerStatus.gameObject.SetActive(false);
        m_PlayerLevel.text = string.Format(MessageManager.Instance.GetMessageInfo((int)Messageinfo.BATTLE_ATTHERO_LEVEL), Globals.Instance.m_userData.m_nLv.ToString());
        m_DeleteFriend.gameObject.SetActive(false);

        UILabel friendLevel = MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/FriendSlider/FriendLab");

        LevelInfo levelInfo = null;
        List<LevelInfo> listLevelInfo = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
        if (listLevelInfo != null)
        {
            levelInfo = listLevelInfo.Find(
                delegate(LevelInfo _info)
                {
                    return (_info.m_nLevel == Globals.Instance.m_userData.m_nLv);
                }
            );
        }

        if (levelInfo != null)
        {
            // The label shows current over required experience for the current level. The cast to
            // float avoids integer division, so 150 of 300 gives 0.5 rather than 0.
            friendLevel.text = Globals.Instance.m_userData.m_nExp.ToString() + " / " + levelInfo.m_nExp.ToString();
            m_PlayerRalationProgress.value = Globals.Instance.m_userData.m_nExp / (float)levelInfo.m_nExp;
            // Moves the label to a fixed local position when it shows experience figures.
            friendLevel.transform.localPosition = new Vector3(98.3f, 2, 0);
        }



        RespondButtonClick(m_BackBtn, OnCloseClick);
        RespondButtonClick(m_OKBtn, OnCloseClick);
        // Goes backwards so removing an entry does not shift entries not yet visited. This removes
        // zero-use heroes from the shared list in m_favorInfo itself, not from a copy.
        for (int i = Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount.Count - 1; i >= 0; i--)
        {
            if (Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount[i].useCount == 0)
            {
                Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount.Remove(Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount[i]);
            }
        }
        // With no guild module the name stays empty, and RefreshPanelInfo then shows its fallback
        // message instead of a guild name.
        TCG.PlayerGuildModule playerGuild = DataRepository.GlobalRepo.FetchDataModule<TCG.PlayerGuildModule>();
        string guildName = string.Empty;
        if(playerGuild != null)
        {
            guildName = playerGuild.guildName.Value;
        }

        RefreshPanelInfo(guildName, Globals.Instance.m_userData.m_stair, Globals.Instance.m_userData.m_star, Globals.Instance.m_userData.m_stairScore, Globals.Instance.m_arenaData.m_nBestWinNum, Globals.Instance.m_favorInfo.CurrentFavorHeroOrderByUseCount);
        SetExpInfo();
        InitPlayerIcon(Globals.Instance.m_userData.m_iconId);

    }

    /// <summary>
    /// Uid of the member whose buttons were last set, or -1 before the first call. It ties later
    /// member events to that one member.
    /// </summary>
    int _guildMemberId = -1;
    /// <summary>
    /// Once a member is set, updates for any other uid return at once; with 42 shown, an event for
    /// uid 7 is ignored. If the viewer is not the guild master, or views themselves, the level
    /// buttons keep their previous state.
    /// </summary>
    private void UpdateUpDownBtn(GuildMember guildMember)
    {

        if (_guildMemberId != -1
            && _guildMemberId != guildMember.uid.Value)
        {
            return;
        }
        bool isMaster = guildDetail.IsGuildMaster(Globals.Instance.m_userData.m_nUserID);

        if (isMaster && Globals.Instance.m_userData.m_nUserID != guildMember.uid.Value)
        {
            // A member whose power value is 2 can only be demoted. Anyone else can be promoted
            // unless the guild's manager slots are full.
            if (guildMember.power.Value == 2)
            {
                _levelUp.SetActive(false);
                _levelDown.SetActive(true);
            }
            else
            {
                _levelUp.SetActive(!guildDetail.IsFullGuildManagerNum());
                _levelDown.SetActive(false);
            }
        }

        // These checks match the ones in ReInit but without the layout-state condition.
        MGUtility.GetObj(gameObject, "MainWidget/GuildTransferMasterButton").SetActive(guildDetail.IsGuildMaster(Globals.Instance.m_userData.m_nUserID) && guildMember.uid.Value != Globals.Instance.m_userData.m_nUserID);
        MGUtility.GetObj(gameObject, "MainWidget/GuildDismissMemberButton").SetActive(guildDetail.IsGuildManager(Globals.Instance.m_userData.m_nUserID)
                && guildMember.uid.Value != Globals.Instance.m_userData.m_nUserID
                && guildDetail.IsGuildAuthority(guildMember.uid.Value, GuildDetailModule.Authority.Member));
        MGUtility.GetObj(gameObject, "MainWidget/AddFriendButton").SetActive(Globals.Instance.m_socialMgr.GetFriend(guildMember.uid.Value) == null && guildMember.uid.Value != Globals.Instance.m_userData.m_nUserID);
        _guildMemberId = guildMember.uid.Value;
    }

    /// <summary>
    /// Draws the guild line, rank and score, stars, best arena win count and up to three hero
    /// icons. The caller's hero list is only read.
    /// </summary>
    void RefreshPanelInfo(string strGuildName, int nStair, int nStar, int stairScore, int nBestWinNum, List<FavorData.FavorHeroData> listFavorHeroData, int nBestStair = 0, int nBestScore = 0)
    {
        //公會的名字
        string strGuildText = MessageManager.Instance.GetMessageInfo((int)Messageinfo.FRIEND_GUILD_VIEW_Text) + ":";
        // An empty or null guild name makes the line end in the NO_HERO message instead.
        if (string.IsNullOrEmpty(strGuildName))
        {
            strGuildText += MessageManager.Instance.GetMessageInfo((int)Messageinfo.NO_HERO); ;
        }
        else
        {
            strGuildText += strGuildName;
        }     
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/GroupName").text = strGuildText;
        // Fixed three-slot array matching the three hero widgets; the loop below fills it by
        // index.
        UITexture[] turHeros = new UITexture[3];
        turHeros[0] = m_turHero1;
        turHeros[1] = m_turHero2;
        turHeros[2] = m_turHero3;
        //设置等级数据
        RankStair rankStair = new RankStair(nStair, stairScore);
        if (rankStair != null)
        {
            // Rank number sprites come from the "RankLevelAtlas" atlas, named by the rank number.
            MGUtility.ChangeAtlas(m_playericonnum, "RankLevelAtlas", rankStair.RankNum.ToString());
            m_stairScore.text = rankStair.StairScore + "";

            // Legend ranks show the score background and hide the rank number. Lower ranks do the
            // opposite.
            MGUtility.GetObj(this.gameObject, "MainWidget/RankWidget/ScoreBG").SetActive(rankStair.IsLegend);
            m_playericonnum.gameObject.SetActive(!rankStair.IsLegend);
            // Stars are drawn only when the grid object carries a RankStarSort component.
            RankStarSort _label = MGUtility.GetCompt<RankStarSort>(this.gameObject, m_gridLevelStar_PATH);
            if (_label != null)
            {
                _label.SortStar(rankStair, nStar);
            }
        }

        //等级大图标
        m_rankLab.text = rankStair.BattleName;
        // The big rank texture is loaded from "Opening/RankLevel/" plus the stair rank.
        m_turRankBigIcon.mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Opening/RankLevel/" + rankStair.StairRank) as Texture;
        m_sprRankNumIcon.spriteName = rankStair.RankNum.ToString();

        m_rankStairScore.text = rankStair.StairScore  + "";

        // Like the score background above, the stair score is shown only for legend ranks and the
        // rank number sprite only for other ranks.
        m_rankStairScore.gameObject.SetActive(rankStair.IsLegend);
        m_sprRankNumIcon.gameObject.SetActive(!rankStair.IsLegend);


        List<ArenaLevelInfo> listArenaLevelInfo = StaticData.GetDataList<ArenaLevelInfo>(StaticData.DataType.DT_ArenaLevel_Config);
        ArenaLevelInfo levelInfo = listArenaLevelInfo.Find(delegate(ArenaLevelInfo _levelInfo)
        {
            return (_levelInfo.nID == nBestWinNum);
        });

        m_labWinNum.text = nBestWinNum.ToString();

        //最喜爱英雄信息
        for (int i = 0; i < 3; i++)
        {
            // Slots without a hero get alpha 0 rather than being deactivated, so they stay in
            // place but are invisible. Filled slots are made opaque, given the hero card icon and
            // resized to the texture.
            if (i < listFavorHeroData.Count)
            {
                turHeros[i].alpha = 1.0f;
                turHeros[i].mainTexture = Singleton<GameDataManager>.Instance.LoadObject("Hero/HeroIcon/" + listFavorHeroData[i].curFavorHero.HeroCard.strIconName) as Texture;
                turHeros[i].MakePixelPerfect();
            }
            else
                turHeros[i].alpha = 0;
        }
    }
    //玩家经验初始化函数
    void SetExpInfo()
    {
        LevelInfo levelInfo = null;
        List<LevelInfo> listLevelInfo = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
        if (listLevelInfo != null)
        {
            levelInfo = listLevelInfo.Find(
                delegate(LevelInfo _info)
                {
                    return (_info.m_nLevel == Globals.Instance.m_userData.m_nLv);
                }
            );
        }

        if (levelInfo != null)
        {
            Debug.Log("exp:" + Globals.Instance.m_userData.m_nExp + "/" + levelInfo.m_nExp);
            m_EXPNow.text = string.Format("{0}{1}/{2}", MessageManager.Instance.GetMessageInfo((int)Messageinfo.TEAM_EXP), Globals.Instance.m_userData.m_nExp, levelInfo.m_nExp);
        }
    }

    /// <summary>
    /// Set in OnSafeAwake; m_playericonnum is the rank number sprite that RefreshPanelInfo changes.
    /// </summary>
    UISprite m_playericon;
    UISprite m_playericonnum;
    /// <summary>
    /// Level buttons cached in OnSafeAwake, hidden there, and shown only by UpdateUpDownBtn.
    /// </summary>
    UnityEngine.GameObject _levelUp;
    UnityEngine.GameObject _levelDown;
    /// <summary>
    /// The player shown through ReInit; it stays null for views filled by SetReInit.
    /// </summary>
    IPlayerInfo m_friendInfo;
    /// <summary>
    /// Filled through the InjectData attribute rather than in this class. Every guild role check
    /// and every guild refresh here goes through it.
    /// </summary>
    [InjectData]TCG.GuildDetailModule guildDetail;
}
