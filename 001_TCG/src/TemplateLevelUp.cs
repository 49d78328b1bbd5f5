/*
 * Shows the level-up result: OnSafeAwake fills fixed labels from the message table, caches widgets
 * and routes the background and OK button to OnCloseClick. SetData writes the new and previous
 * level into the global user data, then looks up the config entry for the new level. It passes
 * that entry to SetComponetInfo, which adds one grid row per unlock entry through AddAttComponet.
 * Finally it marks the last level as current, restarts the animator and reports the new level to
 * native code.
 */
using UnityEngine;
using System.Collections.Generic;

public struct LevelUpData
{
    public static int BASE_VITALITYUP = 60;//固定增加的体力值
}

public class TemplateLevelUp : TemplateBase
{
    const string                    LEVEL_ATT_PATH = "Prefab/UI/TemplateUI/AfterBattleUI/TemplateLevelUpAtt";

    private UILabel                 m_labCurLv;
    private UILabel                 m_labBefLv;

    //AttComponet
    private UIGrid                  m_gridLevelAtt;

    private GameObject              m_objBlackBg;
    private GameObject              m_btnOK;

    private GameObject              m_obj;

    private int                     nLastVitalityNum;
    private int                     nLastVitalityUp;

    /// <summary>
    /// Filled from the message table in OnSafeAwake, so they are empty until the panel has awoken.
    /// </summary>
    string CUR_VIRTILITY = string.Empty;
    string VIRTILITY_UP = string.Empty;
    string UNLOCK = string.Empty;

    public TemplateLevelUp():base(UIDefine.UI_DEPTH.TEMPLATE)
    {
    }

    protected override void OnSafeAwake()
    {
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/LevelUPWidget/Label1").text = MessageManager.Instance.GetMessageInfo(6200);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/OKBtn/Label").text = MessageManager.Instance.GetMessageInfo(6201);
        MGUtility.GetCompt<UILabel>(this.gameObject, "MainWidget/Titlelevelup").text = MessageManager.Instance.GetMessageInfo(6202);

        CUR_VIRTILITY = MessageManager.Instance.GetMessageInfo(300);
        VIRTILITY_UP = MessageManager.Instance.GetMessageInfo(301);
        UNLOCK = MessageManager.Instance.GetMessageInfo(302);
        m_obj               = this.gameObject;
        m_objBlackBg        = MGUtility.GetObj(m_obj, "BackGround/BlackBG");
        m_btnOK             = MGUtility.GetObj(m_obj, "MainWidget/OKBtn");
        m_labCurLv          = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/LevelUPWidget/LevelNext");
        m_labBefLv          = MGUtility.GetCompt<UILabel>(m_obj, "MainWidget/LevelUPWidget/LevelNow");
        m_gridLevelAtt      = MGUtility.GetCompt<UIGrid>(m_obj, "MainWidget/LabPanel/OtherLabGrid");

        RespondButtonClick(m_objBlackBg, OnCloseClick);
        RespondButtonClick(m_btnOK, OnCloseClick);
    }

    public override void ReInit()
    {
    }

    protected override void OnDisable()
    {
    }

    public void SetData( UserLVData lvUpData )
    {
        // These globals must be written before SetComponetInfo, which reads them for the two level
        // labels.
        Globals.Instance.m_userData.m_nLv = lvUpData.m_nLv;
        Globals.Instance.m_userData.m_nLastLv = lvUpData.m_nLastLv;
        LevelInfo nowLv = null;
        LevelInfo lastLv = null;
        List<LevelInfo> levels = StaticData.GetDataList<LevelInfo>(StaticData.DataType.DT_Level_Config);
        if (levels != null)
        {
            // List.Find returns the first entry with a matching level, or null when none matches;
            // nowLv also stays null when the config list itself is missing.
            nowLv = levels.Find((LevelInfo _info) => { return _info.m_nLevel == lvUpData.m_nLv; });
            lastLv = levels.Find((LevelInfo _info) => { return _info.m_nLevel == lvUpData.m_nLastLv; });
        }

        SetComponetInfo(nowLv);
        // Runs after the labels are filled, so they still show the old level; e.g. last 4 and new
        // 5 show "4" and "5", then m_nLastLv becomes 5.
        Globals.Instance.m_userData.m_nLastLv = Globals.Instance.m_userData.m_nLv;

        Animator anim = m_obj.GetComponent<Animator>();
        if (anim)
        {
            anim.enabled = true;
            // Rebind resets the animator to its initial state, so the level-up animation replays
            // on every SetData call.
            anim.Rebind();
        }

        #region 等级提升打点
        NativeUtil.Call("SendLvUpInfo", Globals.Instance.m_userData.m_nLv.ToString());
        #endregion
    }

    public void SetComponetInfo( LevelInfo data)
    {
        m_labCurLv.text = Globals.Instance.m_userData.m_nLv.ToString();
        m_labBefLv.text = Globals.Instance.m_userData.m_nLastLv.ToString();
        // Shared by ref with every row; starting at 1 means the first row is named
        // "TemplateLevelUpAtt2", the next "TemplateLevelUpAtt3".
        int nCount = 1;

        //解锁信息
        for (int i = 0; i < data.m_listUnLock.Count; i++)
        {
            // Each unlock entry becomes a row labelled with the UNLOCK text, the entry as its
            // first value, an empty second value, and the non-vitality display.
            AddAttComponet(UNLOCK, data.m_listUnLock[i], string.Empty, false, ref nCount);
        }
    }

    /// <summary>
    /// Adds one row under the grid. A row whose prefab fails to load is skipped without advancing
    /// nCount. The VitalityUp part is filled in and then shown.
    /// </summary>
    private void AddAttComponet(string strName, string nLastValue, string nValue, bool isVitality, ref int nCount)
    {
        GameObject go = Object.Instantiate(Singleton<GameDataManager>.Instance.LoadObject(LEVEL_ATT_PATH)) as GameObject;
        if (go == null)
            return;

        // Attaching under the grid makes the new row one of the grid's children.
        Singleton<UIManager>.Instance.Attach(m_gridLevelAtt.gameObject, go);
        go.name = "TemplateLevelUpAtt" + (nCount + 1);
        VitalityUp vitalityUp = go.GetComponent<VitalityUp>();
        if (vitalityUp != null)
        {
            vitalityUp.SetVitalityUp(strName, nLastValue, nValue, isVitality);
            vitalityUp.gameObject.SetActive(true);
        }

        ++nCount;
    }
}
