using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of effect objects, looked up by tag: _amountToPool hidden copies of each prefab in
/// _itemsToPool are made at Start.
/// </summary>
public class cObjectPool : MonoBehaviour
{
    public static cObjectPool SharedInstance;

    public List<GameObject> _itemsToPool = new List<GameObject>();
    public int _amountToPool = 10;

    private List<GameObject> _pooledObjects = new List<GameObject>();

    void Awake()
    {
        SharedInstance = this;
    }

    void Start()
    {
        for (int i = 0; i < _itemsToPool.Count; i++)
        {
            for (int j = 0; j < _amountToPool; j++)
            {
                GameObject copy = Instantiate(_itemsToPool[i]);
                copy.SetActive(false);
                _pooledObjects.Add(copy);
            }
        }
    }

    /// <summary>
    /// Returns the first hidden copy with that tag, or null when all are showing.
    /// </summary>
    public GameObject GetPooledObject(string tag)
    {
        for (int i = 0; i < _pooledObjects.Count; i++)
        {
            if (!_pooledObjects[i].activeInHierarchy && _pooledObjects[i].tag == tag)
            {
                return _pooledObjects[i];
            }
        }
        return null;
    }
}
