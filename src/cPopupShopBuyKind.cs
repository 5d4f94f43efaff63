/*
 * A confirmation popup for buying one kind with gold. _Init sets the text for the kind's class,
 * the price and the affordable or short state, and _Buy charges the gold and adds one kind to the
 * farm, or opens the ruby popup when gold is short. Either way it then closes.
 */
using UnityEngine;

public class cPopupShopBuyKind : MonoBehaviour 
{
	public UILabel _labelstate;
	public UILabel _labelCount;
	
	public GameObject [] _objs;

	private int _gold;

	private cKind._eKindNumber _kindnumber;
	
	public void _Init(int goldCount,cKind._eKindNumber kindnumber)
	{
		transform.localPosition = Vector2.zero;

		// A class other than these three leaves the label's previous text in place.
		switch(kindnumber)
		{
		case cKind._eKindNumber.LowClass:
			_labelstate.text = string.Format("{0}",("하급 포자를 구입하시겠습니까?"));
			break;
		case cKind._eKindNumber.MiddleClass:
			_labelstate.text = string.Format("{0}",("중급 포자를 구입하시겠습니까?"));
			break;
		case cKind._eKindNumber.UpperClass:
			_labelstate.text = string.Format("{0}",("상급 포자를 구입하시겠습니까?"));
			break;
		}


		_gold = goldCount;
		_labelCount.text = _gold.ToString();

		_kindnumber = kindnumber;

		if(cRoot._GetInst()._totalCoin >= _gold)
		{
			_objs[0].SetActive(false);
			_objs[1].SetActive(true);
		}
		else
		{
			_objs[0].SetActive(true);
			_objs[1].SetActive(false);
		}
	}

	public void _Buy()
	{
		if(cRoot._GetInst()._totalCoin >= _gold)
		{
			cRoot._GetInst()._SetCoin(-_gold);
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_kindnumber]._AddKind();
		}
		else
		{
			cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(cManagerMainScene._GetInst()._shopManager.transform);
		}
		
		_Button_close();
	}
	
	public void _Button_close()
	{
		cPopupAndBackKey._GetInst()._Close(this.gameObject);
	}
}
