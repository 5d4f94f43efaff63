/*
 * Keeps one mushroom card's progress and per-level stats. A subclass fills the prefab list, sprite
 * names, upgrade table and card number, then calls _Initialization. That call reads the saved
 * level and piece count from PlayerPrefs as strings keyed by key name plus card number, then
 * derives the face level (1 to 4) that picks the prefab and sprite. _AddGauge and _LevelUP write
 * back to the same keys. _Upgread checks the coin, force and piece costs before a level-up.
 */
using System.Collections.Generic;
using UnityEngine;

public class cCharacterInfoBase
{
     /// <summary>
     /// The table is indexed directly by level, so its length bounds the legal levels: nine rows
     /// give levels 0 to 8.
     /// </summary>
     protected cUpgreadMush[] _upgreadlist;
    protected _eCardClass _class; //카드클래스 등급
    protected int _skillvalue;  //가지고있는 스킬 수치.
    protected int _installIf;   //보유조건

    public int _totalInstall;      //몇개까 설치 가능한지
    protected bool _isOpen;

    protected List<GameObject> _ObjectList;  //캐릭터의 주소값이있는 리스트
    
    protected  List<string> _SpriteName;
    
    protected int _facelevel = 1; //아랫줄에 기본 1로해주지않으면 테스트씬에서 캐릭터 프리팹이 나오지않는 현상이 발생함.
    protected _eMushRoomNUMBER _number = _eMushRoomNUMBER.NULL;

    protected int _level   //레벨
    {   
        get;
        set; 
    }     
    protected int _gauge //게이지
    {   
        get;
        set;
    } 

//----------------getter Setter----------

    public _eCardClass _GetClass()
    {
        return _class;
    }

//---------------기본 기능들-----------------
    public virtual void _Initialization()  //초기설정 0번레벨을 가진 카드의 초기화.
    {
        // The level must be loaded before _Init maps it to a face level.
        _GetDateLevelInit();
        _GetDateGaugeInit();

        _Init();
    }

    /// <summary>
    /// A missing key reads as an empty string and means level 0; a stored "3" restores level 3.
    /// </summary>
    void _GetDateLevelInit()  //플레이어 프리팹에서 몇레벨인지 가져오기.
    {
        string _buffer = $"{_eDateKey.LevelKey}{_number}";

        string _value = PlayerPrefs.GetString(_buffer);
        
        if(_value == string.Empty)
        {
            _level = 0;
        }
        else
        {
            _level = int.Parse(_value);
        }
    }

    /// <summary>
    /// Any saved count, even "0", marks the card as unlocked; only a missing key leaves it locked.
    /// </summary>
    void _GetDateGaugeInit() //플레이어 프리팹에서 몇개 가지고 있는지 (카드 조각)  _ isOpen 캐릭터가 열렸는지.
    {
        string _buffer = $"{_eDateKey.GaugeKey}{_number}";
        string _value = PlayerPrefs.GetString(_buffer);

        if(_value == string.Empty)
        {
            _gauge = 0;
            _isOpen = false;
        }
        else
        {
            _gauge = int.Parse(_value);
            _isOpen = true;
        }
    }

    /// <summary>
    /// The first piece ever added (no key yet) unlocks the card, flags it as new and counts
    /// achievements. Otherwise the stored count replaces the in-memory one first, so a stored 4
    /// plus 3 saves "7".
    /// </summary>
    void _AddGauge(int gauge)
    {
         string _buffer = $"{_eDateKey.GaugeKey}{_number}";
         string _value = PlayerPrefs.GetString(_buffer);

        if(_value == string.Empty)
        {
            _gauge = 0;
            _isOpen = true;

            cCharacterInfoManager._GetInst()._isNewCharacter = true;

            if(cManagerMainScene._GetInst() != null)
            cManagerMainScene._GetInst()._mushroomWindow._NewExcInit(); //지금 받은 버섯에 New 띄어주기.

            cRoot._GetInst()._listAch[10]._AddCount(); //버섯 업적.

            if(_number == _eMushRoomNUMBER.HeadCoin)  //새로산게 동전버섯이면 바테리아도 동전을 보여줌.
            {
                if(cManagerMainScene._GetInst() != null)
                cManagerMainScene._GetInst()._barteriamanager._NewExcInit();

                cRoot._GetInst()._listAch[11]._AddCount(); //동전 업적.
            }
        }
        else
        {
             //프리팹에 저장된 값으로 대입해줌.

            if(_number == _eMushRoomNUMBER.Head && _GetGauge() == 0 && _GetLevel()== 0)   //0번 캐릭터를 처음 받았을때만.
            {
                // This is tested on the in-memory gauge and level, before the stored value below
                // is parsed.
                cRoot._GetInst()._listAch[10]._AddCount();
            }

            _gauge = int.Parse(_value);
        }

        _gauge += gauge;

        PlayerPrefs.SetString(_buffer, _gauge.ToString());
    }

    /// <summary>
    /// Maps level to face level: 0-2 gives 1, 3-5 gives 2, 6-8 gives 3, and 9 or more gives 4. A
    /// negative level keeps the old value. _LevelUP does not call this method.
    /// </summary>
    public void _Init()
    {
        if(_level >= 0 && _level <= 2 )
        {
            _facelevel = 1;
        }
        else if(_level >= 3 && _level <= 5 )
        {
            _facelevel = 2;
        }
        else if(_level >= 6 && _level <= 8 )
        {
            _facelevel = 3;
        }
        else if(_level >= 9)
        {
            _facelevel =4;
        }
    }

    //-----------------------------

    //스킬 수치 가져오기
    public float _GetSkillValue()
    {
        return _upgreadlist[_level]._skillvalue;
    }
    //스킬 수치 가져오기
    public float _GetSkillValue(int level)
    {
        return _upgreadlist[level]._skillvalue;
    }
    //설치개수
    public int _GetInstallIf()
    {
        return _upgreadlist[_level]._installIf;
    }    
    //딜레이
    public float _GetDelay()
    {
        return _upgreadlist[_level]._delay;
    }

    /// <summary>
    /// Returns false at level 8 or above, or when coins, force or pieces fall short of the cost for
    /// this card's class at level+1. For example, level 2 checks the level-3 cost. It reads
    /// everything through cManagerMainScene._GetInst().
    /// </summary>
    public bool _Upgread()  //강화 가능.
    {
        if(_level >=8 || 
        cRoot._GetInst()._totalCoin < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[((int)_number)]._class, _level+1)._NeedGold||
        cRoot._GetInst()._totalForce < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[((int)_number)]._class, _level+1)._NeedGem||
        _GetGauge() < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[((int)_number)]._class, _level+1)._pice)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Adds one to the saved level, counting a missing key as 0, and keeps _level in step; no bound
    /// is checked here.
    /// </summary>
    public void _LevelUP()
    {
        string _buffer = $"{_eDateKey.LevelKey}{_number}";

        string _value = PlayerPrefs.GetString(_buffer);
        
        if(_value == string.Empty)
        {
            _level = 1;
            PlayerPrefs.SetString(_buffer, "1");
        }
        else
        {
            _level = (int.Parse(_value)+1);


            PlayerPrefs.SetString(_buffer, _level.ToString());
        }
    }
    
    //현재 레벨의 업그레이드 정보 가져오기
    public cUpgreadMush _GetUpgread()
    {
        return _upgreadlist[_level];
    }

    //해당 레벨의 업그레이드 정보 가져오기
    public cUpgreadMush _GetUpgread(int level)
    {
        return _upgreadlist[level];
    }
    //캐릭터가 잠겨있는지 뚫린상태인지
    public bool _Open()
    {
        return _isOpen;
    }
    //캐릭터 레벨리턴
    public int _GetLevel()
    {
        return _level;
    }
    //캐릭터 조각 리턴
    public int _GetGauge()
    {
        return _gauge;
    }
    //캐릭터 조각추가
    public void _SetGauge(int gauge)
    {
        _AddGauge(gauge);
    }

    /// <summary>
    /// Changes no state; for levels outside 0-8, such as 9, it returns the card's current face
    /// level.
    /// </summary>
    public int _GetFaceLevel(int level)
    {
        if(level >= 0 && level <= 2 )
        {
            return 1;
        }
        else if(level >= 3 && level <= 5 )
        {
            return 2;
        }
        else if(level >= 6 && level <= 8 )
        {
            return 3;
        }
        
        return _facelevel;
    }

    public GameObject _GetObject()
    {
        // _facelevel runs 1 to 4 and the list is zero-based, hence the minus one.
        return _ObjectList[_facelevel -1];
    }

    public string _GetSpriteName()
    {
        
        return _SpriteName[_facelevel-1];
    }

    /// <summary>
    /// Takes a face level, not a card level: 2 returns the second name.
    /// </summary>
    public string _GetSpriteName(int level)
    {
        
        return _SpriteName[level- 1];
    }
}
