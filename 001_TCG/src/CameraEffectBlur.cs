using UnityEngine;

/// <summary>
/// 界面相机模糊效果：挂在 UI 相机 (UI Root/Camera0) 上，弹出全屏界面时模糊背后的画面。
/// It has no settings of its own: screens only switch it with enabled.
/// </summary>
public class CameraEffectBlur : MonoBehaviour
{
}
