/*
 * Describes one item offered in the shop. Parse copies the shop index, item ID and count from a
 * tcgData.ShopItemConfig row and finds the matching ItemInfo in StaticData's item list. Only when
 * that lookup succeeds does it fill the prices, display fields, group and hide flag from both
 * sources. Equipment is detected by looking the same ID up in StaticData.ms_equipDic, and
 * StrAlignment turns that equipment's alignment into message text. The price texts turn red when
 * the player's balance is short.
 */
using System;
using System.Collections.Generic;
using TCG;
using UnityEngine;
using UniRx;

public class ShopItemInfo : IShopItemInfo, ISupporedBuyType, ITabIndex
{
    /// <summary>
    /// One handler per column of the shop item table.
    /// </summary>
    public class ShopItemInfoModule : DataContainer
    {
        public NumDataHandler<int> Index;
        public NumDataHandler<int> ID;
        public NumDataHandler<int> ItemNum;
        public NumDataHandler<int> Rmb;
        public NumDataHandler<int> Gold;
        public NumDataHandler<int> Recommend;
        public NumDataHandler<int> Group;
        public NumDataHandler<int> IsHide;

        public virtual void Parse(tcgData.ShopItemConfig info)
        {
            Index.Value = info.Index;
            ID.Value = info.ID;
            ItemNum.Value = info.ItemNum;
            Rmb.Value = info.Rmb;
            Gold.Value = info.Gold;
            Recommend.Value = info.Recommend;
            Group.Value = info.Group;
            IsHide.Value = info.IsHide;
        }
    }

    public int nIndex = 0;                              //商品ID            
    public int nID = 0;                             //物品ID
    public int nNum = 0;                            //物品数目
    public int Rmb = 0;                             //RMB价格
    public int Gold = 0;                            //游戏币价格
    public string Icon = string.Empty;                          //图标路径
    public int Recommend = 0;                       //显示时的顺序
    public int Rare = 0;                            //稀有度
    public string Name = string.Empty;                          //名称
    public string Atlas = string.Empty;                           //图片集路径

    public int group = 0;//物品位置

    public bool  bIsHide = false;

    public ItemInfo m_itemInfo
    {
        get;
        private set;
    }

    int ISupporedBuyType.Rmb { get { return Rmb; } }

    int ISupporedBuyType.Gold { get { return Gold; } }

    int ISupporedBuyType.Recommend { get { return Recommend; } }

    string ITabIndex.Name { get { return Name; } }

    public void Parse(tcgData.ShopItemConfig sData)
    {
        nIndex = sData.Index;
        nID = sData.ID;
        nNum = sData.ItemNum;

        List<ItemInfo> itemInfoLst = StaticData.GetDataList<ItemInfo>(StaticData.DataType.DT_Item_Config);
        // Linear search over the whole item config list; the first item whose nID matches wins.
        m_itemInfo = itemInfoLst.Find(_info =>
        {
            return _info.nID == nID;
        });

        if (m_itemInfo == null)
        {
            Debug.Log("### 物品ID:" + nID + "没有找到。");
            // Returning here leaves the prices at 0, the texts empty, group at 0 and bIsHide
            // false, so the entry reports no supported currency. m_itemInfo stays null, and
            // StrItemName reads it directly.
            return;
        }

        // Reached only after a match, so an item found with ID 0 still gets no prices or display
        // data.
        if (nID == 0)
            return;

        // 装备和道具的共有属性
        Rmb = sData.Rmb;
        Gold = sData.Gold;
        Recommend = sData.Recommend;
        Atlas = m_itemInfo.strAtlas;
        Icon = m_itemInfo.strIcon;
        Name = m_itemInfo.strName;
        Rare = m_itemInfo.nRare;
        group = sData.Group;

        // Only the value 1 hides the entry; any other value shows it.
        bIsHide = sData.IsHide == 1;
    }

    public EquipInfo EquipInfo
    {
        get
        {
            EquipInfo info = null;
            // Returns null when ms_equipDic has no entry for ID; IsEquip is built on this.
            StaticData.ms_equipDic.TryGetValue(ID, out info);
            return info;
        }
    }

    public bool IsEquip
    {
        get { return EquipInfo != null; }
    }

    public string StrAlignment
    {
        get
        {
            // Precondition: IsEquip must be true, because EquipInfo is dereferenced directly.
            int tAlignment = this.EquipInfo.nAlignment;
            // 1-5 火水木光风
            if (tAlignment < 6 && tAlignment > 0)
            {
                // Values 1 to 5 map to messages 1001 to 1005; for example, 3 gives message 1003.
                return MessageManager.Instance.GetMessageInfo(tAlignment + 1000);
            }
            // 大于5的是英雄ID
            else if (tAlignment > 5)
            {
                List<ElementInfo> lst = StaticData.GetDataList<ElementInfo>(StaticData.DataType.DT_ElementInfo);
                // The alignment is used as a position in the element list, not matched against an
                // ID. The first comma-separated hero ID plus 905 picks the message, so strHeroID
                // "12,15" gives message 917.
                string _strHeroID = lst[tAlignment].strHeroID;
                string[] tArrStr = _strHeroID.Split(',');
                return MessageManager.Instance.GetMessageInfo(int.Parse(tArrStr[0]) + 905);
            }
            // Alignments of zero or below give an empty string.
            return string.Empty;
        }
    }

    public string StrItemName
    {
        // Valid only after Parse found an item; otherwise m_itemInfo is null.
        get { return m_itemInfo.strName; }
    }

    public string StrRmb
    {
        get
        {
            if (Globals.Instance.m_userData.m_nRmb >= Rmb)
                return Rmb.ToString();
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Rmb.ToString();
        }
    }

    public string StrGold
    {
        get
        {
            if (Globals.Instance.m_userData.m_nGold >= Gold)
                return Gold.ToString();
            return GameDefine.GetColorStr(GameDefine.COLOR_TYPE.COLOR_RED) + Gold.ToString();
        }
    }

    public bool SupportRmbBuy
    {
        get
        {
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
            return SupportGoldBuy && SupportRmbBuy;
        }
    }

    public int TabIndex
    {
        // Reads through the Group property, which returns the same group field.
        get { return Group; }
    }

    public int ID
    {
        get { return nID; }
        set
        {
            nID = value;
        }
    }

    public int Group
    {
        get { return group; }
        set { group = value; }
    }

    public ShopItemInfo.ShopItemInfoModule Module { get { return null; } }

    public ITabIndex Assign<T>()
    {
        // True only when T is exactly the runtime type; interfaces and base types give null.
        var t = typeof(T) == GetType();
        return t ? this : null;
     }
};
