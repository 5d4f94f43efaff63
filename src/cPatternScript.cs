/*
 * Column patterns: each _Process call moves an index within 0 to 5 that _GetIndex returns, and
 * _Initalization restarts it.
 */
using UnityEngine;
/// <summary>
/// 패턴을 가지고있는 추상클레스입니다.
/// _Initalization 으로 이 스테이지의 패턴 초기값을 지정해줍니다.
/// _GetIndex 는 읽어들인 값을 반환해줍니다.    (Ex : 스테이지의 window에서 몬스터형태를 지정해줄 수 있습니다.)
/// _Process 는 패턴을 만들어주는 곳입니다.
/// </summary>
public abstract class cPattern
{
    public float _idletime = 0;
    public abstract void _Initalization();
    public abstract int _GetIndex();
    public abstract void _Process();
}

public class cPattern_1 : cPattern
{
    private int _index = 0;
    private bool _isturn = false;
    public override void _Initalization()
    {
        _index = 0;
        _isturn = false;
    }
    public override int _GetIndex()
    {
        return _index;
    }
    /// <summary>
    /// Bounces between 0 and 5: 0, 1, 2, 3, 4, 5, 4, 3, 2, 1, 0, 1 and so on. An overshoot to 6 or
    /// -1 lands on 4 or 1, so each end is returned once per pass.
    /// </summary>
    public override void _Process()
    {


        if(_isturn == false)
        {
            _index++;
            if (_index >= 6)
            {
                _index = 4;
                _isturn = true;
            }
        }
        else if(_isturn == true)
        {
            _index--;
            if(_index <= -1)
            {
                _index = 1;
                _isturn = false;
            }
        }
    }
}
public class cPattern_2 : cPattern
{
    private int _index = 5;
    private bool _isturn = false;
    public override void _Initalization()
    {
        _index = 5;
        _isturn = false;
    }
    public override int _GetIndex()
    {
        return _index;
    }
    /// <summary>
    /// The same bounce, starting at 5: 5, 4, 3, 2, 1, 0, 1, 2 and on.
    /// </summary>
    public override void _Process()
    {
        if (_isturn == false)
        {
            _index--;
            if (_index <= -1)
            {
                _index = 1;
                _isturn = true;
            }
        }
        else if (_isturn == true)
        {
            _index++;
            if (_index >= 6)
            {
                _index = 4;
                _isturn = false;
            }

        }
    }
}
public class cPattern_7 : cPattern
{
    private int _index = 0;
    public override void _Initalization()
    {
        _idletime = 0;
        _index = 0;
    }
    public override int _GetIndex()
    {
        return _index;
    }
    /// <summary>
    /// Runs 0 to 5 and wraps to 0. _idletime is 3 only right after the wrap and 0 after any other
    /// step, while the two bouncing patterns never change it.
    /// </summary>
    public override void _Process()
    {
        _index++;
        _idletime = 0;
        if (_index >= 6)
        {
            _index = 0;
            _idletime = 3;
        }
    }
}
