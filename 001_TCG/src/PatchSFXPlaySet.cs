/*
 * Stores a sound-effect name tagged as either Click or Transition.
 */
using UnityEngine;

class PatchSFXPlaySet : MonoBehaviour
{
	public enum Category
	{
		Click,
		Transition
	}

	public Category category;
	public string sfx;
}
