/*
 * Mushroom card shown in the card deck, the battle deck or the job lists. _Init pulls the card's
 * info and fills the level, install and gauge displays. OnClick spawns the mushroom window's
 * action object holding a copy of the card, wires its buttons back to this card and springs the
 * scroll view toward it. The job methods keep the card-list entry with the same number in step
 * with this card's placement, label and visibility.
 */
using UnityEngine;
using _MyUtill;

public class cMushRoom : MonoBehaviour
{
    public UILabel _LabelInstall; // 설치 비용
    public UILabel _LabelLevel; // 레벨 텍스트
    public UILabel _LabelGauge; // 게이지 텍스트
    public UISprite _Spritemushimage; // 내 버섯 이미지 
    public UISprite _SpriteGauge; // 게이지 스프라이트
    public GameObject _ObjectArrow; //화살표 표시
    public _eCardClass _class; // 버섯 클래스 
    public cCharacterInfoBase _infobase; 
    public _MushRoomBelong _belong; // 버섯의 위치 버섯도감/전투덱/알바
    public _eMushRoomNUMBER _number; // 버섯의 번호  
    /// <summary>
    /// Captured once in Awake with the parent grid, so the action object can be placed at the
    /// card's starting spot.
    /// </summary>
    public Vector2 _transoldPos;// 처음의 위치를 저장하는 트랜스폼
    public Transform _transGrid; // 부모 트랜스폼
    public UILabel _LabelState; // 대기중/??/알바대기 중 라벨

    /// <summary>
    /// When true, OnClick returns at once, before even the click sound.
    /// </summary>
    public bool _isJobDeck; // 자기가 잡일 디스플레이 용이면 true

    private void Awake()
    {
        _transGrid = this.transform.parent;
        _transoldPos = transform.localPosition;
    }
    public void _Init()
    {
        // The info is fetched by number only when unset, so an info assigned beforehand is kept;
        // _Initialization still runs on every call.
        if (_infobase == null)
        {
            _infobase = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_number);
        }
        _infobase._Initialization();

        // A locked mushroom hides its card and, if a state label exists, shows the not-acquired
        // text on it.
        if (_infobase._Open())
        {
            gameObject.SetActive(true);

        }
        else
        {
            gameObject.SetActive(false);
            if(_LabelState != null)
            {
                _LabelState.text = "미획득";
            }

        }

        _LabelInstall.text = _infobase._GetUpgread()._installIf.ToString() + "/" + _infobase._GetUpgread()._installIf.ToString();
        _LabelLevel.text = "레벨 " + (_infobase._GetLevel() + 1).ToString();
        _Spritemushimage.spriteName = _infobase._GetSpriteName();
        _LabelGauge.text = _infobase._GetGauge().ToString();

        // At level index 8 or above (shown level 9+), the gauge is measured against the current
        // level's build requirement and the arrow stays hidden. Below that it is measured against
        // the next level's. For example, gauge 30 against 40 pieces gives fill 0.75, the plain
        // sprite and no arrow; at 40 the fill reaches 1 and the highlight sprite and arrow appear.
        if (_infobase._GetLevel() + 1 >= 9)/////버섯레벨이 9단계 이상 올라가지 못할때 L9는 카드레벨로 모은 옵션들을 최대로 올릴수 있도록 한다.
        {
            _LabelGauge.text = _infobase._GetGauge().ToString() + "/" + cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class, _infobase._GetLevel())._pice;
            // The gauge is cast to float before dividing so the fill is a fraction instead of a
            // truncated integer.
            _SpriteGauge.fillAmount = (float)_infobase._GetGauge() / cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class, _infobase._GetLevel())._pice;
            _SpriteGauge.spriteName = "Character4";
            _ObjectArrow.SetActive(false);
        }
        else
        {
            _LabelGauge.text = _infobase._GetGauge().ToString() + "/" + cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class, _infobase._GetLevel()+1)._pice;
            _SpriteGauge.fillAmount = (float)_infobase._GetGauge() / cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_class, _infobase._GetLevel() + 1)._pice;
            if (_SpriteGauge.fillAmount >= 1f)
            {
                _SpriteGauge.spriteName = "Character3";
                _ObjectArrow.SetActive(true);
            }
            else
            {
                _SpriteGauge.spriteName = "Character4";
                _ObjectArrow.SetActive(false);
            }
        }


        // Cards assigned to a job are hidden last, overriding the open check above.
        if (_belong == _MushRoomBelong.JobWorking || _belong == _MushRoomBelong.JobWaiting)
        {
            gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Also hides this object's gauge parent. The list entry is found by enum number, so _Cardlist
    /// must be ordered by _eMushRoomNUMBER.
    /// </summary>
    public void _WaitingWork()
    {
        _SpriteGauge.parent.gameObject.SetActive(false);
        _belong = _MushRoomBelong.JobWaiting;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.JobWaiting;

        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = "알바 대기중";
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(false);
    }
    /// <summary>
    /// Returns the matching list card to the card deck and shows it again, then destroys this
    /// object; calling it on the list entry itself would destroy that entry.
    /// </summary>
    public void _JobStopWork()
    {
        _belong = _MushRoomBelong.CardDeck;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.CardDeck;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = "대기중";
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(true);
        Destroy(gameObject);
    }

    /// <summary>
    /// 일만 대기중
    /// </summary>
    public void _JobWaitWork()
    {
        // 클래스 일하기
        _belong = _MushRoomBelong.JobWaiting;
        // Unlike _WaitingWork, this leaves this object's gauge visible; only the placement and
        // label change, and the list entry is hidden.
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.JobWaiting;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = "알바 대기중";
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(false);
    }
    /// <summary>
    /// 알바 시작
    /// </summary>
    public void _StartWork()
    {
        // 클래스 일하기
        _belong = _MushRoomBelong.JobWorking;
        // Same syncing as the waiting case, but with the working placement and label.
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._belong = _MushRoomBelong.JobWorking;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number]._LabelState.text = "알바중";
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_number].gameObject.SetActive(false);
    }
    private void OnClick()
    {
        if (_isJobDeck)
        {
            return;
        }
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (_belong == _MushRoomBelong.CardDeck)
        {
            // When the window's _ReSet returns true, the tap ends here before any action object is
            // made.
            if (cManagerMainScene._GetInst()._mushroomWindow._ReSet())
            {
                return;
            }

            // Only one action object exists at a time: any earlier one is destroyed and its
            // reference cleared before a new one is made.
            if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
            {
                DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
                cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
            }

            // It is parented to the grid and placed at the position saved in Awake, so it sits
            // where the card first was.
            cClickObject clickObject = Instantiate(cManagerMainScene._GetInst()._mushroomWindow._ClickCallObject, _transGrid);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = clickObject.gameObject;
            clickObject.transform.localPosition = _transoldPos;
            clickObject._Init(_belong);

            // 버섯 설치 / 강화 쪽으로 붙여넣기
            GameObject copy = Instantiate(gameObject, clickObject.transform);
            // The copy is a clone centred in the action object; the buttons are wired to this
            // original card, not to the copy.
            copy.transform.localPosition = Vector2.zero;

            // The button is cleared first so earlier handlers don't fire too. The handler is bound
            // by method name, so the string must match the method.
            clickObject._ButtonUse.onClick.Clear();
            AddOnClickEvent(this, clickObject._ButtonUse, "_DeckBattleAdd");

            clickObject._ButtonInfoAndUpgread.onClick.Clear();
            AddOnClickEvent(this, clickObject._ButtonInfoAndUpgread, "_CreateInfoPopup");
        }
        else if (_belong == _MushRoomBelong.BattleDeck)
        {
            // When the window has a chosen slot, the card is handed to _GridAdd with Swap and no
            // action object is made; _belong takes the returned placement.
            if (cManagerMainScene._GetInst()._mushroomWindow._choosetransform != null)
            {
                _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.Swap, _transGrid, this);
                return;
            }
            if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
            {
                DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
                cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
            }

            // Unlike the card-deck case, this uses the card's current parent and position, not the
            // ones saved in Awake.
            cClickObject clickObject = Instantiate(cManagerMainScene._GetInst()._mushroomWindow._ClickCallObject, transform.parent);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = clickObject.gameObject;
            clickObject.transform.localPosition = transform.localPosition;
            clickObject._Init(_belong);

            // 버섯 설치 / 강화 쪽으로 붙여넣기
            GameObject copy = Instantiate(gameObject, clickObject.transform);
            copy.transform.localPosition = Vector2.zero;

            clickObject._ButtonUse.onClick.Clear();
            AddOnClickEvent(this, clickObject._ButtonUse, "_DeckIdleAdd");

            clickObject._ButtonInfoAndUpgread.onClick.Clear();
            AddOnClickEvent(this, clickObject._ButtonInfoAndUpgread, "_CreateInfoPopup");
        }

        // After handling the tap, the scroll view is sprung only when the card's viewport y is at
        // or below 0.35 or at or above 0.71.
        if (_belong != _MushRoomBelong.EnterBattleDeck)
        {

            Vector3 v = UICamera.mainCamera.WorldToViewportPoint(transform.position);

            if (v.y <= 0.35f || v.y >= 0.71f)
            {
                if (_belong == _MushRoomBelong.CardDeck)
                {
                    // A card-deck card at local y 0 springs to a fixed 350; otherwise the target
                    // is 250 - y, so y -600 gives 850. Other placements spring to -y.
                    if (transform.localPosition.y == 0)
                    {
                        SpringPanel.Begin(cManagerMainScene._GetInst()._mushroomWindow._scrollView.gameObject, new Vector2(0f, 350), 12f);
                    }
                    else
                    {
                        SpringPanel.Begin(cManagerMainScene._GetInst()._mushroomWindow._scrollView.gameObject, new Vector2(0f, (transform.localPosition.y - 250) * -1f), 12f);
                    }
                }
                else
                {
                    SpringPanel.Begin(cManagerMainScene._GetInst()._mushroomWindow._scrollView.gameObject, new Vector2(0f, transform.localPosition.y * -1f), 12f);

                }
            }
        }
    }
    /// <summary>
    /// Adds an NGUI EventDelegate that calls the named method on target when the button is clicked.
    /// </summary>
    public void AddOnClickEvent(MonoBehaviour target, UIButton btn, string method)
    {
        EventDelegate.Add(btn.onClick, new EventDelegate(target, method));
    }
    public void _DeckBattleAdd()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
        {
            DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
        }

        // Any result other than -1 makes _GridAdd use SkipEnterBattleDeck instead of
        // EnterBattleDeck; _belong then takes the placement _GridAdd returns.
        int battle = cManagerMainScene._GetInst()._mushroomWindow._IsEnterBattleDeck();
        if (battle != -1)
        {
            _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.SkipEnterBattleDeck, transform, this);
        }
        else
        {
            _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.EnterBattleDeck, transform, this);
        }
    }
    public void _DeckIdleAdd()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
        {
            DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
        }

        // When _IsOneCardOrLess returns true, the card is kept in the battle deck.
        if (cManagerMainScene._GetInst()._mushroomWindow._IsOneCardOrLess())
        {
            return;
        }
        // _belong is set from _GridAdd's result, and the state label is reset to waiting only
        // after the move.
        _belong = cManagerMainScene._GetInst()._mushroomWindow._GridAdd(_MushRoomBelong.OutBattDeckInCardDeck, transform, this);
        _LabelState.text = "대기중";

    }

    public void _CreateInfoPopup()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject != null)
        {
            DestroyObject(cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject);
            cManagerMainScene._GetInst()._mushroomWindow._oldClickCallObject = null;
        }

        // The action object is removed before the info popup opens, so the two never show
        // together.
        cManagerMainScene._GetInst()._mushroomWindow._CreatePopup(this);
    }
}
