/*
 * Burns the cBarteriaBase on the same object. A pooled flame effect is attached as a child, and
 * Fire damage lands once at the start and then every second. After five seconds the effect is
 * handed back through cHint and the component removes itself.
 */
using UnityEngine;

public class cSkillFlame : MonoBehaviour {

	public	 _eBarteriaSkill	_skillstate;
	float _time;
	float _liveTime;

	public GameObject _effect;

	cBarteriaBase _base;

	int _skilltime = 1;

	public float _damager = 10;
	int _liveoverTime = 5;

	void OnDisable()
	{
		// The effect is detached and turned off here only while its parent is still active.
		if(_effect != null && _effect.transform.parent != null)
		{
			if(_effect.transform.parent.gameObject.activeInHierarchy)
			{
				_effect.transform.parent = null;
				_effect.SetActive(false);
			}
		}
	}
	void Start()
	{
		_base = GetComponent<cBarteriaBase>();
		_effect = cObjectPool.SharedInstance.GetPooledObject("flame");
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
		_liveTime += Time.deltaTime;
		if(_liveTime >= _liveoverTime)
		{
			if(_effect != null)
			{
				_effect.GetComponent<cHint>()._Start();
			}
			// Destroy is deferred to the end of the frame, so the switch below still runs once.
			Destroy(this);
		}
		switch(_skillstate)
		{
		case _eBarteriaSkill.Awake:
			_base._EffectHurt(_base.transform.position);
			_base._HpDown(_damager,_eEffectSTATE.Fire);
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
				_base._HpDown(_damager,_eEffectSTATE.Fire);
			}
			break;
		case _eBarteriaSkill.Return:
			break;
		}
	}
}
