using UnityEngine;

/// <summary>
/// Enemy that turns transparent for _skillVlaue seconds every _skillCollTime seconds after it
/// starts: cSkillHide fades it out and holds it, and on Retrun fades it back in.
/// </summary>
public class cBarteriaHide : cBarteriaBase
{
    private float _time;
    private cSkillHide _hide;
    public float _skillCollTime = 5;
    public float _skillVlaue = 1;

    /// <summary>
    /// One pooled while hidden comes back visible.
    /// </summary>
    public override void _Init()
    {
        base._Init();
        _time = 0;
        if (_hide != null)
        {
            _hide._time = 0;
            _hide._state = _eHidestate.Retrun;
        }
    }

    public override void _virtualAnimation()
    {
        base._virtualAnimation();
        if (_state == eBarteriaSTATE.Start)
        {
            _SetState(eBarteriaSTATE.Live);
            _skill = _eBarteriaSkill.Start;
        }
    }

    private void FixedUpdate()
    {
        _PhysicMove();
        switch (_skill)
        {
            case _eBarteriaSkill.Start:
                _skill = _eBarteriaSkill.Update;
                break;
            case _eBarteriaSkill.Update:
                _time += Time.deltaTime;
                if (_time > _skillCollTime)
                {
                    _hide = gameObject.AddComponent<cSkillHide>();
                    _time = 0;
                    _skill = _eBarteriaSkill.Return;
                }
                break;
            case _eBarteriaSkill.Return:
                // The seconds count once the fade out is done.
                if (_hide._state == _eHidestate.Idle)
                {
                    _time += Time.deltaTime;
                    if (_time >= _skillVlaue)
                    {
                        _hide._time = 0;
                        _hide._state = _eHidestate.Retrun;
                        _time = 0;
                        _skill = _eBarteriaSkill.Update;
                    }
                }
                break;
        }
    }
}
