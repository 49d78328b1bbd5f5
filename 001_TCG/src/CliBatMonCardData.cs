using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Client copy of one card in the fight as the server reports it (tcgNetwork.BattleCard): a
/// monster on the board, or the player itself when the position is FIGHT_POS_PLAYER.
/// </summary>
public class CliBatMonCardData
{
    public int m_nCardId;
    public int m_nFighterId;        // 战斗中唯一ID
    public int m_nPosition;         // BATTLE_FIGHT_POS
    public int m_nUserID;           // 所属玩家
    public int m_nAtk;
    public int m_nDef;
    public int m_nDamage;           // 本次变化量: 正为恢复，负为伤害
    public int m_nHp;
    public int m_nMaxHp;
    public int m_nCurMp;
    public int m_nMaxMp;
    public int m_nAuraId;
    public bool m_bIsHeroCard;
    public List<int> m_listBuff = new List<int>();
    public List<int> m_listEquip = new List<int>();

    public void SetData(tcgNetwork.BattleCard card)
    {
        if (card == null)
        {
            LogMgr.Log("CliBatMonCardData SetData : card is null", LogType.Error);
            return;
        }
        m_nCardId = card.cardId;
        m_nFighterId = card.fighterId;
        m_nPosition = card.position;
        m_nUserID = card.uid;
        m_nAtk = card.atk;
        m_nDef = card.def;
        m_nDamage = card.damage;
        m_nHp = card.hp;
        m_nMaxHp = card.maxHp;
        m_nCurMp = card.curMp;
        m_nMaxMp = card.maxMp;
        m_nAuraId = card.auraId;
        m_bIsHeroCard = card.bHero == 1;
        m_listBuff = card.buffList;
        m_listEquip = card.equipList;
    }
}
