// Stand-in for the Spine runtime (namespace Spine): one animation set on a track, and how long it
// has run.
namespace Spine
{
	public class TrackEntry
	{
		public TrackEntry(Animation animation, bool loop)
		{
			Animation = animation;
			Loop = loop;
		}

		public Animation Animation { get; private set; }
		public bool Loop { get; private set; }
		public float Time { get; internal set; }
	}
}
