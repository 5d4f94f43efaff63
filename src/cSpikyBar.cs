/*
 * A bar whose spike skill starts ready in Attack. The first Ground_MonsterLayer hit in that state
 * plays the effect, damages every collider in a 2.5 by 1.5 box at its position plus _offset, and
 * moves to Delay. Delay becomes Delaying on the next frame, which waits 3 seconds before returning
 * to Attack. NULL and Idle also jump straight to Attack.
 */
using UnityEngine;

public class cSpikyBar : cBarBase
{
    public float _skilltime;

    private float _delaytime = 3f;

    public Vector3 _offset;

    private int _skilldamager = 5;

    public Animator _effect;


    public override void _Init()
    {
        base._Init();
        _skillstate = _eBarSkillState.Attack;
        _skilldamager = cRoot._GetInst()._bar._GetUpgread()._GetDamager();
    }

    public override void _Animation()
    {
        base._Animation();
        switch (_skillstate)
        {
            case _eBarSkillState.NULL:
                {
                    _skillstate = _eBarSkillState.Attack;
                }
                break;

            case _eBarSkillState.Idle:
                {
                    _skillstate = _eBarSkillState.Attack;
                }
                break;

            case _eBarSkillState.Attack:
                break;

            case _eBarSkillState.Delay:
                {
                    _skillstate = _eBarSkillState.Delaying;
                }
                break;

            case _eBarSkillState.Delaying:
                {
                    _skilltime += Time.deltaTime;
                    if (_skilltime >= _delaytime)
                    {
                        _skillstate = _eBarSkillState.Attack;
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
                _effect.SetTrigger("_isattack");
                // The box turns with the rigidbody's rotation. Each collider found is expected to
                // carry cBarteriaBase, since that component is used without a check.
                Collider2D[] collider2Ds = Physics2D.OverlapBoxAll(transform.position + _offset, new Vector2(2.5f, 1.5f), _rigidbody.rotation, 512);
                for (int i = 0; i < collider2Ds.Length; i++)
                {
                    cBarteriaBase tempBase = collider2Ds[i].gameObject.GetComponent<cBarteriaBase>();
                    tempBase._HpDown(_skilldamager, _eEffectSTATE.NULL);
                    // The hurt effect appears at each target's centre, because the box query
                    // yields no contact point.
                    tempBase._EffectHurt(tempBase.transform.position);
                }
                _audio.PlayOneShot(_clip[1]);
                // After one hit, further contacts do nothing until Delaying has run its 3 seconds.
                _skillstate = _eBarSkillState.Delay;
            }
        }
    }
}
