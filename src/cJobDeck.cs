/*
 * Card entry in the job card-deck popup. _SettingCard copies the card's belonging state from the
 * main card list, and _Init removes entries whose card is not in the deck. A click on a deck card
 * hands the mushroom to the job manager with an always-true selector.
 */
using UnityEngine;

public class cJobDeck : MonoBehaviour
{
    public cMushRoom _mushroom;

    public void _SettingCard()
    {
        _mushroom = GetComponent<cMushRoom>();
        _mushroom._Init();
        _mushroom._belong = cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_mushroom._number]._belong;
    }

    public void _Init()
    {
        if (_mushroom._belong != _MushRoomBelong.CardDeck)
        {
            _mushroom.transform.parent = null;
            transform.parent = null;
            Destroy(_mushroom.gameObject);
            Destroy(gameObject);
        }
    }

    void OnClick()
    {
        switch (_mushroom._belong)
        {
            case _MushRoomBelong.CardDeck:

                cManagerMainScene._GetInst()._jobManager._CardSelected(new cJobManager._Selected(() => { return true; }), _mushroom);
                break;
        }
    }
}
