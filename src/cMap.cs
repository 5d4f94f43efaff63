using UnityEngine;

/// <summary>
/// One board tile; a placed mushroom is a child of it.
/// </summary>
public class cMap : MonoBehaviour
{
    public int _idx;
    public GameObject _object;
    public eMAPSTATE _state;
}
