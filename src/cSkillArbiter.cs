/*
 * Hides each monster that stays inside its trigger by giving it a cSkillHide, skipping
 * cBarteriaArbiter monsters and those already hiding. When a monster leaves, its cSkillHide is set
 * to Retrun with its timer at zero, so it fades back in.
 */
using UnityEngine;

public class cSkillArbiter : MonoBehaviour {

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
		{
			if(other.GetComponent<cBarteriaArbiter>() == true)
				return;
			if(other.GetComponent<cSkillHide>() == true)
				return;
			other.gameObject.AddComponent<cSkillHide>();
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
		{
			if(other.GetComponent<cSkillHide>() == true)
			{
				other.GetComponent<cSkillHide>()._time = 0;
				other.GetComponent<cSkillHide>()._state = _eHidestate.Retrun;
			}
		}
	}
}
