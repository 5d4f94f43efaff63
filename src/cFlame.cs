/*
 * Drives a repeating flame attack whose hit box is the separate _collider object, switched on only
 * inside a time window of the attack. Idle fires the animation and sound. Attack counts time and
 * enables _collider once 0.26 seconds have passed; Delay disables it, and Delayiing waits _delay
 * seconds before Idle starts again. Direct contact only pushes monsters, and damage is read
 * through _GetDamager, which returns the skill value captured in _Init.
 */
using UnityEngine;

public class cFlame : cCharacterObject
{
    #region Value
    private float _bouncePower = 5;

    private float _attackstart = 0.26f;

    private float _attackend = 0.55f;

    private float _damager = 1;

    public float _time;

    public GameObject _collider;
    #endregion
    #region Function

    public override void _Init()
    {
        base._Init();

        _damager = _skillvalue;
    }

    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();

        switch (_state)
        {
        case _eMushRoomState.Idle:
            {
                _animator.SetTrigger("_isattack");
                _state = _eMushRoomState.Attack;
                _sound.PlayOneShot(_sound.clip);
            }
            break;
        case _eMushRoomState.Attack:
            {

                _time += Time.deltaTime;

                // The end check runs before the window check: on the frame _time reaches 0.55 it
                // is reset to 0, so the window test fails and the collider stays as it was until
                // Delay turns it off on the next frame.
                if (_time >= _attackend)
                {
                    _state = _eMushRoomState.Delay;
                    _time = 0;
                }

                // At 60 frames per second the collider comes on around the sixteenth frame, when
                // _time first passes 0.26.
                if(_time >= _attackstart && _time <= _attackend)
                {
                    _collider.SetActive(true);
                }
            }
            break;
        case _eMushRoomState.Attacking:
            break;
        case _eMushRoomState.Delay:
            {
                _time = 0;
                _state = _eMushRoomState.Delayiing;
                _collider.SetActive(false);
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _time += Time.deltaTime;

                if (_time >= _delay)
                {
                    _state = _eMushRoomState.Idle;
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Die:
            break;
        case _eMushRoomState.Seal:
            {
                _time = 0;
                _collider.SetActive(false);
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
        }
    }
    #endregion
    public float _GetDamager()
    {
        return _damager;
    }
}
