/*
 * Animates a creature whose face moves along its velocity and whose three tail segments move
 * against it. Each physics step computes offsets from the rigidbody velocity and adds them to rest
 * positions captured in Start. It also stretches the body and shadow vertically at speeds up to
 * 10. The idle state step only hides the shadow and leaves the simulated setting as it is; Start
 * switches the shadow and physics on and moves to Live. Wall contacts bounce it, and ground-player
 * contacts show a hurt effect at the first contact point.
 */
using UnityEngine;

public class cBarteriaSpeed : cBarteriaBase
{

  const float _const = 0.015f;
  const float _constball = 0.002f;

  const float _tail1_rad = 0.015f;
  const float _tail2_rad = 0.017f;
  const float _tail3_rad = 0.019f;

  public Transform _eyeTransform;
  public Transform _eyeballTransform;
  public Transform _shadowTransform;
  public Transform _mouthTransporm;
  public Transform _tail1Transporm;
  public Transform _tail2Transporm;
  public Transform _tail3Transporm;
  /// <summary>
  /// Tail offsets are the negated velocity times a rate, so the tail sits on the side opposite the
  /// direction of travel.
  /// </summary>
  private Vector3 _tail1Vector = Vector2.zero;
  private Vector3 _tail2Vector = Vector2.zero;
  private Vector3 _tail3Vector = Vector2.zero;

  private Vector3 _eyevector = Vector2.zero;
  private Vector3 _eyeballvector = Vector2.zero;
  private Vector3 _mouthVector = Vector2.zero;
  private Vector3 _Oldeye = Vector3.zero;
  private Vector3 _OldeyeBall = Vector3.zero;
  private Vector3 _OldMouthVector = Vector3.zero;
  private Vector3 _OldTail1Vector = Vector3.zero;
  private Vector3 _OldTail2Vector = Vector3.zero;
  private Vector3 _OldTail3Vector = Vector3.zero;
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

    // The three segments use rates 0.015, 0.017 and 0.019, so at velocity (10, 0) they shift 0.15,
    // 0.17 and 0.19 units left and the last segment trails farthest.
    _tail1Vector = -_rigidbody.velocity * _const;
    _tail2Vector = -_rigidbody.velocity * _tail2_rad;
    _tail3Vector = -_rigidbody.velocity * _tail3_rad;
    if (_rigidbody.velocity.magnitude >= 0f && _rigidbody.velocity.magnitude <= 10)
    {
      // Stretch is 1% of vertical velocity: rising at 4 gives a Y scale of _scale.y + 0.04 for
      // body and shadow alike.
      _bodyTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);
      _shadowTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);

    }
    else
    {
      // Above speed 10 both go back to the set scale and the stretch stops.
      _bodyTransform.localScale = _settingScale;
      _shadowTransform.localScale = _settingScale;
    }


    _eyeTransform.localPosition = _eyevector + _Oldeye;


    _eyeballTransform.localPosition = _eyeballvector + _OldeyeBall;


    _mouthTransporm.localPosition = _mouthVector + _OldMouthVector;

    _tail1Transporm.localPosition = _tail1Vector + _OldTail1Vector;

    _tail2Transporm.localPosition = _tail2Vector + _OldTail2Vector;

    _tail3Transporm.localPosition = _tail3Vector + _OldTail3Vector;
  }
  public override void _virtualAnimation()
  {
    base._virtualAnimation();
    switch (_state)
    {
      case eBarteriaSTATE.NULL:
        // Runs every frame while idle; the rigidbody keeps whatever simulated value it already
        // had.
        if (_shadowTransform.gameObject.activeInHierarchy)
          _shadowTransform.gameObject.SetActive(false);
        break;
      case eBarteriaSTATE.Start:
        _shadowTransform.gameObject.SetActive(true);
        _rigidbody.simulated = true;
        // Start lasts one frame before handing over to Live.
        _SetState(eBarteriaSTATE.Live);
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
    // Rest positions are read once; each physics step overwrites the face and tail positions with
    // rest plus offset.
    _Oldeye = _eyeTransform.localPosition;

    _OldeyeBall = _eyeballTransform.localPosition;

    _OldMouthVector = _mouthTransporm.localPosition;

    _OldTail1Vector = _tail1Transporm.localPosition;

    _OldTail2Vector = _tail2Transporm.localPosition;

    _OldTail3Vector = _tail3Transporm.localPosition;

    _nHp = _nMaxHP;
  }
  void FixedUpdate()
  {
    _PhysicMove();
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
      // Only the first contact point places the hurt effect.
      _EffectHurt(other.contacts[0].point);
    }
  }
}
