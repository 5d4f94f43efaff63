/*
 * A popup confirming a daily shop purchase. It copies the name and price, then clones the card
 * under _objects at 1.25 scale, raised 35 units. _Buy passes the price parsed from the room's
 * label to _DailyBuy, then closes.
 */
using UnityEngine;

public class cPopupShopDailyBuy : MonoBehaviour 
{
	public UILabel 			_label;
	public UILabel 			_labelMoney;
	public Transform		_objects;

	private cShopDailyRoom 	_daily;
	
	public void _Initialization(string name, GameObject card,cShopDailyRoom daily)
	{
		_label.text = name;
		_daily = daily;
		_labelMoney.text = daily._labelCount.text;

		GameObject slot = MonoBehaviour.Instantiate(card,_objects);
		slot.transform.localScale = new Vector2(1.25f,1.25f);
		slot.transform.localPosition += new Vector3(0,35);
	}

	public void _Close()
	{
		cPopupAndBackKey._GetInst()._Close(gameObject);
	}

	public void _Buy()
	{
		_daily._DailyBuy(int.Parse(_daily._labelCount.text));

		_Close();
	}
}
