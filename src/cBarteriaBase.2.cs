using UnityEngine;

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
