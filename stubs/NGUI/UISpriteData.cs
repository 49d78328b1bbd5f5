// Stand-in for the NGUI toolkit: UISpriteData, one sprite's size, side borders and padding in its atlas.
[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight;
    public int paddingLeft, paddingRight;
}
