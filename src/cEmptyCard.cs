/*
 * Placeholder card whose label shows the battle-deck or job-waiting text for those two placements.
 */
using UnityEngine;

public class cEmptyCard : MonoBehaviour
{
    public UISprite _mushimage;
    public UILabel _Label;
    public _eMushRoomNUMBER _number;
    public void _Init(_MushRoomBelong belong)
    {
        switch (belong)
        {
            case _MushRoomBelong.BattleDeck:
                _Label.text = "전투덱";
                _Label.gameObject.SetActive(true);
                break;
            case _MushRoomBelong.JobWaiting:
                _Label.text = "알바 대기중";
                _Label.gameObject.SetActive(true);
                break;
            // Every other placement, CardDeck included, hides the label.
            default:
                _Label.gameObject.SetActive(false);
                break;
        }

    }
}
