using UnityEngine;
using System.Collections;

/// <summary>
/// A player's head in the battle UI. It rests idle and shows the hurt pose for HURT_TIME when the
/// player is hit.
/// </summary>
public class ShowIcon : MonoBehaviour
{
    public enum ICON_STATE
    {
        IDLE = 0,
        HURT = 1,
    }

    private const float HURT_TIME = 1.0f;

    private string m_strHeadIcon;
    private ICON_STATE m_curState = ICON_STATE.IDLE;

    /// <summary>
    /// The head is the battle's own head icon when it has one, else the hero's icon of the job.
    /// </summary>
    public void SetData(int nJob, string strHeadIcon)
    {
        m_strHeadIcon = strHeadIcon;
        if (string.IsNullOrEmpty(m_strHeadIcon))
        {
            HeroInfo heroInfo = null;
            StaticData.ms_heroDic.TryGetValue(nJob, out heroInfo);
            m_strHeadIcon = heroInfo == null ? string.Empty : heroInfo.ICON;
        }
        m_curState = ICON_STATE.IDLE;
    }

    public void ChangeState(ICON_STATE state, bool bIsEnemy)
    {
        m_curState = state;
        StopAllCoroutines();
        if (state == ICON_STATE.HURT && gameObject.activeInHierarchy)
        {
            StartCoroutine(BackToIdle());
        }
    }

    private IEnumerator BackToIdle()
    {
        yield return new WaitForSeconds(HURT_TIME);
        m_curState = ICON_STATE.IDLE;
    }
}
