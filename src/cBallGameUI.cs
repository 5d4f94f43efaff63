/*
 * Drives the ball game's timer UI. _ProgressBar takes the time left, shows it as mm:ss and fills
 * the bar as the 180 seconds run out. It also sets cBallGame's clear level from the time left and
 * then refreshes the reward UI. _EndTime shows the elapsed time on the clear popup, and the
 * buttons either load scene 1 as the main scene or pause the game under an option popup.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class cBallGameUI : MonoBehaviour
{
    public GameObject _Clear;
    public UILabel _CleartimeLabel;
    public UISprite _TimeIcon, _processbar;
    public UILabel _LabelTime;

    public Animator _animatorStart;

    public UISprite _onegold;
    public UILabel _oneLabel;
    public UILabel _TwoLabel;
    public UISprite _ThreeKin;
    public UILabel _ThreeLabel;

    const float _constTime = 180f;
    
    /// <summary>
    /// Sets cRoot's target scene to MainScene before loading build index 1.
    /// </summary>
    public void _HomeButtom()
    {
        cRoot._GetInst()._loadScene = _eGameRule.MainScene;
        SceneManager.LoadScene(1);
    }

    public void _ProgressBar(TimeSpan time)
    {
        if (time.Seconds < 10)
        {
            // Minutes get a literal leading 0 and seconds below 10 get another, so 1 minute 5
            // seconds shows as 01:05.
            this._LabelTime.text = String.Format("{0}{1}{2}{3}{4}", "0", time.Minutes, ":", "0", time.Seconds);
        }
        else
        {
            this._LabelTime.text = String.Format("{0}{1}{2}{3}", "0", time.Minutes, ":", time.Seconds);
        }

        // For example, 45 seconds left gives 1 - 45/180 = 0.75 fill.
        this._processbar.fillAmount = 1f - (float)(time.TotalSeconds / _constTime);

        // With 0 seconds or less the level is 3, up to 60 it is 2, up to 120 it is 1, and up to
        // 180 it is 0; level 0 leaves the icon unchanged, and above 180 nothing is updated.
        if (time.TotalSeconds <= 0)
        {
            this._TimeIcon.spriteName = "TimeBarIcon3";
            cBallGame._GetInst()._clearLavel = 3;
            cBallGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
        else if (time.TotalSeconds > 0 && time.TotalSeconds <= 60)
        {
            this._TimeIcon.spriteName = "TimeBarIcon2";
            cBallGame._GetInst()._clearLavel = 2;
            cBallGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
        else if (time.TotalSeconds > 60 && time.TotalSeconds <= 120)
        {
            this._TimeIcon.spriteName = "TimeBarIcon1";
            cBallGame._GetInst()._clearLavel = 1;
            cBallGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
        else if (time.TotalSeconds > 120 && time.TotalSeconds <= 180)
        {
            cBallGame._GetInst()._clearLavel = 0;
            cBallGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
    }

    public void _EndTime(TimeSpan time)
    {
        TimeSpan lasttime = new TimeSpan(0, 3, 0);

        // Elapsed time is 3:00 minus the time left, so 1:20 left shows 01:40.
        lasttime = lasttime.Add(-time);

        if (lasttime.Seconds < 10)
        {
            this._CleartimeLabel.text = String.Format("{0}{1}{2}{3}{4}", "0", lasttime.Minutes, ":", "0", lasttime.Seconds);
        }
        else
        {
            this._CleartimeLabel.text = String.Format("{0}{1}{2}{3}", "0", lasttime.Minutes, ":", lasttime.Seconds);
        }
    }

    public void _Button_Option()
    {
        // The game is paused; the back key that closes the popup restores Time.timeScale.
        Time.timeScale = 0f;
        cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(cPopupAndBackKey._GetInst()._optionMiniPopup, this.transform));
    }
}
