/*
 * Fades a monster's sprites out and back in. Start gathers renderers from the first child's
 * children, following eye-layer children down their first-child chains and skipping shadow-layer
 * ones. Process fades alpha from 1 to 0, and Idle holds it at 0 until cSkillArbiter sets Retrun,
 * which fades it back to 1. End restores full alpha and removes the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class cSkillHide : MonoBehaviour {

	public	float		_time;
	public	_eHidestate	_state;
	
	CircleCollider2D _cir;
	
	public	List<SpriteRenderer> _render = new  List<SpriteRenderer>();
	
	void Start()
	{
		Transform tf = transform.GetChild(0);
		for(int i=0;i<tf.childCount;i++)
		{
			if(tf.GetChild(i).gameObject.layer == LayerMask.NameToLayer("Eye_Layer"))
			{
				_Gettransform(tf.GetChild(i));
				for(int a = 0;a<tf.GetChild(i).transform.childCount;a++)
				{
					_render.Add(tf.GetChild(i).transform.GetChild(a).GetComponent<SpriteRenderer>());
				}
			}
			if(tf.GetChild(i).gameObject.layer != LayerMask.NameToLayer("Shadow_Layer"))
			{
				if(tf.GetChild(i).GetComponent<SpriteRenderer>() !=  null)
				_render.Add(tf.GetChild(i).GetComponent<SpriteRenderer>());
			}
		}
		
		_cir = GetComponent<CircleCollider2D>();
		
		_state = _eHidestate.Start;
	}
	void FixedUpdate()
	{
		switch(_state)
		{
		case _eHidestate.Start:
			_state = _eHidestate.Process;
			break;
		case _eHidestate.Process:
			_time += Time.deltaTime;
			for(int i=0;i<_render.Count;i++)
			{
				// Lerp clamps its t to the range 0 to 1, so the fade ends once _time reaches 1,
				// about one second of fixed steps.
				_render[i].color = new Color(1,1,1,Mathf.Lerp(1,0,_time));
			}
			// Only the last renderer is tested, since every renderer gets the same alpha.
			if(_render[_render.Count-1].color.a <= 0)
			{
				_time = 0;
				_state = _eHidestate.Idle;
			}
			break;
		case _eHidestate.Idle:
			for(int i=0;i<_render.Count;i++)
			{
				_render[i].color = new Color(1,1,1,0);
			}
			break;
		case _eHidestate.Retrun:
			_time += Time.deltaTime;
			for(int i=0;i<_render.Count;i++)
			{
				_render[i].color = new Color(1,1,1,Mathf.Lerp(0,1,_time));
			}
			if(_render[_render.Count-1].color.a >= 1)
			{
				_time = 0;
				for(int i=0;i<_render.Count;i++)
				{
					_render[i].color = new Color(1,1,1,1);
				}
				_state = _eHidestate.End;
				
			}
			break;
		case _eHidestate.End:
			for(int i=0;i<_render.Count;i++)
			{
				_render[i].color = new Color(1,1,1,1);
			}
			Destroy(this);
			break;
		}
	}
	void	_Gettransform(Transform tf)
	{
		if(tf.childCount >=1 )
		{
			_render.Add(tf.GetChild(0).GetComponent<SpriteRenderer>());
			_Gettransform(tf.GetChild(0));
		}
	}
}
