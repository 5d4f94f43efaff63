/*
 * Runs one job slot. Start reads whether the slot is open and whether a run was saved, then
 * resumes that run. Starting a run stores an end time and each room's mushroom number in
 * PlayerPrefs, starts each room's mushroom and runs a once-a-second countdown coroutine. The
 * countdown fills the progress sprite and, at zero, shows the completion object and adds a mark to
 * the job bottom button. Stopping goes through the job manager's confirm popup, which calls back
 * _Stop. Claiming a finished run goes through _ImmedateCommit, which clears the saved time and
 * opens the reward popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cJob : MonoBehaviour
{
    public GameObject _BorderClose;

    public cJobManager._eJobNumber _number;
    cJobManager._eJobState _state;
    cJobManager.cJobInformation _infomation;

    public UILabel _stateLabel;

    public GameObject _idleButton;
    public GameObject _startButton;
    public GameObject _stopButton;

    public UILabel _LabelTime;
    public UISprite _progress;
    /// <summary>
    /// Remaining time of the current run. It is set from the job's required seconds on start or
    /// from the saved end time on resume, and each tick lowers it by _constSeconds.
    /// </summary>
    System.TimeSpan _timeCount= new System.TimeSpan(1, 0, 0);
    System.TimeSpan _constSeconds = new System.TimeSpan(0, 0, 1);

    public List<cJobRoom> _listRoom = new List<cJobRoom>();
    /// <summary>
    /// Set by _UpGreadPay when a room takes the designated mushroom and cleared by _NotUpGreadPay;
    /// _ImmedateCommit uses it to choose the upgraded total.
    /// </summary>
    [HideInInspector]
    public bool _isupgread;

    public GameObject _ObjectCompletion;

    void Start()
    {
        if (_IsitOpen())
        {
            _BorderClose.SetActive(false);
            _state = cJobManager._eJobState.Open_True;
        }
        else
        {
            _BorderClose.SetActive(true);
            _state = cJobManager._eJobState.Open_False;
        }
        // A new information object is built for this slot's number, and all later pay and duration
        // reads go through it.
        _infomation = cManagerMainScene._GetInst()._jobManager._GetCreateJobInformation(_number);
        _stateLabel.text = "시간당 " + _infomation._GetPayTime() + " 골드획득";
        // Integer division gives whole hours; for example, 21600 seconds for Part1 shows 6.
        _LabelTime.text = _infomation._Getneedsecondtime() / 3600+"시간";
        // This call must follow the assignment of _infomation, because resuming reads the required
        // seconds.
        _ReStartWork();
    }

    bool _IsitOpen()
    {
        // For Part1 the key is "JobPart1Open". Any non-empty stored value counts as open, and an
        // empty or missing value counts as closed.
        string key = _eDateKey.Job.ToString() + _number.ToString()+ "Open"; 
        string data = PlayerPrefs.GetString(key);
        if (data != string.Empty)
            return true;
        return false;
    }

    public void _UpGreadPay()
    {
        _stateLabel.text = "시간당 " + (_infomation._GetPayTime() + _infomation._Getpayaddition()) + " 골드획득";
        _isupgread = true;
    }
    public void _NotUpGreadPay()
    {
        _stateLabel.text = "시간당 " + _infomation._GetPayTime() + " 골드획득";
        _isupgread = false;
    }

    public cJobManager.cJobInformation _GetInfomation()
    {
        return _infomation;
    }

    public void _StartWork()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        System.DateTime currentTime = System.DateTime.Now;
        // The end time is stored as an absolute local time in the sortable form, which
        // _ReStartWork reads back the same under any culture.
        System.DateTime stopJobTime = currentTime.Add(new System.TimeSpan(0, 0, _infomation._Getneedsecondtime()));
        // For Part1 this is "JobPart1_Time", the same key that _ReStartWork, _Stop and
        // _ImmedateCommit use.
        string key = _eDateKey.Job.ToString() +_number + "_Time";
        string data = stopJobTime.ToString("s");
        PlayerPrefs.SetString(key, data);

        _timeCount = new System.TimeSpan(0, 0, _infomation._Getneedsecondtime());

        // Each room must already hold a mushroom here; cJobRoom._SetRoom enables the start button
        // only once no room is empty.
        for (int i = 0; i < _listRoom.Count; i++)
        {
            // The key looks like "Part1JobRoom0" for the room with _idx 0. The stored mushroom
            // number is what _ReStartWork uses as an index into the card list.
            string roomkey = _number.ToString() + _eDateKey.JobRoom.ToString() + _listRoom[i]._idx;
            PlayerPrefs.SetString(roomkey, ((int)_listRoom[i]._GetRoom()._number).ToString());

            _listRoom[i]._GetRoom()._StartWork();
        }
        StartCoroutine(_timeProcess());
        _stopButton.SetActive(true);
        _startButton.SetActive(false);
    }
    public void _Idle()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
    }
    public void _ReStartWork()
    {
        // An empty or missing value means no run is in progress, so the buttons are left as they
        // are.
        string data = PlayerPrefs.GetString(_eDateKey.Job.ToString() + _number + "_Time");
        if (data != string.Empty)
        {
            System.DateTime stopJobTime;
            // A time not in the sortable form is read in the device culture's text.
            if (!System.DateTime.TryParseExact(data, "s", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out stopJobTime))
                stopJobTime = System.Convert.ToDateTime(data);
            System.DateTime currentTime = System.DateTime.Now;
            // If the end time has already passed, the span is zero or negative, so _timeProcess
            // skips its loop and shows completion at once.
            _timeCount = stopJobTime - currentTime;
            for (int i = 0; i < _listRoom.Count; i++)
            {
                string roomkey = _number.ToString() + _eDateKey.JobRoom.ToString() + _listRoom[i]._idx;
                string savedcard = PlayerPrefs.GetString(roomkey);
                // Rooms are read in list order, and restoring stops at the first room with no
                // saved number.
                if (savedcard == string.Empty) break;
                int cardnumber = int.Parse(savedcard);
                GameObject card = Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[cardnumber].gameObject);
                _listRoom[i]._SetRoom(card.GetComponent<cMushRoom>());
                _listRoom[i]._GetRoom()._StartWork();
            }
            StartCoroutine(_timeProcess());
            _idleButton.SetActive(false);
            _stopButton.SetActive(true);
            _startButton.SetActive(false);
        }
    }
    public void _StopWork()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._jobManager._PopupCreateJobStop(this);
    }
    public void _Stop()
    {
        string key = _eDateKey.Job.ToString() + _number + "_Time";
        // Clearing the saved end time keeps the next Start from resuming this run.
        PlayerPrefs.SetString(key, string.Empty);
        StopAllCoroutines();
        _stopButton.SetActive(false);
        _startButton.SetActive(false);
        _idleButton.SetActive(true);
        _LabelTime.text = (_infomation._Getneedsecondtime() / 3600).ToString()+"시간";
        _progress.fillAmount = 0;
        for (int i = 0; i < _listRoom.Count; i++)
        {
            _listRoom[i]._GetRoom()._JobStopWork();
        }
        _NotUpGreadPay();
    }
    IEnumerator _timeProcess()
    {
        while (_timeCount.TotalSeconds > 0)
        {
            _timeCount = _timeCount.Add(-_constSeconds);

            // The label format depends on the remaining time: seconds only under a minute, minutes
            // and seconds under an hour, otherwise hours, minutes and seconds.
            if (_timeCount.TotalSeconds < 60)
                _LabelTime.text = _timeCount.Seconds + "초";
            else if (_timeCount.TotalSeconds < 3600)
                _LabelTime.text = _timeCount.Minutes+"분"+ _timeCount.Seconds+"초";
            else
                _LabelTime.text = _timeCount.Hours+"시"+ _timeCount.Minutes + "분" + _timeCount.Seconds + "초";

            // Fraction done; for example, 5400 of 21600 seconds left gives 1 - 0.25 = 0.75.
            _progress.fillAmount = 1- (float)(_timeCount.TotalSeconds/_infomation._Getneedsecondtime());
            yield return new WaitForSeconds(1);
        }
        // This coroutine still runs on to its next yield, so the sign and the mark below do come.
        StopAllCoroutines();
        _ObjectCompletion.SetActive(true);

        if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Job))
            yield return null;

        cManagerMainScene.cExclamation ex = new cManagerMainScene.cExclamation();
        ex._place = _eScenePlace.Job;
        ex._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)ex._place].transform;
        ex._GetObj().transform.localScale = new Vector3(50, 50, 1);
        Vector3 objpos = Vector2.zero;
        // The mark sits at a third of the visible button sprite's size with x mirrored; for
        // example, a 90 by 60 sprite gives (-30, 20).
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
    }
    public void _ImmedateCommit()
    {
        cRoot._GetInst()._listAch[8]._AddCount();
        string key = _eDateKey.Job.ToString() + _number + "_Time";
        PlayerPrefs.SetString(key, string.Empty);
        _ObjectCompletion.SetActive(false);
        _stopButton.SetActive(false);
        // The rooms keep their mushrooms and go back to waiting, so the start button is offered
        // again directly.
        _startButton.SetActive(true);
        _progress.fillAmount = 0;
        _LabelTime.text = (_infomation._Getneedsecondtime() / 3600).ToString() + "시간";
        for (int i = 0; i < _listRoom.Count; i++)
        {
            _listRoom[i]._GetRoom()._JobWaitWork();
        }
        GameObject popup = Instantiate(cManagerMainScene._GetInst()._jobManager._popupCompletion, cManagerMainScene._GetInst()._jobManager.transform);
        int gold = 0;
        // The upgraded total applies when a room held the designated mushroom; for example, Part1
        // pays 2400 instead of 1200.
        if (_isupgread)
            gold = _infomation._GetUpGreadTotalPay();
        else
            gold = _infomation._GetTotalPay();
        popup.GetComponent<cPopupJobCompletion>()._Init(gold, _infomation._GetCreateForce(),_infomation._GetCreateSeed());
    }
}
