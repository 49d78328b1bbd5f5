//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Cached child lookups for TemplateRankUIinBattle (the in-battle rank badge) as extension methods;
/// the owner's componentCache must hold UnityEngine.Object values keyed by these names.
/// </summary>
public static class TemplateRankUIinBattle_ComExt
{
    /// <summary>
    /// Each extension method resolves one child of the in-battle rank badge by path on its first
    /// call, caches it in the owner's componentCache under the method's name, and returns the
    /// cached value afterwards.
    /// </summary>
    const string m_LevelIcon_PATH = "MainWidget/LevelIcon";
    /// <summary>
    /// The cache key m_LevelIconHL and the child name LevelIcon_hl differ; the key only has to be
    /// unique within componentCache, while the path must match the prefab.
    /// </summary>
    const string m_LevelIconHL_PATH = "MainWidget/LevelIcon_hl";
    const string m_NumIcon_PATH = "MainWidget/NumIcon";
    const string m_RankEXPSlider_PATH = "MainWidget/RankEXPSlider";

    public static UITexture m_LevelIcon(this TemplateRankUIinBattle mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_LevelIcon", out comRef);
        // Reference test only: a null or missing entry leads to the search, while a cached texture
        // that has been destroyed is returned as it is.
        if (object.Equals(null, comRef))
        {
            // A missing path makes FindChild return null and GetComponent throw, so nothing is
            // cached for this name.
            comRef = mono.transform.FindChild(m_LevelIcon_PATH).GetComponent<UITexture>();
            mono.componentCache["m_LevelIcon"] = comRef;
        }
        return (UITexture)comRef;
    }

    public static UITexture m_LevelIconHL(this TemplateRankUIinBattle mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_LevelIconHL", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_LevelIconHL_PATH).GetComponent<UITexture>();
            mono.componentCache["m_LevelIconHL"] = comRef;
        }
        return (UITexture)comRef;
    }

    public static UISprite m_NumIcon(this TemplateRankUIinBattle mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_NumIcon", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_NumIcon_PATH).GetComponent<UISprite>();
            mono.componentCache["m_NumIcon"] = comRef;
        }
        return (UISprite)comRef;
    }

    public static UISlider m_RankEXPSlider(this TemplateRankUIinBattle mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_RankEXPSlider", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_RankEXPSlider_PATH).GetComponent<UISlider>();
            mono.componentCache["m_RankEXPSlider"] = comRef;
        }
        return (UISlider)comRef;
    }
}
