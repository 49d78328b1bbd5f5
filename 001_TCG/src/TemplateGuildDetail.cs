/*
 * Builds the guild detail popup: header info, notice, member count, experience bar, level, icon
 * and a scrolling member list, plus action buttons shown according to whether the viewer belongs
 * to the guild and manages it. Captions are set once at start. Every data widget is bound through
 * RespondData to one field of the injected guildDetail, so it refreshes when that field changes.
 * Actions go through NetSender and take effect in the reply callbacks: quitting updates
 * playerGuild and closes the window, and joining closes it and confirms on success. Level data
 * comes from the static guild level table, and GetTotalExp supplies the experience needed for the
 * current level.
 */
using System.Collections.Generic;
using UnityEngine;
using TCG;
public class TemplateGuildDetail : TemplateBase
{
    public const string RES_PATH = "Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail";

    [TCG.InjectData]
    private TCG.GuildDetailModule guildDetail;

    [TCG.InjectData]
    private TCG.PlayerGuildModule playerGuild;

    public TemplateGuildDetail() : base(UIDefine.UI_DEPTH.TEMPLATE) { }

    protected override void OnSafeAwake()
    {
        // Registers this window as the current popup as soon as it wakes, before OnSafeStart wires
        // up its content.
        Singleton<UIManager>.Instance.SetCurPopupWindow(gameObject);
    }

    public override void ReInit()
    {
    }

    void OnEnable()
    {
        // These fixed panel depths are reapplied each time the window is enabled. The scroll list
        // panel gets a depth one higher than the window panel, so NGUI draws the list above it.
        GetComponent<UIPanel>().depth = 130;

        MGUtility.GetCompt<UIPanel>(gameObject, "Container/ConntentWidget/Content/ScrollList").depth = 131;
    }

    protected override void OnSafeDestroy()
    {
    }

    protected override void OnSafeStart()
    {
        UILabel titleLabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/TitleLabel");
        titleLabel.text =
            MessageManager.Instance.GetMessageInfo(7600);

        UILabel quitbuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/QuitButton/Label");
        quitbuttonlabel.text =
            MessageManager.Instance.GetMessageInfo(7601);

        UILabel jionbuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/JoinButton/Label");
        jionbuttonlabel.text =
            MessageManager.Instance.GetMessageInfo(7602);

        UILabel manageRecruitbuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/ManageRecruitButton/Label");
        manageRecruitbuttonlabel.text =
            MessageManager.Instance.GetMessageInfo(7603);

        UILabel manageNoticetbuttonlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/ManageNoticetButton/Label");
        manageNoticetbuttonlabel.text =
            MessageManager.Instance.GetMessageInfo(7604);

        UILabel qqlabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/QQLabel");
        qqlabel.text =
            MessageManager.Instance.GetMessageInfo(7605);

        UILabel scorelabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/ScoreLabel");
        scorelabel.text =
            MessageManager.Instance.GetMessageInfo(7606);

        UILabel totallabel = MGUtility.GetCompt<UILabel>(this.gameObject, "Container/ConntentWidget/Top/TotalLabel");
        totallabel.text =
            MessageManager.Instance.GetMessageInfo(7607);

        // Both the dimmed background and the close button just pop this window down.
        this.RespondButtonClick("BlackBG", delegate(GameObject go)
        {
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });
        this.RespondButtonClick("Container/CloseButton", delegate(GameObject go)
        {
            Singleton<UIManager>.Instance.Popdown(gameObject);
        });
        this.RespondButtonClick("Container/ConntentWidget/Top/QuitButton", delegate(GameObject go)
        {
            string _message = MessageManager.Instance.GetMessageInfo(2505);
            // The exit request is sent only after the player accepts the confirm dialog built from
            // message 2505.
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, _message, delegate()
            {
                Singleton<NetSender>.Instance.C2S_GUILD_EXIT(delegate(int err)
                {
                    // Local guild state is cleared and the window closed only on err 0; on any
                    // other err the window stays open.
                    if (err == 0)
                    {
                        playerGuild.QuitGuild();
                        Singleton<UIManager>.Instance.Popdown(gameObject);
                    }
                });
            });
        });
        this.RespondButtonClick("Container/ConntentWidget/Top/JoinButton", delegate(GameObject go)
        {
            Singleton<NetSender>.Instance.C2S_GUILD_JOIN(guildDetail.guildId.Value, delegate(int err)
            {
                // The window closes whatever err is, and the ONLYOK confirm with message 814
                // appears only on success.
                Singleton<UIManager>.Instance.Popdown(gameObject);
                if (err == 0)
                {
                    Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 814);
                }
            });
        });

        this.RespondButtonClick("Container/ConntentWidget/Top/ManageRecruitButton", delegate(GameObject go)
        {
            // The application list is requested first, and the recruit window opens in the reply
            // with this window's gameObject passed to Popup. The callback does not check err.
            Singleton<NetSender>.Instance.C2S_GUILD_VIEW_APPLY(delegate(int err)
            {
                Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageRecruit", gameObject);
            });
        });

        this.RespondButtonClick("Container/ConntentWidget/Top/ManageNoticetButton", delegate(GameObject go)
        {
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildManageNotice", gameObject);
        });

        this.RespondButtonClick("Container/ConntentWidget/Top/ChangeIconButton", delegate(GameObject go)
        {
            Singleton<UIManager>.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildIconSelect", gameObject);
            // The current icon id is broadcast right after the selector popup is opened.
            EventManager.SendEvent(GameEvent.EventType.CHANGE_GUILD_ICON, guildDetail.guildIconId.Value);
        });

        // Visibility is decided once here from the values present at start. It is not bound, so
        // later changes to guildDetail or membership do not toggle these buttons.
        bool _isMyGuild = playerGuild.IsMyGuild(guildDetail.guildId.Value);
        bool _isGuildManager = guildDetail.IsGuildManager(Globals.Instance.m_userData.m_nUserID);

        // Quit and Join exclude each other: members see Quit and others see Join. The recruit,
        // notice and icon buttons show only for managers.
        MGUtility.GetObj(this.gameObject, "Container/ConntentWidget/Top/QuitButton").SetActive(_isMyGuild);
        MGUtility.GetObj(this.gameObject, "Container/ConntentWidget/Top/ManageRecruitButton").SetActive(_isGuildManager);
        MGUtility.GetObj(this.gameObject, "Container/ConntentWidget/Top/ManageNoticetButton").SetActive(_isGuildManager);
        MGUtility.GetObj(this.gameObject, "Container/ConntentWidget/Top/JoinButton").SetActive(!_isMyGuild);
        MGUtility.GetObj(this.gameObject, "Container/ConntentWidget/Top/ChangeIconButton").SetActive(_isGuildManager);

        this.RespondData("Container/ConntentWidget/Top/IconWidget/ShortNameText", (IDataModule)guildDetail, guildDetail.guildName.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            // Shows the first character of the guild name as the icon placeholder. A null or empty
            // name gives an empty label, which also keeps Substring from running on an empty
            // string.
            args.target.text = (string.IsNullOrEmpty(args.updateData.Value as string))
                ? string.Empty
                : args.updateData.Value.ToString().Substring(0, 1);
        });

        this.RespondData("Container/ConntentWidget/Top/IconWidget/NameText", (IDataModule)guildDetail, guildDetail.guildName.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = (string.IsNullOrEmpty(args.updateData.Value as string))
                ? string.Empty
                : args.updateData.Value.ToString();
        });

        this.RespondData("Container/ConntentWidget/Top/QQText", (IDataModule)guildDetail, guildDetail.qq.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            int _qq = 0;
            // A qq value of 0 counts as unset and shows nothing. For example, 0 gives an empty
            // label and 12345 gives "12345".
            args.target.text = ((TCG.NumDataHandler<int>) args.updateData).Value == _qq
                ? string.Empty
                : args.updateData.Value.ToString();
        });

        this.RespondData("Container/ConntentWidget/Top/ScoreText", (IDataModule)guildDetail, guildDetail.needStair.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            // Message 1704 is the default text, and it is replaced by the stair's BattleName when
            // needStair is found in the stair table.
            args.target.text =
                MessageManager.Instance.GetMessageInfo(1704);

            StairInfo _stair = null;
            StaticData.ms_stairlistDic.TryGetValue(guildDetail.needStair.Value, out _stair);
            if (_stair != null)
            {
                args.target.text = _stair.BattleName;
            }
        });

        this.RespondData("Container/ConntentWidget/Top/NoticeText", (IDataModule)guildDetail, guildDetail.notice.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = (string.IsNullOrEmpty(args.updateData.Value as string))
                    ? string.Empty
                    : args.updateData.Value.ToString();
        });

        this.RespondData("Container/ConntentWidget/Top/TotalText", (IDataModule)guildDetail, guildDetail.members.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            List<GuildMember> _list = guildDetail.members.Value;
            // Capacity starts at the global member maximum and is replaced by the level config's
            // Member for lv when one exists. For example, 12 members at a level whose Member is 30
            // shows "12/30", and a null list counts as 0. This handler fires on members changes,
            // not on lv changes.
            int _maxCnt = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX);

            tcgData.GuildLevelConfig _lvData = null;
            if (StaticData.ms_dicGuildLevelConfig.TryGetValue(guildDetail.lv.Value, out _lvData))
            {
                if (_lvData != null)
                {
                    _maxCnt = _lvData.Member;
                }
            }

            args.target.text = string.Format("{0}/{1}", _list == null ? 0 : _list.Count, _maxCnt);
        });

        this.RespondData("Container/ConntentWidget/Top/IconWidget/Icon", (IDataModule)guildDetail, guildDetail.guildIconId.Name, delegate(TCG.ViewHandlerArgs<UISprite> args)
        {
            // An icon id of 0 hides the sprite. A configured id loads the atlas from Atlas/ plus
            // the atlas name and picks the configured sprite. An unknown non-zero id leaves the
            // sprite visible with its previous atlas.
            args.target.gameObject.SetActive(guildDetail.guildIconId.Value != 0);
            TCG.GuildIconData _data = null;
            if (StaticData.ms_dicGuildIconConfig.TryGetValue(guildDetail.guildIconId.Value, out _data))
            {
                args.target.atlas = Singleton<GameDataManager>.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", _data.Atlas.Value));
                args.target.spriteName = _data.Icon.Value;
            }
        });

        // The helper builds the scroll list from members using the member info item prefab.
        this.RespondData("Container/ConntentWidget/Content/ScrollList", (IDataModule)guildDetail, guildDetail.members.Name, HelpToCreateScrollList("Prefab/UI/TemplateUI/GuildUI/TemplateGuildMemberInfoItem"));

        this.RespondData("Container/ConntentWidget/Top/ExpProgressBar", (IDataModule)guildDetail, guildDetail.exp.Name, delegate(TCG.ViewHandlerArgs<UIProgressBar> args)
        {
            int _exp = guildDetail.exp.Value;
            // The bar fills to exp divided by the current level's Exp. When the level table has no
            // entry for lv + 1, exp is set to the total, so the bar is full. For example, exp 50
            // at a level needing 200 gives 0.25.
            int _totalExp = GetTotalExp(guildDetail.lv.Value);

            tcgData.GuildLevelConfig _lvData = null;
            StaticData.ms_dicGuildLevelConfig.TryGetValue(guildDetail.lv.Value + 1, out _lvData);
            if (_lvData == null)
            {
                _exp = _totalExp;
            }
            
            float value = _exp / (float)_totalExp;
            args.target.value = value;
        });

        this.RespondData("Container/ConntentWidget/Top/ExpProgressBar/Text", (IDataModule)guildDetail, guildDetail.exp.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            tcgData.GuildLevelConfig _lvData = null;
            StaticData.ms_dicGuildLevelConfig.TryGetValue(guildDetail.lv.Value + 1, out _lvData);
            // Uses the same lv + 1 test as the bar. A missing entry shows MAX; otherwise the text
            // is "exp/total", such as "50/200".
            if (_lvData == null)
            {
                args.target.text = ("MAX");
            }
            else
            {
                args.target.text = string.Format("{0}/{1}", guildDetail.exp.Value, GetTotalExp(guildDetail.lv.Value));
            }
        });

        this.RespondData("Container/ConntentWidget/Top/LevelText", (IDataModule)guildDetail, guildDetail.lv.Name, delegate(TCG.ViewHandlerArgs<UILabel> args)
        {
            args.target.text = string.Format(MessageManager.Instance.GetMessageInfo(607), guildDetail.lv.Value);
        });
    }

    /// <summary>
    /// Returns the Exp field of the level config for nLev, or 0 when the level is missing or its
    /// entry is null. The bar and its text both use it as the current level's total experience.
    /// </summary>
    private int GetTotalExp(int nLev)
    {
        tcgData.GuildLevelConfig _lvData = null;
        if (StaticData.ms_dicGuildLevelConfig.TryGetValue(nLev, out _lvData))
        {
            if (_lvData != null)
            {
                return _lvData.Exp;
            }
        }
        return 0;
    }
}
