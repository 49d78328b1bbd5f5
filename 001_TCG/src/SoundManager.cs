using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// 声音管理：背景音乐(BGM)、音效(SFX)、语音(CV)和界面动画音效(UX)。
/// The tables register their rows by ID while static data loads; a play call looks the ID up and
/// loads the clip from the row's path. One BGM and one CV play at a time: a new one replaces the
/// old. An unknown ID is logged and nothing plays.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    private readonly Dictionary<string, tcgData.BGMSound> m_dicBGM = new Dictionary<string, tcgData.BGMSound>();
    private readonly Dictionary<string, tcgData.SFXSound> m_dicSFX = new Dictionary<string, tcgData.SFXSound>();
    private readonly Dictionary<string, tcgData.CVSound> m_dicCV = new Dictionary<string, tcgData.CVSound>();
    private readonly Dictionary<string, tcgData.UXSound> m_dicUX = new Dictionary<string, tcgData.UXSound>();

    private GameObject m_objOwner = null;       // 挂载声音的对象 (Globals)
    private string m_strCurBGM = null;
    private AudioClip m_clipBGM = null;
    private string m_strCurCV = null;
    private AudioClip m_clipCV = null;
    private readonly List<AudioClip> m_listLoopSFX = new List<AudioClip>();

    public void Initialize(GameObject owner)
    {
        m_objOwner = owner;
        m_strCurBGM = null;
        m_clipBGM = null;
        m_strCurCV = null;
        m_clipCV = null;
        m_listLoopSFX.Clear();
    }

    #region 注册
    public void RegisterBGM(tcgData.BGMSound data)
    {
        m_dicBGM[data.ID] = data;
    }

    public void RegisterSFX(tcgData.SFXSound data)
    {
        m_dicSFX[data.ID] = data;
    }

    public void RegisterCV(tcgData.CVSound data)
    {
        m_dicCV[data.ID] = data;
    }

    public void RegisterUX(tcgData.UXSound data)
    {
        m_dicUX[data.ID] = data;
    }
    #endregion

    #region 背景音乐
    /// <summary>
    /// Asking for the BGM already playing keeps it going from where it is.
    /// </summary>
    public void PlayBGM(string strID)
    {
        if (strID == m_strCurBGM && m_clipBGM != null)
            return;

        tcgData.BGMSound data = null;
        if (string.IsNullOrEmpty(strID) || !m_dicBGM.TryGetValue(strID, out data))
        {
            LogMgr.Log("BGM not found: " + strID, LogType.Warning);
            return;
        }
        m_strCurBGM = strID;
        m_clipBGM = LoadClip(data.Path);
    }

    public void StopBGM()
    {
        m_strCurBGM = null;
        m_clipBGM = null;
    }
    #endregion

    #region 音效
    /// <summary>
    /// A looping SFX keeps playing until the sound owner goes; a one-shot ends by itself.
    /// </summary>
    public void PlaySFX(string strID, bool bLoop = false)
    {
        tcgData.SFXSound data = null;
        if (string.IsNullOrEmpty(strID) || !m_dicSFX.TryGetValue(strID, out data))
        {
            LogMgr.Log("SFX not found: " + strID, LogType.Log);
            return;
        }
        AudioClip clip = LoadClip(data.Path);
        if (bLoop && clip != null)
            m_listLoopSFX.Add(clip);
    }
    #endregion

    #region 语音
    /// <summary>
    /// A hero's voice line: the CV row "heroId_key".
    /// </summary>
    public void PlayCV(int nHeroID, string strKey)
    {
        PlayCV(nHeroID + "_" + strKey);
    }

    public void PlayCV(string strID)
    {
        tcgData.CVSound data = null;
        if (string.IsNullOrEmpty(strID) || !m_dicCV.TryGetValue(strID, out data))
        {
            LogMgr.Log("CV not found: " + strID, LogType.Log);
            return;
        }
        m_strCurCV = strID;
        m_clipCV = LoadClip(data.Path);
    }

    public void StopCV()
    {
        m_strCurCV = null;
        m_clipCV = null;
    }
    #endregion

    #region 动画音效
    /// <summary>
    /// Fires the animator trigger and plays the UX sound "param".
    /// </summary>
    public void PlaySFXWithAnim(Animator ani, string strTrigger)
    {
        if (ani == null)
            return;
        ani.SetTrigger(strTrigger);
        PlayUX(strTrigger);
    }

    /// <summary>
    /// Sets the animator's "State" parameter.
    /// </summary>
    public void PlaySFXWithAnim(Animator ani, int nState)
    {
        PlaySFXWithAnim(ani, "State", nState, false);
    }

    public void PlaySFXWithAnim(Animator ani, string strParam, bool bValue)
    {
        if (ani == null)
            return;
        if (ani.GetBool(strParam) == bValue)
            return;
        ani.SetBool(strParam, bValue);
        PlayUX(strParam + "_" + (bValue ? 1 : 0));
    }

    /// <summary>
    /// Sets the integer parameter and plays the UX sound "param_value". Setting the value the
    /// parameter already has plays nothing, unless bForce.
    /// </summary>
    public void PlaySFXWithAnim(Animator ani, string strParam, int nValue, bool bForce = false)
    {
        if (ani == null)
            return;
        if (!bForce && ani.GetInteger(strParam) == nValue)
            return;
        ani.SetInteger(strParam, nValue);
        PlayUX(strParam + "_" + nValue);
    }

    private void PlayUX(string strID)
    {
        tcgData.UXSound data = null;
        if (m_dicUX.TryGetValue(strID, out data))
            LoadClip(data.Path);
    }
    #endregion

    private AudioClip LoadClip(string strPath)
    {
        if (m_objOwner == null || string.IsNullOrEmpty(strPath))
            return null;
        return Resources.Load(strPath) as AudioClip;
    }
}
