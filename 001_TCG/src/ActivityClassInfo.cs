using System.Collections.Generic;
using tcgData;

/// <summary>
/// One activity class (a tab of the activity screen): its client kind and the IDs of the
/// activities under it. Texts are language keys, resolved on read.
/// </summary>
public class ActivityClassInfo
{
    /// <summary>
    /// Client kind of an activity class, the Type column of the activity class table.
    /// </summary>
    public enum ActivityClassType
    {
        Recharge = 1,           // 累计充值
        Discount = 2,           // 折扣
        Arena = 3,              // 竞技场
        Double = 4,             // 双倍
        VsBattle = 5,           // 对战
        ItemExchange = 6,       // 道具兑换
        DealDamage = 7,         // 造成伤害
        SummonMinion = 8,       // 召唤随从
        StairReward = 9,        // 天梯奖励
        Login = 10,             // 登录
        DrawCards = 11,         // 抽卡
        PVEProgress = 12,       // 关卡进度
        ArenaWinStreak = 13,    // 竞技场连胜
        DrawCardsCount = 14,    // 抽卡次数
        UnlockHero = 15,        // 解锁英雄
        ArenaDiscount = 16,     // 竞技场折扣
        ArenaFree = 17,         // 竞技场免费
        StairRank = 18,         // 天梯排名
        TimeLimitCardbag = 19,  // 限时卡包
    }

    public int ID { get; set; }
    public ActivityClassType Type { get; set; }
    public List<int> SubTypes { get; set; }
    public string ActivityTime { get; set; }
    private string _Description;
    public string Description { get { return MultiLanguageMgr.Instance.GetStr(_Description); } }
    private string _Title;
    public string Title { get { return MultiLanguageMgr.Instance.GetStr(_Title); } }
    public string BGIcon { get; set; }
    public string BannerName { get; set; }
    private string _InnerDescription;
    public string InnerDescription { get { return MultiLanguageMgr.Instance.GetStr(_InnerDescription); } }
    public string DiscountTypeIcons { get; set; }
    public int BannerPriority { get; set; }

    public ActivityClassInfo()
    {
        SubTypes = new List<int>();
    }

    public void Parse(ActivityClassConfig info)
    {
        ID = info.ID;
        Type = (ActivityClassType)info.Type;
        SubTypes = ParseIdList(info.SubTypes);
        ActivityTime = info.ActivityTime;
        _Description = info.Description;
        _Title = info.Title;
        BGIcon = info.BGIcon;
        BannerName = info.BannerName;
        _InnerDescription = info.InnerDescription;
        DiscountTypeIcons = info.DiscountTypeIcons;
        BannerPriority = info.BannerPriority;
    }

    /// <summary>
    /// Reads an ID list written with or without brackets, e.g. "[101,102]" or "101,102"; parts that
    /// are not numbers are skipped.
    /// </summary>
    public static List<int> ParseIdList(string text)
    {
        List<int> ids = new List<int>();
        if (string.IsNullOrEmpty(text))
        {
            return ids;
        }
        foreach (string part in text.Trim('[', ']').Split(','))
        {
            int id;
            if (int.TryParse(part.Trim(), out id))
            {
                ids.Add(id);
            }
        }
        return ids;
    }
}
