// Stand-in for the NGUI toolkit: UITextList, a label (on its object) showing the paragraphs added,
// one per line, the last 100 kept.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
    readonly List<string> mParagraphs = new List<string>();

    public void Add(string text)
    {
        mParagraphs.Add(text);
        if (mParagraphs.Count > 100) mParagraphs.RemoveAt(0);
        Rebuild();
    }

    public void Clear()
    {
        mParagraphs.Clear();
        Rebuild();
    }

    void Rebuild()
    {
        UILabel label = NGUITools.Own<UILabel>(this);
        if (label != null) label.text = string.Join("\n", mParagraphs);
    }
}
