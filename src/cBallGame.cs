using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The bomb invasion mini game of scene 4: a 3 minute round in which falling stars bring in balls.
/// The round ends when a ball falls out (cBallGameOut) or the 3 minutes are up; the time survived
/// gives the clear level and its reward.
/// </summary>
public class cBallGame : MonoBehaviour
{
    public static cBallGame _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cBallGame)) as cBallGame;
        }
        return _inst;
    }

    public int _clearLavel;
    public bool _GameStart;
    public cSoundManager _soundManager;
    public cBallGameUI _ui;

    //떨어지는 별 프리팹과 별이 데려오는 공, 경고 표시, 착지 이펙트
    public GameObject _fallingStar;
    public GameObject _ball;
    public GameObject _warning;
    public GameObject _effect;

    //새 공이 떨어지는 간격(초), 별이 출발하는 높이, 떨어지는 범위
    public float _starTime = 20f;
    public float _startY = 12f;
    public Vector2 _field = new Vector2(3f, 4f);

    private float _time;
    private float _nextStar;
    private bool _isEnd;

    //클리어 레벨 0~3 의 보상 : 골드, 루비, 레벨 3 은 하급 포자 하나
    private static readonly int[] _rewardGold = { 100, 300, 500, 1000 };
    private static readonly int[] _rewardRuby = { 0, 5, 10, 20 };

    void Update()
    {
        if (!_GameStart || _isEnd)
            return;

        _time += Time.deltaTime;
        if (_time >= _nextStar)
        {
            _nextStar += _starTime;
            _CreateStar();
        }

        _ui._ProgressBar(_Remain());
        if (_Remain().TotalSeconds <= 0)
        {
            _EndGame();
        }
    }

    public void _StartGame()
    {
        _time = 0f;
        _nextStar = 0f;
        _isEnd = false;
    }

    public void _EndGame()
    {
        if (_isEnd)
            return;
        _isEnd = true;

        _ui._ProgressBar(_Remain());
        _ui._EndTime(_Remain());
        _Reward(_clearLavel, 6);
        _ui._Clear.SetActive(true);
    }

    public void _ShakeStart()
    {
        StartCoroutine(_Shake(Camera.main.transform));
    }

    public void _UISetting(UISprite onegold, UILabel oneLabel, UILabel twoLabel, UISprite threeKin)
    {
        _SetRewardUI(_clearLavel, onegold, oneLabel, twoLabel, threeKin);
    }

    TimeSpan _Remain()
    {
        return _Remain(_time);
    }

    //두 미니게임이 같이 쓰는 남은 시간 : 3분에서 지난 시간을 빼고, 0 아래로는 내려가지 않는다.
    public static TimeSpan _Remain(float time)
    {
        return TimeSpan.FromSeconds(Math.Max(0f, 180f - time));
    }

    //별 하나가 위에서 필드 안의 한 점으로 떨어지며 공을 데려온다.
    void _CreateStar()
    {
        Vector2 end = new Vector2(UnityEngine.Random.Range(-_field.x, _field.x), UnityEngine.Random.Range(-_field.y, _field.y));
        Vector2 start = new Vector2(UnityEngine.Random.Range(-_field.x, _field.x), _startY);

        cFallingStar star = Instantiate(_fallingStar).GetComponent<cFallingStar>();
        star._TweenSetting(start, end, Instantiate(_warning));
        star._GetObject(Instantiate(_ball), Instantiate(_effect));
    }

    //화면 흔들림 : 0.3 초 동안 흔들고 제자리로
    IEnumerator _Shake(Transform camera)
    {
        Vector3 position = camera.localPosition;
        for (int i = 0; i < 6; i++)
        {
            camera.localPosition = position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f));
            yield return new WaitForSeconds(0.05f);
        }
        camera.localPosition = position;
    }

    //두 미니게임이 같이 쓰는 보상 표시
    public static void _SetRewardUI(int level, UISprite onegold, UILabel oneLabel, UILabel twoLabel, UISprite threeKin)
    {
        onegold.gameObject.SetActive(true);
        oneLabel.text = _rewardGold[level].ToString();
        twoLabel.text = _rewardRuby[level].ToString();
        threeKin.gameObject.SetActive(level == 3);
    }

    //보상 지급 : 레벨 3 (3분 달성) 은 포자와 업적 achIndex 를 더한다.
    public static void _Reward(int level, int achIndex)
    {
        cRoot._GetInst()._SetCoin(_rewardGold[level]);
        cRoot._GetInst()._SetRuby(_rewardRuby[level]);
        if (level == 3)
        {
            cRoot._GetInst()._SetKind(cKind._eKindNumber.LowClass);
            cRoot._GetInst()._listAch[achIndex]._AddCount();
        }
    }

    private static cBallGame _inst = null;
}
