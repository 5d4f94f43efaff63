/*
 * Runs the mushroom card screen, made of a scrolling grid of cards and eight battle-deck slots,
 * and saves each slot's card number in PlayerPrefs under "BattleDeck_" plus the slot index. _Start
 * must run first. It marks slots 0-3 usable, and slots 4-7 usable only when a purchase key exists.
 * It then builds the cost tables that _GetBuild reads and calls Init to put saved cards back into
 * their slots. Placing a card takes two steps: _GridAdd with EnterBattleDeck stores the card in
 * _choosetransform, and a later BattleDeck or Swap call places it. _ReSet and _TouchRollBack
 * cancel the selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cMushRoomWindows : MonoBehaviour {
	public Transform _CardTop;
	public cCardManager _infomanager;
	public cClickObject _ClickCallObject;
	[HideInInspector]
	public GameObject _oldClickCallObject;
	public UIScrollView _scrollView;
	/// <summary>
	/// Card waiting for a slot after _GridAdd's EnterBattleDeck case; null means nothing is
	/// selected, which is what _ReSet and _TouchRollBack test.
	/// </summary>
	public Transform _choosetransform;
	public GameObject _popuproom;
	public cPopupMushRoom _popupMushroominfo;
	/// <summary>
	/// Each slot's _idx must equal its position here, because _BattleDeckDelete uses _idx to index
	/// this array and Init restores key "BattleDeck_i" into element i.
	/// </summary>
	public cBattleDeck[] _battleDeckList = new cBattleDeck[8];
	public GameObject _popupBattleDeckBuy;
	private const int _lineY = -350;
	private const int _addlineY = -50;
	/// <summary>
	/// Gold per upgrade level, shared by all three class tables; levels 3 and 6 hold -1, and only
	/// those levels carry a nonzero gem cost (50 and 100).
	/// </summary>
	private int[] _UpgreadGold;
	private int[] _BattleDeckGold;

	private cBuildUP[] _normalPiece;
	private cBuildUP[] _rarePiece;
	private cBuildUP[] _uniquelPiece;
	[HideInInspector]
	public bool[] _isbuys = new bool[8];
	public GameObject _ButtonBuy;
	/// <summary>
	/// True only after _GridAdd's EnterBattleDeck case; every other _GridAdd path, _ReSet and
	/// _TouchRollBack clear it.
	/// </summary>
	public bool	_isenter;

	void OnPress()
	{
		_ReSet();
	}

	public void _Start()
	{
		_BattleDeckGold = new int[]{ 3000,6000,12000,24000};
		// Every slot starts usable, and the loop below only re-checks slots 4 to 7, so slots 0 to
		// 3 are always usable.
		for(int i =0; i < _isbuys.Length; i ++ )
		{
			_isbuys[i] = true;
		}

		for(int i = 0; i < 4; i ++ )
		{
			// The key is the enum name followed by the slot number 4 to 7; an empty value means
			// the slot was never bought.
			string date = string.Format("{0}{1}",_eDateKey.BattleDeckBuy,(i+4).ToString());
			string check = PlayerPrefs.GetString(date);

			if( check == string.Empty)
			{
				// For an unbought slot, a buy button at the slot's centre carries the price and
				// the slot index; e.g. i = 1 gives slot 5 priced at 6000.
				GameObject button = Instantiate(_ButtonBuy,_battleDeckList[i+4].transform);
				button.transform.localPosition = Vector2.zero;
				button.transform.localScale = new Vector2(1,1);
				cBattleDeckPlace place = button.GetComponent<cBattleDeckPlace>();
				place._gold = _BattleDeckGold[i];
				place._index = i + 4;
				_isbuys[i + 4] = false ;
				// Hides the slot's first grandchild while it is locked; cPopupBattleDeckBuy shows
				// it again on purchase.
				_battleDeckList[i+4].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
				place._Init();
			}
			else
			{
				_isbuys[i + 4] = true ;
				_battleDeckList[i+4].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			}
		}

		_UpgreadGold = new int[]{ 0,2000,5000, -1 ,10000,20000, - 1 ,35000,50000};
		// Rows are upgrade levels 0 to 8, read through _GetBuild; the three classes share gold and
		// gem costs and differ only in _pice.
		_normalPiece = new cBuildUP[]
		{ new cBuildUP(_UpgreadGold[0],0,0),
		  new cBuildUP(_UpgreadGold[1],0,10),
		  new cBuildUP(_UpgreadGold[2],0,25),
		  new cBuildUP(_UpgreadGold[3],50,50),
		  new cBuildUP(_UpgreadGold[4],0,100),
		  new cBuildUP(_UpgreadGold[5],0,250),
		  new cBuildUP(_UpgreadGold[6],100,400),
		  new cBuildUP(_UpgreadGold[7],0,600),
		  new cBuildUP(_UpgreadGold[8],0,1000),
		};

		_rarePiece = new cBuildUP[]
		{ new cBuildUP(_UpgreadGold[0],0,0),
		  new cBuildUP(_UpgreadGold[1],0,10),
		  new cBuildUP(_UpgreadGold[2],0,20),
		  new cBuildUP(_UpgreadGold[3],50,40),
		  new cBuildUP(_UpgreadGold[4],0,75),
		  new cBuildUP(_UpgreadGold[5],0,180),
		  new cBuildUP(_UpgreadGold[6],100,300),
		  new cBuildUP(_UpgreadGold[7],0,450),
		  new cBuildUP(_UpgreadGold[8],0,800),
		};

		_uniquelPiece = new cBuildUP[]
		{ new cBuildUP(_UpgreadGold[0],0,0),
		  new cBuildUP(_UpgreadGold[1],0,5),
		  new cBuildUP(_UpgreadGold[2],0,15),
		  new cBuildUP(_UpgreadGold[3],50,25),
		  new cBuildUP(_UpgreadGold[4],0,50),
		  new cBuildUP(_UpgreadGold[5],0,120),
		  new cBuildUP(_UpgreadGold[6],100,200),
		  new cBuildUP(_UpgreadGold[7],0,300),
		  new cBuildUP(_UpgreadGold[8],0,600),
		};


		// Init runs after the tables and _isbuys are filled; the shop manager is started last.
		Init ();
		_NewExcInit();

		cManagerMainScene._GetInst()._shopManager._Start();


	}
	public void _NewExcInit()
	{
		// Adds at most one exclamation mark for this screen: nothing happens without a new
		// character, or once one is already registered.
		if(!cCharacterInfoManager._GetInst()._isNewCharacter)
		{
			return;
		}

		if(cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.MushRoom))
			return;

		cManagerMainScene.cExclamation exclamation = new cManagerMainScene.cExclamation ();
		exclamation._place = _eScenePlace.MushRoom;

		exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place].transform;
		exclamation._GetObj().transform.localScale = new Vector3(50,50,1);

		Vector3 dif = Vector2.zero;
		// Offset is one third of the off sprite's size, moved left by negating x; e.g. size (90,
		// 60) gives (-30, 20, 0).
		dif = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._offObj.GetComponent<UISprite>().localSize / 9*3;

		dif.x *= -1;


		exclamation._GetObj().transform.localPosition = dif;


		cManagerMainScene._GetInst ()._AddExclamation(exclamation);
	}

	public void Init()
	{
		for(int i =0; i <  _infomanager._Cardlist.Count; i ++ )
		{
			_infomanager._Cardlist[i]._Init();
		}
		for(int i =0; i < _battleDeckList.Length; i ++ )
		{
			string key = string.Format("{0}{1}","BattleDeck_",i);
			string savedcard = PlayerPrefs.GetString(key);

			// Empty values, including those written by _BattleDeckDelete, leave the slot empty.
			if(savedcard != string.Empty)
			{
				// The value is the card's _number written by _BattleDeckAdd, used directly as a
				// _Cardlist index, so list order must match those numbers; a non-numeric value
				// makes int.Parse throw.
				int cardnumber =  int.Parse(savedcard);
				_infomanager._Cardlist[cardnumber]._belong = _MushRoomBelong.BattleDeck;
				_infomanager._Cardlist[cardnumber].transform.parent = _battleDeckList[i].transform;
				_infomanager._Cardlist[cardnumber].transform.localPosition = new Vector2(0,0);
				_infomanager._Cardlist[cardnumber]._LabelState.text = "전투덱";
				_battleDeckList[i]._base = _infomanager._Cardlist[cardnumber];

			}
		}
	}

	public bool _ReSet()
	{
		// Returns true only when a selected card was sent back: it tweens to its saved grid
		// position, the card top returns to the origin, and every slot stops rotating with its
		// card's rotation zeroed.
		_isenter = false;
		if(_choosetransform != null)
		{
			cMushRoom base_event = _choosetransform.GetComponent<cMushRoom>();

			TweenPosition a = TweenPosition.Begin(base_event.gameObject,0.2f,base_event._transoldPos);
			a.animationCurve = _GetAniCurve();

			TweenPosition b = TweenPosition.Begin(_CardTop.gameObject,0.2f,new Vector2(0,0));
			b.animationCurve = _GetAniCurve();

			base_event._belong = _MushRoomBelong.CardDeck;
			_choosetransform = null;
			for(int i = 0; i < _battleDeckList.Length; i ++ )
			{
				_battleDeckList[i]._tweenRotation.enabled = false;
				_battleDeckList[i].transform.rotation = Quaternion.Euler(Vector3.zero);


				if(_battleDeckList[i]._base != null)
				{
					_battleDeckList[i]._base.transform.rotation = Quaternion.Euler(Vector3.zero);
				}

			}
			return true;
		}
		return false;
	}

	public bool _TouchRollBack()
	{
		// Does the same undo as _ReSet and plays the OK sound; with no card selected it destroys
		// an open popup instead, and it returns false only when neither case applies.
		_isenter = false;
		if(_choosetransform != null)
		{

			cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

			cMushRoom base_event = _choosetransform.GetComponent<cMushRoom>();

			TweenPosition a = TweenPosition.Begin(base_event.gameObject,0.2f,base_event._transoldPos);
			a.animationCurve = _GetAniCurve();

			TweenPosition b = TweenPosition.Begin(_CardTop.gameObject,0.2f,new Vector2(0,0));
			b.animationCurve = _GetAniCurve();

			base_event._belong = _MushRoomBelong.CardDeck;
			_choosetransform = null;

			for(int i = 0; i < _battleDeckList.Length; i ++ )
			{
				_battleDeckList[i]._tweenRotation.enabled = false;
				_battleDeckList[i].transform.rotation = Quaternion.Euler(Vector3.zero);

				if(_battleDeckList[i]._base != null)
				{
					_battleDeckList[i]._base.transform.rotation = Quaternion.Euler(Vector3.zero);
				}
			}
			return true;
		}
		//팝업창
		else if(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
		{
			DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
			cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
			return true;
		}
		return false;
	}

	public int _IsEnterBattleDeck()
	{
		// Returns the first usable empty slot, or -1; e.g. with slots 0 to 3 filled, slot 4
		// unbought and slot 5 empty, the result is 5.
		for(int i = 0; i < _battleDeckList.Length; i ++ )
		{
			if( _isbuys[i] == false)	// 전투덱 크기 점검
			{
				continue;
			}

			if(_battleDeckList[i]._base == null)
			{
				return i;
			}
		}
		return -1;
	}

	public _MushRoomBelong _GridAdd(_MushRoomBelong belong,Transform trans,cMushRoom mushroom)
	{
		_isenter = false;

		switch (belong)
		{
		case _MushRoomBelong.EnterBattleDeck:

			// Lifts the card to (360, 535) and drops the card top to y -450 while the scroll view
			// springs back to its origin.
			TweenPosition a = TweenPosition.Begin(trans.gameObject,0.2f,new Vector2(360,535));
			a.animationCurve = _GetAniCurve();

			TweenPosition b = TweenPosition.Begin(_CardTop.gameObject,0.2f,new Vector2(0,-450));
			b.animationCurve = _GetAniCurve();

			_scrollView.GetComponent<SpringPanel>().target = Vector2.zero;
			_scrollView.GetComponent<SpringPanel> ().enabled = true;

			// 전투덱 크기 점검
			for(int i = 0; i < _battleDeckList.Length; i ++ )
			{
				if( _isbuys[i] == false)
				{
					continue;
				}
				_battleDeckList[i]._tweenRotation.enabled = true;
			}
			_choosetransform = trans;
			mushroom._LabelState.text = "대기중";
			_isenter = true;
			return _MushRoomBelong.EnterBattleDeck;

		case _MushRoomBelong.SkipEnterBattleDeck:
			// Puts the card straight into the first usable empty slot; when no slot is free, the
			// card goes back to the grid.
			int index = _IsEnterBattleDeck();

			if(index == -1)
			{
				return _GridAdd (_MushRoomBelong.OutBattDeckInCardDeck,trans,mushroom);
			}
			_BattleDeckAdd(index,mushroom._number);

			_battleDeckList[index]._base = mushroom;
			trans.parent = _battleDeckList[index].transform;

			TweenPosition c = TweenPosition.Begin(trans.gameObject,0.2f,new Vector2(0,0));
			c.animationCurve = _GetAniCurve();

			mushroom._LabelState.text = "전투덱";


			return _MushRoomBelong.BattleDeck;

		case _MushRoomBelong.BattleDeck:

			// Precondition: EnterBattleDeck has selected a card, because _choosetransform is read
			// here; trans is the target slot, and the selected card is saved under that slot's
			// _idx.
			cBattleDeck base_battledeck = trans.GetComponent<cBattleDeck>();

			_choosetransform.parent= trans;
			_BattleDeckAdd(base_battledeck._idx,_choosetransform.GetComponent<cMushRoom>()._number);
			TweenPosition f = TweenPosition.Begin(_choosetransform.gameObject,0.2f,new Vector2(0,0));
			TweenPosition k = TweenPosition.Begin(_CardTop.gameObject,0.2f,new Vector2(0,0));
			f.animationCurve = _GetAniCurve();
			k.animationCurve = _GetAniCurve();
			// The slot's _base and label come from the mushroom argument, so the caller must pass
			// the selected card.
			base_battledeck._base = mushroom;
			_choosetransform = null;


			for(int i = 0; i < _battleDeckList.Length; i ++ )
			{
				_battleDeckList[i]._tweenRotation.enabled = false;
				_battleDeckList[i].transform.rotation = Quaternion.Euler(Vector3.zero);


				if(_battleDeckList[i]._base != null)
				{
					_battleDeckList[i]._base.transform.rotation = Quaternion.Euler(Vector3.zero);
				}

			}

			mushroom._LabelState.text = "전투덱";

			return _MushRoomBelong.BattleDeck;

		case _MushRoomBelong.Swap:
			
			// The selected card takes the slot held by mushroom, and mushroom goes back to the
			// grid; writing the selected card's number over the slot key means no delete is
			// needed.
			cMushRoom base_mushroom1 = _choosetransform.GetComponent<cMushRoom>();
			// mushroom's parent must carry cBattleDeck, so mushroom must currently sit in a slot.
			cBattleDeck base_battle = mushroom.transform.parent.GetComponent<cBattleDeck>();
			base_mushroom1.transform.parent =  base_battle.transform;
			base_battle._base = base_mushroom1;
			base_battle._base._belong = _MushRoomBelong.BattleDeck;
			base_mushroom1._LabelState.text = "전투덱";
			_BattleDeckAdd(base_battle._idx,base_mushroom1._number);

			TweenPosition g = TweenPosition.Begin(base_mushroom1.gameObject,0.2f,new Vector2(0,0));
			g.animationCurve = _GetAniCurve();


			mushroom.transform.parent = mushroom._transGrid;
			mushroom._LabelState.text = "대기중";
			mushroom.transform.rotation = Quaternion.Euler(Vector3.zero);
			TweenPosition h = TweenPosition.Begin(mushroom.gameObject,0.2f,mushroom._transoldPos);
			h.animationCurve = _GetAniCurve();

			TweenPosition n = TweenPosition.Begin(_CardTop.gameObject,0.2f,new Vector2(0,0));
			n.animationCurve = _GetAniCurve();
			

			for(int i = 0; i < _battleDeckList.Length; i ++ )
			{
				_battleDeckList[i]._tweenRotation.enabled = false;
				_battleDeckList[i].transform.rotation = Quaternion.Euler(Vector3.zero);


				if(_battleDeckList[i]._base != null)
				{
					_battleDeckList[i]._base.transform.rotation = Quaternion.Euler(Vector3.zero);
				}

			}
			_scrollView.GetComponent<SpringPanel>().target = Vector2.zero;
			_scrollView.GetComponent<SpringPanel> ().enabled = true;
			_choosetransform.transform.rotation = Quaternion.Euler(Vector3.zero);
			_choosetransform = null;

			return _MushRoomBelong.CardDeck;

		// The saved key is cleared as well, so the card is not restored into the slot on the next
		// Init. A card sent back from the grid (every slot full) has no slot to leave.
		case _MushRoomBelong.OutBattDeckInCardDeck:
			cBattleDeck base_battle1 = mushroom.transform.parent.GetComponent<cBattleDeck>();
			mushroom.transform.parent = mushroom._transGrid;
			TweenPosition j = TweenPosition.Begin(mushroom.gameObject,0.2f,mushroom._transoldPos);
			j.animationCurve = _GetAniCurve();

			if(base_battle1 != null)
			{
				base_battle1._base = null;

				_BattleDeckDelete(base_battle1._idx);
			}

			return _MushRoomBelong.CardDeck;
		}
		// Any other state, such as CardDeck, changes nothing but _isenter.
		return _MushRoomBelong.NULL;


	}

	void _BattleDeckAdd(int index, _eMushRoomNUMBER number)
	{
		// Stores the card number as a decimal string; e.g. slot 2 holding card number 7 writes
		// "BattleDeck_2" = "7".
		string key = string.Format("{0}{1}","BattleDeck_",index.ToString());
		PlayerPrefs.SetString(key,((int)number).ToString());
	}

	void _BattleDeckDelete(int index)
	{
		string key = string.Format("{0}{1}","BattleDeck_",index.ToString());
		PlayerPrefs.SetString(key,string.Empty);
		_battleDeckList[index]._base = null;
	}

	public void _CreatePopup(cMushRoom mushroom)
	{
		// The popup goes on cPopupAndBackKey's stack; a copy of the card is placed in its
		// _EnterDeck with any BoxCollider2D turned off, and the popup keeps both the original and
		// the copy before its _Init runs.
		GameObject pop = Instantiate (_popuproom.gameObject,this.transform);
		cPopupAndBackKey._GetInst()._stackObject.Push(pop);

		_popupMushroominfo = pop.GetComponent<cPopupMushRoom>();
		GameObject card = Instantiate (mushroom.gameObject, _popupMushroominfo._EnterDeck);
		card.transform.localPosition = Vector2.zero;

		if(card.GetComponent<BoxCollider2D>())
		{
			card.GetComponent<BoxCollider2D>().enabled = false;
		}

		_popupMushroominfo._originalbase = mushroom;
		_popupMushroominfo._base = card.GetComponent<cMushRoom> ();

		_popupMushroominfo._Init();
	}

	float _DegreesToTan(float degrees)
	{
		return Mathf.Tan(_DegreesToRadians(degrees));
	}

	
	float _DegreesToRadians(float degrees)
	{

		return degrees * Mathf.PI / 180.0f;
	}

	public AnimationCurve _GetAniCurve()
	{
		// Within time 0 to 1 the curve leaves (0,0) with slope 0, the first key's out-tangent, and
		// reaches (1,1) with slope tan 10° ≈ 0.18; the tan 70° in-tangent only affects time before
		// 0.
		return new AnimationCurve(new Keyframe[] { new Keyframe(0, 0, _DegreesToTan(70.0f), 0), new Keyframe(1.0f, 1.0f, _DegreesToTan(10.0f), 0) });
	}

	TweenPosition _TweenPosition(GameObject obj, float time, Vector2 end)
	{
		return TweenPosition.Begin(obj, time, end);
	}

	public cBuildUP _GetBuild(_eCardClass clas, int lavel)
	{
		switch (clas) {
		case _eCardClass.Normal:
			// lavel must be 0 to 8, and _Start must already have built the tables; e.g. Rare at
			// level 4 gives 10000 gold, 0 gems and 75 _pice, and an unlisted class returns null.
			return _normalPiece [lavel];
		case _eCardClass.Rare:
			return _rarePiece [lavel];
		case _eCardClass.Unique:
			return _uniquelPiece [lavel];
		}
		return null;
	}

	/// <summary>
	/// True when zero or one slot holds a card.
	/// </summary>
	public bool _IsOneCardOrLess()
	{
		int count = 0;
		for(int i = 0; i  < _battleDeckList.Length; i ++)
		{
			if(_battleDeckList[i]._base != null)
			{
				count ++;
			}
		}
		if(count <= 1)
		{
			return true;
		}

		return false;
	}
}
