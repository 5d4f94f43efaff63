/*
 * Runs a timed wind blower. An AreaEffector2D whose force equals the skill value is switched on
 * together with an effect object and sound for ten seconds. Everything is then switched off for
 * three seconds before the cycle repeats. Delay and Seal are one-frame steps that turn the
 * effector, effect and sound off; Seal then rests in Sealing, which no case leaves.
 */
using UnityEngine;

public class cFan : cCharacterObject
{
    #region Value
    private float _time;

    private float _attacktime = 10;

    private float _delaytime = 3;

    private AreaEffector2D _area;

    public GameObject _effect;
    #endregion

    #region Function
    public override void _Init()
    {
        base._Init();
        _area = GetComponent<AreaEffector2D>();
        // The force is copied once here, so a later change to the skill value doesn't reach the
        // effector.
        _area.forceMagnitude = _skillvalue;
    }

    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();

        switch(_state)
        {
        case _eMushRoomState.Idle:
            {
                _state = _eMushRoomState.Attack;
            }
            break;
        case _eMushRoomState.Attack:
            {
                _animator.SetTrigger("_isattack");
                _area.enabled = true;
                _effect.SetActive(true);
                _state = _eMushRoomState.Attacking;
                _sound.Play();
            }
            break;
        case _eMushRoomState.Attacking:
            {
                // _time starts at zero here because Delayiing resets it on exit, which gives a
                // full ten seconds on.
                _time += Time.deltaTime;
                _animator.SetTrigger("_isattack");

                if(_time > _attacktime)
                {
                    _state = _eMushRoomState.Delay;
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Delay:
            {
                _animator.SetTrigger("_isidle1");
                _sound.Stop();
                _effect.SetActive(false);
                _area.enabled = false;
                // The timer is already zero from leaving Attacking, so the three-second wait
                // counts from here.
                _state = _eMushRoomState.Delayiing;
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _time += Time.deltaTime;

                if (_time > _delaytime)
                {
                    _state = _eMushRoomState.Idle;
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Seal:
            {
                _animator.SetTrigger("_isidle1");
                _effect.SetActive(false);
                _area.enabled = false;
                _sound.Stop();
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
}
