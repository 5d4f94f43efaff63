using UnityEngine;

/// <summary>
/// The flame bat (prefab Bar/BatBar). While it swings up, a bacterium it meets near the pivot takes
/// the bat's damage, and one met at the end of the bat (2 units or more from the pivot) is hit out
/// of the field by cBatSkill: a home run.
/// </summary>
public class cBatBar : cBarBase
{
    private int _skilldamager = 1;

    public override void _Init()
    {
        base._Init();
        _skilldamager = cRoot._GetInst()._bar._GetUpgread()._GetDamager();
    }

    public override void _Animation()
    {
        base._Animation();
    }

    void Start()
    {
        _Init();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (_state == _eBarState.UP)
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
            {
                cBarteriaBase tempBase = other.gameObject.GetComponent<cBarteriaBase>();
                if (Vector2.Distance(other.transform.position, _pivot.position) >= 2.0f)
                {
                    if (tempBase.GetComponent<cBatSkill>() == null)
                        other.gameObject.AddComponent<cBatSkill>();
                }
                else
                {
                    tempBase._HpDown(_skilldamager, _eEffectSTATE.NULL);
                }
                tempBase._EffectHurt(other.contacts[0].point);
                _audio.PlayOneShot(_clip[1]);
            }
        }
    }
}
