/*
 * Unity component that turns animation event callbacks into game events and picks start-of-battle
 * voice clips. OnEvent forwards the event name with the host object's instance ID. PlaySFX maps
 * the two talk event names to player or enemy clips, chosen by job and by whether the enemy's net
 * ID is in ms_dicEnterInfo.
 */
using UnityEngine;
using TCG;

public class AnimationEventManager : MonoBehaviour
{
    public void OnEvent(string eventName)
    {
        GameObject goView = gameObject;

        // The instance ID goes first so listeners can tell which animated object raised eventName.
        object[] param = { goView.GetInstanceID(), eventName };

        EventManager.SendEvent(GameEvent.EventType.TRIGGER_ANIMATION_EVENT, param);
    }

    void PlaySFX(string eventName)
    {
        switch (eventName)
        {
            case SFX_START_BATTLE_ENEMY:
                PlayStartBattleEnemyTalk();
                break;
            case SFX_START_BATTLE_PLAYER:
                PlayStartBattlePlayerTalk();
                break;
        }
    }

    private void PlayStartBattlePlayerTalk()
    {
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            // Clip names are the job value plus a suffix: job 3 gives 3_BatStartBottom0 when the
            // enemy ID is absent and 3_BatStartBottom1 when it is present.
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatStartBottom0", false);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_heroData.m_nJob + "_BatStartBottom1", false);
        }
    }

    private void PlayStartBattleEnemyTalk()
    {
        if (!StaticData.ms_dicEnterInfo.ContainsKey(BattleData.Instance.m_enemyData.m_nNetId))
        {
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatStartTop0", false);
        }
        else
        {
            Singleton<SoundManager>.Instance.PlaySFX(BattleData.Instance.m_enemyData.m_nJob + "_BatStartTop1", false);
        }
    }

    private const string SFX_START_BATTLE_ENEMY = "Enemy_Talk";
    private const string SFX_START_BATTLE_PLAYER = "Player_Talk";
}
