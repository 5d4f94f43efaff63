/*
 * Runs a sting mushroom that, while Idle, nudges any monster it collides with by a force of 5.
 * After each 2 seconds of Idle it passes through Attack for a single frame, firing the attack
 * trigger, the sound and the idle trigger together. It then returns to Idle.
 */
using UnityEngine;

public class cSting : cCharacterObject
{
    // Start is called before the first frame update
    float _time;
    float _attackTime = 2;
    void Start()
    {
        _Init();
    }

    // Update is called once per frame
    void Update()
    {
        _VirtualAnimation();
    }
    public override void _Init()
    {
        base._Init();

    }
    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();
        switch (_state)
        {
            case _eMushRoomState.Idle:
                //디폴트
                _time += Time.deltaTime;
                // The test is strictly greater than, so a frame landing exactly on 2 seconds waits
                // one more frame.
                if (_time  > _attackTime)
                {
                    _time = 0;

                    _state = _eMushRoomState.Attack;
                }
                break;
            case _eMushRoomState.Attack:
                //Attack애니메이션
                _animator.SetTrigger($"_isattack");

                _sound.Play();

                _animator.SetTrigger($"_isidle1");

                _state = _eMushRoomState.Idle;
                break;
            case _eMushRoomState.Delayiing:
                // This class never sets Delayiing itself, and it leaves that state at once.
                _state = _eMushRoomState.Idle;
                break;
            case _eMushRoomState.Seal:
                _time = 0;
                _state = _eMushRoomState.Sealing;
                break;
            case _eMushRoomState.Sealing:
                break;
        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        // While sealed, or in its one-frame Attack, the sting ignores collisions.
        if(_state != _eMushRoomState.Idle) return;

        if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))            
        {
            cBarteriaBase _script  =  other.gameObject.GetComponent<cBarteriaBase>();

            _script._AddPorce(5f);
        }
    }
}
