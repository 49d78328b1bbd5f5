//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Extension getters that return widgets of a TemplateFriendOtherUI by child path, caching each one
/// in the instance's componentCache under its method name.
/// </summary>
public static class TemplateFriendOtherUI_ComExt
{
    /// <summary>
    /// Paths are relative to the TemplateFriendOtherUI transform and must match the prefab's child
    /// names character for character.
    /// </summary>
    const string m_FindFriendWidget_PATH = "MainWidget/FindFriendWidget";
    const string m_CantFindFriendWidget_PATH = "MainWidget/CantFindFriendWidget";
    const string m_WaitChallengeWidget_PATH = "MainWidget/WaitChanllengeWidget";
    const string m_EndChallengeWidget_PATH = "MainWidget/EndChanllengeWidget";

    /// <summary>
    /// The cache holds strong Unity object references, unlike the weak cache in
    /// TemplateFriendInfoUI, so once a widget is stored it is returned without another lookup.
    /// </summary>
    public static UIWidget m_FindFriendWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_FindFriendWidget", out comRef);
        // Only a missing key or a null stored value triggers FindChild. A null result from
        // GetComponent is stored as-is, so the next call repeats the lookup; the three getters
        // below follow the same rule.
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_FindFriendWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_FindFriendWidget"] = comRef;
        }
        return (UIWidget)comRef;
    }

    public static UIWidget m_CantFindFriendWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_CantFindFriendWidget", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_CantFindFriendWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_CantFindFriendWidget"] = comRef;
        }
        return (UIWidget)comRef;
    }

    public static UIWidget m_WaitChallengeWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_WaitChallengeWidget", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_WaitChallengeWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_WaitChallengeWidget"] = comRef;
        }
        return (UIWidget)comRef;
    }

    public static UIWidget m_EndChallengeWidget(this TemplateFriendOtherUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_EndChallengeWidget", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_EndChallengeWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_EndChallengeWidget"] = comRef;
        }
        return (UIWidget)comRef;
    }
}
