/*
 * Makes a bumper that shocks monsters on contact. Only a contact while Idle counts. The monster
 * gets a cSkillShock if it has none, and the shock is re-initialised, given the skill value as
 * damage and triggered; the monster is then pushed and the state goes to Attack. Attack plays the
 * animation and sound and returns to Idle on the next frame. While Idle, an idle animation plays
 * every three seconds.
 */
using UnityEngine;

public class cLightning : cCharacterObject
{
    #region Value
    public float _bouncePower;

    private float _time;

    private int _idletime = 3;
    #endregion

    #region Function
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
            {
                _time += Time.deltaTime;

                if (_time >= _idletime)
                {
                    _animator.SetTrigger(string.Format("{0}", "_isidle1"));
                    _time = 0;
                }
            }
            break;
        case _eMushRoomState.Attack:
            {
                _animator.SetTrigger("_isattack");
                _state = _eMushRoomState.Idle;
                _sound.PlayOneShot(_sound.clip);
            }
            break;
        case _eMushRoomState.Delayiing:
            {
                _state = _eMushRoomState.Idle;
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
    #region 충돌
    void OnCollisionEnter2D(Collision2D other)
    {
        if (_state != _eMushRoomState.Idle)
            return;

        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            // Adding the component when missing and then looking it up again means new and
            // existing shocks go through the same _Init, damage and _Hit sequence.
            if (other.gameObject.GetComponent<cSkillShock>() == false)
                other.gameObject.AddComponent<cSkillShock>();

            if (other.gameObject.GetComponent<cSkillShock>())
            {
                other.gameObject.GetComponent<cSkillShock>()._Init();
                other.gameObject.GetComponent<cSkillShock>()._skilldamager = _skillvalue;
                other.gameObject.GetComponent<cSkillShock>()._Hit();
            }

            cBarteriaBase barteria = other.gameObject.GetComponent<cBarteriaBase>();
            barteria._AddPorce(_bouncePower);
            // Attack lasts one frame before Idle returns, so hits are accepted again almost at
            // once.
            _state = _eMushRoomState.Attack;
        }
    }
    #endregion
}
