using UnityEngine;

/// <summary>
/// Pool of effect objects, looked up by tag.
/// </summary>
public class cObjectPool : MonoBehaviour
{
    public static cObjectPool SharedInstance;

    public GameObject GetPooledObject(string tag)
    {
        throw new System.NotImplementedException();
    }
}
