/*
 * Switches between named states by toggling GameObjects. Setting CurrentState activates every
 * entry whose name matches and deactivates all the others.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimpleStateControl : MonoBehaviour
{
	[Tooltip("state list")]
	public List<StateData> states;
	[Tooltip("current state")]
	public string curState;

	void Start ()
	{
		string a = curState;
		// Clearing curState first makes the setter's equality check fail, so the inspector's
		// initial state is applied on Start.
		curState = null;
		CurrentState = a;
	}

	public string CurrentState
	{
		get
		{
			return curState;
		}
		set
		{
			if (curState == value)
			{
				return;
			}
			curState = value;
			foreach (StateData s in states)
			{
				s.go.SetActive(s.state == curState);
			}
		}
	}

	[System.Serializable]
	public class StateData
	{
		public string state;
		public GameObject go;
	}
}
