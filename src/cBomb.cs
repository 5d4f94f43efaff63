/*
 * Runs a bomb unit that counts down on its tile, blasts nearby monsters, then frees the tile and
 * hides. Start calls _Init to cache the collider and creates the explosion effect as a child.
 * Update then drives _VirtualAnimation through Idle, Attack, Attacking and Die. Other code can set
 * Seal, which parks the bomb in Sealing, or Delayiing, which sends it back to Idle.
 */
using UnityEngine;

public class cBomb : cCharacterObject {
    public SpriteRenderer _head;
    private CircleCollider2D _collider;
    public GameObject _boomEffect;
    public float _time;
    public float _idletime = 10;
    public float _attacktime =1;
    public float _radius = 4;
    public float _bouncePower = 5;
    public float _attackPower = 20;
    float _lerpG;
    bool _isWarning;

    public cBomb() {
    }

    public override void _Init() {
        base._Init();
        _collider=GetComponent<CircleCollider2D>();
    }

    public override void _VirtualAnimation() {
        base._VirtualAnimation();

        switch(_state) {
            case _eMushRoomState.Idle:
                _time+=Time.deltaTime;
                // Green falls from 1 to 0 over 10 seconds while red and blue stay 1, so the head
                // fades from white to magenta, matching the default _idletime.
                _lerpG=Mathf.Lerp(1,0,_time*0.1f);
                _head.color=new Color(1f,_lerpG,1f);
                // Warning animation starts 4 seconds before the blast, once per life via _isWarning.
                if(_time>=_idletime-4 && !_isWarning) {
                    _animator.SetBool("_isbase",true);
                    _isWarning=true;
                }

                // The blast goes off after _idletime (default 10 s), and the timer restarts for
                // the Attacking wait.
                if(_time>_idletime) {
                    _state=_eMushRoomState.Attack;
                    _time=0;
                }
                break;
            case _eMushRoomState.Attack:
                // The collider is turned off first so that monsters are no longer pushed by
                // contact.
                _collider.enabled=false;
                _sound.PlayOneShot(_sound.clip);
                _animator.SetTrigger("_isattack");
                _boomEffect.SetActive(true);

                // The mask 1 << 9 limits hits to layer 9, and each hit is then checked against
                // Ground_MonsterLayer by name.
                Collider2D[] hitColliders=Physics2D.OverlapCircleAll(transform.position,_radius,1 << 9);

                for(int i=0;i<hitColliders.Length;i++) {
                    if(hitColliders[i].gameObject.layer==LayerMask.NameToLayer("Ground_MonsterLayer")) {
                        cBarteriaBase bar=hitColliders[i].gameObject.GetComponent<cBarteriaBase>();
                        bar._HpDown(_skillvalue,_eEffectSTATE.ASH);
                        // Each monster loses _skillvalue HP and is thrown straight away from the
                        // bomb at _attackPower: a monster 3 units to the right gets a velocity of
                        // (20,0).
                        bar._GetRigidbody().velocity=(hitColliders[i].bounds.center - transform.position).normalized*_attackPower;
                    }
                }
                _state=_eMushRoomState.Attacking;
                break;
            case _eMushRoomState.Attacking:
                _time+=Time.deltaTime;
                // The explosion lasts _attacktime (1 s) before the bomb is removed.
                if(_time>_attacktime) {
                    _state=_eMushRoomState.Die;
                }
                break;
            case _eMushRoomState.Die:
                // The parent cMap is marked Empty, the bomb is detached from it and then hidden.
                if(transform.parent.GetComponent<cMap>()!=null) {
                    transform.parent.GetComponent<cMap>()._state=eMAPSTATE.Empty;
                }
                transform.parent=null;
                gameObject.SetActive(false);
              
                break;
            case _eMushRoomState.Delayiing:
                _state=_eMushRoomState.Idle;
                break;
            case _eMushRoomState.Seal:
                // Resetting the timer here means a bomb that is sealed and then resumed restarts
                // its countdown from zero.
                _time=0;
                _state=_eMushRoomState.Sealing;
                break;
            case _eMushRoomState.Sealing:
                break;

        }
    }

    void Start() {
        _Init();

        _boomEffect=Instantiate(Resources.Load("Effect_Unitboom/Effect_Unitboom")) as GameObject;
        _boomEffect.SetActive(false);
        _boomEffect.transform.parent=transform;
        _boomEffect.transform.localPosition=Vector2.zero;
        _boomEffect.transform.localScale=new Vector2(1.5f,1.5f);
    }

    void Update() {
        _VirtualAnimation();
    }

    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.layer==LayerMask.NameToLayer("Ground_MonsterLayer")) {
            cBarteriaBase bar=other.gameObject.GetComponent<cBarteriaBase>();
            // Monsters that touch the bomb get a fixed push of 5.
            bar._AddPorce(5f);
        }
    }


}
