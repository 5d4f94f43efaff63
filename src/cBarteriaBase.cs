using UnityEngine;

public class cBaseType
{
    /// <summary>
    /// eBarteriaNUMBER가 입력해주는 값입니다.
    /// 이 값은 해당되는 몬스터의 백분율을 지정해줍니다.
    /// </summary>
    public eBarteriaNUMBER _monsterNum;
    /// <summary>
    /// _cumulative is kept next to _percent, presumably a running total for picking by percentage.
    /// </summary>
    public float _percent;
    public float _cumulative;
}

[System.Serializable]
public class cStageType
{
    public string _name = string.Empty; //stagetype의 이름을 정의해줄 수 있습니다.
    public virtual void _Debug()
    {
        
    }
}

public class cAppear : cStageType
{
    public eBarteriaShow _show;
    public uint _appearCount;
    public override void _Debug()
    {
    }
}
public class cIfTime : cStageType
{
    public float _iftime;
    public override void _Debug()
    {
    }
}
public class cIfNextRound : cStageType
{
    /// <summary>
    /// Zero by default, so an unset entry waits on round 0.
    /// </summary>
    public uint _ifNextRound = 0;

    public override void _Debug()
    {
    }
}
public class cWarning : cStageType
{
    public override void _Debug()
    {
    }
}
public class cFinal : cStageType
{
    public override void _Debug()
    {
    }
}
public class cSpecial : cStageType
{
    public eBarteriaNUMBER _number;
    public override void _Debug()
    {
    }
}

/// <summary>
/// Base of the bacteria. Each kind declares its own Start, Update, FixedUpdate and
/// OnCollisionEnter2D, which call the hooks below.
/// </summary>
public class cBarteriaBase : MonoBehaviour
{
    public eBarteriaNUMBER _number;
    public eBarteriaSTATE _state;
    public int _nHp;
    public bool _isActive;
    public float _Damager;
    public float _gold;

    protected _eEffectSTATE _Effectstate;
    protected _eBarteriaSkill _skill;
    protected Rigidbody2D _rigidbody;
    protected AudioSource _sound;
    protected Transform _bodyTransform;
    protected Vector3 _scale;
    protected Vector3 _settingScale;
    protected Vector3 _velocity;
    protected int _nMaxHP;

    public virtual void _Init()
    {
    }

    public virtual void _PhysicMove()
    {
    }

    public virtual void _virtualAnimation()
    {
    }

    protected void _SetState(eBarteriaSTATE state)
    {
        _state = state;
    }

    public Rigidbody2D _GetRigidbody()
    {
        return _rigidbody;
    }

    public void _SetRigidbody(Rigidbody2D rigidbody)
    {
        _rigidbody = rigidbody;
    }

    public void _HpDown(float damage, _eEffectSTATE effect)
    {
        throw new System.NotImplementedException();
    }

    protected void _HpUp(float value)
    {
        throw new System.NotImplementedException();
    }

    public void _EffectHurt(Vector2 point)
    {
        throw new System.NotImplementedException();
    }

    protected void _ReflectWall(cWall wall)
    {
        throw new System.NotImplementedException();
    }

    protected void _ReflectAddPorce(float speed)
    {
        throw new System.NotImplementedException();
    }

    protected void _NotMoveAwake()
    {
        throw new System.NotImplementedException();
    }

    public void _AddPorce(float force)
    {
        throw new System.NotImplementedException();
    }

    public float _GetGold()
    {
        throw new System.NotImplementedException();
    }

    public void _SkillActuation()
    {
        throw new System.NotImplementedException();
    }
}
