// Stand-in for the Spine runtime (namespace Spine): base of the keyed timelines. No curve is set
// by the client, so each frame's interpolation is linear.
using System.Collections.Generic;

namespace Spine
{
	public abstract class CurveTimeline
	{
		protected CurveTimeline(int frameCount)
		{
			FrameCount = frameCount;
		}

		public int FrameCount { get; private set; }

		public abstract void Apply(Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha);

		public float GetCurvePercent(int frameIndex, float percent)
		{
			return percent < 0 ? 0 : (percent > 1 ? 1 : percent);
		}
	}
}
