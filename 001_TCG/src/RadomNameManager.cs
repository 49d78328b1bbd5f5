using System;
using System.Collections.Generic;

/// <summary>
/// 随机名字：从随机名字表的三组里各按权重抽一段。
/// nameArray holds the last draw: [0] first name, [1] second name (may be empty), [2] last name.
/// </summary>
public class RadomNameManager : Singleton<RadomNameManager>
{
    public string[] nameArray = new string[3] { string.Empty, string.Empty, string.Empty };

    private readonly System.Random m_random = new System.Random();

    /// <summary>
    /// Draws a new name and returns its parts joined with no separator.
    /// </summary>
    public string RadomName()
    {
        NameStruct first = Draw(RandomNameInfo.m_dicFirstList);
        NameStruct second = Draw(RandomNameInfo.m_dicSecondList);
        NameStruct third = Draw(RandomNameInfo.m_dicThirdList);

        nameArray[0] = first == null ? string.Empty : first.strFirstName ?? string.Empty;
        nameArray[1] = second == null ? string.Empty : second.strSecondName ?? string.Empty;
        nameArray[2] = third == null ? string.Empty : third.strLastName ?? string.Empty;
        return nameArray[0] + nameArray[1] + nameArray[2];
    }

    /// <summary>
    /// A row's chance is its weight over the list's total; rows of weight 0 or less are never
    /// drawn. Null when nothing can be drawn.
    /// </summary>
    private NameStruct Draw(Dictionary<int, NameStruct> dic)
    {
        int nTotal = 0;
        foreach (NameStruct item in dic.Values)
        {
            if (item.nWieghtNum > 0)
                nTotal += item.nWieghtNum;
        }
        if (nTotal <= 0)
            return null;

        int nPick = m_random.Next(nTotal);
        foreach (NameStruct item in dic.Values)
        {
            if (item.nWieghtNum <= 0)
                continue;
            if (nPick < item.nWieghtNum)
                return item;
            nPick -= item.nWieghtNum;
        }
        return null;
    }
}
