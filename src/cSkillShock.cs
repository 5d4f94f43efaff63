/*
 * Chains a short lightning shock across touching monsters. Start reuses a layer-18 child as the
 * effect, or else attaches a pooled lightning effect, and the shock ends after 1.25 seconds. On
 * touching a monster it passes on a new shock with _delivery one higher and hits it at once, or
 * restarts a shock already there through _Init. A shock whose _delivery has reached 2 stops
 * instead.
 */
using UnityEngine;

public class cSkillShock : MonoBehaviour {

	/// <summary>
	/// Hop count from the first shock: a shock at 0 creates shocks at 1, those create shocks at 2,
	/// and a shock at 2 creates none.
	/// </summary>
	public int	_delivery;
	const int _MAXdelivery = 2;
	public	GameObject _effect;

	public float _time;
	const float _attacktime = 1.25f;
	public	float _skilldamager = 10f;
	
	void Start()
	{
		// Starts at child 1. If a child on layer 18 exists, it is reused as the effect, and no
		// pooled effect is taken.
		for(int a=1;a<transform.childCount;a++)
		{
			if(transform.GetChild(a).gameObject.layer == 18)
			{
				_effect = transform.GetChild(a).gameObject;
				_effect.SetActive(true);
				return;
			}
		}
		_effect =  cObjectPool.SharedInstance.GetPooledObject("lightning");
		if(_effect != null)
		{
			_effect.transform.parent = transform;
			_effect.transform.localPosition = Vector2.zero;
			_effect.transform.localScale = new Vector2(1.5f,1.5f);
			_effect.SetActive(true);
		}	
	
	}
	void Update()
	{
		_time += Time.deltaTime;
		if(_time >= _attacktime)
		{
			if(_effect != null)
			{
				_effect.SetActive(false);
			}
			Destroy(this);
		}
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
		{
			// A shock at its last delivery ends here and passes on no more.
			if(_delivery >= _MAXdelivery)
			{
				if(_effect != null)
				{
					_effect.SetActive(false);
				}
				Destroy(this);
				return;
			}
			if(other.gameObject.GetComponent<cSkillShock>()== true)
			{
				other.gameObject.GetComponent<cSkillShock>()._Init();
			}
			else
			{
				// AddComponent returns before the new shock's Start runs, so _Hit lands in the
				// same frame and the new shock's effect is set up later.
				cSkillShock temp = (cSkillShock)other.gameObject.AddComponent(typeof(cSkillShock));
				temp._delivery = _delivery;
				temp._delivery++;
				temp._skilldamager = _skilldamager;
				if(_effect != null && _effect.activeInHierarchy == false)
				{
					_effect =  cObjectPool.SharedInstance.GetPooledObject("lightning");
					if(_effect != null)
					{
						_effect.transform.parent = transform;
						_effect.transform.localPosition = Vector2.zero;
						_effect.transform.localScale = new Vector2(1.5f,1.5f);
						_effect.SetActive(true);
					}
				}
				temp._Hit();
			}
		}
	}
	public void	_Init()
	{
		_time = 0;
		_delivery++;
		// Destroy is deferred, so the effect check below still runs for a shock that has just
		// ended.
		if(_delivery >= _MAXdelivery)
		{
			if(_effect != null)
			{
				_effect.SetActive(false);
			}
			Destroy(this);
		}
		if(_effect != null && _effect.activeInHierarchy == false)
		{
			_effect =  cObjectPool.SharedInstance.GetPooledObject("lightning");
			if(_effect != null)
			{
				_effect.transform.parent = transform;
				_effect.transform.localPosition = Vector2.zero;
				_effect.transform.localScale = new Vector2(1.5f,1.5f);
				_effect.SetActive(true);
			}		
		}
	}
	void OnDisable()
	{
		if(_effect != null)
		{
			_effect.SetActive(false);
		}
	}
	public void	_Hit()
	{
		GetComponent<cBarteriaBase>()._HpDown(_skilldamager,_eEffectSTATE.ASH);
	}
}
