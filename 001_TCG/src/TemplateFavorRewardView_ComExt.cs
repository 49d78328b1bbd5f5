//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Cached child lookups for TemplateFavorRewardView (the favor reward view) as extension methods;
/// the owner's componentCache must hold UnityEngine.Object values keyed by these names.
/// </summary>
public static class TemplateFavorRewardView_ComExt
{
    const string m_BlackBg_PATH = "BlackBg";
    const string m_RewardViewGridList_PATH = "GalScrollView/RewardViewGrid";

    public static GameObject m_BlackBg(this TemplateFavorRewardView mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_BlackBg", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_BlackBg_PATH).gameObject;
            mono.componentCache["m_BlackBg"] = comRef;
        }
        return (GameObject)comRef;
    }

    public static UIGrid m_RewardViewGridList(this TemplateFavorRewardView mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_RewardViewGridList", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_RewardViewGridList_PATH).GetComponent<UIGrid>();
            mono.componentCache["m_RewardViewGridList"] = comRef;
        }
        return (UIGrid)comRef;
    }
}
