/*
 * Pools 20 inactive copies of _skillEffect under this object in Start; _GetSkill11Effect returns
 * the first inactive copy, or null when all are active.
 */
using UnityEngine;

//설명 : 힐링 스킬을 사용할 떄 힐링 스킬을 생성하는 구역의 메니저입니다 ///

public class cSkillHealingManager : MonoBehaviour
{
    public static cSkillHealingManager _GetInst()
    {
        // Falls back to a scene search while _inst is still null, such as a call that runs before
        // this object's Awake.
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cSkillHealingManager)) as cSkillHealingManager;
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
            GameObject obj = Instantiate(_skillEffect, transform);
            obj.SetActive(false);
            _Effectobj[i] = obj;
        }
    }

    public GameObject _GetSkill11Effect()
    {
        for (int i = 0; i < _Effectobj.Length; i++)
        {
            if (_Effectobj[i].activeInHierarchy == false)
            {
                return _Effectobj[i];
            }
        }

        return null;
    }

    public GameObject _skillEffect;

    private GameObject[] _Effectobj = new GameObject[20];
    private static cSkillHealingManager _inst = null;
}
