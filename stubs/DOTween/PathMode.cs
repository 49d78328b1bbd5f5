// Stand-in for DOTween (namespace DG.Tweening): how a path tween would orient its target. The
// stand-in never turns the target, so the mode changes nothing.
namespace DG.Tweening
{
	public enum PathMode
	{
		Full3D,
		TopDown2D
	}
}
