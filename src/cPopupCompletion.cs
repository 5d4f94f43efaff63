/*
 * Instant-completion prompt for a growing farm. The ruby price comes from _LabelcompletionMoney,
 * which cFarmManager hands to the farm before calling _Init. Both buttons first end any selection
 * mode; confirming either spends rubies to finish the farm or sends the player to the ruby shop.
 */
using UnityEngine;

public class cPopupCompletion : MonoBehaviour
{
    public UILabel _LabelcompletionMoney;

    public GameObject _objFalse;
    public GameObject _objTrue;

    public cManagerMainScene.cLabel clabel;

    private cFarm _farm;

    public void _Init(cFarm farm)
    {
        _farm = farm;
        // Parses the label text, so the label must already hold an integer when _Init runs.
        clabel = new cManagerMainScene.cLabel(int.Parse(_LabelcompletionMoney.text), _eMoney.Ruby
                                        , new cManagerMainScene.cButtons(ref _objFalse, ref _objTrue));

        clabel._Update();
    }

    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._farmManager._RollBack();
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

    public void _Completion()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._farmManager._RollBack();
        if (_farm != null)
        {
            // With enough rubies the farm is finished first, then the price is taken by passing
            // its negative to _SetRuby.
            if (cRoot._GetInst()._totalRuby >= int.Parse(_LabelcompletionMoney.text))
            {
                _farm._ImmedateCommit();
                cRoot._GetInst()._SetRuby(-int.Parse(_LabelcompletionMoney.text));
                _Close();
            }
            else
            {
                // The stack entry is popped without being destroyed, since this object destroys
                // itself once the shop popup is opened.
                cPopupAndBackKey._GetInst()._stackObject.Pop();
                cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(cManagerMainScene._GetInst()._farmManager.transform);
                DestroyObject(gameObject);
            }
        }
    }
}
