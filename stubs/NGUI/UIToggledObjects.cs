// Stand-in for the NGUI toolkit: UIToggledObjects, shows the activate objects while the object's
// toggle is on and hides them when it is off, from the toggle's starting state on.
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

    void Start()
    {
        UIToggle[] ts = GetComponents<UIToggle>();
        if (ts.Length > 0) Show(ts[0].value);
    }

    void Toggle()
    {
        UIToggle t = UIToggle.current;
        if (t != null) Show(t.value);
    }

    void Show(bool val)
    {
        if (!enabled) return;
        foreach (GameObject go in activate) if (go != null) go.SetActive(val);
    }
}
