/*
 * Drives the defence game's timer UI. _ProgressBar formats the time left, fills the bar as the 180
 * seconds run out, and sets cDefenceGame's clear level before refreshing the reward sprites and
 * labels. _EndTime turns the time left into the elapsed time for the clear popup. The home button
 * loads scene 1 as the main scene, and the option button pauses the game under a popup pushed onto
 * the back-key stack.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class cDefenceGameUI : MonoBehaviour
{
    public Animator _anistart;

    public GameObject _Clear;
    public UILabel _CleartimeLabel;
    public UISprite _TimeIcon, _processbar;
    public UILabel _LabelTime;

    public UISprite _onegold;
    public UILabel _oneLabel;
    public UILabel _TwoLabel;
    public UISprite _ThreeKin;
    public UILabel _ThreeLabel;

    const float _constTime = 180f;

    /// <summary>
    /// Sets cRoot's target scene to MainScene before loading build index 1, so the loaded scene can
    /// tell where it was entered from.
    /// </summary>
    public void _HomeButtom()
    {
        cRoot._GetInst()._loadScene = _eGameRule.MainScene;
        SceneManager.LoadScene(1);
    }

    //TimeSpan 을 받아와서 계산해서 ProgressBar 및 Time 값 표시
    public void _ProgressBar(TimeSpan time)
    {
        if (time.Seconds < 10)
        {
            // The leading 0 is fixed text, and seconds below 10 get one too; for example, 2
            // minutes 7 seconds shows as 02:07.
            this._LabelTime.text = String.Format("{0}{1}{2}{3}{4}", "0", time.Minutes, ":", "0", time.Seconds);
        }
        else
        {
            this._LabelTime.text = String.Format("{0}{1}{2}{3}", "0", time.Minutes, ":", time.Seconds);
        }

        // The fill rises from 0 at 180 seconds left to 1 at none; for example, 90 seconds left
        // gives 0.5.
        this._processbar.fillAmount = 1f - (float)(time.TotalSeconds / _constTime);

        // With 0 seconds or less the level is 3, up to 60 it is 2, up to 120 it is 1, and up to
        // 180 it is 0; level 0 keeps the current icon, and more than 180 seconds changes nothing.
        if (time.TotalSeconds <= 0)
        {
            this._TimeIcon.spriteName = "TimeBarIcon3";
            cDefenceGame._GetInst()._clearLavel = 3;
            cDefenceGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
        else if (time.TotalSeconds > 0 && time.TotalSeconds <= 60)
        {
            this._TimeIcon.spriteName = "TimeBarIcon2";
            cDefenceGame._GetInst()._clearLavel = 2;
            cDefenceGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
        else if (time.TotalSeconds > 60 && time.TotalSeconds <= 120)
        {
            this._TimeIcon.spriteName = "TimeBarIcon1";
            cDefenceGame._GetInst()._clearLavel = 1;
            cDefenceGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
        else if (time.TotalSeconds > 120 && time.TotalSeconds <= 180)
        {
            cDefenceGame._GetInst()._clearLavel = 0;
            cDefenceGame._GetInst()._UISetting(this._onegold, this._oneLabel, this._TwoLabel, this._ThreeKin);
        }
    }

    //Clear 팝업에 표시되는 Time 변환 후 출력
    public void _EndTime(TimeSpan time)
    {
        TimeSpan lasttime = new TimeSpan (0,3,0);

        // Adding the negated time left to three minutes gives the elapsed time; for example, 0:45
        // left shows 02:15.
        lasttime = lasttime.Add(- time);

        if(lasttime.Seconds < 10)
        {
            this._CleartimeLabel.text = String.Format("{0}{1}{2}{3}{4}", "0", lasttime.Minutes, ":", "0", lasttime.Seconds);
        }
        else
        {
            this._CleartimeLabel.text = String.Format("{0}{1}{2}{3}", "0", lasttime.Minutes, ":", lasttime.Seconds);
        }

    }
    //옵션 버튼 눌렀을 시 처리하는 함수(냄새 제거 및 백버튼 입력시 팝업창 사라지게 끔)
    public void _Button_Option()
    {
        // timeScale stays at 0 until the back key closes the mini option popup.
        Time.timeScale = 0f;
        cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(cPopupAndBackKey._GetInst()._optionMiniPopup, this.transform));
    }

}
