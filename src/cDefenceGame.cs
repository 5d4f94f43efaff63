using System;
using UnityEngine;

/// <summary>
/// The balloon mini game of scene 5: a 3 minute round in which air bacteria (balloons) rise and
/// the defence ball bursts them. The round ends when the defence ball leaves the field
/// (cDefenceBallOut) or the 3 minutes are up, with the clear level and reward of cBallGame.
/// </summary>
public class cDefenceGame : MonoBehaviour
{
    public static cDefenceGame _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cDefenceGame)) as cDefenceGame;
        }
        return _inst;
    }

    public int _clearLavel;
    public cDefenceGameUI _ui;

    //풍선 세균 프리팹 (air_1 ~ air_3) 과 나오는 간격(초), 나오는 높이
    public GameObject[] _airList;
    public float _airTime = 2f;
    public float _startY = -6f;
    public float _speed = 2f;

    private float _time;
    private float _nextAir;
    private bool _isStart;
    private bool _isEnd;

    void Update()
    {
        if (!_isStart || _isEnd)
            return;

        _time += Time.deltaTime;
        if (_time >= _nextAir)
        {
            _nextAir += _airTime;
            _CreateAir();
        }

        _ui._ProgressBar(_Remain());
        if (_Remain().TotalSeconds <= 0)
        {
            _EndGame();
        }
    }

    public void _Start()
    {
        _time = 0f;
        _nextAir = 0f;
        _isStart = true;
        _isEnd = false;
    }

    public void _EndGame()
    {
        if (_isEnd)
            return;
        _isEnd = true;

        _ui._ProgressBar(_Remain());
        _ui._EndTime(_Remain());
        cBallGame._Reward(_clearLavel, 7);
        _ui._Clear.SetActive(true);
    }

    public void _UISetting(UISprite onegold, UILabel oneLabel, UILabel twoLabel, UISprite threeKin)
    {
        cBallGame._SetRewardUI(_clearLavel, onegold, oneLabel, twoLabel, threeKin);
    }

    TimeSpan _Remain()
    {
        return cBallGame._Remain(_time);
    }

    //풍선 하나를 아래에서 올려 보낸다. 터진 풍선은 세균 통에서 다시 쓴다.
    void _CreateAir()
    {
        GameObject prefab = _airList[UnityEngine.Random.Range(0, _airList.Length)];
        eBarteriaNUMBER number = prefab.GetComponent<cBarteriaBase>()._number;
        cBarteriaBase air = cWasteBasketManager._GetInst()._ObjectReuseMonster(number);
        if (air == null)
        {
            air = Instantiate(prefab).GetComponent<cBarteriaBase>();
        }

        air.transform.position = new Vector2(UnityEngine.Random.Range(-3f, 3f), _startY);
        air.gameObject.SetActive(true);
        air.GetComponent<Rigidbody2D>().velocity = Vector2.up * _speed;
    }

    private static cDefenceGame _inst = null;
}
