using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

/// <summary>
/// 界面工具：字符串截取、换行、屏蔽词检查和预制体子节点复制。
/// Widths count a non-ASCII character (Chinese and the like) as two and an ASCII one as one,
/// which is how the labels' byte-count checks measure names.
/// </summary>
public class UIToolsClass : Singleton<UIToolsClass>
{
    public enum ShieldType
    {
        NAME,       // 名字：屏蔽词和屏蔽符号
        CONTENT,    // 内容：屏蔽词
    }

    // A word longer than this gets a line break so the label can wrap it.
    private const int MAX_WORD_LENGTH = 16;
    private const int NO_HIT = -1;

    private static int CharWidth(char c)
    {
        return c < 128 ? 1 : 2;
    }

    /// <summary>
    /// The head of str that fits in nWidth.
    /// </summary>
    public string GetString(string str, int nWidth)
    {
        if (string.IsNullOrEmpty(str))
            return string.Empty;

        int nCur = 0;
        for (int i = 0; i < str.Length; i++)
        {
            nCur += CharWidth(str[i]);
            if (nCur > nWidth)
                return str.Substring(0, i);
        }
        return str;
    }

    /// <summary>
    /// Puts strSeparator after every nCount characters, not after the last one.
    /// </summary>
    public string GetNewlineString(string str, int nCount, string strSeparator)
    {
        if (string.IsNullOrEmpty(str) || nCount <= 0)
            return str;

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < str.Length; i += nCount)
        {
            if (i > 0)
                sb.Append(strSeparator);
            sb.Append(str.Substring(i, Math.Min(nCount, str.Length - i)));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Breaks words longer than MAX_WORD_LENGTH; already wrapped text comes back unchanged.
    /// </summary>
    public string WrapWord(string str)
    {
        if (string.IsNullOrEmpty(str))
            return str;

        StringBuilder sb = new StringBuilder();
        int nWord = 0;
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            if (char.IsWhiteSpace(c))
            {
                nWord = 0;
            }
            else
            {
                if (nWord == MAX_WORD_LENGTH)
                {
                    sb.Append('\n');
                    nWord = 0;
                }
                nWord++;
            }
            sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// True when str holds no shielded word (and, for names, no shielded symbol). A hit shows
    /// the word's error message when bShowTips.
    /// </summary>
    public bool CheckWord(string str, ShieldType type, bool bShowTips = false)
    {
        if (string.IsNullOrEmpty(str))
            return true;

        int nErrorID = NO_HIT;
        List<ShieldWordInfo> listWord = StaticData.GetDataList<ShieldWordInfo>(StaticData.DataType.DT_ShieldWord_Config);
        ShieldWordInfo word = listWord == null ? null : listWord.Find(item => !string.IsNullOrEmpty(item.strShieldWord)
            && str.IndexOf(item.strShieldWord, StringComparison.OrdinalIgnoreCase) >= 0);
        if (word != null)
            nErrorID = word.nErrorId;

        if (nErrorID == NO_HIT && type == ShieldType.NAME)
        {
            tcgData.ShieldSymbolConfig symbol = StaticData.ms_listShieldSymbolConfig.Find(item => !string.IsNullOrEmpty(item.KeyWord) && str.Contains(item.KeyWord));
            if (symbol != null)
                nErrorID = symbol.ErrorID;
        }

        if (nErrorID == NO_HIT)
            return true;

        if (bShowTips)
            Singleton<UIManager>.Instance.CreateConfirm(UIDefine.CONFIRM_TYPE.ERROR, nErrorID);
        return false;
    }

    /// <summary>
    /// Replaces the children of parent with copies of the prefab's children (same names and
    /// local placement). The old children go at once, so a lookup right after finds the new ones.
    /// </summary>
    public void InstantiateChildrenFromPrefab(Transform parent, GameObject prefab)
    {
        if (parent == null || prefab == null)
            return;

        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(parent.GetChild(i).gameObject);
        }

        Transform tsPrefab = prefab.transform;
        for (int i = 0; i < tsPrefab.childCount; i++)
        {
            Transform tsSrc = tsPrefab.GetChild(i);
            GameObject obj = GameObject.Instantiate(tsSrc.gameObject) as GameObject;
            obj.name = tsSrc.name;
            obj.transform.parent = parent;
            obj.transform.localPosition = tsSrc.localPosition;
            obj.transform.localRotation = tsSrc.localRotation;
            obj.transform.localScale = tsSrc.localScale;
        }
    }
}
