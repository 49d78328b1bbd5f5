// Stand-in for iTween (global namespace): MoveTo and RotateTo add a component to the target that
// brings its world position or rotation linearly to the end value over "time" seconds, then sends
// the "oncomplete" message to the target and removes itself. A new tween of one kind replaces the
// running one of that kind on the same object.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Rotate }

	Kind m_kind;
	Vector3 m_to;
	float m_time;
	string m_onComplete;
	bool m_started;
	Vector3 m_fromPosition;
	Quaternion m_fromRotation;
	float m_elapsed;

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, Kind.Move, (Vector3)args["position"], args);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		Launch(target, Kind.Move, position, new Hashtable { { "time", time } });
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		Launch(target, Kind.Rotate, rotation, new Hashtable { { "time", time } });
	}

	static void Launch(GameObject target, Kind kind, Vector3 to, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
		{
			if (running.m_kind == kind)
			{
				running.enabled = false;
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.m_kind = kind;
		tween.m_to = to;
		tween.m_time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		tween.m_onComplete = args["oncomplete"] as string;
	}

	void Update()
	{
		if (!m_started)
		{
			m_started = true;
			m_fromPosition = transform.position;
			m_fromRotation = transform.rotation;
		}
		m_elapsed += Time.deltaTime;
		float t = m_time <= 0 ? 1 : Mathf.Clamp01(m_elapsed / m_time);
		if (m_kind == Kind.Move)
			transform.position = Vector3.Lerp(m_fromPosition, m_to, t);
		else
			transform.rotation = Quaternion.Slerp(m_fromRotation, Quaternion.Euler(m_to), t);
		if (t < 1)
			return;
		Destroy(this);
		if (!string.IsNullOrEmpty(m_onComplete))
			gameObject.SendMessage(m_onComplete);
	}
}
