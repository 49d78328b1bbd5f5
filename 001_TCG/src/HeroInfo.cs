/*
 * Describes one hero from a HeroConfig row. Parse copies the row. Name-like text fields keep the
 * config's language key, and their public properties resolve it through MultiLanguageMgr on every
 * read. The six speech lines are the exception: Parse resolves them once, so they stay in the
 * language active at parse time. ICON, DEADICON and HURTICON turn stored file names into resource
 * paths. FavorHero finds its HeroInfo by matching nID.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroInfo
{
    public int nID;
    /// <summary>
    /// The property resolves _travernName at read time; the private field holds only the key.
    /// </summary>
    public string tavernName { get { return MultiLanguageMgr.Instance.GetStr(_travernName); } }
    private string _travernName;
    public string strHeroName { get { return MultiLanguageMgr.Instance.GetStr(_strHeroName); } }
    private string _strHeroName;


    public string strIconName;
    /// <summary>
    /// Ten face icon names, matching config columns Face1_Icon to Face10_Icon in order.
    /// </summary>
    public string strFaceIcon1;
    public string strFaceIcon2;
    public string strFaceIcon3;
    public string strFaceIcon4;
    public string strFaceIcon5;
    public string strFaceIcon6;
    public string strFaceIcon7;
    public string strFaceIcon8;
    public string strFaceIcon9;
    public string strFaceIcon10;

    public string strDeadIconName;
    public string strFullBody;
    public int nMainAlign;
    public string strViceAlign { get { return MultiLanguageMgr.Instance.GetStr(_strViceAlign); } }
    private string _strViceAlign;
    public string strDefaultGroName { get { return MultiLanguageMgr.Instance.GetStr(_strDefaultGroName); } }
    private string _strDefaultGroName;
    public string strTalk { get { return MultiLanguageMgr.Instance.GetStr(_strTalk); } }
    private string _strTalk;
    public string strHurtIconName;

    public string ICON
    {
        get
        {
            // Prefixes the folder path; for example, an icon name "a1" becomes "Hero/HeroIcon/a1".
            // An empty name yields just the folder path.
            return "Hero/HeroIcon/" + strIconName;
        }
    }

    public string DEADICON
    {
        get
        {
            return "Hero/HeroIcon/" + strDeadIconName;
        }
    }
    public string HURTICON
    {
        get
        {
            return "Hero/HeroIcon/" + strHurtIconName;
        }
    }

    public string strGroupIconName;
    public int nHeroCardId;               // 卡牌编号
    public string strBody_Area;
    public string strFace_Area;
    /// <summary>
    /// Always six entries after Parse, index 0 holding Say1 through index 5 holding Say6. The text
    /// is already localized.
    /// </summary>
    public List<string> m_listStrHeroText;

    public int nStageId;
    /// <summary>
    /// UnlockFeature1 and UnlockFeature2 pair with UnlockFeature1Str and UnlockFeature2Str, whose
    /// keys are resolved on read.
    /// </summary>
    public int UnlockFeature1;
    public int UnlockFeature2;
    public string UnlockFeature1Str { get { return MultiLanguageMgr.Instance.GetStr(_UnlockFeature1Str); } }
    public string UnlockFeature2Str { get { return MultiLanguageMgr.Instance.GetStr(_UnlockFeature2Str); } }
    private string _UnlockFeature1Str;
    private string _UnlockFeature2Str;
    public string CV { get { return MultiLanguageMgr.Instance.GetStr(_CV); } }
    private string _CV;
    public void Parse(tcgData.HeroConfig sData)
    {
        nID = sData.ID;
        _travernName = sData.Tavern_Name;
        _strHeroName = sData.Hero_Name;
        strIconName = sData.Hero_Icon;

        strFaceIcon1 = sData.Face1_Icon;
        strFaceIcon2 = sData.Face2_Icon;
        strFaceIcon3 = sData.Face3_Icon;
        strFaceIcon4 = sData.Face4_Icon;
        strFaceIcon5 = sData.Face5_Icon;
        strFaceIcon6 = sData.Face6_Icon;
        strFaceIcon7 = sData.Face7_Icon;
        strFaceIcon8 = sData.Face8_Icon;
        strFaceIcon9 = sData.Face9_Icon;
        strFaceIcon10 = sData.Face10_Icon;

        strDeadIconName = sData.Dead_Icon;
        strHurtIconName = sData.Hurt_Icon;

        nMainAlign = sData.Align_Main;
        _strViceAlign = sData.Align_Text;
        _strDefaultGroName = sData.Default_GroupName;
        _strTalk = sData.OpenTalk;
        strGroupIconName = sData.Group_Icon;
        nHeroCardId = sData.CardId;
        strFullBody = sData.Full_Body;
        strBody_Area = sData.Body_Area;
        strFace_Area = sData.Face_Area;
        // The config's UnlockStage column lands in nStageId.
        nStageId = sData.UnlockStage;
        _CV = sData.CV_Author;

        UnlockFeature1 = sData.UnlockFeature1;
        UnlockFeature2 = sData.UnlockFeature2;

        _UnlockFeature1Str = sData.UnlockFeature1Str;
        _UnlockFeature2Str = sData.UnlockFeature2Str;
        // The list is rebuilt on each Parse, so parsing the same object again replaces rather than
        // appends the lines.
        m_listStrHeroText = new List<string>();
        // Resolved now rather than on read, unlike the other text fields, so a later language
        // change does not update these lines.
        m_listStrHeroText.Add(MultiLanguageMgr.Instance.GetStr(sData.Say1));
        m_listStrHeroText.Add(MultiLanguageMgr.Instance.GetStr(sData.Say2));
        m_listStrHeroText.Add(MultiLanguageMgr.Instance.GetStr(sData.Say3));
        m_listStrHeroText.Add(MultiLanguageMgr.Instance.GetStr(sData.Say4));
        m_listStrHeroText.Add(MultiLanguageMgr.Instance.GetStr(sData.Say5));
        m_listStrHeroText.Add(MultiLanguageMgr.Instance.GetStr(sData.Say6));
    }
}
