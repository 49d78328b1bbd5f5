using UnityEngine;

/// <summary>
/// One row of the level-up window: what rose (or was unlocked), from what to what. The vitality
/// row shows its arrow; other rows do not.
/// </summary>
public class VitalityUp : MonoBehaviour
{
    public void SetVitalityUp(string strName, string strLastValue, string strValue, bool isVitality)
    {
        MGUtility.GetCompt<UILabel>(gameObject, "Name").text = strName;
        MGUtility.GetCompt<UILabel>(gameObject, "LastValue").text = strLastValue;
        MGUtility.GetCompt<UILabel>(gameObject, "Value").text = strValue;
        MGUtility.GetObj(gameObject, "Arrow").SetActive(isVitality);
    }
}
