using UnityEngine;

public class cBatEffectContainer : MonoBehaviour
{
    private static cBatEffectContainer _inst = null;

    /// <summary>
    /// Lazy singleton that uses the instance set in Awake, else searches the scene, else creates a
    /// new object carrying this component.
    /// </summary>
    public static cBatEffectContainer _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cBatEffectContainer)) as cBatEffectContainer;
        }

        if (_inst == null)
        {
            new GameObject().AddComponent(typeof(cBatEffectContainer));

            _inst = FindObjectOfType(typeof(cBatEffectContainer)) as cBatEffectContainer;
        }

        return _inst;
    }

    public GameObject _effectObject;

    private GameObject[] _objectPool = new GameObject[15];

    void Awake()
    {
        _inst = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        _effectObject = Resources.Load("Effect_Firebat/Effect_Firebat") as GameObject;
        for (int i = 0; i < _objectPool.Length; i++)
        {
            GameObject obj = Instantiate(_effectObject, transform);
            obj.SetActive(false);
            _objectPool[i] = obj;
        }
    }

    /// <summary>
    /// Returns the first inactive pooled effect, or null when all 15 are active or the pool is not
    /// filled yet (before Start); the caller claims it by activating it.
    /// </summary>
    public GameObject _GetEffect()
    {
        for (int i = 0; i < _objectPool.Length; i++)
        {
            if (_objectPool[i] != null && !_objectPool[i].activeInHierarchy)
            {
                return _objectPool[i];
            }
        }
        return null;
    }
}
