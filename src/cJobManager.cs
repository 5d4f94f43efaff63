/*
 * Holds the job definitions and the popups that job slots use. Each job number maps to a fresh
 * cJobInformation subclass holding its duration, hourly pay, pay addition, designated mushroom and
 * random reward rolls. A room click opens the card-deck popup and remembers the room in _room;
 * _CardSelected later fills that room and pops the top popup. A stop click remembers the job in
 * _job and opens the stop popup, whose answer reaches _StopJob. Start adds the job-button mark
 * when the character data flags a new job and no mark exists yet.
 */
using UnityEngine;

public class cJobManager : MonoBehaviour
{
    #region 스크립트
    public enum _eJobNumber
    {
        Part1,
        Part2,
        Part3,
    }
    public enum _eJobState
    {
        Open_False,
        Open_True,
        Work_False,
        Work_True,
        Completion,
    }

    //일해서 돈벌기
    public delegate bool _BattleGoJob();

    public delegate bool _JobStop();

    //일꾼선택
    public delegate bool _Selected();

    /// <summary>
    /// Six hours at 200 an hour gives the 1200 total; with the 200 addition, 400 an hour gives the
    /// 2400 upgraded total.
    /// </summary>
    private class cJob1 : cJobInformation
    {
        public cJob1() { _Init(); }
        protected override void _Init()
        {
            _needsecondtime = 21600;
            _paytime = 200;
            _payaddition = 200;
            _designateMushroom = _eMushRoomNUMBER.Pipe;
            _GetCreateSeed();
        }
        public override int _GetCreateForce()
        {
            // Unity's integer Range excludes the upper bound, so this yields 2 or 3.
            return Random.Range(2, 4);
        }
        public override cKind._eKindNumber _GetCreateSeed()
        {
            // This draws 0 to 100: 80 of the 101 values give LowClass and the other 21 give
            // MiddleClass.
            int seed = Random.Range(0, 101);
            if (seed >= 0 && seed < 80)
                return cKind._eKindNumber.LowClass;
            else
                return cKind._eKindNumber.MiddleClass;
        }

        public override int _GetTotalPay()
        {
            return 1200;
        }

        public override int _GetUpGreadTotalPay()
        {
            return 2400;
        }
    }
    /// <summary>
    /// Eight hours at 350 gives 2800; at 550 with the addition it gives 4400.
    /// </summary>
    private class cJob2 : cJobInformation
    {
        public cJob2() { _Init(); }
        protected override void _Init()
        {
            _needsecondtime = 28800;
            _paytime = 350;
            _payaddition = 200;
            _designateMushroom = _eMushRoomNUMBER.Droplet;
            _GetCreateSeed();
        }
        public override int _GetCreateForce()
        {
            // Yields 4, 5 or 6.
            return Random.Range(4, 7);
        }
        public override cKind._eKindNumber _GetCreateSeed()
        {
            // Of the 101 values, 77 give LowClass, 20 give MiddleClass and 4 give UpperClass.
            int seed = Random.Range(0, 101);
            if (seed >= 0 && seed < 77)
                return cKind._eKindNumber.LowClass;
            else if (seed >= 77 && seed < 97)
                return cKind._eKindNumber.MiddleClass;
            else
                return cKind._eKindNumber.UpperClass;
        }

        public override int _GetTotalPay()
        {
            return 2800;
        }
        public override int _GetUpGreadTotalPay()
        {
            return 4400;
        }
    }
    /// <summary>
    /// Ten hours at 400 gives 4000; at 600 with the addition it gives 6000.
    /// </summary>
    private class cJob3 : cJobInformation
    {
        public cJob3() { _Init(); }
        protected override void _Init()
        {
            _needsecondtime = 36000;
            _paytime = 400;
            _payaddition = 200;
            _designateMushroom = _eMushRoomNUMBER.Wind;
        }
        public override int _GetCreateForce()
        {
            return Random.Range(7, 10);
        }
        public override cKind._eKindNumber _GetCreateSeed()
        {
            // Of the 101 values, 62 give LowClass, 32 give MiddleClass, 5 give UpperClass and 2
            // (the draws 99 and 100) give Special.
            int seed = Random.Range(0, 101);
            if (seed >= 0 && seed < 62)
                return cKind._eKindNumber.LowClass;
            else if (seed >= 62 && seed < 94)
                return cKind._eKindNumber.MiddleClass;
            else if (seed >= 94 && seed < 99)
                return cKind._eKindNumber.UpperClass;
            else
                return cKind._eKindNumber.Special;
        }

        public override int _GetTotalPay()
        {
            return 4000;
        }
        public override int _GetUpGreadTotalPay()
        {
            return 6000;
        }
    }
    #endregion

    public UIScrollView _scrollView;
    public cPopupJobCardDeck _popupCardDeck;
    public GameObject _popupCompletion;
    public GameObject _popupStop;
    [HideInInspector]
    public cJobRoom _room;

    cJob _job;

    void Start()
    {
        _NewExcInit();
    }

    void _NewExcInit()
    {
        // The flag is cleared after the mark is added, so the mark is added only once per flag.
        if (!cCharacterInfoManager._GetInst()._isNewJob) return;
        if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Job)) return;
        cManagerMainScene.cExclamation ex = new cManagerMainScene.cExclamation();
        ex._place = _eScenePlace.Job;
        ex._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place].transform;
        ex._GetObj().transform.localScale = new Vector3(50, 50, 1);
        Vector3 objpos = Vector2.zero;
        if (cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place]._onObj.activeSelf)
        {
            objpos = cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place]._onObj.GetComponent<UISprite>().localSize / 9 * 3;
            objpos.x *= -1;
            ex._GetObj().transform.localPosition = objpos;
        }
        else
        {
            objpos = cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place]._offObj.GetComponent<UISprite>().localSize / 9 * 3;
            objpos.x *= -1;
            ex._GetObj().transform.localPosition = objpos;
        }
        cManagerMainScene._GetInst()._AddExclamation(ex);
        cCharacterInfoManager._GetInst()._isNewJob=false;
    } 

    /// <summary>
    /// Each call builds a new object, so slots never share one; an unknown number returns null.
    /// </summary>
    public cJobInformation _GetCreateJobInformation(_eJobNumber number)
    {
        switch (number)
        {
            case _eJobNumber.Part1:
                return new cJob1();

            case _eJobNumber.Part2:
                return new cJob2();

            case _eJobNumber.Part3:
                return new cJob3();
        }
        return null;
    }

    public void _PopupCreateCardDeck(cJobRoom room)
    {
        _room = room;
        // The popup is pushed on the shared back-key stack so that _CardSelected can pop it later.
        GameObject popup = Instantiate(_popupCardDeck.gameObject, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);

        cPopupJobCardDeck cardDeck = popup.GetComponent<cPopupJobCardDeck>();
        cardDeck._Init();
    }

    public void _CardSelected(_Selected dSelected, cMushRoom mushroom)
    {

        // The selector decides whether the mushroom goes into the remembered room; the top popup
        // is popped and destroyed either way.
        if (dSelected.Invoke())
        {
            _room._SetRoom(mushroom);
        }

        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
        
    }

    public void _PopupCreateJobStop(cJob job)
    {
        GameObject popup = Instantiate(_popupStop.gameObject, transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
        _job = job;
    }

    public void _StopJob(_JobStop dstop)
    {
        // Only a true answer stops the remembered job; the top popup is popped either way.
        if (dstop.Invoke())
        {
            _job._Stop();
        }

        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());

    }

    #region StopClass
    /// <summary>
    /// Base for the job definitions. Subclasses set the protected fields in _Init, which their
    /// constructors call.
    /// </summary>
    public abstract class cJobInformation
    {
        protected int _needsecondtime;
        protected int _paytime;
        protected _eMushRoomNUMBER _designateMushroom;
        protected int _payaddition;
        protected abstract void _Init();
        public int _Getneedsecondtime()
        {
            return _needsecondtime;
        }
        public int _GetPayTime()
        {
            return _paytime;
        }
        public int _Getpayaddition()
        {
            return _payaddition;
        }
        public _eMushRoomNUMBER _GetMushroomNumber()
        {
            return _designateMushroom;
        }

        public abstract int _GetCreateForce();
        public abstract cKind._eKindNumber _GetCreateSeed();

        public abstract int _GetUpGreadTotalPay();
        public abstract int _GetTotalPay();
    }
    #endregion
}
