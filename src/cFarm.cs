/*
 * Drives one farm plot through buying, growing and collecting. A plot starts locked or for sale
 * and becomes Idle once bought, which also opens the buy button of the plot linked as next.
 * Starting a culture saves its end time and type in PlayerPrefs, under keys built from the plot
 * letter, and spawns a baby sprite. _timeProcess then counts down each second and mirrors the time
 * and a finish-now cost into the completion popup when it is open. At zero, _ImmedateCommit shows
 * a gift box and sets Gifting; a click then opens the gift popup and clears the saved data, and
 * _Init rebuilds all of this from PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;

public class cFarm : MonoBehaviour {

    //--Enum----
    public enum _FarmNumber
    {
        /// <summary>
        /// The member name is appended to the save keys, so renaming a letter makes that plot read
        /// as never bought and loses its running culture.
        /// </summary>
        A, B, C
        , D, E, F
        , G, H, I
        , J, K, L
    }
    /// <summary>
    /// OnClick routes clicks on this value; NotOpen has no case there, so a locked plot reacts only
    /// through its buy button.
    /// </summary>
    public enum _FarmState
    {
        NotOpen,    // The Farm Not Open
        Idle,       // Idle State
        CultureIdle,   // Culture Product Popup
        Working,    // Cultivation Start
        Gifting,    // Get Present
        Delete,      // Delete state
    }
    
    /// <summary>
    /// Plot whose buy button is shown once this one is bought; when null, buying opens nothing
    /// further.
    /// </summary>
    private cFarm _nextopenfarm;
    /// <summary>
    /// Chooses whether _needMoney is charged in coins or rubies; any other value makes _FarmBuy
    /// return false.
    /// </summary>
    public _eMoney _money;
    public int _needMoney;
    public _FarmNumber _number;

    public GameObject _BuyButton;
    public GameObject _cover;

    public GameObject _timeBorderObj;
    public UILabel _LabelTime;
    public UILabel _LabelButtomMoney;

    public Transform _transgift;
    public GameObject _Objsign;
    public GameObject _ObjDeletesign;

    public GameObject _ObjcompletionSign;
    public UILabel _LabelcompletionSign;

    // ♥ Button Delete =On, Off
    public GameObject _Button_BuyFalse;
    public GameObject _Button_BuyTrue;

    // Farm State Check
    public _FarmState _state;
    /// <summary>
    /// The culture being grown; rebuilt from its saved type name in _Init and on collecting, and
    /// left as it was when that name matches none of the four known ones.
    /// </summary>
    private cFarmManager.cCulture _culture;

    /// <summary>
    /// These stay null until a Working plot is clicked; once set, _timeProcess copies the time and
    /// cost into them every second.
    /// </summary>
    private cPopupCompletion _popupCulture;
    private UILabel _popuptimelabel;
    private UILabel _popupmoneylabel;

    /// <summary>
    /// Shared scratch for the finish-now cost, written by both _timeProcess and _CompletionInit.
    /// </summary>
    private int quotient;
    private int remainder;

    // ------ StackObject-------- //
    private Stack<GameObject> _StackGiftobj = new Stack<GameObject>();

    // TimeCount
    private TimeSpan _timeCount = new TimeSpan(1, 0, 0);
    /// <summary>
    /// One second, subtracted from _timeCount on every tick of _timeProcess.
    /// </summary>
    private TimeSpan _constSeconds = new TimeSpan(0, 0, 1);
    /// <summary>
    /// Sprite spawned for a running culture, destroyed on completion or delete.
    /// </summary>
    private GameObject _baby;
    public void _SetNextFarm(cFarm nextfarm)
    {
        _nextopenfarm = nextfarm;
    }

    public cFarm _GetNextFarm()
    {
        return _nextopenfarm;
    }

    /// <summary>
    /// Hides the buy button but keeps the cover, unlike _FarmOpenIdle, which shows both.
    /// </summary>
    public void _FarmLock()
    {
        _BuyButton.SetActive(false);
        _cover.SetActive(true);
    }

    void _FarmOpenIdle()
    {
        _BuyButton.SetActive(true);
        _cover.SetActive(true);
    }
  
    /// <summary>
    /// Charges _needMoney in the plot's currency when the balance is at least that much, marks the
    /// plot bought, makes it Idle and offers the next plot for sale; with too little it changes
    /// nothing and returns false. Example: 500 coins against a price of 500 succeeds and leaves 0.
    /// </summary>
    public bool _FarmBuy()
    {
        switch (_money)
        {
            case _eMoney.Momey:
                if (cRoot._GetInst()._totalCoin >= _needMoney) // Buy Farm
                {
                    // The stored value only matters for being non-empty: _Init treats any stored
                    // string as bought.
                    string key = string.Format("{0}{1}", _eDateKey.Farm.ToString(), _number.ToString());
                    PlayerPrefs.SetString(key, "True"); // Key Create And SetValue

                    _cover.SetActive(false);
                    _BuyButton.SetActive(false);

                    _Objsign.SetActive(true);
                    _state = _FarmState.Idle;

                    if (_nextopenfarm != null)
                    {
                        _nextopenfarm._FarmOpenIdle();  // Next Farm Open the buy button
                    }
                    // The charge comes last, after the plot's objects and state are already
                    // updated.
                    cRoot._GetInst()._SetCoin(-_needMoney); // Save total Money
                    return true;
                }
                break;
            case _eMoney.Ruby:
                if (cRoot._GetInst()._totalRuby >= _needMoney) // Buy Farm
                {
                    string key = string.Format("{0}{1}", _eDateKey.Farm.ToString(), _number.ToString());
                    PlayerPrefs.SetString(key, "True"); // Key Create And SetValue

                    _cover.SetActive(false);
                    _BuyButton.SetActive(false);

                    _Objsign.SetActive(true);
                    _state = _FarmState.Idle;

                    if (_nextopenfarm != null)
                    {
                        _nextopenfarm._FarmOpenIdle();  // Next Farm Open the buy button
                    }
                    cRoot._GetInst()._SetRuby(-_needMoney); // Save total Money 
                    return true;
                }
                break;
            default:

                break;
        }
        return false;
    }

    /// <summary>
    /// Hands the price, currency and both buy button objects to a label object registered with the
    /// scene manager, then restores the plot: no bought flag gives NotOpen, a flag gives Idle, and
    /// a saved end time resumes Working.
    /// </summary>
    public void _Init()
    {
        _LabelButtomMoney.text = _needMoney.ToString();
        // ♥ Add Label Class
        cManagerMainScene.cLabel label = new cManagerMainScene.cLabel(_needMoney, _money, new cManagerMainScene.cButtons(ref _Button_BuyFalse, ref _Button_BuyTrue));
        label._Update();
        cManagerMainScene._GetInst()._AddLabel(label);

        string key = string.Format("{0}{1}", _eDateKey.Farm.ToString(), _number.ToString());
        // GetString returns an empty string for a missing key, so a never-bought plot takes the
        // first branch.
        string findKey = PlayerPrefs.GetString(key);
        if (findKey == string.Empty) // Farm Not Open
        {
            _BuyButton.SetActive(true);
            _cover.SetActive(true);
            _state = _FarmState.NotOpen;
        }
        else
        {
            _BuyButton.SetActive(false); // Farm Open
            _Objsign.SetActive(true);
            _cover.SetActive(false);
            _state = _FarmState.Idle;

            key = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time");
            string culturetime = PlayerPrefs.GetString(key);
            string Compensation = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
            /* cCulture1	cCulture	cFarmManager+cCulture1	*/
            switch (PlayerPrefs.GetString(Compensation))
            {
                // These are the runtime type names written by _Start_Cultivation through
                // GetType().ToString(), where a nested class prints as Outer+Inner; renaming a
                // culture class breaks the match.
                case "cFarmManager+cCulture1":
                    _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.LowClass);
                    break;
                case "cFarmManager+cCulture2":
                    _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.MiddleClass);
                    break;
                case "cFarmManager+cCulture3":
                    _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.UpperClass);
                    break;
                case "cFarmManager+cCulture4":
                    _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.Special);
                    break;
                default:
                    break;
            }
            
            // An empty time means the plot is bought but idle, or its gift was already collected.
            if (culturetime != string.Empty) // Farm is working
            {
                // The end time is saved in the sortable form, which reads back the same under any
                // culture; a time not in that form is read in the device culture's text.
                DateTime finishTime;
                if (!DateTime.TryParseExact(culturetime, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out finishTime))
                    finishTime = Convert.ToDateTime(culturetime);
                DateTime currentTime = DateTime.Now;
                // Set Baby
                GameObject baby = Instantiate(cManagerMainScene._GetInst()._farmManager._babyObj[UnityEngine.Random.Range(0, 4)], this.transform);
                _baby = baby;
                baby.transform.localPosition = new Vector2(-25, 110);
                baby.transform.localScale = new Vector2(250, 250);

                // When the end time has passed, this span is zero or negative, the countdown loop
                // is skipped and the coroutine completes the plot at once. Example: ending at
                // 12:00:00 and loading at 11:58:30 leaves 90 seconds.
                _timeCount = finishTime - currentTime;

                _timeBorderObj.SetActive(true);
                _ObjcompletionSign.SetActive(true);
                _Objsign.SetActive(false);
                _state = _FarmState.Working;
                StartCoroutine(_timeProcess());
            }

        }
    }
    // 배양이 진행중일 때, 완료중일 때 , Gift일 때, ,
    public void _RollBack()
    {
        // Undoes a pending popup choice: CultureIdle falls back to Idle and Delete back to
        // Working, since the countdown kept running; Gifting only hides the delete sign.
        switch (_state)
        {
            case _FarmState.CultureIdle:
                _state = _FarmState.Idle;
                _ObjDeletesign.SetActive(false);
                break;
            case _FarmState.Delete:
                _state = _FarmState.Working;
                _ObjDeletesign.SetActive(false);
                break;
            case _FarmState.Gifting:
                _ObjDeletesign.SetActive(false);
                break;
            default:

                break;
        }
    }

    // ChoicePopup -> Culture Setting (FarmNumber A, B, C ... L )
    public void _Setting(cFarmManager.cCulture culture)
    {
        // Only stores the culture and shows its raw grow seconds; the state is left unchanged.
        _culture = culture;
        _LabelTime.text = _culture._GetGrowTime().ToString();
    }
    
    // Information culture Popup Buy Button Push
    public void _Start_Cultivation()
    {
        // Run Culture
        _Objsign.SetActive(false);
        _ObjcompletionSign.SetActive(true); // SetNeedMoney

        _timeBorderObj.SetActive(true);
        
        // The baby is placed as in _Init: scale 250 at (-25, 110) under this plot.
        GameObject baby = Instantiate(cManagerMainScene._GetInst()._farmManager._babyObj[UnityEngine.Random.Range(0,4)], this.transform);
        _baby = baby;
        baby.transform.localPosition = new Vector2(-25, 110);
        baby.transform.localScale = new Vector2(250, 250);

        cManagerMainScene._GetInst()._farmManager._RollBack(); // Pop CulturePopup
        // Set Farm End Time
        DateTime currentTime = DateTime.Now;
        // Grow time is in seconds: 600 started at 10:00:00 saves an end of 10:10:00. The "s"
        // format written next is the one _Init parses first.
        DateTime estimatedEndtime = currentTime.Add(new TimeSpan(0, 0, _culture._GetGrowTime()));
        string key = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time"); // Time Key
        PlayerPrefs.SetString(key, estimatedEndtime.ToString("s")); // Save Time

        string Compensation = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
        // The type name, such as cFarmManager+cCulture1, is the only saved record of which culture
        // is growing; _Init and the gift click switch on it.
        PlayerPrefs.SetString(Compensation, _culture.GetType().ToString()); // Save Culture Type

        _timeCount = new TimeSpan(0, 0, _culture._GetGrowTime()); // Set Time

        _state = _FarmState.Working;
        StartCoroutine(_timeProcess());  // Working TimeCount
    }

    public cFarmManager.cCulture _GetCulture()
    {
        return _culture;
    }

    /// <summary>
    /// Subtracts a second before drawing, so a 10-second culture first shows 9초, then waits a
    /// second; once the span is no longer positive it finishes through _ImmedateCommit.
    /// </summary>
    IEnumerator _timeProcess()
    {
        while (_timeCount.TotalSeconds > 0)
        {
            _timeCount = _timeCount.Add(-_constSeconds); // Time Minus the Seconds

            // Label 시, 분, 초 까지 표시
            if (_timeCount.TotalSeconds < 60) // 1 * 60
            {
                // 초, 분 and 시 are the seconds, minutes and hours suffixes.
                _LabelTime.text = string.Format("{0}{1}", _timeCount.Seconds, "초");
            }
            else if (_timeCount.TotalSeconds < 3600) // 1 * 60 * 60 == 3600
            {
                _LabelTime.text = string.Format("{0}{1}{2}{3}", _timeCount.Minutes, "분", _timeCount.Seconds, "초");
            }
            else
            {
                _LabelTime.text = string.Format("{0}{1}{2}{3}{4}{5}", _timeCount.Hours, "시", _timeCount.Minutes, "분", _timeCount.Seconds, "초");
            }

            //Complition Sign _LabelCompletionsign Set
            quotient = (int)_timeCount.TotalSeconds / 600;
            // The cost is the remaining seconds divided by 600, rounded up: 1250 gives 2 plus 1
            // for the 50 left over, so 3; exactly 1200 gives 2.
            remainder = (int)_timeCount.TotalSeconds % 600;

            if (remainder != 0) // if remainder 가 0이면 mod == 0 == false, it = 1 , if remainder != 0 mod == 1;
            {
                remainder = 1;
            }
            else
            {
                remainder = 0;
            }
            _LabelcompletionSign.text = (quotient + remainder).ToString();

            // PopupControl
            if (_popuptimelabel != null) // Popup is active
            {
                _popuptimelabel.text = _LabelTime.text;
                _popupmoneylabel.text = _LabelcompletionSign.text;

                // Passes the same cost to the popup's own label object, so its price follows the
                // countdown.
                _popupCulture.clabel._SetNeedGold(quotient + remainder);
                _popupCulture.clabel._Update();
            }
            yield return new WaitForSeconds(1);
        }

        // _timeCount.TotalSeconds == 0
        _ImmedateCommit();
        StopAllCoroutines();
    } 

    /// <summary>
    /// NGUI sends OnClick to this object when it is clicked; what happens depends on _state.
    /// </summary>
    void OnClick()
    {
        switch (_state)
        {
            case _FarmState.Idle:
                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

                if (cManagerMainScene._GetInst()._farmManager._iscut == true) // Farm Kind Popup is Open -> isttf
                {
                    cManagerMainScene._GetInst()._farmManager._RollBack(); // closer the Popup
                    return;
                }
                cManagerMainScene._GetInst()._farmManager._iscut = true; // 중복 클릭 방지

                cManagerMainScene._GetInst()._farmManager._ChoiceKind(); // Print Kind Button
                cManagerMainScene._GetInst()._farmManager._SetFarm(this); // Save thisState
                break;
            case _FarmState.CultureIdle:
                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

                cManagerMainScene._GetInst()._farmManager._SetFarm(this); // Save thisState
                // From CultureIdle a click starts growing at once, with the culture already held
                // in _culture.
                _Start_Cultivation();
                break;
            case _FarmState.Working:
                if (cManagerMainScene._GetInst()._farmManager._iscut == true) // If Popup Open status
                {
                    cManagerMainScene._GetInst()._farmManager._RollBack();
                    return;
                }
                // Working State
                GameObject popup = cManagerMainScene._GetInst()._farmManager._PopupCompletion(this);
                cFarmPopupCulture cul = popup.GetComponent<cFarmPopupCulture>();
                // Caching these labels is what makes _timeProcess start mirroring into the popup.
                _popupCulture = popup.GetComponent<cPopupCompletion>();

                // TimeLabel Update
                _popuptimelabel = cul._LabelTime;
                _popuptimelabel.text = _LabelTime.text;

                // CompletionMoney  Update
                _popupmoneylabel = popup.GetComponent<cPopupCompletion>()._LabelcompletionMoney;
                _popupmoneylabel.text = _LabelcompletionSign.text;

                break;
            case _FarmState.Gifting:
                // The count is read before popping because Pop shrinks the stack during the loop.
                int cnt = _StackGiftobj.Count;

                for (int i = 0; i < cnt; i++)
                {
                    Destroy(_StackGiftobj.Pop());
                }
                
                GameObject farmgift = cManagerMainScene._GetInst()._farmManager._PopupGift();
                cPopupAndBackKey._GetInst()._stackObject.Push(farmgift);
                var gift = farmgift.GetComponent<cPopupFarmGift>();
                
                /* cCulture1	cCulture	cFarmManager+cCulture1	*/
                string Compensation = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
                // Rebuilds the grown culture from the saved type name before that name is cleared
                // below; with no match, the culture already held goes to the gift.
                switch (PlayerPrefs.GetString(Compensation))
                {
                    case "cFarmManager+cCulture1":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.LowClass);
                        break;
                    case "cFarmManager+cCulture2":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.MiddleClass);
                        break;
                    case "cFarmManager+cCulture3":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.UpperClass);
                        break;
                    case "cFarmManager+cCulture4":
                        _culture = cManagerMainScene._GetInst()._farmManager._CreateCulture(cKind._eKindNumber.Special);
                        break;
                    default:
                        break;
                }
                gift._Init(_culture);
                _state = _FarmState.Idle;
                // With both keys cleared, a restart finds the plot Idle with no countdown.
                PlayerPrefs.SetString(Compensation, string.Empty);

                string key = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time");
                PlayerPrefs.SetString(key, string.Empty);    // Del Time SaveData
                _Objsign.SetActive(true);
                break;
            case _FarmState.Delete:
                // The plot's own reset for a delete is in _Delete; here only the manager's delete
                // popup is opened.
                cManagerMainScene._GetInst()._farmManager._PopupDelete(this);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Writes the same rounded-up ten-minute cost as _timeProcess into the caller's label without
    /// waiting for the next tick; 0 seconds left gives 0.
    /// </summary>
    public void _CompletionInit(UILabel label)
    {
        quotient = (int)_timeCount.TotalSeconds / 600;
        remainder = (int)_timeCount.TotalSeconds % 600;

        if (remainder != 0) // if remainder 가 0이면 mod == 0 == false, it = 1 , if remainder != 0 mod == 1;
        {
            remainder = 1;
        }
        else
        {
            remainder = 0;
        }
        label.text = (quotient + remainder).ToString();
    }

    /// <summary>
    /// Ends the culture: removes the baby and timer, shows the gift box and sets Gifting, then
    /// marks the Farm bottom button unless it is already marked. The saved time and type stay, so
    /// after a restart _Init reaches Gifting again through a zero countdown.
    /// </summary>
    public void _ImmedateCommit()
    {
        Destroy(_baby);
        _timeBorderObj.SetActive(false);
        _Objsign.SetActive(false);
        _ObjcompletionSign.SetActive(false);

        _CreateGiftCard(); // Create Card

        _state = _FarmState.Gifting;

        // Runs after the state is already Gifting, so it only hides a delete sign left open.
        _RollBack();
        StopAllCoroutines();

        if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Farm) == false)
        {
            cManagerMainScene.cExclamation exclamation = new cManagerMainScene.cExclamation();
            exclamation._place = _eScenePlace.Farm;
            exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm].transform; // Farm Button
            exclamation._GetObj().transform.localScale = new Vector3(50,50, 1);
            Vector3 pos = Vector2.zero;
            if(cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._onObj.activeSelf == true)
            {
                // BottomButtonList[4]._onObj.localSize = Button Local size
                pos = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._onObj.GetComponent<UISprite>().localSize / 9 * 3;
                pos.x *= -1;
                exclamation._GetObj().transform.localPosition = pos;
            }
            else
            {
                // BottomButtonList[4]._offObj.localSize = Button Local size
                pos = cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._offObj.GetComponent<UISprite>().localSize / 9 * 3;
                pos.x *= -1;
                exclamation._GetObj().transform.localPosition = pos;
            }
            
            cManagerMainScene._GetInst()._AddExclamation(exclamation);
        }
    }

    /// <summary>
    /// Cancels a culture: clears its saved time and type, stops the countdown, removes the baby and
    /// signs, returns the plot to Idle, then calls the farm manager's _DeleteReturn.
    /// </summary>
    public void _Delete()
    {
        _state = _FarmState.Idle;

        // Del DateValue
        string key = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Time");
        PlayerPrefs.SetString(key, string.Empty);

        string Compensation = string.Format("{0}{1}{2}", _eDateKey.Farm.ToString(), _number, "_Compensation");
        PlayerPrefs.SetString(Compensation, string.Empty);

        // del Sign

        Destroy(_baby);
        StopAllCoroutines(); // The spore's countdown ends with it
        _timeBorderObj.SetActive(false);
        _cover.SetActive(false);
        _Objsign.SetActive(true);
        _ObjDeletesign.SetActive(false);
        _ObjcompletionSign.SetActive(false);

        cManagerMainScene._GetInst()._farmManager._DeleteReturn(); // Return Delete Money
    }

    /// <summary>
    /// Keeps at most one gift box: clears the stack first, then spawns a box under _transgift and
    /// pushes it, so the gift click can destroy it.
    /// </summary>
    private void _CreateGiftCard()
    {
        // Gift Object Delete
        int cnt = _StackGiftobj.Count;

        for (int i = 0; i < cnt; i++)
        {
            Destroy(_StackGiftobj.Pop());
        }
        // Create Obj
        GameObject card = Instantiate(cManagerMainScene._GetInst()._farmManager._GiftBox, _transgift);
        card.transform.localPosition = Vector3.zero;
        card.transform.localScale = new Vector3(75,75);
        _StackGiftobj.Push(card);
    }
}
