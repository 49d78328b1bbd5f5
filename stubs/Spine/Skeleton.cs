// Stand-in for the Spine runtime (namespace Spine): a skeleton's bones and its running time.
using System.Collections.Generic;

namespace Spine
{
	public class Skeleton
	{
		public readonly List<Bone> bones = new List<Bone>();

		public float Time { get; set; }

		public void Update(float delta)
		{
			Time += delta;
		}
	}
}
