using UnityEngine;

/// <summary>
/// The hot dog bar (prefab Bar/DropletBar): it has no attack. A bacterium it meets while it swings
/// up grows, as the droplet mushroom grows it (cSkill8), by the bar's value in thousandths of its
/// size (50 at level 1: 0.05), up to 2.5 times its size.
/// </summary>
public class cDropletBar : cBarBase
{
    private int _skilldamager = 50;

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
                if (other.transform.localScale.x >= 2.5f)
                    return;

                float size = other.transform.localScale.x + _skilldamager / 1000f;
                if (other.gameObject.GetComponent<cSkill8>())
                    other.gameObject.GetComponent<cSkill8>()._SetMaximumSize(size);
                else
                    other.gameObject.AddComponent<cSkill8>()._SetMaximumSize(size);
                _audio.PlayOneShot(_clip[1]);
            }
        }
    }
}
