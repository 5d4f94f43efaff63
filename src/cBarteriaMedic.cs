/*
 * Each physics step moves the bacterium through the base movement and then runs a small skill
 * state: _virtualAnimation turns a fresh one from Start to Live and arms the skill, and the first
 * FixedUpdate turns the skill from Start to Update. After that the timer grows each step, and once
 * it passes _skillCollTime the bacterium heals its neighbours and the timer starts over.
 */
using UnityEngine;

/// <summary>
/// Enemy that restores _skillVlaue HP to the other bacteria within _radius every _skillCollTime
/// seconds after it starts, with a healing effect on each.
/// </summary>
public class cBarteriaMedic : cBarteriaBase
{
    private float _time;
    public float _skillCollTime = 5;
    public float _skillVlaue = 1;
    public float _radius = 1.5f;

    public override void _virtualAnimation()
    {
        base._virtualAnimation();
        if (_state == eBarteriaSTATE.Start)
        {
            _SetState(eBarteriaSTATE.Live);
            _skill = _eBarteriaSkill.Start;
        }
    }

    private void FixedUpdate()
    {
        _PhysicMove();
        switch (_skill)
        {
            case _eBarteriaSkill.Start:
                _skill = _eBarteriaSkill.Update;
                break;
            case _eBarteriaSkill.Update:
                _time += Time.deltaTime;
                // The test is strictly greater, so with the default of 5 the heal comes on the
                // first step past 5 seconds, not at exactly 5.
                if (_time > _skillCollTime)
                {
                    _Healing();
                    _time = 0;
                }
                break;
        }
    }

    private void _Healing()
    {
        // The mask is 1 shifted by the layer's index, so only colliders on the ground monster
        // layer are found.
        Collider2D[] list = Physics2D.OverlapCircleAll(transform.position, _radius, 1 << LayerMask.NameToLayer("Ground_MonsterLayer"));
        for (int i = 0; i < list.Length; i++)
        {
            // The medic lies on the same layer and inside its own circle, so it would heal itself
            // without this skip.
            if (list[i].gameObject == gameObject)
                continue;
            list[i].GetComponent<cBarteriaBase>()._HpUp(_skillVlaue);
            // A null effect only skips the visual; the HP was already given above.
            GameObject effect = cSkillHealingManager._GetInst()._GetSkill11Effect();
            if (effect != null)
            {
                effect.transform.position = list[i].transform.position;
                effect.SetActive(true);
            }
        }
    }
}
