/*
 * Tests the data-binding layer on its own. It covers modules built from DataContainer subclasses,
 * a private DataRepository that registers and fetches modules by type, responders attached to
 * handlers, and a ViewMediator that binds a child UILabel to an injected module. The tests build
 * their own repository and modules, so DataRepository.GlobalRepo is never touched. Only the last
 * test runs engine frames, so that the view's start can bind it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace TCG.Tests
{
    // The view binding: the repository, containers and their handlers, and a view bound to an
    // injected module.
    public class BindingTests
    {
        // A repository of the test's own, so that Clear leaves the program's global one alone.
        readonly DataRepository m_repo = new DataRepository();

        /// <summary>
        /// The handler declared here is inherited by RewardModule, so the tests can check that a
        /// derived module's own handlers and an inherited one notify separately.
        /// </summary>
        class RewardBase : DataContainer
        {
            public NumDataHandler<bool> claimed;
        }

        class RewardModule : RewardBase
        {
            public NumDataHandler<int> day;
            private StrDataHandler title;
            public ListDataHandler<int> items;
            public readonly int dayAtConstruction;

            /// <summary>
            /// day and title have no initializers, yet they are written here and day is read back.
            /// The handlers therefore already work while a derived constructor body runs.
            /// </summary>
            public RewardModule()
            {
                // As PurchaseModule does: the handlers are used in the constructor itself.
                day.Value = 3;
                title.Value = "first";
                dayAtConstruction = day.Value;
            }
        }

        class GuildModule : DataContainer
        {
            public NumDataHandler<int> guildId;
        }

        class MailModule : DataContainer
        {
        }

        class GuildBadge : ViewMediator
        {
            public GuildModule guild;

            /// <summary>
            /// Binds the child named "Label" to guild's guildId handler by the handler's name. The
            /// callback gets the label as target and the handler as updateData, and writes its
            /// value as text.
            /// </summary>
            protected override void OnSafeStart()
            {
                RespondData<UILabel>("Label", guild, guild.guildId.Name, args => args.target.text = args.updateData.Value.ToString());
            }
        }

        [Fact]
        public void RegisteringAnInstanceReplacesTheModuleOfThatType()
        {
            // A default RewardModule is registered first, so the instance registered below must
            // replace it rather than sit beside it.
            m_repo.RegisterDataModule<RewardModule>();
            RewardModule filled = new RewardModule();
            filled.day.Value = 9;

            // Fetching now returns this same object with day at 9, not the 3 a fresh module's
            // constructor sets.
            m_repo.RegisterDataModule(filled);

            Assert.Same(filled, m_repo.FetchDataModule<RewardModule>());
            Assert.Equal(9, m_repo.FetchDataModule<RewardModule>().day.Value);
        }

        [Fact]
        public void EverySetOfABoundFieldCallsItsResponders()
        {
            RewardModule module = new RewardModule();
            List<object> seen = new List<object>();
            // The responder is found by handler name through FindHandler. It receives the handler
            // itself, cast to IDataHandler to read the boxed Value.
            module.FindHandler(module.day.Name).AddResponder(h => seen.Add(((IDataHandler)h).Value));

            // The same value is set twice and both sets notify, so no equality check stops a
            // repeat. The claimed set does not reach day's responder, which leaves seen at {4, 4}.
            module.day.Value = 4;
            module.day.Value = 4;
            module.claimed.Value = true;

            Assert.Equal(new object[] { 4, 4 }, seen);
        }

        [Fact]
        public void ListAddAndRefreshNotifyAgain()
        {
            RewardModule module = new RewardModule();
            List<string> calls = new List<string>();
            module.items.AddResponder(h => calls.Add(h.Name));
            module.claimed.AddResponder(h => calls.Add(h.Name));

            // Add both changes the list and notifies the items responders once.
            module.items.Add(7);
            Assert.Equal(new List<int> { 7 }, module.items.Value);

            // Refresh notifies every handler of the module once: items a second time and claimed
            // for the first time. Sorting drops any dependence on the order handlers are visited,
            // giving claimed, items, items.
            module.Refresh();
            calls.Sort();
            Assert.Equal(new[] { "claimed", "items", "items" }, calls);
        }

        [Fact]
        public void InjectedViewShowsItsModuleAtOnceAndOnEveryChange()
        {
            GameObject go = new GameObject("GuildBadge");
            // The child is named "Label" so that the path in GuildBadge.OnSafeStart finds it.
            new GameObject("Label").AddComponent<UILabel>().transform.parent = go.transform;
            GuildBadge view = go.AddComponent<GuildBadge>();
            GuildModule guild = new GuildModule();
            guild.guildId.Value = 3;

            // Inject sets view.guild to this module. The frame then runs the view's start, where
            // the binding shows the current value 3 at once.
            DataInjector.Instance.Inject(go, guild);
            Engine.Frame(1f / 30);

            UILabel label = go.transform.Find("Label").GetComponent<UILabel>();
            Assert.Same(guild, view.guild);
            Assert.Equal("3", label.text);
            // A later set updates the label straight away, with no extra frame.
            guild.guildId.Value = 8;
            Assert.Equal("8", label.text);
            // Destroying the view and running a frame removes it before other tests run frames.
            Object.Destroy(go);
            Engine.Frame(1f / 30);
        }
    }
}
