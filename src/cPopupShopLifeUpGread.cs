/*
 * Life-upgrade confirmation popup; the caller fills its labels with preformatted strings, and
 * confirming asks the shop manager to do the upgrade before closing.
 */
using UnityEngine;

public class cPopupShopLifeUpGread : MonoBehaviour {
    /*************************/
    /* Public Value */
    /*@Name */
    public UILabel _labelLifeUpGread = null;
    public UILabel _labelLifeLevel = null;

    public UILabel _labelLifeValue1 = null;
    public UILabel _labelLifeValue2 = null;
    public UILabel _labelLifeValueAdd = null;

    /*************************/
    /* Public Methods */
    /* @Name */
    public void _Initialization(string level, string value1, string value2, string addvalue, string upgreadmoney)
    {
        // The five strings are shown as given, with no parsing or checks here.
        _labelLifeLevel.text = level;
        _labelLifeValue1.text = value1;
        _labelLifeValue2.text = value2;
        _labelLifeValueAdd.text = addvalue;
        _labelLifeUpGread.text = upgreadmoney;
    }

    public void _Close() {
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }

    public void _UpGread() {
        // The upgrade call runs before _Close removes this popup.
        cManagerMainScene._GetInst()._shopManager._LifeUpGread();

        _Close();
    }
}
