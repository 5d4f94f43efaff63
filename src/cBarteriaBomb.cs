/*
 * Drives a bomb bacterium that arms itself after a fixed time and then explodes on its next ground
 * or default-layer hit. Each physics step moves the eyes, eyeballs and mouth in the direction of
 * the velocity and stretches the body and shadow vertically, and also advances the arm timer
 * through the _skill states. Update runs the state switch, where the Start state turns physics and
 * the shadow on and begins the timer. On a collision, an armed bomb clears the map slot it hit,
 * knocks back and damages nearby monsters, spawns a pooled "Boom" effect and sets its state to
 * Die.
 */
using UnityEngine;

public class cBarteriaBomb : cBarteriaBase
{
    private float _time;
    public Transform _eyeTransform;
    public Transform _eyeballTransform;
    public Transform _shadowTransform;
    public Transform _mouthTransporm;
    /// <summary>
    /// Eyes and mouth shift 0.01 local units per unit of velocity, and the body's vertical stretch
    /// uses the same factor per unit of vertical speed.
    /// </summary>
    const float _const = 0.01f;
    const float _constY = 0.075f;
    /// <summary>
    /// The eyeball moves a little less than the eye, so the pupil trails inside it: at velocity (5,
    /// 0) the eye shifts 0.05 and the eyeball 0.04.
    /// </summary>
    const float _constball = 0.008f;
    private Vector3 _eyevector = Vector2.zero;
    private Vector3 _eyeballvector = Vector2.zero;
    private Vector3 _mouthVector = Vector2.zero;

    /// <summary>
    /// Rest positions are read in Start, and each physics step adds the velocity offset to them
    /// rather than to the current position, so offsets never pile up.
    /// </summary>
    private Vector3 _Oldeye = Vector3.zero; //눈에 초기위치
    private Vector3 _OldeyeBall = Vector3.zero; //눈에 초기위치
    private Vector3 _OldMouthVector = Vector3.zero; //부리에 초기위치
    /// <summary>
    /// Armed flag: once true, the next hit on a ground-player or default-layer object sets off the
    /// blast.
    /// </summary>
    private bool _isSkill = false;
    public float _skillCollTime = 7f; //스킬 시간
    public float _skillVlaue = 1f; //스킬 효과
    public float _bounce = 10f; //터질때 튕기는 효과
    /// <summary>
    /// Radius of the overlap circle that finds monsters hit by the blast.
    /// </summary>
    public float _radius = 1f;
    public override void _Init()
    {
        // The armed flag and the timer are cleared on every init, so a reused bomb starts unarmed
        // and counts its full time again.
        base._Init();
        _isSkill = false;
        _time = 0;
    }
    public override void _virtualAnimation()
    {
        base._virtualAnimation();
        switch (_state)
        {
            case eBarteriaSTATE.NULL:
                {
                    if (_shadowTransform.gameObject.activeInHierarchy)
                    {
                        _shadowTransform.gameObject.SetActive(false);
                    }
                    // While in the NULL state the body is left out of the physics simulation, so
                    // an idle bomb neither moves nor collides.
                    _rigidbody.simulated = false;
                }
                break;
            case eBarteriaSTATE.Start:
                {//스타트 할때 실행
                    _shadowTransform.gameObject.SetActive(true);
                    _rigidbody.simulated = true;
                    _SetState(eBarteriaSTATE.Live);
                    // Setting _skill to Start begins arming; on the next FixedUpdate it becomes
                    // Update and the timer starts counting.
                    _skill = _eBarteriaSkill.Start;
                }
                break;
            case eBarteriaSTATE.Live://생존시
                break;
            case eBarteriaSTATE.Die:
                break;
        }
    }
    public override void _PhysicMove()
    {
        _velocity = _rigidbody.velocity;
        _NotMoveAwake();
        // Example: velocity (3, -5) puts the eye and mouth at rest + (0.03, -0.05) and the eyeball
        // at rest + (0.024, -0.04).
        _eyevector = _rigidbody.velocity * _const;
        _eyeballvector = _rigidbody.velocity * _constball;
        _mouthVector = _rigidbody.velocity * _const;
        if (_rigidbody.velocity.magnitude >= 0)
        {
            // Stretch applies only at speeds up to 10: with _scale.y 1 and a vertical speed of -5
            // the y scale is 0.95; above 10 both transforms return to _settingScale.
            if (_rigidbody.velocity.magnitude <= 10)
            {
                _bodyTransform.localScale = new Vector3(1, _scale.y + (_rigidbody.velocity.y * _const), 1);
                _shadowTransform.localScale = new Vector3(1, _scale.y + (_rigidbody.velocity.y * _const), 1);
            }
            else
            {
                _bodyTransform.localScale = _settingScale;
                _shadowTransform.localScale = _settingScale;
            }
        }
        else
        {
            _bodyTransform.localScale = _settingScale;
            _shadowTransform.localScale = _settingScale;
        }
        _eyeTransform.localPosition = _eyevector + _Oldeye;
        _eyeballTransform.localPosition = _eyeballvector + _OldeyeBall;
        _mouthTransporm.localPosition = _mouthVector + _OldMouthVector;
    }
    private void Start()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
        _sound = GetComponent<AudioSource>();
        // Rest positions are captured once, so they must be set in the scene before the first
        // frame.
        _Oldeye = _eyeTransform.localPosition;
        _OldeyeBall = _eyeballTransform.localPosition;
        _OldMouthVector = _mouthTransporm.localPosition;
        // The _nHp set in the inspector becomes the maximum HP.
        _nMaxHP = _nHp;
    }

    private void FixedUpdate()
    {
        _PhysicMove();
        switch (_skill)
        {
            case _eBarteriaSkill.Awake:
                {
                }
                break;
            case _eBarteriaSkill.Start:
                {
                    _skill = _eBarteriaSkill.Update;
                }
                break;
            case _eBarteriaSkill.Update:
                {
                    // Time.deltaTime read inside FixedUpdate is the fixed step, so this counts
                    // physics time. Once _skillCollTime (7 s by default) is reached the flag stays
                    // true until _Init, and the reset timer has no further effect.
                    _time += Time.deltaTime;
                    if (_time >= _skillCollTime)
                    {
                        _isSkill = true;
                        _time = 0;
                    }
                }
                break;
            case _eBarteriaSkill.Return:
                {
                }
                break;
            default:
                break;
        }
    }
    private void Update()
    {
        _virtualAnimation();
    }


    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer"))
        {
            _ReflectWall(other.gameObject.GetComponent<cWall>());
            // After the wall reflection, force is added in proportion to the current speed.
            _ReflectAddPorce(_rigidbody.velocity.magnitude);
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Ground_PlayerLayer"))
        {
            // An armed bomb explodes and returns early, so no hurt effect plays. An unarmed one
            // only shows the hurt effect at the first contact point.
            if (_isSkill)
            {
                // The slot's occupant goes to the waste basket manager before it is deleted, and
                // the slot is then cleared and marked Empty.
                if (other.transform.parent.GetComponent<cMap>())
                {
                    cMap map = other.transform.parent.GetComponent<cMap>();
                    cWasteBasketManager._GetInst()._ObjectInCharacter(map._object.GetComponent<cCharacterObject>());
                    map._object.GetComponent<cCharacterObject>()._Delete();
                    map._object = null;
                    map._state = eMAPSTATE.Empty;               
                }

                // The layer mask limits the search to colliders on Ground_MonsterLayer within
                // _radius of the bomb's centre.
                Collider2D[] list = Physics2D.OverlapCircleAll(transform.position, _radius, 1 << LayerMask.NameToLayer("Ground_MonsterLayer"));
                GameObject effect = cObjectPool.SharedInstance.GetPooledObject("Boom");
                // If the pool gives null, no effect is shown but the damage and knockback still
                // happen.
                if (effect != null)
                {
                    effect.transform.position = transform.position;
                    effect.SetActive(true);
                }
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i].gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
                    {
                        cBarteriaBase barteria = list[i].gameObject.GetComponent<cBarteriaBase>();
                        barteria._HpDown(5, _eEffectSTATE.ASH);
                        // Knockback points from the bomb to the monster's bounds centre: a monster
                        // 1 unit to the right with _bounce 10 gets velocity (10, 0).
                        barteria._GetRigidbody().velocity = (list[i].bounds.center - transform.position).normalized * _bounce;
                    }
                }
                // The state is set directly and the method returns at once, so each collision can
                // set off at most one blast.
                _state = eBarteriaSTATE.Die;
                return;
            }
            _EffectHurt(other.contacts[0].point);
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Default"))
        {
            // This is the same blast, but the slot occupant is destroyed outright instead of going
            // to the waste basket, and an unarmed bomb does nothing on this layer.
            if (_isSkill)
            {
                if (other.transform.parent.GetComponent<cMap>())
                {
                    cMap map = other.transform.parent.GetComponent<cMap>();
                    DestroyObject(map._object);
                    map._object = null;
                    map._state = eMAPSTATE.Empty;
                }

                Collider2D[] list = Physics2D.OverlapCircleAll(transform.position, _radius, 1 << LayerMask.NameToLayer("Ground_MonsterLayer"));
                GameObject effect = cObjectPool.SharedInstance.GetPooledObject("Boom");
                if (effect != null)
                {
                    effect.transform.position = transform.position;
                    effect.SetActive(true);
                }
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i].gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
                    {
                        cBarteriaBase barteria = list[i].gameObject.GetComponent<cBarteriaBase>();
                        barteria._HpDown(5, _eEffectSTATE.ASH);
                        barteria._GetRigidbody().velocity = (list[i].bounds.center - transform.position).normalized * _bounce;
                    }
                }
                _state = eBarteriaSTATE.Die;
                return;
            }
        }
    }
}
