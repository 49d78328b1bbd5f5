// Stand-in for DOTween (namespace DG.Tweening): a tween's callback.
namespace DG.Tweening
{
	public delegate void TweenCallback();
}
