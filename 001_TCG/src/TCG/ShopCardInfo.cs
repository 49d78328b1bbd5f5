/*
 * Holds one shop card-pack offer read from a tcgData.ShopCardConfig row and serves it to the shop
 * UI through several view-model interfaces. The values live in the handler fields of the nested
 * ShopCardInfoModule, and the outer properties read and write those handlers. The outer Parse
 * copies a row in through those setters. Pricing members build display text, enable flags and
 * reactive affordability from the Rmb and Gold prices and from the player's currency in
 * Globals.Instance.m_userData. They also use a free state, which holds only while the global
 * new-card-bag collection is empty and BagType is 1. Each get of a reactive member builds a new
 * observable chain and subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace TCG
{
  public class ShopCardInfo : IShopCardInfo, ITemplateHeroBuyUIViewModel, ISupporedBuyType, ITabIndex, IUIStyle
  {

    /// <summary>
    /// Keeps each field as a data handler whose value is read and written through .Value, and
    /// BindMap pairs the column-name constants with those handlers so they can be looked up by
    /// name.
    /// </summary>
    public class ShopCardInfoModule : DataContainer
    {

      public const string FieldName_ID = "ID";
      public const string FieldName_Name = "Name";
      public const string FieldName_Rmb = "Rmb";
      public const string FieldName_Gold = "Gold";
      public const string FieldName_DepositID = "DepositID";
      public const string FieldName_ShowType = "ShowType";
      public const string FieldName_Recommend = "Recommend";
      public const string FieldName_CardList = "CardList";
      public const string FieldName_BagType = "BagType";
      public const string FieldName_BagSprite = "BagSprite";
      public const string FieldName_BagSpine = "BagSpine";
      public const string FieldName_Group = "Group";
      public const string FieldName_UIStyle = "UIStyle";
      public const string FieldName_Bg = "Bg";
      public const string FieldName_Item1 = "Item1";
      public const string FieldName_ItemNum1 = "ItemNum1";
      public const string FieldName_Item2 = "Item2";
      public const string FieldName_ItemNum2 = "ItemNum2";
      public const string FieldName_Item3 = "Item3";
      public const string FieldName_ItemNum3 = "ItemNum3";
      public const string FieldName_Item4 = "Item4";
      public const string FieldName_ItemNum4 = "ItemNum4";
      public const string FieldName_Top1 = "Top1";
      public const string FieldName_Top2 = "Top2";
      public const string FieldName_Top3 = "Top3";
      public const string FieldName_Top4 = "Top4";
      public const string FieldName_Description = "Description";
      public const string FieldName_Unlock = "Unlock";
      public const string FieldName_SortID = "SortID";
      public NumDataHandler<int> ID;
      public StrDataHandler Name;
      public NumDataHandler<int> Rmb;
      public NumDataHandler<int> Gold;
      public NumDataHandler<int> DepositID;
      public NumDataHandler<int> ShowType;
      public NumDataHandler<int> Recommend;
      public StrDataHandler CardList;
      public NumDataHandler<int> BagType;
      public StrDataHandler BagSprite;
      public StrDataHandler BagSpine;
      public NumDataHandler<int> Group;
      public StrDataHandler UIStyle;
      public StrDataHandler Bg;
      public NumDataHandler<int> Item1;
      public NumDataHandler<int> ItemNum1;
      public NumDataHandler<int> Item2;
      public NumDataHandler<int> ItemNum2;
      public NumDataHandler<int> Item3;
      public NumDataHandler<int> ItemNum3;
      public NumDataHandler<int> Item4;
      public NumDataHandler<int> ItemNum4;
      public NumDataHandler<int> Top1;
      public NumDataHandler<int> Top2;
      public NumDataHandler<int> Top3;
      public NumDataHandler<int> Top4;
      public StrDataHandler Description;
      public NumDataHandler<int> Unlock;
      public NumDataHandler<int> SortID;

      /// <summary>
      /// Keyed by the FieldName_ constants, and Dictionary.Add throws on a repeated key, so each
      /// name can be registered only once.
      /// </summary>
      public Dictionary<string, DataHandler> BindMap = new Dictionary<string, DataHandler>();

      /// <summary>
      /// Registers the handler fields when the module is built, so BindMap keeps whatever each
      /// field holds at that moment.
      /// </summary>
      public ShopCardInfoModule()
      {
        BindMap.Add(FieldName_ID, ID);
        BindMap.Add(FieldName_Name, Name);
        BindMap.Add(FieldName_Rmb, Rmb);
        BindMap.Add(FieldName_Gold, Gold);
        BindMap.Add(FieldName_DepositID, DepositID);
        BindMap.Add(FieldName_ShowType, ShowType);
        BindMap.Add(FieldName_Recommend, Recommend);
        BindMap.Add(FieldName_CardList, CardList);
        BindMap.Add(FieldName_BagType, BagType);
        BindMap.Add(FieldName_BagSprite, BagSprite);
        BindMap.Add(FieldName_BagSpine, BagSpine);
        BindMap.Add(FieldName_Group, Group);
        BindMap.Add(FieldName_UIStyle, UIStyle);
        BindMap.Add(FieldName_Bg, Bg);
        BindMap.Add(FieldName_Description, Description);
        BindMap.Add(FieldName_Item1, Item1);
        BindMap.Add(FieldName_Item2, Item2);
        BindMap.Add(FieldName_Item3, Item3);
        BindMap.Add(FieldName_Item4, Item4);
        BindMap.Add(FieldName_ItemNum1, ItemNum1);
        BindMap.Add(FieldName_ItemNum2, ItemNum2);
        BindMap.Add(FieldName_ItemNum3, ItemNum3);
        BindMap.Add(FieldName_ItemNum4, ItemNum4);
        BindMap.Add(FieldName_Unlock, Unlock);
        BindMap.Add(FieldName_SortID, SortID);
      }

      /// <summary>
      /// Writes the raw config values into the handlers with no localization, so Name and
      /// Description are stored as keys and are translated only by the outer getters.
      /// </summary>
      public virtual void Parse(tcgData.ShopCardConfig info)
      {
        ID.Value = info.ID;
        Name.Value = info.Name;
        Rmb.Value = info.Rmb;
        Gold.Value = info.Gold;
        DepositID.Value = info.DepositID;
        Recommend.Value = info.Recommend;
        CardList.Value = info.CardList;
        BagType.Value = info.BagType;
        BagSprite.Value = info.BagSprite;
        BagSpine.Value = info.BagSpine;
        Group.Value = info.Group;
        UIStyle.Value = info.UIStyle;
        Bg.Value = info.Bg;
        Description.Value = info.Description;
        Item1.Value = info.Item1;
        Item2.Value = info.Item2;
        Item3.Value = info.Item3;
        Item4.Value = info.Item4;
        ItemNum1.Value = info.ItemNum1;
        ItemNum2.Value = info.ItemNum2;
        ItemNum3.Value = info.ItemNum3;
        ItemNum4.Value = info.ItemNum4;
        Unlock.Value = info.Unlock;
        SortID.Value = info.SortID;
      }

    }


    /// <summary>
    /// The single backing store for every outer property, and Module returns this same instance, so
    /// writes through either path are shared.
    /// </summary>
    ShopCardInfoModule m_module = new ShopCardInfoModule();


    public ShopCardInfo()
    {
    }

    public virtual int     ID { get { return m_module.ID.Value; } set { m_module.ID.Value = value; } }
    /// <summary>
    /// The setter stores the raw value and the getter returns MultiLanguageMgr's text for it, so
    /// reading after a set gives the looked-up text, not what was assigned.
    /// </summary>
    public virtual string  Name { get { return MultiLanguageMgr.Instance.GetStr(m_module.Name.Value); } set { m_module.Name.Value = value; } }
    public virtual int     Rmb { get { return m_module.Rmb.Value; } set { m_module.Rmb.Value = value; } }
    public virtual int     Gold { get { return m_module.Gold.Value; } set { m_module.Gold.Value = value; } }
    /// <summary>
    /// Backed by the DepositID handler, and the read-only DepositID property further down returns
    /// this value.
    /// </summary>
    public virtual int     Deposit { get { return m_module.DepositID.Value; } set { m_module.DepositID.Value = value; } }
    /// <summary>
    /// Backs the read-only ShowType property further down.
    /// </summary>
    public virtual int     _ShowType { get { return m_module.ShowType.Value; } set { m_module.ShowType.Value = value; } }
    public virtual int     Recommend { get { return m_module.Recommend.Value; } set { m_module.Recommend.Value = value; } }
    public virtual string  CardList { get { return m_module.CardList.Value; } set { m_module.CardList.Value = value; } }
    public virtual int     BagType { get { return m_module.BagType.Value; } set { m_module.BagType.Value = value; } }
    public virtual string  BagSprite { get { return m_module.BagSprite.Value; } set { m_module.BagSprite.Value = value; } }
    public virtual string  BagSpine { get { return m_module.BagSpine.Value; } set { m_module.BagSpine.Value = value; } }
    public virtual int     Group { get { return m_module.Group.Value; } set { m_module.Group.Value = value; } }
    public virtual string  UIStyle { get { return m_module.UIStyle.Value; } set { m_module.UIStyle.Value = value; } }
    public virtual string  Bg { get { return m_module.Bg.Value; } set { m_module.Bg.Value = value; } }
    public virtual ShopCardInfoModule Module { get { return m_module; } }
    public virtual int      Item1 { get { return m_module.Item1.Value; } set { m_module.Item1.Value = value; } }
    public virtual int      Item2 { get { return m_module.Item2.Value; } set { m_module.Item2.Value = value; } }
    public virtual int      Item3 { get { return m_module.Item3.Value; } set { m_module.Item3.Value = value; } }
    public virtual int      Item4 { get { return m_module.Item4.Value; } set { m_module.Item4.Value = value; } }
    public virtual int      ItemNum1 { get { return m_module.ItemNum1.Value; } set { m_module.ItemNum1.Value = value; } }
    public virtual int      ItemNum2 { get { return m_module.ItemNum2.Value; } set { m_module.ItemNum2.Value = value; } }
    public virtual int      ItemNum3 { get { return m_module.ItemNum3.Value; } set { m_module.ItemNum3.Value = value; } }
    public virtual int      ItemNum4 { get { return m_module.ItemNum4.Value; } set { m_module.ItemNum4.Value = value; } }
    public virtual int      Top1 { get { return m_module.Top1.Value; } set { m_module.Top1.Value = value; } }
    public virtual int      Top2 { get { return m_module.Top2.Value; } set { m_module.Top2.Value = value; } }
    public virtual int      Top3 { get { return m_module.Top3.Value; } set { m_module.Top3.Value = value; } }
    public virtual int      Top4 { get { return m_module.Top4.Value; } set { m_module.Top4.Value = value; } }
    public virtual int      SortID { get { return m_module.SortID.Value; } set { m_module.SortID.Value = value; } }
    public virtual string    Description { get { return MultiLanguageMgr.Instance.GetStr(m_module.Description.Value); } set { Module.Description.Value = value; } }
    public virtual int      Unlock { get { return m_module.Unlock.Value; } set { Module.Unlock.Value = value; } }


    /// <summary>
    /// Fills the offer through the property setters, so every value lands in m_module, with
    /// info.DepositID going to Deposit and info.ShowType to _ShowType.
    /// </summary>
    public virtual void Parse(tcgData.ShopCardConfig info)
    {
      ID = info.ID;
      Name = info.Name;
      Rmb = info.Rmb;
      Gold = info.Gold;
      Deposit = info.DepositID;
      _ShowType = info.ShowType;
      Recommend = info.Recommend;
      CardList = info.CardList;
      BagType = info.BagType;
      BagSprite = info.BagSprite;
      BagSpine = info.BagSpine;
      Group = info.Group;
      UIStyle = info.UIStyle;
      Bg = info.Bg;
      Description = info.Description;
      Item1 = info.Item1;
      Item2 = info.Item2;
      Item3 = info.Item3;
      Item4 = info.Item4;
      ItemNum1 = info.ItemNum1;
      ItemNum2 = info.ItemNum2;
      ItemNum3 = info.ItemNum3;
      ItemNum4 = info.ItemNum4;
      Unlock = info.Unlock;
      SortID = info.SortID;
    }

    /// <summary>
    /// 是否是免费
    /// </summary>
    public bool Free
    {
        get
        {
            // Free only while the global m_havenewcardbag collection is empty and this offer's
            // BagType is 1, so any entry in that collection makes every offer non-free.
            return Globals.Instance.m_havenewcardbag.Count == 0 && BagType == 1;
        }
    }

    /// <summary>
    /// 是否是免费
    /// </summary>
    public UniRx.ReactiveProperty<bool> ReactFree
    {
        get
        {
            // Decided once per get: if the reactive bag collection is empty now, the result tracks
            // its count; otherwise it is a fixed false property that stays false even if the
            // collection empties later.
            if (Globals.Instance.ReactNewCardBag.Count == 0)
            {
                // ObserveCountChanged(true) emits the current count at once, so the property
                // starts with a value, and each later count change recomputes count == 0 &&
                // BagType == 1.
                return Globals.Instance.ReactNewCardBag.ObserveCountChanged(true).Select((i) => i == 0 && BagType == 1).ToReactiveProperty();
            }
            else
            {
                return new UniRx.ReactiveProperty<bool>(false);
            }

        }
    }

    /// <summary>
    /// 返回商品的包含的卡片数组
    /// </summary>
    public int[] CardLst
    {
        get
        {
            List<int> lstCardID = new List<int>();

            // Strips brackets from both ends and splits on commas; for example "[101,102, 103]"
            // gives "101", "102" and " 103", and TryParse accepts the surrounding space, giving
            // {101, 102, 103}.
            string[] cardList = CardList.Trim(new char[] { '[', ']' }).Split(',');
            foreach (string str in cardList)
            {
                int i;
                // Pieces that fail to parse are skipped, so an empty CardList yields an empty
                // array rather than an error.
                if (int.TryParse(str, out i))
                {
                    lstCardID.Add(i);
                }
            }

            return lstCardID.ToArray();
        }
    }

    /// <summary>
    /// 需要的rmb
    /// </summary>
    public string StrRmb
    {
      get
      {
        
        // Equal funds count as enough; for example m_nRmb 50 against Rmb 80 returns the red colour
        // prefix followed by "80".
        if (Globals.Instance.m_userData.m_nRmb >= Rmb)
        {
          return Rmb.ToString();
        }
        return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString();
      }
    }


    /// <summary>
    /// 需要的金币
    /// </summary>
    public string StrGold
    {
      get
      {
        // A free offer shows message 854 in place of a price; otherwise the gold price is coloured
        // red when m_nGold is below Gold.
        if (Free)
        {
            return MessageManager.Instance.GetMessageInfo(854);
        }else{
            if (Globals.Instance.m_userData.m_nGold >= Gold)
            {
              return Gold.ToString();
            }
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();

        }
      }
    }



    /// <summary>
    /// Read-only view over Deposit.
    /// </summary>
    public int DepositID
    {
      get
      {
        return Deposit;
      }
    }

    /// <summary>
    /// 返回商品类型
    /// </summary>
    public int ShowType
    {
        get
        {
            return _ShowType;
        }
    }

  


    /// <summary>
    /// 支持rmb购买
    /// </summary>
    public bool SupportRmbBuy
    {
      get
      {
        // Any non-zero price, including a negative one, counts as being sold for RMB.
        return Rmb != 0;
      }
    }


    public bool EnableCost2Icon
    {
      get
      {
          // Same test as Cost1Enable: the gold cost is shown only when a gold price exists and the
          // offer is not free.
          return SupportGoldBuy && !(Free);
      }
    }

    /// <summary>
    /// 支持金币购买
    /// </summary>
    public bool SupportGoldBuy
    {
      get
      {
        return Gold != 0;
      }
    }



    /// <summary>
    /// 同时支持金币和RMB购买2者都支持
    /// </summary>
    public bool SupportAll
    {
      get
      {
        return SupportGoldBuy && SupportRmbBuy;
      }
    }



    /// <summary>
    /// Tab 的位置
    /// </summary>
    public int TabIndex
    {
      get { return Group; }
    }

    /// <summary>
    /// 分配
    /// </summary>
    public ITabIndex Assign<T>()
    {
      // Matches only the exact runtime type, so a base class or interface passed as T returns
      // null; for example Assign<ITabIndex>() yields null.
      var valid = typeof(T) == GetType();

      return valid ? this : null;
    }

    /// <summary>
    /// 界面类型
    /// </summary>
    public string Style
    {
        get
        {
            // Maps a null UIStyle to empty, so callers comparing Style never see null.
            return string.IsNullOrEmpty(UIStyle) ? string.Empty : UIStyle;
        }
    }

    /// <summary>
    /// 是否铺满一行
    /// </summary>
    public bool IsStandWholeLine
    {
        get
        {
            // The string == comparison is ordinal and case-sensitive, so only a UIStyle of exactly
            // "Rect" makes the item span a whole row.
            return Style == "Rect";
        }
    }
    /// <summary>
    /// 卡包背景图片
    /// </summary>
    public string CardPakBg
    {
        get
        {
            return Bg;
        }

    }

    public string TitleName
    {
      get { return Name; }
    }

    public string IconAtlas
    {
      // Fixed atlas name; IconName picks the sprite within it from BagSpine.
      get { return "OpenBagAtals"; }
    }

    public string IconName
    {
      get { return BagSpine; }
    }
    public UniRx.IReadOnlyReactiveProperty<string> Cost1
    {
        get
        {
            // CombineLatest emits only after both ReactCurrency and ReactFree have produced a
            // value, and again whenever either one changes.
            return Globals.Instance.m_userData.ReactCurrency.CombineLatest(ReactFree, (currency, isFree) =>
              {
                  if (isFree)
                  {
                    return MessageManager.Instance.GetMessageInfo(854);
                  }
                  else
                  {
                      // Compares the currency snapshot passed in, so the text follows gold
                      // changes; for example GOLD 120 against Gold 100 gives "100" with no colour.
                      if (currency.GOLD >= Gold)
                      {
                          return Gold.ToString();
                      }
                      return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();
                  }
              }).ToReadOnlyReactiveProperty();
        }
    }

    public bool Cost1Enable
    {
        get
        {
            // Uses the non-reactive Free, so the result reflects the bag collection at the moment
            // of the read.
            return SupportGoldBuy && !Free;
        }
    }

    public UniRx.IReadOnlyReactiveProperty<string> Cost3
    {
        get
        {
            return Globals.Instance.m_userData.ReactCurrency.CombineLatest(ReactFree, (currency, isFree) =>
            {
                if (isFree)
                {
                    return MessageManager.Instance.GetMessageInfo(854);
                }
                else
                {
                    // The RMB check reads m_userData.m_nRmb at the moment the combined stream
                    // emits, not the currency value passed to the lambda.
                    if (Globals.Instance.m_userData.m_nRmb >= Rmb)
                    {
                        return Rmb.ToString();
                    }
                    return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString();
                }
            }).ToReadOnlyReactiveProperty();
        }
        
    }

    public bool Cost3Enable
    {
        get
        {
            return SupportRmbBuy && !Free;
        }
    }

    public bool Cost2Enable
    {
        get
        {
            // True only when both prices exist and the offer is not free, since each side already
            // excludes free offers.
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


    /// <summary>
    /// 是否能购买
    /// </summary>
    public UniRx.IReadOnlyReactiveProperty<bool> CanBuy
    {
        get
        {
            // For example Gold 100, Rmb 0 and a GOLD balance of 80 give false, while an offer with
            // both prices at zero gives true.
            return Globals.Instance.m_userData.ReactCurrency.CombineLatest(ReactFree, (currency, isFree) =>
            {
                // A free offer is buyable whatever the player's funds.
                if (isFree)
                {
                    return true;
                }
                else
                {
                    // The offer is buyable when either currency it is sold in covers its price. A
                    // zero price means the offer is not sold in that currency.
                    return (!SupportGoldBuy && !SupportRmbBuy)
                        || (SupportGoldBuy && currency.GOLD >= Gold)
                        || (SupportRmbBuy && currency.RMB >= Rmb);
                }
            }).ToReadOnlyReactiveProperty();

        }
    }

    /// <summary>
    /// 是否启用绿色图框
    /// </summary>
    public bool IconFramEnable
    {
        // Always false, so the green frame never shows for card offers.
        get { return false; }
    }
  }
}
