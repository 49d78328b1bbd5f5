using System.Collections.Generic;

/// <summary>
/// Price ladders of repeated purchases, filled from the Buy* tables: the n-th purchase (key) costs
/// the value. m_nMaxRefresh is the highest team shop refresh the table prices.
/// </summary>
public static class BuyMaxInfo
{
    public static readonly Dictionary<int, int> m_dicResetDifStage = new Dictionary<int, int>();    // 精英关卡重置
    public static readonly Dictionary<int, int> m_dicBuyVitality = new Dictionary<int, int>();      // 购买体力
    public static readonly Dictionary<int, tcgData.BuyGoldConfig> m_dicBuyGold = new Dictionary<int, tcgData.BuyGoldConfig>();  // 购买金币
    public static readonly Dictionary<int, int> m_dicRefreshTeamShop = new Dictionary<int, int>();  // 刷新组队商店
    public static int m_nMaxRefresh;

    public static void CleanData()
    {
        m_dicResetDifStage.Clear();
        m_dicBuyVitality.Clear();
        m_dicBuyGold.Clear();
        m_dicRefreshTeamShop.Clear();
        m_nMaxRefresh = 0;
    }

    public static void AddResetDifStage(int nCount, int nCost)
    {
        m_dicResetDifStage[nCount] = nCost;
    }

    public static void AddBuyVitality(int nCount, int nCost)
    {
        m_dicBuyVitality[nCount] = nCost;
    }

    public static void AddBuyGold(tcgData.BuyGoldConfig config)
    {
        m_dicBuyGold[config.ID] = config;
    }

    public static void AddRefreshTeamShop(int nCount, int nCost)
    {
        m_dicRefreshTeamShop[nCount] = nCost;
        if (nCount > m_nMaxRefresh)
        {
            m_nMaxRefresh = nCount;
        }
    }
}
