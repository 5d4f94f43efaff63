using UnityEngine;
using System.Collections.Generic;
using System;

//메인 씬 관리 클래스 코드 정리는 그 위치가 고정되서 있지 않아서 Awake 에서 처리함.
//처음 씬 시작 할때 수동적으로 ActiveSetting 을 처리하여 충돌 없앰.
public class cManagerMainScene : MonoBehaviour
{
    //자기 자신의 참조 변수
	private static cManagerMainScene _inst;
    //배경 전체 Panel 의 UIDragScrollView 참조 변수
	public UIDragScrollView _BackPanel;
    //현재 GameObject 가 위치 하고 있는 위치를 저장
	public _eScenePlace _ePlace;
    //배경의 ON/OFF 버튼의 리스트
	public List<cButtonOnOff> _BottomButtonList;
    //전체 킷트에 있는 Panel 가지고 있는 Transform 의 리스트
	public List<Transform> _ScrollList;
    //전체 스크롤 뷰
	public UIScrollView _scrollview;
    //고대세균 킷트 매니저
	public cInstituteManager _barteriamanager;
    //버섯 수집 킷트의 Window 클래스
	public cMushRoomWindows _mushroomWindow;
    //제품 생산 킷트 매니저
	public cBarManager _barManager;
    //아르바이트 킷트 매니저
	public cJobManager _jobManager;
    //호떡집 키튼 매니저
	public cFarmManager _farmManager;
    //상점 킷트 매니저
	public cShopManager _shopManager;

    //현재 자신의 전투력 라벨
	public UILabel _LabelForce;
    //현재 자신의 루비 라벨
	public UILabel _LabelRuby;
    //현재 자신의 코인 라벨
	public UILabel _LabelCoin;

    //효과음 재생하기 위한  오디오 소스
	AudioSource _sound;

    //버튼 효과음 소리 재생하기 위한 AudioClios
	public AudioClip _DownButton, _OkButton, _UI_BackRAP, _UIPickOpen, _UIPickEffect, _UI_LvUp, _UI_Evolution, _UI_SporeSet, _UI_Get, _UI_rubyGet, _UI_GetItem;

    //업적킷의 새로 열린 업적이 있을 경우 보여지는 오브젝트
	public GameObject _objAchievement;

    //C# 보관함의 한 초기화 데이터
    public cClearDBINFO _cleardbinfo;

    //라벨을 가지고 있는 리스트
    public List<cLabel> _listLabel = new List<cLabel>();

    //느낌표를 가지고 있는 리스트
    public List<cExclamation> _listExclamation = new List<cExclamation>();

    //막기 위한 콜리젼
    public List<BoxCollider2D> _topboxlist = new List<BoxCollider2D>();
    
    //라벨 클래스
    public class cLabel
    {
        //필요한 돈을 저장하는 변수
        int _gold;

        //돈의 종류를 저장하는 변수
        _eMoney _emoney;

        //동일하게 라벨에 영향을 받는 버튼 객체
        cButtons _buttons;

        // False keeps the button in the unaffordable state whatever the totals (a locked or maxed bar).
        bool _addActive = true;

        //생성자
        public cLabel(int gold, _eMoney emoney, cButtons button )
        {
            // A gold value of -1 forces the unaffordable state on every update, whatever the
            // totals.
            this._gold = gold;
            this._emoney = emoney;
            this._buttons = button;
        }

        //가격 재설정 하는 함수_gold : 새로운 가격
        public void _SetNeedGold(int gold)
        {
            this._gold = gold;
        }

        public void _AddActiveTF(bool active)
        {
            this._addActive = active;
        }

        //_gold 와 _emoney 값을 가지고 라벨 On/Off 를 조절하는 함수
        public void _Update()
        {
            // Each update first resets to the affordable state, so a button only stays greyed out
            // if one of the checks below turns it off again.
            if (this._buttons != null)
            {
                this._buttons._ChangeTrue();
            }

            // Only the coin, ruby and force kinds are compared; any other money kind leaves the
            // button in the affordable state.
            switch(this._emoney)
            {
                //_eMoney 의 Momey 일때
                case _eMoney.Momey:
                    //전체 재화와 비교하여 돈이 충분하지 못하면 라벨이 보여진다.
                    if (cRoot._GetInst()._totalCoin < this._gold)
                    {
                        if (this._buttons != null)
                        {
                            this._buttons._ChangeFalse();
                        }
                    }
                    break;

                //_eMoney 의 Ruby 일때
                case _eMoney.Ruby:
                    //전체 재화와 비교하여 보석이 충분하지 못하면 라벨이 보여진다.
                    if (cRoot._GetInst()._totalRuby < this._gold)
                    {
                        if (this._buttons != null)
                        {
                            this._buttons._ChangeFalse();
                        }
                    }
                    break;

                //_eMoney 의 Force 일때
                case _eMoney.Force:
                    //전체 재화와 비교하여 전투력이 충분하지 못하면 라벨이 보여진다.
                    if (cRoot._GetInst()._totalForce < this._gold)
                    {
                        if (this._buttons != null)
                        {
                            this._buttons._ChangeFalse();
                        }
                    }
                    break;
            }

            //_gold 값이 -1 일때 무조건 라벨을 On
            if ((-1 == this._gold || !this._addActive) && this._buttons != null)
            {
                this._buttons._ChangeFalse();
            }
        }
    }

    //버튼 클래스
    public class cButtons
    {
        //불가능 버튼
        GameObject _robj;

        //가능 버튼
        GameObject _lobj;

        //생성자
        public cButtons(ref GameObject robj, ref GameObject lobj)
        {
            // The ref parameters are only read here; the fields keep their own references to the
            // two objects.
            this._robj = robj;
            this._lobj = lobj;
        }

        //가능상태 활성화
        public void _ChangeTrue()
        {
            // The two objects are always toggled opposite each other, so exactly one of them is
            // shown.
            this._robj.SetActive(false);
            this._lobj.SetActive(true);
        }

        //불가능상태 활성화
        public void _ChangeFalse()
        {
            this._robj.SetActive(true);
            this._lobj.SetActive(false);
        }
    }

    //느낌표 클래스
    public class cExclamation
    {
        //느낌표가 표시되는 지역
        public _eScenePlace _place;

        //느낌표 오브젝트
        GameObject _obj;

        //생성자
        public cExclamation()
        {
            // Each instance loads and spawns its own effect object from Resources; it is destroyed
            // in ButtonOnOff when its place is visited.
            this._obj = UnityEngine.Object.Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj")) as GameObject;
        }

        //느낌표 오브젝트를 리턴하는 함수
        public GameObject _GetObj()
        {
            return this._obj;
        }
    }

    //자기 자신의 참조 포인터 리턴 함수.
    public static cManagerMainScene _GetInst()
    {
        // Falls back to a scene search when called before Awake has set the instance, for example
        // from another object's Awake.
        if (_inst == null)
            _inst = FindObjectOfType(typeof(cManagerMainScene)) as cManagerMainScene;

        return _inst;
    }

	void Awake()
	{
		_inst = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		this._sound = GetComponent<AudioSource>();

		// Money labels are set before the bottom buttons are positioned, so affordability states
		// are correct on the first frame.
		this._MoneyInit();

		for (int i = 0; i < this._BottomButtonList.Count; i++)
		{
			// Rest positions are stored before the first ButtonOnOff, because that call tweens
			// every button relative to its stored position.
			this._BottomButtonList[i]._oldPosition = this._BottomButtonList[i].transform.localPosition;
		}

		// Bar info entries are initialised before the first place switch, since entering Bar
		// resets the bar manager's scroll view.
		for(int i = 0; i < this._barManager._infoList.Length; i++)
		{
		    this._barManager._infoList[i]._Init();
		}


		// On the first call the current place and the requested place are the same, so its button
		// is swapped twice by ButtonOnOff.
		this.ButtonOnOff(this._ePlace);

		this._mushroomWindow._Start();

		//처음 스타트 했을때 1_1을 기준으로만 클리어 체크 하겟음. 
		string firststage = PlayerPrefs.GetString("1_1");

		// Once stage 1_1 is stored as cleared or perfectly cleared, the hub keeps its bottom tabs,
		// marks and top colliders active.
		if(firststage == _eDateKey.StageClear.ToString() || firststage == _eDateKey.StagePerfectClear.ToString())
		{
			return;
		}

		//1_1을 클리어 하지 않았다면 배경 버튼의 콜리젼을 꺼준다.
		for (int i = 0; i < this._BottomButtonList.Count; i++)
		{
			// Before 1_1 is cleared, bottom tab colliders are disabled, so the player cannot
			// switch facilities by tapping.
			this._BottomButtonList[i].GetComponent<BoxCollider2D>().enabled = false;
		}

		//느낌표 체크가 켜진 상태라면 꺼준다.
		for (int i = 0; i < this._listExclamation.Count; i++)
		{
			// The marks are only hidden, not removed, so _IsExclamation still reports them.
			this._listExclamation[i]._GetObj().SetActive(false);
		}

		//콜리젼 체크가 되어 있다면 꺼주겟다.
		for (int i = 0; i < this._topboxlist.Count; i++)
		{
			this._topboxlist[i].GetComponent<BoxCollider2D>().enabled = false;
		}

	}
    //라벨 추가 함수
    public void _AddLabel(cLabel clabel)
    {
        // Labels added here are refreshed by every _UpDateLabel call, including the one in
        // _MoneyInit.
        this._listLabel.Add(clabel);
    }

    //느낌표 추가 함수
    public void _AddExclamation(cExclamation cex)
    {
        this._listExclamation.Add(cex);
    }

    //느낌표가 리스트에 존재하는 확인 하는 함수
    public bool _IsExclamation(_eScenePlace place)
    {
        // Returns true if any mark is registered for the place, hidden or not.
        for (int i = 0; i < this._listExclamation.Count; i++ )
        {
            if(this._listExclamation[i]._place == place)
            {
                return true;
            }
        }
        return false;
    }

    //재화 라벨 초기화 하는 함수
    public void _MoneyInit()
    {
        _GetInst()._LabelForce.text = cRoot._GetInst()._totalForce.ToString();
        _GetInst()._LabelCoin.text = cRoot._GetInst()._totalCoin.ToString();
        _GetInst()._LabelRuby.text = cRoot._GetInst()._totalRuby.ToString();
        // After the totals are written, every registered label is re-evaluated against them.
        this._UpDateLabel();
    }

    //재화가 -되면 라벨을 업데이틀 하는 함수
    public void _UpDateLabel()
    {
        for (int i = 0; i < this._listLabel.Count; i++)
        {
            this._listLabel[i]._Update();
        }
    }

    //배경 버튼의 enum 값을 가지고 됴는 버튼과 Panel 을 제어하는 함수
    public void ButtonOnOff(_eScenePlace place)
    {
		//배경 전체가 Panel 의 BackPanel ON/OFF 함수
		if(place != _eScenePlace.Home)
		{
			// The shared drag panel is shown for every place except Home.
			this._BackPanel.gameObject.SetActive(true);
		}
		else
		{
			this._BackPanel.gameObject.SetActive(false);
		}

		//place 가 배경 버튼 리스트의 전체 배경 버튼을 Loop 하여 place 가 동일하다면.
		//느낌표를 Destroy 해주면서 리스트에도 삭제 하여준다.
        for (int i = 0; i < this._listExclamation.Count; i++ )
        {
            // i-- after RemoveAt keeps the loop from skipping the mark that shifted into slot i.
            if(this._listExclamation[i]._place == place)
            {
                UnityEngine.Object.DestroyObject(this._listExclamation[i]._GetObj());
                this._listExclamation[i] = null;
                this._listExclamation.RemoveAt(i);
                i--;

                // Any mark removed for a place clears all of the new-character, new-bacteria and
                // new-job flags, not only the one matching that place.
                cCharacterInfoManager._GetInst()._isNewCharacter = false;
                cCharacterInfoManager._GetInst()._isNewBarteria = false;
                cCharacterInfoManager._GetInst()._isNewBarteriaNumber = eBarteriaNUMBER.END;
                cCharacterInfoManager._GetInst()._isNewJob = false;
            }
        }

		//place 가 해당하는 배경 버튼이 Swap 되는 함수
		this._BottomButtonList[(int)place]._Swap();

		//현재의 배경 버튼도 UnSwap 되는 함수
		this._BottomButtonList[(int)this._ePlace]._Swap();

		//받아온 값을 현재 (ePlace)의 변수에 넣어준다.
		this._ePlace = place;




		//현재 배경 버튼리스트의 값보다 작은 값들의 버튼을 다시 Tweening 시키는 함수
		for (int i = 0; i < (int)this._ePlace; i++)
		{
            TweenPosition.Begin(this._BottomButtonList[i].gameObject,
									0.2f,
									this._BottomButtonList[i]._oldPosition + new Vector2(-10f,0f));
		}

		//마지막으로 본인 자신의 위치를 초기 버튼 위치로 변경
		this._BottomButtonList[(int)this._ePlace].transform.localPosition = this._BottomButtonList[(int)this._ePlace]._oldPosition;


		//현재 배경 버튼 리스트의 값보다 큰 값들의 버튼을 다시 Tweening 시키는 함수
		for (int i = (int)this._ePlace + 1; i <= 6; i++)
		{
            TweenPosition.Begin(this._BottomButtonList[i].gameObject,
									0.2f,
									this._BottomButtonList[i]._oldPosition + new Vector2(10f,0f));
		}

		//스크롤뷰가 Tween으로 움직이는 함수
		//ex) 격납고 버튼 클릭 시 
		//    전체 킷트 Scroll 이 Tween 으로 격납고의 Panel 의 위치로 좌표 이동시킨다.
		this._scrollview._MoveRelative(this._ScrollList[(int)_ePlace].transform.localPosition * -1);


		//위치가 정해진 배경 버튼의 Size 를 키운다.
		TweenScale.Begin(this._BottomButtonList[(int)this._ePlace]._onObj, 0.1f, new Vector2(1.1f, 1.1f)).AddOnFinished(this.OnFinished);

        //지역에 따라 처리하는 함수
        this._PlaceOptimization();
	}

    //크기를 원상 복귀 하는 함수
    void OnFinished()
    {
        // Uses the current _ePlace, so if the place changes before the grow tween ends, the newer
        // tab is the one scaled back.
        TweenScale.Begin(this._BottomButtonList[(int)this._ePlace]._onObj, 0.1f, new Vector2(1f, 1f));
    }

	//UIButtonEvent 에서 처리해주기 Method 을 맵핑시켜 주는 함수
	public void AddOnClickEvent( MonoBehaviour target , UIButton btn , string method )
	{ 
		// The method is bound by name, so a renamed target method is only caught when the delegate
		// fires.
		EventDelegate.Add( btn.onClick, new EventDelegate( target, method ) );
	}

    //백버튼을 눌렀을 때 처리
    public void _ButtonRollBack()
    {
        // Same dispatch as _BackKeyRollBack, with the result ignored.
        switch(this._ePlace)
        {
            case _eScenePlace.MushRoom:
                this._mushroomWindow._TouchRollBack();
                break;

            case _eScenePlace.Farm:
                this._farmManager._RollBack();
                break;
        }
    }

    //Back Key를 눌렀을 때 구간별로 처리
    public bool _BackKeyRollBack()
    {
        // Returns true only when the current place handled the back key, so the caller can run its
        // default handling otherwise.
        switch (this._ePlace)
        {
            //버섯 수집 킷트에서 롤백 함수 사용
            case _eScenePlace.MushRoom:
                if (this._mushroomWindow._TouchRollBack())
                {
                    return true;
                }
                break;

            //호떡 공장에서 리소스 채취 오브젝트가 존재할때 롤백 함수 사용
            case _eScenePlace.Farm:
                if (this._farmManager._RollBack())
                {
                    return true;
                }
                break;
        }

        return false;
    }

    //해당 지역에 따라 처리하는 함수
    public void _PlaceOptimization()
    {
        // Each scrolling facility turns off its SpringPanel before moving, so a running spring
        // does not pull the view off the reset position.
        switch (this._ePlace)
        {
            //제품 생산 지역
            case _eScenePlace.Bar:
                //스크롤 뷰를 특정 지점을 기준으로 활성화 되도록 _BackPanel 에 인스펙터 메뉴에 있는곳 처리
                this._BackPanel.scrollView = this._barManager._scrollview;

                //스크롤 뷰에 SpringPanel 이 있다면 비활성화 처리 하고
                if(this._barManager._scrollview.GetComponent<SpringPanel>())
                this._barManager._scrollview.GetComponent<SpringPanel>().enabled = false;

                //스크롤 뷰 첫 화면이 아래 부분에 있으면 위로 와야 함
                this._barManager._scrollview._MoveRelative(Vector2.zero);

                break;

            //버스섯 수집 킷트 지역
            case _eScenePlace.MushRoom:
                //스크롤 뷰를 MushWindow 에 낚시 킷트 Panel 의 위치로 이동
                this._BackPanel.scrollView = this._mushroomWindow._scrollView;

                //Tween SpringPanel 이 있다면 비활성화
                if(this._mushroomWindow._scrollView.GetComponent<SpringPanel>())
                this._mushroomWindow._scrollView.GetComponent<SpringPanel>().enabled = false;

                //스크롤 뷰 첫 화면은 이 위치로
                this._mushroomWindow._scrollView._MoveRelative(Vector2.zero);

                //마지막으로 봤던 버섯 윈도우로 돌아온것이니 초기화
                this._mushroomWindow._TouchRollBack();
                break;

            //상점 지역
            case _eScenePlace.Shop:
                //스크롤 뷰를 ShopManager 로 변경
                this._BackPanel.scrollView = this._shopManager._scrollview;
                if(this._shopManager._scrollview.GetComponent<SpringPanel>())
                //Tween 비활성화
                this._shopManager._scrollview.GetComponent<SpringPanel>().enabled = false;

                //스크롤 뷰 첫 화면은 상점 Panel 로 변경
                this._shopManager._scrollview._MoveRelative(Vector2.zero);
                break;

            //고대세균 지역
            case _eScenePlace.Barteria:
                //ScrollView 스크롤 뷰를 Barteria_Manager 스크롤 뷰로 변경
                this._BackPanel.scrollView = this._barteriamanager._scrollview;

                if(this._barteriamanager._scrollview.GetComponent<SpringPanel>())
                //Tween 비활성화
                this._barteriamanager._scrollview.GetComponent<SpringPanel>().enabled = false;

                //스크롤 뷰 첫화면은 그대로
                this._barteriamanager._scrollview._MoveRelative(Vector2.zero);
                break;

            //홈 지역
            case _eScenePlace.Home:
                break;

            //호떡집 지역
            case _eScenePlace.Farm:

                //ScrollView 를 null 로 변경
                this._BackPanel.scrollView = null;

                //캐릭터 칸을 초기화
                this._farmManager._RollBack();
                // Home and any unlisted place leave _BackPanel's scroll view as it was.
                break;

            //아르바이트 지역
            case _eScenePlace.Job:

                //ScrollView 를 Job_Manager 의 스크롤 뷰로 변경
                this._BackPanel.scrollView = this._jobManager._scrollView;

                if(this._jobManager._scrollView.GetComponent<SpringPanel>())
                //Tween 비활성화
                this._jobManager._scrollView.GetComponent<SpringPanel>().enabled = false;

                //스크롤 뷰 첫화면 그대로
                this._jobManager._scrollView._MoveRelative(Vector2.zero);
                break;
        }
    }

    //옵션 버튼 눌렀을 시 처리하는 함수(냄새 제거 및 백버튼 입력시 팝업창 사라지게 끔)
    public void _Button_Option()
    {
        _GetInst()._GetAudioSource().PlayOneShot(_GetInst()._OkButton);

        // The popup is parented under this manager and pushed on the shared stack so the back key
        // can close it.
        GameObject optionpopup = Instantiate(Resources.Load("Prefabs/PopupOption") as GameObject, _GetInst().transform);
        optionpopup.transform.localPosition = Vector2.zero;

        cPopupAndBackKey._GetInst()._stackObject.Push(optionpopup);
    }

    //골드칸을 누르면 상점 킷트로 이동
    public void _ButtonMoveShopGold()
    {
        if (_GetInst()._shopManager._scrollview.GetComponent<SpringPanel>())
        //탕 편치에 사용할 tween 을 비활성화
        _GetInst()._shopManager._scrollview.GetComponent<SpringPanel>().enabled = false;

        // ButtonOnOff resets the shop scroll view to zero first, and the relative move below then
        // goes on to the gold section.
        _GetInst().ButtonOnOff(_eScenePlace.Shop);
        _GetInst()._shopManager._scrollview._MoveRelative(_GetInst()._shopManager._TransformGold.localPosition * -1);
    }

    //다이아 칸을 누르면 상점 킷트 몰로 이동
    public void _ButtonMoveShopRuby()
    {
        if (_GetInst()._shopManager._scrollview.GetComponent<SpringPanel>())
        //면치에 사용할 tween 을 비활성화
        _GetInst()._shopManager._scrollview.GetComponent<SpringPanel>().enabled = false;

        _GetInst().ButtonOnOff(_eScenePlace.Shop);
        // The extra -260 on y moves the view past the ruby section's anchor. For example, an
        // anchor at y 500 gives a move of -240 in y.
        _GetInst()._shopManager._scrollview._MoveRelative((_GetInst()._shopManager._TransformRuby.localPosition + new Vector3(0, -260)) * -1);
    }

    //돈 함수
    public void _MoneyFunction(_eMoney money, int takemoney)
    {
        //Momey 이면
        if (money == _eMoney.Momey)
        {
            // No check is made against the balance; a takemoney above the total leaves a negative
            // coin count, and a negative takemoney adds coins.
            cRoot._GetInst()._totalCoin -= takemoney;
            this._LabelCoin.text = cRoot._GetInst()._totalCoin.ToString();
        }
        //Ruby 면
        else if (money == _eMoney.Ruby)
        {
            // The ruby total is subtracted without a limit, the same as coins.
            cRoot._GetInst()._totalRuby -= takemoney;
            this._LabelRuby.text = cRoot._GetInst()._totalRuby.ToString();
        }
    }

    //AudioSource 를 가져오는 함수
    public AudioSource _GetAudioSource()
    {
        return this._sound;
    }

    //팝업 생성 하는 함수. 버튼 클릭 사운드 처리.
    public void _PopupCreate(GameObject popup)
    {
        // The popup is a copy of the given prefab; the prefab itself stays untouched.
        _GetAudioSource().PlayOneShot(_GetInst()._OkButton);
        cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(popup, this.transform));
    }
}
