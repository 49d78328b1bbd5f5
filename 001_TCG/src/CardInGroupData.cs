/// <summary>
/// A card and how many of it a deck (the arena deck) holds, with its card info and image paths.
/// </summary>
public class CardInGroupData
{
    public int m_nCardID;
    public int m_nCardNum;
    public CardInfo m_cardInfo;
    public string m_strIconName;        // 接在 "Hero/HeroCard" 后
    public string m_strIconBg;

    public CardInGroupData(int nCardID, int nCardNum)
    {
        m_nCardID = nCardID;
        m_nCardNum = nCardNum;
        if (!StaticData.ms_cardConfigDic.TryGetValue(nCardID, out m_cardInfo))
        {
            LogMgr.Log("CardInGroupData: no card " + nCardID, UnityEngine.LogType.Error);
            return;
        }
        m_strIconName = "/" + m_cardInfo.nSpriteName;
        m_strIconBg = m_cardInfo.CARDBG_PNG;
    }
}
