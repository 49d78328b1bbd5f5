/*
 * Holds one activity row for the client. Parse copies every column of a tcgData.ActivityConfig
 * into the property of the same name. The GoodsID column is the exception:
 * ActivityClassInfo.ParseIdList splits it into an id list. Title and Description are kept only as
 * language keys in private fields. Nothing here checks or converts the numbers, so times, levels
 * and reward ids keep the table's own units. Parse is the only writer of the two keys, so Title
 * and Description have nothing to resolve until it has run.
 */
using System.Collections.Generic;
using tcgData;

/// <summary>
/// One activity of the activity table. The server's start and end times and progress target are
/// written over StartTime, EndTime and Var when it sends the activity. Texts are language keys,
/// resolved on read.
/// </summary>
public class ActivityInfo
{
    /// <summary>
    /// Server kind of an activity (the ActivityType column).
    /// </summary>
    public enum TypeOfAcitivity
    {
        /// <summary>
        /// This number is the value ActivityType holds for this kind. ActivityType itself stays a
        /// plain int, so it is compared against (int)TypeOfAcitivity.LimitShopActivity.
        /// </summary>
        LimitShopActivity = 3,  // 限购商店累积活动
    }

    public int ID { get; set; }
    public int OpenType { get; set; }
    public int OpenDate { get; set; }
    public int Duration { get; set; }
    public int ActivityType { get; set; }
    public int UnlockLv { get; set; }
    public int RewardMailShowId { get; set; }
    public int ReturnReward { get; set; }
    public int Var { get; set; }
    public int Var2 { get; set; }
    public List<int> GoodsID { get; set; }
    public int StartTime { get; set; }
    public int EndTime { get; set; }
    public string MultipleType { get; set; }
    public int Multiple { get; set; }       // 倍数(十分之一)
    public int Reward1 { get; set; }
    public int RewardNum1 { get; set; }
    public int Reward2 { get; set; }
    public int Reward2Num2 { get; set; }
    public int Reward3 { get; set; }
    public int RewardNum3 { get; set; }
    public int Reward4 { get; set; }
    public int RewardNum4 { get; set; }
    public int Reward5 { get; set; }
    public int RewardNum5 { get; set; }
    private string _Title;
    /// <summary>
    /// Looked up through MultiLanguageMgr on every read rather than once in Parse, so the text
    /// follows the current language without parsing the row again.
    /// </summary>
    public string Title { get { return MultiLanguageMgr.Instance.GetStr(_Title); } }
    private string _Description;
    public string Description { get { return MultiLanguageMgr.Instance.GetStr(_Description); } }
    public string BgIcon { get; set; }
    public string SystemIcon { get; set; }
    public string TypeIcon { get; set; }
    public string Jump2UI { get; set; }

    public ActivityInfo()
    {
        // Gives an unparsed instance an empty list instead of null. Parse then replaces this list
        // outright rather than filling it.
        GoodsID = new List<int>();
    }

    public void Parse(ActivityConfig info)
    {
        ID = info.ID;
        OpenType = info.OpenType;
        OpenDate = info.OpenDate;
        Duration = info.Duration;
        ActivityType = info.ActivityType;
        UnlockLv = info.UnlockLv;
        RewardMailShowId = info.RewardMailShowId;
        ReturnReward = info.ReturnReward;
        Var = info.Var;
        Var2 = info.Var2;
        GoodsID = ActivityClassInfo.ParseIdList(info.GoodsID);
        StartTime = info.StartTime;
        EndTime = info.EndTime;
        MultipleType = info.MultipleType;
        Multiple = info.Multiple;
        Reward1 = info.Reward1;
        RewardNum1 = info.RewardNum1;
        Reward2 = info.Reward2;
        // The config's RewardNum2 is stored in Reward2Num2, the name every reader of the second
        // reward's count must use.
        Reward2Num2 = info.RewardNum2;
        Reward3 = info.Reward3;
        RewardNum3 = info.RewardNum3;
        Reward4 = info.Reward4;
        RewardNum4 = info.RewardNum4;
        Reward5 = info.Reward5;
        RewardNum5 = info.RewardNum5;
        _Title = info.Title;
        _Description = info.Description;
        BgIcon = info.BgIcon;
        SystemIcon = info.SystemIcon;
        TypeIcon = info.TypeIcon;
        Jump2UI = info.Jump2UI;
    }
}
