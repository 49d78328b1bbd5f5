// Stand-in for the NGUI toolkit: UIToggledObjects, shows the activate objects while the object's
// toggle is on and hides them when it is off.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();

    void Awake()
    {
        UIToggle[] ts = GetComponents<UIToggle>();
        if (ts.Length > 0) EventDelegate.Add(ts[0].onChange, Toggle);
    }

    void Toggle()
    {
        UIToggle t = UIToggle.current;
        if (t == null || !enabled) return;
        bool val = t.value;
        foreach (GameObject go in activate) if (go != null) go.SetActive(val);
    }
}
