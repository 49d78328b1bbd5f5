/*
 * Models a card-draw shop, its draw cooldowns and chapter data, each filled from a config row
 * through its Parse method. CardShopInfo holds one pack's prices and answers the shop UI: which
 * draw buttons to show, whether the player can pay, what cost icon and text to display, and which
 * request to send through NetSender. For its cooldown questions it reads the pack's DrawCardCD
 * record from Globals.Instance.m_userCardShopCD. Each DrawCardCD looks its CardShopInfo back up
 * from static config and works out free-draw state from server time, a daily reset at 03:00 and
 * global cooldown values. UserCardShopCD also drives the shop red points, and DrawEffect,
 * DrawSoulPopular and ChapterInfo are lookup rows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;
using System.Linq;
using static GameDefine;

public class CardShopInfo
{
    public CardShopInfo()
	{
        typeIcon = string.Empty;
        typeName = string.Empty;
        introduceName = string.Empty;
        Word_AD1 = string.Empty;
        Word_AD2 = string.Empty;
        Word_AD3 = string.Empty;
    }
    public int ID = 0;
    public string Frame;
    public string Pic;
    public string typeIcon = "";        //卡牌包类型标签
    public string typeName = "";            //卡牌包类型名称
    public string introduceName = "";
    public string UiPosition;      //卡牌包排序位置

    public int PackType = 0;              //卡牌包类型,用来显示icon标签
    string description;
    /// <summary>
    /// Localized on every read, using the raw config text as the key.
    /// </summary>
    public string Description { get { return MultiLanguageMgr.Instance.GetStr(description); } }

    #region 价格
    public int CostType1 = 0;       //类型
    public int CostNum1 = 0;        //价格
    public int CostType2 = 0;       //类型
    public int CostNum2 = 0;        //价格

    public int Cost10_Type1 = 0;        //type1类型
    public int Cost10_Num1 = 0;         //type1价格
    public int Cost10_Type2 = 0;        //type2类型
    public int Cost10_Num2 = 0;         //type2价格

    public int Cost_Soul_Type1 = 0;     //卡魂类型
    public int Cost_Soul_Num1 = 0;      //卡魂价格
    public float Cost_Soul_BonusFactor = 1;
    #endregion
    /// <summary>
    /// Parse sets this to 0, which makes DrawCardCD.isCircleCD true for the pack, so the time
    /// cooldown applies instead of the daily count.
    /// </summary>
    public int MaxDailyFreeCounts = 0;          //每日免费抽卡最大次数.每个卡组都不同


    public string Word_AD1 = string.Empty;      //单抽广告词汇
    public string Word_AD2 = string.Empty;      //十连抽广告词汇
    public string Word_AD3 = string.Empty;      //周年庆限定

    public string StrCardGroupName      //卡牌包中文名称
    {
        get
        {
            return MultiLanguageMgr.Instance.GetStr(strCardGroupName);
        }
    }
    /// <summary>
    /// The third argument is 1 when the single draw is currently free by the pack's cooldown record
    /// and 0 otherwise. With a time cooldown it follows CircleInCD; with a daily count it also
    /// needs a nonzero remaining count.
    /// </summary>
    public void CallOnce()
    {
        NetSender.Instance.C2S_DRAW_REWARD_INFO(ID,1, DrawCardCD.isCircleCD ? DrawCardCD.CircleInCD ?0:1 : (DrawCardCD.isInCD || DrawCardCD.drawCountRemain == 0) ? 0:1);
    }
    /// <summary>
    /// Soul payment takes over only when the pack supports it, the player owns enough cards and can
    /// pay the scaled soul price. Otherwise the ten-draw flag is 1 only when the ten-draw cooldown
    /// has ended.
    /// </summary>
    public void CallTen()
    {
        if (SupportSoulDrawable && SoulDrawEnable && AffordSoulDraw)
            CallTenSoul();
        else
            NetSender.Instance.C2S_DRAW_REWARD_INFO(ID, 10, DrawCardCD.isInCDTen ? 0 : 1);
    }
    public void CallTenSoul()
    {
        NetSender.Instance.C2S_DRAW_REWARD_INFO(ID, -1, 1);//Id =-1代表卡魂消耗
    }
    /// <summary>
    /// Soul packs take their art from the DrawSoulPopular row for the current week instead of the
    /// pack's own fields; CardBagBg does the same.
    /// </summary>
    public string TypeIcon
    {
        get { return SupportSoulDrawable ? drawSoulPopularInfo.TypeIcon : typeIcon; }
    }
    public string CardBagBg
    {
        get { return SupportSoulDrawable ? drawSoulPopularInfo.Pic : Pic; }
    }
    public bool DisplayCallOnce
    {
        get { return SupportPurchaseOnce && !SupportSoulDrawable; }
    }
    public bool DisplayCallTen
    {
        get { return SupportPurchaseTence && !SupportSoulDrawable; }
    }
    public bool DisplayCallSoul
    {
        get { return SupportSoulDrawable; ; }
    }
    /// <summary>
    /// Shown only when the single button is visible and the single cooldown is configured. With a
    /// time cooldown the pack must be in cooldown; otherwise free draws must still remain.
    /// </summary>
    public bool DisplayDrawOnceCoolDown
    {
        get
        {
            return DisplayCallOnce && DrawCardCD.SupportCD && ((DrawCardCD.isCircleCD && DrawCardCD.CircleInCD) || (!DrawCardCD.isCircleCD && DrawCardCD.drawCountRemain > 0));
        }
    }

    /// <summary>
    /// True while the ten-draw cooldown runs, or for a soul pack whose owner has too few cards;
    /// DrawTenCoolDownStr then shows the card requirement.
    /// </summary>
    public bool DisplayDrawTenCoolDown
    {
        get
        {
            return (DisplayCallTen && DrawCardCD.SupportCD_Ten && DrawCardCD.isInCDTen) ||
                (SupportSoulDrawable && !SoulDrawEnable);
        }
    }
    public string DrawOnceCoolDownStr
    {
        get
        {
            var times = DrawCardCD.CDRemain;
            // Hours come from TotalHours, not Hours, so they do not wrap at a day: 26 h 5 m 3 s
            // gives "26:05:03" followed by message 252.
            int hour = Mathf.FloorToInt(Convert.ToSingle(times.TotalHours));
            return string.Format("{0:00}:{1:00}:{2:00}{3}", hour, times.Minutes, times.Seconds, MessageManager.Instance.GetMessageInfo(252));
        }
    }
    public string DrawTenCoolDownStr
    {
        get
        {
            if (SupportSoulDrawable && !SoulDrawEnable)
                return string.Format("卡牌数量不足:{0}", SoulRequireCardCount);

            if (!DisplayDrawTenCoolDown)
                return string.Empty;

            var Word_1 = "{0}天{1}小时后免费";
            var word_2 = "{0:hh\\:mm\\:ss}后免费";

            string word = string.Empty;
            var times = DrawCardCD.CDRemainTen;
            // Over one day prints whole days and remaining hours, e.g. 2 days 12 hours gives
            // "2天12小时后免费". Shorter spans use the hh:mm:ss pattern, whose hours field is the Hours
            // component.
            if (times.TotalDays > 1)
            {
                word = string.Format(Word_1, Mathf.FloorToInt((float)times.TotalDays), times.Hours);
            }
            else
            {
                word = string.Format(word_2, times);
            }
            return word;
        }
    }
    public DrawSoulPopular drawSoulPopularInfo
    {
        get
        {
            // Matches the row whose ID equals the record's weeks value. With no match it returns a
            // row with ID 0 and empty Card, so callers get an object rather than null.
            var found = StaticData.ms_DrawSoulPopular.Find((DrawSoulPopular popular) => { return popular.ID == DrawCardCD.weeks; });
            if (found == null)
                found = new DrawSoulPopular { ID = 0, Card = string.Empty };
            return found;
        }
    }
    /// <summary>
    /// Any nonzero soul type or price marks a soul pack, and that hides the single and ten buttons.
    /// </summary>
    public bool SupportSoulDrawable { get { return (Cost_Soul_Type1 + Cost_Soul_Num1) != 0; } }
    /// <summary>
    /// int.MinValue means not yet read; the global value is fetched on first use and cached for
    /// this instance.
    /// </summary>
    int _soulRequireCardCount = int.MinValue;
    int SoulRequireCardCount
    {
        get
        {
            if (_soulRequireCardCount == int.MinValue)
                _soulRequireCardCount = GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_SOUL_CARDCOUNT_REQUIRE);
            return _soulRequireCardCount;
        }
    }
    public bool SoulDrawEnable
    {
        get
        {
            // Compares the owned card count with the required count, so owning exactly the
            // requirement is enough.
            var ownSid = Globals.Instance.m_userCardGroupData.CardCound;
            return SupportSoulDrawable && !(ownSid < SoulRequireCardCount);
        }
    }
    /// <summary>
    /// The soul price is scaled by the bonus factor and truncated, e.g. 100 times 1.5 gives 150.
    /// Parse never sets the factor, so at its default of 1 the price equals the soul number.
    /// </summary>
    public bool AffordSoulDraw { get { return getCurrency(Cost_Soul_Type1) >= (int)(Cost_Soul_Num1 * Cost_Soul_BonusFactor); } }
    public string SoulDrawCostStr
    {
        get
        {
            // Red when the player cannot pay or the buy limit is reached. When payable it shows
            // owned over price, e.g. 230 owned and price 150 gives "[FFFFFF]230/150". When not
            // payable it shows only the price.
            var color = AffordSoulDraw && !IsBuyMax ? "[FFFFFF]" : "[FF0000]";
            return AffordSoulDraw ?  color + getCurrency(Cost_Soul_Type1) + "/" + (int)(Cost_Soul_Num1 * Cost_Soul_BonusFactor) : color + (int)(Cost_Soul_Num1 * Cost_Soul_BonusFactor);
        }
    }


    public int Free_CD { get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_ONCE_CD); } }
    /// <summary>
    /// True when any ten-draw or soul cost is configured. Unlike SupportPurchaseTence, it also
    /// counts soul packs.
    /// </summary>
    public bool HasTenCall { get { return ((Cost10_Type1 + Cost10_Type2) != 0) || ((Cost10_Num1 + Cost10_Num2) != 0) || ((Cost_Soul_Type1 + Cost_Soul_Num1) != 0) ; } }//周年庆看cost10；春节看Soul
    UserCardShopCD.DrawCardCD DrawCardCD { get { return Globals.Instance.m_userCardShopCD.FindWithID(ID); } }
    /// <summary>
    /// Both read the record straight from the shop CD store, the same lookup the private DrawCardCD
    /// property makes.
    /// </summary>
    public bool DrawableOnce { get { return Globals.Instance.m_userCardShopCD.FindWithID(ID).IsFreeOnce; } }
    public bool DrawableTen { get { return !Globals.Instance.m_userCardShopCD.FindWithID(ID).isInCDTen; } }

    /// <summary>
    /// True if any slot with a positive price is covered by the matching currency, e.g. price 50
    /// with 60 owned. Zero-price slots are ignored, so a pack with both prices 0 counts as not
    /// affordable.
    /// </summary>
    public bool AffordOnce
    {
        get
        {
            int[] prices = new int[2] { CostNum1, CostNum2 };
            int[] owns = new int[2] { getCurrency(CostType1), getCurrency(CostType2) };

            for (var i = 0; i < prices.Length; ++i)
            {
                if (prices[i] > 0 && owns[i] >= prices[i])
                    return true;
            }
            return false;
        }
    }
    public bool AffordTen
    {
        get
        {
            // The soul slot is compared at its raw price, without Cost_Soul_BonusFactor, unlike
            // AffordSoulDraw.
            int[] prices = new int[3] { Cost10_Num1, Cost10_Num2, Cost_Soul_Num1 };
            int[] owns = new int[3] { getCurrency(Cost10_Type1), getCurrency(Cost10_Type2), getCurrency(Cost_Soul_Type1) };

            for (var i = 0; i < prices.Length; ++i)
            {
                if (prices[i] > 0 && owns[i] >= prices[i])
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Picks the cost to display. The first affordable slot in array order wins. Failing that, it
    /// takes the lowest-index slot with a positive price and some owned amount, or else the last
    /// positive price.
    /// </summary>
    private SpecialCostInfo calculateSpecialNum(int[] price, int[] own, int[] costType)
    {
        SpecialCostInfo costInfo = new SpecialCostInfo();
        costInfo.costType = SpecialIconType.GOLD;
        costInfo.nPrice = 0;
        costInfo.nItemID = 0;

        for (var i = 0; i < price.Length; ++i)
        {
            if (price[i] > 0 && own[i] >= price[i])
            {
                // Types 1 and 2 keep their value and any other type becomes 1000. The raw type is
                // kept as nItemID only when that cast equals SpecialIconType.Other_Item.
                costInfo.costType = (SpecialIconType)((costType[i] > 0 && costType[i] <= 2) ? costType[i] : 1000);
                costInfo.nItemID = costInfo.costType == SpecialIconType.Other_Item ? costType[i] : 0;
                costInfo.nPrice = price[i];
                return costInfo;
            }
        }
        // With no positive price, FindLast returns 0 and FindLastIndex returns -1, which the clamp
        // turns into index 0.
        var nPrice = System.Array.FindLast<int>(price, (int p) => { return p > 0; });
        var nNoEnoughIndex = System.Array.FindLastIndex<int>(price, (int p) => { return p > 0; });
        nNoEnoughIndex = Mathf.Clamp(nNoEnoughIndex, 0, price.Length - 1);
        int idx = nNoEnoughIndex;

        // The loop runs from the end and overwrites, so the lowest matching index wins. With
        // prices {50,100} and owns {10,30} the result is slot 0 at 50; with owns {0,30} it is slot
        // 1 at 100.
        for (int i = price.Length - 1; i >= 0; --i)
        {
            if (price[i] > 0 && own[i] > 0)
            {
                nPrice = price[i];
                idx = i;
            }
        }

        costInfo.costType = (SpecialIconType)((costType[idx] > 0 && costType[idx] <= 2) ? costType[idx] : 1000);
        costInfo.nItemID = costInfo.costType == SpecialIconType.Other_Item ? costType[idx] : 0;
        costInfo.nPrice = nPrice;
        return costInfo;
    }

    #region 功能控制

    /// <summary>
    /// Ids 1 and 2 index into a small array whose slot 0 is unused. Every other id, including 0 and
    /// negatives, is read as an item count.
    /// </summary>
    public int getCurrency(int id) //类型:1:RMB 2:金币
    {
        if (id > 0 && id <= 2)
        {
            int[] types = new int[] { 0, Globals.Instance.m_userData.m_nRmb, Globals.Instance.m_userData.m_nGold };
            return types[id];
        }
        return Globals.Instance.m_Items.getItemNum(id);
    }

    #endregion

    #region 常量

    public SpecialCostInfo SpecialIconTypeOnce
    {
        get
        {
            // Slots are passed in reverse, so when both are affordable the second cost is
            // preferred; SpecialIconTypeTen does the same.
            int[] prices = new int[] { CostNum2, CostNum1 };
            int[] owns = new int[] { getCurrency(CostType2), getCurrency(CostType1) };
            int[] costTypes = new int[] { CostType2, CostType1 };
            return calculateSpecialNum(prices, owns, costTypes);
        }
    }

    public SpecialCostInfo SpecialIconTypeTen
    {
        get
        {
            int[] prices = new int[] { Cost10_Num2, Cost10_Num1 };
            int[] owns = new int[] { getCurrency(Cost10_Type2), getCurrency(Cost10_Type1) };
            int[] costTypes = new int[] { Cost10_Type2, Cost10_Type1 };
            return calculateSpecialNum(prices, owns, costTypes);
        }
    }

    public KeyValuePair<SpecialIconType, int> SpecialIconTypeSoul
    {
        get
        {
            // Casts the soul type as is, without the 1/2/1000 mapping used for the other costs.
            return new KeyValuePair<SpecialIconType, int>((SpecialIconType)Cost_Soul_Type1, Cost_Soul_Num1);
        }
    }

    public bool SupportPurchaseOnce
    {
        get { return CostType1 + CostType2 != 0 || CostNum1 + CostNum2 != 0; }
    }

    public bool SupportPurchaseTence
    {
        get { return Cost10_Type1 + Cost10_Type2 != 0 || Cost10_Num1 + Cost10_Num2 != 0; }
    }

    #endregion

    /// <summary>
    /// Reads the per-pack purchase count, which stays 0 when the pack has no entry. A DrawMaxCount
    /// of 0 or less never counts as maxed.
    /// </summary>
    public bool IsBuyMax
    {
        get
        {
            int count = 0;
            Globals.Instance.m_ShopMgr.cardBagCurBuyCount.TryGetValue(ID, out count);
            if (DrawMaxCount > 0 && count >= DrawMaxCount)
                return true;
            return false;
        }
    }

    public int BestPool;       //极品卡池id
    public int BetterPool;     //优质卡池id
    public int RegularPool;    //普通卡池id

    public int DrawMaxCount;

    string strCardGroupName;            // 卡牌包中文名称

    /// <summary>
    /// Copies one DrawPackConfig row. Cost_Soul_BonusFactor keeps its current value and
    /// MaxDailyFreeCounts is reset to 0.
    /// </summary>
    public void Parse(tcgData.DrawPackConfig sData)
    {
        ID = sData.ID;
        PackType = sData.PackType;
        typeName = sData.Name;
        typeIcon = sData.TypeIcon;
        introduceName = sData.IntroduceIcon;

        Frame = sData.Frame;
        Pic = sData.Pic;
        UiPosition = sData.UiPosition;
        description = sData.Description;
        MaxDailyFreeCounts = 0;
        CostType1 = sData.CostType1;
        CostNum1 = sData.CostNum1;
        CostType2 = sData.CostType2;
        CostNum2 = sData.CostNum2;

        Cost10_Type1 = sData.Cost10_Type1;
        Cost10_Num1 = sData.Cost10_Num1;
        Cost10_Type2 = sData.Cost10_Type2;
        Cost10_Num2 = sData.Cost10_Num2;

        Cost_Soul_Type1 = sData.Cost_Soul_Type1;
        Cost_Soul_Num1 = sData.Cost_Soul_Num1;

        Word_AD1 = sData.Word_AD1;
        Word_AD2 = sData.Word_AD2;
        Word_AD3 = sData.Word_AD3;

        strCardGroupName = sData.NameCH;
        BestPool = sData.BestPool;
        BetterPool = sData.BetterPool;
        RegularPool = sData.RegularPool;
        DrawMaxCount = sData.MaxNum;
    }
}

/// <summary>
/// Draw-effect rows, indexed in a static map by table id, then item id, then item count.
/// </summary>
public class DrawEffect
{
    static public Dictionary<int, Dictionary<int, Dictionary<int, DrawEffect>>> mulKeyDrawEffectList = new Dictionary<int, Dictionary<int, Dictionary<int, DrawEffect>>>(); //依次表示表id 物品id 道具数量与其对应的奖励配置

    static public void ClearDic()
    {
        mulKeyDrawEffectList.Clear();
    }

    /// <summary>
    /// Checks every table in dictionary order and returns the first row that matches both item id
    /// and count. When none matches it raises an assert naming the pack and item, then returns
    /// null.
    /// </summary>
    static public DrawEffect GetDrawEffectWithID(CardShopInfo cardShopInfo, int itemID, int num)
    {
        DrawEffect info = null;

        foreach (var key in mulKeyDrawEffectList)
        {
            if (key.Value.ContainsKey(itemID))
            {
                key.Value[itemID].TryGetValue(num, out info);
                if (info != null)
                    return info;
            }
        }
        UAssert.Assert(info != null, "卡包id:" + cardShopInfo.ID, "物品id:" + itemID, "的特效效果,在抽卡掉了表中找不到");
        return info;
    }

    public int ID { get; private set; }      //对应与dropData表的Pool字段
    public int PoolID { get; private set; }      //对应与dropData表的Pool字段
    public int Num { get; private set; }      //数量
    public int ItemID { get; private set; }      //物品ID
    public int SE_Level { get; private set; } //特效等级

    public void Parse(tcgData.DrawPoolConfig sData)
    {
        ID = sData.ID;
        // PoolID and ID both take the row ID.
        PoolID = sData.ID;
        SE_Level = sData.SE_Level;
        ItemID = sData.ItemID;
        Num = sData.Number;
    }
}

/// <summary>
/// Holds the player's per-pack draw cooldown records. The dictionary serves lookups by pack id and
/// the list serves the red-point scan.
/// </summary>
public class UserCardShopCD
{
    public Dictionary<int, DrawCardCD> m_dicPackID2ShopInfo = new Dictionary<int, DrawCardCD>();
    public List<DrawCardCD> m_PackShopInfo = new List<DrawCardCD>();
    public DrawCardCD FindWithID(int id)
    {
        // A missing id yields an all-zero record instead of null. Because DrawCardCD is a struct,
        // callers always receive a copy.
        return m_dicPackID2ShopInfo.ContainsKey(id) ? m_dicPackID2ShopInfo[id] : new DrawCardCD { };
    }
    bool m_bHasOneFree = false;
    bool m_bHasTenFree = false;
    /// <summary>
    /// Only records with drawId 2 are scanned. Red points are pushed only when a state changes, so
    /// repeated calls send nothing new.
    /// </summary>
    public void CheckRedPoint()
    {
        bool hasOneFreeDraw = false;
        bool hasTenFreeDraw = false;
        for (int i = 0, size = m_PackShopInfo.Count; i < size; ++i)
        {
            DrawCardCD cd = m_PackShopInfo[i];
            if (cd.drawId != 2)
                continue;
            // Uses the same free-draw rule as DrawCardCD.IsFreeOnce.
            if (cd.isCircleCD ? !cd.CircleInCD : !cd.isInCD && cd.drawCountRemain > 0)
                hasOneFreeDraw = true;
            if (!cd.isInCDTen)
                hasTenFreeDraw = true;
        }
        // The shop quick-bar point must be compared before the two fields below are updated;
        // otherwise the old combined state would be lost.
        if ((m_bHasOneFree | m_bHasTenFree) != (hasOneFreeDraw | hasTenFreeDraw))
        {
            ChangeRedPointData(TCG.RedPointData.Type.QuickBar_Shop, hasOneFreeDraw | hasTenFreeDraw);
        }
        if (m_bHasOneFree != hasOneFreeDraw)
        {
            m_bHasOneFree = hasOneFreeDraw;
            ChangeRedPointData(TCG.RedPointData.Type.Shop_OneDraw, m_bHasOneFree);
        }
        if (m_bHasTenFree != hasTenFreeDraw)
        {
            m_bHasTenFree = hasTenFreeDraw;
            ChangeRedPointData(TCG.RedPointData.Type.Shop_TenDraw, m_bHasTenFree);
        }
    }

    void ChangeRedPointData(TCG.RedPointData.Type type, bool bIsShow)
    {
        var model = TCG.DataRepository.GlobalRepo.FetchDataModule<TCG.RedPointModule>();
        // Does nothing until the red-point module has its list. The value sent is 1 to show and 0
        // to hide.
        if (model.redPointList != null)
        {
            var info = new TCG.RedPointData(type, 0, bIsShow ? 1 : 0);
            model.UpdateRedPointData(info);
        }
    }

    public struct DrawCardCD
    {
        /// <summary>
        /// Daily free counts reset at 03:00 server time.
        /// </summary>
        private static int RefreshClock = 3;
        public int drawCount
        {
            get
            {
                var drawDateTime = DrawDateTime;
                var serveTime = TimeMgr.CurrentDateTime;
                var start = new DateTime(serveTime.Year, serveTime.Month, serveTime.Day, RefreshClock, 0, 0);
                // Clears the count when the last draw was at or before today's 03:00 and now is
                // past it. A draw at 01:00 seen at 09:00 the same day resets; a draw at 04:00 does
                // not.
                if (drawDateTime <= start && serveTime >= start)
                {
                    _drawCount = 0;
                }
                return _drawCount;
            }
            set { _drawCount = value; }
        }
        int _drawCount;
        public int drawId { get; set; }
        public int drawTime { get; set; }
        public int tenDrawTime { get; set; }
        public DateTime DrawDateTime { get { return TimeMgr. TimeStamp2ServerDateTime(drawTime); } }
        public int weeks { get; set; }
        /// <summary>
        /// { MgCfg.DRAW_CARD_ONCE_CD: 时间限制,MgCfg.DRAW_CARD_NUM: 次数限制}
        /// </summary>
        public bool isCircleCD { get { return cardShopInfo.MaxDailyFreeCounts == 0; } }
        /// <summary>
        /// A Free_CD of 0 means always in cooldown, so the draw is never free. With Free_CD 600 and
        /// the last draw 500 s ago, it is still in cooldown.
        /// </summary>
        public bool CircleInCD { get { return cardShopInfo.Free_CD == 0 || (TimeMgr.CurrentTime - drawTime) < cardShopInfo.Free_CD; } }//新接口在CD且距上次传的时间差小于CD则CD中,否则免费
       
        /// <summary>
        /// 次数限制:次数用完无法再抽卡:是有该抽卡时间//时间限制:距离上次抽卡时间限制内则CD中
        /// </summary>
        public bool isInCD
        {
            // Past the daily reset, as in drawCount, the record is out of cooldown. Otherwise it
            // uses the same time rule as CircleInCD.
            get
            {
                var drawDateTime = DrawDateTime;
                var serveTime = TimeMgr.CurrentDateTime;
                var start = new DateTime(serveTime.Year, serveTime.Month, serveTime.Day, RefreshClock, 0, 0);
                if (drawDateTime <= start && serveTime >= start)
                {
                    return false;
                }
                return cardShopInfo.Free_CD == 0 || (TimeMgr.CurrentTime - drawTime) < cardShopInfo.Free_CD;
            }
        }
        public TimeSpan CDRemain
        {
            get
            {
                // When daily counts are used up, it returns the span from the last draw to today's
                // 03:00.
                if (!isCircleCD && drawCountRemain == 0)
                {                             // 每日免费抽卡次数
                    var drawDateTime = DrawDateTime;
                    var serveTime = TimeMgr.CurrentDateTime;
                    var start = new DateTime(serveTime.Year,serveTime.Month,serveTime.Day,RefreshClock,0,0);
                    return start - drawDateTime;
                }
                // Otherwise returns Free_CD minus elapsed seconds, e.g. Free_CD 600 with 450 s
                // elapsed gives 2 min 30 s. The result goes negative once the cooldown has passed.
                return new TimeSpan(0, 0, cardShopInfo.Free_CD - (TimeMgr.CurrentTime - drawTime));                           // 抽卡CD
            }
        }
        public int drawCountRemain { get { return cardShopInfo.MaxDailyFreeCounts - drawCount; } }
        public CardShopInfo cardShopInfo
        {
            get{
                // Found in the static pack list on first use and cached on this struct value.
                // drawId is copied to a local because a lambda inside a struct cannot capture
                // this.
                if (_cardShopInfo == null)
                {
                    var list = StaticData.GetDataList<CardShopInfo>(StaticData.DataType.DT_CardShop_Config);
                    int id = drawId;
                    _cardShopInfo = list.Find((CardShopInfo info) => { return info.ID == id; });
                }
                return _cardShopInfo;
            }
        }
        CardShopInfo _cardShopInfo;
        public int Free_CD { get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.DRAW_CARD_ONCE_CD); } }
        public int FreeCD_Ten { get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.FREE_TEN_DRAW_CD); } }

        public bool SupportCD { get { return Free_CD != 0; } }            // 支持单抽时间冷却
        public bool SupportCD_Ten { get { return FreeCD_Ten != 0; } }            // 支持十连抽取时间冷却

        /// <summary>
        /// A FreeCD_Ten of 0 means the ten draw is never free.
        /// </summary>
        public bool isInCDTen { get { return FreeCD_Ten == 0 || (TimeMgr.CurrentTime - tenDrawTime) < FreeCD_Ten; } }
        public TimeSpan CDRemainTen
        {
            get
            {
                // Seconds until the ten-draw cooldown ends. With a 86400 s cooldown and the last
                // ten draw an hour ago, 23 hours remain.
                return TimeSpan.FromSeconds(tenDrawTime + FreeCD_Ten - TimeMgr.CurrentTime);
            }
        }
        public bool IsFreeOnce  {
            get
            {
                return isCircleCD? !CircleInCD : (!isInCD && drawCountRemain>0);
            }
        }
        public bool IsFreeTen
        {
            get
            {
                return !isInCDTen;
            }
        }
    }

}
public class DrawSoulPopular
{
    public int ID { get; set; }
    public string Card { get; set; }
    public string Pic { get; set; }
    public string TypeIcon { get; set; }
    /// <summary>
    /// Splits Card on commas, skips entries that are not integers and keeps the first copy of each
    /// id in order, e.g. "5,7,x,5" gives [5,7].
    /// </summary>
    public List<int> CardIDs
    {
        get
        {
            var numbs = new List<int>();
            var prams = Card.Split(new char[]{','});
            foreach(var v in prams)
            {
                int numb = 0;
                //如果正确转换:同时没有出现重复
                if(int.TryParse(v,out numb) && !numbs.Contains(numb))
                    numbs.Add(numb);
            }
            return numbs;
        }
    }
    public void Parse(tcgData.DrawSoulPopular info)
    {
        ID = info.ID;
        // Only the Card1 column is read into Card.
        Card = info.Card1;
        Pic = info.Pic;
        TypeIcon = info.TypeIcon;
    }
}
/// <summary>
/// One chapter reward entry: item id and amount.
/// </summary>
public class ChapterReward
{
    public int nChapterRewardId;
    public int nChapterRewardNum;
}
//章节信息
public class ChapterInfo
{
    public int nChapterID;
    string _strChapterName;     //中文章节名称
    string _strChapterNum;      //章节编号,对应中文标题序号

    public string strChapterName
    { get { return MultiLanguageMgr.Instance.GetStr(_strChapterName); } }
    public string ChapterNum
    { get { return MultiLanguageMgr.Instance.GetStr(_strChapterNum); } }
    public int nStroyIcon;          //绑定故事列表
    public int nRewardID;
    public int nBossID;
    public string strTips1;         //章节描述
    public string strTips2;         //章节描述
    public string strTips3;         //章节描述
    public int nIconIndex;

    // 解锁等级列表
    public int nUnlockLv;
    // 奖励列表
    public System.Collections.ArrayList m_arrChapterReward;
    /// <summary>
    /// Chapter name and number are stored as keys and localized when read.
    /// </summary>
    public void Parse(tcgData.ChapterConfig sData)
    {
        nChapterID = sData.ID;
        _strChapterName = sData.ChapterName;
        _strChapterNum = sData.ChapterNum;
        nStroyIcon = sData.StoryIcon;
        nBossID = sData.ChapterBossId;
        strTips1 = sData.Word_AD1;
        strTips2 = sData.Word_AD2;
        strTips3 = sData.Word_AD3;
        nIconIndex = sData.ChapterIcon;
        // 奖励配置
        m_arrChapterReward = new System.Collections.ArrayList();
        // Rewards with id 0 are skipped. The list holds 0 to 3 entries in column order, so a
        // missing first reward shifts the others forward.
        if (sData.Reward1 != 0)
        {
            SetChapterReward(m_arrChapterReward, sData.Reward1, sData.RewardNum1);
        }
        if (sData.Reward2 != 0)
        {
            SetChapterReward(m_arrChapterReward, sData.Reward2, sData.RewardNum2);
        }
        if (sData.Reward3 != 0)
        {
            SetChapterReward(m_arrChapterReward, sData.Reward3, sData.RewardNum3);
        }

        nUnlockLv = sData.UnlockLv;
    }
    /**
	 * @brief 设置奖励信息
	 */
    public void SetChapterReward(System.Collections.ArrayList arrList, int nID, int nNum)
    {
        // Appends a new entry to the given list, which must not be null.
        ChapterReward CardReward = new ChapterReward();
        CardReward.nChapterRewardId = nID;
        CardReward.nChapterRewardNum = nNum;
        arrList.Add(CardReward);
    }
}
