using UnityEngine;

/// <summary>
/// Pool of the cannonballs that carry cSkill13.
/// </summary>
public class cSkill13Manager : MonoBehaviour
{
    public static cSkill13Manager _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cSkill13Manager)) as cSkill13Manager;
        }
        return _inst;
    }

    void Awake()
    {
        _inst = this;
    }

    void Start()
    {
        for (int i = 0; i < _Skillobj.Length; i++)
        {
            GameObject obj = Instantiate(_Skill13Object, transform);
            obj.SetActive(false);
            _Skillobj[i] = obj;
        }
    }

    /// <summary>
    /// Returns the first inactive cannonball, or null when all thirty are flying.
    /// </summary>
    public GameObject _Get13SkillObject()
    {
        for (int i = 0; i < _Skillobj.Length; i++)
        {
            if (_Skillobj[i].activeInHierarchy == false)
            {
                return _Skillobj[i];
            }
        }

        return null;
    }

    public GameObject _Skill13Object;

    private GameObject[] _Skillobj = new GameObject[30];
    private static cSkill13Manager _inst = null;
}
