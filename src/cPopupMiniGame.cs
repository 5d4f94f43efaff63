/*
 * Toggles between the two mini-game entries. Each button either hides the other game and shows its
 * own clear-info panel with its tweens restarted, or, on the next press, restores the hidden game.
 * Both handlers share _isOpen, so while either panel is open, a press on either button runs that
 * button's closing branch.
 */
using System.Collections.Generic;
using UnityEngine;

public class cPopupMiniGame : MonoBehaviour
{
    public GameObject _ObjBallGame;
    public GameObject _ObjDefenceGame;
    public GameObject _ObjBallGameClearInfo;
    public List<TweenPosition> _TPBallGameClearInfos;
    public GameObject _ObjDefenceGameClearInfo;
    public List<TweenPosition> _TPDefenceGameClearInfos;
    /// <summary>
    /// True while a clear-info panel is open; both handlers set and clear it.
    /// </summary>
    bool _isOpen;

    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(gameObject);
    }

    public void _PopupCreateBallGame()
    {

        //버튼 사운드 ( 확인, 닫기 )
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (_isOpen)
        {
            _ObjDefenceGame.SetActive(true);
            _ObjBallGameClearInfo.SetActive(false);
            _isOpen = false;
        }
        else
        {

            _ObjDefenceGame.SetActive(false);
            _ObjBallGameClearInfo.SetActive(true);

            for (int i = 0; i < _TPBallGameClearInfos.Count; i++)
            {
                // ResetToBeginning before enabling makes each tween replay from its start on every
                // opening.
                _TPBallGameClearInfos[i].ResetToBeginning();
                _TPBallGameClearInfos[i].enabled = true;
            }
            _isOpen = true;
        }
    }
    public void _PopupCreateDefenceGame()
    {
        //버튼 사운드 ( 확인, 닫기 )
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        if (_isOpen)
        {
            _ObjBallGame.SetActive(true);
            _ObjDefenceGameClearInfo.SetActive(false);
            // The defence entry slides back from y 375 to y -135, undoing the 0.2 second move to y
            // 375 made when its panel opened.
            TweenPosition tween = _ObjDefenceGame.GetComponent<TweenPosition>();
            tween.from = new Vector2(0, 375);
            tween.to = new Vector2(0, -135);
            tween.ResetToBeginning();
            tween.enabled = true;
            _isOpen = false;
        }
        else
        {

            _ObjBallGame.SetActive(false);
            TweenPosition.Begin(_ObjDefenceGame, 0.2f, new Vector3(0, 375));
            _ObjDefenceGameClearInfo.SetActive(true);

            for (int i = 0; i < _TPDefenceGameClearInfos.Count; i++)
            {
                _TPDefenceGameClearInfos[i].ResetToBeginning();
                _TPDefenceGameClearInfos[i].enabled = true;
            }
            _isOpen = true;
        }
    }
}
