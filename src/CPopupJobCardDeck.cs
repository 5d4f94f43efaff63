/*
 * Sets up a job card popup: it gathers the cJobDeck cards under a grid, has each card configure
 * itself, then attaches a marker to the card whose mushroom number matches the current room job.
 * _Close plays a sound and destroys the topmost popup on the shared popup stack.
 */
using UnityEngine;
using System.Collections.Generic;

public class cPopupJobCardDeck : MonoBehaviour {

    public UIGrid _grid;

    public GameObject _ShowObject;

    public List<cJobDeck> _list = new List<cJobDeck>();

    public void _Init()
    {
        _ShowObject.gameObject.SetActive(false);

        for (int i = 0; i < _grid.GetChildList().Count; ++i)
        {
            _list.Add(_grid.GetChildList()[i].GetComponent<cJobDeck>());
        }

        for (int i = 0; i < _list.Count; ++i)
        {
            _list[i]._SettingCard();
            _list[i]._Init();
        }

        _list.Clear();

        for (int i = 0; i < _grid.GetChildList().Count; ++i)
        {
            _list.Add(_grid.GetChildList()[i].GetComponent<cJobDeck>());
        }

        for (int i = 0; i < _list.Count; ++i)
        {
            if(_list[i] == null)
                continue;

            if (_list[i]._mushroom._number == cManagerMainScene._GetInst()._jobManager._room._job._GetInfomation()._GetMushroomNumber())
            {
                // The offset is taken in the marker's current parent space; assigning parent
                // afterwards keeps that world position.
                _ShowObject.transform.localPosition = _grid.transform.localPosition + _list[i].transform.localPosition + new Vector3(60f,85f,0);
                _ShowObject.transform.parent = _list[i].transform;

                if (_list[i].gameObject.activeSelf)
                    _ShowObject.gameObject.SetActive(true);
                break;
            }
        }

        _grid.enabled = true;
    }

    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
    }

}
