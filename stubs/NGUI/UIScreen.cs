// Stand-in for the NGUI toolkit: UIScreen, the headless screen and touch. Print lists the active UI as
// text; Click, Type and Find reach an object by its path and raise the events NGUI would.
// Path format: the names of the active objects from a scene root down, joined by '/', e.g.
// "UI Root/LayoutMainMenu(Clone)/ChildShop". Where names repeat, the first active match in sibling
// order wins; "Name[n]" picks the n-th active sibling of that name (from 1). Print shows one line per active object that carries a widget or takes a touch:
// "PATH: label "Text" | sprite Name | texture Name | widget | toggle on | input "abc" | slider 0.50 |
// progress 0.50 | popup "x" | button on | click | press | drag"; "(transparent)" and "(gray)" mark
// widgets so drawn; then the IMGUI controls (GUI/..., clicked and typed into alike). Other touches
// (drag, drop) go through UICamera.Notify(go, "OnDrag", delta). Shown, set by the host, tells what
// a scene object not drawn by NGUI shows (e.g. a card placed on the board), or null.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class UIScreen
{
    public static System.Func<MonoBehaviour, string> Shown;

    public static string Print()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in Roots()) Print(root, root.name, sb);
        return sb.Append(GUI.Print()).ToString();
    }

    static void Print(GameObject go, string path, StringBuilder sb)
    {
        if (!go.activeInHierarchy) return;
        string desc = Describe(go);
        if (desc.Length > 0) sb.Append(path).Append(": ").Append(desc).Append('\n');
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; ++i)
        {
            GameObject child = t.GetChild(i).gameObject;
            Print(child, path + "/" + child.name, sb);
        }
    }

    static string Describe(GameObject go)
    {
        List<string> parts = new List<string>();
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            if (mb is UILabel) parts.Add("label \"" + Escape(NGUIText.StripSymbols(((UILabel)mb).text)) + "\"");
            else if (mb is UISprite) parts.Add("sprite " + (((UISprite)mb).spriteName ?? "-"));
            else if (mb is UITexture) { Texture tex = ((UITexture)mb).mainTexture; parts.Add("texture " + (tex != null ? tex.name : "-")); }
            else if (mb is UIWidget && !(mb is UIBasicSprite)) parts.Add("widget");
            else if (mb is UIToggle) parts.Add("toggle " + (((UIToggle)mb).value ? "on" : "off"));
            else if (mb is UIInput) parts.Add("input \"" + Escape(((UIInput)mb).value) + "\"");
            else if (mb is UISlider) parts.Add("slider " + ((UISlider)mb).value.ToString("0.00"));
            else if (mb is UIProgressBar) parts.Add("progress " + ((UIProgressBar)mb).value.ToString("0.00"));
            else if (mb is UIPopupList) parts.Add("popup \"" + Escape(((UIPopupList)mb).value) + "\"");
            else if (mb is UIButton) parts.Add("button " + (((UIButton)mb).isEnabled ? "on" : "off"));
            else if (Shown != null && Shown(mb) != null) parts.Add(Shown(mb));
            else continue;
            if (mb is UIWidget && ((UIWidget)mb).finalAlpha < 0.01f) parts[parts.Count - 1] += " (transparent)";
            if (mb is UIWidget && ((UIWidget)mb).Gray) parts[parts.Count - 1] += " (gray)";
        }
        if (!Touchable(go)) return string.Join(" | ", parts);
        UIEventListener listener = NGUITools.Own<UIEventListener>(go);
        if ((listener != null && listener.onClick != null) || UICamera.HasHandler(go, "OnClick", null, typeof(UIEventListener))) parts.Add("click");
        if (listener != null && listener.onPress != null) parts.Add("press");
        if (listener != null && (listener.onDrag != null || listener.onDragStart != null)) parts.Add("drag");
        return string.Join(" | ", parts);
    }

    static string Escape(string s) { return (s ?? "").Replace("\n", "\\n"); }

    // The scene's root objects, in the order they were made.
    static List<GameObject> Roots()
    {
        List<GameObject> roots = new List<GameObject>();
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
            if (go.transform.parent == null) roots.Add(go);
        return roots;
    }

    // The active object at path, or null.
    public static GameObject Find(string path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        string[] names = path.Trim('/').Split('/');
        foreach (GameObject root in Roots())
        {
            GameObject hit = Find(root, names, 0);
            if (hit != null) return hit;
        }
        return null;
    }

    static GameObject Find(GameObject go, string[] names, int index, int nth = 0)
    {
        string name = names[index];
        int open = name.EndsWith("]") ? name.LastIndexOf('[') : -1;
        if (open > 0) name = name.Substring(0, open);
        if (!go.activeInHierarchy || go.name != name) return null;
        if (open > 0 && nth.ToString() != names[index].Substring(open + 1).TrimEnd(']')) return null;
        if (index == names.Length - 1) return go;
        Transform t = go.transform;
        Dictionary<string, int> seen = new Dictionary<string, int>();
        for (int i = 0; i < t.childCount; ++i)
        {
            GameObject child = t.GetChild(i).gameObject;
            if (child.activeInHierarchy) seen[child.name] = seen.TryGetValue(child.name, out int n) ? n + 1 : 1;
            GameObject hit = Find(child, names, index + 1, child.activeInHierarchy ? seen[child.name] : 0);
            if (hit != null) return hit;
        }
        return null;
    }

    // A tap on the object at path (press, release, click through UICamera): its UIEventListener,
    // UIButton onClick, UIToggle and any OnClick method of its MonoBehaviours. False when the object
    // is not there, its colliders are all disabled (a touch would miss it), or none of its components
    // has an OnClick handler.
    public static bool Click(string path)
    {
        if (path.StartsWith("GUI/")) return GUI.Act(path, null);
        GameObject go = Find(path);
        if (go == null) return false;
        return Touchable(go) && UICamera.Tap(go) > 0;
    }

    static bool Touchable(GameObject go)
    {
        Collider[] cs = go.GetComponents<Collider>();
        return cs.Length == 0 || !System.Array.TrueForAll(cs, c => !c.enabled);
    }

    // Replaces the text of the input at path as typed (through onValidate), raising onChange, then
    // submits it (onSubmit, and OnSubmit to the object's listeners). On a slider, sets its value
    // (a number from 0 to 1), raising its onChange.
    public static bool Type(string path, string text)
    {
        if (path.StartsWith("GUI/")) return GUI.Act(path, text);
        GameObject go = Find(path);
        UISlider slider = go != null ? NGUITools.Own<UISlider>(go) : null;
        float number;
        if (slider != null && float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            slider.value = number;
            return true;
        }
        UIInput input = go != null ? NGUITools.Own<UIInput>(go) : null;
        if (input == null) return false;
        input.isSelected = true;
        input.value = input.Validate("", text);
        input.Submit();
        UICamera.Notify(go, "OnSubmit", null);
        input.isSelected = false;
        return true;
    }

    // Drags the object at from onto the object at to, found once the drag has moved (see
    // UICamera.Drag); false when either is not there.
    public static bool Drag(string from, string to)
    {
        GameObject a = Find(from);
        return a != null && UICamera.Drag(a, () => Find(to));
    }
}
