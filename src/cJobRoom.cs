/*
 * One worker room of a job slot, holding at most one mushroom copy. Clicking an empty room opens
 * the card-deck popup for it, and clicking a waiting mushroom returns that mushroom to the deck.
 * Placing or removing the job's designated mushroom toggles the slot's upgraded pay. The start
 * button appears only once every room of the slot is filled.
 */
using UnityEngine;

public class cJobRoom : MonoBehaviour
{ 
    public cJob _job;

    public int _idx;

    cMushRoom _room;

    void OnClick()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton); 
        if (_GetRoomEmptyCheck())
        {
            cManagerMainScene._GetInst()._jobManager._PopupCreateCardDeck(this);
        }
        else if (_room._belong == _MushRoomBelong.JobWaiting)
        {
            _Delete();
        }
    }


    public bool _GetRoomEmptyCheck()
    {
        if (_room == null) return true;
        return false;
    }
    public cMushRoom _GetRoom()
    {
        if (_room == null) return null;
        return _room;
    }
    public void _Delete()
    {
        // This marks the master card as back in the deck and shows it again in the card list.
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_room._number]._belong =
            _MushRoomBelong.CardDeck;
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_room._number]._LabelState.text = "대기중";
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[(int)_room._number].gameObject.SetActive(true);
        Destroy(_room.gameObject);
        // Pay reverts only when the removed mushroom is the job's designated one.
        if (_job._GetInfomation()._GetMushroomNumber() == _room._number)
        {
            _job._NotUpGreadPay();
        }
        _room = null;
        _job._startButton.SetActive(false);
        _job._idleButton.SetActive(true);
    }

    public void _SetRoom(cMushRoom room)
    {
        room.transform.parent = transform;
        room.transform.localPosition = Vector2.zero;
        room.transform.localScale = new Vector2(0.75f, 0.75f);
        // Turning the object off and on again re-runs its enable handling after reparenting.
        room.gameObject.SetActive(false);
        room.gameObject.SetActive(true);
        room._ObjectArrow.SetActive(false);
        room.GetComponent<UIDragScrollView>().enabled = false;
        room.GetComponent<BoxCollider2D>().enabled = false;
        room._WaitingWork(); 
        _room = room;
        if (!_job._isupgread)
        {
            if (_job._GetInfomation()._GetMushroomNumber() == _room._number)
                _job._UpGreadPay();
        }


        for (int i = 0; i < _job._listRoom.Count; i++)
        {
            // Any empty room in the slot leaves the idle button showing.
            if (_job._listRoom[i]._GetRoomEmptyCheck()) return;
        }

        _job._idleButton.SetActive(false);
        _job._startButton.SetActive(true);
    }
}
