/*
 * Kicks the coin upward with a force of 500 when enabled, and with 1500 more on _Fire.
 */
using UnityEngine;

public class cSkillCoin : MonoBehaviour {

	Rigidbody2D _rigibody;
	void Awake()
	{
		_rigibody = GetComponent<Rigidbody2D>();
	}
	void OnEnable()
	{
		_rigibody.AddForce(Vector2.up*500);
	}
	public void	_Fire()
	{
		_rigibody.AddForce(Vector2.up*1500);
	}
}
