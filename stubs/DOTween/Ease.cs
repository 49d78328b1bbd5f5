// Stand-in for DOTween (namespace DG.Tweening): how a tween's progress is shaped over time.
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutQuad,
		InQuint
	}
}
