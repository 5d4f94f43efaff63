/*
 * Confirmation prompt for removing a farm's culture, opened by cFarmManager._PopupDelete with the
 * target farm.
 */
using UnityEngine;

public class cPopupFarmDelete : MonoBehaviour
{
    private cFarm _farm;

    public void _Init(cFarm farm)
    {
        _farm = farm;
    }

    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Cancelling ends any selection mode and returns farms marked Delete to Working before
        // closing.
        cManagerMainScene._GetInst()._farmManager._RollBack();
        cManagerMainScene._GetInst()._farmManager._DeleteReturn();
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

    public void _Delete()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._farmManager._RollBack();
        // Without a stored farm, the confirm button deletes nothing and the popup stays open.
        if (_farm != null)
        {
            _farm._Delete();
            _Close();
        }
    }
}
