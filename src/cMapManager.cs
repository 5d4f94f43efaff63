using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the board tiles, 6 wide and 8 rows, indexed by tile number.
/// </summary>
public class cMapManager : MonoBehaviour
{
    public List<cMap> _mapList = new List<cMap>();
}
