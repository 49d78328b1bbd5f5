//===================auto generate, do not modify=======================
using System;
using UnityEngine;

/// <summary>
/// Extension getters that resolve the chat window's input, text list, widget, back button and name
/// label from TemplateFriendTalkUI by path, caching each one in its componentCache.
/// </summary>
public static class TemplateFriendTalkUI_ComExt
{
    const string m_ChatInput_PATH = "MainWidget/ChatInput";
    /// <summary>
    /// m_ChatTextList and m_ChatWidget share this path, so both read components from the same
    /// child, each cached under its own key.
    /// </summary>
    const string m_ChatTextList_PATH = "MainWidget/ChatWidget";
    const string m_ChatWidget_PATH = "MainWidget/ChatWidget";
    const string m_BackBtn_PATH = "MainWidget/BackBtn";
    const string m_PlayerName_PATH = "MainWidget/PlayerName";

    /// <summary>
    /// Cached on the first call; later calls return the stored reference without searching the
    /// hierarchy, as long as the stored value is not null.
    /// </summary>
    public static UIInput m_ChatInput(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_ChatInput", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_ChatInput_PATH).GetComponent<UIInput>();
            mono.componentCache["m_ChatInput"] = comRef;
        }
        return (UIInput)comRef;
    }

    public static UITextList m_ChatTextList(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_ChatTextList", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_ChatTextList_PATH).GetComponent<UITextList>();
            mono.componentCache["m_ChatTextList"] = comRef;
        }
        return (UITextList)comRef;
    }

    public static UIWidget m_ChatWidget(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_ChatWidget", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_ChatWidget_PATH).GetComponent<UIWidget>();
            mono.componentCache["m_ChatWidget"] = comRef;
        }
        return (UIWidget)comRef;
    }

    /// <summary>
    /// Returns the child GameObject itself rather than a component. The cache stores it as a
    /// UnityEngine.Object, and it is cast back to GameObject on return.
    /// </summary>
    public static GameObject m_BackBtn(this TemplateFriendTalkUI mono)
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

    /// <summary>
    /// Keyed as "m_PlayerName" in the talk window's own cache, which is separate from the
    /// m_PlayerName entry in TemplateFriendInfoUI.
    /// </summary>
    public static UILabel m_PlayerName(this TemplateFriendTalkUI mono)
    {
        UnityEngine.Object comRef = null;
        mono.componentCache.TryGetValue("m_PlayerName", out comRef);
        if (object.Equals(null, comRef))
        {
            comRef = mono.transform.FindChild(m_PlayerName_PATH).GetComponent<UILabel>();
            mono.componentCache["m_PlayerName"] = comRef;
        }
        return (UILabel)comRef;
    }
}
