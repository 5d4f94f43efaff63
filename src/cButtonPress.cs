/*
 * Shrinks the object by 0.1 on x and y while pressed and restores the scale saved at Start on
 * release.
 */
using UnityEngine;

public class cButtonPress : MonoBehaviour {

	public Vector2 scale;

	void Start()
	{
		//디폴트 scale값을 저장시켜준다.
		scale = transform.localScale;
	}

	void OnPress (bool press)
	{
		if (press == true) {
			transform.localScale = new Vector3(scale.x - 0.1f, scale.y - 0.1f);
			return;
		}
		transform.localScale = scale;
	}
}
