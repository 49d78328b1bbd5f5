/*
 * Holds one purchasable stage unlock read from a tcgData.StageBuyConfig row and serves it to the
 * shop UI and to stage-unlock views. As in the card offer, the values sit in the handlers of the
 * nested ShopStageUnlockModule, and the outer properties read and write them. MONEY is the price
 * checked against the player's GOLD, and RMB is checked against their RMB. Price text and
 * affordability are reactive selections over ReactCurrency, with no free state. The two lazily
 * built commands send a stage-buy request when executed, and each is enabled only while its
 * currency covers the price.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace TCG
{
  /// <summary>
  /// 游戏关卡buy
  /// </summary>
  public class ShopStageUnlock : ITemplateHeroBuyUIViewModel, ISupporedBuyType, IStageUnlockable, ITabIndex
  {
    /// <summary>
    /// Cached after the first get, so every caller shares one command and one server subscription.
    /// </summary>
    IReactiveCommand<bool> _ConsumeGold;

    /// <summary>
    /// Executing the command sends C2S_STAGE_BUY with this offer's ID and 2; ID is read when the
    /// command runs, not when it is built.
    /// </summary>
    public UniRx.IReactiveCommand<bool> ConsumeGold
    {
        get
        {
            // The command can run only while the player has at least MONEY gold; it buys the stage.
            if (_ConsumeGold == null)
                (_ConsumeGold = new ReactiveCommand<bool>(Cost1Afford)).Subscribe(_ => NetSender.Instance.C2S_STAGE_BUY(ID, 2));
            return _ConsumeGold;
        }
    }

    IReactiveCommand<bool> _ConsumeDiamon;
    /// <summary>
    /// Built the same way as ConsumeGold, but enabled by Cost3Afford and sending C2S_STAGE_BUY with
    /// ID and 1.
    /// </summary>
    public UniRx.IReactiveCommand<bool> ConsumeDiamon
    {
        get
        {
            if (_ConsumeDiamon == null)
                (_ConsumeDiamon = new ReactiveCommand<bool>(Cost3Afford)).Subscribe(_ => NetSender.Instance.C2S_STAGE_BUY(ID, 1));
            return _ConsumeDiamon;
        }
    }

    #region impl IStageUnlockable

    /// <summary>
    /// Explicit implementation: through IStageUnlockable the stage ID is LockStageID, not this
    /// offer's own ID.
    /// </summary>
    int IStageUnlockable.StageID
    {
      get { return LockStageID; }
    }

    string IStageUnlockable.StageName
    {
      get { return StageName; }
    }

    string IStageUnlockable.StageIcon
    {
      // Prefixes the raw StageIcon with a chapter path, while IconName below returns StageIcon
      // without the prefix.
      get { return "Opening/PVE/Chapter_" + StageIcon; }
    }

    string IStageUnlockable.StageTips
    {
      get { return StageTips; }
    }

    #endregion

    #region ShopStageUnlockModule
    /// <summary>
    /// Stores each stage-buy field as a data handler, and BindMap pairs the column-name constants
    /// with those handlers for lookup by name.
    /// </summary>
    public class ShopStageUnlockModule : DataContainer
    {
      public const string FieldName_ID = "ID";
      public const string FieldName_RMB = "RMB";
      public const string FieldName_MONEY = "MONEY";
      public const string FieldName_LockStageID = "LockStageID";
      public const string FieldName_StageName = "StageName";
      public const string FieldName_StageTips = "StageTips";
      public const string FieldName_StageIcon = "StageIcon";
      public const string FieldName_Group = "Group";
      public const string FieldName_RelateChapterID = "RelateChapter";
      public const string FieldName_RewardsPreview = "RewardsPreview";
      public NumDataHandler<int> ID;
      public NumDataHandler<int> RMB;
      public NumDataHandler<int> MONEY;
      public NumDataHandler<int> LockStageID;
      public StrDataHandler StageName;
      public StrDataHandler StageTips;
      public StrDataHandler StageIcon;
      public NumDataHandler<int> Group;
      public NumDataHandler<int> RelateChapterID;
      public StrDataHandler RewardsPreview;

      public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();

      public ShopStageUnlockModule()
      {
        BindMap.Add(FieldName_ID, ID);
        BindMap.Add(FieldName_RMB, RMB);
        BindMap.Add(FieldName_MONEY, MONEY);
        BindMap.Add(FieldName_LockStageID, LockStageID);
        BindMap.Add(FieldName_StageName, StageName);
        BindMap.Add(FieldName_StageTips, StageTips);
        BindMap.Add(FieldName_StageIcon, StageIcon);
        BindMap.Add(FieldName_Group, Group);
        BindMap.Add(FieldName_RewardsPreview, RewardsPreview);
      }

      public virtual void Parse(tcgData.StageBuyConfig info)
      {
        ID.Value = info.ID;
        RMB.Value = info.RMB;
        MONEY.Value = info.MONEY;
        LockStageID.Value = info.LockStageID;
        StageName.Value = info.StageName;
        StageTips.Value = info.StageTips;
        StageIcon.Value = info.StageIcon;
        Group.Value = info.Group;
        RewardsPreview.Value = info.RewardPreview;
      }

    }
    #endregion


    ShopStageUnlockModule m_module = new ShopStageUnlockModule();


    public ShopStageUnlock()
    {

    }

    public virtual int ID { get { return m_module.ID.Value; } set { m_module.ID.Value = value; } }
    public virtual int RMB { get { return m_module.RMB.Value; } set { m_module.RMB.Value = value; } }
    public virtual int MONEY { get { return m_module.MONEY.Value; } set { m_module.MONEY.Value = value; } }
    public virtual int LockStageID { get { return m_module.LockStageID.Value; } set { m_module.LockStageID.Value = value; } }
    /// <summary>
    /// Stores the raw config value, and the getter returns MultiLanguageMgr's text for it, as
    /// StageTips does.
    /// </summary>
    public virtual string StageName { get { return MultiLanguageMgr.Instance.GetStr(m_module.StageName.Value); } set { m_module.StageName.Value = value; } }
    public virtual string StageTips { get { return MultiLanguageMgr.Instance.GetStr(m_module.StageTips.Value); } set { m_module.StageTips.Value = value; } }
    public virtual string StageIcon { get { return m_module.StageIcon.Value; } set { m_module.StageIcon.Value = value; } }
    public virtual int Group { get { return m_module.Group.Value; } set { m_module.Group.Value = value; } }
    public virtual string RewardsPreview { get { return m_module.RewardsPreview.Value; } set { m_module.RewardsPreview.Value = value; } }
    public virtual int RelateChapterID { get { return m_module.RelateChapterID.Value; } set { m_module.RelateChapterID.Value = value; } }


    public virtual ShopStageUnlockModule Module { get { return m_module; } }

    /// <summary>
    /// Writes through the setters into m_module; RewardsPreview comes from info.RewardPreview and
    /// RelateChapterID from info.RelateChapter.
    /// </summary>
    public virtual void Parse(tcgData.StageBuyConfig info)
    {
      ID = info.ID;
      RMB = info.RMB;
      MONEY = info.MONEY;
      LockStageID = info.LockStageID;
      StageName = info.StageName;
      StageTips = info.StageTips;
      StageIcon = info.StageIcon;
      Group = info.Group;
      RewardsPreview = info.RewardPreview;
      RelateChapterID = info.RelateChapter;
    }

    public string TitleName
    {
      get { return StageName; }
    }

    public string IconAtlas
    {
      get { return string.Empty; }
    }

    public string IconName
    {
      get { return StageIcon; }
    }

    public UniRx.IReadOnlyReactiveProperty<string> Cost1
    {
      get
      {
        // Price text depends only on ReactCurrency; equal funds show the plain number, and a
        // shortfall adds the red prefix.
        return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
        {
          if (currency.GOLD >= MONEY)
          {
            return MONEY.ToString();
          }
          return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + MONEY.ToString();
        }).ToReadOnlyReactiveProperty();
      }
    }

    public bool Cost1Enable
    {
      get
      {
        return MONEY != 0;
      }
    }

    public UniRx.IReadOnlyReactiveProperty<string> Cost3
    {
      get
      {
        return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
        {
          if (currency.RMB >= RMB)
          {
            return RMB.ToString();
          }
          return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + RMB.ToString();
        }).ToReadOnlyReactiveProperty();
      }
    }

    public bool Cost3Enable
    {
      get
      {
        return RMB != 0;
      }
    }

    public bool Cost2Enable
    {
        get
        {
            return Cost1Enable && Cost3Enable;
        }
    }

    public string AligmentLabel
    {
      get { return string.Empty; }
    }

    public string AligmentIcon
    {
      get { return string.Empty; }
    }

    public UniRx.IReadOnlyReactiveProperty<bool> CanBuy
    {
      get
      {
        // For example MONEY 0, RMB 30 and an RMB balance of 30 give true, since equality is
        // enough.
        return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
          {
            // Buyable if a currency it is sold in covers its price. A zero price means it is not
            // sold in that currency.
            return (!SupportGoldBuy && !SupportRmbBuy)
              || (SupportGoldBuy && currency.GOLD >= MONEY)
              || (SupportRmbBuy && currency.RMB >= RMB);
          }).ToReadOnlyReactiveProperty();
      }
    }

    public bool IconFramEnable
    {
      get { return false; }
    }

    public bool SupportRmbBuy
    {
      get
      {
        return RMB != 0;
      }
    }

    public bool SupportGoldBuy
    {
      get
      {
        return MONEY != 0;
      }
    }

    public bool SupportAll
    {
      get
      {
        return SupportGoldBuy && SupportRmbBuy;
      }
    }

    public string StrRmb
    {
      // Plain number with no red colouring, unlike Cost1 and Cost3.
      get { return RMB + string.Empty; }
    }

    public string StrGold
    {
      get { return MONEY + string.Empty; }
    }

    public int Rmb
    {
        get { return RMB; }
    }

    public int Gold
    {
        get { return MONEY; }
    }

    public int Recommend
    {
        get
        {
            // Stage unlocks always report 0 here.
            return 0;
        }
    }

    public int TabIndex
    {
      get { return Group; }
    }

    public ITabIndex Assign<T>()
    {
      var valid = typeof(T) == this.GetType();

      return valid ? this : null;
    }

    public string Name
    {
      get { return TitleName; }
    }

    /// <summary>
    /// Each get creates a new property, and ConsumeGold keeps the one built when its command is
    /// first created.
    /// </summary>
    public UniRx.IReadOnlyReactiveProperty<bool> Cost1Afford
    {
      get
      {
        return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
        {
          return (currency.GOLD >= Gold);
        }).ToReadOnlyReactiveProperty();
      }
    }

    public UniRx.IReadOnlyReactiveProperty<bool> Cost3Afford
    {
      get
      {
        return Globals.Instance.m_userData.ReactCurrency.Select((currency) =>
        {
          return (currency.RMB >= RMB);
        }).ToReadOnlyReactiveProperty();
      }
    }

    /// <summary>
    /// 该关卡解锁的卡牌组
    /// </summary>
    public List<int> rewardId
    {
      get
      {
        List<int> rewards = new List<int>();
        // Expects a bare comma list such as "3,7", which gives [3, 7]; an empty string or any
        // non-numeric piece makes int.Parse throw, since nothing is skipped.
        var splits = this.RewardsPreview.Split(new char[] { ',' });
        foreach (var item in splits)
        {
          rewards.Add(int.Parse(item));
        }
        return rewards;
      }
    }

    public int TicketID
    {
        // The ticket ID is this offer's own ID.
        get { return ID; }
    }
  }
}
