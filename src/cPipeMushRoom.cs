using UnityEngine;

/// <summary>
/// The pipe mushroom: while Idle it swallows a ground monster that meets it with at most
/// _skillvalue HP, then rests _delay seconds. A stronger one is left alone.
/// </summary>
public class cPipeMushRoom : cCharacterObject
{
    private float _time;

    void Start()
    {
        _Init();
    }

    void Update()
    {
        _VirtualAnimation();
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (_state != _eMushRoomState.Idle)
            return;

        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            cBarteriaBase barteria = other.gameObject.GetComponent<cBarteriaBase>();
            if (barteria._nHp <= _skillvalue)
            {
                // Down to 0 HP, so it dies as a kill on its next frame.
                barteria._HpDown(barteria._nHp, _eEffectSTATE.NULL);
                _state = _eMushRoomState.Attack;
            }
        }
    }

    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();

        switch (_state)
        {
        case _eMushRoomState.Attack:
            {
                _animator.SetTrigger("_isattack");
                _sound.PlayOneShot(_sound.clip);
                _state = _eMushRoomState.Delayiing;
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _time += Time.deltaTime;
                if (_time >= _delay)
                {
                    _time = 0;
                    _state = _eMushRoomState.Idle;
                }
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
}
