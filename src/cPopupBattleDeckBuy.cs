/*
 * Purchase popup for a locked slot: it shows the price and activates obj[1] if coins cover it,
 * otherwise obj[0]. _ButtonBuy checks again, then unlocks the slot or opens the gold popup.
 */
using UnityEngine;

public class cPopupBattleDeckBuy : MonoBehaviour {
	public UILabel _label;
	cBattleDeckPlace _place;
	public GameObject[] obj;


	public void _Init(cBattleDeckPlace place)
	{
		_place = place;
		_label.text = place._gold.ToString();

		if(cRoot._GetInst()._totalCoin >=_place._gold)
		{
			obj[1].SetActive(true);
		}
		else
		{
			obj[0].SetActive(true);
		}
	}
	public void _ButtonBuy()
	{
		if(cRoot._GetInst()._totalCoin >=_place._gold)
		{
			cManagerMainScene._GetInst()._mushroomWindow._battleDeckList[_place._index].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			cManagerMainScene._GetInst()._mushroomWindow._isbuys[_place._index] = true;

			// The charge is parsed from the label, which _Init set to _place._gold.
			cRoot._GetInst()._SetCoin(-int.Parse(_label.text));
			string date = string.Format("{0}{1}",_eDateKey.BattleDeckBuy,_place._index.ToString());
			// Writes the same key _Start reads, so the slot stays unlocked on the next start.
			PlayerPrefs.SetString(date,"true");

			cManagerMainScene._GetInst()._listLabel.Remove(_place._clabel);
			DestroyObject(_place.gameObject);
			_ButtonClose();
		}
		else
		{
			cManagerMainScene._GetInst()._shopManager._CreatePopupGoGold(cManagerMainScene._GetInst()._mushroomWindow.transform);
			_ButtonClose();
		}
	}
	public void _ButtonClose()
	{
		cPopupAndBackKey._GetInst()._Close(this.gameObject);
	}
}
