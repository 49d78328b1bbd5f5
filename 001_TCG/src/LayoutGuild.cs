/*
 * Runs the guild screen. On awake it fills its fixed labels with localized text and registers for
 * icon-change events; on destroy it removes that registration. On start it wires buttons, inputs
 * and data bindings, so changes in the player's guild data set which tabs show and update the chat
 * list, member count, icon, battle button and trade button. A non-empty guild name switches the
 * view to the chat tab and requests guild and boss data from the server; an empty name shows the
 * create and search tabs. Create-guild input lives in a local data container, and the shared
 * iconIndex links the icon arrows to the create request.
 */
using tcgData;
using TCG;
using System;
using System.Collections;
using System.Linq;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// Layout for the guild screen, registered with the UI system under the LayoutGuild type at layout
/// depth; the modules other than guildCreateMdl are not created here and are read as if already set
/// when the start and destroy handlers run.
/// </summary>
public class LayoutGuild : UIBase
{
    /// <summary>
    /// Holds the create-page form state; its guildName field drives the one-letter placeholder on
    /// the icon widget through the binding set up in OnSafeStart.
    /// </summary>
    private GuildCreateModule guildCreateMdl = new GuildCreateModule();
    private PlayerGuildModule playerGuild;
    private GuildDetailModule guildDetailMdl;
    private GuildSearchModule guildSearchMdl;
    private GuildBossInfoModule guildBossInfoMdl;

    /// <summary>
    /// Position in the enumeration order of ms_dicGuildIconConfig. The arrow buttons change it with
    /// wrap-around, and the create request reads the icon ID at the same position, so both must use
    /// the same ordering.
    /// </summary>
    private int iconIndex;

    public LayoutGuild() :
        base(UIDefine.LAYOUT_TYPE.LayoutGuild, UIDefine.UI_DEPTH.LAYOUT)
    {
    }

    /// <summary>
    /// Sets the localized text of every static label before start runs; each label path is paired
    /// with one message ID, and some IDs fill two labels (a normal and a highlighted copy).
    /// </summary>
    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(gameObject, "TabWidget/GuildBtn/Label").text = MessageManager.Instance.GetMessageInfo(4800);
        MGUtility.GetCompt<UILabel>(gameObject, "TabWidget/GuildBtn/Label2").text = MessageManager.Instance.GetMessageInfo(4800);
        MGUtility.GetCompt<UILabel>(gameObject, "TabWidget/FriendBtn/Label").text = MessageManager.Instance.GetMessageInfo(4801);
        MGUtility.GetCompt<UILabel>(gameObject, "TabWidget/FriendBtn/Label2").text = MessageManager.Instance.GetMessageInfo(4801);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildTab/Label").text = MessageManager.Instance.GetMessageInfo(4802);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildTab/Highlight/Label").text = MessageManager.Instance.GetMessageInfo(4802);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildTab/Label").text = MessageManager.Instance.GetMessageInfo(4803);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildTab/Highlight/Label").text = MessageManager.Instance.GetMessageInfo(4803);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildTab/Label").text = MessageManager.Instance.GetMessageInfo(4804);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildTab/Highlight/Label").text = MessageManager.Instance.GetMessageInfo(4804);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildPage/TopBar/QueryButton/Label").text = MessageManager.Instance.GetMessageInfo(4805);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildPage/TopBar/GuildName").text = MessageManager.Instance.GetMessageInfo(4806);
        MGUtility.GetCompt<UILabel>(gameObject, "FriendPanel/MainWidget/PlusFriendBtn/Label").text = MessageManager.Instance.GetMessageInfo(4807);
        MGUtility.GetCompt<UILabel>(gameObject, "FriendPanel/MainWidget/PlayerInfoWidget/FramWidget/FriendNumLab").text = MessageManager.Instance.GetMessageInfo(4808);
        MGUtility.GetCompt<UILabel>(gameObject, "FriendPanel/MainWidget/PlayerInfoWidget/FramWidget/LvSprite").text = MessageManager.Instance.GetMessageInfo(4809);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateButton/Label").text = MessageManager.Instance.GetMessageInfo(4810);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/NameTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(4811);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/QQTitle/NameWidget/Label").text = MessageManager.Instance.GetMessageInfo(4812);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/IconWidget/Label2").text = MessageManager.Instance.GetMessageInfo(4813);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/BattleButton/Label").text = MessageManager.Instance.GetMessageInfo(4814);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/TotalLabel").text = MessageManager.Instance.GetMessageInfo(4815);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/LevelLabel").text = MessageManager.Instance.GetMessageInfo(4816);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/ShareButton/Label").text = MessageManager.Instance.GetMessageInfo(4817);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/ChatButton/Label").text = MessageManager.Instance.GetMessageInfo(4818);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeButton/Label").text = MessageManager.Instance.GetMessageInfo(4819);
        {
            // Paired with the UnRegisterEvent in OnSafeDestroy, so RefreshGuildIcon only receives
            // SELECTED_ICON_VALUE while this layout exists.
            EventManager.RegisterEvent(GameEvent.EventType.SELECTED_ICON_VALUE, RefreshGuildIcon);
        }
    }

    /// <summary>
    /// Tears the screen down: leaves a pending guild challenge when selfChallengeStatus is 1, stops
    /// the trade countdown, frees unused assets and drops the icon event handler.
    /// </summary>
    protected override void OnSafeDestroy()
    {
        // Status 1 is the same value that grays and disables the battle button in OnSafeStart, so
        // closing the screen while in that state sends a cancel to the server.
        if (playerGuild.selfChallengeStatus.Value == 1)
        {
            // 取消战斗状态
            NetSender.Instance.C2S_GUILD_CANCEL_CHALLENGE(null);
        }
        StopCoroutine(UpdateTradeCD());

        Resources.UnloadUnusedAssets();

        EventManager.UnRegisterEvent(GameEvent.EventType.SELECTED_ICON_VALUE, RefreshGuildIcon);
    }

    /// <summary>
    /// Wires every interactive part of the screen. Bindings registered through RespondData run
    /// their callbacks when the named field of the given data module changes, which is how server
    /// updates reach the widgets.
    /// </summary>
    protected override void OnSafeStart()
    {
        //容错
        if (playerGuild.guildId.Value == 0) // 没有工会
        {
            // With guildId 0 the player has no guild, so a recommended-guild list is requested
            // right away to fill the search page.
            NetSender.Instance.C2S_GUILD_RECOMMEND(null);
        }

        // Searches only when the trimmed search text is non-empty; blank or whitespace-only input
        // sends nothing.
        RespondButtonClick("Container/QueryGuildPage/TopBar/QueryButton", (go) =>
        {
            string content = searchContent;
            if (!string.IsNullOrEmpty(content))
            {
                NetSender.Instance.C2S_GUILD_SEARCH(content);
            }
        });
        // Re-selecting the search tab while guildless clears the visible search text and asks for
        // a fresh recommendation list instead of keeping old results.
        RespondButtonClick("Container/QueryGuildTab", (go) =>
        {
            if (playerGuild.guildId.Value == 0)
            {
                MGUtility.GetCompt<UILabel>(gameObject, "Container/QueryGuildPage/TopBar/GuildName/InputField/Label").text = string.Empty;
                NetSender.Instance.C2S_GUILD_RECOMMEND(null);
            }
        });
        // Binds the search page list to guildSearchMdl.guilds, building one detail-info item from
        // the given template per guild entry.
        RespondData("Container/QueryGuildPage/ContentList", guildSearchMdl, guildSearchMdl.guilds.Name, HelpToCreateScrollList("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetailInfoItem"));


        // Resets the create form on each start: empty name, cost read from global config. Both
        // input labels take the freshly emptied name, so the QQ field also starts blank.
        guildCreateMdl.guildName.Value = string.Empty;
        guildCreateMdl.guildConsume.Value = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_CREATE_CONSUME);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/NameInput/Label").text = guildCreateMdl.guildName.Value;
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateWidget/QQInput/Label").text = guildCreateMdl.guildName.Value;
        MGUtility.GetCompt<UILabel>(gameObject, "Container/CreateGuildPage/CreateButton/PriceWidget/PriceLabel").text = guildCreateMdl.guildConsume.Value.ToString();
        // Copies the trimmed name input into the create module on each edit, which in turn fires
        // the placeholder binding below.
        RespondInputChange("Container/CreateGuildPage/CreateWidget/NameInput", () =>
        {
            guildCreateMdl.guildName.Value = guildNameContent;
        });
        // Shows the first character of the typed name as the icon placeholder, for example
        // "Dragon" shows "D"; an empty or null name shows nothing, which also keeps Substring from
        // failing on an empty string.
        RespondData<UILabel>("Container/CreateGuildPage/CreateWidget/IconWidget/Label", guildCreateMdl, guildCreateMdl.guildName.Name, (args) =>
        {
            string data = args.updateData.Value as string;
            args.target.text = string.IsNullOrEmpty(data) ? string.Empty : data.Substring(0, 1);
        });

        // init icon
        GuildIconData defaultGuildIconConfig = StaticData.ms_dicGuildIconConfig.Values.ElementAt(0);
        // Validates in this order before sending: non-empty name, enough premium currency, then
        // the name word filter. Each failure returns early, so no request goes out. Search results
        // are cleared first in every case.
        RespondButtonClick("Container/CreateGuildPage/CreateButton", delegate(GameObject go)
        {
            guildSearchMdl.guilds.Value.Clear();
            string guildName = guildCreateMdl.guildName.Value;
            if (string.IsNullOrEmpty(guildName))
            {
                LogMgr.Log("Fail to create guild. No name!", LogType.Log);
                // 无法创建工会，没有输入名字
                UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 805);
                return;
            }
            // Compares m_nRmb with the configured create cost; for example, with a cost of 500 and
            // a balance of 499, the NORMAL confirm is shown and creation stops.
            if (Globals.Instance.m_userData.m_nRmb < guildCreateMdl.guildConsume.Value)
            {
                LogMgr.Log("Fail to create guild. No money!", LogType.Log);
                // 无法创建工会，金额不足
                UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, 806, () =>
                {
                    LogMgr.Log("TODO go to charge", LogType.Warning);
                });
                return;
            }

            // test curse words filter
            if (!UIToolsClass.Instance.CheckWord(guildName, UIToolsClass.ShieldType.NAME, true))
            {
                return;
            }

            // The icon ID is taken by position iconIndex in the dictionary's enumeration, matching
            // the sprite that the arrow handlers displayed. The QQ text goes as typed, trimmed.
            NetSender.Instance.C2S_GUILD_CREATE(guildName,
                                                StaticData.ms_dicGuildIconConfig.ElementAt(iconIndex).Value.ID.Value,
                                                guildQQContent,
                                                (err) =>
                {
                    // Any non-zero error code shows message 807; success needs no handling here
                    // because the resulting guild data change drives the tab switch.
                    if (err != 0)
                    {
                        UIManager.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, 807);
                    }
                });
        });

        // Status 1 grays the battle button and status 0 enables it. Any other value leaves the
        // button ungrayed but disabled, since the two checks are separate.
        RespondData(playerGuild, playerGuild.selfChallengeStatus.Name, (go) =>
        {
            // set battle btn status
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TopBar/BattleButton").Gray = playerGuild.selfChallengeStatus.Value == 1;
            MGUtility.GetCompt<UIButton>(gameObject, "Container/ChatGuildPage/TopBar/BattleButton").enabled = playerGuild.selfChallengeStatus.Value == 0;
        });
        // Opens card-group selection in guild PvP mode; the chosen group ID is sent as-is to start
        // the challenge.
        RespondButtonClick("Container/ChatGuildPage/TopBar/BattleButton", (go) =>
        {
            // 工卡选择界面
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_PVP,
                (groupCardId) =>
                {
                    NetSender.Instance.C2S_GUILD_START_CHALLENGE(groupCardId);
                });
        });
        // Copies the player's guild into guildDetailMdl before the detail template is created, so
        // the injected view shows the current guild. The icon button below does the same copy but
        // opens the template as a popup instead.
        RespondButtonClick("Container/ChatGuildPage/TopBar/DetailButton", (go) =>
        {
            guildDetailMdl.CopyFrom(playerGuild);
            DataInjector.Instance.Inject(UIManager.Instance.CreateObject("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail", gameObject));
        });
        RespondButtonClick("Container/ChatGuildPage/TopBar/GuildIcon", (btn) =>
        {
            guildDetailMdl.CopyFrom(playerGuild);
            UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildDetail", gameObject);
        });
        // A group ID of -1 from the chooser is ignored, so closing the chooser without picking
        // sends no share request.
        RespondButtonClick("Container/ChatGuildPage/ShareButton", (go) =>
        {
            // open gc select ui
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_DISPLAY,
                (groupCardId) =>
                {
                    if (groupCardId != -1)
                    {
                        NetSender.Instance.C2S_GUILD_SHOW_GROUP_CARD(groupCardId);
                    }
                });
        });
        // The chat button only clears and focuses the hidden input; sending happens in the submit
        // handler further down.
        RespondButtonClick("Container/ChatGuildPage/ChatButton", (go) =>
        {
            UIInput chatInput = MGUtility.GetCompt<UIInput>(gameObject, "Container/ChatGuildPage/HiddenInput");
            chatInput.value = "";
            chatInput.isSelected = true;
        });

        // The left arrow steps forward through the icon list and wraps: with 5 icons, index 4 goes
        // to 0. The right arrow below steps back, so index 0 goes to 4.
        RespondButtonClick("Container/CreateGuildPage/CreateWidget/IconWidget/LeftArrow", (go) =>
        {
            iconIndex++;
            if (iconIndex >= StaticData.ms_dicGuildIconConfig.Count)
            {
                iconIndex = 0;
            }
            MGUtility.GetCompt<UISprite>(gameObject, "Container/CreateGuildPage/CreateWidget/IconWidget/Sprite").spriteName
                   = StaticData.ms_dicGuildIconConfig.ElementAt(iconIndex).Value.Icon.Value;
        });
        RespondButtonClick("Container/CreateGuildPage/CreateWidget/IconWidget/RightArrow", (go) =>
        {
            iconIndex--;
            if (iconIndex < 0)
            {
                iconIndex = StaticData.ms_dicGuildIconConfig.Count - 1;
            }
            MGUtility.GetCompt<UISprite>(gameObject, "Container/CreateGuildPage/CreateWidget/IconWidget/Sprite").spriteName
                   = StaticData.ms_dicGuildIconConfig.ElementAt(iconIndex).Value.Icon.Value;
        });

        // Replaces the trade button text set in OnSafeAwake with message 803.
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeButton/Label").text = MessageManager.Instance.GetMessageInfo(803);
        RespondButtonClick("Container/ChatGuildPage/TradeButton", (go) =>
        {
            UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildTrade", gameObject);
        });
        // Recomputes trade state whenever the trade start time changes. While the cooldown is
        // still running, it starts the countdown and locks the button. If the cooldown is over and
        // items are still held, it asks the server to return them.
        RespondData(playerGuild, playerGuild.selfTradeStartTime.Name, (go) =>
        {
            // 清空倒计时数据
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeCDLabel").text = string.Empty;

            bool bInTrade = false;
            // Example: start time 1000, cooldown 600, current time 1300 gives 1000 + 600 - 1300 =
            // 300 > 0, so the trade is still cooling down.
            if (playerGuild.selfTradeStartTime.Value + tradeCD - TimeMgr.CurrentTime > 0)
            {
                bInTrade = true;
                // 拿回复物cd倒计时
                StartCoroutine(UpdateTradeCD());
            }
            else if (playerGuild.selfTradeRemainCout.Value > 0)
            {
                // 发送拿回物命令
                NetSender.Instance.C2S_GUILD_CANCEL_CHANGE_SOUL(null);
            }

            // 设置按钮状态
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TradeButton").Gray = bInTrade;
            MGUtility.GetCompt<UIButton >(gameObject, "Container/ChatGuildPage/TradeButton").enabled = !bInTrade;
        });

        // NGUI onValidate returns the character to add; returning '\0' rejects it. The filter
        // check runs on the text with the new character inserted, and the length check runs on the
        // text before insertion.
        MGUtility.GetCompt<UIInput>(gameObject, "Container/ChatGuildPage/HiddenInput").onValidate = (string text, int charIndex, char addedChar) =>
        {
            // curser words filter
            if (!UIToolsClass.Instance.CheckWord(text.Insert(charIndex, addedChar.ToString()), UIToolsClass.ShieldType.CONTENT, true))
            {
                return char.Parse("\0");
            }

            //限制80字节（还需要处理表情）
            if (Encoding.Default.GetBytes(text).Length >= 80)
            {
                return char.Parse("\0");
            }
            return addedChar;
        };
        // Sends only non-empty text that passes the content filter. The input is cleared
        // afterwards even when nothing was sent, except when the filter fails, which returns
        // before the clear.
        RespondInputSubmit("Container/ChatGuildPage/HiddenInput", () =>
        {
            if (!string.IsNullOrEmpty(chatContent))
            {
                // 屏蔽字检测
                if (!UIToolsClass.Instance.CheckWord(chatContent, UIToolsClass.ShieldType.CONTENT, true))
                {
                    return;
                }

                // Random.Range with int arguments excludes the upper bound, so the tag is 0 to
                // 9998. It only ties the send log line to its response log line.
                int session = UnityEngine.Random.Range(0, 9999);
                LogMgr.Log(string.Format("[CHAT] session={0}, chatContent={1}", session, chatContent), LogType.Log);
                NetSender.Instance.C2S_GUILD_CHAT(chatContent, (err) =>
                {
                    LogMgr.Log(string.Format("[CHAT] session={0}, errCode={2}, chatContent={1}", session, chatContent, err), LogType.Log);
                });
            }

            MGUtility.GetCompt<UIInput>(gameObject, "Container/ChatGuildPage/HiddenInput").value = string.Empty;
        });

        // Shows the first character of the guild name on the icon as the default logo, so the
        // badge still has content when no icon is set.
        RespondData<UILabel>("Container/ChatGuildPage/TopBar/GuildIcon/ShortNameText", playerGuild, playerGuild.guildName.Name, (args) =>
        {
            string data = args.updateData.Value as string;
            args.target.text = string.IsNullOrEmpty(data) ? string.Empty : data.Substring(0, 1);
        });
        RespondData<UILabel>("Container/ChatGuildPage/TopBar/GuildIcon/NameText", playerGuild, playerGuild.guildName.Name, (args) =>
        {
            string data = args.updateData.Value as string;
            args.target.text = data;
        });
        // Member list changes and level changes both recount, because the maximum depends on the
        // guild level config.
        RespondData<UILabel>("Container/ChatGuildPage/TopBar/TotalText", playerGuild, playerGuild.members.Name, (args) =>
        {
            UpdateMemberCount();
        });
        RespondData<UILabel>("Container/ChatGuildPage/TopBar/LevelText", playerGuild, playerGuild.lv.Name, (args) =>
        {
            args.target.text = playerGuild.lv.Value.ToString();
            UpdateMemberCount();
        });
        // After the list control rebuilds its rows from the new chat data, the table is
        // repositioned so the rows are laid out again.
        RespondData<GuildChatListControl>("Container/ChatGuildPage/ContentList", playerGuild, playerGuild.chatList.Name, (args) =>
        {
            var data = args.updateData.Value as System.Collections.Generic.List<IDataModule>;
            args.target.UpdateList(data);

            MGUtility.GetCompt<UITable>(gameObject, "Container/ChatGuildPage/ContentList").Reposition();
        });
        // An icon ID of 0 hides the icon sprite and leaves the name letter visible. For a known
        // ID, the atlas is loaded from "Atlas/" plus the configured atlas name before the sprite
        // name is set.
        RespondData<UISprite>("Container/ChatGuildPage/TopBar/GuildIcon/Icon", playerGuild, playerGuild.guildIconId.Name, (args) =>
        {
            // logo 默认为工会名称首字
            args.target.gameObject.SetActive(playerGuild.guildIconId.Value != 0);
            GuildIconData iconData;
            if (StaticData.ms_dicGuildIconConfig.TryGetValue(playerGuild.guildIconId.Value, out iconData))
            {
                args.target.atlas = GameDataManager.Instance.LoadObject<UIAtlas>(string.Format("Atlas/{0}", iconData.Atlas.Value));
                args.target.spriteName = iconData.Icon.Value;
            }
        });

        // Putting all four tabs in toggle group 50 makes them mutually exclusive, so turning one
        // on turns the others off.
        MGUtility.GetCompt<UIToggle>(gameObject, "Container/ChatGuildTab").group =
        MGUtility.GetCompt<UIToggle>(gameObject, "Container/CreateGuildTab").group =
        MGUtility.GetCompt<UIToggle>(gameObject, "Container/ShopGuildTab").group =
        MGUtility.GetCompt<UIToggle>(gameObject, "Container/QueryGuildTab").group = 50;
        // An empty guild name hides the chat tab, shows the create tab and selects the search tab.
        // A non-empty name shows and selects the chat tab, hides the create tab and leaves the
        // search tab visible but unselected.
        RespondData(playerGuild, playerGuild.guildName.Name, (args) =>
        {
            bool isEmptyGuild = string.IsNullOrEmpty(args.updateData.Value as string);
            {
                GameObject guildTabNormal = MGUtility.GetObj(gameObject, "Container/ChatGuildTab");
                guildTabNormal.SetActive(!isEmptyGuild);
                guildTabNormal.GetComponent<UIToggle>().Set(!isEmptyGuild);
            }

            {
                GameObject guildTabNormal = MGUtility.GetObj(gameObject, "Container/CreateGuildTab");
                guildTabNormal.SetActive(isEmptyGuild);
                guildTabNormal.GetComponent<UIToggle>().Set(false);
            }

            {
                GameObject guildTabNormal = MGUtility.GetObj(gameObject, "Container/QueryGuildTab");
                guildTabNormal.SetActive(true);
                guildTabNormal.GetComponent<UIToggle>().Set(isEmptyGuild);
            }

            // Only a real guild is watched and asked for boss info, using the current guildId.
            if (!isEmptyGuild)
            {
                NetSender.Instance.C2S_GUILD_WATCH(playerGuild.guildId.Value, null);
                NetSender.Instance.C2S_GUILD_BOSS_INFO(null);
            }
        });

        UISprite backBtn = MGUtility.GetCompt<UISprite>(gameObject, "BackBtnPanel/BackBtn");
        RespondButtonClick(backBtn.gameObject, (btn) =>
        {
            OnUIBack();
        });
        //公会Boss
        MGUtility.GetCompt<UIWidget>(gameObject, "Container/ChatGuildPage/BossFight").gameObject.SetActive(false);
        
        UIPanel panle_List = MGUtility.GetCompt<UIPanel>(gameObject, "Container/ChatGuildPage/ContentList");
        
        //boss信息
        RespondButtonClick("Container/ChatGuildPage/BossFight/Button_Info", (go) =>
        {
            UIManager.Instance.Popup("Prefab/UI/TemplateUI/GuildUI/TemplateGuildBossInfo", gameObject);
        });

        // Does nothing when the boss has 0 HP or when bossCount is beyond the number of PvE config
        // entries, so the chooser never opens in those cases.
        RespondButtonClick("Container/ChatGuildPage/BossFight/Button_Fight", (go) =>
        {
            if (guildBossInfoMdl.bossHp.Value == 0)
            {
                return;
            }
            //刷boss扣钱
            var count = StaticData.ms_dicGuildPveConfig.Count;

            if (guildBossInfoMdl.bossCount.Value > count)
            {
                return;
            }

            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.PVE_READY,
                (groupCardId) =>
                {
                    // Sets the battle type to BATTLE_PVP before the PvE start request. On success
                    // the boss info is fetched again so HP and count refresh.
                    BattleData.Instance.m_battleType = BATTLE_TYPE.BATTLE_PVP;
                    NetSender.Instance.C2S_GUILD_START_PVE(groupCardId, (err) =>
                    {
                        if (err == 0)
                        {
                            NetSender.Instance.C2S_GUILD_BOSS_INFO(null);
                        }
                    });
                });
        });

        //兑换道具
        var shopGuildTab = MGUtility.GetCompt<UIToggle>(gameObject, "Container/ShopGuildTab");
        // The shop list is rebuilt on every click of the shop tab, not once at start.
        RespondButtonClick("Container/ShopGuildTab", delegate(GameObject go)
            {
                ShowShopData();
            });
    }

    /// <summary>
    /// Public tab callback that clears the search results; it is not wired within this class.
    /// </summary>
    public void ChatGuildTabOnSelected()
    {
        guildSearchMdl.guilds.Value.Clear();
    }

    /// <summary>
    /// Rebuilds the guild shop grid. It clears the existing rows, then creates one row for each
    /// shown shop entry whose item is known and not already owned, then lays out the grid and
    /// updates the currency icon and count.
    /// </summary>
    public void ShowShopData()
    {
        GuildShopItemData itemInfo = null;
        GameObject g_HeroBuyUIPrefab = GameDataManager.Instance.LoadObject<GameObject>("Prefab/UI/TemplateUI/ShopUI/TemplateHeroBuyUI");
        UIGrid listGrid = MGUtility.GetCompt<UIGrid>(gameObject, "Container/ShopGuildPage/list/ItemGrid");

        for (int i = 0; i < listGrid.transform.childCount; i++)
        {
            GameObject g_HeroBuyUI = listGrid.transform.GetChild(i).gameObject;
            listGrid.RemoveChild(g_HeroBuyUI.transform);
            GameObject.Destroy(g_HeroBuyUI);
        }
        listGrid.repositionNow = true;
        // Walks shop config keys 1 through Count, so it relies on the keys being consecutive from
        // 1. Each row is named after its key.
        for (int loop = 1; loop <= StaticData.ms_dicGuildShopConfig.Count; loop++)
        {
            StaticData.ms_dicGuildShopConfig.TryGetValue(loop, out itemInfo);
            if (itemInfo.IsShow())
            {
                TemplateHeroBuyUI t_templateHeroBuyUI = ((GameObject)(GameObject.Instantiate(g_HeroBuyUIPrefab))).GetComponent<TemplateHeroBuyUI>();
                t_templateHeroBuyUI.gameObject.name = loop.ToString();
                t_templateHeroBuyUI.SetParentDepth(m_nDepth);

                //设置详情
                ItemInfo itemInfo2;
                StaticData.ms_itemInfoDic.TryGetValue(itemInfo.ItemID.Value, out itemInfo2);
                if (itemInfo2 == null)
                {
                    // This skip happens after Instantiate, so the created item is destroyed first.
                    GameObject.Destroy(t_templateHeroBuyUI.gameObject);
                    continue;
                }
                //排除已有装备
                if (itemInfo2.itemType == ItemInfo.ITEM_TYPE.EQUIP && Globals.Instance.m_Items.getItemNum(itemInfo2.nID) > 0)
                {
                    GameObject.Destroy(t_templateHeroBuyUI.gameObject);
                    continue;
                }
                //排除三命卡牌
                if (itemInfo2.contactitem < 100000 && itemInfo2.contactitem > 10000)
                {
                    CardInfo itemCardInfo;
                    StaticData.ms_cardConfigDic.TryGetValue(itemInfo2.contactitem, out itemCardInfo);
                    if (Globals.Instance.m_userCardGroupData.GetCardNum(itemCardInfo.nID) == (itemCardInfo.nRare > 3 ? 1 : 3))
                    {
                        GameObject.Destroy(t_templateHeroBuyUI.gameObject);
                        continue;
                    }
                }
                // After a successful purchase (error 0), the whole list is rebuilt, so newly owned
                // equipment or capped cards drop out.
                t_templateHeroBuyUI.SetGuildBuyInfo(itemInfo, itemInfo2, gameObject, (errCode) =>
                    {
                        if (errCode == 0)
                        {
                            ShowShopData();
                        }
                    });
                // The parent is set after the row is set up, and the local scale is reset to 1 so
                // the row is not resized by the grid's transform.
                t_templateHeroBuyUI.transform.parent = listGrid.transform;
                t_templateHeroBuyUI.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        listGrid.Reposition();
        //设置货币
        string strIconResource = StaticData.ms_itemInfoDic[711003].strIcon;
        MGUtility.ChangeAtlas(MGUtility.GetCompt<UISprite>(gameObject, "Container/ShopGuildPage/CoinIcon"), "CardBuild", strIconResource);
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ShopGuildPage/CoinIcon/Num").text = Globals.Instance.m_Items.getItemNum(711003).ToString();
    }

    /// <summary>
    /// Handler for SELECTED_ICON_VALUE. args[0] must be an int icon ID; a known ID shows the sprite
    /// and an unknown one hides it. Unlike the binding in OnSafeStart, it does not change the
    /// atlas.
    /// </summary>
    private void RefreshGuildIcon(object[] args)
    {
        int nGuildIconId = (int)args[0];
        UISprite icon = MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TopBar/GuildIcon/Icon");
        GuildIconData iconData;
        if (StaticData.ms_dicGuildIconConfig.TryGetValue(nGuildIconId, out iconData))
        {
            icon.gameObject.SetActive(true);
            icon.spriteName = iconData.Icon.Value;
        }
        else
        {
            icon.gameObject.SetActive(false);
        }
    }

    //刷新公会Boss数据
    private void ReflushBossData()
    {
        // A bossId of 0 or -1 means there is no active boss, so the panel stays as it was and
        // nothing is drawn.
        if (guildBossInfoMdl.bossId.Value == 0 || guildBossInfoMdl.bossId.Value == -1)
        {
            return;
        }
        LogMgr.Log("公会Boss 开启", LogType.Log);
        LogMgr.Log("bossId " + guildBossInfoMdl.bossId.Value, LogType.Log);
        LogMgr.Log("bossHp " + guildBossInfoMdl.bossHp.Value, LogType.Log);
        LogMgr.Log("bossCount " + guildBossInfoMdl.bossCount.Value, LogType.Log);
        UIPanel panle_List = MGUtility.GetCompt<UIPanel>(gameObject, "Container/ChatGuildPage/ContentList");
        
        MGUtility.GetCompt<UIWidget>(gameObject, "Container/ChatGuildPage/BossFight").gameObject.SetActive(true);
        // Moves the chat list's top anchor down by 400 so the newly shown boss panel does not
        // overlap it.
        panle_List.topAnchor.Set(panle_List.topAnchor.relative, -400);

        GuildBossInfoData bossCfg = null;
        StaticData.ms_dicGuildBossIdConfig.TryGetValue(guildBossInfoMdl.bossId.Value, out bossCfg);
        UITexture icon_boss = MGUtility.GetCompt<UITexture>(gameObject, "Container/ChatGuildPage/BossFight/BossIcon");
        // The boss texture is reloaded only when none is set or its name differs from the
        // configured picture, which avoids reloading on each refresh.
        if (icon_boss.mainTexture != null)
        {
            if (icon_boss.mainTexture.name != bossCfg.BossIdPIC.Value)
            {
                icon_boss.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>("Opening/PVE/" + bossCfg.BossIdPIC.Value);
            }
        }
        else
        {
            icon_boss.mainTexture = GameDataManager.Instance.LoadObject<Texture2D>("Opening/PVE/" + bossCfg.BossIdPIC.Value);
        }
        
        GuildBossPVEData cfg_pveData = null;
        GuildBossPVEData cfg_nextpveData = null;

        // The current count's PvE entry gives the contribution reward, and the next count's entry
        // gives the cost of the next fight.
        StaticData.ms_dicGuildPveConfig.TryGetValue(guildBossInfoMdl.bossCount.Value, out cfg_pveData);
        StaticData.ms_dicGuildPveConfig.TryGetValue(guildBossInfoMdl.bossCount.Value + 1, out cfg_nextpveData);

        if (guildBossInfoMdl.bossCount.Value == 0)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/MyContribute/Label_MyContrbute").text = "0";
        }
        else
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/MyContribute/Label_MyContrbute").text = cfg_pveData.RewardNum1.Value.ToString();
        }
        //刷怪花费
        if (guildBossInfoMdl.bossCount.Value == 0)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/Label_Cost").text = "0";
        }
        else if(cfg_nextpveData == null || cfg_nextpveData.Need1.Value == 0)
        {
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/Label_Cost").text = "0";
        }
        else
        {
            // Need1 of the next entry is used as the special icon type for the cost sprite, and
            // NeedNum1 as the amount. A missing next entry or Need1 of 0 shows a cost of 0.
            GameDefine.SpecialIconData specialIconData = GameDefine.GetSpecialIconData((GameDefine.SpecialIconType)cfg_nextpveData.Need1.Value);
            GameObject g_FlowersIcon = MGUtility.GetObj(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/flowers");
            MGUtility.ChangeAtlas(g_FlowersIcon, specialIconData.m_strAtlasName, specialIconData.m_strIconName);
            MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Button_Fight/Label_Cost").text = cfg_nextpveData.NeedNum1.Value.ToString();
        }
        
        //设置公会hp
        MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/Label_HP").text = guildBossInfoMdl.bossHp.Value + "/" + bossCfg.BossHp.Value;
        LogMgr.Log("guildBossIdConfig.BossHp.Value " + bossCfg.BossHp.Value, LogType.Log);
        // The slider fill is current HP over configured max HP, for example 250 / 1000 gives 0.25.
        // The cast to float keeps integer division from rounding it to 0.
        MGUtility.GetCompt<UISlider>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/HP").value = guildBossInfoMdl.bossHp.Value / (float)bossCfg.BossHp.Value;
        //如果该boss被打死
        if (guildBossInfoMdl.bossHp.Value == 0)
        {
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/FightStatus/Sprite_FightIsOpen/").spriteName = "bossjieshu";
        }
        else
        {
            MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/BossFight/Chrome/FightStatus/Sprite_FightIsOpen/").spriteName = "taofakaishi";
        }
    }

    /// <summary>
    /// 修改成与服务器时间同步
    /// </summary>
    private IEnumerator UpdateTradeCD()
    {
        // Updates the trade cooldown label each frame from server time until the cooldown ends. It
        // then unlocks the trade button, asks for held items back if any remain, and stops.
        var nRemainTime = 0;
        // The end time is fixed once at start, so a later change of selfTradeStartTime does not
        // move this countdown; the binding starts a new one instead.
        var _cd = playerGuild.selfTradeStartTime.Value + tradeCD;
        while (true)
        {
            // Remaining time is end minus now, capped at the end value itself. For example, end
            // 1600 and now 1300 give 300, which renders as 0 hours, 5 minutes, 0 seconds with
            // message 815.
            nRemainTime = (_cd - TimeMgr.CurrentTime) > _cd ? _cd : (_cd - TimeMgr.CurrentTime);
            if (nRemainTime > 0)
            {
                TimeSpan time = new TimeSpan(0, 0, nRemainTime);
                // Hours come from TotalHours rather than Hours, so a cooldown over a day still
                // shows its full hour count, for example 26 and not 2.
                int hours = Mathf.FloorToInt(Convert.ToSingle(time.TotalHours));
                MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeCDLabel").text = string.Format(MessageManager.Instance.GetMessageInfo(815),
                                                                                                       hours, time.Minutes, time.Seconds);
            }
            else
            {
                MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TradeCDLabel").text = string.Empty;
                MGUtility.GetCompt<UISprite>(gameObject, "Container/ChatGuildPage/TradeButton").Gray = false;
                MGUtility.GetCompt<UIButton>(gameObject, "Container/ChatGuildPage/TradeButton").enabled = true;

                // 发送拿回物命令
                if (playerGuild.selfTradeRemainCout.Value > 0)
                {
                    NetSender.Instance.C2S_GUILD_CANCEL_CHANGE_SOUL(null);
                }

                yield break;
            }
            // Yielding null resumes on the next frame, so the label refreshes once per frame.
            yield return null;
        }


    }

    /// <summary>
    /// 响应关闭 or Push进来
    /// </summary>
    public override void ReInit()
    {
        // Both scrolling lists are kept one depth above the layout each time it is reopened or
        // pushed, so they draw over the layout's base panel.
        var query_panel = MGUtility.GetCompt<UIPanel>(gameObject, "Container/QueryGuildPage/ContentList");
        query_panel.depth = m_nDepth + 1;

        var chat_panel = MGUtility.GetCompt<UIPanel>(gameObject, "Container/ChatGuildPage/ContentList");
        chat_panel.depth = m_nDepth + 1;
    }

    /// <summary>
    /// Writes "count/max". The maximum comes from the global member cap unless the current level
    /// has a config entry, whose Member value replaces it. For example, 12 members at a level
    /// allowing 30 shows "12/30"; a null member list counts as 0.
    /// </summary>
    private void UpdateMemberCount()
    {
        UILabel countLabel = MGUtility.GetCompt<UILabel>(gameObject, "Container/ChatGuildPage/TopBar/TotalText");
        if (countLabel == null)
        {
            return;
        }
        var count = playerGuild.members.Value == null ? 0 : playerGuild.members.Value.Count;
        int maxCount = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_MEMBER_MAX);
        GuildLevelConfig lvConfig = null;
        StaticData.ms_dicGuildLevelConfig.TryGetValue(playerGuild.lv.Value, out lvConfig);
        if (lvConfig != null)
        {
            maxCount = lvConfig.Member;
        }
        countLabel.text = string.Format("{0}/{1}", count, maxCount);
    }

    /// <summary>
    /// Each of these input properties reads the live widget and trims it, so leading and trailing
    /// spaces never reach the checks or requests.
    /// </summary>
    private string chatContent
    {
        get
        {
            return MGUtility.GetCompt<UIInput>(gameObject, "Container/ChatGuildPage/HiddenInput").value.Trim();
        }
    }

    private string searchContent
    {
        get
        {
            return MGUtility.GetCompt<UIInput>(gameObject, "Container/QueryGuildPage/TopBar/GuildName/InputField").value.Trim();
        }
    }

    private string guildNameContent
    {
        get
        {
            return MGUtility.GetCompt<UIInput>(gameObject, "Container/CreateGuildPage/CreateWidget/NameInput").value.Trim();
        }
    }

    private string guildQQContent
    {
        get
        {
            string qqText = MGUtility.GetCompt<UIInput>(gameObject, "Container/CreateGuildPage/CreateWidget/QQInput").value.Trim();
            return qqText;
        }
    }

    /// <summary>
    /// Read from global config on every access, so the countdown and the trade binding always use
    /// the current configured cooldown length.
    /// </summary>
    private int tradeCD
    {
        get
        {
            return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GUILD_TRADE_CD);
        }
    }

    /// <summary>
    /// Data container for the create form; changes to guildName notify bindings registered on this
    /// module, such as the icon placeholder.
    /// </summary>
    private class GuildCreateModule : DataContainer
    {
        public StrDataHandler guildName;
        public NumDataHandler<int> guildConsume;
    }
}
