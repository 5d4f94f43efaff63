/*
 * Fires coins on a fixed cadence once the main game has started. Idle hands off to Attack at once.
 * Attack takes a coin from the skill coin pool, loads it with this object's skill value as gold
 * and launches it from here. Delayiing then waits _delay seconds before the next shot. Seal resets
 * the timer and rests in Sealing, which no case leaves.
 */
using UnityEngine;

public class cCoin : cCharacterObject
{
    #region Value
    public float _time;
    #endregion

    #region Function
    public override void _Init()
    {
        base._Init();
    }

    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();

        // Until the main game reports a start, the state is left untouched and no coin is fired.
        if (cMainGame._GetInst()._Start == false)
            return;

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
                _sound.PlayOneShot(_sound.clip);

                GameObject coin = cSkillCoinManager._GetInst()._GetSkill();

                // When the pool yields null the shot is skipped, but the delay still runs, so the
                // next try comes _delay seconds later.
                if (coin != null)
                {
                    coin.GetComponent<cBarteriaCoin>()._gold = _skillvalue;
                    coin.transform.position = gameObject.transform.position;
                    coin.SetActive(true);
                    coin.GetComponent<cSkillCoin>()._Fire();
                }

                _state = _eMushRoomState.Delayiing;
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _time += Time.deltaTime;

                if(_time > _delay)
                {
                    _state = _eMushRoomState.Attack;
                    _time = 0;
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
