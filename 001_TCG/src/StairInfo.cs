using System.Collections.Generic;

/// <summary>
/// One ladder stair (rank level) of the stair table. BattleName is a language key, resolved on
/// every read.
/// </summary>
public class StairInfo
{
    /// <summary>
    /// The stair a player without one (stair 0 from the server) is shown at.
    /// </summary>
    public static int MIN_LEVEL
    {
        get { return GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.STAIR_MINI_LEVEL); }
    }

    /// <summary>
    /// Every stair by its ID (the table StaticData fills).
    /// </summary>
    public static Dictionary<int, StairInfo> StairMap
    {
        get { return StaticData.ms_stairlistDic; }
    }

    public int ID;
    private string _BattleName;
    public string BattleName { get { return MultiLanguageMgr.Instance.GetStr(_BattleName); } }
    public string StairRank;        // 段位图标
    public int RankNum;             // 段位数字
    public int Star;                // 本段星数
    public int LostStar;
    public int AddStar;
    public int GuildChangeSoul;     // 公会交易倍数上限

    public void Parse(tcgData.StairConfig sData)
    {
        ID = sData.ID;
        _BattleName = sData.BattleName;
        StairRank = sData.StairRank;
        RankNum = sData.RankNum;
        Star = sData.Star;
        LostStar = sData.LostStar;
        AddStar = sData.AddStar;
        GuildChangeSoul = sData.GuildChangeSoul;
    }
}
