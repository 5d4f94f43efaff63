using UnityEngine;


// UI그리는 Object
public class cClickObject : MonoBehaviour
{
    public UIButton _ButtonInfoAndUpgread; // 정보 / 강화 버튼
    public UIButton _ButtonUse; //사용하는 버튼

    public UILabel _LabelIn; // 사용하는 버튼 라벨
    public UILabel _LabelOut; // 사용하는 버튼 라벨
    /// <summary>
    /// Shows the "in" label for collection cards and the "out" label for battle deck cards. Any
    /// other location changes nothing.
    /// </summary>
    public void _Init(_MushRoomBelong belong)
    {
        switch (belong)
        {
            case _MushRoomBelong.CardDeck:
                _LabelIn.gameObject.SetActive(true);
                _LabelOut.gameObject.SetActive(false);
                break;
            case _MushRoomBelong.BattleDeck:
                _LabelIn.gameObject.SetActive(false);
                _LabelOut.gameObject.SetActive(true);
                break;
        }
    }
}
