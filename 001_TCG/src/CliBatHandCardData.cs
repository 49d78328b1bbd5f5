using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Client copy of a hand card a battle event changed (cost, atk, def). The server sends it as a
/// tcgNetwork.BattleCard whose cardIndex names the card in its owner's hand.
/// </summary>
public class CliBatHandCardData
{
    public int m_nCardId;
    public int m_nCardIndex;
    public int m_nUserID;
    public int m_nAtk;
    public int m_nDef;
    public int m_nCost;
    public int m_nDamage;
    public bool m_bIsHeroCard;
    public List<int> m_listEquip = new List<int>();

    public void SetData(tcgNetwork.BattleCard card)
    {
        if (card == null)
        {
            LogMgr.Log("CliBatHandCardData SetData : card is null", LogType.Error);
            return;
        }
        m_nCardId = card.cardId;
        m_nCardIndex = card.cardIndex;
        m_nUserID = card.uid;
        m_nAtk = card.atk;
        m_nDef = card.def;
        m_nCost = card.cost;
        m_nDamage = card.damage;
        m_bIsHeroCard = card.bHero == 1;
        m_listEquip = card.equipList;
    }
}
