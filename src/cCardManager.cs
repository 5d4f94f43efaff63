/*
 * Holds the shared list of mushroom card components.
 */
using System.Collections.Generic;
using UnityEngine;

public class cCardManager : MonoBehaviour
{
    public List<cMushRoom> _Cardlist = new List<cMushRoom>();
}
