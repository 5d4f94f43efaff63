using UnityEngine;

/// <summary>
/// One board tile; a placed mushroom is a child of it.
/// </summary>
public class cMap : MonoBehaviour
{
    public int _idx;
    public GameObject _object;
    public eMAPSTATE _state;

    void Update()
    {
        // A tile whose unit was destroyed is marked Empty; it takes a new mushroom again.
        if (_state == eMAPSTATE.Empty)
        {
            _object = null;
            _state = eMAPSTATE.Enableplacement;
        }
    }
}
