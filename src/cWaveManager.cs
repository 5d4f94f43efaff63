using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the stage script, spawns the bacteria through the pipes and counts them. The script is
/// the stage's data file (Resources Stage/chapter_stage): one entry a row in the columns Type
/// (Appear, IfTime, IfNextRound, Warning, Final, Special, or "-" for none) and Value (the count,
/// the seconds, the bacteria left, or the kind), and the kinds an Appear picks from in BaseType
/// ("percent/cumulative/kind", or "-").
/// </summary>
public class cWaveManager : MonoBehaviour
{
    public List<GameObject> _Barterias = new List<GameObject>();
    public List<cPipe> _cPipe = new List<cPipe>();
    public List<cStageType> _stageList = new List<cStageType>();
    /// <summary>
    /// The entry that runs now; the list is done when it reaches the count.
    /// </summary>
    public int _stageIndex;
    public int _monsterLive;
    public int _killMonster;
    /// <summary>
    /// Seconds between two bacteria of one Appear.
    /// </summary>
    public float _appearTime = 0.5f;

    private List<cBaseType> _baseList = new List<cBaseType>();
    private cStageType _stage = null;
    private float _time;
    private uint _appearLeft;
    private bool _isClear = false;

    void Start()
    {
        _StageRead(string.Format("{0}{1}", "Stage/", cRoot._GetInst()._stageName));
    }

    /// <summary>
    /// Nothing runs before the start. An entry that is done leaves _stage empty, and the next
    /// frame starts the next one; after the last, the clear waits for the field to be empty.
    /// </summary>
    void Update()
    {
        if (cMainGame._GetInst()._Start == false || _isClear)
            return;

        if (_stage == null)
        {
            if (_stageIndex < _stageList.Count)
            {
                _WhatStage(_stageList[_stageIndex]);
            }
            else if (_monsterLive <= 0)
            {
                _isClear = true;
                cGameUIManager._GetInst()._GameClearUI.SetActive(true);
            }
            return;
        }

        _time += Time.deltaTime;
        if (_stage is cAppear)
        {
            if (_time >= _appearTime)
            {
                _time = 0;
                _Appear(_BaseChoice());
                _appearLeft--;
                if (_appearLeft == 0)
                    _Next();
            }
        }
        else if (_stage is cIfTime)
        {
            if (_time >= ((cIfTime)_stage)._iftime)
                _Next();
        }
        else if (_stage is cIfNextRound)
        {
            if (_monsterLive <= ((cIfNextRound)_stage)._ifNextRound)
                _Next();
        }
    }

    /// <summary>
    /// Starts one entry. A warning, a final or a special is done at once; an appear brings its
    /// first bacterium on the next frame.
    /// </summary>
    public void _WhatStage(cStageType stage)
    {
        _stage = stage;
        _time = 0;
        if (stage is cAppear)
        {
            _appearLeft = ((cAppear)stage)._appearCount;
            _time = _appearTime;
            if (_appearLeft == 0)
                _Next();
        }
        else if (stage is cWarning)
        {
            cGameUIManager._GetInst()._WarningUIOpen();
            _Next();
        }
        else if (stage is cFinal)
        {
            cGameUIManager._GetInst()._FinalUIOpen();
            _Next();
        }
        else if (stage is cSpecial)
        {
            _Appear(((cSpecial)stage)._number);
            _Next();
        }
    }

    /// <summary>
    /// Clears the field for a continue: every bacterium and coin goes back to its pool.
    /// </summary>
    public void _AllDie()
    {
        for (int i = _Barterias.Count - 1; i >= 0; i--)
        {
            cWasteBasketManager._GetInst()._ObjectInMonster(_Barterias[i].GetComponent<cBarteriaBase>());
        }
        _Barterias.Clear();
        _monsterLive = 0;
        cSkillCoinManager._GetInst()._AllDie();
    }

    private void _Next()
    {
        _stage = null;
        _stageIndex++;
    }

    /// <summary>
    /// Takes a bacterium of that kind from the pool, or makes one from its prefab
    /// (Resources Monster/kind), and lets it out of a random pipe.
    /// </summary>
    private void _Appear(eBarteriaNUMBER number)
    {
        cBarteriaBase barteria = cWasteBasketManager._GetInst()._ObjectReuseMonster(number);
        if (barteria == null)
        {
            GameObject obj = Instantiate(Resources.Load(string.Format("{0}{1}", "Monster/", number.ToString()))) as GameObject;
            barteria = obj.GetComponent<cBarteriaBase>();
            barteria._isActive = true;
            barteria._Init();
        }
        cPipe pipe = _cPipe[Random.Range(0, _cPipe.Count)];
        barteria.transform.position = pipe.transform.position;
        barteria.gameObject.SetActive(true);
        barteria.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-0.5f, 0.5f), -1f).normalized * barteria._speed;
        barteria._state = eBarteriaSTATE.Start;
        _Barterias.Add(barteria.gameObject);
        _monsterLive++;
        cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._BacInPipeOut());
    }

    /// <summary>
    /// Picks a kind by the BaseType shares: the first whose cumulative percent reaches the roll.
    /// </summary>
    private eBarteriaNUMBER _BaseChoice()
    {
        float roll = Random.Range(0f, 100f);
        for (int i = 0; i < _baseList.Count; i++)
        {
            if (roll <= _baseList[i]._cumulative)
                return _baseList[i]._monsterNum;
        }
        return _baseList[_baseList.Count - 1]._monsterNum;
    }

    /// <summary>
    /// Builds _stageList and the kinds from the data file, and sets the progress bar for every
    /// bacterium the stage brings in, with an icon where a warning or the final wave begins.
    /// </summary>
    private void _StageRead(string file)
    {
        List<Dictionary<string, object>> rows = CSVReader.Read(file);
        List<uint> icons = new List<uint>();
        uint total = 0;
        for (int i = 0; i < rows.Count; i++)
        {
            string value = rows[i]["Value"].ToString();
            switch (rows[i]["Type"].ToString())
            {
                case "Appear":
                    cAppear appear = new cAppear();
                    appear._appearCount = uint.Parse(value);
                    total += appear._appearCount;
                    _stageList.Add(appear);
                    break;
                case "IfTime":
                    cIfTime iftime = new cIfTime();
                    iftime._iftime = float.Parse(value);
                    _stageList.Add(iftime);
                    break;
                case "IfNextRound":
                    cIfNextRound ifnextround = new cIfNextRound();
                    ifnextround._ifNextRound = uint.Parse(value);
                    _stageList.Add(ifnextround);
                    break;
                case "Warning":
                    icons.Add(total);
                    _stageList.Add(new cWarning());
                    break;
                case "Final":
                    icons.Add(total);
                    _stageList.Add(new cFinal());
                    break;
                case "Special":
                    cSpecial special = new cSpecial();
                    special._number = (eBarteriaNUMBER)System.Enum.Parse(typeof(eBarteriaNUMBER), value);
                    total++;
                    _stageList.Add(special);
                    break;
            }

            if (rows[i]["BaseType"].Equals("-"))
                continue;
            string[] seperate = rows[i]["BaseType"].ToString().Split('/');
            cBaseType basetype = new cBaseType();
            basetype._percent = float.Parse(seperate[0]);
            basetype._cumulative = float.Parse(seperate[1]);
            basetype._monsterNum = (eBarteriaNUMBER)System.Enum.Parse(typeof(eBarteriaNUMBER), seperate[2]);
            _baseList.Add(basetype);
        }

        cGameUIManager._GetInst()._uiProgression._ProGressionInit(total);
        for (int i = 0; i < icons.Count; i++)
        {
            cGameUIManager._GetInst()._uiProgression._ProGressionWaveIconAdd(icons[i], total);
        }
    }
}
