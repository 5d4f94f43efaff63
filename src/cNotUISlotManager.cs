using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The place and remove menu over a board tile.
/// </summary>
public class cNotUISlotManager : MonoBehaviour
{
    public enum _eSlotState
    {
        CreateOpen,
        DeleteOpen
    }

    public GameObject _CreateSlot;
    public GameObject _DeleteSlot;
    public cMap _MapArea;
    public List<cUISlot> _uiSlotList = new List<cUISlot>();

    public void _SlotOpen(Vector3 position, _eSlotState state)
    {
        throw new System.NotImplementedException();
    }

    public void _SlotClose()
    {
        throw new System.NotImplementedException();
    }
}
