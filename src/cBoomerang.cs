/*
 * Runs a unit that throws a separate boomerang object and waits for it to return. Idle starts the
 * attack animation and sound. Attack waits 0.75 s before enabling _boomerang, whose own script
 * flies it and sets this unit to Delay when it comes back. Delay then waits _delay seconds in
 * Delayiing before Idle repeats. _Init detaches the boomerang so it moves freely in world space.
 */
using UnityEngine;
public class cBoomerang : cCharacterObject {

    public GameObject _boomerang;
    public GameObject _hari;
    private const float _attacktime=0.65f;
    public float _time;

    public cBoomerang() {
    }

    public override void _Init() {
        base._Init();
        _boomerang.transform.parent=null;
    }

    public override void _Delete() {
        base._Delete();
        _boomerang.SetActive(false);
    }

    public override void _VirtualAnimation() {
        base._VirtualAnimation();

        switch(_state) {
            case _eMushRoomState.Idle:
                _animator.SetTrigger("_isattack");
                _state=_eMushRoomState.Attack;
                _sound.PlayOneShot(_sound.clip);
                break;
            case _eMushRoomState.Attack:
                _time+=Time.deltaTime;
                // _hari is hidden after 0.2 s, and the boomerang is released at 0.75 s.
                if(_time>=0.2f) {
                    _hari.SetActive(false);
                }

                if(_time>=0.75f) {
                    _time=0f;
                    _boomerang.SetActive(true);
                    _hari.SetActive(false);
                    _state=_eMushRoomState.Attacking;
                }
                break;
            case _eMushRoomState.Attacking:

                break;
            case _eMushRoomState.Delay:
                _time=0;
                _animator.SetTrigger("_isreturn");
                // When the boomerang returns, the unit hides it and shows _hari again.
                _boomerang.SetActive(false);
                _hari.SetActive(true);
                _state=_eMushRoomState.Delayiing;
                break;
            case _eMushRoomState.Delayiing:
                _time+=Time.deltaTime;
                if(_time>=_delay) {
                    _state=_eMushRoomState.Idle;
                    _time=0;
                }
                break;

            case _eMushRoomState.Die:

                break;
            case _eMushRoomState.Seal:
                _time=0f;
                _state=_eMushRoomState.Sealing;
                // A seal hides the boomerang even in mid-flight, and cBoomerangObject's OnDisable
                // resets its path.
                _boomerang.SetActive(false);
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

    /// <summary>
    /// cBoomerangObject reads this on each hit.
    /// </summary>
    public float _GetDamager() {
        return _skillvalue;
    }
}
