using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A monster on the board: where it stands (fight position and grid), whose it is, its data, and
/// its two shown objects, the monster and the card back that covers it until it is opened. The
/// static arrays hold the marker places of the board, one per fight position minus one.
/// </summary>
public class MonsterObjData
{
    public const int POS_NUM = 7;   // 6 个格子 + 巨型怪

    public static TransformData[] HERO_MON_TRANSFORM = new TransformData[POS_NUM];
    public static TransformData[] ENEMY_MON_TRANSFORM = new TransformData[POS_NUM];
    public static TransformData[] HERO_MON_BACK_BORN_TRANSFORM = new TransformData[POS_NUM];
    public static TransformData[] ENEMY_MON_BACK_BORN_TRANSFORM = new TransformData[POS_NUM];
    public static Transform[] HERO_RETURN_HAND_TRANSFORM = new Transform[POS_NUM];
    public static Transform[] ENEMY_RETURN_HAND_TRANSFORM = new Transform[POS_NUM];

    private static readonly Vector3 CARD_BACK_DROP_OFFSET = new Vector3(0f, 0f, -3f);    // 卡背从上方落下

    public BATTLE_FIGHT_POS m_bfPos;
    public int m_nGridIndex;
    public int m_nUserID;
    public bool m_bIsBelongToHero;
    public bool m_bIsGiantMon;
    public CardMonsterDataVo m_cardMonDataVo;
    public List<int> m_listBuffID = new List<int>();

    public CardMonster m_objCardMon;
    public CardBack m_objCardMonBack;

    public Vector3 m_vecOriginPos;
    public Vector3 m_vecScale = Vector3.one;
    public Vector3 m_vecCardBackOriginPos;
    public Vector3 m_vecCardBackDropPos;
    public Quaternion m_QuatCardBackRot;

    /// <summary>
    /// Loads the board's marker prefabs. A missing marker is logged and keeps the origin.
    /// </summary>
    public static void InitTransformData()
    {
        for (int i = 0; i < POS_NUM; i++)
        {
            HERO_MON_TRANSFORM[i] = LoadTransformData(ResDefine.HERO_MON_POS_PREFAB_PATH + i);
            ENEMY_MON_TRANSFORM[i] = LoadTransformData(ResDefine.ENEMY_MON_POS_PREFAB_PATH + i);
            HERO_MON_BACK_BORN_TRANSFORM[i] = LoadTransformData(ResDefine.HERO_CARDBACK_POS_PREFAB_PATH + i);
            ENEMY_MON_BACK_BORN_TRANSFORM[i] = LoadTransformData(ResDefine.ENEMY_CARDBACK_POS_PREFAB_PATH + i);
            HERO_RETURN_HAND_TRANSFORM[i] = LoadTransform(ResDefine.HERO_RETURN_HAND_POS_PREFAB_PATH + i);
            ENEMY_RETURN_HAND_TRANSFORM[i] = LoadTransform(ResDefine.ENEMY_RETURN_HAND_POS_PREFAB_PATH + i);
        }
    }

    private static Transform LoadTransform(string strPath)
    {
        GameObject prefab = Singleton<GameDataManager>.Instance.LoadObject<GameObject>(strPath);
        if (null == prefab)
        {
            LogMgr.Log("Can not find : " + strPath, LogType.Error);
            return null;
        }
        return prefab.transform;
    }

    private static TransformData LoadTransformData(string strPath)
    {
        TransformData transformData;
        transformData.m_VecPos = Vector3.zero;
        transformData.m_QuatRot = Quaternion.identity;
        transformData.m_VecScale = Vector3.one;

        Transform trans = LoadTransform(strPath);
        if (trans != null)
        {
            transformData.m_VecPos = trans.position;
            transformData.m_QuatRot = trans.rotation;
            transformData.m_VecScale = trans.localScale;
        }
        return transformData;
    }

    public MonsterObjData(int nGridIndex, int nUserID, bool bIsBelongToHero, CardMonsterDataVo cardMonDataVo)
    {
        m_nUserID = nUserID;
        m_bIsBelongToHero = bIsBelongToHero;
        m_cardMonDataVo = cardMonDataVo;
        ReSetTransform(nGridIndex);
    }

    /// <summary>
    /// Places the monster on a grid (zero-based); grid 6 is the giant monster's place.
    /// </summary>
    public void ReSetTransform(int nGridIndex)
    {
        m_nGridIndex = nGridIndex;
        m_bfPos = (BATTLE_FIGHT_POS)(nGridIndex + 1);
        m_bIsGiantMon = m_bfPos == BATTLE_FIGHT_POS.FIGHT_POS_7;

        TransformData monTrans = (m_bIsBelongToHero ? HERO_MON_TRANSFORM : ENEMY_MON_TRANSFORM)[nGridIndex];
        TransformData backTrans = (m_bIsBelongToHero ? HERO_MON_BACK_BORN_TRANSFORM : ENEMY_MON_BACK_BORN_TRANSFORM)[nGridIndex];
        m_vecOriginPos = monTrans.m_VecPos;
        m_vecScale = monTrans.m_VecScale;
        m_vecCardBackOriginPos = backTrans.m_VecPos;
        m_vecCardBackDropPos = backTrans.m_VecPos + CARD_BACK_DROP_OFFSET;
        m_QuatCardBackRot = backTrans.m_QuatRot;

        PlaceAt(m_vecOriginPos, m_vecCardBackOriginPos);
    }

    /// <summary>
    /// Shows the monster at another fight position (a push or a move) without changing where it
    /// stands; the place is kept only when the server accepts the move.
    /// </summary>
    public void ChangeMonPos(int nFightPos)
    {
        if (nFightPos < (int)BATTLE_FIGHT_POS.FIGHT_POS_1 || nFightPos > POS_NUM)
            return;
        TransformData monTrans = (m_bIsBelongToHero ? HERO_MON_TRANSFORM : ENEMY_MON_TRANSFORM)[nFightPos - 1];
        TransformData backTrans = (m_bIsBelongToHero ? HERO_MON_BACK_BORN_TRANSFORM : ENEMY_MON_BACK_BORN_TRANSFORM)[nFightPos - 1];
        PlaceAt(monTrans.m_VecPos, backTrans.m_VecPos);
    }

    // 归位
    public void OnRestore(GameEvent.EventType eventType = GameEvent.EventType.None)
    {
        ReSetTransform(m_nGridIndex);
        if (eventType != GameEvent.EventType.None)
        {
            EventManager.SendEvent(eventType);
        }
    }

    public void UpdateBuffList(List<int> listBuff)
    {
        m_listBuffID = listBuff == null ? new List<int>() : new List<int>(listBuff);
    }

    public void OnDead()
    {
        if (m_objCardMon != null)
        {
            GameObject.Destroy(m_objCardMon.gameObject);
            m_objCardMon = null;
        }
        if (m_objCardMonBack != null)
        {
            m_objCardMonBack.OnDead();
            m_objCardMonBack = null;
        }
    }

    private void PlaceAt(Vector3 vecMonPos, Vector3 vecBackPos)
    {
        if (m_objCardMon != null)
        {
            m_objCardMon.transform.position = vecMonPos;
        }
        if (m_objCardMonBack != null)
        {
            m_objCardMonBack.transform.position = vecBackPos;
            m_objCardMonBack.transform.rotation = m_QuatCardBackRot;
        }
    }
}
