//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Cached child lookups for TemplateChooseFriendMailUI (the mail friend picker) as extension methods;
/// the owner's componentCache must hold UnityEngine.Object values keyed by these names.
/// </summary>
public static class TemplateChooseFriendMailUI_ComExt
{
    const string m_BackBtn_PATH = "MainWidget/BackPanel/BackBtn";
    const string m_ChooseGird_PATH = "MainWidget/FriendChooseScrollView/ChooseGrid";

    public static GameObject m_BackBtn(this TemplateChooseFriendMailUI mono)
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

    public static UIGrid m_ChooseGird(this TemplateChooseFriendMailUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_ChooseGird", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_ChooseGird_PATH).GetComponent<UIGrid>();
            mono.componentCache["m_ChooseGird"] = comRef;
        }
        return (UIGrid)comRef;
    }
}
