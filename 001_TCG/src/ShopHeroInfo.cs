/*
 * Describes one hero offered in the shop. Parse copies a tcgData.ShopHeroConfig row into public
 * fields, and the interface members expose those fields; hero then looks the hero up in
 * StaticData.ms_heroDic by the same ID. The price texts compare each price with the player's
 * balances and add the red color string in front when the balance is short. The nested
 * ShopHeroInfoModule holds one data handler per config column and has its own Parse, which writes
 * each handler's Value.
 */
using TCG;
using UnityEngine;
using UniRx;

public class ShopHeroInfo : IShopHeroInfo, ISupporedBuyType, ITabIndex
{
    /// <summary>
    /// One handler per column of the shop hero table.
    /// </summary>
    public class ShopHeroInfoModule : DataContainer
    {
        public NumDataHandler<int> ID;
        public NumDataHandler<int> Rmb;
        public NumDataHandler<int> Gold;
        public StrDataHandler Atlas;
        public StrDataHandler Icon;
        public NumDataHandler<int> Recommend;
        public StrDataHandler Name;
        public NumDataHandler<int> Group;

        public virtual void Parse(tcgData.ShopHeroConfig info)
        {
            ID.Value = info.ID;
            Rmb.Value = info.Rmb;
            Gold.Value = info.Gold;
            Atlas.Value = info.Atlas;
            Icon.Value = info.Icon;
            Recommend.Value = info.Recommend;
            Name.Value = info.Name;
            Group.Value = info.Group;
        }
    }

	#region 固定数据
	public int nID = 0;                             //ID
	public	int   Rmb;                             //RMB价格
	public	int    Gold;                            //游戏币价格
	public	string    Icon;                           //图标路径
	public	int    Recommend;                       //显示时的顺序
	public	string    Name;                          //名称
	public	string    Atlas;                           //图片集路径

    public int group = 0;//英雄位置
    #endregion

    int ISupporedBuyType.Rmb { get { return Rmb; } }

    int ISupporedBuyType.Gold { get { return Gold; } }

    string IShopHeroInfo.Atlas
    {
        get
        {
            return Atlas;
        }
        set
        {
            Atlas = value;
        }
    }

    string IShopHeroInfo.Icon
    {
        get
        {
            return Icon;
        }
        set
        {
            Icon = value;
        }
    }

    int ISupporedBuyType.Recommend { get { return Recommend; } }

    string ITabIndex.Name { get { return Name; } }

    public ShopHeroInfo ()
	{
		// Every new entry starts as buyable; only outside code can change it through the public
		// setter.
		heroBuyable = true;
	}

	public void Parse (tcgData.ShopHeroConfig sData)
	{
		nID = sData.ID;
		Rmb = sData.Rmb;
		Gold = sData.Gold;
		Icon = sData.Icon;
		Recommend = sData.Recommend;
		Name = sData.Name;
		Atlas = sData.Atlas;
		group = sData.Group;

	}

    public bool heroBuyable { get; set; }

    public HeroInfo hero
    {
        get
        {
            HeroInfo info = null;
            // Returns null when ms_heroDic has no entry for ID.
            StaticData.ms_heroDic.TryGetValue(ID, out info);
            return info;
        }
    }

    public string ViceAlign
    {
        // Precondition: ms_heroDic must hold an entry for ID, because hero is dereferenced
        // directly.
        get { return hero.strViceAlign; }
    }

    public bool SupportRmbBuy
    {
        get
        {
            // A price of 0 means the hero cannot be bought with this currency; SupportAll needs
            // both prices nonzero.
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
            return SupportRmbBuy && SupportGoldBuy;
        }
    }

    public string StrGold
    {
        get
        {
            if (Globals.Instance.m_userData.m_nGold >= Gold)
                return Gold.ToString();
            // Concatenating the int gives the same digits as Gold.ToString(): a price of 80 with a
            // balance of 50 yields the red prefix plus "80".
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold;
        }
    }

    public string StrRmb
    {
        get
        {
            if (Globals.Instance.m_userData.m_nRmb >= Rmb)
                return Rmb.ToString();
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb;
        }
    }

    public int TabIndex
    {
        // Same value as Group, so heroes are tabbed by their group.
        get { return group; }
    }

	public int ID {
		get {
			return nID;
		}
		set {
			nID = value;
		}
	}

	public int Group
    {
		get{return group;}
		set{group = value;}
	}

    public ShopHeroInfo.ShopHeroInfoModule Module { get { return null; } }

    public ITabIndex Assign<T>()
    {
		// Exact type match only; a base type or interface as T gives null.
		var type = typeof(T);

		if (type == GetType())
		{
			return this;
		}
		return null;
    }
};
