using System.Collections.Generic;

/// <summary>
/// One side of the battle (the hero or the enemy): life, mana, hand and deck counts. The hand card
/// lists hold data only; Hero keeps the shown cards in step with them.
/// </summary>
public class CliBatPlayerData
{
    public int m_nNetId;
    public string m_strName;
    public int m_nJob;
    public int m_nCurHp;
    public int m_nMaxHp;
    public int m_nCurMana;
    public int m_nMaxMana;
    public int m_nCurMaxMana;       // 本回合法力上限
    public int m_nCardNum;          // 手牌数
    public int m_nInventoryCardNum; // 牌库剩余
    public List<CardDataVo> m_listHandCards = new List<CardDataVo>();
    public Queue<CardDataVo> m_queueNewHandCards = new Queue<CardDataVo>();     // 新抽到待显示
    public Queue<CardDataVo> m_queueSurplusHandCards = new Queue<CardDataVo>(); // 手牌满时烧掉

    /// <summary>
    /// Starts a battle: life and mana full at the given maximum, and the hand lists emptied.
    /// </summary>
    public void InitData(int nHp, int nMana, int nJob, string strName, int nCardNum, int nInventoryCardNum, int nNetId)
    {
        m_nMaxHp = nHp;
        m_nCurHp = nHp;
        m_nMaxMana = nMana;
        m_nCurMaxMana = nMana;
        m_nCurMana = nMana;
        m_nJob = nJob;
        m_strName = strName;
        m_nCardNum = nCardNum;
        m_nInventoryCardNum = nInventoryCardNum;
        m_nNetId = nNetId;
        m_listHandCards = new List<CardDataVo>();
        m_queueNewHandCards.Clear();
        m_queueSurplusHandCards.Clear();
    }

    /// <summary>
    /// A new placement round: the server's life, mana and counts, and the cards drawn queued for
    /// the hand to show (cards past a full hand go to the surplus queue).
    /// </summary>
    public void UpdateLayoutData(tcgNetwork.Fighter fighter, List<CardDataVo> listNewCards, List<CardDataVo> listSurplusCards)
    {
        if (fighter != null)
        {
            m_nCurHp = fighter.hp;
            if (fighter.maxHp > 0)
                m_nMaxHp = fighter.maxHp;
            m_nCurMana = fighter.magic;
            m_nMaxMana = fighter.maxMagic;
            m_nCurMaxMana = fighter.magic;
            m_nCardNum = fighter.cardNum;
            m_nInventoryCardNum = fighter.cardLibrary;
        }

        for (int i = 0; i < listNewCards.Count; i++)
        {
            m_queueNewHandCards.Enqueue(listNewCards[i]);
        }
        for (int i = 0; i < listSurplusCards.Count; i++)
        {
            m_queueSurplusHandCards.Enqueue(listSurplusCards[i]);
        }
    }
}
