/*
 * A bacterium that, after _skillCollTime seconds in its skill's Update step, clears one whole
 * column of the map and then kills itself in ash. FixedUpdate runs _PhysicMove, which wakes a
 * stopped body, squashes body and shadow, and leans the face with the velocity. Update runs
 * _virtualAnimation, whose base part handles effects, the progress step and death, then drives
 * _skill: Start moves to Update, which counts time toward the clear. _Init resets the timer along
 * with the base state.
 */
using UnityEngine;

public class cBarteriaAllKill : cBarteriaBase
{
    public GameObject _AbsObject;
    public float _time = 0;
    public Transform _eyeTransform;
    public Transform _eyeballTransform;
    public Transform _mouthTransporm;
    public Transform _shadowTransform;
    public float _skillCollTime = 10f;
    /// <summary>
    /// Damage the bacterium deals itself after the clear; with ASH it dies unless its HP is above
    /// 9999.
    /// </summary>
    private float _skillVlaue = 9999f;
    private const float _const = 0.01f;
    private const float _constY = 0.075f;
    private const float _constball = 0.008f;
    private Vector3 _eyevector = Vector2.zero;
    private Vector3 _eyeballvector = Vector2.zero;
    private Vector3 _mouthVector = Vector2.zero;
    private Vector3 _Oldeye = Vector3.zero;
    private Vector3 _OldeyeBall = Vector3.zero;
    private Vector3 _OldMouthVector = Vector3.zero;

    public override void _Init()
    {
        base._Init();
        _time = 0f;
    }

    public override void _PhysicMove()
    {
        base._PhysicMove();
        _velocity = _rigidbody.velocity;
        _NotMoveAwake();
        // Eyes and mouth lean with the velocity from the rest positions saved in Start: a velocity
        // of (0, -5) moves the eye and mouth 0.05 down and the eyeball 0.04 down.
        _eyevector = _rigidbody.velocity * _const;
        _eyeballvector = _rigidbody.velocity * _constball;
        _mouthVector = _rigidbody.velocity * _const;
        // Up to speed 10, the body and shadow stretch on y only; for example, vy -5 gives the rest
        // y minus 0.05. When faster, both return to the set scale.
        if (_rigidbody.velocity.magnitude >= 0 && _rigidbody.velocity.magnitude <= 10)
        {
            _bodyTransform.localScale = new Vector3(1, _scale.y + _rigidbody.velocity.y * _const, 1);
            _shadowTransform.localScale = new Vector3(1, _scale.y + _rigidbody.velocity.y * _const, 1);
        }
        else
        {
            _shadowTransform.localScale = _settingScale;
            _bodyTransform.localScale = _settingScale;
        }
        _eyeTransform.localPosition = _eyevector + _Oldeye;
        _eyeballTransform.localPosition =  _eyeballvector + _OldeyeBall;
        _mouthTransporm.localPosition = _mouthVector + _OldMouthVector;
    }

    public override void _virtualAnimation()
    {
        base._virtualAnimation();
        switch (_state)
        {
            // While in NULL, as _Init leaves it, the shadow is hidden and physics is off.
            case eBarteriaSTATE.NULL:
                if (_shadowTransform.gameObject.activeInHierarchy)
                {
                    _shadowTransform.gameObject.SetActive(false);
                }
                _rigidbody.simulated = false;
                break;
            // The base part above has already stepped the progress bar, and the skill switch in
            // Update turns Start into Update in this same frame.
            case eBarteriaSTATE.Start:
                _shadowTransform.gameObject.SetActive(true);
                _rigidbody.simulated = true;
                _SetState(eBarteriaSTATE.Live);
                _skill = _eBarteriaSkill.Start;
                break;
            case eBarteriaSTATE.Live:

                break;
            case eBarteriaSTATE.Die:

                break;
        }
    }


    void Start()
    {
        // This Start hides the base one, so the Rigidbody2D and AudioSource are fetched here and
        // the rest poses of the face are saved.
        _rigidbody = GetComponent<Rigidbody2D>();
        _sound = GetComponent<AudioSource>();
        _Oldeye = _eyeTransform.localPosition;
        _OldeyeBall = _eyeballTransform.localPosition;
        _OldMouthVector = _mouthTransporm.localPosition;
        _nHp = _nMaxHP;
    }

    void FixedUpdate()
    {
        _PhysicMove();
    }

    void Update()
    {
        _virtualAnimation();
        switch (_skill)
        {
            case _eBarteriaSkill.Awake:
                
                break;
            case _eBarteriaSkill.Start:
                _skill = _eBarteriaSkill.Update;
                break;
            case _eBarteriaSkill.Update:
                _time += Time.deltaTime;
                if (_time > _skillCollTime)
                {
                    // Looks for a layer 12 collider within 0.5 of the centre; if there is none,
                    // _time is not reset and the search repeats every frame.
                    Collider2D tile = Physics2D.OverlapCircle(transform.position, 0.5f, 1 << 12);
                    if (tile != null)
                    {
                        // The index modulo 6 picks the column; for example, _idx 14 gives 2, and
                        // the loop visits 2, 8, 14 up to 44, so _mapList needs column + 43
                        // entries.
                        int tileindex = tile.GetComponent<cMap>()._idx % 6;
                        GameObject skillobj = Instantiate(_AbsObject,
                            cMainGame._GetInst()._mapManager._mapList[tileindex].transform);
                        skillobj.transform.localPosition = new Vector2(0, -4.5f);
                        for (int i = 0; i < 8; i++)
                        {
                            // A character is deleted and handed to the waste basket, and anything
                            // else is destroyed; each visited entry, empty or not, becomes
                            // Impossibility.
                            if (cMainGame._GetInst()._mapManager._mapList[tileindex]._object != null)
                            {
                                if (cMainGame._GetInst()._mapManager._mapList[tileindex]._object.GetComponent<cCharacterObject>())
                                {
                                    cMainGame._GetInst()._mapManager._mapList[tileindex]._object.GetComponent<cCharacterObject>()._Delete();
                                    cWasteBasketManager._GetInst()._ObjectInCharacter(cMainGame._GetInst()._mapManager._mapList[tileindex]._object.GetComponent<cCharacterObject>());
                                }
                                else
                                {
                                    DestroyObject(cMainGame._GetInst()._mapManager._mapList[tileindex]._object);
                                }
                                cMainGame._GetInst()._mapManager._mapList[tileindex]._object = null;
                            }
                            cMainGame._GetInst()._mapManager._mapList[tileindex]._state = eMAPSTATE.Impossibility;
                            tileindex += 6;
                        }
                        _time = 0;
                        // The ASH effect makes the next base _virtualAnimation show ash, set Die
                        // and run the death.
                        _HpDown(_skillVlaue, _eEffectSTATE.ASH);
                    }
                }


                break;

            case _eBarteriaSkill.Return:

                break;
        }
    }


    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer"))
        {
            _ReflectWall(other.gameObject.GetComponent<cWall>());
            _ReflectAddPorce(_rigidbody.velocity.magnitude);
        }
        else if (other.gameObject.layer == LayerMask.NameToLayer("Ground_PlayerLayer"))
        {
            _EffectHurt(other.contacts[0].point);
        }
    }
}
