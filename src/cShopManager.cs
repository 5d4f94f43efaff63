/*
 * Runs the shop screen: a saved life-upgrade ladder, daily rooms on a two-day timer, a pick count
 * that refills at 06:00, one-time packs and store buttons. _Start must run once before anything
 * else, because it builds the life table and the cManagerMainScene labels that _LifeInitialization
 * and the upgrade flow read. Progress is kept in PlayerPrefs as strings under _eDateKey names, and
 * deadlines are computed on UTC shifted by nine hours. Coin and ruby changes go through cRoot as
 * signed amounts, negative for spending. Each popup this class creates is pushed onto the
 * cPopupAndBackKey stack.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;

public class cShopManager : MonoBehaviour
{
    /// <summary>
    /// Pairs a level's life value with the coin cost of reaching that level, each held in its own
    /// read-only struct.
    /// </summary>
    private class cLife
    {
        private slifeValue _lifevalue;
        private slifeUpgread _lifeUpgread;

        public cLife(slifeValue life, slifeUpgread upgread)
        {
            _lifevalue = life;
            _lifeUpgread = upgread;
        }

        public int _GetLifeValue() { return _lifevalue._GetLifeValue(); }

        public int _GetLifeUpGread() { return _lifeUpgread._GetLifeUpgread(); }

        public struct slifeValue
        {
            private int _value;

            public slifeValue(int value)
            {
                _value = value;
            }

            public int _GetLifeValue() { return _value; }
        }

        public struct slifeUpgread
        {
            private int _value;

            public slifeUpgread(int value)
            {
                _value = value;
            }

            public int _GetLifeUpgread() { return _value; }
        }
    }

    public GameObject _popupPick;
    public GameObject _popupDailyBuy;

    public GameObject _popupLifeUpgread;

    public GameObject _popupGoRuby;
    public GameObject _popupGoGold;
    public GameObject _popupBuyGold;
    public GameObject _popupBuyKind;

    public GameObject _popupFail;
    public GameObject _popupComplate;
    public GameObject _popupRewardRuby;

    public UIScrollView _scrollview;

    public Transform _TransformRuby;
    public Transform _TransformGold;

    public UILabel _labelLifeUpGread;
    public UILabel _labelLifeLevel;
    public UILabel _labelLifeValue1;
    public UILabel _labelLifeValue2;
    public UILabel _labelLifeValueAdd;

    /// <summary>
    /// Upgrade ladder indexed by life level. Entry i's cost is what _LifeUpGread charges to move
    /// from level i-1 to level i, so the 0 cost at index 0 is never paid.
    /// </summary>
    private cLife[] _lifelist;

    /// <summary>
    /// Current index into _lifelist, saved under _eDateKey.LifeKey and shown to the player as index
    /// + 1, so LV.1 to LV.11.
    /// </summary>
    private int _lifelavel;

    public bool _iscut;

    /// <summary>
    /// Label registered with cManagerMainScene for the next upgrade's coin cost; it is set to -1
    /// once the ladder is at its top.
    /// </summary>
    private cManagerMainScene.cLabel _lifeLabel;
    /// <summary>
    /// Ruby label for the daily reset, using the same 50 ruby that _Button_DailyReset charges.
    /// </summary>
    private cManagerMainScene.cLabel _dailyLabel;

    public cShopDailyRoom[] _listdailyroom;

    public UILabel _labeldailyTime;
    public UILabel _labeldailyValue;

    public cPurchasing _purchasing;

    //TimeSpan
    private TimeSpan _timeCount = new TimeSpan(1, 0, 0);
    /// <summary>
    /// One-second step that _IDailyTime subtracts from _timeCount on each tick; _timeCount's
    /// one-hour starting value is replaced by _DailytimeProcess during _Start.
    /// </summary>
    private TimeSpan _constSeconds = new TimeSpan(0, 0, 1);

    /// <summary>
    /// Picks left, saved as text under _eDateKey.PickCount and refilled to 3 once the 06:00
    /// deadline has passed.
    /// </summary>
    public int _pickcount;

    public Animator _pickAni;

    public GameObject _Life_Upgread_False;
    public GameObject _Life_Upgread_True;

    public void _Start()
    {
        // Life rises by 20 per level, from 50 to 250. From level 0 an upgrade costs entry 1's 2000
        // coin and raises life from 50 to 70; at index 10 there is no next entry and the labels
        // show MAX.
        _lifelist = new cLife[] {
            new cLife(new cLife.slifeValue(50), new cLife.slifeUpgread(0)),
            new cLife(new cLife.slifeValue(70), new cLife.slifeUpgread(2000)),
            new cLife(new cLife.slifeValue(90), new cLife.slifeUpgread(5000)),
            new cLife(new cLife.slifeValue(110), new cLife.slifeUpgread(9000)),
            new cLife(new cLife.slifeValue(130), new cLife.slifeUpgread(15000)),
            new cLife(new cLife.slifeValue(150), new cLife.slifeUpgread(23000)),
            new cLife(new cLife.slifeValue(170), new cLife.slifeUpgread(33000)),
            new cLife(new cLife.slifeValue(190), new cLife.slifeUpgread(45000)),
            new cLife(new cLife.slifeValue(210), new cLife.slifeUpgread(59000)),
            new cLife(new cLife.slifeValue(230), new cLife.slifeUpgread(75000)),
            new cLife(new cLife.slifeValue(250), new cLife.slifeUpgread(93000)),
        };
        // _lifelavel still holds its default here, so the label starts with entry 0's cost.
        // _LifeInitialization then loads the saved level and sets the real cost, and it needs
        // _lifeLabel to exist, which fixes this order.
        _lifeLabel = new cManagerMainScene.cLabel(_lifelist[_lifelavel]._GetLifeUpGread(), _eMoney.Momey, new cManagerMainScene.cButtons(ref _Life_Upgread_False, ref _Life_Upgread_True));
        cManagerMainScene._GetInst()._AddLabel(_lifeLabel);

        _LifeInitialization();

        _dailyLabel = new cManagerMainScene.cLabel(50, _eMoney.Ruby, null);
        cManagerMainScene._GetInst()._AddLabel(_dailyLabel);

        // Rooms are started first because StartCoroutine runs _IDailyTime up to its first yield at
        // once, and a deadline that has already passed resets the rooms on that first step.
        for (int i = 0; i < _listdailyroom.Length; i++)
        {
            _listdailyroom[i]._Start();
        }

        // Sets _timeCount before the coroutine starts counting it down.
        _DailytimeProcess();
        StartCoroutine(_IDailyTime());
                

        _InitPickTimeDate();

        // Each pack loads its own bought flag here, and the pack buttons below check that flag.
        for (int i = 0; i < _Packs.Length; i++)
        {
            _Packs[i]._InitPick();
        }
    }

    /// <summary>
    /// Refills picks to 3 once _IsAtMidNight reports that the 06:00 deadline has passed, otherwise
    /// loads the saved count, then flags the Shop button as _InitPickTimeDate does.
    /// </summary>
    private void _PickInit()
    {
        bool isreset = cManagerMainScene._GetInst()._shopManager._IsAtMidNight();

        string date = _eDateKey.PickCount.ToString();

        var savedDate = PlayerPrefs.GetString(date);

        // On a reset the count is rewritten and read again, so the empty check below parses "3"
        // and not the earlier value.
        if (isreset)
        {
            PlayerPrefs.SetString(date, "3");
            savedDate = PlayerPrefs.GetString(date);
            _pickcount = 3;
        }
        if (savedDate == string.Empty)
        {
            PlayerPrefs.SetString(date, "3");
            _pickcount = 3;
        }
        else
        {
            _pickcount = int.Parse(savedDate);
        }

        // A positive count fires the animator trigger. The marker is added only when
        // cManagerMainScene holds no Shop exclamation yet; otherwise the method returns.
        if (_pickcount > 0)
        {
            _pickAni.SetTrigger("_ison");

            if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Shop))
                return;

           var exclamation = new cManagerMainScene.cExclamation();
            exclamation._place = _eScenePlace.Shop;
            // The marker is parented to the Shop entry of the bottom button list, which is indexed
            // by the _eScenePlace value.
            exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place].transform;
            exclamation._GetObj().transform.localScale = new Vector3(50, 50, 1);

            Vector3 pos = Vector2.zero;

            if (cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.activeSelf == true)
            {
                // The offset is one third of the visible sprite's size, mirrored to the left: a 90
                // by 60 sprite gives (-30, 20, 0). The on or off sprite is measured, whichever is
                // active.
                pos = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.GetComponent<UISprite>().localSize / 9 * 3;
                pos.x *= -1;
                exclamation._GetObj().transform.localPosition = pos;
            }
            else
            {
                pos = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._offObj.GetComponent<UISprite>().localSize / 9 * 3;
                pos.x *= -1;
                exclamation._GetObj().transform.localPosition = pos;
            }
            cManagerMainScene._GetInst()._AddExclamation(exclamation);
        }
    }

    public void _CreatePopupPick()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupPick, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }

    public void _CreatePopupGoGold(Transform trans)
    {
        GameObject popup = Instantiate(_popupGoGold, trans);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }

    public void _CreatePopupGoRuby(Transform trans)
    {
        GameObject popup = Instantiate(_popupGoRuby, trans);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }

    public void _CreatePopupLife()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // At the top level the button only plays its sound.
        if (_lifelavel + 1 >= _lifelist.Length)
        {
            return;
        }
        // The cost checked is the next level's entry; with too few coins the gold shortage popup
        // opens in its place.
        if (cRoot._GetInst()._totalCoin < _lifelist[_lifelavel + 1]._GetLifeUpGread())
        {
            _CreatePopupGoGold(transform);
            return;
        }
        var popup = Instantiate(_popupLifeUpgread, transform);
        // The popup receives the label texts as they are currently shown, so _LifeInitialization
        // must already have filled them.
        popup.GetComponent<cPopupShopLifeUpGread>()._Initialization(_labelLifeLevel.text, _labelLifeValue1.text, _labelLifeValue2.text, _labelLifeValueAdd.text, _labelLifeUpGread.text);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }

    public void _LifeUpGread()
    {
        // The guard keeps the index inside the table; at the top only the labels are refreshed.
        if (_lifelavel + 1 < _lifelist.Length)
        {
            _lifelavel++;
            string date = string.Format("{0}", _eDateKey.LifeKey.ToString());
            // The level is saved before coins are taken, and the charge is the new index's cost:
            // going from level 1 to 2 costs 5000.
            PlayerPrefs.SetString(date, _lifelavel.ToString());
            cRoot._GetInst()._SetCoin(-(_lifelist[_lifelavel]._GetLifeUpGread()));
        }

        // Rereads the level just saved, refreshes the labels and hands the new life value to
        // cRoot.
        _LifeInitialization();
    }

    private void _LifeInitialization()
    {
        string date = string.Format("{0}", _eDateKey.LifeKey.ToString());

        var savedDate = PlayerPrefs.GetString(date);

        // With no saved key the player starts at level 0.
        if (savedDate == string.Empty)
        {
            _lifelavel = 0;
        }
        else
        {
            _lifelavel = int.Parse(savedDate);
        }

        _labelLifeLevel.text = string.Format("{0}{1}", "생명력 LV.", (_lifelavel + 1).ToString());

        // At the last level both value labels show the same life, the needed gold becomes -1, and
        // only this branch calls _Update on the label.
        if(_lifelavel + 1 >= _lifelist.Length)
        {
            _labelLifeUpGread.text = string.Format("{0}", "MAX");
            _lifeLabel._SetNeedGold(-1);
            _lifeLabel._Update();
            _labelLifeValue1.text = _lifelist[_lifelavel]._GetLifeValue().ToString();
            _labelLifeValue2.text = _lifelist[_lifelavel]._GetLifeValue().ToString();
            _labelLifeValueAdd.text = string.Format("{0}", "(MAX)");
        }
        else
        {
            // Shows the next step's gain: at level 3 it reads "(+20)", from 110 to 130.
            _labelLifeValueAdd.text = string.Format("{0}{1}{2}", "(+", (_lifelist[_lifelavel + 1]._GetLifeValue() - _lifelist[_lifelavel]._GetLifeValue()).ToString(), ")");
            _labelLifeUpGread.text = _lifelist[_lifelavel + 1]._GetLifeUpGread().ToString();
            _lifeLabel._SetNeedGold(_lifelist[_lifelavel + 1]._GetLifeUpGread());
            _labelLifeValue1.text = _lifelist[_lifelavel]._GetLifeValue().ToString();
            _labelLifeValue2.text = _lifelist[_lifelavel + 1]._GetLifeValue().ToString();
        }

        // cRoot's life is set to the value of the level just loaded.
        cRoot._GetInst()._SetLife(_lifelist[_lifelavel]._GetLifeValue());
    }

    public void _AddAbsRuby()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // If no ad is loaded it only requests one, and the player must press again.
        cRoot._GetInst()._GetAbsManager()._ShowVideo(new cRoot.cAbsManager.cRewardRuby());
    }

    /// <summary>
    /// The reward, fail and complete popups are centred on the shop with a zero local position
    /// before they are pushed.
    /// </summary>
    public void _PopupRewardRuby()
    {
        GameObject popup = Instantiate(_popupRewardRuby, transform);
        popup.transform.localPosition = Vector2.zero;
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }

    public void _PopupFail()
    {
        GameObject popup = Instantiate(_popupFail, transform);
        popup.transform.localPosition = Vector2.zero;
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);

    }

    public void _PopupComPlate()
    {
        GameObject popup = Instantiate(_popupComplate, transform);
        popup.transform.localPosition = Vector2.zero;
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }

    /// <summary>
    /// The three kind buttons share one popup prefab and differ only in the number and cKind class
    /// passed to _Init, which runs after the push.
    /// </summary>
    public void _Button_1()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupBuyKind, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupShopBuyKind>()._Init(1000, cKind._eKindNumber.LowClass);
    }

    public void _Button_12()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupBuyKind, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupShopBuyKind>()._Init(3000, cKind._eKindNumber.MiddleClass);
    }

    public void _Button_123()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupBuyKind, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupShopBuyKind>()._Init(10000, cKind._eKindNumber.UpperClass);
    }
        
    /// <summary>
    /// Each ruby button hands a fixed store product ID to cPurchasing; this method only starts the
    /// purchase.
    /// </summary>
    public void _Button_Ruby100()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        _purchasing.BuyProductID("supermushroom_ruby_100");
    }

    public void _Button_Ruby525()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        _purchasing.BuyProductID("supermushroom_ruby_525");
    }

    public void _Button_Ruby1100()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        _purchasing.BuyProductID("supermushroom_ruby_1100");
    }

    public void _Button_Ruby6000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        _purchasing.BuyProductID("supermushroom_ruby_6000");
    }

    public void _Button_Ruby12500()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        _purchasing.BuyProductID("supermushroom_ruby_12500");
    }

    /// <summary>
    /// A pack purchase starts only while its pack is unbought. Entries 0, 1 and 2 of _Packs must
    /// hold the packs these three buttons are meant for.
    /// </summary>
    public void _Button_Pack10000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_Packs[0]._isbuy == false)
            _purchasing.BuyProductID("supermushroom_package_999");
    }

    public void _Button_Pack30000()
    {            
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
            if (_Packs[1]._isbuy == false)
            _purchasing.BuyProductID("supermushroom_package_2999");
        
    }

    public void _Button_Pack50000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_Packs[2]._isbuy == false)
            _purchasing.BuyProductID("supermushroom_package_4999");
    }

    /// <summary>
    /// The gold buttons share one popup and differ only in the pair of numbers passed to _Init.
    /// </summary>
    public void _Button_Gold1000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupBuyGold, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupShopBuyGold>()._Init(50, 1000);
    }

    public void _Button_Gold10000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupBuyGold, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupShopBuyGold>()._Init(450, 10000);
    }

    public void _Button_Gold100000()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        GameObject popup = Instantiate(_popupBuyGold, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        popup.GetComponent<cPopupShopBuyGold>()._Init(4000, 100000);
    }

    /// <summary>
    /// Loads or creates the 06:00 pick deadline, refills picks to 3 once it has passed, then flags
    /// the Shop button while picks remain.
    /// </summary>
    private void _InitPickTimeDate()
    {
        string date = _eDateKey.NowTime.ToString();

        var savedDate = PlayerPrefs.GetString(date);

        // Times are UTC plus nine hours, the same clock that _IsAtMidNight and _DailytimeProcess
        // use.
        DateTime saveDateTime = DateTime.UtcNow.AddHours(9);

        TimeSpan newDate = new TimeSpan(1, 0, 0);

        //pick reset at 06AM
        if (savedDate == string.Empty)
        {
            // Always lands on 06:00 of the next calendar day. At 14:25:30 it adds 16 hours to
            // reach 06:25:30, then drops the minutes and seconds; at 03:10 it adds 27 hours, so
            // the 06:00 of the same day is skipped.
            int hour = 24 - saveDateTime.Hour + 6;
            saveDateTime = saveDateTime.AddHours(hour);
            saveDateTime = saveDateTime.AddMinutes(-saveDateTime.Minute);
            saveDateTime = saveDateTime.AddSeconds(-saveDateTime.Second);

            // Stored in the sortable form, which reads back the same under any culture.
            PlayerPrefs.SetString(date, saveDateTime.ToString("s"));
            var GetDate = DateTime.UtcNow.AddHours(9);

            // Time left until the deadline; it is negative or zero once the deadline has passed.
            newDate = saveDateTime - GetDate;
        }
        else
        {
            DateTime loadDateTime;
            // A time not in the sortable form is read in the device culture's text.
            if (!DateTime.TryParseExact(savedDate, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out loadDateTime))
                loadDateTime = Convert.ToDateTime(savedDate);
            
            var GetDate = DateTime.UtcNow.AddHours(9);

            newDate = loadDateTime - GetDate;
        }

        //pickcount reset
        string datepickcount = _eDateKey.PickCount.ToString();
        // The old count is read before a possible refill, but when it was non-empty the parse
        // below reads the key again and gets "3".
        var getsavedDate = PlayerPrefs.GetString(datepickcount);
        if (newDate.TotalSeconds <= 0)
        {
            PlayerPrefs.SetString(datepickcount, "3");
            _pickcount = 3;
        }


        if (getsavedDate == string.Empty)
        {
            PlayerPrefs.SetString(datepickcount, "3");
            _pickcount = 3;
        }
        else
        {
            // int.Parse throws on text that is not a whole number.
            _pickcount = int.Parse(PlayerPrefs.GetString(datepickcount));
        }

        if (_pickcount > 0)
        {
            _pickAni.SetTrigger("_ison");

            if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Shop))
                return;

            var exclamation = new cManagerMainScene.cExclamation();
            exclamation._place = _eScenePlace.Shop;
            exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place].transform;
            exclamation._GetObj().transform.localScale = new Vector3(50, 50, 1);

            Vector3 pos = Vector2.zero;

            if (cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.activeSelf == true)
            {
                pos = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.GetComponent<UISprite>().localSize / 9 * 3;
                pos.x *= -1;
                exclamation._GetObj().transform.localPosition = pos;
            }
            else
            {
                pos = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._offObj.GetComponent<UISprite>().localSize / 9 * 3;
                pos.x *= -1;
                exclamation._GetObj().transform.localPosition = pos;
            }
            cManagerMainScene._GetInst()._AddExclamation(exclamation);
        }
    }

    /// <summary>
    /// Reports whether the 06:00 deadline saved under NowTime has passed. On the first call it also
    /// writes a new deadline, which then reads as not passed.
    /// </summary>
    public bool _IsAtMidNight()
    {
        string date = _eDateKey.NowTime.ToString();

        var savedDate = PlayerPrefs.GetString(date);

        DateTime saveDateTime = DateTime.UtcNow.AddHours(9);

        TimeSpan newDate = new TimeSpan(1, 0, 0);

        //pick reset at 06AM
        if (savedDate == string.Empty)
        {
            // Same next-day 06:00 arithmetic as in _InitPickTimeDate.
            int hour = 24 - saveDateTime.Hour + 6;
            saveDateTime = saveDateTime.AddHours(hour);
            saveDateTime = saveDateTime.AddMinutes(-saveDateTime.Minute);
            saveDateTime = saveDateTime.AddSeconds(-saveDateTime.Second);

            PlayerPrefs.SetString(date, saveDateTime.ToString("s"));
            var GetDate = DateTime.UtcNow.AddHours(9);

            newDate = saveDateTime - GetDate;
        }
        else
        {
            DateTime loadDateTime;
            if (!DateTime.TryParseExact(savedDate, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out loadDateTime))
                loadDateTime = Convert.ToDateTime(savedDate);

            var GetDate = DateTime.UtcNow.AddHours(9);

            newDate = loadDateTime - GetDate;
        }
        if (newDate.TotalSeconds <= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Needs at least 50 ruby: it resets every daily room and charges 50, and with less it opens
    /// the ruby shortage popup. No click sound is played here.
    /// </summary>
    public void _Button_DailyReset()
    {
        if (cRoot._GetInst()._totalRuby >= 50)
        {
            for (int i = 0; i < _listdailyroom.Length; i++)
            {
                _listdailyroom[i]._Reset();
            }
            cRoot._GetInst()._SetRuby(-50);
        }
        else
        {
            _CreatePopupGoRuby(transform);
        }
    }

    public void _TestBUTTON()
    {
        _timeCount = new TimeSpan(0, 0, 60);
    }

    /// <summary>
    /// Sets _timeCount to the time left until the deadline saved under Daily48Time, creating one
    /// when the key is empty; a deadline that has passed gives zero or less.
    /// </summary>
    private void _DailytimeProcess()
    {
        string date = _eDateKey.Daily48Time.ToString();

        var savedDate = PlayerPrefs.GetString(date);

        DateTime saveDateTime = DateTime.UtcNow.AddHours(9);

        if (savedDate == string.Empty)
        {
            // 06:00 two calendar days ahead: at 14:00 it adds 40 hours.
            int hour = 48 - saveDateTime.Hour + 6;
            saveDateTime = saveDateTime.AddHours(hour);
            saveDateTime = saveDateTime.AddMinutes(-saveDateTime.Minute);
            saveDateTime = saveDateTime.AddSeconds(-saveDateTime.Second);

            PlayerPrefs.SetString(date, saveDateTime.ToString("s"));
            var GetDate = DateTime.UtcNow.AddHours(9);

            _timeCount = saveDateTime - GetDate;
        }
        else
        {
            DateTime loadDateTime;
            if (!DateTime.TryParseExact(savedDate, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out loadDateTime))
                loadDateTime = Convert.ToDateTime(savedDate);
            var GetDate = DateTime.UtcNow.AddHours(9);

            _timeCount = loadDateTime - GetDate;
        }
    }

    /// <summary>
    /// Ticks once a second and subtracts before updating the label, so a 40-hour span shows 39
    /// whole hours after the first tick. Hours are TotalHours, so spans longer than a day are not
    /// split into days.
    /// </summary>
    private IEnumerator _IDailyTime()
    {
        while (_timeCount.TotalSeconds > 0)
        {
            _timeCount = _timeCount.Add(-_constSeconds);
            _labeldailyTime.text = string.Format("{0}{1}{2}{3}{4}{5}{6}", "판매시간 : ", (int)_timeCount.TotalHours, "시", _timeCount.Minutes, "분", _timeCount.Seconds, "초");
            yield return new WaitForSeconds(1.0f);
        }
        // Once the span is spent, clearing the key makes _DailytimeProcess set a fresh deadline
        // two days ahead. The rooms reset and a new coroutine carries on the countdown. A deadline
        // that passed while the game was closed skips the loop and resets at once.
        if (_timeCount.TotalSeconds <= 0)
        {
            string date = _eDateKey.Daily48Time.ToString();

            var savedDate = PlayerPrefs.GetString(date);
            
            PlayerPrefs.SetString(date, string.Empty);
            _DailytimeProcess();

            for (int i = 0; i < _listdailyroom.Length; i++)
            {
                _listdailyroom[i]._Reset();
            }

            StartCoroutine(_IDailyTime());
        }
    }

    /// <summary>
    /// Packs in the order the pack buttons index them; _Start initializes each one.
    /// </summary>
    public cShopPack[] _Packs;
}
