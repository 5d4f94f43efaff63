/*
 * A tappable spore kind whose owned count is stored in PlayerPrefs as a string, under a key built
 * from _eDateKey.Kind and the enum name, and mirrored in a label. A tap either plants this kind
 * into the farm stored in cFarmManager, once _ChoiceTrue has made it selectable, or opens its info
 * popup.
 */
using UnityEngine;

public class cKind : MonoBehaviour
{
    public enum _eKindNumber
    {
        LowClass = 0,
        MiddleClass = 1,
        UpperClass = 2,
        Special = 3,
    }

    public _eKindNumber _number;
    public UILabel _labelcount;
    public GameObject _choiceImage;

    private int _count;
    private bool _ischoice = false;
    //================================================
    // Use this for initialization   
    void Start ()
    {
        // A missing key is seeded with "0", so the parse below always has a number.
        string key = string.Format("{0}{1}", _eDateKey.Kind, _number.ToString());
        string data = PlayerPrefs.GetString(key);
        if (data == string.Empty)
        {
            _count = 0;
            PlayerPrefs.SetString(key, _count.ToString());
            _labelcount.text = "0";
            data = PlayerPrefs.GetString(key);
        }

        _count = int.Parse(data);
        _labelcount.text = string.Format("{0}", _count);         
    }

    private void OnClick()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_ischoice)
        {
            // In choice mode the tap plants this kind, and any active selection mode is cancelled
            // afterwards.
            cManagerMainScene._GetInst()._farmManager._FarmCulture(this);
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_SporeSet);
            if (cManagerMainScene._GetInst()._farmManager._iscut)
            {
                cManagerMainScene._GetInst()._farmManager._RollBack();
            }
        }

        else
        {
            // Outside choice mode, a tap first cancels an active mode and opens the info popup
            // only when no mode was active.
            if (cManagerMainScene._GetInst()._farmManager._iscut)
            {
                cManagerMainScene._GetInst()._farmManager._RollBack();
                return;
            }
            cManagerMainScene._GetInst()._farmManager._PopupCultureCreate(this);
        }
    }

    public int _GetCount()
    {
        return _count;
    }

    public void _AddKind()
    {
        string key = string.Format("{0}{1}", _eDateKey.Kind, _number.ToString());
        // Re-reads the stored value rather than using _count, then writes the incremented value
        // back; a stored 4 becomes 5 in both PlayerPrefs and the label.
        string data = PlayerPrefs.GetString(key);
        if (data == string.Empty)
        {
            _count = 0;
            PlayerPrefs.SetString(key, _count.ToString());
            _labelcount.text = "0";
            data = PlayerPrefs.GetString(key);
        }
        _count = int.Parse(data);
        _count++;
        PlayerPrefs.SetString(key, _count.ToString());                
        _labelcount.text = string.Format("{0}", _count);
    }

    public void _SubKind()
    {
        string key = string.Format("{0}{1}", _eDateKey.Kind, _number.ToString());
        string data = PlayerPrefs.GetString(key);
        if (data == string.Empty)
        {
            _count = 0;
            PlayerPrefs.SetString(key, _count.ToString());
            _labelcount.text = "0";
            data = PlayerPrefs.GetString(key);
        }
        _count = int.Parse(data);
        // _SubKind is reached from _FarmCulture only after a choice-mode tap, and _ChoiceTrue
        // refuses kinds whose count is 0 or less.
        _count--;
        PlayerPrefs.SetString(key, _count.ToString());        
        _labelcount.text = string.Format("{0}", _count);
    }
    //===================================================
    public void _ChoiceTrue()
    {
        if (_count <= 0)
            return;

        _choiceImage.SetActive(true);
        _ischoice = true;
    }
    public void _RollBack()
    {
        // Clears the selection; cFarmManager calls this for every kind in _RollBack and after each
        // planting.
        _choiceImage.SetActive(false);
        _ischoice = false;
    }
}
