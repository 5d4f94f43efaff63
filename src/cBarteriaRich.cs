/*
 * Animates a creature whose eye, eyeball and mouth move with velocity, and drops coins on a timer.
 * The physics step and collision handling work the same way as in the other creatures. The only
 * difference is a slower eyeball and a stretch rate of 0.01. When the state step passes through
 * Start, it also arms the skill. The next FixedUpdate moves the skill to Update, and from then on
 * a coin comes from the coin pool every _skilltime seconds. Each coin gets the gold value looked
 * up for the Coin entry, is placed on this creature and is activated. If the pool returns null,
 * that drop is skipped, but the timer still resets.
 */
using UnityEngine;

public class cBarteriaRich : cBarteriaBase
{
  /// <summary>
  /// Drives both the face offsets and the vertical stretch here, so a vertical velocity of -5 gives
  /// a Y scale of _scale.y - 0.05.
  /// </summary>
  const float _const = 0.01f;
  const float _constY = 0.075f;
  /// <summary>
  /// Eyeball rate: at velocity (10, 0) the eyeball shifts 0.08 units while the eye and mouth shift
  /// 0.1.
  /// </summary>
  const float _constball = 0.008f;
  public float _skilltime = 1f;
  private float _time = 0;
  public Transform _eyeTransform;
  public Transform _eyeballTransform;
  public Transform _shadowTransform;
  public Transform _mouthTransporm;

  private Vector3 _eyevector = Vector2.zero;
  private Vector3 _eyeballvector = Vector2.zero;
  private Vector3 _mouthVector = Vector2.zero;
  private Vector3 _Oldeye = Vector3.zero;
  private Vector3 _OldeyeBall = Vector3.zero;
  private Vector3 _OldMouthVector = Vector3.zero;
  #region VirtualFunction
  public override void _PhysicMove()
  {
    base._PhysicMove();
    _velocity = _rigidbody.velocity;
    _NotMoveAwake();
    //눈 몸 꿈틀꿈틀
    _eyevector = _rigidbody.velocity * _const;

    _eyeballvector = _rigidbody.velocity * _constball;

    _mouthVector = _rigidbody.velocity * _const;

    if (_rigidbody.velocity.magnitude >= 0f && _rigidbody.velocity.magnitude <= 10)
    {
      _bodyTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * _const, 1f);
      _shadowTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * _const, 1f);

    }
    else
    {
      // Above speed 10 both body and shadow go back to the set scale.
      _bodyTransform.localScale = _settingScale;
      _shadowTransform.localScale = _settingScale;
    }


    _eyeTransform.localPosition = _eyevector + _Oldeye;


    _eyeballTransform.localPosition = _eyeballvector + _OldeyeBall;


    _mouthTransporm.localPosition = _mouthVector + _OldMouthVector;
  }
  public override void _virtualAnimation()
  {
    base._virtualAnimation();
    switch (_state)
    {
      case eBarteriaSTATE.NULL:
        if (_shadowTransform.gameObject.activeInHierarchy)
          _shadowTransform.gameObject.SetActive(false);
        _rigidbody.simulated = false;
        break;
      case eBarteriaSTATE.Start:
        _shadowTransform.gameObject.SetActive(true);
        _rigidbody.simulated = true;
        _SetState(eBarteriaSTATE.Live);
          // Arms the coin timer; the skill switch in FixedUpdate moves it on to Update at the next
          // physics step.
          _skill = _eBarteriaSkill.Start;
        break;
      case eBarteriaSTATE.Live:
        break;
      case eBarteriaSTATE.Die:
        break;
    }
  }
  #endregion
  // Use this for initialization
  void Start()
  {
    _rigidbody = GetComponent<Rigidbody2D>();
    _sound = GetComponent<AudioSource>();
    _Oldeye = _eyeTransform.localPosition;

    _OldeyeBall = _eyeballTransform.localPosition;

    _OldMouthVector = _mouthTransporm.localPosition;
    _nHp = _nMaxHP;
  }
  void FixedUpdate()
  {
    _PhysicMove();
    switch (_skill)
    {
      case _eBarteriaSkill.Awake:
        break;
      case _eBarteriaSkill.Start:
        _skill = _eBarteriaSkill.Update;
        break;
      case _eBarteriaSkill.Update:
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this timer counts physics
        // time.
        _time += Time.deltaTime;
        // With the default _skilltime of 1, a coin drops on the first step after more than one
        // second has built up; the reset below throws away any leftover time.
        if (_time > _skilltime)
        {
          GameObject coin = cSkillCoinManager._GetInst()._GetSkill();
          if (coin != null)
          {
            coin.GetComponent<cBarteriaCoin>()._gold = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_eMushRoomNUMBER.Coin)._GetSkillValue();
            // The coin takes this creature's local position, not its world position.
            coin.transform.localPosition = transform.localPosition;
            coin.SetActive(true);
          }
          _time = 0;
        }

        break;
      case _eBarteriaSkill.Return:
        break;
    }

  }

  // Update is called once per frame
  void Update()
  {
    _virtualAnimation();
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
}
