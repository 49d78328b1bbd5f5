// Stand-in for DOTween (namespace DG.Tweening): a tween waits its delay, calls onPlay, moves its
// value from the start to the end over its duration, then calls onComplete. A tween whose target
// has been destroyed is dropped without callbacks.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public class Tween
	{
		public TweenCallback onPlay;
		public TweenCallback onComplete;

		internal float delay;
		internal Ease ease = Ease.OutQuad;

		readonly UnityEngine.Object m_target;
		readonly float m_duration;
		readonly Action m_startup;
		readonly Action<float> m_apply;
		float m_elapsed;
		bool m_playing;

		internal Tween(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
		{
			m_target = target;
			m_duration = duration;
			m_startup = startup;
			m_apply = apply;
			TweenRunner.Add(this);
		}

		public bool IsComplete { get; private set; }

		// Returns false once the tween is over.
		internal bool Step(float deltaTime)
		{
			if (m_target == null)
				return false;
			m_elapsed += deltaTime;
			if (!m_playing)
			{
				if (m_elapsed < delay)
					return true;
				m_playing = true;
				m_startup();
				if (onPlay != null)
					onPlay();
			}
			float t = m_duration <= 0 ? 1 : Mathf.Clamp01((m_elapsed - delay) / m_duration);
			m_apply(Shape(t));
			if (t < 1)
				return true;
			IsComplete = true;
			if (onComplete != null)
				onComplete();
			return false;
		}

		float Shape(float t)
		{
			switch (ease)
			{
				case Ease.InQuint: return t * t * t * t * t;
				case Ease.OutQuad: return t * (2 - t);
				default: return t;
			}
		}
	}
}
