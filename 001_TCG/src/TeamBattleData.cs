/*
 * Team battle state: best kill count, current score, shop refresh count, shop items and the IDs
 * already bought.
 */
using System.Collections.Generic;

public class TeamBattleData
{
    public int m_nBestKillNum = 0;
    public int m_nCurScore = 0;
    public int m_nRefreshShopCount = 0;

    public List<MultiShopItemData> m_listMultiShopData = new List<MultiShopItemData>();
    public List<int> m_listAlreadyBuyItem = new List<int>();
}
