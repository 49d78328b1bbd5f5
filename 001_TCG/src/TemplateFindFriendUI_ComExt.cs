//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Cached child lookups for TemplateFindFriendUI (the find-friend popup) as extension methods;
/// the owner's componentCache must hold UnityEngine.Object values keyed by these names.
/// </summary>
public static class TemplateFindFriendUI_ComExt
{
    /// <summary>
    /// Each extension method looks up one child of a TemplateFindFriendUI by its path constant,
    /// stores the result in the owner's componentCache under the method's name, and returns the
    /// stored value on later calls.
    /// </summary>
    const string m_NameInput_PATH = "MainWidget/NameInput";
    const string m_NameTip_PATH = "MainWidget/NameInput/NameTip";
    const string m_FindBtn_PATH = "MainWidget/FineBtn";
    const string m_BackBtn_PATH = "MainWidget/BackBtn";

    public static UIInput m_NameInput(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_NameInput", out comRef);
        // object.Equals tests the plain reference, so an entry holding a destroyed widget still
        // counts as present and is returned; only a missing or null entry triggers the search.
        if (object.Equals(null, comRef))
        {
            // FindChild yields null for a path not in the prefab, so GetComponent then throws and
            // nothing is cached.
            comRef = mono.transform.FindChild(m_NameInput_PATH).GetComponent<UIInput>();
            // Written with the indexer, so the entry is created on first use and replaced if it
            // held null.
            mono.componentCache["m_NameInput"] = comRef;
        }
        return (UIInput)comRef;
    }

    public static UILabel m_NameTip(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_NameTip", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_NameTip_PATH).GetComponent<UILabel>();
            mono.componentCache["m_NameTip"] = comRef;
        }
        return (UILabel)comRef;
    }

    public static GameObject m_FindBtn(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_FindBtn", out comRef);
        if (object.Equals(null, comRef))
        {
            // The button getters keep the child GameObject itself rather than a component on it.
            comRef = mono.transform.FindChild(m_FindBtn_PATH).gameObject;
            mono.componentCache["m_FindBtn"] = comRef;
        }
        return (GameObject)comRef;
    }

    public static GameObject m_BackBtn(this TemplateFindFriendUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_BackBtn", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_BackBtn_PATH).gameObject;
            mono.componentCache["m_BackBtn"] = comRef;
        }
        return (GameObject)comRef;
    }
}
