/*
 * Slows a monster for five seconds by calling _AddPorce each frame with a value taken from its
 * starting velocity, then makes one last call with another value as it removes itself.
 */
using UnityEngine;

public class cSkillSlow : MonoBehaviour
{
	
	float _time;	
	public	 _eBarteriaSkill	_skillstate;

	public GameObject _effect;

	cBarteriaBase _base;
	public	Vector2 _oldvelocity;
	public	float _speed;
	
	int _skilltime = 5;

	void Start()
	{
		_base = GetComponent<cBarteriaBase>();
		_oldvelocity = _base._GetRigidbody().velocity;
		// A velocity of (10, 0) becomes (2, 0), so _speed is 4, and the final call uses 100 / 2 =
		// 50.
		_speed = (_oldvelocity/5f).sqrMagnitude;
	}
	void Update ()
	{
		_base._AddPorce(_speed);
		_time += Time.deltaTime;
		if(_time >= _skilltime)
		{
			_time = 0;
			_base._AddPorce(_oldvelocity.sqrMagnitude/2f);
			Destroy(this);
		}
	}
}
