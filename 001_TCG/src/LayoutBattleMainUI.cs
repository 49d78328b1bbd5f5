/*
 * Runs the battle screen's heads-up display: health and mana labels, round number, start and
 * roll-back buttons, hero portraits, talk bubbles, the layout countdown and the win/lose ending.
 * OnSafeAwake looks up every child object by path, binds click and press handlers, then calls
 * RegInit to subscribe 28 EventManager handlers, and OnSafeDestroy removes the same 28. Most
 * handlers start a coroutine that steps animators, Spine animations and sounds with fixed waits
 * and then raises a follow-up event so the battle flow can go on. Update polls two animators and
 * turns the end of the centre and VS animations into events, using flags that other methods set.
 * The ending runs OnShowGameEndUI, then OnShowBattleEnd, GameEndUI, CloseGameEnd and finally
 * BattleSettlement, which raises UI_BATTLEMAINUI_ENDOVER.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static GameEvent;
using EventType = GameEvent.EventType;

public class LayoutBattleMainUI : UIBase {
    [System.Serializable]
    public class Fields {
        
    }

    /// <summary>
    ///  是否是否已经走完战斗结算阶段，或是否需要完全退出战斗
    /// </summary>
    public static bool bIsShowBattleEnd = false;	

    #region 变量
    /// <summary>
    /// Serialized instance of the empty Fields class; no code in this class reads it.
    /// </summary>
    public Fields fields = new Fields();
    #endregion

    #region 消息相关的模块
    
    /// <summary>
    /// 初始化消息相关内容
    /// </summary>
    private void RegInit() {
        // Every handler registered here has a matching UnRegisterEvent in OnSafeDestroy, so a new
        // subscription needs a matching removal there too. RegInit runs at the end of OnSafeAwake,
        // after the fields these handlers use have been looked up.
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOWATT, OnShowAttribute);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_PLAY_VS, OnShowVS);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD, OnShowStartArrCard);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_REFRESHALLATT, OnRefreshAllAtt);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOWROUND,OnShowRound);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOWALLICON, OnShowAllIcon);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_CLOSEALLICON, OnCloseAllIcon);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, OnShowGameEndUI);
        EventManager.RegisterEvent(EventType.BATTLE_START_EMBATTLE, OnSendPourTime);
        EventManager.RegisterEvent(EventType.BATTLE_PLAY_RECORD_EMBATTLE, OnShowBattleRound);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN, OnHideStartCard);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOWSTRATEGY,OnShowStrategy);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE,OnShowIsChose);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE,OnShowHurtPreformance);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE,OnHideHurtPromance);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, OnShowDiePromance);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM,OnShowCardNum);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, OnShowChangeIcon);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_UPDATE_MP, OnShowAddMagicBall);
        EventManager.RegisterEvent(EventType.BATTLE_EVENT_BOSS_TALK, OnShowTalkUI);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_BATTLE_SAY, OnRefreshEnemySay);
        EventManager.RegisterEvent(EventType.BATTLE_ENEMY_CHANGE_CARD, OnCloseEnemyChangeCard);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, OnRollBackBtnChange);
        EventManager.RegisterEvent(EventType.BATTLE_RECONNECT,OnReConnect);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_HIDE_STARTBATTLE_BTN, OnHideStartBattleBtn);
        EventManager.RegisterEvent(EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN, OnShowStartBattleBtn);
        EventManager.RegisterEvent(EventType.TRIGGER_ANIMATION_EVENT, TriggerCountDownAnimationComplete);
        EventManager.RegisterEvent(EventType.SHOW_START_BATTLE_EFFECT, ShowStartBattleEffect);	

    }



    #endregion

    #region 私有方法

    /// <summary>
    /// Spine event callback for the player's portrait frame. ShowAllIcon attaches it after first
    /// detaching it, so it is subscribed only once. It acts only while the "kz1" animation is set.
    /// </summary>
    private void SelfSpineShowEvent(Spine.AnimationState state,int trackIndex,Spine.Event eve)
    {
        if(spineSelf.GetComponent<SkeletonAnimation>().AnimationName == "kz1")
        {
            // "event1" during "kz1" starts the portrait Animator and passes State 0 to
            // PlaySFXWithAnim. This ties the frame's entry animation to a point in the Spine
            // timeline. The other event names are matched but do nothing.
            if (eve.Data.Name == "event1")
            {
                m_aniSelfSpine.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 0);

            }
            if (eve.Data.Name == "event2")
            {
            }
            if (eve.Data.Name == "event3")
            {
            }
        }
    }

    /// <summary>
    /// Enemy counterpart of SelfSpineShowEvent. It acts only while the enemy frame plays "tk1", and
    /// on "event1" it starts m_aniEnemySpine with State 0.
    /// </summary>
    private void EnemySpineShowEvent(Spine.AnimationState state,int trackIndex,Spine.Event eve)
    {
        if(spineEnemy.GetComponent<SkeletonAnimation>().AnimationName == "tk1")
        {
            if (eve.Data.Name == "event1")
            {
                m_aniEnemySpine.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "State", 0);

            }
            if (eve.Data.Name == "event2")
            {
            }
            if (eve.Data.Name == "event3")
            {
            }
            if (eve.Data.Name == "event4")
            {
            }
        }
    }

    #endregion

    #region 事件响应
    /// <summary>
    /// 提交给服务器弃牌事件，弃牌之前显示的头像变化，然后服务端返回弃牌事件
    /// </summary>
    private void OnRollBack(GameObject obj)
    {
        // Sends the current big round number with the roll-back request. The button is hidden and
        // BATTLE_ROLL_BACK is raised only when the callback reports error code 0; on any other
        // code the button stays visible and nothing is raised.
        Singleton<NetSender>.Instance.C2S_BATTLE_ROLL_BACK(BattleData.Instance.m_nBigRound, (int errCode) =>
        {
            if (errCode == 0)
            {
                objRollBackBtn.SetActive(false);
                EventManager.SendEvent(EventType.BATTLE_ROLL_BACK);
            }
        });
    }

    /// <summary>
    /// 设置按钮点击响应
    /// </summary>
    private void OnClickSet(GameObject obj)
    {        
        ModuleGIMainMenu.Instance.OnPushSet();                       
    }

    private void OnClickFriends(GameObject obj)
    {
    }

    /// <summary>
    /// 开始战斗点击响应
    /// </summary>
    private void OnClickStartBattle(GameObject obj)
    {
        // The teaching system is told about every click first, even when the click is then handled
        // by a teaching step or returns early.
        EventManager.SendEvent(EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.BTN_BATTLE_START_CLICK);

        //判断是否有教学，若有教学，监测教学，直接跳出
        if (BattleMain.m_bIsHaveTeach == true && Singleton<TeachManager>.Instance.CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK,
            MainTeachInfo.TRIGGER_TYPE.NONE))
        {
            // When a teaching step is waiting on a button click, that step takes the click, and
            // the battle is not locked or submitted.
            Singleton<TeachManager>.Instance.CheckTriggerBattleTeach();
            return;
        }

        // Hand cards get their state updated with true before the teaching checks below, so this
        // happens even when the teaching early return below is taken.
        EventManager.SendEvent(EventType.BATTLE_UPDATE_HANDSCARD_STATE, new object[] { true });

        //在教学的情况下需要特殊判断
        if (BattleMain.m_bIsHaveTeach == true && 
            BattleData.Instance.m_battleEnterInfo != null &&
            BattleData.Instance.m_battleEnterInfo.nType == 1 &&
            BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)
        {
            // In a teaching battle whose enter info has nType 1, a click while a target is being
            // selected only updates the hand state. The status stays BAT_STA_EMBATTLE_SEL_TARGET
            // and nothing is sent.
            return;
        }


        // Roll-back is no longer possible once the layout is submitted, so its button is hidden
        // before the status changes to locked.
        objRollBackBtn.SetActive(false);
        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_SEL_TARGET)  // 如果已选取目标 ，不判断卡牌的数量
        {
            EventManager.SendEvent(EventType.BATTLE_READY_EMBATTLE_SEL_TARGET, null);
        }

        // The status must become BAT_STA_EMBATTLE_LOCK only after the SEL_TARGET check above,
        // because that check reads the old status. Cards still being dragged are cleared so none
        // lands after the lock.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE_LOCK;
        EffectManager.Inatance.CleanAllMoveCard();
        // The coroutine animates the button out and, after 1.2 seconds, raises
        // BATTLE_REQ_EMBATTLE_END. This method is also reached with a null object from
        // TriggerCountDownAnimationComplete when the countdown ends.
        StartCoroutine(OnClickStartBattleBtn());
    }

    

    /// <summary>
    /// 结算点击响应
    /// </summary>
    private void OnClickFinish(GameObject obj)
    {
        // Closes the card-arrangement panel and clears all four change-card markers before the
        // top-centre animation starts.
        EventManager.SendEvent(EventType.UI_BATTLEMAINUI_CLOSESTARTARRCARD);

        for (int nIndex = 0; nIndex < m_listIsChoseCard.Count; nIndex++)
        {
            m_listIsChoseCard[nIndex].SetActive(false);
        }

        // The waiting tip with message 4 is shown only for an enemy whose net id is not a key of
        // StaticData.ms_dicEnterInfo, and only while the "battle start" show is not running
        // (m_isShowBattleRound). The same test appears wherever the waiting tip is shown.
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) && !m_isShowBattleRound)
        {
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(4);
            m_objTemplateWaitTip.SetActive(true);
        }
        StartCoroutine(StartCardClose());
    }

    /// <summary>
    /// 点击战斗结束，关闭UI界面
    /// </summary>
    private void OnCloseGameEnd(GameObject obj)
    {
        // Bound to the end-screen background sprBg. A click settles at once only when winorlose is
        // not 1. With winorlose 1 the click does nothing, and settlement comes from the timer in
        // GameEndUI and CloseGameEnd.
        if (winorlose != 1)
        {
            BattleSettlement();
        }
    }

    private void BattleSettlement()
    {
        // Stops the layout countdown timer so OnShowPourTime cannot fire after the battle has
        // ended.
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        // Finds the end animation by the name GameEndUI gave it, "TemplateBattleEndAni"; changing
        // either name breaks this lookup. When it is missing, only the hide step is skipped.
        GameObject battleend = MGUtility.GetObj(m_obj, "TemplateBattleEndAni");
        if (battleend != null)
        {
            battleend.SetActive(false);
        }

        // Raising ENDOVER is the last step of the end sequence. It can be reached from a click in
        // OnCloseGameEnd or from the timer in CloseGameEnd.
        EventManager.SendEvent(EventType.UI_BATTLEMAINUI_ENDOVER);
    }
    
    private void OnClickEnemyIcon(GameObject obj)
    {
    }

    /// <summary>
    /// 玩家头像点击响应
    /// </summary>
    private void OnClickSelfIcon(GameObject obj)
    {
        // Quick chat is only for player battles; in PVE the click only logs a message and returns.
        if (BattleData.Instance.m_battleType == BATTLE_TYPE.BATTLE_PVE)
        {
            Debug.Log("这是PVE，怎么可能会有人跟你聊天,二货，哈哈哈哈！！！");
            return;
        }

        // Six chat slots; m_objSelfSayPos and m_listHeroTextMenu were both filled with six entries
        // in OnSafeAwake. The first click creates each bubble; later clicks toggle each slot's
        // visibility.
        for (int nCount = 0; nCount < 6; nCount++)
        {
            if (m_objSelfTalkText[nCount] == null)
            {
                // Each bubble is placed under its slot anchor with unit scale and zero local
                // position. Its text comes from messages 500 to 505 in order.
                m_objSelfTalkText[nCount] = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
                
                TemplateTalkUI templateTalk = m_objSelfTalkText[nCount].GetComponent<TemplateTalkUI>();

                m_objSelfTalkText[nCount].transform.parent = m_objSelfSayPos[nCount].transform;
                m_objSelfTalkText[nCount].transform.localScale = new Vector3(1f, 1f, 1f);
                m_objSelfTalkText[nCount].transform.localPosition = new Vector3(0f, 0f, 0f);

                // Slots 0 to 2 pass 0 and slots 3 to 5 pass 1 as the second argument of
                // SetTalkText. The slot index is passed as the text id that OnClickHeroText later
                // reads back.
                if (nCount < 3)
                {
                    templateTalk.SetTalkText(m_listHeroTextMenu[nCount], 0, nCount);
                }
                else
                {
                    templateTalk.SetTalkText(m_listHeroTextMenu[nCount], 1, nCount);
                }
            }
            else if (m_objSelfTalkText[nCount] != null && !m_objSelfTalkText[nCount].activeSelf)
            {
                m_objSelfTalkText[nCount].SetActive(true);
            }
            else if (m_objSelfTalkText[nCount] != null && m_objSelfTalkText[nCount].activeSelf)
            {
                m_objSelfTalkText[nCount].SetActive(false);
            }

            // While this player's own sent bubble (m_objSelfText) still exists, every option frame
            // is grayed and its collider turned off, so no second line can be sent. HideEnemyText
            // turns them back on once that bubble is destroyed.
            if (m_objSelfText != null)
            {
                
                BoxCollider boxcollider = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[nCount],"MainWidget/TalkFram");
                if (boxcollider != null)
                {
                    boxcollider.enabled = false;
                }

                UISprite uiSprite = MGUtility.GetCompt<UISprite>(m_objSelfTalkText[nCount],"MainWidget/TalkFram");
                uiSprite.Gray = true;
            }
            else
            {
                BoxCollider boxcollider = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[nCount], "MainWidget/TalkFram");
                if (boxcollider != null)
                {
                    boxcollider.enabled = true;
                }
            }

            // The frame's click is reassigned on every pass, so OnClickHeroText is bound whether
            // the slot was just created or only toggled.
            GameObject talkFrame = MGUtility.GetObj(m_objSelfTalkText[nCount], "MainWidget/TalkFram");
            if (talkFrame != null)
            {
                UIEventListener.Get(talkFrame).onClick = OnClickHeroText;
            }
        }
    }

    /// <summary>
    /// 点击对话框时执行的命令，显示自己的聊天消息
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickHeroText(GameObject obj)
    {
        // HideSelfText with a zero delay hides all six option bubbles after a zero-second wait,
        // not on this same line.
        StartCoroutine(HideSelfText(0f));
        HeroInfo heroInfo = null;
        // The sent line is looked up in the HeroInfo of the player's own job. With no entry in
        // ms_heroDic nothing is shown, no voice is played and nothing is sent to the server.
        StaticData.ms_heroDic.TryGetValue(BattleData.Instance.m_heroData.m_nJob, out heroInfo);
        if (heroInfo != null)
        {           
            // The clicked object is the TalkFram frame. Its parent's parent is the bubble root,
            // whose TemplateTalkUI carries the text id set in OnClickSelfIcon.
            TemplateTalkUI talk = obj.transform.parent.parent.GetComponent<TemplateTalkUI>();

            m_objSelfText = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
            UISprite spr = MGUtility.GetCompt<UISprite>(m_objSelfText, "MainWidget/TalkFram");
            UILabel lab = MGUtility.GetCompt<UILabel>(m_objSelfText, "MainWidget/TalkLab");
            // intSelfDic[0] is 2, cast to TALKUI_DEFLECTION and used by TalkUIPosition as the
            // sprite flip. Grid 0 maps through strSelfTalk to anchor "20".
            GameDefine.TALKUI_DEFLECTION type = (GameDefine.TALKUI_DEFLECTION)intSelfDic[0];
            spr = TalkUIPosition(spr, true, 0, type, "0");
            string strContant = string.Empty;
            strContant = MultiLanguageMgr.Instance.GetStr(heroInfo.m_listStrHeroText[talk.m_nTextId]);
            lab.text = strContant;
            
            UIWidget sprWidget = spr.GetComponent<UIWidget>();
            UIWidget labwidget = lab.GetComponent<UIWidget>();
            // Own sent lines use a fixed 262 by 173 frame and font size 30. Enemy lines in
            // OnRefreshEnemySay get a 362 wide frame whose height follows the label.
            lab.fontSize = 30;
            sprWidget.height = 173;
            sprWidget.width = 262;
            // The voice clip name is the job, "_BatTalk" and the text id; for example job 3 and id
            // 2 give "3_BatTalk2". The same id goes to the server with CS_BATTLE_SAY.
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatTalk" + talk.m_nTextId);
            Singleton<NetSender>.Instance.CS_BATTLE_SAY(talk.m_nTextId);
            // The sent bubble is destroyed after 3 seconds. That coroutine then re-enables the
            // option frames.
            StartCoroutine(HideEnemyText(m_objSelfText));
        }
    }

    /// <summary>
    /// 敌方生命按下UI显示
    /// </summary>
    private void OnPressEnemyLife(GameObject obj, bool state)
    {
        // Press shows the tip and release hides it. The text is message 1 filled with the enemy's
        // current HP, anchored below the control.
        if (state)
        {
            string strTips = MessageManager.Instance.GetMessageInfo(1, BattleData.Instance.m_enemyData.m_nCurHp.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 敌方魔法按下UI显示
    /// </summary>
    private void OnPressEnemyMagic(GameObject obj, bool state)
    {
        if (state)
        {
            // A negative max mana is shown as 0; for example -1 gives the text "0". The same clamp
            // is used in every mana tip and in AttShow.
            int nMaxMana = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
            string strTips = MessageManager.Instance.GetMessageInfo(2, nMaxMana.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 玩家生命按下UI显示
    /// </summary>
    private void OnPressSelfLife(GameObject obj, bool state)
    {
        if (state)
        {
            string strTips = MessageManager.Instance.GetMessageInfo(1, BattleData.Instance.m_heroData.m_nCurHp.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.RIGHT);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 敌方卡牌按下UI显示
    /// </summary>
    private void OnPressEnemyCardBag(GameObject obj, bool state)
    {
        if (state)
        {
            // Message 3 filled with the enemy's inventory card count. Both the top-right card bag
            // and the portrait card bag use this handler.
            string strTips = MessageManager.Instance.GetMessageInfo(3, BattleData.Instance.m_enemyData.m_nInventoryCardNum.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 玩家卡牌按下UI显示
    /// </summary>
    private void OnPressSelfCardBag(GameObject obj, bool state)
    {
        if (state)
        {
            string strTips = MessageManager.Instance.GetMessageInfo(3, BattleData.Instance.m_heroData.m_nInventoryCardNum.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.LEFT);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 玩家魔法按下UI显示
    /// </summary>
    private void OnPressSelfMagic(GameObject obj, bool state)
    {
        if (state)
        {
            // The player's mana tip is anchored above its control, while the enemy mana tips are
            // anchored below.
            int nMaxMana = BattleData.Instance.m_heroData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_heroData.m_nMaxMana;
            string strTips = MessageManager.Instance.GetMessageInfo(2, nMaxMana.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.TOP);            
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 玩家生命按下UI显示
    /// </summary>
    private void OnSpnPressSelfLife(GameObject obj, bool state)
    {
        if (state)
        {
            string strTips = MessageManager.Instance.GetMessageInfo(1, BattleData.Instance.m_heroData.m_nCurHp.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.TOP);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 敌方魔法按下UI显示
    /// </summary>
    private void OnSpnPressEnemyMagic(GameObject obj, bool state)
    {
        if (state)
        {
            int nMaxMana = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
            string strTips = MessageManager.Instance.GetMessageInfo(2, nMaxMana.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    /// <summary>
    /// 敌方生命按下UI显示
    /// </summary>
    private void OnSpnPressEnemyLife(GameObject obj, bool state)
    {
        if (state)
        {
            string strTips = MessageManager.Instance.GetMessageInfo(1, BattleData.Instance.m_enemyData.m_nCurHp.ToString());
            TipsManager.Instance.Show(strTips, obj, TipsManager.TIPS_ANCHOR_TYPE.BOTTOM);
        }
        else
        {
            TipsManager.Instance.Hide();
        }
    }

    private void OnReConnect(object[] args)
    {
        // A reconnect skips the opening VS panel and hides it at once.
        MGUtility.GetObj(m_obj, "VSSelf").SetActive(false);

        // Clearing m_baniBattleMainEnd keeps Update from raising UI_BATTLEMAINUI_PLAY_VS_END for a
        // VS animation that never played in this session.
        m_baniBattleMainEnd = false;
        m_aniBattleMain.enabled = false;
        // Both the label refresh and the count-up animation in AttShow are run again, because the
        // opening sequence that normally fills them was skipped.
        OnRefreshAllAtt(null);
        OnShowAttribute(null);

        m_labSelfMagicNum.enabled = true;
        // During dealing, the waiting tip shows message 4.
        if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_DEAL)
        {
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(4);
            m_objTemplateWaitTip.SetActive(true);
        }
        else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_EMBATTLE)
        {
            // During layout, if this player has not finished laying out, the start button is
            // brought in with State 0 and made clickable. If they have finished and the enemy is
            // not in ms_dicEnterInfo, message 5 is shown while waiting.
            if (!BattleData.Instance.m_bIsLayoutEnd)
            {
                m_aniCenterRight.enabled = true;
                Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0);
                startBattleBtn.GetComponent<BoxCollider>().enabled = true;
            }
            else if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
            {
                MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(5);
                m_objTemplateWaitTip.SetActive(true);
            }
            // Roll-back is offered again only when recorded layout moves exist and the layout is
            // not finished. UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN loops back to
            // OnShowStartBattleBtn in this class.
            if (BattleData.Instance.m_listReCoCardEmbattleRecord != null &&
                BattleData.Instance.m_listReCoCardEmbattleRecord.Count > 0 &&
                !BattleData.Instance.m_bIsLayoutEnd)
            {
                objRollBackBtn.SetActive(true);
                EventManager.SendEvent(EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN);
            }
        }
        else if (BattleData.Instance.m_battleStatus == GameDefine.BATTLE_STATUS.BAT_STA_PLAY_RECORD)
        {
            // While a record is being played back, the waiting tip shows message 6.
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(6);
            m_objTemplateWaitTip.SetActive(true);
        }
    }

    #endregion

    #region 重写方法

    /// <summary>
    /// Resource paths for GameDataManager.LoadObject, and child paths inside this UI.
    /// TALK_UI_POSITION_PATH is joined with an anchor name from strSelfTalk or strEnemyTalk.
    /// </summary>
    private const string BATTLEEND_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplateBattleEndAni";
    private const string LEVELUP_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplateLevelUpWindow";
    private const string TALK_UI_PATH = "Prefab/UI/TemplateUI/TalkUI/TemplateTalkUI";
    private const string TALK_UI_POSITION_PATH = "TemplateTalkAreaUI/MainWidget/";
    private const string ROUNDLABFRONT = "Round ";
    private const string ROUNDLABBEHIND = "";
    private const string WAITTIPPATH = "Prefab/UI/TemplateUI/TemplateWaitTip";
    private const string HERO_ENEMY_SAY_BG = "0";

    /// <summary>
    /// One anchor and one lazily created bubble per quick-chat slot. Both arrays have six entries
    /// and are indexed together.
    /// </summary>
    private GameObject[] m_objSelfSayPos = new GameObject[6];
    private GameObject[] m_objSelfTalkText = new GameObject[6];
    /// <summary>
    /// Change-card markers, indexed 0 to 3 in the order OnSafeAwake adds ChangeCard0 to
    /// ChangeCard3. OnShowIsChose's index argument refers to this order.
    /// </summary>
    private List<GameObject> m_listIsChoseCard = new List<GameObject>();
    /// <summary>
    /// Quick-chat option texts, filled with messages 500 to 505 in OnSafeAwake.
    /// </summary>
    private List<string> m_listHeroTextMenu = new List<string>();
    private GameObject setBtn;
    private GameObject friendsBtn;
    private GameObject startBattleBtn;
    private GameObject finishBtn;
    private GameObject enemyLifeBtn;
    private GameObject enemyMagicBtn;
    private GameObject selfLifeBtn;
    private GameObject selfMagicBtn;
    private GameObject m_objTopRight;
    private GameObject objRollBackBtn;
    private GameObject tipsObj;
    private GameObject enemyCardBag;
    private GameObject selfCardBg;
    private GameObject selfLifeAndMdt;
    private GameObject enemyTk;
    private GameObject mdt_Right;
    private GameObject spEnemyIcon;
    private GameObject spineEnemy;
    private GameObject spineSelf;
    private GameObject spEnemyCardBag;
    private GameObject spSelfMagicBtn;
    private GameObject spSelfIcon;
    private GameObject winUIObj;
    private GameObject loseUIObj;
    private GameObject blackBG;
    private GameObject setBlackBG;
    private GameObject sprBg;
    private GameObject setPourTime;
    private GameObject battleBtnEffect;
    private GameObject m_objBattleRound;
    private GameObject m_spnStrategyEffect;
    private GameObject m_spnEnemyMagicBg;
    private GameObject m_spnEnemyLifeBg;
    private GameObject m_spnSelfLifeBg;
    private GameObject m_objTextBG;
    private GameObject m_setObjTextBG;
    private GameObject m_objTemplateWaitTip;
    private GameObject m_objSelfSay;
    private GameObject m_objSelfClick;
    private GameObject m_objSelfText;
    private GameObject m_objEnemyText;
    private GameObject m_obj;
    private GameObject m_spnPourTime;

    private SkeletonAnimation m_spnSelfAddMp;
    private SkeletonAnimation m_spnEnemyAddMp;

    private Animator m_aniTopRight;
    private Animator m_aniBottomLeft;
    private Animator m_aniBottomRight;    
    private Animator m_aniSelfSpine;
    private Animator m_aniEnemySpine;
    private Animator m_aniEneryBall;
    private Animator m_aniCenterRight;
    private Animator m_aniCenter;
    private Animator m_aniTopCenter;
    private Animator m_aniBottomCenter;
    private Animator m_aniBlackMask;
    private Animator m_aniBattleMain;
    private Animator m_aniTalkUI;
    private Animator m_aniEnemyCardNum;

    private GameObject topCardsParent; //上方的卡牌的父对象

    /// <summary>
    /// Parallel tables indexed by a talk grid from 0 to 7. The string array names the anchor under
    /// TALK_UI_POSITION_PATH and, parsed as an integer, the State passed in ShowTalkUI. The int
    /// array entry is cast to TALKUI_DEFLECTION as the sprite flip; for example grid 3 for self
    /// gives anchor "03" and flip value 1.
    /// </summary>
    private string[] strSelfTalk = { "20", "01", "02", "03", "04", "05", "06", "07" };
    private int[] intSelfDic = { 2, 0, 0, 1, 0, 0, 1, 3 };
    private string[] strEnemyTalk = { "21", "11", "12", "13", "14", "15", "16", "17" };
    private int[] intEnemyDic = { 0, 0, 0, 1, 0, 0, 1, 3 };

    private StartShow m_StartShowSelf;
    private StartShow m_StartShowEnemy;

    private ShowIcon m_ShowIconSelf;
    private ShowIcon m_ShowIconEnemy;

    //新加组件
    private UILabel roundNum;           //Center > TopRight内的RoundNum
    private UILabel bottomRoundNum;     //Center里面的回合数
    private UILabel enemyLifeNum;       //左上角敌方生命
    private UILabel enemyMagicNum;      //左上角敌方魔法
    private UILabel selfLifeNum;        //右下角主角生命
    private UILabel m_spnSelfMagicNum;  //主角魔法头像边上的数值
    private UILabel m_labEnemyName;     //敌方名称
    private UILabel m_labSelfName;      //主角名称
    private UILabel m_labSelfMagicNum;  //主角魔法扣弃牌区显示
    private UISprite eneryBall;
    private UISprite m_sprRoundBg;      //回合数背景

    private UILabel m_spnEnemyMagicNum; //敌方头像上的数值
    private UILabel m_spnEnemyLifeNum;  //敌方头像上的数值   
    private UILabel m_spnSelfLifeNum;   //主角头像上的数值

    private UITexture m_sprSelfFaceIcon;    //主角表情
    private UITexture m_sprEnemyFaceIcon;   //敌方表情

    /// <summary>
    /// True while ShowTalkUI is draining m_queueTalkData. It keeps OnShowTalkUI from starting a
    /// second drain.
    /// </summary>
    private bool m_bIsProcessBattleTalk = false;
    private int m_nlastselfMagicCurNum = 0;
    private int m_nlastselfMagicMaxNum = 0;
    /// <summary>
    /// Battle result taken from args[0] in OnShowGameEndUI: 1 takes the win branches and 0 the lose
    /// branches. It stays 0 until the end of the battle.
    /// </summary>
    private int winorlose = 0;
    private bool m_baniCenterCompleted = false;
    private bool m_bIconEnd = false;
    /// <summary>
    /// Set by OnShowVS and polled by Update; cleared by Update once the VS animation finishes, or
    /// by OnReConnect.
    /// </summary>
    private bool m_baniBattleMainEnd = false;
    /// <summary>
    /// True from OnShowBattleRound until ShowBattleRound finishes. While it is set, no waiting tip
    /// is shown.
    /// </summary>
    private bool m_isShowBattleRound = false;
    private bool m_isWinOrLose = false;
    /// <summary>
    /// Set in OnSafeAwake when the enemy is in ms_dicEnterInfo. While set, OnShowGameEndUI skips
    /// the enemy's death show on a win.
    /// </summary>
    private bool m_isHideIcon = false;
    private bool m_isShowIcon = false;

    Vector3 vec1 = new Vector3();
    Vector3 vec2 = new Vector3();
    Vector3 vec3 = new Vector3();
    Vector3 vec4 = new Vector3();
    Vector3 vec5 = new Vector3();
    Vector3 vec6 = new Vector3();

    /// <summary>
    /// Talk lines waiting to be shown one at a time by ShowTalkUI. OnShowTalkUI enqueues them.
    /// </summary>
    private Queue<BatTalkData> m_queueTalkData = new Queue<BatTalkData>();

    /// <summary>
    /// 构造函数
    /// </summary>
    public LayoutBattleMainUI()
        : base(UIDefine.LAYOUT_TYPE.LayoutBattleMainUI, UIDefine.UI_DEPTH.LAYOUT)
    {

    }

    /// <summary>
    /// 初始化，只会执行一次
    /// </summary>
    protected override void OnSafeAwake()
    {
        // Localized button labels are set before anything else, since the label lookups go
        // directly through gameObject.
        BattleMainLanguageLabelSet();
        // The static flag is shared by all instances, so each new battle screen resets it to false
        // here; OnShowBattleEnd sets it to true.
        bIsShowBattleEnd = false;

        m_obj = gameObject;

        // 获取底边和右边列按钮
        objRollBackBtn = MGUtility.GetObj(m_obj, "Center-Left/StartRollBack");
        setBtn = MGUtility.GetObj(m_obj, "Top-Left/Set");
        startBattleBtn = MGUtility.GetObj(m_obj, "Center-Right/Center-Right/StartBatleBtn/StartBattle");
        finishBtn = MGUtility.GetObj(m_obj, "Top-Center/Finish");

        // 获取主要对象
        enemyLifeBtn = MGUtility.GetObj(m_obj, "Top-Right/Top-Right/Emerytk/LifeBg");
        enemyMagicBtn = MGUtility.GetObj(m_obj, "Top-Right/Top-Right/Emerytk/Magic");
        enemyCardBag = MGUtility.GetObj(m_obj, "Top-Right/Top-Right/Emerytk/CardBag");
        m_objTopRight = MGUtility.GetObj(m_obj, "Top-Right");
        selfCardBg = MGUtility.GetObj(m_obj, "Bottom-Right/Bottom-Right/CardBag");
        selfLifeBtn = MGUtility.GetObj(m_obj, "Bottom-Left/Life");
        mdt_Right = MGUtility.GetObj(m_obj, "Bottom-Center/Bottom-Center/Mldt-Right");
        m_labSelfMagicNum = MGUtility.GetCompt<UILabel>(mdt_Right, "UseManaLabel");        
        spineSelf = MGUtility.GetObj(m_obj, "HeroFrameAni");
        spineEnemy = MGUtility.GetObj(m_obj, "PlayerFrameAni");        
        enemyTk = MGUtility.GetObj(m_obj, "Top-Right/Top-Right/Emerytk");
        selfLifeAndMdt = MGUtility.GetObj(m_obj, "Bottom-Left");
        spEnemyCardBag = MGUtility.GetObj(m_obj, "HeroIcon/EnemySpine/CardBag2");
        spEnemyIcon = MGUtility.GetObj(m_obj, "HeroIcon/EnemySpine/Mask/Icon");
        spSelfIcon = MGUtility.GetObj(m_obj, "HeroIcon/SelfSpine/Mask/Icon");
        spSelfMagicBtn = MGUtility.GetObj(m_obj, "HeroIcon/SelfSpine/Magic");
        winUIObj = MGUtility.GetObj(m_obj, "WinUI");
        loseUIObj = MGUtility.GetObj(m_obj, "LoseUI");
        blackBG = MGUtility.GetObj(m_obj, "BackgroundPanel");
        sprBg = MGUtility.GetObj(m_obj, "BackgroundPanel/BlackBG");
        m_spnPourTime = MGUtility.GetObj(m_obj, "PourTime/PourTimeAnimation");
        battleBtnEffect = MGUtility.GetObj(m_obj, "Center-Right/Center-Right/KaiZhanAnNiu");
        m_objBattleRound = MGUtility.GetObj(m_obj, "BattleRound");
        m_spnStrategyEffect = MGUtility.GetObj(m_obj, "StrategyEffect");
        m_spnEnemyLifeBg = MGUtility.GetObj(m_obj, "HeroIcon/EnemySpine/LifeBg");
        m_spnEnemyMagicBg = MGUtility.GetObj(m_obj, "HeroIcon/EnemySpine/Magic");
        m_spnSelfLifeBg = MGUtility.GetObj(m_obj, "HeroIcon/SelfSpine/LifeBg");
        m_objTextBG = MGUtility.GetObj(m_obj, "BackgroundPanel/Hint text");
        // The add order fixes the index each marker has in OnShowIsChose and the loops that hide
        // markers.
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard0"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard1"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard2"));
        m_listIsChoseCard.Add(MGUtility.GetObj(m_obj, "ChangeCard/ChangeCard3"));
        m_spnSelfAddMp = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "HeroIcon/SelfSpine/eff56MlSuiJing");
        m_spnEnemyAddMp = MGUtility.GetCompt<SkeletonAnimation>(m_obj, "HeroIcon/EnemySpine/eff56MlSuiJing");

        // 获取文本
        roundNum = MGUtility.GetCompt<UILabel>(m_obj, "Center/Center/RoundNumBg/RoundNum");
        bottomRoundNum = MGUtility.GetCompt<UILabel>(m_obj, "Center/Center/RoundNumBg/NumBg/Num");
        enemyLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/Emerytk/LifeBg/LifeNum");
        enemyMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/Emerytk/Magic/MagicNum");
        selfLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "Bottom-Left/Life/LifeNum");
        m_spnEnemyMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "HeroIcon/EnemySpine/Magic/Num");
        m_spnEnemyLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "HeroIcon/EnemySpine/LifeBg/Num");
        m_spnSelfLifeNum = MGUtility.GetCompt<UILabel>(m_obj, "HeroIcon/SelfSpine/LifeBg/Num");
        m_spnSelfMagicNum = MGUtility.GetCompt<UILabel>(m_obj, "HeroIcon/SelfSpine/Magic/Num");
        m_labEnemyName = MGUtility.GetCompt<UILabel>(m_obj, "Top-Right/Top-Right/EnemyName/Label");
        // The enemy name goes through MultiLanguageMgr. The player name in OnRefreshAllAtt is used
        // as it is, cut to seven characters.
        m_labEnemyName.text = MultiLanguageMgr.Instance.GetStr(BattleData.Instance.m_enemyData.m_strName);
        m_labSelfName = MGUtility.GetCompt<UILabel>(m_obj, "Bottom-Left/SelfName/Label");        

        // 获取图片组件
        m_sprSelfFaceIcon = MGUtility.GetCompt<UITexture>(m_obj, "HeroIcon/SelfSpine/Mask/Icon/Face");
        m_sprEnemyFaceIcon = MGUtility.GetCompt<UITexture>(m_obj, "HeroIcon/EnemySpine/Mask/Icon/Face");

        m_objSelfClick = MGUtility.GetObj(spSelfIcon, "ClickIcon");
        m_objSelfSay = MGUtility.GetObj(m_obj, "HeroIcon/SelfSpine/TemplatePVPTalkAreaUI");
        // The slot anchors are named "01" to "06": index 0 gives "MainWidget/01".
        for (int nCount = 0; nCount < 6; nCount++)
        {            
            m_objSelfSayPos[nCount] = MGUtility.GetObj(m_objSelfSay, "MainWidget/0" + (nCount + 1));
        }
        m_aniTopRight = MGUtility.GetCompt<Animator>(m_obj, "Top-Right/Top-Right");
        m_aniBottomLeft = MGUtility.GetCompt<Animator>(m_obj, "Bottom-Left");
        m_aniBottomRight = MGUtility.GetCompt<Animator>(m_obj, "Bottom-Right/Bottom-Right");
        m_aniSelfSpine = MGUtility.GetCompt<Animator>(m_obj, "HeroIcon/SelfSpine");
        m_aniEnemySpine = MGUtility.GetCompt<Animator>(m_obj, "HeroIcon/EnemySpine");
        m_aniCenterRight = MGUtility.GetCompt<Animator>(m_obj, "Center-Right/Center-Right");
        m_aniBottomCenter = MGUtility.GetCompt<Animator>(m_obj, "Bottom-Center/Bottom-Center");
        m_aniCenter = MGUtility.GetCompt<Animator>(m_obj, "Center/Center");
        m_aniTopCenter = MGUtility.GetCompt<Animator>(m_obj, "Top-Center");
        m_aniBlackMask = MGUtility.GetCompt<Animator>(m_obj, "BlackMask/BlackMaskPic");
        m_aniBattleMain = m_obj.GetComponent<Animator>();
        m_aniEnemyCardNum = MGUtility.GetCompt<Animator>(m_obj, "Cardback-in-top");
        topCardsParent = MGUtility.GetObj(m_obj, "TopCardback");  

        m_sprRoundBg = MGUtility.GetCompt<UISprite>(m_obj, "Center/Center/RoundBg");

        // With no m_battleInfo, both StartShow components get an empty icon string and 0 as the
        // third argument.
        m_StartShowSelf = MGUtility.GetCompt<StartShow>(m_obj, "VSSelf/VSSelf");            // 自己的开始界面表现
        m_StartShowSelf.SetData(BattleData.Instance.m_heroData.m_nJob, BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strUserHeadIcon, 
            BattleData.Instance.m_battleInfo == null ? 0 : BattleData.Instance.m_battleInfo.nPlayerOpenTalk);  

        m_StartShowEnemy = MGUtility.GetCompt<StartShow>(m_obj, "Top-Right/Top-Right");     // 对方的开始界面表现
        m_StartShowEnemy.SetData(BattleData.Instance.m_enemyData.m_nJob, BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strBossIcon,
            BattleData.Instance.m_battleInfo == null ? 0 : BattleData.Instance.m_battleInfo.nEnemyOpenTalk); 

        m_ShowIconSelf = MGUtility.GetCompt<ShowIcon>(m_obj, "HeroIcon/SelfSpine");         // 自己的头像表现组件
        m_ShowIconSelf.SetData(BattleData.Instance.m_heroData.m_nJob, BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strUserHeadIcon);

        m_ShowIconEnemy = MGUtility.GetCompt<ShowIcon>(m_obj, "HeroIcon/EnemySpine");       // 对方的头像表现组件
        m_ShowIconEnemy.SetData(BattleData.Instance.m_enemyData.m_nJob, BattleData.Instance.m_battleInfo == null ? string.Empty : BattleData.Instance.m_battleInfo.strBossIcon);

        // 初始化参数
        setBlackBG = blackBG;
        // setBlackBG and m_setObjTextBG refer to the same objects as blackBG and m_objTextBG;
        // ShowStrategy uses these aliases.
        m_setObjTextBG = m_objTextBG;

        // 设置所有对象初始的显示状态
        winUIObj.SetActive(false);
        // Win and lose panels, the dark background, roll-back, the countdown, face icons and mana
        // effects start hidden. Event handlers show them later.
        loseUIObj.SetActive(false);
        blackBG.SetActive(false);
        objRollBackBtn.SetActive(false);
        m_spnPourTime.gameObject.SetActive(false);

        m_labSelfMagicNum.gameObject.SetActive(false);
        m_sprEnemyFaceIcon.gameObject.SetActive(false);
        m_sprSelfFaceIcon.gameObject.SetActive(false);
        m_spnSelfAddMp.gameObject.SetActive(false);
        m_spnEnemyAddMp.gameObject.SetActive(false);

        MGUtility.GetCompt<UILabel>(m_obj, "HeroIcon/SelfSpine/NameFram/Label").text = BattleData.Instance.m_heroData.m_strName;
        MGUtility.GetCompt<UILabel>(m_obj, "HeroIcon/EnemySpine/NameFram/Label").text = MultiLanguageMgr.Instance.GetStr(BattleData.Instance.m_enemyData.m_strName);

        //动态生成，控制该界面的显示状态
        if (BattleMain.m_bIsHaveTeach == true && Singleton<TeachManager>.Instance.IsAllBattleTeachComplete(true) == false && BattleData.Instance.m_battleEnterInfo != null && BattleData.Instance.m_battleEnterInfo.nType == 1)
        {
            setBtn.SetActive(false);
        }
        // One waiting tip is created here and reused for the whole battle. Each caller changes its
        // label text before showing it.
        m_objTemplateWaitTip = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(WAITTIPPATH)) as GameObject;
        m_objTemplateWaitTip.transform.parent = gameObject.transform;
        m_objTemplateWaitTip.transform.localScale = new Vector3(1f, 1f, 1f);
        m_objTemplateWaitTip.transform.localPosition = new Vector3(0f, 0f, 0f);
        m_objTemplateWaitTip.transform.name = "TemplateWaitTip";
        // The tip starts with message 9200 while hidden; later callers replace it with messages 4,
        // 5 or 6.
        MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip,"Label").text = MessageManager.Instance.GetMessageInfo(9200);
        m_objTemplateWaitTip.SetActive(false);

        // Click bindings. The background click (OnCloseGameEnd) only matters once GameEndUI turns
        // on sprBg's collider.
        UIEventListener.Get(objRollBackBtn).onClick = OnRollBack;
        UIEventListener.Get(setBtn).onClick = OnClickSet;
        UIEventListener.Get(startBattleBtn).onClick = OnClickStartBattle;
        UIEventListener.Get(finishBtn).onClick = OnClickFinish;

        //对应各个tips ui显示
        UIEventListener.Get(enemyLifeBtn).onPress = OnPressEnemyLife;
        // Press bindings show a tip while held. The two card bags share one handler, and the
        // portrait mana control m_spnEnemyMagicBg is bound to OnPressEnemyMagic.
        UIEventListener.Get(enemyMagicBtn).onPress = OnPressEnemyMagic;
        UIEventListener.Get(selfLifeBtn).onPress = OnPressSelfLife;
        UIEventListener.Get(enemyCardBag).onPress = OnPressEnemyCardBag;
        UIEventListener.Get(spEnemyCardBag).onPress = OnPressEnemyCardBag;
        UIEventListener.Get(selfCardBg).onPress = OnPressSelfCardBag;
        UIEventListener.Get(spSelfMagicBtn).onPress = OnPressSelfMagic;
        UIEventListener.Get(m_spnSelfLifeBg).onPress = OnSpnPressSelfLife;
        UIEventListener.Get(m_spnEnemyMagicBg).onPress = OnPressEnemyMagic;
        UIEventListener.Get(m_spnEnemyLifeBg).onPress = OnSpnPressEnemyLife;
        // Clicking the end-screen background runs OnCloseGameEnd.
        UIEventListener.Get(sprBg).onClick = OnCloseGameEnd;
        UIEventListener.Get(spEnemyIcon).onClick = OnClickEnemyIcon;
        UIEventListener.Get(m_objSelfClick).onClick = OnClickSelfIcon;
        // Subscription comes last, so no event can reach a handler before the fields it reads are
        // set.
        RegInit();

        // BattleModeData built from the enemy net id; its m_battleInfo.nBossHide is read below.
        BattleModeData tempData = new BattleModeData(BattleData.Instance.m_enemyData.m_nNetId); //动态生成，控制界面的按钮

        // Messages 500 to 505 give six texts, one for each chat slot in OnClickSelfIcon.
        for (int nLanguageIndex = 500; nLanguageIndex < 506; nLanguageIndex++)
        {
            m_listHeroTextMenu.Add(MessageManager.Instance.GetMessageInfo(nLanguageIndex));
        }
        // On a fresh entry the main Animator starts with State 0 and delay type 1 is flagged in
        // Globals. On a reconnect that is skipped, and the round label is filled at once when a
        // round has begun.
        if (BattleData.Instance.m_bIsReConnect == false)
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", 0);
            Globals.Instance.m_dicTypeDelay[1] = true;
            if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))//在剧情表中获得老板ID
            {
                // For an enemy in ms_dicEnterInfo, nBossHide 0 shows the enemy panel, portrait,
                // frame animation and any "EnemyHeadCollider(Clone)" object. Any other value hides
                // them.
                m_objTopRight.SetActive(tempData.m_battleInfo.nBossHide == 0); ////0出现
                m_aniEnemySpine.gameObject.SetActive(tempData.m_battleInfo.nBossHide == 0); ////0出现
                spineEnemy.gameObject.SetActive(tempData.m_battleInfo.nBossHide == 0);
                GameObject obj = GameObject.Find("EnemyHeadCollider(Clone)");
                if (obj != null)
                {
                    obj.SetActive(tempData.m_battleInfo.nBossHide == 0);
                }
                // 如果是pve，对方隐藏玩家的
                m_isHideIcon = true;
            }
        } 
        else if (BattleData.Instance.m_nBigRound >= 1)
        {
            // A reconnect into a round already started shows its number at once.
            roundNum.text = ROUNDLABFRONT + BattleData.Instance.m_nBigRound.ToString() + ROUNDLABBEHIND;
            bottomRoundNum.text = BattleData.Instance.m_nBigRound.ToString();
        }
        // The enemy portrait Animator is enabled only long enough to pass Type 1 through
        // PlaySFXWithAnim, and is disabled again at once.
        m_aniEnemySpine.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "Type", 1);
        m_aniEnemySpine.enabled = false;

        // 设置玩家头像相应的刷新
        TemplateAutoHeadFace face = spSelfIcon.GetComponent<TemplateAutoHeadFace>();
        // Head-face components are optional. Each found one is rebound to its side's job.
        if (face != null)
        {
            face.Rebind(BattleData.Instance.m_heroData.m_nJob);
        }

        TemplateAutoHeadFace faceEnemy = spEnemyIcon.GetComponent<TemplateAutoHeadFace>();
        if (faceEnemy != null)
        {
            faceEnemy.Rebind(BattleData.Instance.m_enemyData.m_nJob);
        }
    }


    protected override void OnSafeDestroy()
    {
		// Removes each of the 28 subscriptions made in RegInit.
		EventManager.UnRegisterEvent(EventType.TRIGGER_ANIMATION_EVENT, TriggerCountDownAnimationComplete);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOWATT, OnShowAttribute);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_PLAY_VS, OnShowVS);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOWSTARTARRCARD, OnShowStartArrCard);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_REFRESHALLATT, OnRefreshAllAtt);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOWROUND, OnShowRound);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOWALLICON, OnShowAllIcon);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_CLOSEALLICON, OnCloseAllIcon);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_PLAY_BATTLE_END, OnShowGameEndUI);
        EventManager.UnRegisterEvent(EventType.BATTLE_START_EMBATTLE, OnSendPourTime);
        EventManager.UnRegisterEvent(EventType.BATTLE_PLAY_RECORD_EMBATTLE, OnShowBattleRound);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_HIDE_REPLACECARD_BTN, OnHideStartCard);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOWSTRATEGY, OnShowStrategy);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_CHANGE_SLECET_CARD_STATE, OnShowIsChose);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOW_HURT_PERFORMANCE, OnShowHurtPreformance);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_HIDE_HURT_PERFORMANCE, OnHideHurtPromance);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, OnShowDiePromance);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_UPDATE_ENEMY_CARDNUM, OnShowCardNum);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_CHANGE_HEAD_SHOW_STATE, OnShowChangeIcon);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_UPDATE_MP, OnShowAddMagicBall);
        EventManager.UnRegisterEvent(EventType.BATTLE_EVENT_BOSS_TALK, OnShowTalkUI);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_BATTLE_SAY, OnRefreshEnemySay);
        EventManager.UnRegisterEvent(EventType.BATTLE_ENEMY_CHANGE_CARD, OnCloseEnemyChangeCard);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_CHANGE_ROLLBACK_BTN, OnRollBackBtnChange);
        EventManager.UnRegisterEvent(EventType.BATTLE_RECONNECT,OnReConnect);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_HIDE_STARTBATTLE_BTN, OnHideStartBattleBtn);
        EventManager.UnRegisterEvent(EventType.UI_BATTLEMAINUI_SHOW_STARTBATTLE_BTN, OnShowStartBattleBtn);
		EventManager.UnRegisterEvent(EventType.SHOW_START_BATTLE_EFFECT, ShowStartBattleEffect);

		// The countdown timer is deleted here too. OnShowPourTime also checks for a destroyed
		// object in case the timer still fires.
		TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
    }

    public override void OnCreat()
    {
        base.OnCreat();
    }

    private void Update()
    {
        // Turns the end of the centre round animation into a single
        // UI_BATTLEMAINUI_PLAY_ROUND_END. The flag is set 0.8 seconds into
        // showRoundAndStartBattleBtn and cleared at once, so a finished state that stays finished
        // does not raise the event again.
        if ((m_aniCenter.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) && (m_baniCenterCompleted == true))
        {
            m_baniCenterCompleted = false;
            EventManager.SendEvent(EventType.UI_BATTLEMAINUI_PLAY_ROUND_END);
        }
        // The VS end is raised only when the main Animator is in "ShowTalk", has reached
        // normalized time 1 and OnShowVS set the flag. The Animator is then disabled so it stops.
        if (m_aniBattleMain.GetCurrentAnimatorStateInfo(0).IsName("ShowTalk"))
        {
            if ((m_aniBattleMain.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) && (m_baniBattleMainEnd == true))
            {
                m_baniBattleMainEnd = false;
                m_aniBattleMain.enabled = false;
                EventManager.SendEvent(EventType.UI_BATTLEMAINUI_PLAY_VS_END);
            }
        }
    }

    /// <summary>
    /// 动态配置界面上的文字信息
    /// </summary>
    private void BattleMainLanguageLabelSet()
    {
        // Messages 5700, 5701 and 5702 label the start, finish and roll-back buttons.
        MGUtility.GetCompt<UILabel>(gameObject, "Center-Right/Center-Right/StartBatleBtn/Label").text = MessageManager.Instance.GetMessageInfo(5700);
        MGUtility.GetCompt<UILabel>(gameObject, "Top-Center/Finish/Label").text = MessageManager.Instance.GetMessageInfo(5701);
        MGUtility.GetCompt<UILabel>(gameObject, "Center-Left/StartRollBack/Label").text = MessageManager.Instance.GetMessageInfo(5702);
    }

    #region 窗口操作

    /// <summary>
    /// 开始移动卡牌按钮
    /// </summary>
    private IEnumerator OnClickStartBattleBtn()
    {
        // State 1 on the centre-right Animator takes the start button away.
        m_aniCenterRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 1);
        yield return new WaitForSeconds(1.2f);  // 1.0f改为1.2f，原因是动画被加长了，战斗开始按钮随之延长出现，而且收起来有个bounce效果

        // 当动画播放完以后，通知战场开始走起牌阶段
        EventManager.SendEvent(EventType.BATTLE_REQ_EMBATTLE_END);

        // Once the layout end has been requested, after another 0.3 seconds the waiting tip with
        // message 5 appears. This happens only for an enemy not in ms_dicEnterInfo, and only if
        // the battle-round show has not begun in the meantime.
        yield return new WaitForSeconds(0.3f);

        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) && !m_isShowBattleRound)
        {
            MGUtility.GetCompt<UILabel>(m_objTemplateWaitTip, "Label").text = MessageManager.Instance.GetMessageInfo(5);
            m_objTemplateWaitTip.SetActive(true);
        }
    }

    /// <summary>
    /// 战略时设置开始图标时被选卡牌遮住的效果
    /// </summary>
    private IEnumerator StartCardClose()
    {
        // Top-centre State 1 takes the card-arrangement panel away. The 2 second wait that follows
        // ends the coroutine with no further step.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopCenter, "State", 1);
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// 各Icon生成
    /// </summary>
    private IEnumerator ShowAllIcon()
    {

        // Brings the bottom-centre panel in with State 1. UpdateTopSectorCard(-1) returns at once
        // because the count is negative. The player's portrait becomes clickable for quick chat
        // here.
        m_aniBottomCenter.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomCenter, "State", 1);
        UpdateTopSectorCard(-1);
        m_objSelfClick.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.1f);

        // State 1 is passed to the centre-right Animator only if it is in its "CenterRight" state.
        if (m_aniCenterRight.GetCurrentAnimatorStateInfo(0).IsName("CenterRight"))
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 1);
        }

        m_aniBottomLeft.enabled = true;
        m_aniTopRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopRight, "State", 1);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomLeft, "State", 1);
        yield return new WaitForSeconds(0.5f);
        // After 0.5 seconds the enemy's hand backs are fanned to m_nCardNum. Then the black mask
        // and both portrait frame animations, "kz1" and "tk1", are started.
        UpdateTopSectorCard(BattleData.Instance.m_enemyData.m_nCardNum); // 变更为双方都有卡牌傲动画演示表现
        m_aniBlackMask.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 0);
        spineSelf.GetComponent<SkeletonAnimation>().enabled = true;
        spineEnemy.GetComponent<SkeletonAnimation>().enabled = true;
        spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz1";  //头像设置的动画
        spineEnemy.GetComponent<SkeletonAnimation>().AnimationName = "tk1";

        //自身和对方人物框中动画事件相关通知，时间需要控制
        spineSelf.GetComponent<SkeletonAnimation>().state.Event -= SelfSpineShowEvent;
        // The handlers are removed before they are added. ShowAllIcon runs once per round, and
        // this keeps each handler subscribed only once.
        spineEnemy.GetComponent<SkeletonAnimation>().state.Event -= EnemySpineShowEvent;
        spineSelf.GetComponent<SkeletonAnimation>().state.Event += SelfSpineShowEvent;
        spineEnemy.GetComponent<SkeletonAnimation>().state.Event += EnemySpineShowEvent;

        // The End handler is added each time ShowAllIcon runs and clears itself after it fires
        // once.
        m_bIconEnd = false;
        // The End handler sets m_bIconEnd and turns off the black mask Animator. SendIconEnd later
        // reads m_bIconEnd.
        spineSelf.GetComponent<SkeletonAnimation>().state.End += (state, trackIndex) =>
        {
            m_bIconEnd = true;
            m_aniBlackMask.enabled = false; ;
            spineSelf.GetComponent<SkeletonAnimation>().state.ClearEndDelegate();
        };
        // Invoke names the method by string, so renaming SendIconEnd breaks this silently. After 2
        // seconds UI_BATTLEMAINUI_BATSTART_PLAY_END is raised only if the frame animation had
        // ended by then; otherwise nothing is raised.
        Invoke("SendIconEnd", 2.0f);
    }

    /// <summary>
    /// 各Icon隐藏
    /// </summary>
    private IEnumerator CloseAllIcon()
    {
        // Both portrait Animators get State 1 and every created quick-chat bubble is hidden before
        // the portraits close.
        m_aniSelfSpine.enabled = true;
        m_aniEnemySpine.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniEnemySpine, "State", 1);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 1);
        for (int i = 0; i < 6; i++)
        {
            if (m_objSelfTalkText[i] != null)
            {
                m_objSelfTalkText[i].SetActive(false);
            }
        }
        // After 0.2 seconds the frames switch to "kz2" and "tk2". After 0.5 more seconds the side
        // panels and black mask get their closing states.
        yield return new WaitForSeconds(0.2f);
        spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz2";
        spineEnemy.GetComponent<SkeletonAnimation>().AnimationName = "tk2";
        yield return new WaitForSeconds(0.5f);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomCenter, "State", 0);
        m_aniBottomLeft.enabled = true;
        m_aniTopRight.enabled = true;
        m_aniBlackMask.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 1);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopRight, "State", 2);
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomLeft, "State", 2);
        yield return new WaitForSeconds(0.5f);
        m_aniBottomLeft.enabled = true;
        yield return new WaitForSeconds(0.6f);
        m_aniTopRight.enabled = true;
    }

    /// <summary>
    /// 战斗开始前的回合数显示
    /// </summary>
    private IEnumerator showRoundAndStartBattleBtn()
    {
        // Centre-right State 0 brings the start button in. Its collider stays off until
        // ShowStrategy finishes, so it cannot be clicked during the strategy show.
        m_aniCenterRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0);
        startBattleBtn.GetComponent<BoxCollider>().enabled = false;
        battleBtnEffect.GetComponent<SkeletonAnimation>().enabled = true;
        battleBtnEffect.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);

        UpdateTopSectorCard(-2);
        yield return new WaitForSeconds(0.8f);
        // Setting m_baniCenterCompleted lets Update raise PLAY_ROUND_END when the centre animation
        // reaches its end.
        m_baniCenterCompleted = true;
        m_aniCenter.enabled = true;


        UpdateTopSectorCard(BattleData.Instance.m_enemyData.m_nCardNum); // 动画演示表现
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenter, 0);
        // The round label reads "Round " plus the big round; for example round 3 gives "Round 3".
        // The bottom number shows only "3".
        roundNum.text = ROUNDLABFRONT + BattleData.Instance.m_nBigRound.ToString() + ROUNDLABBEHIND;
        bottomRoundNum.text = BattleData.Instance.m_nBigRound.ToString();
        m_sprRoundBg.enabled = true;
    }

    /// <summary>
    /// 战斗进行前的表现，如战斗，出击！
    /// </summary>
    private IEnumerator ShowBattleRound()
    {
        // A shared start sound plays first. Random.Range(0, 3) with int bounds gives 0, 1 or 2, so
        // job 5 could play "5_BattleStart2".
        Singleton<SoundManager>.Instance.PlaySFX("Custom_BattleStart");
        int nIndex = UnityEngine.Random.Range(0, 3);
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BattleStart" + nIndex);
        m_objBattleRound.GetComponent<SkeletonAnimation>().enabled = true;
        m_objBattleRound.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "zdks", false);
        // The waiting tip shown after the layout was submitted is removed when the battle show
        // starts.
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            m_objTemplateWaitTip.SetActive(false);
        }
        // After the 1.6 second show, clearing the flag allows waiting tips again.
        // UI_BATTLEMAINUI_SHOWALLICON comes back to OnShowAllIcon in this class.
        yield return new WaitForSeconds(1.6f);
        m_isShowBattleRound = false;
        EventManager.SendEvent(EventType.UI_BATTLEMAINUI_SHOWALLICON);
    }

    /// <summary>
    /// 战略部署遮罩的表现
    /// </summary>
    private IEnumerator ShowStrategy()
    {
        // Sounds are picked the same way as in ShowBattleRound: one shared sound plus one of three
        // job voices.
        Singleton<SoundManager>.Instance.PlaySFX("Custom_EmBattleStart");
        int nIndex = UnityEngine.Random.Range(0, 3);
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_EmBattleStart" + nIndex);
        m_spnStrategyEffect.GetComponent<SkeletonAnimation>().enabled = true;
        m_spnStrategyEffect.GetComponent<SkeletonAnimation>().state.SetAnimation(0, "animation", false);
        // The dark layer fades from alpha 0 to 0.7 over 0.3 seconds. sprBg's collider is turned
        // off so a click on it during the strategy show does not reach OnCloseGameEnd.
        setBlackBG.SetActive(true);
        m_setObjTextBG.SetActive(false);
        TweenAlpha.Begin(sprBg, 0.3f, 0.7f).from = 0f;
        sprBg.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(1.4f);
        // If the battle ended during the 1.4 second wait, the dark layer stays on for the end
        // screen; otherwise it is removed.
        if (!m_isWinOrLose)
        {
            setBlackBG.SetActive(false);
        }
        else
        {
            setBlackBG.SetActive(true);
        }
        m_setObjTextBG.SetActive(true);
        m_aniCenter.enabled = false;
        // The start button becomes clickable only now. BATTLE_ALLOW_EMBATTLE then opens the layout
        // phase.
        startBattleBtn.GetComponent<BoxCollider>().enabled = true;
        EventManager.SendEvent(EventType.BATTLE_ALLOW_EMBATTLE);
    }

    /// <summary>
    /// 血量与魔法值在战斗开始前的动画显示
    /// </summary>
    /// <param name="nParameter"></param>
    /// <param name="lab"></param>
    /// <returns></returns>
    private IEnumerator LabelFastChange(int nParameter, UILabel lab)
    {
        // Counts the label up from 1 to nParameter, one step every 0.02 seconds; for example 30 HP
        // takes about 0.6 seconds. With 0 or less, the label is left unchanged.
        int nChangeNum = 1;
        while (nChangeNum <= nParameter)
        {
            lab.text = nChangeNum.ToString();
            yield return new WaitForSeconds(0.02f);
            nChangeNum++;
        }
    }

    /// <summary>
    /// ShowReplaceCard的联动效果
    /// </summary>
    private IEnumerator AttShow()
    {
        // The bottom-left panel is made fully opaque, and the player's HP counts up. After 0.6
        // seconds the enemy panel enters and the enemy's HP and clamped max mana count up at the
        // same time.
        selfLifeAndMdt.GetComponent<UIWidget>().alpha = 1;
        m_aniBottomLeft.enabled = true;

        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBottomLeft, "State", 0);

        m_aniBottomCenter.enabled = true;
        StartCoroutine(LabelFastChange(BattleData.Instance.m_heroData.m_nCurHp, selfLifeNum));
        yield return new WaitForSeconds(0.6f);
        m_aniTopRight.enabled = true;
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopRight, "State", 0);
        StartCoroutine(LabelFastChange(BattleData.Instance.m_enemyData.m_nCurHp, enemyLifeNum));
        int nenemyMagicNum = BattleData.Instance.m_enemyData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_enemyData.m_nMaxMana;
        StartCoroutine(LabelFastChange(nenemyMagicNum, enemyMagicNum));
        yield return new WaitForSeconds(0.5f);
        m_aniBottomRight.enabled = true;
        // The last 1 second wait has no step after it, so it does not delay any caller.
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// 直接显示的效果
    /// </summary>
    private IEnumerator StartCardShow()
    {
        // In record playback the top-centre animation is skipped and RECORD_PLAYOVER is raised
        // instead, so the playback can go on.
        if (!Globals.Instance.m_isRecord)
        {
            m_aniTopCenter.enabled = true;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTopCenter, "State", 0);
        }
        LogMgr.Log("StartCardShow");
        if (Globals.Instance.m_isRecord)
        {
            EventManager.SendEvent(EventType.RECORD_PLAYOVER);
        }
        yield return new WaitForSeconds(1f);
    }

    #endregion


    #region 真正的回调事件

    /// <summary>
    /// 属性显示
    /// </summary>
    private void OnShowAttribute(object[] args)
    {
        // Each handler in this region only starts a coroutine or sets a flag; the sequencing is in
        // the coroutines above.
        StartCoroutine(AttShow());
    }

    /// <summary>
    /// 开始摆卡显示
    /// </summary>
    private void OnShowStartArrCard(object[] args)
    {
        StartCoroutine(StartCardShow());
    }

    /// <summary>
    /// 各Icon进入
    /// </summary>
    private void OnShowAllIcon(object[] args)
    {
        // m_isShowIcon records that portraits are up. OnShowGameEndUI uses it to decide whether to
        // raise a death show.
        m_isShowIcon = true;
        StartCoroutine(ShowAllIcon());
    }

    /// <summary>
    /// 将各Icon隐藏
    /// </summary>
    private void OnCloseAllIcon(object[] args)
    {
        // Turning off the portrait collider first stops quick chat from opening while the
        // portraits close.
        m_objSelfClick.GetComponent<BoxCollider>().enabled = false;
        m_isShowIcon = false;
        StartCoroutine(CloseAllIcon());
    }

    /// <summary>
    /// 回合数显示以及开始战斗按钮出现效果
    /// </summary>
    private void OnShowRound(object[] args)
    {
        StartCoroutine(showRoundAndStartBattleBtn());
    }

	/// <summary>
	/// 隐藏开始战斗按钮
	/// </summary>
	/// <param name="args"></param>
	private void OnHideStartBattleBtn(object[] args)
	{
        // Only the start button's Animator is driven: State 1 takes it away and State 0 brings it
        // in. Its collider is not changed.
        Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 1);
	}

	/// <summary>
	/// 显示开始战斗按钮
	/// </summary>
	private void OnShowStartBattleBtn(object[] args)
	{
		Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniCenterRight, "State", 0);
	}

    public UISprite TalkUIPosition(UISprite sprUI, bool isSelf, int nGrid,GameDefine.TALKUI_DEFLECTION talkUIType,string talkPic)
    {
        // nGrid indexes the eight-entry talk tables, so it must be between 0 and 7. For self grid
        // 0 the target is "TemplateTalkAreaUI/MainWidget/20".
        string nTalkGrid = isSelf ? strSelfTalk[nGrid] : strEnemyTalk[nGrid];
        string name = TALK_UI_POSITION_PATH + nTalkGrid;

        // The widget two levels above the sprite is moved under the anchor found by path and reset
        // to zero local position and unit scale. The bubble therefore takes its place from the
        // anchor.
        sprUI.parent.parent.transform.parent = m_obj.transform.Find(name);
        Transform newParentObj = sprUI.transform.parent.parent;
        newParentObj.localPosition = new Vector3(0f, 0f, 0f);
        newParentObj.localScale = new Vector3(1f, 1f, 1f);
        // The deflection value is cast directly to the sprite's Flip enum.
        sprUI.flip = (UIBasicSprite.Flip)talkUIType;

        UIAtlas atlasTmp = sprUI.atlas;
        // A frame name the atlas does not hold falls back to sprite "0".
        if (atlasTmp.GetSprite(talkPic) == null)
        {
            sprUI.spriteName = "0";
        }
        else
        {
              sprUI.spriteName = talkPic;            
        }

        return sprUI;
    }

	/// <summary>
	/// 触发动画事件完成
	/// </summary>
	/// <param name="args"></param>
	private void TriggerCountDownAnimationComplete(object[] args)
	{
		// Expects args[0] as an int instance id and args[1] as a string event name; other types
		// throw an InvalidCastException.
		int id = (int)args[0];
		string eventName = (string)args[1];

		// When the countdown animation ends, the layout is submitted as though the start button
		// were clicked. Ends of other animations are ignored.
		if(id == m_spnPourTime.gameObject.GetInstanceID() && eventName.Equals(EffectManager.COMMON_EVENT_END))
		{
			OnClickStartBattle(null);
		}

	}

	/// <summary>
	/// 这个函数指的是每次捡卡时间
	/// </summary>
	/// <param name="args"></param>
	private void OnSendPourTime(object[] args)
	{
		// Until BattleData reports the first load done, the layout start does nothing.
		if (!BattleData.Instance.m_bInitLoad)
		{
			return;
		}

		// All four change-card markers are cleared at the start of each layout phase.
		for (int nCount = 0; nCount < m_listIsChoseCard.Count; nCount++)
		{
			m_listIsChoseCard[nCount].SetActive(false);
		}

		int nNetId = BattleData.Instance.m_enemyData.m_nNetId;
		if (!StaticData.ms_dicEnterInfo.ContainsKey(nNetId)) //在剧情表中获得老板ID
		{
			// The countdown appears after 49 minus the time already spent in this layout, both in
			// TimeMgr's battle time. For example, a start at 100 and a current time of 110 give a
			// delay of 39. No timer is added for enemies in ms_dicEnterInfo.
			int nPourTime = 49 - (TimeMgr.CurrentBatTime - BattleData.Instance.m_nStartLayoutTime);

			TCGTimer.Timer.AddTimeListener(OnShowPourTime, nPourTime, TCGTimer.TimerListerType.TIMER_POURTIME);
		}
	}


    /// <summary>
    /// 显示倒计时
    /// </summary>
    private void OnShowPourTime()
    {
		// The timer can fire after the UI is destroyed, when Unity's null check on the destroyed
		// object is true.
		if (m_spnPourTime == null)
		{
			//UI已经销毁
			return;
		}

        m_spnPourTime.gameObject.SetActive(true);        
    }

	
    /// <summary>
    /// 战斗进行前的表现，如战斗，出击！
    /// </summary>
    /// <param name="args"></param>
    private void OnShowBattleRound(object[] args)
    {
        // The flag suppresses waiting tips until ShowBattleRound clears it. The pending countdown
        // is cancelled because layout is over.
        m_isShowBattleRound = true;
        m_spnPourTime.gameObject.SetActive(false);
        TCGTimer.Timer.DeleteTimeListener(TCGTimer.TimerListerType.TIMER_POURTIME);
        StartCoroutine(ShowBattleRound());
    }

    /// <summary>
    /// 取消战略部署界面
    /// </summary>
    /// <param name="args"></param>
    private void OnHideStartCard(object[] args)
    {
        // Hides all four markers and then plays the same closing animation as OnClickFinish.
        for (int nIndex = 0; nIndex < m_listIsChoseCard.Count; nIndex++)
        {
            m_listIsChoseCard[nIndex].SetActive(false);
        }
        StartCoroutine(StartCardClose());
    }

    /// <summary>
    /// 战斗部署阶段前的界面，一个战略部署遮罩
    /// </summary>
    private void OnShowStrategy(object[] args)
    {
        // In record playback the strategy show is skipped and RECORD_PLAYOVER is raised at once.
        if (!Globals.Instance.m_isRecord)
        {
            StartCoroutine(ShowStrategy());
        }
        else
        {
            EventManager.SendEvent(EventType.RECORD_PLAYOVER);
        }
    }

    /// <summary>
    /// 决斗开始动画
    /// </summary>
    private void OnShowVS(object[] args)
    {

        // State 1 plays the VS animation for an enemy not in ms_dicEnterInfo, and State 2 for one
        // that is. Update waits for "ShowTalk" to finish either way.
        m_aniBattleMain.enabled = true;
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", 1);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBattleMain, "State", 2);
        }

        //当VS的动画结束的时候，进来的时候要传递给战斗管理器一个消息来继续往下执行，相当于一个断点
        m_baniBattleMainEnd = true;
    }

    /// <summary>
    /// 在摆卡阶段时选中的手中卡变选中状态
    /// </summary>
    private void OnShowIsChose(object[] args)
    {
        bool state = (bool)args[0];
        int nIndex = (int)args[1];
        // Indexes outside 0 to 3 are ignored without playing the sound.
        if (nIndex < 0 || nIndex >= m_listIsChoseCard.Count)
        {
            return;
        }
        Singleton<SoundManager>.Instance.PlaySFX("Custom_ChangeCard");  //放到这儿是因为放在TemplateCardData里面会出现gameovertime在某些情况下不执行的情况
        m_listIsChoseCard[nIndex].SetActive(state);
    }

    /// <summary>
    /// 战斗进行的时候，屏蔽掉无关组件
    /// </summary>
    /// <param name="args"></param>
    private void OnShowBattleShadow(object[] args)
    {
        bool state = !(bool)args[0];
    }

    /// <summary>
    /// 显示受伤害的表情图标
    /// </summary>
    /// <param name="args"></param>
    private void OnShowHurtPreformance(object[] args)
    {
        // Convert.ToInt32 accepts any boxed integer type. 0 means the player and any other value
        // the enemy. Teaching battles also get a HERO_HIT notice with the same index.
        int nIndex = Convert.ToInt32(args[0]);
        if (nIndex == 0)
        {
            ShowHurtPreformanceSelf();
        }
        else
        {
            ShowHurtPreformanceEnemy();
        }

        if (BattleMain.m_bIsHaveTeach)
        {
            EventManager.SendEvent(EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.HERO_HIT, nIndex);
        }
    }

    /// <summary>
    /// 隐藏受伤害的表情图片
    /// </summary>
    /// <param name="args"></param>
    private void OnHideHurtPromance(object[] args)
    {
        // Only the face icon is hidden; the ShowIcon state set on show is not reset here.
        int nIndex = Convert.ToInt32(args[0]);
        if (nIndex == 0)
        {
            m_sprSelfFaceIcon.gameObject.SetActive(false);
        }
        else
        {
            m_sprEnemyFaceIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示死亡面部图片
    /// </summary>
    /// <param name="args"></param>
    private void OnShowDiePromance(object[] args)
    {
        // With no arguments the player's side is used. Index 1 sets the enemy portrait to
        // ICON_STATE.HURT with true; anything else sets the player's with false.
        int nIndex = args.Length > 0 ? Convert.ToInt32(args[0]) : 0;
        if (nIndex == 1)
        {
            m_ShowIconEnemy.ChangeState(ShowIcon.ICON_STATE.HURT, true);
        }
        else
        {
            m_ShowIconSelf.ChangeState(ShowIcon.ICON_STATE.HURT, false);
        }
    }

    /// <summary>
    /// 战斗开始时显示卡牌
    /// </summary>
    /// <param name="args"></param>
    private void OnShowCardNum(object[] args)
    {
        // The enemy's fanned hand backs are re-laid to the current m_nCardNum.
        UpdateTopSectorCard(BattleData.Instance.m_enemyData.m_nCardNum);
    }

    /// <summary>
    /// 战斗开始的时候显示的抢卡组内的Icon改变
    /// </summary>
    /// <param name="args"></param>
    private void OnShowChangeIcon(object[] args)
    {
        // true greys the player's frame: it plays "kz1", disables quick chat and passes State 2
        // and mask State 0. false restores it with "kz2", State 3 and mask State 1. The click
        // collider is turned back on only in ShowAllIcon.
        bool state = (bool)args[0];                                         //true表示要变成丢弃状态，false表示变成默认面部图片
        m_aniBlackMask.enabled = true;

        m_aniSelfSpine.enabled = true;                                      //头像外部边框动画                              

        spineSelf.GetComponent<SkeletonAnimation>().enabled = true;           //设定播放动画

        if (state)
        {
            m_objSelfClick.GetComponent<BoxCollider>().enabled = false;
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 2);
            spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz1";
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 0);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniSelfSpine, "State", 3);
            spineSelf.GetComponent<SkeletonAnimation>().AnimationName = "kz2";
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniBlackMask, "State", 1);
        }
    }

    /// <summary>
    /// 添加魔法球效果
    /// </summary>
    /// <param name="args"></param>
    private void OnShowAddMagicBall(object[] args)
    {
        Singleton<SoundManager>.Instance.PlaySFX("Custom_AddMPEffect");
        // Index 0 is the player and any other value the enemy.
        bool nIndex = ((int)args[0] == 0) ? true : false;

        if (nIndex == true)
        {
            m_spnSelfAddMp.gameObject.SetActive(true);
            m_spnSelfAddMp.state.SetAnimation(0, "animation", false);
            // The mana numbers change only when the gain animation ends. The End handler then
            // clears every End delegate, so repeated gains do not pile up handlers, and
            // UI_BATTLEMAINUI_ADD_MAGIC_END reports which side with 0.
            m_spnSelfAddMp.state.End += (state, trackIndex) =>
            {
                SetHpMpNum(m_spnSelfMagicNum, null, BattleData.Instance.m_heroData.m_nCurMana, BattleData.Instance.m_heroData.m_nMaxMana, false);
                EventManager.SendEvent(EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, 0);
                m_spnSelfAddMp.state.ClearEndDelegate();
            };
        }
        else
        {
            m_spnEnemyAddMp.gameObject.SetActive(true);
            m_spnEnemyAddMp.state.SetAnimation(0, "animation", false);
            // The enemy side updates both the panel and portrait labels and reports side 1.
            m_spnEnemyAddMp.state.End += (state, trackIndex) =>
            {
                SetHpMpNum(enemyMagicNum, m_spnEnemyMagicNum, BattleData.Instance.m_enemyData.m_nCurMana, BattleData.Instance.m_enemyData.m_nMaxMana, false);
                EventManager.SendEvent(EventType.UI_BATTLEMAINUI_ADD_MAGIC_END, 1);
                m_spnEnemyAddMp.state.ClearEndDelegate();
            };
        }

    }


    private void SetHpMpNum(UILabel uiLabel1, UILabel uiLabel2, int nCurNum, int nMaxNum, bool bIsHp)
    {
        // HP is blue when below max and white otherwise. Mana is purple when current exceeds max.
        GameDefine.COLOR_TYPE enColorType = GameDefine.COLOR_TYPE.COLOR_WHITE;
        if (bIsHp)
        {
            enColorType = nCurNum < nMaxNum ? GameDefine.COLOR_TYPE.COLOR_BLUE : GameDefine.COLOR_TYPE.COLOR_WHITE;
        }
        else
        {
            enColorType = nCurNum > nMaxNum ? GameDefine.COLOR_TYPE.COLOR_PURPLE : GameDefine.COLOR_TYPE.COLOR_WHITE;
        }
        // Mana shows the larger of current and max, clamped to 0. For example current 3 and max 5
        // show 5 in white, 7 and 5 show 7 in purple, and -1 and -1 show 0. HP shows the current
        // value.
        int nDisplayNum = nCurNum;
        if (!bIsHp)
        {
            nDisplayNum = nCurNum >= nMaxNum ? nCurNum : nMaxNum;

            nDisplayNum = nDisplayNum < 0 ? 0 : nDisplayNum;
        }
        Animation uiAni = null;
        if (uiLabel1 != null)
        {
            // The old text is parsed to decide whether to play the label's pulse Animation, so the
            // label must already hold an integer; otherwise Convert.ToInt32 throws. The pulse
            // plays only when the shown number changes.
            int nOldNum = Convert.ToInt32(uiLabel1.text);
            uiLabel1.text = nDisplayNum.ToString();            
            uiLabel1.color = GameDefine.GetColor(enColorType);
            if (nOldNum != nDisplayNum)
            {
                uiAni = uiLabel1.transform.GetComponent<Animation>();
                if (uiAni)
                {
                    uiAni.enabled = true;
                    uiAni.Play();
                }
            }            
        }
        if (uiLabel2 != null)
        {
            int nOldNum = Convert.ToInt32(uiLabel2.text);
            uiLabel2.text = nDisplayNum.ToString();
            uiLabel2.color = GameDefine.GetColor(enColorType);
            if (nOldNum != nDisplayNum)
            {
                uiAni = uiLabel2.transform.GetComponent<Animation>();
                if (uiAni)
                {
                    uiAni.enabled = true;
                    uiAni.Play();
                }
            }            
        }
    }

    /// <summary>
    /// 刷新各个数据的效果
    /// </summary>
    private void OnRefreshAllAtt(object[] args)
    {
        // Re-reads all values from BattleData into both label sets; OnReConnect calls it with
        // null.
        bool isReconnect = false;
        if(args != null && args.Length > 0)
        {
            isReconnect = (bool)args[0];
        }
        m_labSelfMagicNum.gameObject.SetActive(true);
        // Player names longer than seven characters are cut; for example "ABCDEFGHIJ" becomes
        // "ABCDEFG...".
        m_labSelfName.text = BattleData.Instance.m_heroData.m_strName.Length > 7 ? BattleData.Instance.m_heroData.m_strName.Substring(0, 7) + "..." : BattleData.Instance.m_heroData.m_strName;

        m_labEnemyName.text = MultiLanguageMgr.Instance.GetStr(BattleData.Instance.m_enemyData.m_strName);

        SetHpMpNum(enemyLifeNum, m_spnEnemyLifeNum, BattleData.Instance.m_enemyData.m_nCurHp, BattleData.Instance.m_enemyData.m_nMaxHp, true);
        SetHpMpNum(selfLifeNum, m_spnSelfLifeNum, BattleData.Instance.m_heroData.m_nCurHp, BattleData.Instance.m_heroData.m_nMaxHp, true);
        SetHpMpNum(enemyMagicNum, m_spnEnemyMagicNum, BattleData.Instance.m_enemyData.m_nCurMana, BattleData.Instance.m_enemyData.m_nMaxMana, false);
        SetHpMpNum(m_spnSelfMagicNum, null, BattleData.Instance.m_heroData.m_nCurMana, BattleData.Instance.m_heroData.m_nMaxMana, false);

        int nNum = BattleData.Instance.m_heroData.m_nCurMana;

        int nMaxNum = BattleData.Instance.m_heroData.m_nMaxMana < 0 ? 0 : BattleData.Instance.m_heroData.m_nMaxMana;
        // The discard-area label shows the raw current and max values, such as "3/5", without the
        // clamp SetHpMpNum applies.
        m_labSelfMagicNum.text = BattleData.Instance.m_heroData.m_nCurMana + "/" + BattleData.Instance.m_heroData.m_nMaxMana;
    }

    private void OnShowTalkUI(object[] args)
    {
        // args[0] must be a List of BatTalkData. Lines are appended to the queue, and a drain
        // already running picks them up in its loop.
        List<BatTalkData> listBatTalk = (List<BatTalkData>)args[0];
        for (int i = 0; i < listBatTalk.Count; i++)
        {
            m_queueTalkData.Enqueue(listBatTalk[i]);
        }
        if (m_bIsProcessBattleTalk == true)
        {
            return;
        }
        StartCoroutine(ShowTalkUI());
    }

    /// <summary>
    /// 刷新敌方对话
    /// </summary>
    /// <param name="args"></param>
    private void OnRefreshEnemySay(object[] args)
    {
        // Only one enemy line is kept: the previous bubble is destroyed before the id is read.
        if (m_objEnemyText != null)
        {
            DestroyImmediate(m_objEnemyText);
        }

        int nId = (int)args[0];
        // Enemies in ms_dicEnterInfo get no bubble and no voice, though any old bubble has already
        // been removed.
        if (StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId) == true)
        {
            return;
        }

        List<HeroInfo> lisHeroInfo = StaticData.GetDataList<HeroInfo>(StaticData.DataType.DT_HeroInfo);
        // The HeroInfo is matched on nID equal to the enemy's job. With no match nothing is shown.
        HeroInfo tmpHeroInfo = lisHeroInfo.Find(_info => _info.nID == BattleData.Instance.m_enemyData.m_nJob); ;
        if (tmpHeroInfo == null)
        {
            return;
        }

        m_objEnemyText = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;
        UISprite spr = MGUtility.GetCompt<UISprite>(m_objEnemyText, "MainWidget/TalkFram");
        UILabel lab = MGUtility.GetCompt<UILabel>(m_objEnemyText, "MainWidget/TalkLab");
        GameDefine.TALKUI_DEFLECTION type = (GameDefine.TALKUI_DEFLECTION)intEnemyDic[0];
        UIWidget sprWidget = spr.GetComponent<UIWidget>();
        UIWidget labwidget = lab.GetComponent<UIWidget>();
        // Grid 0 for the enemy is anchor "21" with intEnemyDic[0], which is 0, as the flip, and
        // sprite HERO_ENEMY_SAY_BG.
        spr = TalkUIPosition(spr, false, 0, type, HERO_ENEMY_SAY_BG);

        string strContant = MultiLanguageMgr.Instance.GetStr(tmpHeroInfo.m_listStrHeroText[nId]);
        lab.text = strContant;
        lab.fontSize = 30;
        // The frame is 146 units taller than the label and a fixed 362 wide.
        sprWidget.height = labwidget.height + 146;
        sprWidget.width = 362;
        Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatTalk" + nId);
        StartCoroutine(HideEnemyText(m_objEnemyText));
    }

    /// <summary>
    /// 关闭等待提示框
    /// </summary>
    /// <param name="args"></param>
    private void OnCloseEnemyChangeCard(object[] args)
    {
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            m_objTemplateWaitTip.SetActive(false);

        }
    }

    private IEnumerator ShowTalkUI()
    {
        // The flag stays set for the whole drain, so OnShowTalkUI only enqueues while a drain is
        // running.
        m_bIsProcessBattleTalk = true;

        // Each line gets its own bubble; a new line starts after a 3.5 second wait.
        while (m_queueTalkData.Count > 0)
        {
            BatTalkData talkData = m_queueTalkData.Dequeue();

            GameObject talkUIObj = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(TALK_UI_PATH)) as GameObject;

            m_aniTalkUI = talkUIObj.GetComponent<Animator>();

            UISprite spr = MGUtility.GetCompt<UISprite>(talkUIObj, "MainWidget/TalkFram");
            UILabel lab = MGUtility.GetCompt<UILabel>(talkUIObj, "MainWidget/TalkLab");

            talkUIObj.SetActive(true);
            // m_nGrid must be between 0 and 7 to index the self and enemy tables; m_bIsSelf picks
            // which table.
            GameDefine.TALKUI_DEFLECTION type = (GameDefine.TALKUI_DEFLECTION)(talkData.m_bIsSelf ? intSelfDic[talkData.m_nGrid] : intEnemyDic[talkData.m_nGrid]);
            spr = TalkUIPosition(spr, talkData.m_bIsSelf, talkData.m_nGrid, type, talkData.m_strFrameName);
            string strContant = string.Empty;

            strContant = talkData.m_strTalk;

            lab.text = strContant;

            UIWidget sprWidget = spr.GetComponent<UIWidget>();
            UIWidget labwidget = lab.GetComponent<UIWidget>();
            
            // Non-zero grids use font size 27 and a frame 52 taller and 61 wider than the label.
            // Grid 0 uses the larger layout also used for enemy lines.
            if (talkData.m_nGrid != 0)
            {
                lab.fontSize = 27;
                sprWidget.height = labwidget.height + 52;
                sprWidget.width = labwidget.width + 61;
                if(talkData.m_nGrid == 7 || talkData.m_nGrid == 17)
                {
                    spr.transform.localPosition = new Vector3(9f,22.95f,0);
                }
            }
            else
            {
                lab.fontSize = 30;
                sprWidget.height = labwidget.height + 146;
                sprWidget.width = 362;
            }
            // The anchor string is parsed as the State value; for example self grid 2 gives "02",
            // so State 2. The frame name must also parse as an integer for the Frame value.
            string strNum = talkData.m_bIsSelf ? strSelfTalk[talkData.m_nGrid] : strEnemyTalk[talkData.m_nGrid];
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTalkUI, "State", Convert.ToInt32(strNum));
            Singleton<SoundManager>.Instance.PlaySFXWithAnim(m_aniTalkUI, "Frame", Convert.ToInt32(talkData.m_strFrameName));
            yield return new WaitForSeconds(3.5f);
        }
        m_bIsProcessBattleTalk = false;
    }

    private IEnumerator HideEnemyText(GameObject obj)
    {
        // Used for both the player's and the enemy's bubbles: after 3 seconds the given bubble is
        // destroyed.
        yield return new WaitForSeconds(3f);
        DestroyImmediate(obj);

        // A destroyed object compares equal to null in Unity. When the player's sent bubble is
        // gone, the six option frames get their colliders back and lose the grey.
        if (m_objSelfText == null)
        {
            for (int i = 0; i < 6; i++)
            {
                Debug.Log("m_objSelfTalkText:" + m_objSelfTalkText[i]);
                if (m_objSelfTalkText[i] == null)
                {
                    continue;
                }

                BoxCollider boxCollider = MGUtility.GetCompt<BoxCollider>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                if (boxCollider != null)
                {
                    boxCollider.enabled = true;
                }

                UISprite uiSprite = MGUtility.GetCompt<UISprite>(m_objSelfTalkText[i], "MainWidget/TalkFram");
                if (uiSprite != null)
                {
                    uiSprite.Gray = false;
                }
            }
            
        }
    }

    private IEnumerator HideSelfText(float nTime)
    {
        yield return new WaitForSeconds(nTime);
        // Hides every quick-chat slot after the given delay.
        for (int i = 0; i < 6; i++)
        {
            m_objSelfTalkText[i].SetActive(false);
        }
    }

	private void ShowStartBattleEffect(object[] args)
	{
		// args[0] must be a bool; it shows or hides the start button's effect child.
		bool bShow = (bool) args[0];

		MGUtility.GetObj(gameObject, "Center-Right/Center-Right/StartBatleBtn/UI_zhandoutiqianjieshu").SetActive(bShow);
	}

    private void UpdateTopSectorCard(int cardCount)
    {
        // Negative counts return before any child is touched; ShowAllIcon and
        // showRoundAndStartBattleBtn pass -1 and -2.
        if (cardCount < 0) return;

        // 获得子对象节点列表，根据count数量修改节点的隐藏状态
        List<Transform> childObjects = new List<Transform>();
        // The first cardCount children are shown and kept for layout, and the rest are hidden. A
        // count above the child count would make the loop below index past childObjects.
        for (int i = 0; i < topCardsParent.transform.childCount; i++)
        {            
            Transform childObj = topCardsParent.transform.GetChild(i);
            childObj.gameObject.SetActive(i < cardCount);               // 设置激活状态

            // 如果是在选中的数量范围内的，添加到列表
            if (i < cardCount)
            {
                childObjects.Add(childObj);
            }
        }

        // 设置节点的局部坐标和旋转，根据count数量，动态调整。
        float ROTATION_DELTA = 10f; // 卡牌之见的角度差
        float ROTATION_DELTAY = 15f; // 卡牌之见的Y轴偏移变化量
        float POSITION_DELTA = 70f; // 卡牌之见的位移差
        // For an odd count the middle card sits at 0. For an even count, center is the count
        // itself and half a step is added to each offset.
        bool isOdd = cardCount % 2 != 0; // 是否是基数
        float center = isOdd ? (cardCount - 1) : cardCount;
        for (int i = 0; i < cardCount; i++)
        {
            // Three cards give rotations -10, 0 and 10, x positions -70, 0 and 70, and y offsets
            // 15, 0 and 15. Two cards give rotations -5 and 5, x positions -35 and 35, and y 7.5
            // for both.
            float rotation = -center / 2 * ROTATION_DELTA + ROTATION_DELTA * i + (isOdd ? 0 : ROTATION_DELTA / 2);
            Vector3 localRot = new Vector3(0, 0, rotation);
            float xPosition = -center / 2f * POSITION_DELTA + POSITION_DELTA * i + (isOdd ? 0 : POSITION_DELTA / 2f);
            float yPosition = Mathf.Abs( -center / 2f * ROTATION_DELTAY + ROTATION_DELTAY * i + (isOdd ? 0 : ROTATION_DELTAY / 2f));
            Vector3 localPos = new Vector3(xPosition, yPosition, 0);

            // Local offsets under topCardsParent are turned into world values, because iTween's
            // MoveTo and RotateTo here are given world targets.
            Vector3 worldPos = topCardsParent.transform.TransformPoint(localPos);
            Vector3 wordRot = topCardsParent.transform.TransformDirection(localRot);


            // The card moves and turns to its slot over 0.5 seconds.
            Hashtable hash = new Hashtable();
            hash.Add("time", 0.5f);
            hash.Add("position", worldPos);
            hash.Add("rotation", wordRot);
            iTween.MoveTo(childObjects[i].gameObject, hash);               // 位移动画
            iTween.RotateTo(childObjects[i].gameObject, wordRot, 0.5f);     // 旋转动画
        }
    }

    /// <summary>
    /// 显示受伤情况
    /// </summary>
    private void ShowHurtPreformanceSelf()
    {
        m_sprSelfFaceIcon.gameObject.SetActive(true);
        m_ShowIconSelf.ChangeState(ShowIcon.ICON_STATE.HURT, false);

    }

    /// <summary>
    /// 显示受伤情况
    /// </summary>
    private void ShowHurtPreformanceEnemy()
    {
        m_sprEnemyFaceIcon.gameObject.SetActive(true);
        m_ShowIconEnemy.ChangeState(ShowIcon.ICON_STATE.HURT, true);
    }

    private void OnRollBackBtnChange(object[] args)
    {
        // args[0] must be a bool that shows or hides the roll-back button.
        bool nFlag = (bool)args[0];
        objRollBackBtn.SetActive(nFlag);
    }

    private void OnShowGameEndUI(object[] args)
    {
        // The status becomes END and CS_BALANCE is sent before any end show starts. m_isWinOrLose
        // keeps the dark layer up if ShowStrategy is still running.
        BattleData.Instance.m_battleStatus = GameDefine.BATTLE_STATUS.BAT_STA_END;
        m_isWinOrLose = true;
        Singleton<NetSender>.Instance.CS_BALANCE();
        // With no argument the result is 0, which takes the lose path.
        winorlose = args.Length > 0 ? Convert.ToInt32(args[0]) : 0;
        m_spnPourTime.gameObject.SetActive(false);
        // With enter info, a win with a non-zero nEndStroyId plays that cut scene and shows the
        // result from its callback. A win without one shows the result at once, and 0 shows the
        // loss. Any other value takes none of these branches.
        if (BattleData.Instance.m_battleEnterInfo != null)
        {
            if (BattleData.Instance.m_battleEnterInfo.nEndStroyId != 0 && winorlose == 1)
            {	
                if (m_isShowIcon && !m_isHideIcon)
                {
                    EventManager.SendEvent(EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE,1);
                }              
                // The enemy's death show is raised only if portraits are up and the enemy is not
                // hidden.
                Globals.Instance.m_cutSceneMgr.PlayCutScene(BattleData.Instance.m_battleEnterInfo.nEndStroyId, OnShowBattleEnd);	
            }
            else if (BattleData.Instance.m_battleEnterInfo.nEndStroyId == 0 && winorlose == 1)
            {
                if (m_isShowIcon && !m_isHideIcon)
                {
                    EventManager.SendEvent(EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, 1);
                }
                OnShowBattleEnd();
            }
            else if (winorlose == 0)
            {
                if (m_isShowIcon)
                {
                    EventManager.SendEvent(EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, 0);
                }
                OnShowBattleEnd();
            }
        }
        else
        {
           
            // With no enter info the result starts first and the death show is raised after it.
            OnShowBattleEnd();
            if (winorlose == 1 && m_isShowIcon && !m_isHideIcon)
            {
                EventManager.SendEvent(EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, 1);
            }
            else if (winorlose == 0 && m_isShowIcon)
            {
                EventManager.SendEvent(EventType.UI_BATTLEMAINUI_SHOW_DIE_PERFORMANCE, 0);
            }
        }


    }
    /// <summary>
    /// 显示胜利失败特效
    /// </summary>
    private void OnShowBattleEnd()
    {
        // Marks that the end screen has begun, then runs it with the stored result.
        bIsShowBattleEnd = true;	
        StartCoroutine(GameEndUI(winorlose));
    }

    /// <summary>
    /// 游戏结束界面效果
    /// </summary>
    private IEnumerator GameEndUI(int winOrLose)
    {
        // On a win the enemy's voice plays, and on a loss the player's. "_BattleLose" plays when
        // that side's HP is exactly 0, and "_BattleSurrender" otherwise.
        if (winOrLose == 1)
        {
            if (BattleData.Instance.m_enemyData.m_nCurHp == 0)
            {
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BattleLose");
            }
            else
            {
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BattleSurrender");
            }
        }            
        else
        {            
            if (BattleData.Instance.m_heroData.m_nCurHp == 0)
            {                
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BattleLose");
            }
            else
            {                                
                Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BattleSurrender");
            }
        }       
        // The dark background gets its collider back so clicks reach OnCloseGameEnd, and music
        // switches to "victory" for 1 or "defeat" otherwise.
        blackBG.SetActive(true);
        sprBg.GetComponent<BoxCollider>().enabled = true;
        TweenAlpha.Begin(sprBg, 0.3f, 1f).from = 1;
        Singleton<SoundManager>.Instance.StopBGM();
        string nsoundID = winOrLose == 1 ? "victory" : "defeat";
        Singleton<SoundManager>.Instance.PlayBGM(nsoundID);

        GameObject objBattleEnd = GameObject.Instantiate(Singleton<GameDataManager>.Instance.LoadObject<GameObject>(BATTLEEND_PATH)) as GameObject;
        objBattleEnd.transform.parent = transform;
        objBattleEnd.transform.localScale = new Vector3(1f, 1f, 1f);
        // BattleSettlement finds this object by that name to hide it.
        objBattleEnd.transform.name = "TemplateBattleEndAni";
        finishBtn.gameObject.SetActive(false);
        TemplateBattleEnd tempBattleEnd = objBattleEnd.GetComponent<TemplateBattleEnd>();
        tempBattleEnd.SetBattleEnd(BattleData.Instance.m_heroData.m_nJob, winOrLose);
        // With no click, the end screen stays for 50 seconds and CloseGameEnd settles 10 seconds
        // later.
        yield return new WaitForSeconds(50f);
        StartCoroutine(CloseGameEnd());
    }

    /// <summary>
    /// 结算线框关闭
    /// </summary>
    /// <returns></returns>
    private IEnumerator CloseGameEnd()
    {
        // The collider is turned on again in case something turned it off during the 50 seconds.
        sprBg.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(10f);
        BattleSettlement();
    }


    #endregion

    private void SendIconEnd()
    {
        // m_bIconEnd is set by the End handler attached in ShowAllIcon; if the frame animation has
        // not ended within 2 seconds, no event is raised.
        if (m_bIconEnd)
        {
            EventManager.SendEvent(EventType.UI_BATTLEMAINUI_BATSTART_PLAY_END);
        }
    }
    #endregion
}
