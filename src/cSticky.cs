/*
 * Drives a sticky mushroom that binds monsters in a cycle. Idle at once starts the attack
 * animation and sound. During the 3-second Attack window, each monster entering the trigger has
 * its Rigidbody2D fully frozen and is remembered in _rigidbodyList. Delay unfreezes those bodies
 * to rotation-only, and after _delay seconds Delayiing clears the list and returns to Idle. Seal
 * releases and forgets the bound bodies at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class cSticky : cCharacterObject
{
    // Start is called before the first frame update
    CircleCollider2D _collider;
    float _time;
    const int idle = 3;
    /// <summary>
    /// Holds every body frozen in the current cycle so that Delay or Seal can release it. It is
    /// emptied only at the end of Delayiing or on Seal.
    /// </summary>
    List<Rigidbody2D> _rigidbodyList;
    int _attacktime = 3;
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
        _collider = GetComponent<CircleCollider2D>();

        _rigidbodyList = new List<Rigidbody2D>();
    }
    public override void _VirtualAnimation()
    {
        base._VirtualAnimation();
        switch (_state)
        {
            case _eMushRoomState.Idle:
                //Attack애니메이션
                _animator.SetTrigger($"_isattack");
                _state = _eMushRoomState.Attack;
                _sound.PlayOneShot(_sound.clip);
                break;
            case _eMushRoomState.Attack:
                //맞은 타겟을 묶어줌.
                _time += Time.deltaTime;
                if(_time >= _attacktime)
                {
                    _time = 0;

                    _state = _eMushRoomState.Delay;
                }


                break;
            case _eMushRoomState.Delay:
                for(int i = 0; i<_rigidbodyList.Count; i++)
                {
                    // Release sets FreezeRotation rather than restoring whatever constraints the
                    // body had before it was caught.
                    _rigidbodyList[i].constraints = RigidbodyConstraints2D.FreezeRotation;
                }

                _animator.SetTrigger($"_isidle1");
                _state = _eMushRoomState.Delayiing;
                break;
            case _eMushRoomState.Delayiing:
              _time += Time.deltaTime;

              if(_time >= _delay)
              {
                _time = 0;
                _rigidbodyList.Clear();
                _state = _eMushRoomState.Idle;
              }
                break;
            case _eMushRoomState.Seal:
                _time = 0;
                // A seal ends the bind: the held bodies move again.
                for(int i = 0; i<_rigidbodyList.Count; i++)
                {
                    _rigidbodyList[i].constraints = RigidbodyConstraints2D.FreezeRotation;
                }
                _rigidbodyList.Clear();
                _state = _eMushRoomState.Sealing;
                break;
            case _eMushRoomState.Sealing:
                break;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Bodies are caught only in Attack, so the list stops growing once Delay begins.
        if(_state == _eMushRoomState.Attack)
        {
            if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
            {
                cBarteriaBase _script  =  other.gameObject.GetComponent<cBarteriaBase>();
                // Monsters without a Rigidbody2D are skipped, not bound.
                if(_script._GetRigidbody() != null)
                {
                  _script._GetRigidbody().constraints = RigidbodyConstraints2D.FreezeAll;
                  _rigidbodyList.Add(_script._GetRigidbody());
                }
            }
        }
    }
}
