/*
 * Holds one tutorial hint: the constructor builds its marker under the given parent at pos, adds a
 * 3x3 box collider and a cTutorialinfo linked back here, and _KeyClear marks its screen as seen.
 */
using UnityEngine;

public class cTutorialBase{
	public string _tip;
	public cManagerMainScene.cExclamation _exc;
	public Transform _parent;
	public _eScenePlace _place;
    string _key;

    public int _ruby = 5;
	public cTutorialBase(string tip,Transform parent,Vector2 pos,_eScenePlace place)
	{
		_exc = new cManagerMainScene.cExclamation();
		_exc._GetObj().transform.parent = parent.transform;
		_exc._GetObj().transform.localPosition = pos;
		_exc._GetObj().transform.localScale = new Vector3(75f,75f);

		_exc._GetObj().AddComponent<BoxCollider>().size = new Vector2(3f,3f);
		_exc._GetObj().AddComponent<cTutorialinfo>()._base = this;
		_tip = tip;

        // _parent is kept apart from the marker's own parent: it is the screen's scroll list in
        // the menu, otherwise the game UI manager.
        if (cManagerMainScene._GetInst() != null)
        {
            _parent = cManagerMainScene._GetInst()._ScrollList[(int)place].transform; 
        }
		else
		{ 
			_parent = cGameUIManager._GetInst().gameObject.transform;
		}

        _place = place;
	}
    public void _KeyClear()
    {
        PlayerPrefs.SetString(_eDateKey.Tutorial.ToString() + _place.ToString(), "true");
    }
}
