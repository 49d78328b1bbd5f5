// Stand-in for the Spine runtime (namespace Spine): AnimationState records the animation of each
// track. There is no skeleton data, so an animation lasts 0 seconds and has no keyed events: a
// track that does not loop ends at its next Update, raising End.
using System.Collections.Generic;

namespace Spine
{
	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

		public event StartEndDelegate End;
		public event EventDelegate Event;

		readonly List<TrackEntry> m_tracks = new List<TrackEntry>();

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < m_tracks.Count ? m_tracks[trackIndex] : null;
		}

		// A track's earlier animation ends when another is set on it.
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			var entry = new TrackEntry(new Animation(animationName, 0), loop);
			while (m_tracks.Count <= trackIndex)
				m_tracks.Add(null);
			bool interrupted = m_tracks[trackIndex] != null;
			m_tracks[trackIndex] = entry;
			if (interrupted)
				RaiseEnd(trackIndex);
			return entry;
		}

		public void ClearTrack(int trackIndex)
		{
			if (GetCurrent(trackIndex) == null)
				return;
			m_tracks[trackIndex] = null;
			RaiseEnd(trackIndex);
		}

		public void ClearEndDelegate()
		{
			End = null;
		}

		public void Update(float delta)
		{
			for (int i = 0; i < m_tracks.Count; i++)
			{
				TrackEntry current = m_tracks[i];
				if (current == null)
					continue;
				current.Time += delta;
				if (!current.Loop && current.Time >= current.Animation.Duration)
					ClearTrack(i);
			}
		}

		void RaiseEnd(int trackIndex)
		{
			if (End != null)
				End(this, trackIndex);
		}
	}
}
