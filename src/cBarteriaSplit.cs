/*
 * Controls one small piece released by a larger creature. The piece waits under its owner's
 * _splits holder until _Dispart throws it out, and it wobbles its eyeball and mouth with velocity.
 * On death it spawns pooled particles, plays a death sound, resets through _Init, leaves the wave
 * manager's list and deactivates. _Dispart raises the wave manager's live count and the Die case
 * lowers it, so each throw is balanced by one death. _Init puts the piece back under its owner so
 * it can be released again.
 */
using System.Collections.Generic;
using UnityEngine;

public class cBarteriaSplit : cBarteriaBase
{
  const float _const = 0.015f;
  const float _constball = 0.002f;

  public Transform _eyeballTransform;
  public Transform _shadowTransform;
  public Transform _mouthTransporm;
  public cBarteriaSplits _splits;

  private Vector3 _eyeballvector = Vector2.zero;
  private Vector3 _mouthVector = Vector2.zero;
  private Vector3 _OldeyeBall = Vector3.zero;
  private Vector3 _OldMouthVector = Vector3.zero;
  /// <summary>
  /// Base shadow scale is half size, so a vertical velocity of -10 gives the shadow a Y scale of
  /// 0.4.
  /// </summary>
  protected Vector2 _shadowScale = new Vector3(0.5f, 0.5f, 1f);
  #region VirtualFunction
  public override void _PhysicMove()
  {
    base._PhysicMove();
    _velocity = _rigidbody.velocity;
    _NotMoveAwake();
    //눈 몸 꿈틀꿈틀

    _eyeballvector = _rigidbody.velocity * _constball;

    _mouthVector = _rigidbody.velocity * _const;

    if (_rigidbody.velocity.magnitude >= 0f && _rigidbody.velocity.magnitude <= 10)
    {
      _bodyTransform.localScale = new Vector3(1f, _scale.y + _rigidbody.velocity.y * 0.01f, 1f);
      _shadowTransform.localScale = new Vector3(_shadowScale.x, _shadowScale.y + _rigidbody.velocity.y * 0.01f, 1f);

    }
    else
    {
      _bodyTransform.localScale = _settingScale;
      // Above speed 10 the shadow returns to the half-size base.
      _shadowTransform.localScale = _shadowScale;
    }


    _eyeballTransform.localPosition = _eyeballvector + _OldeyeBall;


    _mouthTransporm.localPosition = _mouthVector + _OldMouthVector;
  }
  public override void _virtualAnimation()
  {
    // The effect step runs before the life step. A burn that kills moves Fire to ASH, and on the
    // next frame the ash is spawned in the same frame as the death handling.
    switch (_Effectstate)
    {
      case _eEffectSTATE.ASH:
        // Ash spawns only for a dead piece; a living piece stays in ASH and is checked again each
        // frame.
        if (_nHp <= 0)
        {
          GameObject effect = cAshPoolManager._GetInst()._GetAshEffect();
          if (effect != null)
          {
            effect.transform.localScale = this.transform.localScale;
            effect.transform.position = this.transform.position;
            effect.SetActive(true);
          }
          _state = eBarteriaSTATE.Die;
        }       
        break;
      // Poison plays its sound once and clears the effect state.
      case _eEffectSTATE.Poison:
        _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Poision);
        _Effectstate = _eEffectSTATE.NULL;
        break;
      case _eEffectSTATE.Fire:
        if (_nHp <= 0)
          _Effectstate = _eEffectSTATE.ASH;
        else
        {
          _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Fire);
          _Effectstate = _eEffectSTATE.NULL;
        }

        break;
    }
    switch (_state)
    {
      // NULL and Start both go straight to Live here, with no shadow or physics switching.
      case eBarteriaSTATE.NULL:
        _state = eBarteriaSTATE.Live;
        break;
      case eBarteriaSTATE.Start:
        _state = eBarteriaSTATE.Live;
        break;
      case eBarteriaSTATE.Live:
        if (_nHp <= 0)
        {
          _SetState(eBarteriaSTATE.Die);
        }
        break;
      case eBarteriaSTATE.Die:
        // Counts the piece out of the wave. The object is then reset to Start and deactivated, so
        // this block runs once per death.
        cMainGame._GetInst()._waveManager._monsterLive--;
        GameObject _particle = null;
        // Three draws over the three particle pools; the same pool can come up more than once, and
        // a null result skips that draw.
        for (int i = 0; i < 3; i++)
        {
          switch (Random.Range(0, 3))
          {
            case 0:
              _particle = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager1");
              break;
            case 1:
              _particle = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager2");
              break;
            case 2:
              _particle = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager3");
              break;
          }
          if (_particle != null)
          {
            _particle.transform.position = this.transform.position;
            _particle.SetActive(true);
          }
        }
        // Only the last draw's particle plays the death sound; if that draw returned null, no
        // sound plays even when earlier draws succeeded.
        if(_particle != null)
        _particle.GetComponent<AudioSource>().PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_DeathRandom());
        _Init();
        if (cMainGame._GetInst() != null)
          cMainGame._GetInst()._waveManager._Barterias.Remove(this.gameObject);
        this.gameObject.SetActive(false);
        break;
    }
  }
  #endregion
  #region WaveManagerControlFunction
  /// <summary>
  /// Counts the piece into the wave and moves it to the owner at half scale. It then detaches the
  /// piece and pushes it along a random vector whose components each lie in -1..1. The push is
  /// scaled by an integer from 250 to 349.
  /// </summary>
  public void _Dispart()
  {
    cMainGame._GetInst()._waveManager._monsterLive++;
    transform.position = _splits.transform.position;
    transform.localScale = new Vector2(0.5f, 0.5f);
    this.transform.parent = null;
    _rigidbody.AddForce(new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * Random.Range(250, 350));

  }
  /// <summary>
  /// Reparents the piece under the owner's holder when the owner is known, restores full HP and
  /// sets the state to Start with no effect. It runs on death, just before deactivation.
  /// </summary>
  public override void _Init()
  {
    if (_splits != null)
      transform.parent = _splits._splits;

    if (_rigidbody != null)
    {
      _rigidbody.constraints = RigidbodyConstraints2D.FreezeRotation;

    }

    _nHp = _nMaxHP;
    _state = eBarteriaSTATE.Start;
    _Effectstate = _eEffectSTATE.NULL;
    _bodyTransform.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
    // Resting scale is 0.8; _Dispart shrinks the piece to 0.5 when it is released.
    transform.localScale = new Vector2(0.8f, 0.8f);
    // Removes the shock and the poison effect components.
    if (GetComponent<cSkillShock>())
      Destroy(GetComponent<cSkillShock>());
    if (GetComponent<cSkillPoison>())
      Destroy(GetComponent<cSkillPoison>());
  }
  #endregion
  // Use this for initialization
  void Start()
  {
    // HP grows with progress: stage 2 of chapter 1 adds 2*3 + 1*120 = 126. Start runs once per
    // component, so the bonus is added once even when the piece is reused.
    _nMaxHP += cRoot._GetInst()._stage * 3 + cRoot._GetInst()._chapter * 120;
    _rigidbody = GetComponent<Rigidbody2D>();
    _OldeyeBall = _eyeballTransform.localPosition;

    _OldMouthVector = _mouthTransporm.localPosition;
    _nHp = _nMaxHP;
    _sound = GetComponent<AudioSource>();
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
      _EffectHurt(other.contacts[0].point);
    }
  }
}
