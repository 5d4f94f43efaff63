using UnityEngine;

/// <summary>
/// Pool of the ash effects of bacteria killed by an explosion: twenty hidden copies made at Start.
/// </summary>
public class cAshPoolManager : MonoBehaviour
{
    public static cAshPoolManager _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cAshPoolManager)) as cAshPoolManager;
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
            GameObject effect = Instantiate(_ashEffect, transform);
            effect.SetActive(false);
            _Effectobj[i] = effect;
        }
    }

    /// <summary>
    /// Returns the first hidden ash effect, or null when all twenty are showing.
    /// </summary>
    public GameObject _GetAshEffect()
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

    public GameObject _ashEffect;

    private GameObject[] _Effectobj = new GameObject[20];
    private static cAshPoolManager _inst = null;
}
