/*
 * Fires a poison needle on a fixed cycle. Attack puts the needle back at its launch point,
 * activates it and plays the sound. Attacking waits _attacktime seconds, and after a one-frame
 * Delay step, Delayiing waits _delay seconds before Idle fires again. The needle reads the poison
 * damage through _GetDamager, which holds the skill value captured in _Init. Direct contact with a
 * monster only pushes it; Seal hides the needle and rests in Sealing.
 */
using UnityEngine;

public class cPoison : cCharacterObject
{
    #region Value
    public float _attacktime = 0.6f;

    private float _time;

    public float _bouncePower = 5;

    public cPoisonNeedle _objneedle;

    private float _damager;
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
                _state = _eMushRoomState.Attack;
            }
            break;
        case _eMushRoomState.Attack:
            {
                _animator.SetTrigger("_isattack");
                // The needle moves while active, so its local position is reset before each shot;
                // activating it also re-arms its effect and lifetime in its OnEnable.
                _objneedle.transform.localPosition = new Vector2(0.006f, 0.33f);
                _objneedle.gameObject.SetActive(true);
                _sound.PlayOneShot(_sound.clip);
                _time = 0;
                _state = _eMushRoomState.Attacking;
            }
            break;
        case _eMushRoomState.Attacking:
            {
                _time += Time.deltaTime;

                if (_time >= _attacktime)
                {
                    _time = 0;
                    _state = _eMushRoomState.Delay;
                }
            }
            break;
        case _eMushRoomState.Delay:
            {
                _time = 0;
                _state = _eMushRoomState.Delayiing;
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _time += Time.deltaTime;

                // One cycle lasts about 0.6 seconds plus _delay; with a _delay of 2, a needle
                // leaves every 2.6 seconds.
                if (_time >= _delay)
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
        case _eMushRoomState.Seal:
            {
                _time = 0;
                _objneedle.gameObject.SetActive(false);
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
