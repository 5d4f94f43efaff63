/*
 * Flies the boomerang down to y -6.65, up to y 4.65 and back to its launcher, hurting monsters it
 * passes through. OnEnable starts it at the owning cBoomerang and aims the TweenPosition at the
 * bottom. In Update, _state is a one-frame signal that is copied into _substate, and _substate is
 * checked against the position to change the tween at each turn. Within 0.75 units of the start
 * the owner is set to Delay and this object disables itself. OnDisable then resets the tween and
 * states for the next throw.
 */
using UnityEngine;
public class cBoomerangObject : MonoBehaviour {

    public enum _BoomerangState {Down,Up,End,NULL }


    public cBoomerang _boomerang;
    public _BoomerangState _state;
    public _BoomerangState _substate;

    public Vector2 _top = Vector2.zero;
    public Vector2 _bottom = Vector2.zero;
    public Vector2 _start = Vector2.zero;
    private TweenPosition _tweenpos;
    public float _DownSpeed = 1;
    public float _UpSpeed = 1;
    public float _EndSpeed = 1;
    void Awake() {
        _tweenpos=GetComponent<TweenPosition>();
    }

    void OnEnable() {

        _start=_boomerang.transform.position;
        transform.position=_start;

        // The turn points share the launcher's x but use fixed world y values.
        _top=new Vector2(_start.x,4.65f);
        _bottom=new Vector2(_start.x,-6.65f);
        transform.position=_start;


        _tweenpos.ResetToBeginning();
        _tweenpos.from=_start;
        _tweenpos.to=_bottom;
        _state=_BoomerangState.Down;
        _substate=_BoomerangState.Down;


    }

    void OnDisable() {
        _tweenpos.ResetToBeginning();
        transform.position=_start;
        _tweenpos.from=_start;
        _tweenpos.to=_bottom;
        _state=_BoomerangState.Down;
        _substate=_BoomerangState.Down;
    }

    void Update() {
        switch(_state) {
            case _BoomerangState.Down:
                // Each signal is consumed in one frame and then held in _substate while the NULL
                // branch watches for the next turn.
                _substate=_BoomerangState.Down;
                _state=_BoomerangState.NULL;

                break;
            case _BoomerangState.Up:
                _substate=_BoomerangState.Up;
                _state=_BoomerangState.NULL;
                break;
            case _BoomerangState.End:
                _substate=_BoomerangState.End;
                _state=_BoomerangState.NULL;
                break;
            case _BoomerangState.NULL:
                switch(_substate) {
                    case _BoomerangState.Down:
                        // The bottom is matched within 0.01 units, and the top within 0.1 units.
                        if(transform.position.y<=_bottom.y+0.01f) {
                            // The tween is set to run between the top and the current point before
                            // the climb phase starts.
                            _tweenpos.from=_top;
                            _tweenpos.to=transform.position;
                                transform.position=_tweenpos.to;
                                _state=_BoomerangState.Up;
                        }
                        break;
                   case _BoomerangState.Up:
                        if(transform.position.y>=_top.y-0.1f) {
                            _tweenpos.from=transform.position;
                            _tweenpos.to=_start;
                                _state=_BoomerangState.End;

                        }
                        break;
                    case _BoomerangState.End:
                        // The flight ends within 0.75 units of the start, which hands control back
                        // to the owner.
                        if(Vector2.Distance(transform.position,_start)<=0.75f) {
                            _boomerang._state=_eMushRoomState.Delay;
                            gameObject.SetActive(false);
                        }
                        break;
                }
                break;
            }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.layer==LayerMask.NameToLayer("Ground_MonsterLayer")) {
            cBarteriaBase bar=other.GetComponent<cBarteriaBase>();
            // Each monster that enters the trigger loses the owner's _skillvalue, gets a hurt
            // effect at its position and fires its _SkillActuation hook.
            bar._HpDown(_boomerang._GetDamager(),_eEffectSTATE.NULL);
            bar._EffectHurt(other.transform.position);
            bar._SkillActuation();
        }
    }
}
