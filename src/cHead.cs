/*
 * Makes a bumper that damages and pushes monsters on contact. A hit is taken only while Idle; it
 * deals the skill value as damage, adds the bounce push and switches to Attack. Attack runs its
 * animation and sound for one frame before the state returns to Idle, so the next contact can land
 * a frame later. While Idle, a random idle animation plays every three seconds.
 */
using UnityEngine;

public class cHead : cCharacterObject
{
    #region Value
    public float _bouncePower;

    private float _time;

    private const float _idletime = 3;
    #endregion

    #region Function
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
        if (_state != _eMushRoomState.Idle)
            return;

        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            cBarteriaBase barteria = other.gameObject.GetComponent<cBarteriaBase>();
            barteria._HpDown(_skillvalue, _eEffectSTATE.NULL);
            barteria._AddPorce(_bouncePower);

            _state = _eMushRoomState.Attack;
        }
    }
    #endregion

    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();

        switch (_state)
        {
        case _eMushRoomState.Idle:
            {
                _time += Time.deltaTime;

                if (_time > _idletime)
                {
                    // Random.Range with integers excludes the upper bound, so the trigger is
                    // _isidle1 or _isidle2.
                    _animator.SetTrigger(string.Format("{0}{1}", "_isidle", Random.Range(1, 3).ToString()));
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Attack:
            {
                _animator.SetTrigger("_isattack");
                _sound.PlayOneShot(_sound.clip);
                _state = _eMushRoomState.Idle;
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _state = _eMushRoomState.Idle;
            }
            break;
        case _eMushRoomState.Seal:
            {
                _state = _eMushRoomState.Sealing;
            }
            break;
        case _eMushRoomState.Sealing:
            break;
        }
    }
}
