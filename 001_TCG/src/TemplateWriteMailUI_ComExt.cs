//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Cached child lookups for TemplateWriteMailUI (the write-mail popup) as extension methods;
/// the owner's componentCache must hold UnityEngine.Object values keyed by these names.
/// </summary>
public static class TemplateWriteMailUI_ComExt
{
    /// <summary>
    /// These paths are relative to the popup's own transform and must match the prefab hierarchy.
    /// The cache keys used below are the accessor names, not these paths.
    /// </summary>
    const string m_BackBtn_PATH = "MainWidget/BackPanel/BackBtn";
    const string m_ChoosePlayerBtn_PATH = "MainWidget/ChoosePlayerBtn";
    const string m_TitleInput_PATH = "MainWidget/TitleInput";
    const string m_ContentInput_PATH = "MainWidget/ContentInput";
    const string m_SendBtn_PATH = "MainWidget/SendBtn";

    public static GameObject m_BackBtn(this TemplateWriteMailUI mono)
    {
        // TryGetValue leaves comRef null when the key is absent, which sends the first call down
        // the lookup branch.
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_BackBtn", out comRef);
        // The static object.Equals is true only for a real null reference and does not use
        // UnityEngine.Object's overloaded equality. A cached entry whose object has been destroyed
        // is therefore returned as it is, not looked up again.
        if (object.Equals(null, comRef))
        {
            // If the path is not found under the transform, FindChild returns null and reading
            // gameObject throws.
            comRef = mono.transform.FindChild(m_BackBtn_PATH).gameObject;
            mono.componentCache["m_BackBtn"] = comRef;
        }
        // The cast throws if the same key was earlier filled with an object of another type.
        return (GameObject)comRef;
    }

    public static UILabel m_ChoosePlayerBtn(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_ChoosePlayerBtn", out comRef);
        if (object.Equals(null, comRef))
        {
            // Unlike the two button accessors, this one caches the UILabel component found on the
            // child, not its GameObject.
            comRef = mono.transform.FindChild(m_ChoosePlayerBtn_PATH).GetComponent<UILabel>();
            mono.componentCache["m_ChoosePlayerBtn"] = comRef;
        }
        return (UILabel)comRef;
    }

    public static UIInput m_TitleInput(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_TitleInput", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_TitleInput_PATH).GetComponent<UIInput>();
            mono.componentCache["m_TitleInput"] = comRef;
        }
        return (UIInput)comRef;
    }

    public static UIInput m_ContentInput(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_ContentInput", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_ContentInput_PATH).GetComponent<UIInput>();
            mono.componentCache["m_ContentInput"] = comRef;
        }
        return (UIInput)comRef;
    }

    public static GameObject m_SendBtn(this TemplateWriteMailUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_SendBtn", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_SendBtn_PATH).gameObject;
            mono.componentCache["m_SendBtn"] = comRef;
        }
        return (GameObject)comRef;
    }
}
