/*
 * Ruby unlock prompt for a bar: it shows the prompt and price, and on confirm it switches to the
 * bar, unlocks it, pays for it and closes itself from the popup stack.
 */
using UnityEngine;
using _MyUtill;

public class cPopupBarBuy : MonoBehaviour
{
    public UILabel _statelabel;
    public UILabel _OpenLabel;
    public cBarInfo _info;

    public void _Initialization(string label, string open)
    {
        _statelabel.text = label;
        _OpenLabel.text = open;
        
    }
    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Popping only when the stack is non-empty means an empty stack leaves nothing to destroy.
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
    }
    public void _Buy()
    {
        // _IsBuy is checked again at confirm time, so with too few rubies nothing happens and the
        // popup stays open.
        if (_info._IsBuy())
        {
            cManagerMainScene._GetInst()._barManager._Swap(_info);
            _info._Buy();
            cRoot._GetInst()._SetRuby(-_info._GetBarInfomation()._OpenMoney());
            if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            {
                DestroyObject(cPopupAndBackKey._GetInst()._stackObject.Pop());
            }
        }

    }
}
