// Stand-in for the NGUI toolkit: UIDrawCall, the batch a panel draws its widgets in (nothing is drawn).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }

    public int widgetCount = 0;
    public Texture mainTexture;
    public Shader shader;
}
