/*
 * Drives a bomb monster that launches upward, reflects off walls and counts its collisions with
 * monsters. Each fixed step it squashes its body and shadow by vertical speed and shifts the eyes
 * and mouth along the velocity from their start positions. Each frame a state machine runs NULL,
 * Start and Live, and after two monster hits in Live the bomb explodes and enters Die. Die leaves
 * an ash effect, then returns the bomb to its owning cHeadCoin or destroys it.
 */
using UnityEngine;
public class cSkillBoom : cBarteriaBase {
	public	cHeadCoin	_headcoin;
	public	Transform	_eyeball_1vector;
	public	Transform	_eyeball_2vector;
	public	Transform	_shadowTransform;
	public	Transform	_mouthTransporm;

	Vector3 _eyeball1vector = Vector2.zero;
	Vector3 _eyeball2vector = Vector2.zero;
	Vector3 _mouthVector = Vector2.zero;
	const float _const = 0.01f;
	const float _constY = 0.075f;
	const float _constball = 0.008f;
	/// <summary>
	/// Start positions of the eyes and mouth, recorded in Start; each step adds the velocity
	/// offsets to these.
	/// </summary>
	Vector3 _Oldeye = Vector3.zero;
	Vector3 _OldeyeBall = Vector3.zero;
	Vector3 _OldMouthVector = Vector3.zero;
	int		_stackcount = 0;

	float	_radius = 1f;
	public	GameObject	_boomEffect;
	public override void	_PhysicMove()
	{
		base._PhysicMove();
		_velocity = _rigidbody.velocity;
		_NotMoveAwake();
	
		
		
		_eyeball1vector = _rigidbody.velocity * _constball;
		_eyeball2vector = _rigidbody.velocity * _constball;
		_mouthVector = _rigidbody.velocity * _const;
		if(_rigidbody.velocity.magnitude >= 0)
		{
			if(_rigidbody.velocity.magnitude <= 10)
			{
				// Below speed 10 the height tracks vertical velocity: with _scale.y at 1 and a
				// vertical speed of 5, the y scale becomes 1 + 5 × 0.01 = 1.05, and falling
				// shortens it.
				_bodyTransform.localScale = new Vector3(1,_scale.y + _rigidbody.velocity.y * _const,1);
				_shadowTransform.localScale = new Vector3(1,_scale.y + _rigidbody.velocity.y * _const,1);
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
		_eyeball_1vector.localPosition  = _eyeball1vector+_Oldeye;
		_eyeball_2vector.localPosition  = _eyeball2vector+_OldeyeBall;
		_mouthTransporm.localPosition  = _mouthVector+_OldMouthVector;
	}
	public override void	_virtualAnimation()
	{
		switch(_state)
		{
			case eBarteriaSTATE.NULL:
				_state = eBarteriaSTATE.Start;
				break;
			case eBarteriaSTATE.Start:
				_state = eBarteriaSTATE.Live;
				break;
			case eBarteriaSTATE.Live:
				if(_stackcount >= 2)
				{
					_BombAttack();
					_state = eBarteriaSTATE.Die;
					
				}
				break;
			case eBarteriaSTATE.Die:
				// Reset here so a bomb handed back to its head coin starts its next flight with no
				// hits counted.
				_stackcount = 0;
				GameObject ashe = cAshPoolManager._GetInst()._GetAshEffect();
				if(ashe != null)
				{
					ashe.transform.localScale = new Vector2(1.5f,1.5f);
					ashe.transform.position = transform.position;
					ashe.SetActive(true);
				}
				if(_headcoin != null)
				{	
					_headcoin._ReTrunBomb(this);
					gameObject.SetActive(false);
				}
				else
				{
					DestroyObject(gameObject);
				}
				break;
		}
	}

	// Use this for initialization
	void Start () {
		_rigidbody = GetComponent<Rigidbody2D>();
		_sound = GetComponent<AudioSource>();
		_Oldeye = _eyeball_1vector.localPosition;
		_OldeyeBall = _eyeball_2vector.localPosition;
		_OldMouthVector = _mouthTransporm.localPosition;
		// Range gives x between -0.1 and 0.1, so the launch velocity is at most ±1.5 sideways and
		// 15 upward.
		_rigidbody.velocity = new Vector2(Random.Range(-0.1f,0.1f),1) * 15;
		_boomEffect = Instantiate(Resources.Load("Effect_Unitboom/Effect_Unitboom")) as GameObject;
		_boomEffect.SetActive(false);
		_boomEffect.transform.parent = null;
		_boomEffect.transform.localPosition = Vector2.zero;
		_boomEffect.transform.localScale = new Vector2(2f,2f);
	}
	
	void FixedUpdate () {
		_PhysicMove();
	}
	void Update()
	{
		_virtualAnimation();
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.layer ==  LayerMask.NameToLayer("Wall_Layer"))
		{
			_ReflectWall(other.gameObject.GetComponent<cWall>());
			_ReflectAddPorce(_rigidbody.velocity.magnitude);
			
		}
		else if(other.gameObject.layer ==  LayerMask.NameToLayer("Ground_MonsterLayer"))
		{
			_stackcount++;
		}
	}
	void	_BombAttack()
	{
		// The mask 1 << 9 limits the search to layer 9 within radius 1, and the layer check below
		// narrows it again by name.
		Collider2D[] hitColliders = Physics2D.OverlapCircleAll(transform.position, _radius, 1 << 9);
		
        int i = 0;
        while (i < hitColliders.Length)
        {
			if(hitColliders[i].gameObject.layer ==  LayerMask.NameToLayer("Ground_MonsterLayer"))
			{
				cBarteriaBase bb = hitColliders[i].gameObject.GetComponent<cBarteriaBase>();
				bb._HpDown(100,_eEffectSTATE.ASH);
				// Each monster caught takes 100 ASH damage and is pushed straight away from the
				// blast centre at speed 5.
				bb._GetRigidbody().velocity = (hitColliders[i].bounds.center - transform.position).normalized * 5;
			}
            i++;
        }
		_boomEffect.SetActive(true);
		_boomEffect.transform.position = transform.position;
	}
}
