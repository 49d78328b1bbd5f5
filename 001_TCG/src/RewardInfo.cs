/*
 * Parse collects stage reward rows into the static m_dicStageReward, mapping each stage ID to the
 * distinct item IDs seen for it, in first-seen order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardInfo  {
    public int nID;
    public int nItemID;

    public static Dictionary<int, ArrayList> m_dicStageReward = new Dictionary<int, ArrayList>();

    public RewardInfo() { }
    public void Parse(tcgData.StageRewardConfig sData)
    {
        nID = sData.ID;
        nItemID = sData.ItemID;
        ArrayList tempList;
        // Items are stored as boxed ints in the ArrayList, so each entry is unboxed for the
        // comparison. Example: rows (5, 100), (5, 200), (5, 100) leave stage 5 with [100, 200].
        if (m_dicStageReward.TryGetValue(nID, out tempList))
        {
            bool isSame = false;
            for (int i = 0; i < tempList.Count; ++i)
            {
                if (nItemID == (int)tempList[i])
                {
                    isSame = true;
                    break;
                }
            }
            if (!isSame)
            {
                tempList.Add(nItemID);
                m_dicStageReward[nID] = tempList;
            }
        }
        else
        {
            tempList = new ArrayList();
            tempList.Add(nItemID);
            m_dicStageReward[nID] = tempList;
        }
    }
}
