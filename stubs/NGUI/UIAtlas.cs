// Stand-in for the NGUI toolkit: UIAtlas, a material with named sprite rectangles (a placeholder
// atlas has none).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    internal Material spriteMaterial;
    [SerializeField] internal List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}
