using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the board tiles, 6 wide and 8 rows, indexed by tile number.
/// </summary>
public class cMapManager : MonoBehaviour
{
    public List<cMap> _mapList = new List<cMap>();

    void Awake()
    {
        // Each tile knows its number; _idx % 6 is its column.
        for (int i = 0; i < _mapList.Count; i++)
        {
            _mapList[i]._idx = i;
        }
    }
}
