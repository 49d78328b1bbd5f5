using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
/// The player's heroines (好感度): one FavorHeroData per hero of the favor hero table, the ones the
/// player owns unlocked, the heroine shown at home and the daily action card refreshes. The server's favor message (S2C_FAVOR_INFO) unlocks heroes and sets their progress.
/// </summary>
public class FavorData
{
    /// <summary>
    /// Body part a talk belongs to (FavorTalk.Part); All takes a talk of any part.
    /// </summary>
    public enum HeroBody
    {
        None = 0,
        All = 1,
    }

    /// <summary>
    /// One heroine: the favor table row of her current level and her progress with the player.
    /// </summary>
    public class FavorHeroData
    {
        public FavorInfo.FavorHero curFavorHero { get; private set; }
        public int Exp { get; set; }
        public bool IsHeroUnlock { get; set; }
        public int useCount { get; set; }           // 出战次数
        public int useCardCount { get; set; }       // 使用卡牌数
        public int arenaWinCount { get; set; }      // 竞技场胜场
        public int stairWinCount { get; set; }      // 天梯胜场

        readonly ReactiveProperty<int> m_reactLv = new ReactiveProperty<int>();
        FavorTalkData m_curTalk;

        public FavorHeroData(FavorInfo.FavorHero favorHero)
        {
            curFavorHero = favorHero;
            m_reactLv.Value = favorHero.Lv;
        }

        /// <summary>
        /// A heroine as a friend's view shows her: at the level of that row.
        /// </summary>
        public static explicit operator FavorHeroData(FavorInfo.FavorHero favorHero)
        {
            return favorHero == null ? null : new FavorHeroData(favorHero);
        }

        public IReadOnlyReactiveProperty<int> ReactLv
        {
            get { return m_reactLv; }
        }

        public int Lv
        {
            get { return curFavorHero.Lv; }
        }

        public int FavorTalkId
        {
            get { return curFavorHero.FavorTalkId; }
        }

        /// <summary>
        /// The table row of the level after this one, or null at the top level.
        /// </summary>
        public FavorInfo.FavorHero NextFavorHero
        {
            get { return AllLevels().Find(row => row.Lv == curFavorHero.Lv + 1); }
        }

        /// <summary>
        /// The server's progress: unlocked, at that level with that affection.
        /// </summary>
        public void SetProgress(int lv, int exp)
        {
            curFavorHero = AllLevels().Find(row => row.Lv == lv) ?? curFavorHero;
            m_reactLv.Value = curFavorHero.Lv;
            Exp = exp;
            IsHeroUnlock = true;
        }

        public bool hasNext
        {
            get { return NextFavorHero != null; }
        }

        public bool LevelUpable
        {
            get { return hasNext && Exp >= NextFavorHero.Exp; }
        }

        public float ExpProgress
        {
            get
            {
                FavorInfo.FavorHero next = NextFavorHero;
                if (next == null || next.Exp <= 0)
                {
                    return 1f;
                }
                return Mathf.Clamp01((float)Exp / next.Exp);
            }
        }

        /// <summary>
        /// "exp/needed", or the exp alone at the top level.
        /// </summary>
        public string NextExpRequire
        {
            get
            {
                FavorInfo.FavorHero next = NextFavorHero;
                return next == null ? Exp.ToString() : string.Format("{0}/{1}", Exp, next.Exp);
            }
        }

        public string Feature1UnlockStr
        {
            get { return curFavorHero.HeroCard == null ? string.Empty : curFavorHero.HeroCard.UnlockFeature1Str; }
        }

        public string Feature2UnlockStr
        {
            get { return curFavorHero.HeroCard == null ? string.Empty : curFavorHero.HeroCard.UnlockFeature2Str; }
        }

        /// <summary>
        /// The face of the heroine's last talk.
        /// </summary>
        public string FaceIcon
        {
            get { return m_curTalk == null ? string.Empty : m_curTalk.favorTalk.FaceIcon; }
        }

        public bool hasFaceIcon
        {
            get { return !string.IsNullOrEmpty(FaceIcon); }
        }

        /// <summary>
        /// The rewards of every level of the heroine, by level.
        /// </summary>
        public Dictionary<int, List<FavorInfo.FavorHero.Reward>> AllRewardOfCurrentHero
        {
            get
            {
                Dictionary<int, List<FavorInfo.FavorHero.Reward>> result = new Dictionary<int, List<FavorInfo.FavorHero.Reward>>();
                foreach (FavorInfo.FavorHero row in AllLevels())
                {
                    result[row.Lv] = row.AllReward.FindAll(reward => reward.RewardID != 0);
                }
                return result;
            }
        }

        /// <summary>
        /// An action card fits the heroine when it is of her alignment (or of none) and her level
        /// reaches the card's.
        /// </summary>
        public bool MatchActionCard(FavorActionData action)
        {
            if (action == null || !IsHeroUnlock)
            {
                return false;
            }
            int align = curFavorHero.HeroCard == null ? 0 : curFavorHero.HeroCard.nMainAlign;
            bool alignOk = action.favorAction.Alignment == 0 || action.favorAction.Alignment == align;
            return alignOk && curFavorHero.Lv >= action.favorAction.FavorLevelRequire;
        }

        /// <summary>
        /// Picks a new random line of the heroine for that body part; the home screen shows its
        /// face.
        /// </summary>
        public void RequireRandTalk(bool bDate, HeroBody body)
        {
            FavorTalkData.FavorTalkUsage usage = bDate ? FavorTalkData.FavorTalkUsage.DateGirl : FavorTalkData.FavorTalkUsage.Home;
            m_curTalk = Globals.Instance.m_favorInfo.RandomFavorTalk(FavorTalkId, usage, body);
        }

        List<FavorInfo.FavorHero> AllLevels()
        {
            List<FavorInfo.FavorHero> rows = StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config);
            return rows == null ? new List<FavorInfo.FavorHero>() : rows.FindAll(row => row.ID == curFavorHero.ID);
        }
    }

    /// <summary>
    /// An action card in hand (slot CardIdx), with its gold cost.
    /// </summary>
    public class FavorActionData
    {
        public FavorInfo.FavorAction favorAction { get; private set; }
        public int CardIdx { get; private set; }

        public FavorActionData(FavorInfo.FavorAction action, int cardIdx)
        {
            favorAction = action;
            CardIdx = cardIdx;
        }

        public bool isAfford
        {
            get { return Globals.Instance.m_userData.m_nGold >= favorAction.Cost; }
        }

        /// <summary>
        /// The cost, red while the player has less gold.
        /// </summary>
        public string CostStr
        {
            get { return CostText(Globals.Instance.m_userData.m_nGold); }
        }

        public IReadOnlyReactiveProperty<string> ReactCostStr
        {
            get { return Globals.Instance.m_userData.ReactCurrency.Select(currency => CostText(currency.GOLD)).ToReadOnlyReactiveProperty(); }
        }

        /// <summary>
        /// Asks the server for another card in this slot (one of the day's refreshes).
        /// </summary>
        public void ChangeCardWithIdx()
        {
            Globals.Instance.m_favorInfo.RefreshActionCardWithIdx(CardIdx);
        }

        string CostText(int gold)
        {
            if (gold >= favorAction.Cost)
            {
                return favorAction.Cost.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + favorAction.Cost.ToString();
        }
    }

    /// <summary>
    /// One line a heroine says.
    /// </summary>
    public class FavorTalkData
    {
        /// <summary>
        /// Where a line is said (FavorTalk.Usage).
        /// </summary>
        public enum FavorTalkUsage
        {
            Home = 0,       // 主界面
            DateGirl = 1,   // 约会
        }

        public FavorInfo.FavorTalk favorTalk { get; private set; }

        public FavorTalkData(FavorInfo.FavorTalk talk)
        {
            favorTalk = talk;
        }
    }

    /// <summary>
    /// Request code of C2S_FAVOR_INFO: use an action card, or refresh one.
    /// </summary>
    public enum FavorRequest
    {
        UseCard = 1,
        RefreshCard = 2,
    }

    public const int MAX_REFRESH_COUNT = 3;     // 每日刷新行动卡次数

    public event Action OnHeroDataChanged;

    public int RefreshCount { get; set; }       // 今日已刷新次数
    public int m_nHeroIDByCardSource;           // 从卡牌来源跳转时要选中的英雄
    public bool IsLock { get; private set; }    // 等待服务器回应

    readonly List<FavorHeroData> m_allHomeHeros = new List<FavorHeroData>();
    readonly List<FavorActionData> m_actionCards = new List<FavorActionData>();
    readonly ReactiveProperty<FavorHeroData> m_reactHomeHero = new ReactiveProperty<FavorHeroData>();
    List<FavorHeroData> m_orderByUseCount;

    /// <summary>
    /// Every heroine, unlocked or not, at level 1 until the server says otherwise.
    /// </summary>
    public List<FavorHeroData> AllHomeHeros
    {
        get
        {
            if (m_allHomeHeros.Count == 0)
            {
                List<FavorInfo.FavorHero> rows = StaticData.GetDataList<FavorInfo.FavorHero>(StaticData.DataType.DT_FavorHero_Config);
                if (rows != null)
                {
                    foreach (IGrouping<int, FavorInfo.FavorHero> hero in rows.GroupBy(row => row.ID))
                    {
                        m_allHomeHeros.Add(new FavorHeroData(hero.OrderBy(row => row.Lv).First()));
                    }
                }
            }
            return m_allHomeHeros;
        }
    }

    /// <summary>
    /// The action cards in hand, by slot.
    /// </summary>
    public List<FavorActionData> ActionCards
    {
        get { return m_actionCards; }
    }

    public List<FavorHeroData> CurrentFavorHero
    {
        get { return AllHomeHeros.FindAll(hero => hero.IsHeroUnlock); }
    }

    public List<int> AllHeroId
    {
        get { return CurrentFavorHero.ConvertAll(hero => hero.curFavorHero.ID); }
    }

    /// <summary>
    /// The unlocked heroines, most used first. The list is kept until the heroines change, so a
    /// screen may take entries out of it.
    /// </summary>
    public List<FavorHeroData> CurrentFavorHeroOrderByUseCount
    {
        get
        {
            if (m_orderByUseCount == null)
            {
                m_orderByUseCount = CurrentFavorHero.OrderByDescending(hero => hero.useCount).ToList();
            }
            return m_orderByUseCount;
        }
    }

    public bool m_CardRefreshable
    {
        get { return RefreshCount < MAX_REFRESH_COUNT && !IsLock; }
    }

    /// <summary>
    /// The heroine at home: the one saved in the HOME_HERO_CONFIG pair, else the first unlocked
    /// one, else the first heroine.
    /// </summary>
    public FavorHeroData CurrentHomeHero
    {
        get
        {
            if (m_reactHomeHero.Value == null)
            {
                int heroId;
                int.TryParse(Globals.Instance.m_userData.GetCommonPair(UserData.COMMON_PAIR_KEY.HOME_HERO_CONFIG), out heroId);
                FavorHeroData home = AllHomeHeros.Find(hero => hero.curFavorHero.ID == heroId && hero.IsHeroUnlock)
                    ?? CurrentFavorHero.FirstOrDefault() ?? AllHomeHeros.FirstOrDefault();
                m_reactHomeHero.Value = home;
            }
            return m_reactHomeHero.Value;
        }
    }

    public IReadOnlyReactiveProperty<FavorHeroData> ReactCurrentHomeHero
    {
        get
        {
            if (CurrentHomeHero == null)
            {
                LogMgr.Log("FavorData: no heroine to show at home", LogType.Warning);
            }
            return m_reactHomeHero;
        }
    }

    /// <summary>
    /// A random line of the talk group for that use and body part (any part for All); null when
    /// the group has none.
    /// </summary>
    public FavorTalkData RandomFavorTalk(int talkGroupId, FavorTalkData.FavorTalkUsage usage, HeroBody body)
    {
        List<FavorInfo.FavorTalk> talks = StaticData.GetDataList<FavorInfo.FavorTalk>(StaticData.DataType.DT_FavorTalk_Config);
        if (talks == null)
        {
            return null;
        }
        string group = talkGroupId.ToString();
        List<FavorInfo.FavorTalk> found = talks.FindAll(talk => talk.TalkGroup == group && talk.Usage == (int)usage
            && (body == HeroBody.All || talk.Part == (int)body));
        if (found.Count == 0)
        {
            return null;
        }
        return new FavorTalkData(found[UnityEngine.Random.Range(0, found.Count)]);
    }

    /// <summary>
    /// Plays the action card of that slot on a heroine. No other card can be played until the
    /// server answers.
    /// </summary>
    public void UseActionCardWithIdx(int cardIdx, int heroId, Action<int> callback)
    {
        IsLock = true;
        Singleton<NetSender>.Instance.C2S_FAVOR_INFO((int)FavorRequest.UseCard, heroId, cardIdx, err =>
        {
            IsLock = false;
            if (callback != null)
            {
                callback(err);
            }
        });
    }

    public void RefreshActionCardWithIdx(int cardIdx)
    {
        if (!m_CardRefreshable)
        {
            return;
        }
        IsLock = true;
        Singleton<NetSender>.Instance.C2S_FAVOR_INFO((int)FavorRequest.RefreshCard, 0, cardIdx, err =>
        {
            IsLock = false;
        });
    }

    /// <summary>
    /// The server's favor state: the unlocked heroines' levels and affection, the hand of action
    /// cards and today's refreshes; then the screens redraw.
    /// </summary>
    public void Process_S2C_HeroFavorInfo(tcgNetwork.S2C_HeroFavorInfo info)
    {
        foreach (tcgNetwork.Var lv in info.heroLv)
        {
            FavorHeroData hero = AllHomeHeros.Find(h => h.curFavorHero.ID == lv.id);
            tcgNetwork.Var exp = info.heroExp.Find(e => e.id == lv.id);
            if (hero != null)
            {
                hero.SetProgress(lv.value, exp == null ? 0 : exp.value);
            }
        }
        List<FavorInfo.FavorAction> actions = StaticData.GetDataList<FavorInfo.FavorAction>(StaticData.DataType.DT_FavorAction_Config);
        m_actionCards.Clear();
        foreach (tcgNetwork.Var card in info.actionCards)
        {
            FavorInfo.FavorAction action = actions == null ? null : actions.Find(a => a.ID == card.value);
            if (action != null)
            {
                m_actionCards.Add(new FavorActionData(action, card.id));
            }
        }
        RefreshCount = info.refreshCount;
        m_orderByUseCount = null;
        CheckFavorRedPoint();
        if (OnHeroDataChanged != null)
        {
            OnHeroDataChanged();
        }
    }

    /// <summary>
    /// The heroine badge of the city shows while some heroine can level up.
    /// </summary>
    public void CheckFavorRedPoint()
    {
        TCG.RedPointModule redPoint = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();
        if (redPoint == null || redPoint.redPointList.Value == null)
        {
            return;
        }
        bool show = CurrentFavorHero.Exists(hero => hero.LevelUpable);
        redPoint.UpdateRedPointData(new TCG.RedPointData(TCG.RedPointData.Type.City_Gal, 0, show ? 1 : 0));
    }
}
