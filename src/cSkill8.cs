/*
 * Grows an object's uniform scale toward _MaximumSize, easing from the current scale each fixed
 * step, and removes itself once that size is reached.
 */
using UnityEngine;

public class cSkill8 : MonoBehaviour {
	
	public float _MaximumSize;
	
	float time;
	float lerp;
	
	void OnDisable()
	{
		time = 0;
		lerp = 0;
	}
	void FixedUpdate()
	{
	   if(transform.localScale.x >= _MaximumSize)
		{
			Destroy(this);
		}
		time += Time.deltaTime;
		lerp = Mathf.Lerp(transform.localScale.x,_MaximumSize, time);
		transform.localScale = new Vector3(lerp,lerp);
	}

	public void _SetMaximumSize(float size)
	{
		_MaximumSize = size;
	}
}
