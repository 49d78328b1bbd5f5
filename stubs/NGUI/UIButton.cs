// Stand-in for the NGUI toolkit: UIButton, raises its onClick delegates when clicked while enabled;
// isEnabled is its collider's state (a disabled button takes no touch).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIWidgetContainer
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    bool mEnabled = true;

    public bool isEnabled
    {
        get
        {
            if (!enabled || !mEnabled) return false;
            Collider c = NGUITools.Own<Collider>(this);
            return c == null || c.enabled;
        }
        set
        {
            mEnabled = value;
            foreach (Collider c in GetComponents<Collider>()) c.enabled = value;
        }
    }

    void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}
