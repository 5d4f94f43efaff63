/*
 * _End sets the _AniEnd flag, then destroys this object.
 */
using UnityEngine;

public class cInstallAniEnd : MonoBehaviour 
{
	
	public bool _AniEnd = false;
	
	public void _End()
	{
		_AniEnd = true;
		Destroy (gameObject);
	}
}
