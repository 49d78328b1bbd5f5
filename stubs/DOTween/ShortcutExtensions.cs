// Stand-in for DOTween (namespace DG.Tweening): tweens started on a Transform.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// Moves the target from where it is when the tween starts through each path point, along
		// straight lines or a Catmull-Rom curve, each leg taking an equal share of the duration.
		public static Tween DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
		{
			var points = new Vector3[path.Length + 1];
			path.CopyTo(points, 1);
			return new Tween(target, duration,
				() => points[0] = target.position,
				t => target.position = PointOnPath(points, pathType, t));
		}

		static Vector3 PointOnPath(Vector3[] p, PathType pathType, float t)
		{
			int legs = p.Length - 1;
			if (legs <= 0)
				return p[0];
			int i = Mathf.Min((int)(t * legs), legs - 1);
			float u = t * legs - i;
			if (pathType == PathType.Linear)
				return p[i] + (p[i + 1] - p[i]) * u;
			Vector3 p0 = p[Mathf.Max(i - 1, 0)], p1 = p[i], p2 = p[i + 1], p3 = p[Mathf.Min(i + 2, legs)];
			return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
				+ (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
		}
	}
}
