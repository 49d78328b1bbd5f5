// Stand-in for the NGUI toolkit: TypewriterEffect, reveals the text of the object's label a few
// characters per frame-loop second, from the start again after ResetToBeginning; Finish shows it all.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    const float CharsPerSecond = 20f;

    UILabel mLabel;
    string mFullText;
    float mShown = 0f;
    bool mActive = false;

    void OnEnable() { ResetToBeginning(); }

    // Takes the label's current text on the next frame and types it from the first character.
    public void ResetToBeginning()
    {
        Finish();
        mFullText = null;
        mActive = true;
    }

    public void Finish()
    {
        if (mActive && mLabel != null && mFullText != null) mLabel.text = mFullText;
        mActive = false;
    }

    void Update()
    {
        if (!mActive) return;
        if (mLabel == null) mLabel = NGUITools.Own<UILabel>(this);
        if (mLabel == null) return;
        if (mFullText == null) { mFullText = mLabel.text; mShown = 0f; }
        mShown += CharsPerSecond * Time.deltaTime;
        int n = Mathf.Min(mFullText.Length, Mathf.FloorToInt(mShown));
        mLabel.text = mFullText.Substring(0, n);
        if (n >= mFullText.Length) mActive = false;
    }
}
