using UnityEngine;

/// <summary>
/// Marks an effect skeleton as lit by the board (光源检测): the battle's dark layer dims what it
/// carries. The headless client draws no light, so the mark has nothing to do.
/// </summary>
public class LightEffect : MonoBehaviour
{
}
