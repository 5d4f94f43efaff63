/*
 * Runs one game-scene session. On start it reads life, bar type, chapter and stage from cRoot,
 * spawns the chosen bar and loads the chapter's map sprites. It plays the pipe start animations
 * one at a time and shows the tutorial only on chapter 1 stage 1 while the "1_1" preference holds
 * neither clear value. Damage and healing go through _LifeUpDown: once life reaches zero it
 * disables the wave and touch managers, sets _Die and starts the death sequence. _Continue then
 * rewinds the wave list to the nearest earlier cAppear, clears _Die, restores life and UI, and
 * replays the start sound.
 */
using System.Collections;
using UnityEngine;

public class cMainGame : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; _GetInst searches the scene only while this is still null.
    /// </summary>
    private static cMainGame _inst;
    public cWaveManager _waveManager;
    public cTouchManager _gameTouchManager;
    public cMapManager _mapManager;
    public cSoundManager _ManagerSound;
    public SpriteRenderer[] _spriteMaps;

    public System.Collections.Generic.List<int> _throwList = new System.Collections.Generic.List<int>();
    public System.Collections.Generic.List<BoxCollider2D> _TouchColliders;
    public bool _Start = false;
    public bool _Die = false;
    public int _ContinueCount = 0;

    /// <summary>
    /// Returns the cached instance, or finds it in the scene if a caller gets here before Awake has
    /// run.
    /// </summary>
    public static cMainGame _GetInst()
    {
        if (_inst == null)
            _inst = FindObjectOfType(typeof(cMainGame)) as cMainGame;
        return _inst;
    }

    /// <summary>
    /// Start overwrites this with cRoot's life value, so 10000 holds only until then.
    /// </summary>
    public float _life = 10000f;
    void Awake()
    {
        _inst = this;
    }

    void Start()
    {
        _life = cRoot._GetInst()._GetLife();
        cGameUIManager._GetInst()._LifeSetting(_life);
        _CreateBar(cRoot._GetInst()._bar._GetNumber());
        _GameStartUIOn();
        _MapSetting();

        // The tutorial prefab appears only while the stored "1_1" string equals neither StageClear
        // nor StagePerfectClear. Once the first stage is cleared, it never appears again.
        if (cRoot._GetInst()._chapter == 1 && cRoot._GetInst()._stage ==1)
        {
            if (PlayerPrefs.GetString("1_1") == _eDateKey.StageClear.ToString())
                return;
            else if (PlayerPrefs.GetString("1_1") == _eDateKey.StagePerfectClear.ToString())
                return;
            else
                Instantiate(Resources.Load("Prefabs/GameScene/GameTutorial") as GameObject); 
        }
    }

    /// <summary>
    /// Walks backward from the entry before _stageIndex and resumes at the nearest cAppear.
    /// cIfTime, cIfNextRound, cWarning and cFinal entries are skipped, and each cSpecial passed
    /// adds one to count. Example: list [cAppear, cSpecial, cWarning, cSpecial] with _stageIndex 4
    /// gives i=3 count 1, i=2 skipped, i=1 count 2, i=0 sets _stageIndex to 0. The progression bar
    /// then gets that cAppear's _appearCount plus 2.
    /// </summary>
    public void _Continue()
    {
        _ContinueCount += 1;
        int count = 0;
        for (int i = _waveManager._stageIndex - 1; i >= 0; i--)
        {
            if (_waveManager._stageList[i].GetType() == typeof(cAppear))
            {
                _waveManager._stageIndex = i;
                break;
            }
            else if (_waveManager._stageList[i].GetType() == typeof(cIfTime))
            {
                continue;
            }
            else if (_waveManager._stageList[i].GetType() == typeof(cIfNextRound))
            {
                continue;
            }
            else if (_waveManager._stageList[i].GetType() == typeof(cWarning))
            {
                continue;
            }
            else if (_waveManager._stageList[i].GetType() == typeof(cFinal))
            {
                continue;
            }
            else if (_waveManager._stageList[i].GetType() == typeof(cSpecial))
            {
                count += 1;
            }
        }
        // Clearing _Die lets _LifeUpDown trigger death again, and the touch manager that death
        // disabled is switched back on.
        _Die = false;
        cGameUIManager._GetInst()._GameFailUI.SetActive(false);

        _gameTouchManager.gameObject.SetActive(true);
        // Life returns to cRoot's full value, not to what it was before the death.
        _life = cRoot._GetInst()._GetLife();
        cGameUIManager._GetInst()._LifeSetting(_life);
        cGameUIManager._GetInst()._ProGressionReset();
        cGameUIManager._GetInst()._GameStartUI.gameObject.SetActive(true);
        cGameUIManager._GetInst()._GameStartUI._SetAni("_Continue");
        cGameUIManager._GetInst()._ObjDieEffect.SetActive(false);
        cGameUIManager._GetInst()._uiProgression._ProGressionContinue((int)((cAppear)_waveManager._stageList[_waveManager._stageIndex])._appearCount + count);
        StartCoroutine(_iPlayAudioContinue());
    }

    /// <summary>
    /// Only plays the delayed start sound; it leaves life, _Die and the wave position unchanged.
    /// </summary>
    public void _ContinueNOT()
    {
        StartCoroutine(_iPlayAudioContinue());
    }

    /// <summary>
    /// Sum of all gold passed to _BarteriaKillGoldAdd. Nothing in this class resets it, so
    /// continues keep the running total.
    /// </summary>
    private float _totalgold = 0;
    public void _BarteriaKillGoldAdd(float gold)
    {
        _totalgold += gold;
    }
    public float _GetBarteriaKillGold()
    {
        return _totalgold;
    }
    /// <summary>
    /// Starts each pipe's sound and "_start" trigger in list order, 0.3 s apart, then shows the
    /// player UI. With three pipes the UI appears after 0.9 s.
    /// </summary>
    private IEnumerator _iPipeAniStart()
    {
        for (int i = 0; i < _waveManager._cPipe.Count; i++)
        {
            _waveManager._cPipe[i]._StartSound();
            _waveManager._cPipe[i]._GetAnimator().SetTrigger("_start"); yield return new WaitForSeconds(0.3f);
        }
        cGameUIManager._GetInst()._GamePlayerUI.SetActive(true);
    }
    /// <summary>
    /// Waits one frame, then activates the sound manager object and plays _GameRSG once through it.
    /// </summary>
    private IEnumerator _iPlayAudioContinue()
    {
        yield return null;
        _ManagerSound.gameObject.SetActive(true);
        _ManagerSound._GetSound().PlayOneShot(_ManagerSound._GameRSG);

    }
    /// <summary>
    /// Enables every touch collider, plays the OK and start sounds, starts the "_Start" animation
    /// and hides the button that was pressed.
    /// </summary>
    public void _GameStart(GameObject startButton)
    {
        for (int i = 0; i < _TouchColliders.Count; i++)
        {
            _TouchColliders[i].enabled = true;
        }
        _GetInst()._ManagerSound._GetSound().PlayOneShot(_GetInst()._ManagerSound._OkButton);
        cGameUIManager._GetInst()._GameStartUI.gameObject.SetActive(true);
        cGameUIManager._GetInst()._GameStartUI._SetAni("_Start");
        _ManagerSound._GetSound().PlayOneShot(_ManagerSound._GameRSG);
        startButton.SetActive(false);
    }
    public void _GameStartUIOn()
    {
        StartCoroutine(_iPipeAniStart());
    }
    /// <summary>
    /// The value is added before the _Die check, so _life keeps changing after death while the UI
    /// stays at 0. Example: life 5 and value -8 give -3, the UI shows 0 and the death sequence
    /// starts once. Later calls only change _life.
    /// </summary>
    public void _LifeUpDown(float value)
    {
        _life += value;
        if (_Die)
            return;

        if (_life <= 0)
        {
            cGameUIManager._GetInst()._LifeSetting(0);
            StartCoroutine(_IDie());
            _waveManager.gameObject.SetActive(false);
            _gameTouchManager.gameObject.SetActive(false);
            _Die = true;

        }
        else
            cGameUIManager._GetInst()._LifeSetting(_life);
    }

    /// <summary>
    /// Shows the death effect and plays the death sound at once, then shows the fail UI after 3
    /// seconds.
    /// </summary>
    IEnumerator _IDie()
    {
        cGameUIManager._GetInst()._ObjDieEffect.SetActive(true);
        _GetInst()._ManagerSound._GetSound().PlayOneShot(_GetInst()._ManagerSound._GameDeath);
        yield return new WaitForSeconds(3f);
        cGameUIManager._GetInst()._GameFailUI.SetActive(true);
    }
    
    public float _GetLife()
    {
        return _life;
    }


    /// <summary>
    /// Loads the prefab "Bar/&lt;name&gt;" for the bar type and places it at (0, -1.5). Bat also
    /// creates a new empty object carrying a cBatEffectContainer. An enum value with no case spawns
    /// nothing.
    /// </summary>
    private void _CreateBar(_eBarNUMBER barnumber)
    {
        GameObject bar = null;
        string _path = string.Empty;
        switch (barnumber)
        {
            case _eBarNUMBER.Normal:
                _path = string.Format("{0}{1}", "Bar/", "NomalBar");
                bar = Instantiate(Resources.Load(_path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
                break;
            case _eBarNUMBER.Spiky:
                _path = string.Format("{0}{1}", "Bar/", "SpikyBar");
                bar = Instantiate(Resources.Load(_path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
                break;
            case _eBarNUMBER.Electricity:
                _path = string.Format("{0}{1}", "Bar/", "ElectricityBar");
                bar = Instantiate(Resources.Load(_path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
                break;
            case _eBarNUMBER.Droplet:
                _path = string.Format("{0}{1}", "Bar/", "DropletBar");
                bar = Instantiate(Resources.Load(_path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
                break;
            case _eBarNUMBER.Bat:
                _path = string.Format("{0}{1}", "Bar/", "BatBar");
                bar = Instantiate(Resources.Load(_path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
                new GameObject().AddComponent(typeof(cBatEffectContainer));
                break;
            case _eBarNUMBER.Sword:
                _path = string.Format("{0}{1}", "Bar/", "SwordBar");
                bar = Instantiate(Resources.Load(_path), new Vector2(0, -1.5f), Quaternion.identity) as GameObject;
                break;
        }
    }



    /// <summary>
    /// The four paths embed the chapter number; chapter 2, for example, gives
    /// "…/1.Wall/Map2_FenceLeft". _spriteMaps must hold, in order, background, left fence, right
    /// fence and top fence.
    /// </summary>
    private void _MapSetting()
    {
        string _pathBack = string.Format("{0}{1}{2}", "2.GameScene/Image/0.BackGround/Map", cRoot._GetInst()._chapter.ToString(), "_BackGround");
        _spriteMaps[0].sprite = Resources.Load<Sprite>(_pathBack);

        string _pathLeft = string.Format("{0}{1}{2}", "2.GameScene/Image/1.Wall/Map", cRoot._GetInst()._chapter.ToString(), "_FenceLeft");
        _spriteMaps[1].sprite = Resources.Load<Sprite>(_pathLeft);

        string _pathRight= string.Format("{0}{1}{2}", "2.GameScene/Image/1.Wall/Map", cRoot._GetInst()._chapter.ToString(), "_FenceRight");
        _spriteMaps[2].sprite = Resources.Load<Sprite>(_pathRight);

        string _pathTop = string.Format("{0}{1}{2}", "2.GameScene/Image/1.Wall/Map", cRoot._GetInst()._chapter.ToString(), "_FenceTop");
        _spriteMaps[3].sprite = Resources.Load<Sprite>(_pathTop);

        // Each of chapters 1 to 3 gets its own fence placement; any other chapter keeps the
        // positions set in the scene. Chapter 1 moves and scales only the top fence.
        if(cRoot._GetInst()._chapter == 1)
        {
            _spriteMaps[3].transform.localPosition = new Vector3(-0.15f, 3f);
            _spriteMaps[3].transform.localScale = new Vector2(1.75f, 1.75f);
        }
        else if(cRoot._GetInst()._chapter == 2)
        {
            _spriteMaps[1].transform.localPosition = new Vector3(-1.85f, -0.5f);
            _spriteMaps[2].transform.localPosition = new Vector3(1.85f, -0.5f);
            _spriteMaps[3].transform.localPosition = new Vector3(0f, 2.65f);
        }
        else if (cRoot._GetInst()._chapter == 3)
        {
            _spriteMaps[1].transform.localPosition = new Vector3(-1.8f, -0.52f);
            _spriteMaps[2].transform.localPosition = new Vector3(1.8f, -1.18f);
            _spriteMaps[3].transform.localPosition = new Vector3(-0.13f, 2.68f);
        }

    }
}
