using System;
using System.Collections.Generic;

/// <summary>
/// VIP：VIP 等级由 VIP 点数决定，等级的各项特权读 VIPConfig。
/// The level is the highest VIPConfig row whose VipPoint the player has reached (rows are keyed
/// by level, from 0).
/// </summary>
public class VipMgr
{
    private int m_nVipPoint = 0;

    public int Point
    {
        get { return m_nVipPoint; }
    }

    public int Level
    {
        get { return CurrentVIP == null ? 0 : CurrentVIP.ID; }
    }

    /// <summary>
    /// The row of the current level; null only before the table is loaded.
    /// </summary>
    public tcgData.VIPConfig CurrentVIP
    {
        get
        {
            tcgData.VIPConfig cur = null;
            foreach (tcgData.VIPConfig config in StaticData.ms_listVipConfig)
            {
                if (config.VipPoint <= m_nVipPoint && (cur == null || config.ID > cur.ID))
                    cur = config;
            }
            return cur;
        }
    }

    public void Process(tcgNetwork.S2C_VipInfo info)
    {
        m_nVipPoint = info.vipPoint;
    }
}
