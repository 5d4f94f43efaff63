/*
 * Acts as a bouncy pad that feeds growth to monsters touching it. Every contact from the monster
 * layer pushes the monster. When the droplet is Idle, the contact also raises the monster's size
 * cap by 0.1 through a cSkill8 component and starts the attack animation. Attack leads to Delay,
 * which holds for _delay seconds before Idle accepts growth again. While Idle, an idle animation
 * plays every five seconds.
 */
using UnityEngine;

public class cDroplet : cCharacterObject
{
    #region Value
    private CircleCollider2D _collider;

    public float _bouncePower;

    public float _time;

    /// <summary>
    /// Seconds between idle animations while nothing hits the droplet.
    /// </summary>
    private int _idletime = 5;
    #endregion

    #region Function
    public override void _Init()
    {
        base._Init();
        _collider = GetComponent<CircleCollider2D>();
    }

    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();

        switch (_state)
        {
        case _eMushRoomState.Idle:
            {
                _time += Time.deltaTime;

                if (_time >= _idletime)
                {
                    _animator.SetTrigger("_isidle1");
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Attack:
            {
                _time = 0;
                _animator.SetTrigger("_isattack");
                _sound.PlayOneShot(_sound.clip);
                _state = _eMushRoomState.Delay;
            }
            break;
        case _eMushRoomState.Delay:
            {
                _time += Time.deltaTime;

                if (_time > _delay)
                {
                    _state = _eMushRoomState.Idle;
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Die:
            {
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _state = _eMushRoomState.Idle;
            }
            break;
        case _eMushRoomState.Seal:
            {
                _time = 0;
                _state = _eMushRoomState.Sealing;
            }
            break;
        case _eMushRoomState.Sealing:
            break;
        }
    }
    #endregion
    void Start()
    {
        _Init();
    }

    void Update()
    {
        _VirtualAnimation();
    }
    #region 충돌
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            cBarteriaBase barteria = other.gameObject.GetComponent<cBarteriaBase>();
            barteria._AddPorce(_bouncePower);

            // Growth is granted only while Idle, so one monster can't stack several increments
            // during the attack and delay that follow.
            if (_state == _eMushRoomState.Idle)
            {
                // A monster already at scale 2.5 or more gets only the push, and the droplet stays
                // Idle, so no attack animation plays; a monster at scale 2.45 gets a cap of 2.55.
                if (barteria.gameObject.transform.localScale.x >= 2.5f)
                    return;

                if (barteria.GetComponent<cSkill8>())
                    barteria.gameObject.GetComponent<cSkill8>()._SetMaximumSize(barteria.transform.localScale.x + 0.1f);
                else
                    barteria.gameObject.AddComponent<cSkill8>()._SetMaximumSize(barteria.transform.localScale.x + 0.1f);

                _state = _eMushRoomState.Attack;
            }
        }
    }
    #endregion
}
