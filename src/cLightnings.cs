/*
 * Runs a timed lightning strike. A CapsuleCollider2D trigger is switched on with the attack
 * animation and sound and stays live for 0.3 seconds in Attacking. Delay switches it off, and
 * Delayiing pauses for _delay plus three seconds before Idle starts the next strike. Any monster
 * entering the trigger during Attacking gets a cSkillShock, added when missing, then
 * re-initialised, loaded with the skill value and triggered. Seal switches the collider and sound
 * off and rests in Sealing.
 */
using UnityEngine;

public class cLightnings : cCharacterObject
{
    #region Value
    public float _time;

    private const float _attacktime = 0.3f;

    private CapsuleCollider2D _collider;
    #endregion

    #region Function
    public override void _Init()
    {
        base._Init();

        _collider = GetComponent<CapsuleCollider2D>();
        // The collider begins off so nothing is hit before the first Attack.
        _collider.enabled = false;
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
                _collider.enabled = true;
                _animator.SetTrigger("_isattack");
                _sound.Play();
                _state = _eMushRoomState.Attacking;
            }
            break;
        case _eMushRoomState.Attacking:
            {
                _time += Time.deltaTime;

                if (_time > _attacktime)
                {
                    _state = _eMushRoomState.Delay;
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Delay:
            {
                // Random.Range with integers excludes 2, so the trigger is _isidle0 or _isidle1.
                _animator.SetTrigger(string.Format("{0}{1}",  "_isidle",Random.Range(0,2).ToString()));
                _collider.enabled = false;
                _state = _eMushRoomState.Delayiing;
                _sound.Stop();
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _time += Time.deltaTime;

                // With a _delay of 2 the wait is 5 seconds, so strikes come about every 5.3
                // seconds.
                if (_time > _delay + 3)
                {
                    _state = _eMushRoomState.Idle;
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Seal:
            {
                _collider.enabled = false;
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
    #region 충돌
    void OnTriggerEnter2D(Collider2D other)
    {
        // Checking the state as well as the collider keeps triggers outside the live window from
        // shocking.
        if (_state != _eMushRoomState.Attacking)
            return;

        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            if (other.gameObject.GetComponent<cSkillShock>() == false)
                other.gameObject.AddComponent<cSkillShock>();

            if (other.gameObject.GetComponent<cSkillShock>())
            {
                other.gameObject.GetComponent<cSkillShock>()._Init();
                other.gameObject.GetComponent<cSkillShock>()._skilldamager = _skillvalue;
                other.gameObject.GetComponent<cSkillShock>()._Hit();
            }
        }
    }
    #endregion
}
