/*
 * Runs a wind mushroom that pulls monsters in and regularly damages those near it. The main _state
 * loop follows cWind's pull and rest cycle, using _attacktime and _delaytime. _subState acts as a
 * damage latch: during Attacking it is armed every 2 seconds with a second sound, and
 * OnTriggerStay2D fires one area hit and disarms it. The effector magnitude comes from _delay,
 * negated.
 */
using UnityEngine;

public class cWindSpiky : cCharacterObject
{
    // Start is called before the first frame update
    public float _time;
    public PointEffector2D _Gravity;
    public GameObject _Wind;
    /// <summary>
    /// This is the damage latch read by OnTriggerStay2D. Attack means the next monster contact
    /// deals a hit, and any other value means no hit is pending. Only a hit (setting Delay) or the
    /// Awake state (setting Idle) moves it away from Attack.
    /// </summary>
    public _eMushRoomState _subState;
    float _subtime;
    public float _attacktime = 10;
    public float _delaytime = 10;

    public AudioClip[] _clip = new AudioClip[2];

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

        _Gravity.forceMagnitude = _delay* -1;

    }
    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();
        switch (_state)
        {
            case _eMushRoomState.Awake:
                _subState = _eMushRoomState.Idle;
                break;
            case _eMushRoomState.Idle:
                //idle 패턴이 끝나면 공격.
                _state = _eMushRoomState.Attack;

                break;
            case _eMushRoomState.Attack:

                _Gravity.enabled = true;

                _Wind.SetActive(true);

                _animator.SetTrigger($"_isattack");

                _state = _eMushRoomState.Attacking;

                _sound.clip = _clip[0];
                _sound.Play();
                break;
            case _eMushRoomState.Attacking:

                _time += Time.deltaTime;
                // _subtime is not reset when an attack phase ends, so time left over from one
                // phase counts toward the first pulse of the next.
                _subtime += Time.deltaTime;

                if(_subtime > 2.0f)
                {
                    _sound.PlayOneShot(_clip[1]);
                    _subState = _eMushRoomState.Attack;

                    _subtime = 0;
                }

                if(_time > _attacktime)
                {
                    _state = _eMushRoomState.Delay;
                    _time = 0;
                }
                break;
            case _eMushRoomState.Delay:
                 _Gravity.enabled = false;

                _Wind.SetActive(false);

                int _rand = Random.Range(0, 2);

                _animator.SetTrigger($"_isidle{_rand.ToString()}");

                _state = _eMushRoomState.Delayiing;

                _sound.Stop();
                break;
            case _eMushRoomState.Delayiing:

              _time += Time.deltaTime;
                if(_time > _delaytime)
                {
                    _state = _eMushRoomState.Idle;

                    _time = 0;
                }
                break;
            case _eMushRoomState.Seal:
                _Gravity.enabled = false;

                _Wind.SetActive(false);

                _time = 0;
                _state = _eMushRoomState.Sealing;
                break;
            case _eMushRoomState.Sealing:
                break;
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if(_subState == _eMushRoomState.Attack)
        {
            if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))            
            {
                // One pulse hits every collider on layer 9 within 1.5 units of the mushroom, not
                // just the one that triggered it. The latch then closes, so the next hit waits for
                // the next 2-second arm.
                Collider2D[] _hitColliders = Physics2D.OverlapCircleAll(transform.position, 1.5f, 1 << 9); //원의 반경과 좌표로 원을 만들어줌.
                for(int i = 0; i < _hitColliders.Length; i++)
                {
                    cBarteriaBase _script = _hitColliders[i].gameObject.GetComponent<cBarteriaBase>();
                    _script._HpDown(_skillvalue, _eEffectSTATE.NULL);
                    _script._EffectHurt(_script.transform.position);
                }
                _subState = _eMushRoomState.Delay;
            }
        }
    }
}
