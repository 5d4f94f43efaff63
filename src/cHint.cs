/*
 * Hands an object back to its home parent, or to the scene root when none is set, and switches it
 * off.
 */
using UnityEngine;

public class cHint : MonoBehaviour 
{
	public Transform _backTransform;

	public void _Start()
	{
		if(_backTransform != null)
		{
			transform.parent = _backTransform;
		}
		else
		{
			transform.parent = null;
		}
		this.gameObject.SetActive(false);
	}
	public void	_ObjectFalse()
	{
		this.gameObject.SetActive(false);
	}
}
