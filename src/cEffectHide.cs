/*
 * Fades a monster's sprites out while an arbiter is near, and back in once it leaves. OnEnable
 * expects to be parented under the monster: it copies the monster's collider radius, gathers the
 * body's sprite renderers and sets Start. Update fades alpha to 0 in Start, holds it at 0 in Idle
 * and fades it back in End. At the end it returns itself to cEffectHideManager and deactivates.
 * OnDisable restores full alpha and clears all fields for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class cEffectHide : MonoBehaviour {

    public float _time;
    private List<SpriteRenderer> _render = new List<SpriteRenderer>();
    public cBarteriaArbiter _arbiter;
    public _eHidestate _state;
    public float _distance;
    public float _AddRadius;

    private float _distX;
    private float _distY;


    private void OnEnable() {

        if(_arbiter==null) {
            gameObject.SetActive(false);
        }

        // The body is the parent's first child, and the radius comes from the parent's own
        // CircleCollider2D.
        Transform body = transform.parent.GetChild(0).transform;
        transform.localPosition=Vector2.zero;
        transform.localScale=Vector2.one;
        GetComponent<CircleCollider2D>().radius=body.parent.GetComponent<CircleCollider2D>().radius;

        for(int i=0;i<body.childCount;i++) {
            // A child on Eye_Layer adds its first child's renderer and, because it is not a
            // shadow, its own renderer too.
            if(body.GetChild(i).gameObject.layer==LayerMask.NameToLayer("Eye_Layer")) {
                if(body.GetChild(i).transform.childCount>0) {
                    _render.Add(body.GetChild(i).transform.GetChild(0).GetComponent<SpriteRenderer>());
                }
            }
            if(body.GetChild(i).gameObject.layer!=LayerMask.NameToLayer("Shadow_Layer")) {
                _render.Add(body.GetChild(i).GetComponent<SpriteRenderer>());
            }
        }
        _state=_eHidestate.Start;
        // The threshold is compared with squared distance. A radius of 0.5 gives (0.5+1.5)*5 = 10,
        // so the arbiter counts as near within about 3.16 units.
        _AddRadius=GetComponent<CircleCollider2D>().radius + 1.5f;
        _AddRadius=_AddRadius*5;
    }

    private void OnDisable() {
        for(int i=0;i<_render.Count;i++) {
            _render[i].color=new Color(1,1,1,1);
        }
        _arbiter=null;
        _state=_eHidestate.Start;
        _time=0;
        _render.Clear();
        _distance=0;
        _AddRadius=0;
        _distX=0;
        _distY=0;
    }

    private void Update() {
        switch(_state) {
            case _eHidestate.Start:
                if(_overlapCircles(_arbiter.transform.position)) {
                    _time+=Time.deltaTime;
                    for(int i=0;i<_render.Count;i++) {
                        // Lerp clamps at 1, so a full fade takes one second; every renderer gets
                        // the same alpha, so checking the last one is enough.
                        _render[i].color=new Color(1,1,1,Mathf.Lerp(1,0,_time));
                    }
                    if(_render[_render.Count - 1].color.a<=0) {
                        _time=0;
                        _state=_eHidestate.Idle;
                    }
                } else if(!_overlapCircles(_arbiter.transform.position)) {
                    _state=_eHidestate.End;
                }
                break;
            case _eHidestate.Idle:
                if(_overlapCircles(_arbiter.transform.position)) {

                    for(int i=0;i<_render.Count;i++) {
                        _render[i].color=new Color(1,1,1,0);
                    }
                } else{
                    _time=0;
                    _state=_eHidestate.End;
                }

                break;
            case _eHidestate.End:
                if(!_overlapCircles(_arbiter.transform.position)) {
                    _time+=Time.deltaTime;
                    for(int i=0;i<_render.Count;i++) {
                        _render[i].color=new Color(1,1,1,Mathf.Lerp(0,1,_time));
                    }
                    if(_render[_render.Count - 1].color.a >= 1) {
                        _time=0;
                        for(int i=0;i<_render.Count;i++) {
                            _render[i].color=new Color(1,1,1,1);
                        }
                        // The effect is moved back under the manager before it is hidden, so the
                        // pool sees it as free again.
                        transform.parent=cEffectHideManager._GetInst().transform;
                        gameObject.SetActive(false);
                    }
                } else{
                    _state=_eHidestate.Start;
                }

                break;
        }

    }

    /// <summary>
    /// Squared distance avoids a square root, and the threshold in _AddRadius is in the same
    /// squared units.
    /// </summary>
    private float _distSquared(Vector2 other) {
        _distX=transform.position.x - other.x;
        _distY=transform.position.y - other.y;
        return _distX*_distX + _distY*_distY;


    }

    private bool _overlapCircles(Vector2 other) {
    
        _distance=_distSquared(other);
        if(_distance<=_AddRadius) {
            return true;
        }
        return false;
    }
}
