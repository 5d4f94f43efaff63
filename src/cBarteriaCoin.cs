/*
 * Drives a coin bacterium that moves under physics and, once its HP drops to zero, bursts into
 * pooled damage effects and deactivates itself for reuse. Update first resolves any pending hit
 * effect (ash, poison or fire sounds) and then steps the life state from NULL/Start to Live to
 * Die. Each physics step copies the velocity and calls _NotMoveAwake. Maximum HP grows with the
 * current stage and chapter when the component starts.
 */
using UnityEngine;


public class cBarteriaCoin :  cBarteriaBase {


    public override void _PhysicMove()
    {
        base._PhysicMove();
        _velocity = _rigidbody.velocity;
        _NotMoveAwake();
    }
    public override void _virtualAnimation()
    {
        // Effect states are handled before the life state, so a death by ash is reached in the
        // same Update.
        switch (_Effectstate)
        {
            case _eEffectSTATE.ASH:
                {
                    //만약 HP0이하면 죽음
                    if (_nHp <= 0)
                    {
                        GameObject effect = cAshPoolManager._GetInst()._GetAshEffect();
                        if (effect != null)
                        {
                            // The ash effect is half a unit smaller than the coin on each axis: a
                            // coin at scale (2, 2) gives ash at (1.5, 1.5).
                            effect.transform.localScale = transform.localScale - new Vector3(0.5f, 0.5f);
                            effect.transform.position = transform.position;
                            effect.SetActive(true);
                        }
                        _state = eBarteriaSTATE.Die;

                    }
                }
                break;
            case _eEffectSTATE.Poison:
                {
                    _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Poision);
                    _Effectstate = _eEffectSTATE.NULL;
                }
                break;
            case _eEffectSTATE.Fire:
                {
                    if (_nHp <= 0)
                    {
                        // A killing fire hit becomes ASH instead of playing the fire sound, and
                        // the ash effect then spawns on the next Update.
                        _Effectstate = _eEffectSTATE.ASH;
                    }
                    else
                    {
                        _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_Fire);
                        _Effectstate = _eEffectSTATE.NULL;
                    }
                }
                break;
        }

        switch (_state)
        {
            // Unlike the other bacteria, NULL and Start both go straight to Live with no shadow or
            // physics toggling.
            case eBarteriaSTATE.NULL:
                {
                    _SetState(eBarteriaSTATE.Live);
                }
                break;
            case eBarteriaSTATE.Start:
                {
                    _SetState(eBarteriaSTATE.Live);
                }
                break;
            case eBarteriaSTATE.Live://생존시
                {
                    if (_nHp <= 0)
                    {
                        _SetState(eBarteriaSTATE.Die);
                       
                    }
                }
                break;
            case eBarteriaSTATE.Die:
                {
                    GameObject effect = null;
                    // Three burst effects are spawned. The integer Random.Range excludes 3, so the
                    // default branch is never taken.
                    for (int i = 0; i < 3; i++)
                    {
                        switch (Random.Range(0, 3))
                        {
                            case 0:
                                {
                                    effect = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager1");
                                }
                                break;
                            case 1:
                                {
                                    effect = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager2");
                                }
                                break;
                            case 2:
                                {
                                    effect = cObjectPool.SharedInstance.GetPooledObject("MonsterDamager3");
                                }
                                break;
                            default:
                                break;
                        }
                        if (effect != null)
                        {
                            effect.transform.position = transform.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
                            effect.SetActive(true);
                        }
                    }
                    // Only the last of the three picks is checked here, so the death sound plays
                    // once at most.
                    if (effect != null)
                    {
                        effect.GetComponent<AudioSource>().PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_DeathRandom());
                    }
                    // Reset comes before deactivation so that a reused coin returns with full HP
                    // in the NULL state.
                    _Init();
                    gameObject.SetActive(false);
                }
                break;
        }
    }
    /// <summary>
    /// base._Init is not called; only HP and state are reset.
    /// </summary>
    public override void _Init()
    {
        _nHp = _nMaxHP;
        _state = eBarteriaSTATE.NULL;
    }
    #region 기본 함수 unity
    private void Start()
    {
        // Example: a max HP of 10 at stage 4, chapter 2 becomes 10 + 12 + 200 = 222. Start runs
        // once per component, so pooled reuse does not add the bonus again.
        _nMaxHP += (cRoot._GetInst()._stage * 3) + (cRoot._GetInst()._chapter * 100);
        _nHp = _nMaxHP;

        _rigidbody = GetComponent<Rigidbody2D>();
        _sound = GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        _PhysicMove();
    }
    private void Update()
    {
        _virtualAnimation();
    }
    #endregion
    private void OnCollisionEnter2D(Collision2D other)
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
