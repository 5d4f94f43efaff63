/*
 * Drives a monster that picks a tile holding a unit, marks it with a pointer, drops onto it from
 * above, seals the unit for a while and then dies. Update calls _virtualAnimation every frame,
 * which walks _throwstate from Awake to Die. Chosen tile indices go into the shared cMainGame
 * _throwList, so a tile already in that list is not picked. The index is removed again when the
 * tile empties during the drop or when the monster dies. _Init resets the state, timer, candidate
 * list and animator children before the object is reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class cBarteriaThrow : cBarteriaBase {

    /// <summary>
    /// States run in the order listed, from Awake to Die; Burst, Bursting, Attack and Attacking
    /// each last a single frame.
    /// </summary>
    public enum _eThrowSkillState{NULL,Awake,Start,Throw,Burst,Bursting,Attack,Attacking,Seal,Die}

    public Animator _animator;
    public GameObject _body;
    public GameObject[] _attackeffect = new GameObject[4];
    public GameObject[] _bursteffect = new GameObject[8];
    /// <summary>
    /// Seconds the pointer stays visible before the drop begins.
    /// </summary>
    private float _idleTime=5;
    /// <summary>
    /// Seconds the targeted unit stays sealed before this monster dies.
    /// </summary>
    private float _attacktime=30;
    public _eThrowSkillState _throwstate;
    public GameObject _point;
    private Vector2 _finshVector = Vector2.zero;
    public float _time = 0;
    public cCharacterObject _mushroomobj;
    /// <summary>
    /// Indices into _mapList of the tiles that hold a unit; _random is an index into this list, not
    /// into _mapList.
    /// </summary>
    public List<int> _mushroomIndx = new List<int>();
    public int _random;
    public bool _isempty = true;

    public cBarteriaThrow() {
    }

    public override void _PhysicMove() {
    }

    public override void _virtualAnimation() {
        switch(_throwstate) {
            case _eThrowSkillState.Awake:
                {
                    // A tile counts only when its first child carries a cCharacterObject.
                    _isempty=true;
                    for(int i=0;i<cMainGame._GetInst()._mapManager._mapList.Count;i++) {
                        if(cMainGame._GetInst()._mapManager._mapList[i].transform.childCount>=1 && cMainGame._GetInst()._mapManager._mapList[i].transform.GetChild(0).GetComponent<cCharacterObject>()) {
                            _mushroomIndx.Add(i);
                            _isempty=false;
                        } 
                    }
                    // With no unit on the map the state stays Awake, so the scan repeats on the
                    // next frame.
                    if(_isempty) {
                        _throwstate=_eThrowSkillState.Awake;
                    } else {
                        // The integer Random.Range excludes its upper bound, so the result is
                        // always a valid position in _mushroomIndx.
                        _random=Random.Range(0,_mushroomIndx.Count);
                        // The tile is already claimed, so the candidates are cleared and rebuilt
                        // on the next frame's retry.
                        if(cMainGame._GetInst()._throwList.Count>=1 && cMainGame._GetInst()._throwList.Contains(_mushroomIndx[_random])) {
                            _throwstate=_eThrowSkillState.Awake;
                            _mushroomIndx.Clear();
                        } else {
                            // The tile is claimed before the monster moves there, so other readers
                            // of _throwList skip it from now on.
                            cMainGame._GetInst()._throwList.Add(_mushroomIndx[_random]);
                            _mushroomobj=cMainGame._GetInst()._mapManager._mapList[_mushroomIndx[_random]].transform.GetChild(0).GetComponent<cCharacterObject>();
                            // The monster starts at the tile's x and y 15, so the straight fall in
                            // Throw lands on the tile.
                            transform.position=new Vector3(cMainGame._GetInst()._mapManager._mapList[_mushroomIndx[_random]].transform.position.x,15);
                            _finshVector=cMainGame._GetInst()._mapManager._mapList[_mushroomIndx[_random]].transform.position;
                            // The pointer sits 0.3 units above the landing point.
                            _point.transform.position=_finshVector+new Vector2(0,0.3f);
                            _point.SetActive(true);
                            _animator.SetTrigger("_ispoint");
                            _throwstate=_eThrowSkillState.Start;
                        }
                    }


                }

            break;
            case _eThrowSkillState.Start:
                _time+=Time.deltaTime;
                // Once _idleTime (5 s) has passed, the pointer hides, the drop starts and the UI
                // progression is advanced.
                if(_time>=_idleTime) {
                    _time=0;
                    _point.SetActive(false);
                    _throwstate=_eThrowSkillState.Throw;
                    cGameUIManager._GetInst()._uiProgression._ProGression();
                }
                break;
            case _eThrowSkillState.Throw:
                // The unit left the tile during the fall, so the claim is released and targeting
                // restarts from Awake.
                if(cMainGame._GetInst()._mapManager._mapList[_mushroomIndx[_random]].transform.childCount<=0) {
                    if(cMainGame._GetInst()._throwList.Contains(_mushroomIndx[_random])) {
                        cMainGame._GetInst()._throwList.Remove(_mushroomIndx[_random]);
                        _mushroomIndx.Clear();
                    }
                    _throwstate=_eThrowSkillState.Awake;
                } else {
                    // Landing counts within 0.5 units. At 12 units per second, a fall from y 15 to
                    // a tile at y 0 takes about 1.2 s.
                    if(Vector2.Distance(_finshVector,transform.position)<=0.5) {
                        _body.SetActive(false);
                        _throwstate=_eThrowSkillState.Burst;
                    } else {
                        // Translate uses the object's own space by default, so this moves 12 units
                        // per second along local down.
                        transform.Translate(Vector2.down*(Time.deltaTime*12));
                    }
                }
                break;
            case _eThrowSkillState.Burst:
                // The burst effects are shown for one frame here and hidden on the next frame in
                // Bursting.
                for(int i=0;i<_bursteffect.Length;i++) {
                    _bursteffect[i].SetActive(true);
                }
                _animator.SetTrigger("_isburst");
                _throwstate=_eThrowSkillState.Bursting;
                break;
            case _eThrowSkillState.Bursting:
                for(int i=0;i<_bursteffect.Length;i++) {
                    _bursteffect[i].SetActive(false);
                }
                _throwstate=_eThrowSkillState.Attack;
                break;
            case _eThrowSkillState.Attack:
                for(int i=0;i<_attackeffect.Length;i++) {
                    _attackeffect[i].SetActive(true);
                }
                _animator.SetTrigger("_isattack");
                _throwstate=_eThrowSkillState.Attacking;
                break;
            case _eThrowSkillState.Attacking:
                _time=0;
                // The unit is sealed here. The wave's live-monster count drops by one when the
                // seal starts, not when this monster dies.
                _mushroomobj._state=(_eMushRoomState.Seal);
                _throwstate=_eThrowSkillState.Seal;
                cMainGame._GetInst()._waveManager._monsterLive--;
                break;
            
            case _eThrowSkillState.Seal:
                _time+=Time.deltaTime;
                // After _attacktime (30 s) the unit is set to Delayiing, which cBomb and cCannon
                // turn back into Idle.
                if(_time>=_attacktime) {
                    _time=0;
                    _throwstate=_eThrowSkillState.Die;
                    _mushroomobj._state=(_eMushRoomState.Delayiing);
                    for(int i=0;i<_attackeffect.Length;i++) {
                        _attackeffect[i].SetActive(false);
                    }
                }
                break;
            case _eThrowSkillState.Die:
                // On death the monster plays a random death sound, spawns three pooled damage
                // effects, releases its tile, hands itself to the waste basket manager and counts
                // a kill.
                _sound.PlayOneShot(cMainGame._GetInst()._ManagerSound._Bac_DeathRandom());
                
                for(int i=0;i<3;i++){
                    GameObject effect=null;
                    // Each of the three effects is one of three pool names, chosen at random; a
                    // null from the pool is skipped.
                    switch(Random.Range(0,3)) {
                        case 0:
                            effect=cObjectPool.SharedInstance.GetPooledObject("MonsterDamager1");
                            break;
                        case 1:
                            effect=cObjectPool.SharedInstance.GetPooledObject("MonsterDamager2");
                            break;
                        case 2:
                            effect=cObjectPool.SharedInstance.GetPooledObject("MonsterDamager3");
                            break;
                    }
                    if(effect!=null) {
                        effect.transform.position=transform.position;
                        effect.SetActive(true);
                    }
                    
                    
                }
                if(cMainGame._GetInst()._throwList.Contains(_mushroomIndx[_random])) {
                    cMainGame._GetInst()._throwList.Remove(_mushroomIndx[_random]);
                }
                cWasteBasketManager._GetInst()._ObjectInMonster(this);

                cMainGame._GetInst()._waveManager._killMonster++;
                break;
            }
      
    }

    public override void _Init() {
        _throwstate=_eThrowSkillState.Awake;
        _body.SetActive(true);
        _time=0;
        _mushroomIndx.Clear();
        // Every child of the animator's object is turned off so that no effect from an earlier
        // life stays visible.
        for(int i=0;i<_animator.transform.childCount;i++) {
            _animator.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void Start() {
        // The AudioSource is cached here for the death sound.
        _sound=GetComponent<AudioSource>();   
    }

    void Update() {
        _virtualAnimation();
    }
}
