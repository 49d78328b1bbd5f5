/*
 * Checks the client's shared managers, which keep their state in statics. EventManager is tested
 * for duplicate, one-shot and mid-send registrations, and Timer for listeners due by delay, by
 * server clock, by type and by disposal. TeachManager's main and battle tutorials are tested along
 * with the level-up popup that reads them, and the scene change, SevenBagMgr, CoroutineMgr and the
 * shield-word check each get a test. Engine.Frame advances one frame where start, coroutines or
 * loading must run; Timer.Update and TeachManager.Update are called directly. Each test removes
 * the listeners and table entries it added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TCGTimer;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The client's managers the jobs rest on: the event bus, the timer, the tutorial checks the
    // popups read, the scene change and the text helpers. They share the
    // client's static state, so they run one after another in this class.
    public class ManagerTests
    {
        /// <summary>
        /// Frame length passed to Engine.Frame: one thirtieth of a second.
        /// </summary>
        const float FRAME = 1f / 30f;

        /// <summary>
        /// Counts its calls and records each argument array, as an event handler or as a coroutine.
        /// </summary>
        class Counter
        {
            public int count;
            public List<object[]> received = new List<object[]>();

            /// <summary>
            /// An instance method, so two delegates built over it on the same Counter are equal by
            /// target and method. The removal test depends on that.
            /// </summary>
            public void On(object[] args)
            {
                count++;
                received.Add(args);
            }

            /// <summary>
            /// Each call makes a new endless iterator that adds one per step.
            /// </summary>
            public IEnumerator CountEachFrame()
            {
                while (true)
                {
                    count++;
                    yield return null;
                }
            }
        }

        // Globals as the start builds it; a status other than NONE keeps Startup from running on
        // the first frame.
        static Globals TestGlobals()
        {
            // Globals is created only once, since later tests reuse Globals.Instance.
            if (Globals.Instance == null)
            {
                new GameObject("GlobalObject").AddComponent<Globals>();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            }
            return Globals.Instance;
        }

        // The main scene's level is loaded at the end of the first frame and built on the next.
        // MainUI is then taken away before its Start opens the main menu.
        static void EnterMainScene()
        {
            TestGlobals();
            // The level loads at the end of the first frame and the main screen is built on the
            // second, hence two frames.
            Singleton<SceneManager>.Instance.ChangeScene(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN);
            Engine.Frame(FRAME);
            Engine.Frame(FRAME);
        }

        static void LeaveMainUI()
        {
            // DestroyImmediate removes MainUI at once, before its Start can run on a later frame.
            GameObject main = GameObject.Find("/UI Root/MainUI");
            if (main != null)
                UnityEngine.Object.DestroyImmediate(main);
        }

        [Fact]
        public void RemovalWithANewDelegateOverTheSameMethodRemovesOnlyThatListener()
        {
            // BattleRecord unregisters with new delegate instances.
            Counter removed = new Counter();
            Counter kept = new Counter();
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new Action<object[]>(removed.On));
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new Action<object[]>(kept.On));

            // The new delegate equals removed.On by target and method, so only that listener goes.
            // kept still gets 7 and "x" as its arguments.
            EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, new Action<object[]>(removed.On));
            EventManager.SendEvent(GameEvent.EventType.BATTLE_SHOW_GRID, 7, "x");

            Assert.Equal(0, removed.count);
            Assert.Equal(1, kept.count);
            Assert.Equal(new object[] { 7, "x" }, kept.received[0]);
            // kept is removed so later sends of this event do not reach it.
            EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_SHOW_GRID, kept.On);
        }

        [Fact]
        public void RepeatedRegistrationCallsOnceAndAOneShotOnlyForTheNextEvent()
        {
            Counter once = new Counter();
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, once.On);
            // The second registration of the same delegate adds nothing: two sends give 2 calls,
            // not 4.
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, once.On);
            Counter shot = new Counter();
            // true marks a one-shot listener, removed after the first event it receives.
            EventManager.RegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, shot.On, true);

            EventManager.SendEvent(GameEvent.EventType.BATTLE_HIDE_GRID);
            EventManager.SendEvent(GameEvent.EventType.BATTLE_HIDE_GRID);

            Assert.Equal(2, once.count);
            Assert.Equal(1, shot.count);
            // No arguments reach the handler as an empty array.
            Assert.Empty(once.received[0]);
            // shot needs no removal, since it was dropped after its one call.
            EventManager.UnRegisterEvent(GameEvent.EventType.BATTLE_HIDE_GRID, once.On);
        }

        [Fact]
        public void AListenerRemovedWhileTheEventRunsStillGetsThatEventButNotTheNext()
        {
            Counter late = new Counter();
            // remover was registered first and removes late during the first send. late still gets
            // that event but not the second, so it counts 1.
            Action<object[]> remover = args => EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_START2, late.On);
            EventManager.RegisterEvent(GameEvent.EventType.RECORD_START2, remover);
            EventManager.RegisterEvent(GameEvent.EventType.RECORD_START2, late.On);

            EventManager.SendEvent(GameEvent.EventType.RECORD_START2);
            EventManager.SendEvent(GameEvent.EventType.RECORD_START2);

            Assert.Equal(1, late.count);
            EventManager.UnRegisterEvent(GameEvent.EventType.RECORD_START2, remover);
        }

        [Fact]
        public void TimerListenerFiresOnceOnTheFirstUpdateAtOrAfterItsTime()
        {
            int fired = 0;
            // Even with a delay of 0 the listener fires only at the next Update.
            TimeListener now = Timer.AddTimeListener(() => fired++, 0f, TimerListerType.NULL);
            Assert.True(Timer.Contain(now));
            Assert.Equal(0, fired);

            Timer.Update();
            Assert.Equal(1, fired);
            // A fired listener is removed, so the second Update calls nothing.
            Assert.False(Timer.Contain(now));

            Timer.Update();
            Assert.Equal(1, fired);
        }

        [Fact]
        public void ClockListenerWaitsForTheServerTime()
        {
            // The heartbeat is scheduled this way: five minutes of server time ahead.
            TimeMgr.ServerSyncTime = 1700000000;
            int due = 0, later = 0;
            // These overloads take a DateTime on the server clock: one second past is due now,
            // while five minutes ahead must wait.
            Timer.AddTimeListener(() => due++, TimeMgr.CurrentDateTime.AddSeconds(-1), TimerListerType.NULL);
            TimeListener heart = Timer.AddTimeListener(() => later++, TimeMgr.CurrentDateTime.AddMinutes(5), TimerListerType.NULL);

            Timer.Update();

            Assert.Equal(1, due);
            Assert.Equal(0, later);
            Assert.True(Timer.Contain(heart));
            // RemoveListener drops a pending listener before it fires.
            Timer.RemoveListener(heart);
            Assert.False(Timer.Contain(heart));
        }

        [Fact]
        public void DeletingATimerTypeAndDisposingAViewRemoveTheirListeners()
        {
            int pour = 0, other = 0, view = 0;
            Timer.AddTimeListener(() => pour++, 0f, TimerListerType.TIMER_POURTIME);
            Timer.AddTimeListener(() => other++, 0f, TimerListerType.NULL);
            List<IDisposable> disposables = new List<IDisposable>();
            TimeListener viewListener = Timer.AddTimeListener(() => view++, 0f, TimerListerType.NULL).AddTo(disposables);

            // Deleting by type removes every TIMER_POURTIME listener. Disposing the list removes
            // the listener AddTo put there, so only the NULL-typed one left fires.
            Timer.DeleteTimeListener(TimerListerType.TIMER_POURTIME);
            disposables.ForEach(d => d.Dispose());
            Timer.Update();

            Assert.Equal(0, pour);
            Assert.Equal(1, other);
            Assert.Equal(0, view);
            Assert.False(Timer.Contain(viewListener));
        }

        [Fact]
        public void MainTutorialGroupStaysOpenUntilItsTriggerIsReportedAndIsKept()
        {
            Globals globals = TestGlobals();
            // Starts with no completed groups and the player in the new-hand state.
            globals.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE, string.Empty, false);
            globals.m_userData.SetCommonPair(UserData.COMMON_PAIR_KEY.PLAYER_NEW_HAND_STATE, "1", false);
            // The table is cleared and filled with a single step: group 11, index 1, for new
            // players, triggered by opening the shop layout and marking the group's end.
            TeachGroupInfo.DicMainTeachGroup.Clear();
            MainTeachInfo step = new MainTeachInfo();
            step.m_nGroupID = 11;
            step.m_nIndexID = 1;
            step.m_PlayerType = MainTeachInfo.PLAYER_TYPE.NEW_PLAYER;
            step.m_triggerType1 = MainTeachInfo.TRIGGER_TYPE.ON_OPEN_LAYOUT;
            step.m_nTriggerParam1 = (int)UIDefine.LAYOUT_TYPE.LayoutShopUI;
            step.m_bIsOverTag = true;
            TeachGroupInfo.SetMainTeachInfo(step);

            TeachManager teach = Singleton<TeachManager>.Instance;
            // Clear then SetMainTeachData rebuilds the tutorial state from the table and the
            // common pair.
            teach.Clear();
            teach.SetMainTeachData();
            teach.m_bIsStart = true;
            Assert.True(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH));
            Assert.True(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, true));

            // Another layout does not finish the step.
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, (int)UIDefine.LAYOUT_TYPE.LayoutArrayCard);
            // The event only records the state; Update is what checks it against the step's
            // trigger.
            teach.Update();
            Assert.True(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false));

            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_MAIN_STATE_DATA, TeachManager.MAIN_STATE_TYPE.OPEN_LAYOUT_UI, (int)UIDefine.LAYOUT_TYPE.LayoutShopUI);
            // Opening the shop completes group 11, which is saved in the common pair as "11#".
            teach.Update();
            Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false));
            Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH));
            Assert.Equal("11#", globals.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.PAIR_TEACH_COMPLETE));

            // After a logout the progress is read back from the common pair.
            teach.Clear();
            // Rebuilding from the pair after Clear keeps group 11 done.
            teach.SetMainTeachData();
            Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH, 11, false));
            Assert.False(teach.IsHaveTeach(TeachManager.TEACH_TYPE.MAIN_TEACH));
            // The static table is emptied so other tests do not see this group.
            TeachGroupInfo.DicMainTeachGroup.Clear();
        }

        [Fact]
        public void SceneChangeToMainLoadsTheLevelAndBuildsTheMainScreen()
        {
            EnterMainScene();

            Assert.Equal(SceneManager.SCENE_TYPE.SCENE_TYPE_MAIN, Singleton<SceneManager>.Instance.getCurSceneType());
            // The scene change leaves the game status at GAME_STA_GAME.
            Assert.Equal(GameDefine.GAME_STATUS.GAME_STA_GAME, Globals.Instance.m_gameStatus);
            Assert.NotNull(GameObject.Find("/UI Root/MainUI").GetComponent<MainUI>());
            // MainUI's Awake found the camera and turned its blur off.
            Assert.False(GameObject.Find("/UI Root/Camera0").GetComponent<CameraEffectBlur>().enabled);
            LeaveMainUI();
        }

        [Fact]
        public void LevelUpPopupWaitsWhileABattleTutorialRuns()
        {
            EnterMainScene();
            // MainUI is taken away before its Start, so the main menu does not open during the
            // test.
            LeaveMainUI();
            TeachManager teach = Singleton<TeachManager>.Instance;
            teach.Clear();
            // The battle tutorial table holds one step: battle 9001, index 1, triggered by a
            // button click.
            BattleTeachInfo.DicBattleTeach.Clear();
            tcgData.BattleTeachConfig config = new tcgData.BattleTeachConfig();
            config.BattleID = 9001;
            config.IndexID = 1;
            config.Trigger1Type = (int)MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK;
            BattleTeachInfo.AddData(new BattleTeachInfo(config));
            UIManager.PopupWindowData popup = new UIManager.PopupWindowData();
            popup.m_type = UIDefine.POPUPWINDOW_TYPE.UPLEVEL;

            // The level-up popup may show until a battle tutorial is started, then it must wait.
            Assert.True(popup.CheckShowCondition(UIDefine.LAYOUT_TYPE.LayoutPvPMenu));
            Assert.True(teach.SetBattleTeachData(9001, 1));
            Assert.False(popup.CheckShowCondition(UIDefine.LAYOUT_TYPE.LayoutPvPMenu));

            // The start button click is the step's trigger; the click is taken by the tutorial.
            Assert.False(teach.CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK, MainTeachInfo.TRIGGER_TYPE.NONE));
            EventManager.SendEvent(GameEvent.EventType.TEACH_UPDATE_BATTLE_STATE_DATA, TeachManager.BATTLE_STATE_TYPE.BTN_BATTLE_START_CLICK);
            Assert.True(teach.CheckConditionByBattleTeach(MainTeachInfo.TRIGGER_TYPE.ON_BTN_CLICK, MainTeachInfo.TRIGGER_TYPE.NONE));
            // CheckTriggerBattleTeach advances past the clicked step. As the only step, that
            // completes the battle tutorial and lets the popup show again.
            teach.CheckTriggerBattleTeach();

            Assert.True(popup.CheckShowCondition(UIDefine.LAYOUT_TYPE.LayoutPvPMenu));
            Assert.True(teach.IsAllBattleTeachComplete(true));
            // A finished teaching battle has no teaching the next time.
            Assert.False(teach.SetBattleTeachData(9001, 1));
            BattleTeachInfo.DicBattleTeach.Clear();
        }

        [Fact]
        public void SevenDayBagOfTheLoginDayIsNewUntilTakenAndTheSeventhEndsIt()
        {
            Globals globals = TestGlobals();
            // The server time is fixed so the login day computed below is the same on every run.
            TimeMgr.ServerSyncTime = 1700000000;
            // Registered two days and an hour ago: login day 3.
            globals.m_userData.RegisterTime = TimeMgr.CurrentTime - 2 * 24 * 3600 - 3600;
            // The table is filled with one bag per day, 1 to BAG_DAYS, each carrying its day as
            // nId.
            StaticData.ms_SevenInfo.Clear();
            for (int day = 1; day <= SevenBagMgr.BAG_DAYS; day++)
            {
                SevenBagInfo bag = new SevenBagInfo();
                bag.nId.Value = day;
                StaticData.ms_SevenInfo[day] = bag;
            }
            SevenBagMgr bags = globals.m_SevenBagMgr;
            int changed = 0;
            Action<object[]> onChanged = args => changed++;
            // Each processed reward is expected to raise one change event.
            EventManager.RegisterEvent(GameEvent.EventType.UI_SEVEN_BAG_CHANGED, onChanged);

            tcgNetwork.S2C_LvRewardInfo info = new tcgNetwork.S2C_LvRewardInfo();
            // sevenIndex 1 marks bag 1 taken. The current bag is day 3, which can be taken, while
            // day 4 cannot yet, so there is a new bag.
            info.sevenIndex = 1;
            bags.ProcessLevelReward(info);

            Assert.Equal(3, bags._curbag.nId.Value);
            Assert.True(bags.isHaveNew.Value);
            Assert.False(bags.isSevenBagOver.Value);
            Assert.True(StaticData.ms_SevenInfo[1].HasRetrive.Value);
            Assert.True(StaticData.ms_SevenInfo[3].CanRetrive.Value);
            Assert.False(StaticData.ms_SevenInfo[4].CanRetrive.Value);

            // Taking index 3, today's bag, leaves nothing new.
            info.sevenIndex = 3;
            bags.ProcessLevelReward(info);
            Assert.False(bags.isHaveNew.Value);

            // Index 7, the last bag, ends the event. Three processed rewards give three change
            // events.
            info.sevenIndex = 7;
            bags.ProcessLevelReward(info);
            Assert.True(bags.isSevenBagOver.Value);
            Assert.Equal(3, changed);
            EventManager.UnRegisterEvent(GameEvent.EventType.UI_SEVEN_BAG_CHANGED, onChanged);
            // The static bag table is emptied for other tests.
            StaticData.ms_SevenInfo.Clear();
        }

        [Fact]
        public void RemovingACoroutineByAFreshIteratorStopsOnlyThatObjectsCoroutine()
        {
            // The chest countdown is removed this way (LayoutPvPMenu).
            CoroutineMgr mgr = new GameObject("CoroutineTest").AddComponent<CoroutineMgr>();
            Counter stopped = new Counter();
            Counter running = new Counter();
            // Both coroutines come from the same method but on different Counter objects.
            mgr.AddCoroutine(stopped.CountEachFrame());
            mgr.AddCoroutine(running.CountEachFrame());
            Engine.Frame(FRAME);
            // After one frame both counters stand at the same value, stoppedAt.
            int stoppedAt = stopped.count;

            // A fresh iterator from stopped's method is used for removal, and it stops only the
            // coroutine of that same object.
            mgr.RemoveCoroutine(stopped.CountEachFrame());
            Engine.Frame(FRAME);
            Engine.Frame(FRAME);

            Assert.Equal(stoppedAt, stopped.count);
            // running kept counting through the two frames, so its count passes stoppedAt.
            Assert.True(running.count > stoppedAt);
            UnityEngine.Object.DestroyImmediate(mgr.gameObject);
        }

        [Fact]
        public void ShieldedWordsAreRefusedAndSymbolsOnlyInNames()
        {
            // The word and the symbol are added to the live static lists and removed in finally,
            // so other tests never see them.
            List<ShieldWordInfo> words = StaticData.GetDataList<ShieldWordInfo>(StaticData.DataType.DT_ShieldWord_Config);
            ShieldWordInfo word = new ShieldWordInfo();
            word.strShieldWord = "badword";
            word.nErrorId = 5;
            words.Add(word);
            tcgData.ShieldSymbolConfig symbol = new tcgData.ShieldSymbolConfig();
            symbol.KeyWord = "#";
            StaticData.ms_listShieldSymbolConfig.Add(symbol);
            try
            {
                UIToolsClass tools = Singleton<UIToolsClass>.Instance;
                // "BadWord" inside the text matches the listed "badword", so the match ignores
                // case and position and the content is refused.
                Assert.False(tools.CheckWord("a BadWord here", UIToolsClass.ShieldType.CONTENT));
                Assert.True(tools.CheckWord("fine", UIToolsClass.ShieldType.NAME));
                // The "#" symbol is refused in names only; the same text passes as content.
                Assert.False(tools.CheckWord("na#me", UIToolsClass.ShieldType.NAME));
                Assert.True(tools.CheckWord("na#me", UIToolsClass.ShieldType.CONTENT));
            }
            finally
            {
                words.Remove(word);
                StaticData.ms_listShieldSymbolConfig.Remove(symbol);
            }
        }
    }
}
