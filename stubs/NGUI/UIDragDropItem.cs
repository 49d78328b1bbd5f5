// Stand-in for the NGUI toolkit: UIDragDropItem, an object the player may drag; a drag moves it by the
// drag delta along the allowed axes.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }

    public Restriction restriction = Restriction.None;

    void OnDrag(Vector2 delta)
    {
        if (!enabled) return;
        if (restriction == Restriction.Horizontal) delta.y = 0f;
        else if (restriction == Restriction.Vertical) delta.x = 0f;
        transform.localPosition = transform.localPosition + new Vector3(delta.x, delta.y, 0f);
    }
}
