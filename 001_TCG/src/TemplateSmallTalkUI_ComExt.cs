/*
 * Adds an m_MsgGrid extension that finds the UIGrid at child path "Grid" on the first call and
 * stores it in the view's componentCache under "m_MsgGrid" for later calls.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using UnityEngine;
using LZ4;
using UniRx;

using TCG;

public static class TemplateSmallTalkUI_ComExt
{
	private const string m_MsgGrid_PATH = "Grid";

    public static UIGrid m_MsgGrid(this TemplateSmallTalkUI mono)
    {
        UnityEngine.Object obj = null;
        mono.componentCache.TryGetValue("m_MsgGrid", out obj);
        if (object.Equals(null, obj))
        {
            obj = mono.transform.FindChild(m_MsgGrid_PATH).GetComponent<UIGrid>();
            mono.componentCache["m_MsgGrid"] = obj;
        }

        return (UIGrid)(obj);
    }
}
