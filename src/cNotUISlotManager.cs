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

    /// <summary>
    /// Shows the menu of that state for _MapArea; the create menu lists the battle deck.
    /// </summary>
    public void _SlotOpen(Vector3 position, _eSlotState state)
    {
        _CreateSlot.SetActive(state == _eSlotState.CreateOpen);
        _DeleteSlot.SetActive(state == _eSlotState.DeleteOpen);

        if (state == _eSlotState.CreateOpen)
        {
            for (int i = 0; i < _uiSlotList.Count; i++)
            {
                _uiSlotList[i]._Setting();
            }
        }
    }

    public void _SlotClose()
    {
        _CreateSlot.SetActive(false);
        _DeleteSlot.SetActive(false);
    }

    /// <summary>
    /// Places a unit of that card on _MapArea, unless the card's install limit is reached.
    /// </summary>
    public void _Create(_eMushRoomNUMBER number)
    {
        if (_GetInstallCount(number) >= cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)number)._GetInstallIf())
            return;

        // The prefab of the card's current look; the unit is a child of the tile.
        GameObject unit = Instantiate(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)number)._GetObject(), _MapArea.transform);
        unit.transform.localPosition = Vector2.zero;
        _MapArea._object = unit;
        _MapArea._state = eMAPSTATE.Crammed;

        _Close();
    }

    /// <summary>
    /// Delete button: the unit on _MapArea goes to the waste basket and the tile is free again.
    /// </summary>
    public void _DeleteButton()
    {
        // As the bacteria remove a unit (cBarteriaAllKill).
        if (_MapArea._object.GetComponent<cCharacterObject>())
        {
            _MapArea._object.GetComponent<cCharacterObject>()._Delete();
            cWasteBasketManager._GetInst()._ObjectInCharacter(_MapArea._object.GetComponent<cCharacterObject>());
        }
        else
        {
            DestroyObject(_MapArea._object);
        }
        _MapArea._object = null;
        _MapArea._state = eMAPSTATE.Enableplacement;

        _Close();
    }

    /// <summary>
    /// How many units of that card stand on the board.
    /// </summary>
    public int _GetInstallCount(_eMushRoomNUMBER number)
    {
        int count = 0;
        List<cMap> list = cMainGame._GetInst()._mapManager._mapList;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i]._object != null && list[i]._object.GetComponent<cCharacterObject>() && list[i]._object.GetComponent<cCharacterObject>()._number == number)
            {
                count++;
            }
        }
        return count;
    }

    // A choice made closes the menu, so the next tile touch opens a menu again.
    private void _Close()
    {
        _SlotClose();
        cMainGame._GetInst()._gameTouchManager._isOpen = false;
    }
}
