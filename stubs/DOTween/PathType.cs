// Stand-in for DOTween (namespace DG.Tweening): straight lines or a curve through the path points.
namespace DG.Tweening
{
	public enum PathType
	{
		Linear,
		CatmullRom
	}
}
