// Stand-in for DOTween (namespace DG.Tweening): the hidden component that steps all tweens once a
// frame on the engine's loop.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal class TweenRunner : MonoBehaviour
	{
		static TweenRunner ms_instance;
		readonly List<Tween> m_tweens = new List<Tween>();

		internal static void Add(Tween tween)
		{
			if (ms_instance == null)
			{
				var go = new GameObject("[DOTween]");
				Object.DontDestroyOnLoad(go);
				ms_instance = go.AddComponent<TweenRunner>();
			}
			ms_instance.m_tweens.Add(tween);
		}

		void Update()
		{
			foreach (Tween tween in m_tweens.ToArray())
			{
				if (!tween.Step(Time.deltaTime))
					m_tweens.Remove(tween);
			}
		}
	}
}
