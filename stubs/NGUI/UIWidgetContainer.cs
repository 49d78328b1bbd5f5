// Stand-in for the NGUI toolkit: UIWidgetContainer, the base of grids, tables and other containers.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour { }
