/*
 * Fires shots from every configured cannon position every _attackTime seconds. Idle counts up the
 * time. Attack plays the animation and sound, takes one cSkill13 object per position, sets its
 * damage, spawn point and velocity, then returns to Idle in the same frame. Seal parks the unit in
 * Sealing, and Delayiing resumes Idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class cCannon : cCharacterObject {
    public List<cCannonPosition> _CannonTransform;
    public GameObject _bulletobj;

    private float _time;
    private float _attackTime=2;

    public float _cannonSpeed=20;

    public cCannon() {
    }

    public override void _Init() {
        base._Init();
    }

    public override void _VirtualAnimation() {
        base._VirtualAnimation();

        switch(_state) {
            case _eMushRoomState.Idle:
                _time+=Time.deltaTime;
                if(_time>_attackTime) {
                    _time=0;
                    _state=_eMushRoomState.Attack;
                }
                break;
            case _eMushRoomState.Attack:
                _animator.SetTrigger("_isattack");
                _sound.PlayOneShot(_sound.clip);
                for(int i=0;i<_CannonTransform.Count;i++) {
                    // The pool can return null, and then that position fires no shot this volley.
                    GameObject _cannon=cSkill13Manager._GetInst()._Get13SkillObject();
                    if(_cannon!=null) {
                        _cannon.GetComponent<cSkill13>()._SetDamager(_skillvalue);
                        _cannon.transform.position=_CannonTransform[i].transform.position;
                        // Velocity is the position's _vector times _cannonSpeed: a vector of (1,0)
                        // gives (20,0).
                        _cannon.GetComponent<cSkill13>()._ve=_CannonTransform[i]._vector*_cannonSpeed;
                        _cannon.SetActive(true);
                    }
                }
                _state=_eMushRoomState.Idle;

                break;
            case _eMushRoomState.Delayiing:
                _state=_eMushRoomState.Idle;
                break;
            case _eMushRoomState.Seal:
                // The timer is cleared so that a resumed cannon waits a full interval before
                // firing.
                _time=0f;
                _state=_eMushRoomState.Sealing;
                break;
            case _eMushRoomState.Sealing:
                break;

        }
    }

    void Start() {
        _Init();
    }

    void Update() {
        _VirtualAnimation();
    }
}
