/*
 * Runs a bouncer mushroom's per-frame state machine. In Idle it replays an idle animation every 5
 * seconds. A monster touching it while Idle takes _skillvalue damage and sends it into Attack,
 * which plays the animation and sound, then waits 0.1 seconds before returning to Idle. Every
 * monster contact also gets a bounce force of 25.
 */
using UnityEngine;

public class cSpin : cCharacterObject
{
    const int _idletime = 5;
    float _time;
    int _bouncePower = 25 ;

    //코드
    private void Start()
    {
        _Init();
    }
    public override void _Init()
    {
        base._Init();
    }

    private void Update()
    {
        _VirtualAnimation();
    }
    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();
        switch (_state)
        {
            case _eMushRoomState.Idle:
                _time += Time.deltaTime;

                if(_time >= _idletime)
                {
                    _animator.SetTrigger($"_isidle1");

                    _time = 0;
                }
                break;
            case _eMushRoomState.Attack:
                //공격 
                _animator.SetTrigger($"_isattack"); //공격 

                _sound.Play();
                _state = _eMushRoomState.Delayiing;
                break;
            case _eMushRoomState.Delayiing:
                _time += Time.deltaTime;

                if (_time >= 0.1f)
                {
                    _state = _eMushRoomState.Idle;

                    _time = 0;
                }
                break;
            case _eMushRoomState.Seal:
                _time = 0;
                _state = _eMushRoomState.Sealing;
                break;
            case _eMushRoomState.Sealing:
                break;
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            cBarteriaBase _script = other.gameObject.GetComponent<cBarteriaBase>();

            if (_state == _eMushRoomState.Idle)
            {
                _script._HpDown(_skillvalue, _eEffectSTATE.NULL);
                _state = _eMushRoomState.Attack;
            }

            // This sits outside the Idle check, so a spin that is delaying or sealed still pushes
            // monsters away.
            _script._AddPorce(_bouncePower);
        }
    }
}
