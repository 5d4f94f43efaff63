/*
 * Combines a contact bumper with a bomb spawner, using two state machines updated each frame.
 * _state only plays the hit animation and sound after a contact. _substate rate-limits bombs: a
 * monster contact in Idle spawns a bomb and moves to Delayiing, which returns to Idle after _delay
 * seconds. Damage and push apply on every contact regardless. Bombs are pooled: _CreateBomb reuses
 * one from _stackbomb when available, and _ReTrunBomb pushes a returned bomb back for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cHeadCoin : cCharacterObject
{
    #region Value
    private float _time;

    public Transform _respawnedTrans;

    private float _bouncePower = 10;

    public GameObject _bombBarteria;

    /// <summary>
    /// Index 0 plays with the hit animation, index 1 when a bomb spawns.
    /// </summary>
    public AudioClip[] _clip = new AudioClip[2];

    private float _damager;

    public Stack<cSkillBoom> _stackbomb = new Stack<cSkillBoom>();

    private _eMushRoomState _substate;
    #endregion

    #region Function
    public override void _Init()
    {
        base._Init();

        // Contact damage is twice the skill value of the Head card at the level of the HeadCoin
        // card; a skill value of 3 gives 6.
        _damager = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_eMushRoomNUMBER.Head)._GetSkillValue(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_eMushRoomNUMBER.HeadCoin)._GetLevel()) * 2;
    }

    public override void _Delete()
    {
        base._Delete();
    }

    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();

        switch (_state)
        {
        case _eMushRoomState.Idle:
            break;
        case _eMushRoomState.Attack:
            _animator.SetTrigger("_isattack");
            _sound.PlayOneShot(_clip[0]);
            _state = _eMushRoomState.Idle;
            break;
        case _eMushRoomState.Seal:
            {
                // No case of the second switch leaves Seal, so from here collisions no longer
                // spawn bombs; damage and push still apply.
                _substate = _eMushRoomState.Seal;
            }
            break;
        case _eMushRoomState.Sealing:
            break;
        }

        switch (_substate)
        {
        case _eMushRoomState.Idle:
            break;
        case _eMushRoomState.Attack:
            _substate = _eMushRoomState.Idle;
            break;
        case _eMushRoomState.Delayiing:
            {
                _time += Time.deltaTime;

                if (_time >= _delay)
                {
                    _time = 0;
                    _substate = _eMushRoomState.Idle;
                }
            }
            break;
        case _eMushRoomState.Seal:
            break;
        case _eMushRoomState.Sealing:
            break;
        }
    }
    #endregion

    void Start()
    {
        _Init();
        // The bomb spawner starts ready, so the first contact spawns a bomb.
        _substate = _eMushRoomState.Idle;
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
            if(_substate == _eMushRoomState.Idle)
            {
                _sound.PlayOneShot(_clip[1]);
                _CreateBomb();
                _substate = _eMushRoomState.Delayiing;
            }

            cBarteriaBase barteria = other.gameObject.GetComponent<cBarteriaBase>();
            barteria._HpDown(_damager, _eEffectSTATE.NULL);
            barteria._AddPorce(_bouncePower);
            // Setting Attack here plays the hit animation once on the next frame, after which
            // _state returns to Idle.
            _state = _eMushRoomState.Attack;
        }
    }
    #endregion

    private void _CreateBomb()
    {
        GameObject bomb = null;

        if (_stackbomb.Count >= 1)
        {
            // A bomb back from the stack is reset and thrown again as a new one is in its Start.
            bomb = _stackbomb.Pop().gameObject;
            bomb.GetComponent<cSkillBoom>()._Init();
            // The velocity comes to about (-1.5..1.5, 15), a mostly upward throw with a slight
            // random sideways tilt.
            bomb.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-0.1f, 0.1f), 1) * 15;
            bomb.SetActive(true);
        }
        else
            bomb = Instantiate(_bombBarteria);

        // Position, owner and damage are set for both reused and new bombs; the bomb's damage is
        // the plain skill value, not the doubled contact damage.
        bomb.transform.position = _respawnedTrans.position;
        bomb.GetComponent<cSkillBoom>()._headcoin = this;
        bomb.GetComponent<cSkillBoom>()._Damager = _skillvalue;
    }

    public void _ReTrunBomb(cSkillBoom boom)
    {
        _stackbomb.Push(boom);
    }
}
