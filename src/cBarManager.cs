/*
 * Runs the bar list. It switches which bar is in use, and when a bar is tapped it opens either a
 * ruby unlock prompt or a go-to-ruby-shop popup. _infoList is indexed by the bar's enum number, so
 * its order must match _eBarNUMBER.
 */
using UnityEngine;

public class cBarManager : MonoBehaviour
{
    public cBarInfo[] _infoList;
    
    public GameObject _popupBuy;
    public UIScrollView _scrollview;
    public GameObject _ObjUpgreadEffect;

    public void _Swap(cBarInfo info)
    {
        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        }
        // The order matters. The current bar, still held by cRoot, is unmarked first. Then the
        // choice is saved to PlayerPrefs as its enum number, and only then is cRoot switched to
        // the new bar.
        _infoList[(int)cRoot._GetInst()._bar._GetNumber()]._BarUseFalse();
        PlayerPrefs.SetString(_eDateKey.BarUseKey.ToString(), ((int)info._number).ToString());
        _infoList[(int)info._number]._BarUseTrue();

        cBarInfomation bar = _infoList[(int)info._number]._GetBarInfomation();
        cRoot._GetInst()._bar = bar;
    }


    public void _Buy(cBarInfo info)
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (!info._IsBuy())
        {
            cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(transform);
        }
        else
        {
            // The popup is parented to the scroll view and given the negated scroll position,
            // which cancels the view's own offset. It is pushed on the back-key stack so _Close or
            // the back key can pop it.
            GameObject popup = Instantiate(_popupBuy, _scrollview.transform);
            cPopupAndBackKey._GetInst()._stackObject.Push(popup);
            popup.transform.localPosition = _scrollview.transform.localPosition * -1;
            cPopupBarBuy buy = popup.GetComponent<cPopupBarBuy>();
            string text = string.Format("{0}{1}{2}{3}{4}{5}", info._GetBarInfomation()._OpenMoney().ToString(), "루비로 ", _GetBarName(info._number), "를", "\n", "잠금해제 하시겠습니까?");
            buy._Initialization(text, info._GetBarInfomation()._OpenMoney().ToString());
            buy._info = info;
        }
    }
    /// <summary>
    /// Returns the display name of each bar for the prompt text; any number not listed gives an
    /// empty string.
    /// </summary>
    private string _GetBarName(_eBarNUMBER number)
    {
        switch (number)
        {
            case _eBarNUMBER.Bat:
                return "불꽃 배트";
            case _eBarNUMBER.Droplet:
                return "핫도그";
            case _eBarNUMBER.Electricity:
                return "번개 배터리";
            case _eBarNUMBER.Normal:
                return "통나무";
            case _eBarNUMBER.Spiky:
                return "가시 톱날";
            case _eBarNUMBER.Sword:
                return "강철 검";
        }
        return string.Empty;
    }
}
