/*
 * Coordinates the farm screen. It links the farm plots into two chains at start, opens the buy,
 * culture, completion and delete popups, and plants a chosen spore kind into a farm. The _iscut
 * flag marks a temporary selection mode entered through _CultureSetting or _Delete, and many tap
 * handlers first call _RollBack, which leaves that mode and resets farms and kinds. Planting takes
 * three steps: a farm is stored with _SetFarm, kinds are made selectable with _ChoiceKind, and the
 * chosen kind calls _FarmCulture on the stored farm. Nested culture classes fix the grow time,
 * piece count and randomly rolled reward pools.
 */
using System;
using UnityEngine;

public class cFarmManager : MonoBehaviour
{
    public GameObject _popupbuy;
    public GameObject _popupCulture;
    public GameObject _popupGift;
    public GameObject _popupCompletion;
    public GameObject _popupDelete;
    /// <summary>
    /// Farm plots, treated as two halves that _Initialization chains separately.
    /// </summary>
    public cFarm[] _listfarm;
    /// <summary>
    /// Spore kinds; each entry is reset by _RollBack and again after each planting in _FarmCulture.
    /// </summary>
    public cKind[] _lisfkind;
    public GameObject[] _babyObj;
    public GameObject _GiftBox;
    /// <summary>
    /// True while a selection mode is active, either Idle farms offered for culture or Working
    /// farms marked for deletion; only _RollBack clears it.
    /// </summary>
    public bool _iscut = false;
    /// <summary>
    /// Target farm for the next _FarmCulture call, set through _SetFarm; it must be set before any
    /// kind is planted, since _FarmCulture calls methods on it.
    /// </summary>
    private cFarm _idleFarm;
    //===============================================

    // Use this for initialization
    void Start()
    {
        _Initialization();
    }

    private void _Initialization()
    {
        // The list is split at Length/2. With 6 farms, indices 0–2 form one chain and 3–5 another,
        // and farm 2 is never linked to farm 3; with 7 farms the halves are 0–2 and 3–6.
        for (int i = 0; i < _listfarm.Length/2; i++)
        {
            _listfarm[i]._Init();

            if (i+1 < _listfarm.Length/2)
            {
                _listfarm[i]._SetNextFarm(_listfarm[i+1]);
            }
        }
        // Locking runs as a second pass so that every farm in the half has been initialised and
        // linked before its state is read; a farm still NotOpen locks only its direct successor.
        for (int i = 0; i < _listfarm.Length/2; i++)
        {
            if (_listfarm[i]._state == cFarm._FarmState.NotOpen)
            {
                if (_listfarm[i]._GetNextFarm() != null)
                {
                    _listfarm[i]._GetNextFarm()._FarmLock();
                }
            }
        }

        // The second half is chained the same way and starts fresh, so its first farm has no
        // predecessor from the first half.
        for (int i = _listfarm.Length / 2; i < _listfarm.Length; i++)
        {
            _listfarm[i]._Init();

            if (i + 1 < _listfarm.Length)
            {
                _listfarm[i]._SetNextFarm(_listfarm[i + 1]);
            }
        }
        for (int i = _listfarm.Length / 2; i < _listfarm.Length; i++)
        {
            if (_listfarm[i]._state == cFarm._FarmState.NotOpen)
            {
                if (_listfarm[i]._GetNextFarm() != null)
                {
                    _listfarm[i]._GetNextFarm()._FarmLock();
                }
            }
        }
    }

    public void _PopupBuyCreate(cFarm farm)
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // A tap while a selection mode is active only cancels that mode and opens nothing.
        if (_iscut)
        {
            _RollBack();
            return;
        }

        // A price above the player's balance opens the matching shop popup instead of the buy
        // popup; other currency values skip the balance check.
        switch (farm._money)
        {
            case _eMoney.Momey:
                if (cRoot._GetInst()._totalCoin < farm._needMoney)
                {
                    cManagerMainScene._GetInst()._shopManager._CreatePopupGoGold(transform);
                    return;
                }
                break;
            case _eMoney.Ruby:
                if (cRoot._GetInst()._totalRuby < farm._needMoney)
                {
                    cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(transform);
                    return;
                }
                break;
            default:
                break;
        }

        GameObject popup = Instantiate(_popupbuy, transform);
        // Each popup is pushed on the shared back-key stack; the popups' _Close methods pop and
        // destroy the top entry.
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupFarmBuy>()._Init(farm);
    }

    public void _PopupCultureCreate(cKind kind)
    {
        _RollBack();
        GameObject popup = Instantiate(_popupCulture, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        // The popup shows the kind's in-memory count.
        popup.GetComponent<cFarmPopupCulture>()._Init(kind._number, kind._GetCount());
    }

    public GameObject _PopupGift()
    {
        return Instantiate(_popupGift, transform);
    }

    public GameObject _PopupCompletion(cFarm farm)
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupCompletion, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        // The culture's piece count picks which kind's info is shown: 10 LowClass, 20 MiddleClass,
        // 50 UpperClass, 100 Special, matching the values the cCulture subclasses set. The owned
        // count is read from PlayerPrefs with the same key format cKind uses, and a missing value
        // shows as 0. The completion prefab therefore carries a cFarmPopupCulture component as
        // well as cPopupCompletion.
        if (farm._GetCulture()._GetPices() == 10)
        {
            string key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.LowClass.ToString());
            string data = PlayerPrefs.GetString(key);
            int count = 0;
            if (data != string.Empty)
            {
                count = int.Parse(data);
            }
            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.LowClass, count);
        }
        else if (farm._GetCulture()._GetPices() == 20)
        {
            string key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.MiddleClass.ToString());
            string data = PlayerPrefs.GetString(key);
            int count = 0;
            if (data != string.Empty)
            {
                count = int.Parse(data);
            }
            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.MiddleClass, count);
        }
        else if (farm._GetCulture()._GetPices() == 50)
        {
            string key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.UpperClass.ToString());
            string data = PlayerPrefs.GetString(key);
            int count = 0;
            if (data != string.Empty)
            {
                count = int.Parse(data);
            }
            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.UpperClass, count);
        }
        else if (farm._GetCulture()._GetPices() == 100)
        {
            string key = string.Format("{0}{1}", _eDateKey.Kind, cKind._eKindNumber.Special.ToString());
            string data = PlayerPrefs.GetString(key);
            int count = 0;
            if (data != string.Empty)
            {
                count = int.Parse(data);
            }
            popup.GetComponent<cFarmPopupCulture>()._Init(cKind._eKindNumber.Special, count);
        }

        // The price label is handed to the farm before cPopupCompletion._Init, because _Init
        // parses that label's text as an integer ruby price.
        farm._CompletionInit(popup.GetComponent<cPopupCompletion>()._LabelcompletionMoney);
        popup.GetComponent<cPopupCompletion>()._Init(farm);
        return popup;
    }

    public void _PopupDelete(cFarm farm)
    {
        // Any selection mode is cancelled first, so stale marks are cleared before the delete
        // prompt opens.
        _RollBack();
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupDelete, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupFarmDelete>()._Init(farm);
    }

    public void _CultureSetting()
    {        
        // Only Idle farms change: they become CultureIdle and show their mark. NotOpen, Working
        // and Gifting farms stay as they are.
        for (int i = 0; i < _listfarm.Length; i++)
        {
            switch (_listfarm[i]._state)
            {
                case cFarm._FarmState.NotOpen:
                    break;
                
                case cFarm._FarmState.Working:                    
                    break;

                case cFarm._FarmState.Gifting:                   
                    break;

                case cFarm._FarmState.Idle:
                    _listfarm[i]._state = cFarm._FarmState.CultureIdle;
                    _listfarm[i]._ObjDeletesign.SetActive(true);
                    break;               
            }
        }
        _iscut = true;
    }

    public bool _RollBack()
    {
        // Returns true only when a mode was active, so callers can treat the tap as a cancel;
        // otherwise nothing is touched and false is returned.
        if (_iscut)
        {
            _iscut = false;
            for (int i = 0; i < _listfarm.Length; i++)
            {
                _listfarm[i]._RollBack();
            }
            for (int i = 0; i < _lisfkind.Length; i++)
            {
                _lisfkind[i]._RollBack();
            }
            // Also turns any farms marked Delete back into Working.
            _DeleteReturn();

            return true;
        }
        return false;
    }

    public void _ChoiceKind()
    {
        // Kinds with a count of 0 or less stay unselectable, because cKind._ChoiceTrue returns
        // early for them.
        for (int i = 0; i < _lisfkind.Length; i++)
        {
            _lisfkind[i]._ChoiceTrue();
        }
    }

    public void _SetFarm(cFarm farm)
    {
        _idleFarm = farm;
    }

    public cFarm _GetIdleFarm()
    {
        return _idleFarm;
    }

    public void _FarmCulture(cKind kind)
    {
        // A kind number not listed here sets no culture, yet the kind is still decremented and
        // cultivation is still started.
        switch (kind._number)
        {
            case cKind._eKindNumber.LowClass:
                _GetIdleFarm()._Setting(new cCulture1());
                break;
            case cKind._eKindNumber.MiddleClass:
                _GetIdleFarm()._Setting(new cCulture2());
                break;
            case cKind._eKindNumber.UpperClass:
                _GetIdleFarm()._Setting(new cCulture3());
                break;
            case cKind._eKindNumber.Special:
                _GetIdleFarm()._Setting(new cCulture4());
                break;
            default:
                break;
        }

        // Decrements and saves the kind's stored count, then starts the stored farm; clearing
        // every kind afterwards ends the choice step.
        kind._SubKind();
        _GetIdleFarm()._Start_Cultivation();

        for (int i = 0; i < _lisfkind.Length; i++)
        {
            _lisfkind[i]._RollBack();
        }
    }

    /// <summary>
    /// Uses the same mapping as _FarmCulture and returns a new culture with freshly rolled rewards,
    /// or null for an unlisted number.
    /// </summary>
    public cCulture _CreateCulture(cKind._eKindNumber number)
    {
        switch (number)
        {
            case cKind._eKindNumber.LowClass:
                return new cCulture1();
            case cKind._eKindNumber.MiddleClass:
                return new cCulture2();
            case cKind._eKindNumber.UpperClass:
                return new cCulture3();
            case cKind._eKindNumber.Special:
                return new cCulture4();
            default:
                return null;                
        }
    }
    //===========================================
    public class cProbabilityInventroy
    {
        /// <summary>
        /// Filled by each subclass constructor; the base constructor leaves it null.
        /// </summary>
        protected _eMushRoomNUMBER[] _numberList;

        public cProbabilityInventroy()
        {

        }

        /// <summary>
        /// Picks one entry uniformly. Unity's integer Range excludes the upper bound, so with 10
        /// entries each has a 1 in 10 chance.
        /// </summary>
        public _eMushRoomNUMBER _GetReward()
        {
            return _numberList[UnityEngine.Random.Range(0, _numberList.Length)];
        }
    }

    private class cNormalInventroy : cProbabilityInventroy
    {
        public cNormalInventroy()
        {
            _numberList = new _eMushRoomNUMBER[]
            {
                _eMushRoomNUMBER.Head,   _eMushRoomNUMBER.Coin,
                _eMushRoomNUMBER.Wind,   _eMushRoomNUMBER.Droplet, //4
                _eMushRoomNUMBER.Pipe,   _eMushRoomNUMBER.Spiky,
                _eMushRoomNUMBER.Spin,   _eMushRoomNUMBER.Sticky,
                _eMushRoomNUMBER.Bomb,   _eMushRoomNUMBER.Fan
            };
        }
    }

    private class cRareInventroy : cProbabilityInventroy
    {
        public cRareInventroy()
        {
            _numberList = new _eMushRoomNUMBER[]
            {
                _eMushRoomNUMBER.Lightning,   _eMushRoomNUMBER.Cannon,
                _eMushRoomNUMBER.Poison,   _eMushRoomNUMBER.Flamethrower, // 4
                _eMushRoomNUMBER.Boomerang //1
            };
        }
    }

    private class cUniqueInventroy : cProbabilityInventroy
    {
        public cUniqueInventroy()
        {
            _numberList = new _eMushRoomNUMBER[]
            {
                _eMushRoomNUMBER.HeadCoin,   _eMushRoomNUMBER.WindSpiky,
                _eMushRoomNUMBER.Lightnings // 3
            };
        }
    }

    /// <summary>
    /// Base of the four culture grades. Each subclass sets the grow time in seconds and the piece
    /// count, then calls _ListCreate in its constructor, so the reward pools are rolled once, when
    /// the culture is created.
    /// </summary>
    public abstract class cCulture
    {
        protected int _growsecondtime;
        protected int _pices;
        protected cProbabilityInventroy[] _gift;

        public abstract void _ListCreate();

        protected cProbabilityInventroy _cProbabilityInventroyCreate()
        {
            // random runs from 0 to 99: values 0–78 give a normal pool (79%), 79–98 a rare pool
            // (20%) and 99 a unique pool (1%).
            int random = UnityEngine.Random.Range(0, 100);

            if (0 <= random && random < 79)
                return new cNormalInventroy();
            else if (79 <= random && random < 99)
                return new cRareInventroy();

            else if (99 <= random && random < 100)
                return new cUniqueInventroy();

            return null;
        }

        public int _GetPices()
        {
            return _pices;
        }

        public int _GetGrowTime()
        {
            return _growsecondtime;
        }

        public cProbabilityInventroy[] _GetList()
        {
            return _gift;
        }
    }

    private class cCulture1 : cCulture
    {
        public cCulture1()
        {
            _growsecondtime = 3600;                //1시간
            _pices = 10;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            // One randomly rolled pool; the higher grades add more slots.
            _gift = new cProbabilityInventroy[]
            {
                _cProbabilityInventroyCreate()
            };
        }
    }

    private class cCulture2 : cCulture
    {
        public cCulture2()
        {
            _growsecondtime = 18000;        //5시간
            _pices = 20;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            _gift = new cProbabilityInventroy[]
            {
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate(),
            };
        }
    }

    private class cCulture3 : cCulture
    {
        public cCulture3()
        {
            _growsecondtime = 43200;            //12시간
            _pices = 50;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            _gift = new cProbabilityInventroy[]
            {
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate(),
            };
        }
    }

    private class cCulture4 : cCulture
    {
        public cCulture4()
        {
            _growsecondtime = 86400;        //24시간
            _pices = 100;
            _ListCreate();
        }

        public override void _ListCreate()
        {
            // Two rolled pools plus one pool that is always unique.
            _gift = new cProbabilityInventroy[]
            {
                _cProbabilityInventroyCreate(),
                _cProbabilityInventroyCreate(),
                new cUniqueInventroy()
            };
        }
    }

    //=======================================
    public void _Delete()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Acts as a toggle: a call made while any mode is active cancels it through _RollBack.
        if (_iscut)
        {
            _RollBack();
            return;
        }

        _iscut = true;

        // Only Working farms are marked Delete and show their mark; _DeleteReturn reverses exactly
        // this change.
        for (int i = 0; i < _listfarm.Length; i++)
        {
            switch (_listfarm[i]._state)
            {
                case cFarm._FarmState.Working:
                    _listfarm[i]._state = cFarm._FarmState.Delete;
                    _listfarm[i]._ObjDeletesign.SetActive(true);
                    break;
                default:
                    break;
            }
        }
    }

    public void _DeleteReturn()
    {
        for (int i = 0; i < _listfarm.Length; i++)
        {
            switch (_listfarm[i]._state)
            {
                case cFarm._FarmState.Delete:
                    _listfarm[i]._state = cFarm._FarmState.Working;
                    _listfarm[i]._ObjDeletesign.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }
}
