/*
 * Pools 30 inactive copies of _Skill11Effect under this transform. Before each copy is
 * deactivated, its cHint receives this transform in _backTransform. _GetSkill11Effect lends out
 * the first inactive copy, or returns null.
 */
using UnityEngine;

//설명 : Shock스킬을 사용할 떄 Shcok스킬을 생성하는 구역의 메니저입니다 ///
public class cSkillShockManager : MonoBehaviour
{
    public static cSkillShockManager _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cSkillShockManager)) as cSkillShockManager;
        }
        return _inst;
    }

    void Awake()
    {
        _inst = this;
    }

    void Start()
    {
        for (int i = 0; i < _Effectobj.Length; i++)
        {
            GameObject obj = Instantiate(_Skill11Effect, transform);
            // Requires the prefab to carry a cHint component; otherwise GetComponent returns null
            // and this line throws.
            obj.GetComponent<cHint>()._backTransform = transform;
            obj.SetActive(false);
            _Effectobj[i] = obj;
        }
    }

    public GameObject _GetSkill11Effect()
    {
        for(int i = 0; i < _Effectobj.Length; i++)
        {
            if(_Effectobj[i].activeInHierarchy == false)
            {
                return _Effectobj[i];
            }
        }

        return null;
    }

    public GameObject _Skill11Effect;  

    private GameObject[] _Effectobj = new GameObject[30];
    private static cSkillShockManager _inst = null;
}
