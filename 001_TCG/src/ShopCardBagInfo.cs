/*
 * Describes one card bag offered in the shop. Parse copies a tcgData.ShopCardConfig row into
 * fields and strips brackets from the card list, and callers then read the bag through
 * IShopCardInfo, ISupporedBuyType and ITabIndex. The price texts compare each price with the
 * player's balances in Globals.Instance.m_userData and add the red color string when the balance
 * is short. Free, driven by Globals.Instance.m_havenewcardbag, replaces the gold price with a
 * message. CardLst turns the stored card list text back into card IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TCG;
using UnityEngine;
using UniRx;

public class ShopCardBagInfo : IShopCardInfo, ISupporedBuyType, ITabIndex
{
    #region 固定数据
    public int nID = 0;                             //ID
    public int Rmb = 0;                             //RMB价格
    public int Gold = 0;                            //游戏币价格
    public int Type = 0;                            //类型

    private int _DepositID = 0;  //兑换充值ID
    private int _nShowType = 0;  //展示类型
    private int sortID = 0;

    public string Name = string.Empty;                //名称
    public string CardList = string.Empty;            //卡包卡牌列表
    public string Spirtename = string.Empty;
    public string Spinename = string.Empty;

    private string description;                    //卡包描述
    private int group;                            // 包类型（卡包还是道具）

    private int item1;                            // 声望奖励中随机到的物品0
    private int item2;                               // 声望奖励中随机到的物品1                       
    private int item3;                             // 声望奖励中随机到的物品2
    private int item4;                             // 声望奖励中随机到的物品3

    private int itemNum1;                       // 随机到物品的数量0
    private int itemNum2;                       // 随机到物品的数量1
    private int itemNum3;                       // 随机到物品的数量2
    private int itemNum4;                       // 随机到物品的数量3

    private int top1;                             // 随机到该奖励的声望值0
    private int top2;                             // 随机到该奖励的声望值1
    private int top3;                             // 随机到该奖励的声望值2
    private int top4;                             // 随机到该奖励的声望值3
    private int unlock;                        // 解锁等级
    private string uiStyle;                    // 界面样式
    private string bg;                         // 卡包背景图片

    #endregion
    /// <summary>
    /// Explicit implementations that expose the public fields to code holding only the interface.
    /// </summary>
    string ITabIndex.Name { get { return Name; } }

    int ISupporedBuyType.Rmb { get { return Rmb; } }

    int ISupporedBuyType.Gold { get { return Gold; } }

    string IShopCardInfo.CardList
    {
        get
        {
            return CardList;
        }
        set
        {
            CardList = value;
        }
    }

    /// <summary>
    /// Settable through IShopCardInfo, while the public BagType below is read-only; both use the
    /// Type field.
    /// </summary>
    int IShopCardInfo.BagType
    {
        get
        {
            return Type;
        }
        set
        {
            Type = value;
        }
    }

    public int BagType
    {
        get
        {
            return Type;
        }
    }

    public int[] CardLst
    {
        get
        {
            // 拆分卡牌ID字符，并专为int类型列表
            List<int> result = new List<int>();
            // Trim drops brackets only at the ends, which covers text set through
            // IShopCardInfo.CardList that Parse did not clean. Entries that fail int.TryParse are
            // skipped: "[101, 102,x]" gives {101, 102}, and an empty list gives an empty array.
            string[] buffer = CardList.Trim(new char[] { '[', ']' }).Split(',');
            foreach (var item in buffer)
            {
                int tmp;
                if (int.TryParse(item, out tmp))
                {
                    result.Add(tmp);
                }
            }

            return result.ToArray();
        }
    }
    public int Item1
    {
        get
        {
            return item1;
        }
    }

    public int Item2
    {
        get
        {
            return item2;
        }
    }

    public int Item3
    {
        get
        {
            return item3;
        }
    }

    public int Item4
    {
        get
        {
            return item4;
        }
    }

    public int ItemNum1
    {
        get
        {
            return itemNum1;
        }
    }

    public int ItemNum2
    {
        get
        {
            return itemNum2;
        }
    }

    public int ItemNum3
    {
        get
        {
            return itemNum3;
        }
    }

    public int ItemNum4
    {
        get
        {
            return itemNum4;
        }
    }

    public int Top1
    {
        get
        {
            return top1;
        }
    }

    public int Top2
    {
        get
        {
            return top2;
        }
    }

    public int Top3
    {
        get
        {
            return top3;
        }
    }

    public int Top4
    {
        get
        {
            return top4;
        }
    }

    public string Description
    {
        get
        {
            return description;
        }
    }

    public int Unlock
    {
        get
        {
            return unlock;
        }
    }

    public void Parse (tcgData.ShopCardConfig sData)
	{
		nID = sData.ID;
		Rmb = sData.Rmb;
		Gold = sData.Gold;
		Type = sData.BagType;
		_DepositID = sData.DepositID;
		_nShowType = sData.ShowType;
		string cardList = sData.CardList;
		// Removes every bracket, not only the outer ones, so CardList is stored as bare
		// comma-separated text.
		cardList = cardList.Replace ("[", string.Empty );	
		cardList = cardList.Replace ("]", string.Empty );
		CardList = cardList;
		Name = sData.Name;
		Spirtename = sData.BagSprite;
		Spinename = sData.BagSpine;
		group = sData.Group;
		// The four item, count and top values are kept as parallel numbered slots and exposed one
		// by one through Item1-4, ItemNum1-4 and Top1-4.
		item1 = sData.Item1;
		item2 = sData.Item2;
		item3 = sData.Item3;
		item4 = sData.Item4;
		itemNum1 = sData.ItemNum1;
		itemNum2 = sData.ItemNum2;
		itemNum3 = sData.ItemNum3;
		itemNum4 = sData.ItemNum4;
		top1= sData.Top1;
		top2 = sData.Top2;
		top3 = sData.Top3;
		top4 = sData.Top4;
		description = sData.Description;
		unlock = sData.Unlock;
		sortID = sData.SortID;
		uiStyle = sData.UIStyle;
		bg = sData.Bg;

	}

    public bool Free
    {
        // True only when Globals.Instance.m_havenewcardbag has no entries and the bag type is 1;
        // StrGold and EnableCost2Icon both depend on it.
        get { return Globals.Instance.m_havenewcardbag.Count == 0 && BagType == 1; }
    }

    public string StrRmb
    {
        get 
        {
            // Returns the plain price when the player's m_nRmb covers it, and otherwise adds the
            // red color string in front: a price of 100 with a balance of 80 gives the red prefix
            // plus "100".
            if (Globals.Instance.m_userData.m_nRmb >= Rmb)
                return Rmb.ToString();
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString();
        }
    }

    public string StrGold
    {
        get
        {
            // Checked before the balance, so a free bag shows message 854 whatever the player's
            // gold.
            if (Free)
                return MessageManager.Instance.GetMessageInfo(854);
            if (Globals.Instance.m_userData.m_nGold >= Gold)
                return Gold.ToString();
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();
        }
    }

    public bool SupportRmbBuy
    {
        get
        {
            // A price of 0 means the bag cannot be bought with this currency.
            return Rmb != 0;
        }
    }

    public bool SupportGoldBuy
    {
        get
        {
            return Gold != 0;
        }
    }

    public bool SupportAll
    {
        get
        {
            // True only when both prices are nonzero.
            return SupportGoldBuy && SupportRmbBuy;
        }
    }

    /// <summary>
    /// As for the other card packs: the gold price is hidden while the bag is free.
    /// </summary>
    public bool EnableCost2Icon
    {
        get
        {
            return SupportGoldBuy && !Free;
        }
    }

    /// <summary>
    /// 是否铺满一行
    /// </summary>
    public bool IsStandWholeLine
    {
        get
        {
            // Exact, case-sensitive match; any other style, or none, gives false.
            return uiStyle == "Rect";
        }
    }

    public string Bg
    {
        get { return bg; }
    }

    public int TabIndex
    {
        // Same value as Group, so bags are tabbed by their group.
        get { return group; }
    }

    public int ID
    {
        get { return nID; }
        set
        {
            nID = value;
        }
    }

    public int SortID
    {
        // Settable, so callers can change the order after Parse has set it from the config.
        get { return sortID; }
        set
        {
            sortID = value;
        }
    }

    public int Deposit
    {
        // Read-only access to the deposit ID and show type that Parse stores.
        get { return _DepositID; }
    }

    public int ShowType
    {
        get { return _nShowType; }
    }

    public int Recommend
    {
        get { return 0; }
    }

    public string BagSprite
    {
        get { return Spirtename; }
        set { Spirtename = value; }
    }

    public string BagSpine
    {
        get { return Spinename; }
        set { Spinename = value; }
    }

    public int Group
    {
        get { return group; }
        set { group = value; }
    }

    public ShopCardInfo.ShopCardInfoModule Module { get { return null; } }

    public ITabIndex Assign<T>()
    {
        // Compares exact types, not assignability: Assign<ShopCardBagInfo>() returns this, while
        // Assign<ITabIndex>() or a base type returns null.
        var type = typeof(T);

        if (type == GetType())
        {
            return this;
        }
        return null;
    }
};
