/*
 * Moves a physics-driven monster whose eye, eyeball, mouth and body stretch follow its velocity,
 * and which heals itself on a timer. FixedUpdate runs _PhysicMove and the heal timer. Update runs
 * _virtualAnimation: on Start it turns on the shadow and physics, moves to Live and arms the
 * skill. Start must run first: it caches the components and records the resting local positions of
 * the face parts. It also copies the current HP into max HP and creates the heal effect as a
 * child.
 */
using UnityEngine;

public class cBarteriaZombie : cBarteriaBase {

    private float _time;
    public Transform _eyeTransform;
    private Vector3 _eyevector = Vector2.zero;
    public Transform _eyeballTransform;
    private Vector3 _eyeballvector = Vector2.zero;
    public Transform _shadowTransform;
    public Transform _mouthTransporm;
    private Vector3 _mouthVector = Vector2.zero;
    /// <summary>
    /// Velocity scale for the eye and mouth offsets and for the vertical stretch; the eyeball uses
    /// the smaller _constball.
    /// </summary>
    private const float _const = 0.01f;
    private const float _constY = 0.075f;
    private const float _constball = 0.008f;
    private Vector3 _Oldeye = Vector3.zero;
    private Vector3 _OldeyeBall = Vector3.zero;
    private Vector3 _OldMouthVector = Vector3.zero;

    public GameObject _effect;
    public float _skillCollTime = 5;
    public float _PercentValue = 20;
    public float _skillVlaue = 1;

  

    public cBarteriaZombie() {
    }

    public override void _PhysicMove() {
        base._PhysicMove();

        _velocity = _rigidbody.velocity;
        _NotMoveAwake();

        // A velocity of (5,0) shifts the eye and mouth by 0.05 and the eyeball by 0.04 from their
        // rest positions.
        _eyevector=_rigidbody.velocity*_const;
        _eyeballvector=_rigidbody.velocity*_constball;
        _mouthVector=_rigidbody.velocity*_const;

        // Magnitude is never negative, so only the speed cap of 10 matters. A _scale.y of 1 with
        // velocity.y of -5 gives a height of 0.95.
        if(_rigidbody.velocity.magnitude>=0&&_rigidbody.velocity.magnitude<=10) {
            _bodyTransform.localScale=new Vector3(1f,_scale.y+(_rigidbody.velocity.y*_const),1f);
            _shadowTransform.localScale=new Vector3(1f,_scale.y+(_rigidbody.velocity.y*_const),1f);
            
        } else {
            _bodyTransform.localScale=_settingScale;
            _shadowTransform.localScale=_settingScale;
        }

        // Offsets are added to the rest positions saved in Start, so the parts settle back when
        // the body stops.
        _eyeTransform.localPosition=_eyevector+_Oldeye;
        _eyeballTransform.localPosition=_eyeballvector+_OldeyeBall;
        _mouthTransporm.localPosition=_mouthVector+_OldMouthVector;
    }

    public override void _virtualAnimation() {
        base._virtualAnimation();

        switch(_state) {
            case eBarteriaSTATE.NULL:
                if(_shadowTransform.gameObject.activeInHierarchy) {
                    _shadowTransform.gameObject.SetActive(false);
                }
                // Outside play, the rigidbody stops simulating and the shadow is hidden.
                _rigidbody.simulated=false;
                break;
            case eBarteriaSTATE.Start:
                _shadowTransform.gameObject.SetActive(true);
                _rigidbody.simulated=true;
                _SetState(eBarteriaSTATE.Live);
                _skill=_eBarteriaSkill.Start;
                break;
            case eBarteriaSTATE.Live:
                break;
            case eBarteriaSTATE.Die:
                break;
        }
    }
    

    private void Start() {
        _rigidbody=GetComponent<Rigidbody2D>();
        _sound=GetComponent<AudioSource>();

        _Oldeye=_eyeTransform.localPosition;
        _OldeyeBall=_eyeballTransform.localPosition;
        _OldMouthVector=_mouthTransporm.localPosition;

        _nMaxHP=_nHp;

        // The field is replaced by its clone, so later SetActive calls affect the instance and not
        // the prefab.
        _effect=Instantiate(_effect);
        _effect.SetActive(false);
        _effect.transform.parent=transform;
        _effect.transform.localPosition=Vector2.zero;
        _effect.transform.localScale=Vector2.one;
    }

    private void FixedUpdate() {
        _PhysicMove();
        switch(_skill) {
            case _eBarteriaSkill.Awake:
                break;
            case _eBarteriaSkill.Start:
                _skill=_eBarteriaSkill.Update;
                break;
            case _eBarteriaSkill.Update:
                // Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step, so this timer
                // counts real seconds.
                _time+=Time.deltaTime;
                // Every _skillCollTime seconds (5) the monster heals by _skillVlaue (1) and shows
                // the effect; this code never hides the effect.
                if(_time>_skillCollTime) {
                    _HpUp(_skillVlaue);
                    _effect.SetActive(true);
                    _time=0;
                }
                break;
            case _eBarteriaSkill.Return:
                break;
        }
    }

    private void Update() {
       
        _virtualAnimation();
    }

    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.layer==LayerMask.NameToLayer("Wall_Layer")) {
            // The monster bounces off the cWall and then gets extra force based on its current
            // speed.
            _ReflectWall(other.gameObject.GetComponent<cWall>());
            _ReflectAddPorce(_rigidbody.velocity.magnitude);
        } else if(other.gameObject.layer==LayerMask.NameToLayer("Ground_PlayerLayer")) {
            { // 피 이펙트
                // The hurt effect spawns at the first contact point of the collision.
                _EffectHurt(other.contacts[0].point);
            }
        }
    }

}
