/*
 * Sends a shot off at the fixed velocity _ve each time it is enabled. It switches itself off on
 * striking a monster, wall or object layer, but only a target on layer 9 takes damage and shows a
 * hurt effect at the first contact point.
 */
using UnityEngine;

public class cSkill13 : MonoBehaviour {

	public Vector2 _ve;
	float _damager = 1;
	Rigidbody2D _rigidbody;
	void Awake()
	{
		_rigidbody = this.GetComponent<Rigidbody2D>();
	}

	void OnEnable()
	{
		_rigidbody.velocity = _ve;
	}
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer")
		|| other.gameObject.layer == LayerMask.NameToLayer("Wall_Layer")
		|| other.gameObject.layer == LayerMask.NameToLayer("ObjectLayer"))
		{
			if(other.gameObject.layer == 9)
			{
				cBarteriaBase bb = other.gameObject.GetComponent<cBarteriaBase>();
				bb._HpDown(_damager,_eEffectSTATE.NULL);
				bb._EffectHurt(other.contacts[0].point);
			}
			this.gameObject.SetActive(false);
		}
	}
	public void _SetDamager(float damager)
	{
		_damager = damager;
	}
}
