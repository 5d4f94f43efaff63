/*
 * Stage button on the map: _Initialization names it chapter_stage, labels it and reads its saved
 * state. _NewOpenStage swaps its icon for the new-stage sprite, and a click on an open stage
 * records it and opens the information popup.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class cStage : cButtonPress {
    public UISprite _spriteicon;
    public string _stagename;
    public GameObject _clear;
    public UILabel _label;
    public bool _isOpen = true;
    private bool _isNew = true;

    public void _Initialization(int chapter,int stage)
    {
        _stagename = string.Format("{0}{1}{2}", chapter.ToString(), "_", stage.ToString());
        // Global number: chapter 2, stage 7 gives 37.
        _label.text = ((chapter - 1) * 30 + stage).ToString();
        string temp = PlayerPrefs.GetString(_stagename);
        // Only StageOpen leaves _isNew true; a saved value matching none of the three names, or no
        // saved value, locks the stage.
        if (temp == _eDateKey.StageOpen.ToString())
        {
            _isOpen = true;
            _spriteicon.spriteName = "Stage_O";
        }
        else if (temp == _eDateKey.StageClear.ToString())
        {
            _isOpen = true;
            _isNew = false;
        }
        else if (temp == _eDateKey.StagePerfectClear.ToString())
        {
            _isOpen = true;
            _clear.SetActive(true);
            _isNew = false;
        }
        else
        {
            _spriteicon.spriteName = "Stage_L";
            _label.transform.localPosition += new Vector3(0f, -55f);
            _isOpen = false;
            _isNew = false;
        }
    }

    public void _NewOpenStage()
    {
        // Destroy removes the UISprite component, not its GameObject, which then gets a UI2DSprite
        // shown at double scale and depth 10.
        Destroy(_spriteicon);
        _spriteicon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Home/Stage_N");
        _spriteicon.GetComponent<UI2DSprite>().MakePixelPerfect();
        _spriteicon.transform.localScale = new Vector2(2f, 2f);
        _spriteicon.GetComponent<UI2DSprite>().depth = 10;
    }

    public bool _GetOpen()
    {
        return _isOpen;
    }

    void OnClick()
    {
        if (!_isOpen)
        {
            return;
        }
        // Both strings are plain names: the enum name LastClear as the key and this stage's name
        // as the value.
        string LastClearKey = string.Format("{0}", _eDateKey.LastClear);
        string StageKey = string.Format("{0}", _stagename);
        PlayerPrefs.SetString(LastClearKey, StageKey);
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cRoot._GetInst()._loadScene = _eGameRule.GameScene;
        cRoot._GetInst()._stageName = _stagename;
        char[] delimiterchars = { '_' };
        string[] array = _stagename.Split(delimiterchars);
        // cRoot's chapter and stage come from the name, so the name must be numbers joined by '_',
        // or int.Parse throws.
        cRoot._GetInst()._chapter = int.Parse(array[0]);
        cRoot._GetInst()._stage = int.Parse(array[1]);
        GameObject popup =
        Instantiate(Resources.Load("0.MainScene/InformationPopup"), cManagerMainScene._GetInst().transform) as GameObject;
        popup.GetComponent<cInformationPopup>()._isnew = _isNew;
        cPopupAndBackKey._GetInst()._stackObject.Push(popup);
    }
}
