using UnityEngine;

/// <summary>
/// Pool of the ash effects of bacteria killed by an explosion.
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

    public GameObject _GetAshEffect()
    {
        throw new System.NotImplementedException();
    }

    private static cAshPoolManager _inst = null;
}
