/*
 * Animates a physics-driven creature and runs its idle-to-live switch. FixedUpdate copies the
 * rigidbody velocity, offsets the eye and mouth from their rest positions in proportion to it, and
 * stretches the body and shadow vertically. Update runs the state step: while idle it hides the
 * shadow and turns physics off, and on Start it turns both on and moves to Live. Start caches the
 * rigidbody and the rest positions that every offset is added to. Wall contacts bounce the
 * creature, and ground-player contacts show a hurt effect.
 */
using UnityEngine;

public class cBarteriaPlayerOnKill : cBarteriaBase
{
  /// <summary>
  /// Turns velocity into a face offset: at velocity (10, 0) the eye and mouth sit 0.15 units right
  /// of rest.
  /// </summary>
  const float _const = 0.015f;
  const float _constball = 0.002f;

  public Transform _eyeTransform;
  public Transform _mouthTransporm;
  public Transform _shadowTransform;

  private Vector3 _eyevector = Vector2.zero;
  private Vector3 _mouthVector = Vector2.zero;
  /// <summary>
  /// Rest positions captured in Start; each physics step writes rest plus offset, so offsets do not
  /// build up.
  /// </summary>
  private Vector3 _Oldeye = Vector3.zero;
  private Vector3 _OldMouthVector = Vector3.zero;
  #region VirtualFunction
  public override void _virtualAnimation()
  {
    base._virtualAnimation();
    switch (_state)
    {
      case eBarteriaSTATE.NULL:
        // Runs every frame while in NULL, keeping the shadow hidden and the body out of the
        // simulation until Start.
        if (_shadowTransform.gameObject.activeInHierarchy)
          _shadowTransform.gameObject.SetActive(false);
        _rigidbody.simulated = false;
        break;
      case eBarteriaSTATE.Start:
        _shadowTransform.gameObject.SetActive(true);
        _rigidbody.simulated = true;
        // Start lasts one frame; the next Update lands in Live, which has no work in this switch.
        _SetState(eBarteriaSTATE.Live);
        break;
      case eBarteriaSTATE.Live:
        break;
      case eBarteriaSTATE.Die:
        break;
    }
  }
  public override void _PhysicMove()
  {
    base._PhysicMove();
    _velocity = _rigidbody.velocity;
    _NotMoveAwake();

    //주인공 눈 몸 꿈틀꿈틀

    _eyevector = _rigidbody.velocity * _const;

    _mouthVector = _rigidbody.velocity * _const;
    // Speeds up to 10 take this branch; stretch is 1% of vertical velocity, so a fall at -5 gives
    // a Y scale of _scale.y - 0.05.
    if (_rigidbody.velocity.magnitude >= 0f && _rigidbody.velocity.magnitude <= 10)
    {
      _bodyTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);
      _shadowTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);
    }
    else
    {
      // Above speed 10 the body returns to its set scale while the shadow keeps stretching.
      _shadowTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);
      _bodyTransform.localScale = _settingScale;
    }

    _eyeTransform.localPosition = _eyevector + _Oldeye;

    _mouthTransporm.localPosition = _mouthVector + _OldMouthVector;
  }
  #endregion
  // Use this for initialization
  void Start()
  {
    _rigidbody = GetComponent<Rigidbody2D>();
    _sound = GetComponent<AudioSource>();
    _Oldeye = _eyeTransform.localPosition;
    _OldMouthVector = _mouthTransporm.localPosition;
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
