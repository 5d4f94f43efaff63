/*
 * A bar that, in its UP state, damages any Ground_MonsterLayer object it hits by the upgrade
 * damage, shows a hurt effect at the first contact point and plays its second clip. Unlike
 * cNomalBar, it has no distance limit.
 */
using UnityEngine;

public class cSwordBar : cBarBase
{
    private int _skilldamager = 10;

    public override void _Init()
    {
        base._Init();
        // The upgrade damage replaces the default 10.
        _skilldamager = cRoot._GetInst()._bar._GetUpgread()._GetDamager();
    }

    public override void _Animation()
    {
        base._Animation();
    }

    // Start is called before the first frame update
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
                tempBase._HpDown(_skilldamager, _eEffectSTATE.NULL);
                tempBase._EffectHurt(other.contacts[0].point);
                _audio.PlayOneShot(_clip[1]);
            }
        }
    }
}
