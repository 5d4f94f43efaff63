using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class cGameUIManager : MonoBehaviour {

    private static cGameUIManager _inst;
    public cProGression _uiProgression;
    public TweenFill _spritelife; // 목숨
    public UILabel _LifeLabel;     // 목숨의 수치

    public UILabel _LabelLevel;

    public GameObject _GamePlayerUI;  //게임UI
    public cGameStart _GameStartUI;    //시작 UI
    public GameObject _GameClearUI;    //클리어 UI
    public GameObject _GameFailUI;      //실패 UI
    public GameObject _PopupOption;     //옵션 팝업
    public GameObject _WarningUI;     //웨이워닝 UI
    public GameObject _FinalUI;      //파이널 UI
    public GameObject _ObjClearEffect;
    public GameObject _ObjDieEffect;
    public GameObject _ObjCoinEffect;
    public GameObject _ObjHeartEffect;
    public GameObject _StartButton;


    public bool _PopupEnable = false;

    private float _fillend = 0f;
    private float _fill = 0f;
    private float _fillstart = 1f;


    public static cGameUIManager _GetInst()
    {
        if(_inst == null)
        {
            _inst = FindObjectOfType(typeof(cGameUIManager)) as cGameUIManager;
        }
        return _inst;
    }
	void Start () 
    {
        _GamePlayerUI.SetActive(true);
        _GameStartUI._Init();

        // Stage number shown is continuous across chapters at 30 stages each, e.g. chapter 2 stage
        // 5 shows "STAGE  35".
        _LabelLevel.text = string.Format("{0}{1}", "STAGE  ", ((((cRoot._GetInst()._chapter - 1) * 30) + cRoot._GetInst()._stage)).ToString() );
    }

    public void _LifeSetting(float life)
    {
        _LifeLabel.text = life.ToString();
    }



    /// <summary>
    /// Expects _stageName as "chapter_stage", e.g. "2_7" becomes "2_8" and "1_30" becomes "2_1", as
    /// the clear opens them. The chapter and stage follow the name, since after a replay of an older
    /// stage they still hold the older one. int.Parse throws if there is no '_' or no number.
    /// </summary>
    public void _NextButton()
    {
        char[] delimiterchars = { '_' };
        string[] array = cRoot._GetInst()._stageName.Split(delimiterchars);
        int StageNumber = int.Parse(array[1]);
        cRoot._GetInst()._chapter = int.Parse(array[0]) + StageNumber / 30;
        cRoot._GetInst()._stage = StageNumber % 30 + 1;
        cRoot._GetInst()._stageName = string.Format("{0}{1}{2}", cRoot._GetInst()._chapter, "_", cRoot._GetInst()._stage);
        cRoot._GetInst()._loadScene = _eGameRule.GameScene;
        // Scene index 1 is loaded for every destination; the target is handed over through
        // cRoot._loadScene.
        SceneManager.LoadScene(1);
    }
    public void _HomeButton()
    {
        cRoot._GetInst()._loadScene = _eGameRule.MainScene;
        SceneManager.LoadScene(1);
    }
    public void _ReStartButton()
    {
        // A first clear moves the chapter and stage on to the next stage; the replay is of this one.
        string[] array = cRoot._GetInst()._stageName.Split('_');
        cRoot._GetInst()._chapter = int.Parse(array[0]);
        cRoot._GetInst()._stage = int.Parse(array[1]);
        cRoot._GetInst()._loadScene = _eGameRule.GameScene;
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// Monsters are cleared before the video check, so they are gone even when no video is loaded
    /// and only a new request is made.
    /// </summary>
    public void _ContinueButton()
    {
        cMainGame._GetInst()._waveManager._AllDie();

        if (cRoot._GetInst()._GetAbsManager()._GetVideo().IsLoaded())
        {
            cMainGame._GetInst()._ManagerSound.gameObject.SetActive(false);
            cRoot.cAbsManager.cRewardContinue temp = new cRoot.cAbsManager.cRewardContinue();
            // The reward event is pushed before Show so it is waiting when the video finishes.
            cRoot._GetInst()._GetAbsManager()._listevent.Push(temp);
            cRoot._GetInst()._GetAbsManager()._GetVideo().Show();
        }
        else
        {
            cRoot._GetInst()._GetAbsManager().RequestRewardBasedVideo();
        }
    }
    public void _WarningUIOpen()
    {
        StartCoroutine(_Warningclose());
    }
    public void _FinalUIOpen()
    {
        StartCoroutine(_Finalclose());
    }


    public void _Button_Option()
    {
        cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._OkButton);
        cPopupAndBackKey._GetInst()._stackObject.Push(Instantiate(cPopupAndBackKey._GetInst()._optionPopup, _GetInst().transform));
        // Pauses the game while the option popup is open; the back key that closes it restores
        // timeScale.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Each call makes its own banner copy and removes it after time seconds, so overlapping calls
    /// show several copies. WaitForSeconds uses scaled time and stalls while timeScale is 0.
    /// </summary>
    IEnumerator _Warningclose(float time = 3f)
    {
        GameObject banner = Instantiate(_WarningUI, transform);
        yield return new WaitForSeconds(time);
        DestroyObject(banner);
    }
    IEnumerator _Finalclose(float time = 3f)
    {
        GameObject banner = Instantiate(_FinalUI, transform);
        yield return new WaitForSeconds(time);
        DestroyObject(banner);
    }

    /// <summary>
    /// damager is expected to be negative. With a life of 10, damager -2 moves the bar by 0.2, e.g.
    /// from 1.0 to 0.8. The tween always starts where the last one ended.
    /// </summary>
    public void _ProGression(float damager)
    {
        _spritelife.enabled = true;
        _fill += damager * -1 / cRoot._GetInst()._GetLife();
        _fillend = 1f - _fill;
        _spritelife.from = _fillstart;
        _spritelife.to = _fillend;
        _fillstart = _fillend;
        _spritelife.ResetToBeginning();
    }

    /// <summary>
    /// Tweens 0 to 1 as a refill and resets the running totals to a full bar.
    /// </summary>
    public void _ProGressionReset()
    {
        _spritelife.enabled = true;
        _spritelife.from = 0;
        _spritelife.to = 1;
        _fillend = 0f;
        _fillstart = 1f;
        _fill = 0f;
        _spritelife.ResetToBeginning();
    }
}
