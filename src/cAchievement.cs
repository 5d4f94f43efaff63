/*
 * Drives one achievement row. _Init copies a cRoot.cAchievementInfo into the labels, icon,
 * progress bar and the pair of button objects. _ButtonEvent claims the reward through the info's
 * _Gift and then calls _Init again, so the row shows the updated info. _Button_False and
 * _Button_True are always switched as a pair, one on and the other off.
 */
using UnityEngine;

public class cAchievement : MonoBehaviour
{
    public UI2DSprite _Icon;
    public UILabel _LabelTitle;
    public UILabel _LabelState;
    public UILabel _LabelProgress;
    public UI2DSprite _Progress;
    public UILabel _LabelButton;
    public UIButton _Button;
    public GameObject _Button_False;
    public GameObject _Button_True;

    /// <summary>
    /// The info last passed to _Init; _ButtonEvent reads and changes it, so _Init must run before
    /// any button press.
    /// </summary>
    cRoot.cAchievementInfo _info;



    public void _Init(cRoot.cAchievementInfo info)
    {
        _info = info;

        _LabelTitle.text = info._title;
        _LabelState.text = info._state;
        _Icon.sprite2D = info._sprite;
        _Icon.MakePixelPerfect();
        _Icon.transform.localScale = new Vector2(2.5f, 2.5f);
        // A _Level at or past the gift list length means every gift was taken. That branch reads
        // the previous entry (_Level - 1) for the count label, while the else branch reads the
        // entry at _Level.
        if (_info._Level >= info._listGift.Length)
        {
            // Ach_j shows a fixed level text chosen by _Level instead of a count; a _Level outside
            // the listed cases leaves the label as it was.
            if (info._number == _eDateKey.Ach_j)
            {
                if (info._Level == 0)
                {
                    _LabelProgress.text = string.Format("{0}", "Lv4");
                }
                else if (info._Level == 1)
                {
                    _LabelProgress.text = string.Format("{0}", "Lv7");
                }
                else if (info._Level == 2)
                {
                    _LabelProgress.text = string.Format("{0}", "Lv9");
                }
                else if (info._Level == 3)
                {
                    _LabelProgress.text = string.Format("{0}", "Lv9");
                }
            }
            else
            {
                _LabelProgress.text = string.Format("{0}{1}{2}", info._Count.ToString(), "/", info._listGift[info._Level - 1]._MaxCount);
            }


            _Progress.fillAmount = 1.00f;
            _LabelButton.text = "완료";
            _Button_False.SetActive(true);
            _Button_True.SetActive(false);
        }
        else
        {

            if (info._number == _eDateKey.Ach_j)
            {
                if (info._Level == 0)
                {
                    _LabelProgress.text = string.Format("{0}", "Lv4");
                }
                else if (info._Level == 1)
                {
                    _LabelProgress.text = string.Format("{0}", "Lv7");
                }
                else if (info._Level == 2)
                {
                    _LabelProgress.text = string.Format("{0}", "Lv9");
                }               
            }
            else
            {
                _LabelProgress.text = string.Format("{0}{1}{2}", info._Count.ToString(), "/", info._listGift[info._Level]._MaxCount);
            }
                             
            // The float cast keeps the division fractional: Count 3 with _MaxCount 10 gives 0.3,
            // where integer division would give 0.
            _Progress.fillAmount = (float)info._Count / info._listGift[info._Level]._MaxCount;
            _LabelButton.text = info._listGift[info._Level]._GiftCount.ToString();

            // Only a shortfall turns the claim button off here. When Count has reached _MaxCount
            // (12 - 10 = 2, not below 0), the button objects are left as they were, and
            // _ButtonEvent sets them itself.
            if (_info._Count - _info._listGift[_info._Level]._MaxCount < 0)
            {
                _Button_False.SetActive(true);
                _Button_True.SetActive(false);
            }
        }
    }
    public void _ButtonEvent()
    {
        // At _Level 3 or more the row is locked in its completed look and nothing is claimed.
        if (_info._Level >= 3)
        {
            _Button_False.SetActive(true);
            _Button_True.SetActive(false);
            _LabelButton.text = "완료";
            return;
        }

        // Ach_n can be claimed only while _Level is 0; its button is turned off before the claim
        // either way.
        if (_info._number == _eDateKey.Ach_n)
        {
            _Button_False.SetActive(true);
            _Button_True.SetActive(false);

            if (_info._Level >= 1)
            {
                _Button_False.SetActive(true);
                _Button_True.SetActive(false);
                _LabelButton.text = "완료";
                return;
            }
            _info._Gift();
            _Init(_info);
        }
        else
        {
            if (_info._Count - _info._listGift[_info._Level]._MaxCount < 0)
            {
                _Button_False.SetActive(true);
                _Button_True.SetActive(false);
            }
            else
            {

                // _Init runs right after _Gift so the labels show the new values. The button is
                // then forced on because _Init may have turned it off, and the checks below turn
                // it off again if _Level is now 3 or the count is still short.
                _info._Gift();
                _Init(_info);
                _Button_False.SetActive(false);
                _Button_True.SetActive(true);

                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_rubyGet);
                if (_info._Level >= 3)
                {
                    _Button_False.SetActive(true);
                    _Button_True.SetActive(false);
                    _LabelButton.text = "완료";
                    return;
                }

                if (_info._number == _eDateKey.Ach_n)
                {
                    _Button_False.SetActive(true);
                    _Button_True.SetActive(false);

                }
                else
                {
                    if (_info._Count - _info._listGift[_info._Level]._MaxCount < 0)
                    {
                        _Button_False.SetActive(true);
                        _Button_True.SetActive(false);
                    }
                }
            }
        }
        
    }
}
