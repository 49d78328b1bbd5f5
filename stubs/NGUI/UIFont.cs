// Stand-in for the NGUI toolkit: UIFont, a bitmap font (only passed around by the client).
using UnityEngine;

public class UIFont : MonoBehaviour { }
