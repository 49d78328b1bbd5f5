using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 剧情管理：剧情表、剧情台词、剧情角色和剧情选项，以及当前播放的剧情。
/// PlayCutScene opens the story talk screen on the story's first line. The screen steps through
/// the lines with Next and leaves with EndCutScene (also the skip button); the caller's onOver
/// runs once, when the story ends. A story with no lines ends at once.
/// </summary>
public class CutSceneMgr
{
    /// <summary>
    /// 剧情 (StoryConfig)
    /// </summary>
    public class CutSceneStoryInfo
    {
        public int nID;
        public int nStoryType;

        public void Parse(tcgData.StoryConfig sData)
        {
            nID = sData.ID;
            nStoryType = sData.StoryType;
        }
    }

    /// <summary>
    /// 剧情台词 (StoryScriptConfig)，一个剧情组的台词按 ID 顺序播放。
    /// </summary>
    public class CutSceneScriptInfo
    {
        public int nStoryGroup;
        public int nID;
        private string _strText;
        public string strActorL;
        public string strSpeakerFaceL;
        public string strActorR;
        public string strSpeakerFaceR;
        public string strSpeakerId;
        public string strTalkBox;
        public string strBackGround;
        public string strEvent;
        public string strSound;

        /// <summary>
        /// Resolved from the language key on every read, like the teaching texts.
        /// </summary>
        public string strText
        {
            get { return MultiLanguageMgr.Instance.GetStr(_strText); }
        }

        public void Parse(tcgData.StoryScriptConfig sData)
        {
            nStoryGroup = sData.StoryGroup;
            nID = sData.ID;
            _strText = sData.Text;
            strActorL = sData.ActorL_1;
            strSpeakerFaceL = sData.SpeakerFaceL;
            strActorR = sData.ActorR_1;
            strSpeakerFaceR = sData.SpeakerFaceR;
            strSpeakerId = sData.SpeakerId;
            strTalkBox = sData.TalkBox;
            strBackGround = sData.BackGround;
            strEvent = sData.Event;
            strSound = sData.Sound;
        }
    }

    /// <summary>
    /// 剧情角色 (StoryRoleConfig)
    /// </summary>
    public class CutSceneRoleInfo
    {
        public int nID;
        public string strHeroName;
        public string strHeroIcon;
        public string strFullBody;
        public string[] arrFaceIcon;    // 表情 1-10

        public void Parse(tcgData.StoryRoleConfig sData)
        {
            nID = sData.ID;
            strHeroName = sData.Hero_Name;
            strHeroIcon = sData.Hero_Icon;
            strFullBody = sData.Full_Body;
            arrFaceIcon = new string[] { sData.Face1_Icon, sData.Face2_Icon, sData.Face3_Icon, sData.Face4_Icon, sData.Face5_Icon,
                sData.Face6_Icon, sData.Face7_Icon, sData.Face8_Icon, sData.Face9_Icon, sData.Face10_Icon };
        }
    }

    /// <summary>
    /// 剧情选项 (StoryOptionsConfig)
    /// </summary>
    public class StoryOptionsInfo
    {
        public int nGroupID;
        public int nOptionL;
        public int nOptionNum;
        public string strOptionText;
        public int nJump2Group;
        public int nJump2Idx;
        public int nReturn2Group;
        public int nReturn2Idx;

        public void Parse(tcgData.StoryOptionsConfig sData)
        {
            nGroupID = sData.GroupID;
            nOptionL = sData.Option_L;
            nOptionNum = sData.OptionNum;
            strOptionText = sData.OptionText;
            nJump2Group = sData.Jump2Group;
            nJump2Idx = sData.Jump2Idx;
            nReturn2Group = sData.Return2Group;
            nReturn2Idx = sData.Return2Idx;
        }
    }

    private CutSceneStoryInfo m_curStory = null;
    private List<CutSceneScriptInfo> m_listScript = new List<CutSceneScriptInfo>();
    private int m_nIndex = 0;
    private Action m_onOver = null;

    public CutSceneStoryInfo CurStory
    {
        get { return m_curStory; }
    }

    /// <summary>
    /// The line on screen; null when no story plays.
    /// </summary>
    public CutSceneScriptInfo CurScript
    {
        get { return m_curStory != null && m_nIndex < m_listScript.Count ? m_listScript[m_nIndex] : null; }
    }

    public void PlayCutScene(int nStoryID, Action onOver)
    {
        Action skip;
        PlayCutScene(nStoryID, out skip, onOver);
    }

    /// <summary>
    /// skip ends the story at once (the same as the screen's skip button).
    /// </summary>
    public void PlayCutScene(int nStoryID, out Action skip, Action onOver)
    {
        skip = EndCutScene;
        m_onOver = onOver;
        m_nIndex = 0;
        m_curStory = StaticData.GetDataList<CutSceneStoryInfo>(StaticData.DataType.DT_CutSceneStory_Config).Find(item => item.nID == nStoryID);
        m_listScript = StaticData.GetDataList<CutSceneScriptInfo>(StaticData.DataType.DT_CutSceneStoryScript_Config).FindAll(item => item.nStoryGroup == nStoryID);
        m_listScript.Sort((a, b) => a.nID.CompareTo(b.nID));

        if (m_curStory == null || m_listScript.Count == 0)
        {
            LogMgr.Log("Cut scene has no lines: " + nStoryID, LogType.Warning);
            EndCutScene();
            return;
        }
        Singleton<UIManager>.Instance.OpenLayout(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI);
    }

    /// <summary>
    /// Moves to the next line; past the last one the story ends. Returns whether a line is left
    /// to show.
    /// </summary>
    public bool Next()
    {
        if (m_curStory == null)
            return false;

        m_nIndex++;
        if (m_nIndex < m_listScript.Count)
            return true;

        EndCutScene();
        return false;
    }

    public void EndCutScene()
    {
        bool bPlaying = m_curStory != null;
        m_curStory = null;
        m_listScript = new List<CutSceneScriptInfo>();
        m_nIndex = 0;
        if (bPlaying)
            Singleton<UIManager>.Instance.DestroyUI(UIDefine.LAYOUT_TYPE.LayoutStoryTalkUI);

        Action onOver = m_onOver;
        m_onOver = null;
        if (onOver != null)
            onOver();
    }
}
