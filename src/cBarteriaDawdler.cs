/*
 * Drives a slow bacterium whose eyes and eyeballs drift with its velocity while its body and
 * shadow stretch vertically with vertical speed. Update steps the life state, where Start turns
 * the shadow and physics on and moves to Live. On collisions it reflects off walls, shows a hurt
 * effect on player ground, and calls _AddPorce on other monsters it bumps.
 */
using UnityEngine;

public class cBarteriaDawdler : cBarteriaBase
{
    public Transform _eyeTransform;
    public Transform _eyeballTransform;
    public Transform _shadowTransform;
    /// <summary>
    /// Eyes move 0.007 units per unit of velocity and eyeballs 0.01, so the eyeball leads the eye
    /// here.
    /// </summary>
    const float _const = 0.007f;
    const float _constball = 0.01f;
    protected Vector3 _eyevector = Vector2.zero;
    protected Vector3 _eyeballvector = Vector2.zero;

    private Vector3 _Oldeye = Vector3.zero;
    private Vector3 _OldeyeBall = Vector3.zero;

    public override void _Init()
    {
        base._Init();
        // Every init resets the root scale to 2.5 on x and y.
        transform.localScale = new Vector3(2.5f, 2.5f);
    }
    public override void _PhysicMove()
    {
        base._PhysicMove();
        _velocity = _rigidbody.velocity;
        _NotMoveAwake();
        _eyevector = _rigidbody.velocity * _const;
        _eyeballvector = _rigidbody.velocity * _constball;
        if (_rigidbody.velocity.magnitude >= 0)
        {
            if(_rigidbody.velocity.magnitude <= 10)
            {
                // The stretch uses the eyeball factor: with _scale.y 1 and a vertical speed of -10
                // the y scale is 0.9.
                _bodyTransform.localScale = new Vector3(1, _scale.y + (_rigidbody.velocity.y * _constball), 1);
                _shadowTransform.localScale = new Vector3(1, _scale.y + (_rigidbody.velocity.y * _constball), 1);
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
    }
    public override void _virtualAnimation()
    {
        base._virtualAnimation();

        switch (_state)
        {
            case eBarteriaSTATE.NULL:
                {
                    // The NULL state hides the shadow but, unlike the bomb, leaves the physics
                    // simulation as it is.
                    if (_shadowTransform.gameObject.activeInHierarchy)
                    {
                        _shadowTransform.gameObject.SetActive(false);
                    }
                }
                break;
            case eBarteriaSTATE.Start:
                {//스타트 할때 실행
                    _shadowTransform.gameObject.SetActive(true);
                    _rigidbody.simulated = true;
                    _SetState(eBarteriaSTATE.Live);
                }
                break;
            case eBarteriaSTATE.Live://생존시
                break;
            case eBarteriaSTATE.Die:
                break;

        }
    }
    // Use this for initialization
    void Start()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
        _Oldeye = _eyeTransform.localPosition;
        _OldeyeBall = _eyeballTransform.localPosition;
        // HP is filled from the inspector's maximum, the reverse of the bomb's setup.
        _nHp = _nMaxHP;
        _sound = GetComponent<AudioSource>();
    }
    private void FixedUpdate()
    {
        _PhysicMove();
    }
    private void Update()
    {
        _virtualAnimation();
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer"))
        {
            _ReflectWall(other.gameObject.GetComponent<cWall>());
            _ReflectAddPorce(_rigidbody.velocity.magnitude);
            return;
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Ground_PlayerLayer"))
        {
            _EffectHurt(other.contacts[0].point);
            return;
        }
        else if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            // When bumped by another monster, the other body's cBarteriaBase gets _AddPorce(10).
            // Each branch returns, so only one reaction runs per collision.
            other.gameObject.GetComponent<cBarteriaBase>()._AddPorce(10);
            return;
        }
    }

}
