/*
 * A bar whose lightning skill cycles once the main game starts. Idle shows the effect and moves to
 * Attack for 3 seconds, then the effect is hidden for a 3-second Delay before Idle again. Only in
 * Attack does a hit on a Ground_MonsterLayer object shock it: first contact adds a cSkillShock,
 * and later contacts re-initialise it and hit.
 */
using UnityEngine;

public class cLightningBar : cBarBase
{
    public float _skilltime;

    private float _delaytime = 3f;

    private float _attacktime = 3f;

    private int _skilldamager = 7;

    public Animator _effect;

    public override void _Init()
    {
        base._Init();
        // The upgrade data's damage replaces the default 7.
        _skilldamager = cRoot._GetInst()._bar._GetUpgread()._GetDamager();
    }

    public override void _Animation()
    {
        base._Animation();
        switch (_skillstate)
        {
            case _eBarSkillState.NULL:
                {
                    if (cMainGame._GetInst()._Start)
                    {
                        _skillstate = _eBarSkillState.Idle;
                    }
                }
                break;

            case _eBarSkillState.Idle:
                {
                    _effect.gameObject.SetActive(true);
                    _skillstate = _eBarSkillState.Attack;
                }
                break;

            case _eBarSkillState.Attack:
                {
                    // Attack and Delay share _skilltime and reset it to 0 on each switch, so each
                    // phase times from zero. At 60 frames per second, Attack lasts about 180
                    // frames.
                    _skilltime += Time.deltaTime;
                    if (_skilltime >= _attacktime)
                    {
                        _effect.gameObject.SetActive(false);
                        _skillstate = _eBarSkillState.Delay;
                        _skilltime = 0;
                    }
                }
                break;

            case _eBarSkillState.Delay:
                {
                    _skilltime += Time.deltaTime;
                    if (_skilltime >= _delaytime)
                    {
                        _skillstate = _eBarSkillState.Idle;
                        _skilltime = 0;
                    }
                }
                break;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        _Init();
    }

    // Update is called once per frame
    void Update()
    {
        _Animation();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
        {
            if (_skillstate == _eBarSkillState.Attack)
            {
                if (!other.gameObject.GetComponent<cSkillShock>())
                {
                    // A newly added cSkillShock gets no damage value and no _Hit call here; only a
                    // later contact passes _skilldamager and hits.
                    other.gameObject.AddComponent<cSkillShock>();
                }
                else
                {
                    if (other.gameObject.GetComponent<cSkillShock>())
                    {
                        other.gameObject.GetComponent<cSkillShock>()._Init();
                        other.gameObject.GetComponent<cSkillShock>()._skilldamager = _skilldamager;
                        other.gameObject.GetComponent<cSkillShock>()._Hit();
                    }
                }
                // The second clip plays on every Attack-phase hit, whether the shock was added or
                // reused.
                _audio.PlayOneShot(_clip[1]);
            }
        }
    }
}
