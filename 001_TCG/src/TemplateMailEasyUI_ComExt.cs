//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Cached child lookups for TemplateMailEasyUI (one mail row) as extension methods;
/// the owner's componentCache must hold UnityEngine.Object values keyed by these names.
/// </summary>
public static class TemplateMailEasyUI_ComExt
{
    /// <summary>
    /// Each extension method finds one child of a mail row by path on its first call and keeps it
    /// in the owner's componentCache under the method's name for later calls.
    /// </summary>
    const string m_selectBtn_PATH = "MainWidget";
    const string m_GiftType_PATH = "MainWidget/GiftType";
    const string m_MailTitle_PATH = "MainWidget/MailTitle";

    /// <summary>
    /// Its path is the row's MainWidget, so the select GameObject is the whole main widget rather
    /// than a child of it.
    /// </summary>
    public static GameObject m_selectBtn(this TemplateMailEasyUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_selectBtn", out comRef);
        // Only a missing or null entry triggers the search; the check is on the plain reference,
        // so a cached widget that has since been destroyed is still returned.
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_selectBtn_PATH).gameObject;
            mono.componentCache["m_selectBtn"] = comRef;
        }
        return (GameObject)comRef;
    }

    public static UISprite m_GiftType(this TemplateMailEasyUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_GiftType", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_GiftType_PATH).GetComponent<UISprite>();
            mono.componentCache["m_GiftType"] = comRef;
        }
        return (UISprite)comRef;
    }

    public static UILabel m_MailTitle(this TemplateMailEasyUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_MailTitle", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_MailTitle_PATH).GetComponent<UILabel>();
            mono.componentCache["m_MailTitle"] = comRef;
        }
        return (UILabel)comRef;
    }
}
