// Stand-in for the NGUI toolkit: UILabel, a widget showing text (kept as set; nothing is drawn).
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";

    public UIFont bitmapFont;
    public Font trueTypeFont;
    public FontStyle fontStyle = FontStyle.Normal;
    public int fontSize = 16;

    public string text
    {
        get { return mText; }
        set
        {
            value = value ?? "";
            if (mText == value) return;
            mText = value;
            MarkAsChanged();
        }
    }

    // Shows the item chosen in the popup list that raised the current change.
    public void SetCurrentSelection()
    {
        if (UIPopupList.current != null) text = UIPopupList.current.value;
    }
}
