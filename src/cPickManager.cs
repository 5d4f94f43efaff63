/*
 * Runs a daily pick board in which each child cPick slot is dealt one prize entry, and every deal
 * is kept in PlayerPrefs so the same board comes back after a restart. _DBInit builds the indexed
 * cPickDB entries with their tiers, and _SlotInit then deals them to the slots and saves which
 * entry each slot got. Free picks are counted in the shop manager and mirrored in PlayerPrefs;
 * when none are left, activating the board goes through a rewarded video instead. A countdown to
 * the next reset, at 06:00 in UTC plus nine hours, runs once every entry is opened or the reset
 * time has passed. At zero it clears and redeals the board and restores three free picks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cPickManager : MonoBehaviour {

	public enum _ePickState
	{
		CLOSE = 0,
		OPENING,
		NULL,
		Disabled,
		Activation,
		OPEN

	}

	/// <summary>
	/// Wraps the number that ends every PlayerPrefs key of one prize entry.
	/// </summary>
	public struct sIndex
	{
		public int _index;

		public sIndex(int index)
		{
			_index = index;
		}
	}

	/// <summary>
	/// One prize entry whose tier, reward category and opened flag live in PlayerPrefs under a key
	/// name followed by the index, e.g. the PickKey text plus "3" for index 3; _information holds
	/// the tier in memory, set by _SaveDB or rebuilt by _DBisSaved.
	/// </summary>
	public class cPickDB
	{
		private sIndex _index;
		private cPickInformation _information;

		public cPickDB(sIndex index)
		{
			_index = index;
		}

		private void _GiftSetting()
		{
			string tagingSetting = string.Format("{0}{1}", _eDateKey.PickSetting, _index._index.ToString());

			// Random.Range's upper bound is exclusive for ints, so cases 0 to 4 cover every draw.
			switch(Random.Range(0,5))
			{
			case 0:
				PlayerPrefs.SetString(tagingSetting,"Gold");
				break;
			case 1:
				PlayerPrefs.SetString(tagingSetting,"Rudy");
				break;
			case 2:
				PlayerPrefs.SetString(tagingSetting,"Force");
				break;
			case 3:
				PlayerPrefs.SetString(tagingSetting,"Kind");
				break;
			case 4:
				PlayerPrefs.SetString(tagingSetting,"CouPon");
				break;

			default:break;
			}
		}

		/// <summary>
		/// Returns the category saved by _GiftSetting, or an empty string when the key is missing,
		/// which is what PlayerPrefs.GetString gives by default.
		/// </summary>
		public string _GetSettingData()
		{
			string tagingSetting = string.Format("{0}{1}", _eDateKey.PickSetting, _index._index.ToString());
			
			string data = PlayerPrefs.GetString(tagingSetting);

			if(data == string.Empty)
				return string.Empty;

			return data;
		}

		/// <summary>
		/// Any non-empty value counts as opened in _IsOpen; _DBAllDelete makes the entry unopened
		/// again by writing an empty string.
		/// </summary>
		public void _Open()
		{	
			string tagingOpen = string.Format("{0}{1}", _eDateKey.PickOpen, _index._index.ToString());
			PlayerPrefs.SetString(tagingOpen,"true");
		}

		public bool _IsOpen()
		{
			string tagingOpen = string.Format("{0}{1}", _eDateKey.PickOpen, _index._index.ToString());
			
			string data = PlayerPrefs.GetString(tagingOpen);

			if(data == string.Empty)
				return false;

			return true;
		}


		/// <summary>
		/// Stores the tier's ToString text, which is its type name because none of the tier classes
		/// override it, and then draws a category, so every fresh save also re-rolls the category.
		/// </summary>
		public void _SaveDB(cPickInformation info)
		{
			_information = info;
			
			string tagingKey = string.Format("{0}{1}", _eDateKey.PickKey, _index._index.ToString());


			PlayerPrefs.SetString(tagingKey, info.ToString());

			_GiftSetting();
		}

		/// <summary>
		/// Matches the saved text against each tier's type name in turn to rebuild _information;
		/// _DBInit relies on a true result to keep a dealt board instead of saving new tiers.
		/// </summary>
		public bool _DBisSaved()
		{
			string tagingKey = string.Format("{0}{1}", _eDateKey.PickKey, _index._index.ToString());

			string _data = PlayerPrefs.GetString(tagingKey);

			if(_data == string.Empty)
				return false;

			if(_data.Contains(typeof(cPick1).ToString()))
			{
				_information = new cPick1();
			}
			else if(_data.Contains(typeof(cPick2).ToString()))
			{
				_information = new cPick2();
			}
			else if(_data.Contains(typeof(cPick3).ToString()))
			{
				_information = new cPick3();
			}
			else if(_data.Contains(typeof(cPick4).ToString()))
			{
				_information = new cPick4();
			}
			else
				Debug.Log("?? DBisSaved Defulte");

			return true;
		}

		public sIndex _GetIndex(){return _index;}
		public cPickInformation _GetInformation(){return _information;}
	}


	/// <summary>
	/// Reward table of one tier: the overloads taking a UISprite set its icon, size it with
	/// MakePixelPerfect, scale it and return the amount for display, while the parameterless ones
	/// return the same amounts and only the parameterless _GetKind also adds kinds to the farm.
	/// </summary>
	public abstract  class cPickInformation
	{
		public enum _ePickinfo
		{
			Gold = 0,
			Rudy,
			Force,
			Kind,
			Coupon
		}

		

		/// <summary>
		/// Amounts by tier as gold, rudy, force, kind, coupon: cPick1 300, 10, 5, one LowClass, 1;
		/// cPick2 500, 20, 10, two LowClass, 2; cPick3 1000, 30, 15, three LowClass, 3; cPick4
		/// 2500, 50, 20, one MiddleClass, 5.
		/// </summary>
		public abstract int _GetGold(ref UISprite sprite);
		public abstract int _GetRudy(ref UISprite sprite);
		public abstract int _GetForce(ref UISprite sprite);
		public abstract cKind._eKindNumber _GetKind(ref UISprite sprite);
		public abstract int _GetCoupon(ref UISprite sprite);

		public abstract int		_GetGold();
		public abstract int		_GetRudy();
		public abstract int		_GetForce();
		public abstract cKind._eKindNumber	_GetKind();
		public abstract int _GetKindCount();
		public abstract int 	_GetCoupon();

		/// <summary>
		/// Names the kind without adding it to the farm, unlike the parameterless _GetKind.
		/// </summary>
		public abstract cKind._eKindNumber	_GetKindNumber();
	}
	

	
	/// <summary>
	/// Lowest tier, given half the slots by _DBInit.
	/// </summary>
	private class cPick1 : cPickInformation
	{
		public override int _GetGold(ref UISprite sprite)
		{
			sprite.spriteName = "Money_1";
			sprite.MakePixelPerfect();
			// The scale is applied after MakePixelPerfect; kind icons use 0.8 instead of 0.5.
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 300;
		}
		
		public override int _GetRudy(ref UISprite sprite)
		{
			sprite.spriteName = "Money_4";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 10;
		}

		public override int _GetForce(ref UISprite sprite)
		{
			sprite.spriteName = "Force";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 5;
		}

		public override cKind._eKindNumber _GetKind(ref UISprite sprite)
		{
			sprite.spriteName = "Farm_7";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.8f,0.8f,1f);
			return cKind._eKindNumber.LowClass;
		}
		

		public override int _GetGold(){return 300;}
		public override int _GetRudy(){return 10;}
		public override int _GetForce(){return 5;}
		/// <summary>
		/// Each call adds one LowClass kind to the farm, so a second call grants it again;
		/// _GetKindCount reports how many kinds one call adds.
		/// </summary>
		public override cKind._eKindNumber _GetKind(){
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)cKind._eKindNumber.LowClass]._AddKind();
			return cKind._eKindNumber.LowClass;
		}

		public override int _GetKindCount(){return 1;}
		public override cKind._eKindNumber _GetKindNumber(){return cKind._eKindNumber.LowClass;}

		public override int _GetCoupon(ref UISprite sprite)
		{
			sprite.spriteName = "CouPon";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 1;
		}

		public override int _GetCoupon(){return 1;}
	}
	/// <summary>
	/// Second tier, a quarter of the slots; its parameterless _GetKind adds two LowClass kinds.
	/// </summary>
	private class cPick2 : cPickInformation
	{
		public override int _GetGold(ref UISprite sprite)
		{
			sprite.spriteName = "Money_1";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 500;
		}
		
		public override int _GetRudy(ref UISprite sprite)
		{
			sprite.spriteName = "Money_4";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 20;
		}

		public override int _GetForce(ref UISprite sprite)
		{
			sprite.spriteName = "Force";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 10;
		}

		public override cKind._eKindNumber _GetKind(ref UISprite sprite)
		{
			sprite.spriteName = "Farm_7";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.8f,0.8f,1f);
			return cKind._eKindNumber.LowClass;
		}

		public override int _GetGold(){return 500;}
		public override int _GetRudy(){return 20;}
		public override int _GetForce(){return 10;}
		public override cKind._eKindNumber _GetKind(){
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)cKind._eKindNumber.LowClass]._AddKind();
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)cKind._eKindNumber.LowClass]._AddKind();
			return cKind._eKindNumber.LowClass;
		}


		public override int _GetKindCount(){return 2;}
		public override cKind._eKindNumber _GetKindNumber(){return cKind._eKindNumber.LowClass;}

		public override int _GetCoupon(ref UISprite sprite)
		{
			sprite.spriteName = "CouPon";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 2;
		}

		public override int _GetCoupon(){return 2;}
	}

	/// <summary>
	/// Third tier, one sixth of the slots; its parameterless _GetKind adds three LowClass kinds.
	/// </summary>
	private class cPick3 : cPickInformation
	{
		public override int _GetGold(ref UISprite sprite)
		{
			sprite.spriteName = "Money_2";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 1000;
		}

		public override int _GetRudy(ref UISprite sprite)
		{
			sprite.spriteName = "Money_5";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 30;
		}

		public override int _GetForce(ref UISprite sprite)
		{
			sprite.spriteName = "Force";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 15;
		}

		public override cKind._eKindNumber _GetKind(ref UISprite sprite)
		{
			sprite.spriteName = "Farm_7";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.8f,0.8f,1f);
			return cKind._eKindNumber.LowClass;
		}

		public override int _GetGold(){return 1000;}
		public override int _GetRudy(){return 30;}
		public override int _GetForce(){return 15;}
		public override cKind._eKindNumber _GetKind(){
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)cKind._eKindNumber.LowClass]._AddKind();
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)cKind._eKindNumber.LowClass]._AddKind();
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)cKind._eKindNumber.LowClass]._AddKind();
			return cKind._eKindNumber.LowClass;
		}

		public override int _GetKindCount(){return 3;}
		public override cKind._eKindNumber _GetKindNumber(){return cKind._eKindNumber.LowClass;}

		public override int _GetCoupon(ref UISprite sprite)
		{
			sprite.spriteName = "CouPon";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 3;
		}

		public override int _GetCoupon(){return 3;}
	}

	/// <summary>
	/// Top tier, one twelfth of the slots; the slot holding it is what _GetFirstPrize returns.
	/// </summary>
	private class cPick4 : cPickInformation
	{
		public override int _GetGold(ref UISprite sprite)
		{
			sprite.spriteName = "Money_3";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 2500;
		}

		public override int _GetRudy(ref UISprite sprite)
		{
			sprite.spriteName = "Money_6";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 50;
		}

		public override int _GetForce(ref UISprite sprite)
		{
			sprite.spriteName = "Force";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 20;
		}

		public override cKind._eKindNumber _GetKind(ref UISprite sprite)
		{
			sprite.spriteName = "Farm_8";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.8f,0.8f,1f);
			return cKind._eKindNumber.MiddleClass;
		}

		public override int _GetGold(){return 2500;}
		public override int _GetRudy(){return 50;}
		public override int _GetForce(){return 20;}
		public override cKind._eKindNumber _GetKind(){
			cManagerMainScene._GetInst()._farmManager._lisfkind[(int)cKind._eKindNumber.MiddleClass]._AddKind();
			return cKind._eKindNumber.MiddleClass;
		}

		public override int _GetKindCount(){return 1;}
		public override cKind._eKindNumber _GetKindNumber(){return cKind._eKindNumber.MiddleClass;}

		public override int _GetCoupon(ref UISprite sprite)
		{
			sprite.spriteName = "CouPon";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = new Vector3(0.5f,0.5f,1f);
			return 5;
		}

		public override int _GetCoupon(){return 5;}
	}


	public _ePickState		_managerstate;

	public GameObject	_PopupShopEffect;

	/// <summary>
	/// Slots in child order, filled in Start; the slot count sizes the work in _DBInit and
	/// _SlotInit.
	/// </summary>
	private List<cPick> _listpick = new List<cPick>();

	/// <summary>
	/// Entries in index order, so _listDB[n] has index n as long as _DBInit starts from an empty
	/// list.
	/// </summary>
	private List<cPickDB> _listDB = new List<cPickDB>();

	/// <summary>
	/// Slot holding the cPick4 tier; stays -1 until _SlotInit finds it.
	/// </summary>
	private int 		_firstindex = -1;

	/// <summary>
	/// Start replaces this one-hour default through _PicktimeProcess before it is read.
	/// </summary>
	private System.TimeSpan _timeCount = new System.TimeSpan(1, 0, 0);

	private System.TimeSpan _constSeconds = new System.TimeSpan(0, 0, 1);

	public GameObject _rootGameobj;

	public UILabel		_labelpickCount;
	public UILabel		_labelTime;
	public UISprite 	_activeButtonSprite;

	public Animator 	_ani;
	
	/// <summary>
	/// Slots are gathered before entries are built and dealt, and the reset time is computed before
	/// _timeCount is tested below.
	/// </summary>
	void Start () 
	{
		for(int i = 0; i < transform.childCount; ++i)
		{
			_listpick.Add(transform.GetChild(i).GetComponent<cPick>());
		}

		_DBInit();
		_SlotInit();

		_PicktimeProcess();

		// With no free picks the label asks for a video and the animator gets the off trigger;
		// otherwise the count is shown out of 3.
		if(cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
		{
			_labelpickCount.text = string.Format("{0}","동영상시청");
			_ani.SetTrigger("_isoff");
		}
		else 
		{
			_ani.SetTrigger("_ison");
			_labelpickCount.text = string.Format("{0}{1}{2}","무료뽑기(",cManagerMainScene._GetInst()._shopManager._pickcount,"/3)");
		}



		// checker becomes true as soon as one entry is still unopened.
		bool checker = false;
		for(int i = 0; i < _listDB.Count; ++i)
		{
			if(!_listDB[i]._IsOpen())
			{
				checker =true;
				break;
			}
		}

		// A fully opened board starts the countdown; otherwise it starts only when the reset is
		// already due, and then _timeProcess skips its loop and resets at once.
		if(!checker)
		{
			_activeButtonSprite.spriteName = "UpgreadNot";
			StartCoroutine(_timeProcess());
		}
		else if(_timeCount.TotalSeconds <= 0)
		{
			StartCoroutine(_timeProcess());
		}




	}

	/// <summary>
	/// With no stored reset it schedules one: at 14:25:10 the step is 24 - 14 + 6 = 16 hours,
	/// giving 06:25:10 the next day, and dropping minutes and seconds gives 06:00:00; at 03:00 the
	/// step is 27, so the reset is 06:00 the next day, 27 hours away.
	/// </summary>
	private void _PicktimeProcess()
	{
		string tagingTime = _eDateKey.NowTime.ToString();

		string nowTime = PlayerPrefs.GetString(tagingTime);

		// Every time here is UTC plus nine hours, so the saved reset and the current time are
		// compared on the same clock.
		System.DateTime resetDaily = System.DateTime.UtcNow.AddHours(9);

		if(nowTime == string.Empty)
		{
			int _hour = 24 - resetDaily.Hour + 6;

			resetDaily = resetDaily.AddHours(_hour);
			resetDaily = resetDaily.AddMinutes(-resetDaily.Minute);
			resetDaily = resetDaily.AddSeconds(-resetDaily.Second);

			// The stored value is in the sortable form, which reads back the same under any culture.
			PlayerPrefs.SetString(tagingTime,resetDaily.ToString("s"));


			_timeCount = resetDaily - System.DateTime.UtcNow.AddHours(9);

		}
		else
		{
			System.DateTime lastDaily;
			
			// A time not in the sortable form is read in the device culture's text.
			if(!System.DateTime.TryParseExact(nowTime,"s",System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None,out lastDaily))
				lastDaily = System.Convert.ToDateTime(nowTime);
			
			System.DateTime now = System.DateTime.UtcNow.AddHours(9);

			// Negative once the saved reset has passed, which Start treats as due.
			_timeCount = lastDaily - now;
		}
	}

	/// <summary>
	/// Subtracts one second per tick and shows whole total hours, so 25 h 3 m 4 s left shows 25
	/// hours rather than a day; at zero it resets the board.
	/// </summary>
	IEnumerator _timeProcess()
	{
		while(_timeCount.TotalSeconds > 0)
		{
			_timeCount = _timeCount.Add(-_constSeconds);
			
			_labelTime.text = string.Format("{0}{1}{2}{3}{4}{5}{6}","리셋시간 : ",(int)_timeCount.TotalHours,"시",_timeCount.Minutes,"분",_timeCount.Seconds,"초");
			
			yield return new WaitForSeconds(1);
		}

		if(_timeCount.TotalSeconds <= 0)
		{
			string tagingTime = _eDateKey.NowTime.ToString();
			
			string nowTime = PlayerPrefs.GetString(tagingTime);
			
			// The stored time is cleared first so _PicktimeProcess takes its empty branch and
			// schedules the next reset instead of reading back the time that has passed.
			PlayerPrefs.SetString(tagingTime,string.Empty);

			_PicktimeProcess();

			// Entries go before _DBInit and _SlotInit, which would otherwise find the old tiers
			// and slot mapping saved and keep them.
			_DBAllDelete();

			_DBInit();
			_SlotInit();


			string tagingCount = _eDateKey.PickCount.ToString();
			
			string pickCount = PlayerPrefs.GetString(tagingCount);
			
			// A reset restores three free picks both in PlayerPrefs and in the shop manager.
			PlayerPrefs.SetString(tagingCount,string.Format("{0}","3"));

			cManagerMainScene._GetInst()._shopManager._pickcount = 3;

			_ani.SetTrigger("_ison");
			cManagerMainScene._GetInst()._shopManager._pickAni.SetTrigger("_ison");

			_labelpickCount.text = string.Format("{0}{1}{2}","무료뽑기(",cManagerMainScene._GetInst()._shopManager._pickcount,"/3)");

			_activeButtonSprite.spriteName = "Upgread";
		}
	}

	public void _Close()
	{
		cPopupAndBackKey._GetInst()._Close(_rootGameobj);
	}

	/// <summary>
	/// Sets the shop pick count to 1 and shows it out of 3 with the plain pick label rather than
	/// the free one.
	/// </summary>
	public void _SettingReward()
	{
		cManagerMainScene._GetInst()._shopManager._pickcount = 1;
		_labelpickCount.text = string.Format("{0}{1}{2}","뽑기(",cManagerMainScene._GetInst()._shopManager._pickcount,"/3)");

	}

	/// <summary>
	/// Only greys the button when every entry is open; with no free picks it passes this manager in
	/// a cRewardPick to cRoot's _GetAbsManager()._ShowVideo, and otherwise it activates every slot.
	/// </summary>
	public void _Active()
	{
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

		bool checker = false;
		for(int i = 0; i < _listDB.Count; ++i)
		{
			if(!_listDB[i]._IsOpen())
			{
				checker =true;
				break;
			}
		}
		
		if(!checker)
		{
			_activeButtonSprite.spriteName = "UpgreadNot";
			return;
		}

		if(cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
		{
			cRoot.cAbsManager.cRewardPick reward = new cRoot.cAbsManager.cRewardPick();
			
			reward._pickManager = this;
			
			cRoot._GetInst()._GetAbsManager()._ShowVideo(reward);
		}
		else
		{
			for(int i = 0; i < _listpick.Count;++i)
			{
				_listpick[i]._Active();
			}
		}
	}
	
	/// <summary>
	/// Activates every slot without the open check or the pick-count test that _Active makes.
	/// </summary>
	public void _RewordActive()
	{
		for(int i = 0; i < _listpick.Count;++i)
		{
			_listpick[i]._Active();
		}
	}

	public void _ReDisabled()
	{
		for(int i = 0; i < _listpick.Count;++i)
		{
			_listpick[i]._ReDisabled();
		}
	}

	/// <summary>
	/// Spends one free pick and saves the count: from 1 it drops to 0, the label first shows 0/3,
	/// then the inner branch swaps in the video text and turns both animators off; at 0 or below
	/// nothing is spent. If every entry is open afterwards, the countdown starts.
	/// </summary>
	public void _SetPickCountFunctionDecrease()
	{
		string tagingCount = _eDateKey.PickCount.ToString();

		if(cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
		{
			_labelpickCount.text = string.Format("{0}","동영상시청");
			PlayerPrefs.SetString(tagingCount,string.Format("{0}","0"));

			_ani.SetTrigger("_isoff");
			cManagerMainScene._GetInst()._shopManager._pickAni.SetTrigger("_isoff");
		}
		else
		{
			cManagerMainScene._GetInst()._shopManager._pickcount--;
			PlayerPrefs.SetString(tagingCount,string.Format("{0}",cManagerMainScene._GetInst()._shopManager._pickcount.ToString()));

			_labelpickCount.text = string.Format("{0}{1}{2}","무료뽑기(",cManagerMainScene._GetInst()._shopManager._pickcount,"/3)");


			_ani.SetTrigger("_ison");
			if(cManagerMainScene._GetInst()._shopManager._pickcount <= 0)
			{
				_labelpickCount.text = string.Format("{0}","동영상시청");
				PlayerPrefs.SetString(tagingCount,string.Format("{0}","0"));

				_ani.SetTrigger("_isoff");
				cManagerMainScene._GetInst()._shopManager._pickAni.SetTrigger("_isoff");
			}
		}

		bool checker = false;
		for(int i = 0; i < _listDB.Count; ++i)
		{
			if(!_listDB[i]._IsOpen())
			{
				checker =true;
				break;
			}
		}

		if(!checker)
		{
			_activeButtonSprite.spriteName = "UpgreadNot";
			StartCoroutine(_timeProcess());
		}

	}

	/// <summary>
	/// Each slot takes its saved entry index when one exists, else a random index from the
	/// remaining pool, which it saves; the pool's twelve indexes match a twelve-slot board.
	/// </summary>
	private void _SlotInit()
	{
		List<int> saveIndex = new List<int>{0,1,2,3,4,5,6,7,8,9,10,11};
		int savedInfo = -1;
		
		for(int i = 0; i < _listpick.Count; ++i)
		{
			int k = Random.Range(0,saveIndex.Count);
			
			savedInfo = _GetSavedIndex(i);
			
			if(savedInfo != -1)
			{
				_listpick[i]._SetDB(_listDB[savedInfo]);
			}
			else
			{
				_listpick[i]._SetDB(_listDB[saveIndex[k]]);
				
				_SaveData(i,saveIndex[k]);
			}
			
			// With twelve slots there is exactly one cPick4 entry, so one slot sets _firstindex.
			if(_listpick[i]._GetDB()._GetInformation().GetType() == typeof(cPick4))
			{
				_firstindex = i;
			}
			
			// saveIndex[k] is removed whether or not it was used, so the pool shrinks by one per
			// slot.
			saveIndex.Remove(saveIndex[k]);
		}
		
		// Slots are initialised only after every slot has its entry.
		for(int i = 0; i < _listpick.Count;++i)
		{
			_listpick[i]._Initialization();
		}
	}

	/// <summary>
	/// Clears the per-index setting, open, key and slot index entries, and the prize entries read
	/// so far, so that _DBInit and _SlotInit deal a new board. These use slot numbers 0..Count-1,
	/// which equal the prize entry indexes when the board has twelve slots.
	/// </summary>
	private void _DBAllDelete()
	{
		for(int i = 0; i < _listpick.Count;++i)
		{
			
			string tagingSetting = string.Format("{0}{1}",_eDateKey.PickSetting,i.ToString());
			
			PlayerPrefs.SetString(tagingSetting,string.Empty);
			
			string tagingOpen = string.Format("{0}{1}",_eDateKey.PickOpen,i.ToString());
			
			PlayerPrefs.SetString(tagingOpen,string.Empty);
			
			string tagingKey = string.Format("{0}{1}",_eDateKey.PickKey,i.ToString());
			
			PlayerPrefs.SetString(tagingKey,string.Empty);
			
			// PickFirst has no index suffix, so every pass clears the same key.
			string tagingFirst = string.Format("{0}",_eDateKey.PickFirst.ToString());
			
			PlayerPrefs.SetString(tagingFirst,string.Empty);
			
			PlayerPrefs.SetString(string.Format("{0}{1}",_eDateKey.PickIndex,i.ToString()),string.Empty);
		}
		
		// Emptying the list lets _DBInit number from 0 again, keeping _listDB[n] at index n.
		_listDB.Clear();
	}

	/// <summary>
	/// Builds Count/2 cPick1, Count/4 cPick2, Count/6 cPick3 and Count/12 cPick4 entries with
	/// consecutive indexes, keeping any saved tier. For 12 slots that is 6+3+2+1 = 12 entries,
	/// indexes 0-5, 6-8, 9-10 and 11; 10 slots would give 5+2+1+0 = 8 and no cPick4.
	/// </summary>
	private void _DBInit()
	{
		int index = 0;
		
		for(int i = 0; i < _listpick.Count / 2; ++i)
		{
			cPickDB _db = new cPickDB(new sIndex(index));
			
			if(_db._DBisSaved())
			{
			}
			else
			{
				_db._SaveDB(new cPick1());
			}
			
			_listDB.Add(_db);
			index ++;
		}
		
		for(int i = 0; i < _listpick.Count / 4; ++i)
		{
			cPickDB _db = new cPickDB(new sIndex(index));
			
			if(_db._DBisSaved())
			{
			}
			else
			{
				_db._SaveDB(new cPick2());
			}
			
			
			_listDB.Add(_db);
			index ++;
		}
		
		for(int i = 0; i < _listpick.Count / 6; ++i)
		{
			cPickDB _db = new cPickDB(new sIndex(index));
			
			if(_db._DBisSaved())
			{
			}
			else
			{
				_db._SaveDB(new cPick3());
			}
			
			
			_listDB.Add(_db);
			index ++;
		}
		
		for(int i = 0; i < _listpick.Count / 12; ++i)
		{
			cPickDB _db = new cPickDB(new sIndex(index));
			
			if(_db._DBisSaved())
			{
			}
			else
			{
				_db._SaveDB(new cPick4());
			}
			
			
			_listDB.Add(_db);
			index ++;
		}
	}

	/// <summary>
	/// Returns the entry index saved for a slot, or -1 when none is stored; int.Parse throws on
	/// text that is not a number.
	/// </summary>
	private int _GetSavedIndex(int index)
	{
		string tagingKey = string.Format("{0}{1}",_eDateKey.PickIndex,index.ToString());
		
		string data = PlayerPrefs.GetString(tagingKey);
		
		if(data == string.Empty)
			return (-1);
		
		
		return int.Parse(data);
	}

	private void _SaveData(int index,int value)
	{
		string tagingKey = string.Format("{0}{1}",_eDateKey.PickIndex,index.ToString());
		
		PlayerPrefs.SetString(tagingKey,value.ToString());
	}


	/// <summary>
	/// Meaningful only after _SlotInit has set _firstindex, which is -1 before that.
	/// </summary>
	public cPick _GetFirstPrize()
	{
		return _listpick[_firstindex];
	}
}
