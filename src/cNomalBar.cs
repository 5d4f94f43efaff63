/*
 * A bar that, only in its UP state, damages a Ground_MonsterLayer object by the upgrade damage,
 * shows a hurt effect at the first contact point and plays its second clip.
 */
using UnityEngine;

public class cNomalBar : cBarBase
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

    // Start is called before the first frame update
    void Start()
    {
        _Init();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (_state == _eBarState.UP)
        {
            // Hits closer than 2 units to _pivot are ignored, so a monster 1.5 units from the
            // pivot takes no damage.
            if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer") && Vector2.Distance(other.transform.position, _pivot.position) >= 2.0f)
            {
                cBarteriaBase tempBase = other.gameObject.GetComponent<cBarteriaBase>();
                tempBase._HpDown(_skilldamager, _eEffectSTATE.NULL);
                tempBase._EffectHurt(other.contacts[0].point);
                _audio.PlayOneShot(_clip[1]);
            }
        }
    }
}
