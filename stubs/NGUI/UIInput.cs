// Stand-in for the NGUI toolkit: UIInput, a text field: typed text passes onValidate, each change
// raises onChange and Submit raises onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    static UIInput selection;

    public UILabel label;
    public OnValidate onValidate;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mValue = "";
    string mDefaultText = "";

    public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; UpdateLabel(); } }

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            EventDelegate.Execute(onChange);
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set { if (value) selection = this; else if (selection == this) selection = null; }
    }

    void Awake()
    {
        if (label == null) { UILabel[] ls = GetComponentsInChildren<UILabel>(true); if (ls.Length > 0) label = ls[0]; }
        if (label != null && mDefaultText == "") mDefaultText = label.text;
    }

    void UpdateLabel()
    {
        if (label != null) label.text = mValue.Length == 0 ? mDefaultText : mValue;
    }

    // start followed by the characters of text that onValidate lets through (it answers 0 to drop one).
    public string Validate(string start, string text)
    {
        string s = start ?? "";
        foreach (char c in text ?? "")
        {
            char ch = onValidate != null ? onValidate(s, s.Length, c) : c;
            if (ch != 0) s += ch;
        }
        return s;
    }

    internal void Submit() { EventDelegate.Execute(onSubmit); }

    void OnClick() { isSelected = true; }
}
