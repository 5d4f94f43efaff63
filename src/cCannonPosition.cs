/*
 * Holds one public Vector2, which starts at zero, on a component.
 */
using UnityEngine;

public class cCannonPosition : MonoBehaviour 
{
	public Vector2 _vector = new Vector2();
}
