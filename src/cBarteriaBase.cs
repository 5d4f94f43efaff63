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
/// OnCollisionEnter2D, which call the hooks below; the kinds that have no class of their own
/// (normal, life, gift, arbiter) run on the base's, and hide and medic declare only FixedUpdate.
/// </summary>
public class cBarteriaBase : MonoBehaviour
{
    public eBarteriaNUMBER _number;
    public eBarteriaSTATE _state;
    public int _nHp;
    public bool _isActive;
    public float _Damager;
    public float _gold;
    /// <summary>
    /// Speed it leaves the pipe with; a body that nearly stops is set going again at it.
    /// </summary>
    public float _speed = 5f;

    protected _eEffectSTATE _Effectstate;
    protected _eBarteriaSkill _skill;
    protected Rigidbody2D _rigidbody;
    protected AudioSource _sound;
    protected Transform _bodyTransform;
    protected Vector3 _scale;
    protected Vector3 _settingScale;
    protected Vector3 _velocity;
    protected int _nMaxHP;

    private Vector3 _reflectVector;

    void Awake()
    {
        // The prefab's HP is the max; some kinds raise it in their Start.
        _nMaxHP = _nHp;
        // The body sprite is the first child, and its scale is the rest scale of the squash.
        if (transform.childCount >= 1)
        {
            _bodyTransform = transform.GetChild(0);
            _scale = _bodyTransform.localScale;
            _settingScale = _scale;
        }
    }

    void Start()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
        _sound = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        _PhysicMove();
    }

    void Update()
    {
        _virtualAnimation();
        if (_state == eBarteriaSTATE.Start)
        {
            _SetState(eBarteriaSTATE.Live);
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer"))
        {
            _ReflectWall(other.gameObject.GetComponent<cWall>());
            _ReflectAddPorce(_rigidbody.velocity.magnitude);
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Ground_PlayerLayer"))
        {
            _EffectHurt(other.contacts[0].point);
        }
    }

    /// <summary>
    /// Reset for (re)use from the pool: full HP, no state, standing still.
    /// </summary>
    public virtual void _Init()
    {
        _nHp = _nMaxHP;
        _state = eBarteriaSTATE.NULL;
        _Effectstate = _eEffectSTATE.NULL;
        _skill = _eBarteriaSkill.Awake;
        if (_rigidbody != null)
        {
            _rigidbody.velocity = Vector2.zero;
        }
    }

    public virtual void _PhysicMove()
    {
        _velocity = _rigidbody.velocity;
        _NotMoveAwake();
    }

    /// <summary>
    /// Runs before each kind's own state switch: the damage effects, the death at 0 HP, and the
    /// step of the progress bar when the bacterium comes in.
    /// </summary>
    public virtual void _virtualAnimation()
    {
        // As for the coin: a fire kill turns to ash on the next frame, and ash ends the life.
        switch (_Effectstate)
        {
            case _eEffectSTATE.ASH:
                if (_nHp <= 0)
                {
                    GameObject effect = cAshPoolManager._GetInst()._GetAshEffect();
                    if (effect != null)
                    {
                        effect.transform.localScale = transform.localScale;
                        effect.transform.position = transform.position;
                        effect.SetActive(true);
                    }
                    _state = eBarteriaSTATE.Die;
                }
                break;
            case _eEffectSTATE.Poison:
                _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Poision);
                _Effectstate = _eEffectSTATE.NULL;
                break;
            case _eEffectSTATE.Fire:
                if (_nHp <= 0)
                {
                    _Effectstate = _eEffectSTATE.ASH;
                }
                else
                {
                    _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Fire);
                    _Effectstate = _eEffectSTATE.NULL;
                }
                break;
        }

        switch (_state)
        {
            case eBarteriaSTATE.Start:
                // One step per bacterium that comes in, so the bar is empty when the last one is
                // out; cBarteriaThrow steps its own when it is thrown, and _Continue gives back
                // the steps of the bacteria that come again.
                cGameUIManager._GetInst()._uiProgression._ProGression();
                break;
            case eBarteriaSTATE.Live:
                if (_nHp <= 0)
                {
                    _SetState(eBarteriaSTATE.Die);
                }
                break;
            case eBarteriaSTATE.Die:
                _Die();
                break;
        }
    }

    /// <summary>
    /// Counts the kill and its gold, splats as the coin does and goes back to the pool, which
    /// resets the state, so a death is handled once.
    /// </summary>
    private void _Die()
    {
        cMainGame._GetInst()._waveManager._monsterLive--;
        cMainGame._GetInst()._waveManager._killMonster++;
        cMainGame._GetInst()._BarteriaKillGoldAdd(_gold);
        GameObject effect = null;
        for (int i = 0; i < 3; i++)
        {
            effect = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager" + Random.Range(1, 4).ToString());
            if (effect != null)
            {
                effect.transform.position = transform.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
                effect.SetActive(true);
            }
        }
        if (effect != null)
        {
            effect.GetComponent<AudioSource>().PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_DeathRandom());
        }
        cWasteBasketManager._GetInst()._ObjectInMonster(this);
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

    /// <summary>
    /// The death itself comes in _virtualAnimation, once HP is 0 or less.
    /// </summary>
    public void _HpDown(float damage, _eEffectSTATE effect)
    {
        _nHp -= (int)damage;
        _Effectstate = effect;
    }

    /// <summary>
    /// Heals up to the max HP: the zombie itself, the medic its neighbours.
    /// </summary>
    public void _HpUp(float value)
    {
        _nHp += (int)value;
        if (_nHp > _nMaxHP)
        {
            _nHp = _nMaxHP;
        }
        _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Recovery);
    }

    /// <summary>
    /// A blood splat at the contact point, with the bump sound.
    /// </summary>
    public void _EffectHurt(Vector2 point)
    {
        GameObject effect = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager" + Random.Range(1, 4).ToString());
        if (effect != null)
        {
            effect.transform.position = point;
            effect.SetActive(true);
        }
        _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Coll);
    }

    /// <summary>
    /// As cBall: reflects the velocity of the last physics step off the wall's normal.
    /// </summary>
    protected void _ReflectWall(cWall wall)
    {
        switch (wall._ewall)
        {
            case eWall.L:
                _reflectVector = Vector3.Reflect(_velocity, Vector2.right);
                break;
            case eWall.R:
                _reflectVector = Vector3.Reflect(_velocity, Vector2.left);
                break;
            case eWall.D:
                _reflectVector = Vector3.Reflect(_velocity, Vector2.down);
                break;
            default:
                _reflectVector = _rigidbody.velocity;
                break;
        }
    }

    /// <summary>
    /// As cBall: keeps the reflected direction at the given speed; the bump is quieter when slow.
    /// </summary>
    protected void _ReflectAddPorce(float speed)
    {
        _rigidbody.velocity = (Vector2)_reflectVector.normalized * speed;
        _sound.volume = 1.0f;
        if (_rigidbody.velocity.sqrMagnitude > 120 && _rigidbody.velocity.sqrMagnitude < 200)
        {
            _sound.volume = 0.7f;
        }
        else if (_rigidbody.velocity.sqrMagnitude > 60 && _rigidbody.velocity.sqrMagnitude < 120)
        {
            _sound.volume = 0.4f;
        }
        else if (_rigidbody.velocity.sqrMagnitude < 60)
        {
            _sound.volume = 0.2f;
        }
        _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Coll);
    }

    /// <summary>
    /// A body that has nearly stopped (caught on a mushroom or in a corner) falls on at its speed.
    /// </summary>
    protected void _NotMoveAwake()
    {
        if (_rigidbody.velocity.magnitude < 0.1f)
        {
            _rigidbody.velocity = Vector2.down * _speed;
        }
    }

    public void _AddPorce(float force)
    {
        _rigidbody.velocity = _rigidbody.velocity.normalized * force;
    }

    public float _GetGold()
    {
        return _gold;
    }

    /// <summary>
    /// No kind has a skill that a hit sets off, so a boomerang hit adds nothing to its
    /// damage.
    /// </summary>
    public void _SkillActuation()
    {
    }
}
