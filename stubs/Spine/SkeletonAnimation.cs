// Stand-in for spine-unity (SkeletonAnimation, global namespace): a component that runs an
// AnimationState on the engine's frame loop and remembers its render queue; it draws nothing.
using Spine;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public bool loop;

	string m_animationName;
	Spine.AnimationState m_state;
	Skeleton m_skeleton;

	public Spine.AnimationState state
	{
		get
		{
			if (m_state == null)
				Reset();
			return m_state;
		}
	}

	public Skeleton Skeleton
	{
		get
		{
			if (m_skeleton == null)
				Reset();
			return m_skeleton;
		}
	}

	// Setting it plays the animation on track 0 (looping as loop says); empty clears the track.
	public string AnimationName
	{
		get
		{
			TrackEntry entry = state.GetCurrent(0);
			return entry == null ? null : entry.Animation.Name;
		}
		set
		{
			if (value == AnimationName)
				return;
			m_animationName = value;
			if (string.IsNullOrEmpty(value))
				state.ClearTrack(0);
			else
				state.SetAnimation(0, value, loop);
		}
	}

	// Starts over with a new skeleton and state, playing the last set AnimationName again.
	public void Reset()
	{
		m_skeleton = new Skeleton();
		m_state = new Spine.AnimationState();
		if (!string.IsNullOrEmpty(m_animationName))
			m_state.SetAnimation(0, m_animationName, loop);
	}

	// Nothing is drawn, so there is no draw order to set.
	public void SetRenderQueue(int renderQueue, bool singlePlay)
	{
	}

	void Update()
	{
		float delta = Time.deltaTime;
		Skeleton.Update(delta);
		state.Update(delta);
	}
}
