/*
 * Calling AniEnd hides this object and detaches it from its parent.
 */
using UnityEngine;

public class cEffect : MonoBehaviour 
{
	void AniEnd()
	{
		gameObject.SetActive(false);
		transform.parent = null;
	}
}
