/*
 * Keeps a scene-wide instance that creates ten inactive copies of _skill8obj as its children in
 * Start, and lends out its first child, creating a new unparented copy once it has no children.
 */
using UnityEngine;

//설명 : Skill8을 사용할 떄 Skill8을 생성하는 구역의 메니저입니다 ///


public class cSkill8Manager : MonoBehaviour
{
    public static cSkill8Manager _GetInst()
    {
        if(_inst == null)
        {
            _inst = FindObjectOfType(typeof(cSkill8Manager)) as cSkill8Manager;
        }
        return _inst;
    }

    void Awake()
    {
        _inst = this;
    }

    void Start()
    {
        for(int i = 0; i < 10; i++)
        {
            GameObject newObj = Instantiate(_skill8obj,transform);
            newObj.SetActive(false);
        }
    }

    public GameObject _GetSkill8()
    {
        // Child 0 is returned whether active or not, so calls made before that child leaves this
        // transform return the same object.
        if (transform.childCount >= 1)
            return transform.GetChild(0).gameObject;
        else
            return Instantiate(_skill8obj);
    }

    public GameObject _skill8obj;

    private static cSkill8Manager _inst = null;
}
