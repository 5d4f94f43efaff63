/*
 * Reads the saved coupon count once when the popup starts. Entering a mini-game then either spends
 * a coupon and loads the game scene or, with none, shows a rewarded video.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // Add scene 

public class cPopupMiniGameInPopup : MonoBehaviour
{

    public UILabel _labelState;
    public UI2DSprite _spriteCoupon;

    private int _count;

    // Use this for initialization
    void Start()
    {
        string key = string.Format("{0}", _eDateKey.CouponKey);
        string getcoupon = PlayerPrefs.GetString(key);
        // A missing key reads as empty; both empty and "0" are stored back as "0" and show the
        // coupon label and sprite.
        if (getcoupon == string.Empty || getcoupon == "0")
        {
            PlayerPrefs.SetString(key, "0");
            _count = 0;
            _labelState.gameObject.SetActive(true);
            _spriteCoupon.gameObject.SetActive(true);
        }
        else
        {
            // _count is set only here, in Start.
            _count = int.Parse(getcoupon);
        }
        _labelState.text = string.Format("{0}", _count.ToString());
    }


    public void _Close()
    {
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }


    public void _EnterBallGame()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // With no coupon a rewarded video lets the player in: cRewardBallGame loads the game once
        // it is watched. With none loaded, one is requested and the player presses again.
        if (_count <= 0)
        {
            cRoot._GetInst()._GetAbsManager()._ShowVideo(new cRoot.cAbsManager.cRewardBallGame());
            return;
        }
        cRoot._GetInst()._SetCoupon(-1);
        // Achievement slot 4 counts ball game entries; slot 5 counts defence entries.
        cRoot._GetInst()._listAch[4]._AddCount(); // MiniGame Ach

        // The back-key stack is emptied before the scene change, and _loadScene tells build index
        // 1 which game to run.
        cPopupAndBackKey._GetInst()._stackObject.Clear();
        cRoot._GetInst()._loadScene = _eGameRule.BallGame;
        SceneManager.LoadScene(1);
    }

    public void _EnterDefenceGame()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (_count <= 0)
        {
            cRoot._GetInst()._GetAbsManager()._ShowVideo(new cRoot.cAbsManager.cRewardDefence());
            return;
        }
        cRoot._GetInst()._SetCoupon(-1);
        cRoot._GetInst()._listAch[5]._AddCount(); // MiniGame Ach

        cPopupAndBackKey._GetInst()._stackObject.Clear();
        cRoot._GetInst()._loadScene = _eGameRule.Defence;
        SceneManager.LoadScene(1);
    }
}
