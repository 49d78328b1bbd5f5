/*
 * Drives UIManager's confirm queue, the waiting lock, the deck chooser and the settings window
 * through their widgets, checking the printed screen after each step. FreshUI is the shared setup,
 * also called from other classes: it makes sure Globals and the UI root exist, removes a leftover
 * confirm box and clears UIManager, so every test starts with empty queues. Confirm entries are
 * only built on ui.Update, which is why each CreateConfirm is followed by one. Windows that close
 * on a later frame are given one Engine.Frame before their absence is checked.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The screens as UIManager opens them, driven through their widgets.
    [Collection("Client state")]
    public class ScreenTests
    {
        /// <summary>
        /// Paths of the confirm box and the deck chooser clones as they are placed under the UI
        /// root.
        /// </summary>
        const string CONFIRM = "UI Root/TemplateConfirmUI(Clone)";
        const string DECKS = "UI Root/TemplateGroupChooseWindow(Clone)";

        // Globals and the UI root as the start builds them, with UIManager's queues emptied.
        internal static UIManager FreshUI()
        {
            // A Globals created here starts in the game status, so screens that check it open at
            // once.
            if (Globals.Instance == null)
            {
                new GameObject("GlobalObject").AddComponent<Globals>();
                Globals.Instance.m_gameStatus = GameDefine.GAME_STATUS.GAME_STA_GAME;
            }
            if (GameObject.Find("/UI Root") == null)
            {
                new GameObject("UI Root");
            }
            GameObject old = GameObject.Find("/" + CONFIRM);
            if (old != null)
            {
                // Destroyed immediately, not at end of frame, so the next test's Find can't see
                // the old box.
                Object.DestroyImmediate(old);
            }
            UIManager ui = Singleton<UIManager>.Instance;
            // Clear(true) empties UIManager's queues; without it an entry queued by an earlier
            // test would show first.
            ui.Clear(true);
            return ui;
        }

        [Fact]
        public void ConfirmRunsTheHandlerOfTheButtonPressedAndShowsTheNextEntry()
        {
            UIManager ui = FreshUI();
            string answered = "";
            ui.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, "first", () => answered += "ok1,", () => answered += "cancel1,");
            ui.CreateConfirm(UIDefine.CONFIRM_TYPE.SELECT, "second", () => answered += "ok2,", () => answered += "cancel2,");

            // The first entry queued shows first.
            ui.Update();
            Assert.Contains(CONFIRM + "/MainWidget/FramWidget/Content: label \"first\"", UIScreen.Print());
            Assert.True(UIScreen.Click(CONFIRM + "/MainWidget/CancelBtn"));
            // Cancel ran only the first entry's cancel handler; neither handler of the second
            // entry has run.
            Assert.Equal("cancel1,", answered);
            Assert.Null(UIScreen.Find(CONFIRM));

            // Entries share the dynamic-text id 0, so answering one drops them all.
            ui.Update();
            Assert.Null(UIScreen.Find(CONFIRM));

            ui.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, "third", () => answered += "ok3,", () => answered += "cancel3,");
            ui.Update();
            Assert.True(UIScreen.Click(CONFIRM + "/MainWidget/OKBtn"));
            // Worked: the string is "cancel1," followed by "ok3,", so the second entry's handlers
            // never ran, and a third entry queued afterwards still shows and answers.
            Assert.Equal("cancel1,ok3,", answered);
        }

        // An error takes the place of the entry shown, and an answered box leaves no template counted.
        [Fact]
        public void ErrorConfirmShowsInFrontOfTheShownEntry()
        {
            UIManager ui = FreshUI();
            ui.CreateConfirm(UIDefine.CONFIRM_TYPE.NORMAL, "shown");
            ui.Update();
            ui.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, "error");
            // The error is queued while "shown" is on screen; the next Update must put the error
            // in front.
            ui.Update();

            Assert.Contains(CONFIRM + "/MainWidget/FramWidget/Content: label \"error\"", UIScreen.Print());
            Assert.True(UIScreen.Click(CONFIRM + "/MainWidget/OKBtn"));
            // After OK the count of templates UIManager tracks must be back to 0, with no box left
            // counted.
            Assert.Equal(0, ui.m_nTemplateCount);
        }

        // A lock made after an unlock lasts its own time: the first lock's timer no longer ends it.
        [Fact]
        public void LockAfterAnUnlockLastsItsOwnTime()
        {
            FreshUI();
            const string WAITING = "UI Root/TemplateWaiting(Clone)";
            TemplateWaiting waiting = Singleton<TemplateWaiting>.Instance;
            waiting.OnShowWaiting(true, string.Empty, true, true, 1f);
            waiting.UnLock();
            // Worked: lock for 1s, unlock, wait 0.5s, lock again for 1s, wait 0.7s: 1.2s have
            // passed since the first lock, so the wait window must still be there.
            Frames(0.5f);
            waiting.OnShowWaiting(true, string.Empty, true, true, 1f);
            Frames(0.7f);
            Assert.NotNull(UIScreen.Find(WAITING));
            // Another 0.5s puts the second lock past its 1s, and the window must be gone.
            Frames(0.5f);
            Assert.Null(UIScreen.Find(WAITING));
        }

        /// <summary>
        /// Steps the engine in 0.1s frames until seconds is reached; float accumulation can add one
        /// frame, so 0.5 gives five or six frames.
        /// </summary>
        static void Frames(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.1f)
            {
                Engine.Frame(0.1f);
            }
        }

        // The confirm box is shown before its depth sort starts, so no coroutine of it is refused.
        [Fact]
        public void ConfirmBoxSortsItsDepthOnceShown()
        {
            UIManager ui = FreshUI();
            System.IO.TextWriter err = System.Console.Error;
            System.IO.StringWriter log = new System.IO.StringWriter();
            // The captured writer is wrapped with TextWriter.Synchronized so writes from any
            // thread go through one lock.
            System.Console.SetError(System.IO.TextWriter.Synchronized(log));
            try
            {
                ui.CreateConfirm(UIDefine.CONFIRM_TYPE.ONLYOK, "shown");
                ui.Update();
            }
            finally
            {
                System.Console.SetError(err);
            }

            Assert.Contains(CONFIRM + "/MainWidget/FramWidget/Content: label \"shown\"", UIScreen.Print());
            // The engine logs this message when a coroutine is started on an inactive object; the
            // box must already be active when its depth sort begins.
            Assert.DoesNotContain("Coroutine couldn't be started", log.ToString());
            Assert.True(UIScreen.Click(CONFIRM + "/MainWidget/OKBtn"));
        }

        [Fact]
        public void DeckChoiceHandsTheChosenDeckToTheCaller()
        {
            FreshUI();
            List<GroupListData> decks = Globals.Instance.m_userCardGroupData.grouplistinfo;
            decks.Clear();
            // GroupListData's first value is what the caller receives and the third is what
            // becomes the chosen group id; the expected answers 8 and id 102 below come from the
            // second deck.
            decks.Add(new GroupListData(3, "fire", 101, null, null));
            decks.Add(new GroupListData(8, "water", 102, null, null));
            // The chosen id is reset so the final check can only pass if the choice set it.
            ModuleGIMainMenu.Instance.m_nChoseCardGroupID = 0;
            List<int> answers = new List<int>();

            // Showing a deck in the guild needs no deck: OK without one answers -1.
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_DISPLAY, id => answers.Add(id));
            // Group1 is the second row, the "water" deck.
            Assert.Contains(DECKS + "/MainWidget/GroupList/Grid/Group1/Label: label \"water\"", UIScreen.Print());
            Assert.True(UIScreen.Click(DECKS + "/MainWidget/OKBtn"));
            // One frame at 30 fps lets the window close before its absence is checked.
            Engine.Frame(1f / 30f);
            Assert.Null(UIScreen.Find(DECKS));

            // A battle waits for a deck; the deck picked goes to the caller and becomes the one
            // the matching and battle screens show.
            TemplateGroupChooseWindow.Create(TemplateGroupChooseWindow.SHOW_TYPE.GUILD_PVP, id => answers.Add(id));
            Assert.True(UIScreen.Click(DECKS + "/MainWidget/OKBtn"));
            // In the battle mode OK with no deck picked keeps the window open and sends no answer.
            Assert.NotNull(UIScreen.Find(DECKS));
            Assert.True(UIScreen.Click(DECKS + "/MainWidget/GroupList/Grid/Group1"));
            Assert.True(UIScreen.Click(DECKS + "/MainWidget/OKBtn"));
            Engine.Frame(1f / 30f);

            // Worked: -1 from the display mode's deck-less OK, then 8 from the water deck picked
            // in the battle mode.
            Assert.Equal(new List<int> { -1, 8 }, answers);
            Assert.Equal(102, ModuleGIMainMenu.Instance.m_nChoseCardGroupID);
            Assert.Equal("water", ModuleGIMainMenu.Instance.m_strChoseCardGroupName);
            Assert.Null(UIScreen.Find(DECKS));
        }

        [Fact]
        public void SettingsWindowSwitchesItsPagesAndTheVolumeSliderSavesItsValue()
        {
            FreshUI();
            ModuleGIMainMenu.Instance.OnPushSet();
            // One frame lets the window build; the Settings page starts hidden.
            Engine.Frame(1f / 30f);
            const string SET = "UI Root/TemplateSetWindow(Clone)/MainWiget/";
            Assert.Null(UIScreen.Find(SET + "Settings"));

            Assert.True(UIScreen.Click(SET + "Menu/Grid/SettingButton"));
            Assert.True(UIScreen.Click(SET + "GameSetting/Grid/AudioSettingButton"));
            Assert.Null(UIScreen.Find(SET + "Menu"));
            // Typing "0.25" into the slider must reach the saved background-music volume exactly.
            Assert.True(UIScreen.Type(SET + "Settings/MusicSlider", "0.25"));
            Assert.Equal(0.25f, Singleton<PlayerPrefsManager>.Instance.GetBGMVolume());
            // The window is destroyed by hand because FreshUI only removes leftover confirm boxes.
            Object.DestroyImmediate(GameObject.Find("/UI Root/TemplateSetWindow(Clone)"));
        }
    }
}
