/*
 * Gives each monster entering this trigger a cSkillFlame with the linked flame's damage; a monster
 * that already carries one is left untouched, damage included.
 */
using UnityEngine;

public class cFlameBox : MonoBehaviour
{
    public cFlame _flame;

    #region 충돌
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            if(other.gameObject.GetComponent<cSkillFlame>() == null)
            {
                cSkillFlame skill = other.gameObject.AddComponent(typeof(cSkillFlame)) as cSkillFlame;
                skill._damager = _flame._GetDamager();
            }
        }
    }
    #endregion
}
