/*
 * Holds two serialized, inspector-hidden font references; Awake and Start do nothing.
 */
using UnityEngine;

public class FindFont : MonoBehaviour
{
    [SerializeField] [HideInInspector] Font mTrueTypeFont;
    [HideInInspector] [SerializeField] UIFont mFont;

	void Awake()
	{
	}

	void Start ()
    {	
	}
}
