/*
 * Builds a monster card's display data from the base card's m_cardInfo. It copies attack, defence
 * and cost into the current values and composes material path strings from the alignment, icon,
 * style and rarity fields. All of this happens in the constructor, so the paths are fixed once the
 * object exists.
 */
using UnityEngine;

public class CardMonsterDataVo : CardDataVo
{
    public int m_nMonsterId; //怪兽死亡与否判断的唯一标示
    public int m_nMaxHp;

    public string m_strMonIconBg;
    public string m_strMonIcon;
    public string m_framIconBg;

    public string m_strMontkAndDefBg;
    public string m_strMonFrameBg;

    public string m_strMonAligLeft;
    public string m_strMonAligRight;

    public string m_strMonBuffBg;

    //材质路径
    private const string MONSTER_ICONBG_MATERIALS_PATH = "Card/MonsterCard/Alignment/Materials/Alignment_";
    private const string MONSTER_ATKDEF_MATERIALS_PATH = "Card/MonsterCard/AtkDefBg/Materials/AtkDefBg_";
    private const string MONSTER_FRAME_MATERIALS_PATH = "Card/MonsterCard/FrameBg/Materials/Frame_";
    private const string MONSTER_ICON_MATERIALS_PATH = "Card/CardIcon/Materials_AlphaSplit/";
    private const string MONSTER_ALIG_LEFT_MATERIALS_PATH = "Card/MonsterCard/AligLeft/Materials/AligLeft_";
    private const string MONSTER_ALIG_RIGHT_MATERIALS_PATH = "Card/MonsterCard/AligRight/Materials/AligRight_";
    private const string MONSTER_BUFF_MATERIALS_PATH = "Card/MonsterCard/BuffBg/Materials/BuffBg_";

    /// <summary>
    /// Lookup tables indexed by nAlignment. The entry picked is appended after the rarity colour
    /// index to name the left and right alignment materials.
    /// </summary>
    private int[] ALIG_LEFT = new int[] { 0, 1, 2, 3, 4, 5, 1, 2, 3, 3, 4, 3, 1, 5, 2, 2 };
    private int[] ALIG_RIGHT = new int[] { 0, 1, 2, 3, 4, 5, 2, 5, 4, 5, 1, 1, 5, 4, 4, 3 };

    public CardMonsterDataVo(int nCardId)
        : base(nCardId)
    {
        m_nMonsterId = 0;
        // Without card info, only m_nMonsterId is set here; stats keep the base values and every
        // path string stays null.
        if (m_cardInfo == null)
        {
            return;
        }

        m_nCurAtk = m_cardInfo.nAtk;
        m_nCurDef = m_cardInfo.nDef;
        m_nCurCost = m_cardInfo.nCost;
        // Maximum HP starts equal to the defence value.
        m_nMaxHp = m_nCurDef;

        m_strMonIconBg = MONSTER_ICONBG_MATERIALS_PATH + m_cardInfo.nAlignment.ToString();
        m_framIconBg = MONSTER_FRAME_MATERIALS_PATH + m_cardInfo.nAlignment.ToString();
        // Hero-style cards use a variant icon with a _1 suffix; for example, icon 12 becomes
        // Card/CardIcon/Materials_AlphaSplit/12_1.
        m_strMonIcon = MONSTER_ICON_MATERIALS_PATH + m_cardInfo.nIconID.ToString()
            + ((m_cardInfo.eCardStyle == CardInfo.CardStyle.Hero) ? "_1" : string.Empty);

        // This index is 0 for rarity below 4 and 1 otherwise. It picks the attack/defence, frame
        // and buff backgrounds and prefixes both alignment suffixes.
        int nRightColorIndex = 0;

        //Rare1，2，3卡面颜色一样，rare4，5卡面颜色一样
        if (m_cardInfo.nRare < 4)
        {
            m_strMontkAndDefBg = MONSTER_ATKDEF_MATERIALS_PATH + 0.ToString();
            m_strMonFrameBg = MONSTER_FRAME_MATERIALS_PATH + 0.ToString();
            m_strMonBuffBg = MONSTER_BUFF_MATERIALS_PATH + 0.ToString();
            nRightColorIndex = 0;
        }
        else
        {
            m_strMontkAndDefBg = MONSTER_ATKDEF_MATERIALS_PATH + 1.ToString();
            m_strMonFrameBg = MONSTER_FRAME_MATERIALS_PATH + 1.ToString();
            m_strMonBuffBg = MONSTER_BUFF_MATERIALS_PATH + 1.ToString();
            nRightColorIndex = 1;
        }

        //阵营
        if (m_cardInfo.nAlignment >= 0 && m_cardInfo.nAlignment < ALIG_LEFT.Length)
        {
            // An alignment outside the table leaves that alignment path null instead of indexing
            // past the end. For example, rarity 4 with alignment 6 yields AligLeft_1 followed by
            // ALIG_LEFT[6].
            m_strMonAligLeft = MONSTER_ALIG_LEFT_MATERIALS_PATH + nRightColorIndex.ToString() + ALIG_LEFT[m_cardInfo.nAlignment].ToString();
        }
        if (m_cardInfo.nAlignment >= 0 && m_cardInfo.nAlignment < ALIG_RIGHT.Length)
        {
            m_strMonAligRight = MONSTER_ALIG_RIGHT_MATERIALS_PATH + nRightColorIndex.ToString() + ALIG_RIGHT[m_cardInfo.nAlignment].ToString();
        }
    }
}
