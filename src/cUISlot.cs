using UnityEngine;

/// <summary>
/// One mushroom choice of the place menu: the card saved in battle deck slot _index.
/// </summary>
public class cUISlot : MonoBehaviour
{
    public int _index;
    public cNotUISlotManager _manager;
    public UISprite _sprite;
    public UILabel _LabelInstall;

    private _eMushRoomNUMBER _number = _eMushRoomNUMBER.NULL;

    /// <summary>
    /// Reads the deck slot; an empty one is hidden. The label shows units left to place.
    /// </summary>
    public void _Setting()
    {
        string card = PlayerPrefs.GetString(string.Format("{0}{1}", "BattleDeck_", _index));

        if (card == string.Empty)
        {
            _number = _eMushRoomNUMBER.NULL;
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        _number = (_eMushRoomNUMBER)int.Parse(card);
        cCharacterInfoBase info = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_number);
        _sprite.spriteName = info._GetSpriteName();
        _LabelInstall.text = string.Format("{0}/{1}", info._GetInstallIf() - _manager._GetInstallCount(_number), info._GetInstallIf());
    }

    /// <summary>
    /// The tutorial presses the slot itself.
    /// </summary>
    public void _TutorialClick()
    {
        OnClick();
    }

    void OnClick()
    {
        _manager._Create(_number);
    }
}
