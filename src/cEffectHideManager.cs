/*
 * Keeps a fixed pool of 20 hide effects, created under this object in Start, and returns the first
 * inactive one on request.
 */
using UnityEngine;

public class cEffectHideManager : MonoBehaviour {
    private static cEffectHideManager _inst = null;
    public GameObject _skillHide;
    private GameObject[] _Effectobj = new GameObject[20];

    public static cEffectHideManager _GetInst() {
        if(_inst == null) {
            // Before Awake sets the instance, the scene is searched for one.
            _inst=FindObjectOfType(typeof(cEffectHideManager)) as cEffectHideManager;
        }
        return _inst;
    }

    void Awake() {
        _inst=this;
    }

    void Start() {
        for(int i=0;i<_Effectobj.Length;i++) {
            GameObject effect=Instantiate(_skillHide,transform);
            effect.SetActive(false);
            _Effectobj[i]=effect;
        }
    }


    /// <summary>
    /// Returns null when every pooled effect is active. Because activeInHierarchy is checked, an
    /// effect under an inactive parent also counts as free.
    /// </summary>
    public GameObject _GetSkill() {
        for(int i=0;i<_Effectobj.Length;i++) {
            if(!_Effectobj[i].activeInHierarchy) {
                return (_Effectobj[i]);
            }
        }
        return null;
    }
}
