using UnityEngine;

public class cProGression : MonoBehaviour {
    /// <summary>
    /// waveIcon( 몬스터 웨이브 인덱스 ) 계산 방식
    ///  많이쓰는 바형식
    ///  _background is 그리는 배경위치 transform
    ///  totalmonster 해당하는 웨이브의 몬스터 총갯수
    ///  index 의 값에 따른 단위 x좌표값 반환하는 방식
    /// </summary>
    public TweenFill _tweenfill;
    public GameObject _waveIconobj;
    public Transform _background;
    public float _gauge;
    private const int _processwidth = 364;// 해당 게이지의 길이값
    private const int _processwidthhelf = 182; //해당 게이지의 길이/2의값
    private float _fillend = 0f;
    private float _fill = 0f;
    private float _fillstart = 1f;

    /// <summary>
    /// 해당되는 스테이지에 맞는 게이지초기화.
    /// </summary>
    /// <param name="_totalMonster"></param>
    public void _ProGressionInit(float _totalMonster)            // 게이지초기화
    {
        // Each monster moves the bar by 1/total, e.g. 0.05 for 20 monsters. A total of zero makes
        // this infinite.
        _gauge = 1f / _totalMonster;
    }

    public void _ProGressionWaveIconAdd(uint waveindex,uint totalmonster)
    {
        // The width is divided as a float: 364/20 gives 18.2, so the icons line up with the
        // gauge's steps.
        float gaugeinterval = (float)_processwidth / totalmonster;
        // x runs from +182 at index 0 leftward by one interval per index; the -6 below shifts the
        // icon a little more to the left.
        float x = _processwidthhelf - (gaugeinterval * waveindex);
        GameObject icon = Instantiate(_waveIconobj, _background);
        icon.transform.localPosition = new Vector3(x - 6, icon.transform.localPosition.y);
    }
    public void _ProGression() // 게이지 진행
    {
        _tweenfill.enabled = true;
        _fill += _gauge;
        _fillend = 1f - _fill;
        _tweenfill.from = _fillstart;
        _tweenfill.to = _fillend;
        _fillstart = _fillend;
        _tweenfill.ResetToBeginning();
    }
    /// <summary>
    /// Gives back _monstercount steps of the bar for a continue, e.g. 3 monsters at 0.05 raise it
    /// by 0.15, and undoes the same amount in _fill so later steps line up.
    /// </summary>
    public void _ProGressionContinue(int _monstercount)
    {
        _tweenfill.enabled = true;
        _fillend = _gauge * _monstercount + _fillend;
        _tweenfill.from = _fillstart;
        _tweenfill.to = _fillend;
        _fillstart = _fillend;
        _fill -= _gauge * _monstercount;
        _tweenfill.ResetToBeginning();
    }
 
}
