/*
 * A confirmation popup for buying gold with rubies. _Init centres it, shows both amounts and shows
 * _objs[1] when rubies suffice or _objs[0] when they do not. _Buy spends the rubies for gold or
 * opens the ruby popup, then closes.
 */
using UnityEngine;

public class cPopupShopBuyGold : MonoBehaviour 
{
	public UILabel _labelstate;
	public UILabel _labelCount;

	public GameObject [] _objs;

	private int _ruby;
	private int _gold;

	public void _Init(int rubycount,int goldcount)
	{
		transform.localPosition = Vector2.zero;
		_labelstate.text = string.Format("{0}{1}",goldcount.ToString(),(" 골드를 구입하시겠습니까?"));
		_labelCount.text = rubycount.ToString();

		_ruby = rubycount;
		_gold = goldcount;

		if(cRoot._GetInst()._totalRuby >= _ruby)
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
		if(cRoot._GetInst()._totalRuby >= _ruby)
		{
			cRoot._GetInst()._SetRuby(-_ruby);
			cRoot._GetInst()._SetCoin(_gold);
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
