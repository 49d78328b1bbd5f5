// Stand-in for the NGUI toolkit: UIToggle, a checkbox or (with a group) a radio button: a click flips
// its value, turning one on turns the others of its group off, and each change raises onChange with
// UIToggle.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    public static BetterList<UIToggle> list = new BetterList<UIToggle>();
    public static UIToggle current;

    public int group = 0;
    public bool startsActive = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive = false;
    bool mStarted = false;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || !mIsActive) Set(value, true);
        }
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // The starting state is applied once; an active one reports it through onChange (the
    // objects of a toggle that starts off are hidden by its UIToggledObjects).
    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        Set(startsActive, startsActive);
    }

    void OnClick()
    {
        if (enabled && gameObject.activeInHierarchy) value = !value;
    }

    public void Set(bool state, bool notify = true)
    {
        if (!mStarted) { startsActive = state; mStarted = true; }
        if (state && group != 0)
        {
            for (int i = 0; i < list.size; ++i)
            {
                UIToggle other = list[i];
                if (other != this && other != null && other.group == group && other.mIsActive) other.Set(false, true);
            }
        }
        bool changed = mIsActive != state;
        mIsActive = state;
        if (!notify || !changed) return;
        UIToggle before = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = before;
    }
}
