/*
 * Controls a creature that releases three smaller pieces a set time after it goes live, then kills
 * itself. Start takes the first three children of _splits, gives each its rigidbody and a
 * back-link to this owner, and stores them. Each Update first runs the state step, whose Start
 * case arms the skill. It then runs a timer that, once past _skilltime seconds, activates and
 * throws every piece, adds each to the wave manager's list and deals 9999 damage to this creature.
 * Physics and collisions follow the same wobble and bounce pattern as the other creatures, with
 * three eyeballs moving together.
 */
using UnityEngine;

public class cBarteriaSplits : cBarteriaBase
{
  const float _const = 0.015f;
  const float _constball = 0.002f;
  public Transform _eyeball_1_Transform;
  public Transform _eyeball_2_Transform;
  public Transform _eyeball_3_Transform;
  public Transform _mouthTransporm;
  public Transform _shadowTransform;
  public Transform _splits;

  protected Vector3 _eyeball_1_vector = Vector2.zero;
  protected Vector3 _eyeball_2_vector = Vector2.zero;
  protected Vector3 _eyeball_3_vector = Vector2.zero;
  private Vector3 _mouthVector = Vector2.zero;
  private Vector3 _Oldeye_1_Ball = Vector3.zero;
  private Vector3 _Oldeye_2_Ball = Vector3.zero;
  private Vector3 _Oldeye_3_Ball = Vector3.zero;
  private Vector3 _OldMouthVector = Vector3.zero;
  private float _time = 0;
  /// <summary>
  /// Seconds from going live to splitting; 7 unless changed in code.
  /// </summary>
  private float _skilltime = 7f;
  cBarteriaSplit[] _splitlist = new cBarteriaSplit[3];
  #region VirtualFunction
  public override void _PhysicMove()
  {
    base._PhysicMove();
    _velocity = _rigidbody.velocity;
    _NotMoveAwake();
    //눈 몸 꿈틀꿈틀

    _eyeball_1_vector = _rigidbody.velocity * _constball;
    // All three eyeballs share one rate, so they move as one; at velocity (10, 0) each shifts 0.02
    // units.
    _eyeball_2_vector = _rigidbody.velocity * _constball;
    _eyeball_3_vector = _rigidbody.velocity * _constball;

    _mouthVector = _rigidbody.velocity * _const;

    if (_rigidbody.velocity.magnitude >= 0f && _rigidbody.velocity.magnitude <= 10)
    {
      _bodyTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);
      _shadowTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);

    }
    else
    {
      _bodyTransform.localScale = _settingScale;
      _shadowTransform.localScale = _settingScale;
    }


    _eyeball_1_Transform.localPosition = _eyeball_1_vector + _Oldeye_1_Ball;


    _eyeball_2_Transform.localPosition = _eyeball_2_vector + _Oldeye_2_Ball;

    _eyeball_3_Transform.localPosition = _eyeball_3_vector + _Oldeye_3_Ball;


    _mouthTransporm.localPosition = _mouthVector + _OldMouthVector;
  }
  public override void _Init()
  {
    base._Init();
    // Clearing the timer makes a reused creature wait the full _skilltime again before splitting.
    _time = 0;
    _skill = _eBarteriaSkill.Start;
  }
  public override void _virtualAnimation()
  {
    base._virtualAnimation();
    switch (_state)
    {
      case eBarteriaSTATE.NULL:
        break;
      case eBarteriaSTATE.Start:
        _rigidbody.simulated = true;
        _SetState(eBarteriaSTATE.Live);
        // Arms the split timer; the skill switch in Update runs right after this step, so it moves
        // to Update in the same frame.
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
    _Oldeye_1_Ball = _eyeball_1_Transform.localPosition;
    _Oldeye_2_Ball = _eyeball_2_Transform.localPosition;
    _Oldeye_3_Ball = _eyeball_3_Transform.localPosition;
    _OldMouthVector = _mouthTransporm.localPosition;
    _nHp = _nMaxHP;
    _sound = GetComponent<AudioSource>();
    for (int i = 0; i < 3; i++)
    {
      // Needs at least three children under _splits, each carrying a cBarteriaSplit, because the
      // cast below accepts no other cBarteriaBase.
      cBarteriaBase piece = _splits.GetChild(i).GetComponent<cBarteriaBase>();
      piece._SetRigidbody(piece.GetComponent<Rigidbody2D>());
      _splitlist[i] = (cBarteriaSplit)piece;
      // Back-link the piece uses to find where to appear and which holder to return to.
      _splitlist[i]._splits = this;
    }
  }
  void FixedUpdate()
  {
    _PhysicMove();
  }

  // Update is called once per frame
  void Update()
  {
    _virtualAnimation();
    switch (_skill)
    {
      case _eBarteriaSkill.Awake:
        break;
      case _eBarteriaSkill.Start:
        _skill = _eBarteriaSkill.Update;
        break;
      case _eBarteriaSkill.Update:
        // Counts frame time, since this timer runs in Update.
        _time += Time.deltaTime;
        if (_time > _skilltime)
        {
          for (int i = 0; i < 3; i++)
          {

            // Each piece is activated and then thrown; _Dispart raises the live count once per
            // piece, so a split adds three.
            _splitlist[i].gameObject.SetActive(true);
            _splitlist[i]._Dispart();
            cMainGame._GetInst()._waveManager._Barterias.Add(_splitlist[i].gameObject);
          }
          // Awake does nothing, so the split happens once until _Init arms the skill again.
          _skill = _eBarteriaSkill.Awake;
          _time = 0;
          // Deals 9999 damage with no effect, which is enough to kill any creature with less HP
          // than that.
          _HpDown(9999, _eEffectSTATE.NULL);
        }
        break;
      case _eBarteriaSkill.Return:
        break;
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
      // Only the first contact point places the hurt effect.
      _EffectHurt(other.contacts[0].point);
    }
  }
}
