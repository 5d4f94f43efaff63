/*
 * Cycles a wind mushroom between pulling and resting. _Init turns _skillvalue into a negative
 * PointEffector2D magnitude, which in Unity attracts bodies toward the effector. Idle moves
 * straight to Attack, which enables the effector and the _Wind object for just over 10 seconds.
 * Delay then disables both, and after _delay seconds the mushroom plays a random idle animation
 * and starts again. Seal shuts everything off and plays the return animation.
 */
using UnityEngine;

public class cWind : cCharacterObject
{
    float _time;
    public PointEffector2D _Gravity;
    public GameObject _Wind;
    int _attacktime = 10;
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
        // For example, a skill value of 40 gives a magnitude of -40.
        _Gravity.forceMagnitude = _skillvalue* -1;

    }
    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();
        switch (_state)
        {
            case _eMushRoomState.Idle:
                //idle 패턴이 끝나면 공격.
                _state = _eMushRoomState.Attack;
                
                break;
            case _eMushRoomState.Attack:

                _Gravity.enabled = true;

                _Wind.SetActive(true);

                _animator.SetTrigger($"_isattack");

                _state = _eMushRoomState.Attacking;
                _sound.Play();
                break;
            case _eMushRoomState.Attacking:
                _time += Time.deltaTime;

                if(_time > _attacktime)
                {
                    _state = _eMushRoomState.Delay;
                    _time = 0;
                }
                break;
            case _eMushRoomState.Delay:
                 _Gravity.enabled = false;

                _Wind.SetActive(false);
                _state = _eMushRoomState.Delayiing;

                break;
            case _eMushRoomState.Delayiing:

              _time += Time.deltaTime;
                if(_time > _delay)
                {
                    _state = _eMushRoomState.Idle;
                    // Random.Range with int bounds excludes the upper bound, so _rand is 0 or 1
                    // and the trigger name ends in 0 or 1.
                    int _rand = Random.Range(0, 2);
                    _animator.SetTrigger($"{_idleanimation}{_rand.ToString()}");
                    _time = 0;
                }
                break;
            case _eMushRoomState.Seal:
                _Gravity.enabled = false;

                _Wind.SetActive(false);

                _sound.Stop();

                _animator.SetTrigger($"_isreturn");

                _time = 0;
                _state = _eMushRoomState.Sealing;
                break;
            case _eMushRoomState.Sealing:
                break;
        }
    }
}
