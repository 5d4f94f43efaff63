using UnityEngine;

/// <summary>
/// A poison effect. It deals _damager at once, then once every 3 seconds, until the creature's HP
/// reaches 0.
/// </summary>
public class cSkillPoison : MonoBehaviour
{
	
	float _time;
	public	 _eBarteriaSkill	_skillstate;

	public GameObject _effect;

	cBarteriaBase _base;

	float _damager = 10;
	int _skilltime = 3;

	// Use this for initialization
	void Start()
	{
		_base = GetComponent<cBarteriaBase>();
		_effect = cObjectPool.SharedInstance.GetPooledObject("poison");
		if(_effect != null)
		{
			_effect.transform.parent = transform;
			_effect.transform.localPosition = Vector2.zero;
			_effect.transform.localScale = new Vector2(1.5f,1.5f);
			_effect.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		switch(_skillstate)
		{
		case _eBarteriaSkill.Awake:
			_base._EffectHurt(_base.transform.position);
			// The first tick uses the NULL effect state, and later ticks use Poison.
			_base._HpDown(_damager,_eEffectSTATE.NULL);
			_skillstate = _eBarteriaSkill.Update;
			break;
		case _eBarteriaSkill.Start:
			break;
		case _eBarteriaSkill.Update:
			_time += Time.deltaTime;
			if(_time >= _skilltime)
			{
				_time = 0;
				_base._EffectHurt(_base.transform.position);
				_base._HpDown(_damager,_eEffectSTATE.Poison);
			}
			// At zero HP the pooled effect goes back to cHint and is turned off, and the poison
			// ends.
			if(_base._nHp <= 0f)
			{
				if(_effect != null)
				{
					_effect.GetComponent<cHint>()._Start();
				}
				Destroy(this);
			}
			break;
		case _eBarteriaSkill.Return:
			break;
		}
	}

	public void _SetDamager(float damager)
	{
		_damager = damager;
	}
}
