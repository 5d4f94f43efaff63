/*
 * Tab button that, when clicked, restarts its position tweens unless the scene is already at its
 * place, asks the main scene manager to switch there and plays a sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class cButtonOnOff : cButtonPress 
{
	public GameObject _offObj;
	public GameObject _onObj;

	public _eScenePlace _place;

	public Vector2 _oldPosition;

    public List<TweenPosition> _listtween = new List<TweenPosition>();

	void OnClick()
	{
		if (cManagerMainScene._GetInst()._ePlace != _place)
        {
            foreach (TweenPosition t in _listtween)
            {
                t.ResetToBeginning();
                t.enabled = true;
            }
        }

		cManagerMainScene._GetInst().ButtonOnOff(_place);

		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._DownButton);
	}

	public void _Swap()
	{
		if(_offObj.activeSelf)
		{
			_offObj.SetActive(false);
			_onObj.SetActive(true);
			return;
		}
		// Only reached when the off object is hidden; if neither object is active, nothing
		// changes.
		if(_onObj.activeSelf)
		{
			_offObj.SetActive(true);
			_onObj.SetActive(false);
			return;
		}
	}

}
