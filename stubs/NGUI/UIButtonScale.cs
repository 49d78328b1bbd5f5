// Stand-in for the NGUI toolkit: UIButtonScale, scales its object up a little while pressed.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
    Vector3 mScale;
    bool mPressed = false;

    void OnPress(bool isPressed)
    {
        if (!enabled || isPressed == mPressed) return;
        mPressed = isPressed;
        if (isPressed) mScale = transform.localScale;
        TweenScale.Begin(gameObject, 0.2f, isPressed ? mScale * 1.05f : mScale);
    }
}
