/*
 * Turns one tcgNetwork.SmallEventInfo into plain client fields. SetData copies the scalar values,
 * turns the 0/1 flags into bools and the effect number into GameDefine.BATTLE_EFFECT_TYPE, and
 * takes the message's int lists as they are. Every battle card and hand card is wrapped in a
 * CliBatMonCardData or CliBatHandCardData through that type's own SetData.
 */
using System.Collections.Generic;

/// <summary>
/// One step of a battle event (tcgNetwork.SmallEventInfo): who acts (the attacker, "userId_position"),
/// which effect it plays, and the cards and hand cards it leaves changed.
/// </summary>
public class CliBatSmallEventData
{
    public int m_nSmallIndex;
    public string m_strAttacker;
    public bool m_bIsCanAtk;
    public GameDefine.BATTLE_EFFECT_TYPE m_effectType;
    public bool m_bIsEffectSuc;
    public int m_nSuckBlood;
    public int m_nSuckBlood2;
    public int m_nPlayerHP;
    public int m_nPlayerHP2;
    public int m_nBuffID;
    public List<int> m_addBuffs = new List<int>();
    public List<int> m_listRemoveHandCard = new List<int>();    // 移除的手牌 cardIndex
    public List<int> m_listImmTarget = new List<int>();         // 免疫的 fighterId
    public List<int> m_bossEvents = new List<int>();            // EV_Word 的 TalkId
    public List<CliBatMonCardData> m_listBatMonCards = new List<CliBatMonCardData>();
    public List<CliBatHandCardData> m_listBatHandCards = new List<CliBatHandCardData>();

    public void SetData(tcgNetwork.SmallEventInfo info)
    {
        m_nSmallIndex = info.smallIndex;
        m_strAttacker = info.attacker;
        // Only exactly 1 counts as true; 0, 2 or any other value gives false, and the same holds
        // for effectSuc below.
        m_bIsCanAtk = info.canAtk == 1;
        // The int is cast without a check, so a number with no BATTLE_EFFECT_TYPE member is kept
        // as that raw number.
        m_effectType = (GameDefine.BATTLE_EFFECT_TYPE)info.effectType;
        m_bIsEffectSuc = info.effectSuc == 1;
        m_nSuckBlood = info.suckBlood;
        m_nSuckBlood2 = info.suckBlood2;
        m_nPlayerHP = info.playerHp;
        m_nPlayerHP2 = info.playerHp2;
        m_nBuffID = info.buffId;
        m_addBuffs = info.addBuffs;
        m_listRemoveHandCard = info.removeHandCards;
        m_listImmTarget = info.immTargets;
        m_bossEvents = info.bossEvents;

        // Both card loops append to lists that SetData never clears, so each call adds its cards
        // after any already held.
        List<tcgNetwork.BattleCard> battleCards = info.battleCards;
        for (int i = 0; i < battleCards.Count; i++)
        {
            CliBatMonCardData monCard = new CliBatMonCardData();
            monCard.SetData(battleCards[i]);
            m_listBatMonCards.Add(monCard);
        }

        List<tcgNetwork.BattleCard> handCards = info.handCards;
        for (int i = 0; i < handCards.Count; i++)
        {
            CliBatHandCardData handCard = new CliBatHandCardData();
            handCard.SetData(handCards[i]);
            m_listBatHandCards.Add(handCard);
        }
    }
}
