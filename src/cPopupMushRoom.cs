/*
 * Shows one mushroom's upgrade screen and performs the upgrade. _Init looks up the current and
 * next upgrade entries in cCharacterInfoManager by _base._number and reads the next level's cost
 * from the main scene's _mushroomWindow._GetBuild. It then fills the labels and records in _money
 * which resource is short. _UpGread spends force and gauge at levels 2 and 5 and opens an
 * evolution popup, spends coin and gauge at other levels, and opens a shop popup when _Upgread()
 * returns false. It also advances the achievement at index 9 of cRoot's _listAch at levels 3, 6
 * and 8, then calls _Init so the screen matches the new state.
 */
using UnityEngine;

public class cPopupMushRoom : MonoBehaviour
{
    /// <summary>
    /// _Init initialises both views. _base supplies the number and class used for every lookup,
    /// while _originalbase supplies the gauge compared against the piece cost.
    /// </summary>
    public cMushRoom _originalbase;
    public cMushRoom _base;

    /// <summary>
    /// _UpGread copies this transform's first child into the evolution popup, so it needs at least
    /// one child when an evolution happens.
    /// </summary>
    public Transform _EnterDeck;

    public UILabel _LabelName;
    public UILabel _LabelValue1;
    public UILabel _LabelValue2;
    public UILabel _LabelInstall1;
    public UILabel _LabelInstall2;
    public UILabel _Labelexplanation;
    public UILabel _LabelSkill;
    public UILabel _LabelNumerical1;
    public UILabel _LabelNumerical2;

    public UILabel _LabelAbility;
    public UILabel _LabelGold;
    public GameObject _upgreadEffect;

    public GameObject _PopupEvoObject;

    /// <summary>
    /// Records which resource _Init last found short: Momey for coin, Force for force, Ruby for
    /// gauge. _Init does not reset it, so when nothing is short it keeps its previous value;
    /// _UpGread reads it to choose a shop popup.
    /// </summary>
    _eMoney _money;

    public UISprite _spriteIcon;

    public GameObject _Button_False;
    public GameObject _Button_True;

    // The cost label's own color, which _Init shows again once the cost is no longer short.
    Color _goldcolor;

    /// <summary>
    /// Awake runs during instantiation, before any outside call to _Init can turn the label red, so
    /// the cached color is the prefab's own.
    /// </summary>
    void Awake()
    {
        _goldcolor = _LabelGold.color;
    }

    /// <summary>
    /// This _Close destroys whatever is on top of cPopupAndBackKey's stack, which is this popup
    /// only when it was the most recent push; an empty stack is left alone.
    /// </summary>
    public void _Close()
    {
        //버튼 사운드 ( 확인, 닫기 )
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
        {
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
        }
    }
    public void _Init()
    {
        // Both card views are initialised before any label is filled; the lookups below read
        // _base._number and _base._class.
        _originalbase._Init();
        _base._Init();

        // Only _base's 2D collider is turned off, so touch or physics queries that go through that
        // collider skip the displayed copy, while _originalbase keeps its own.
        _base.GetComponent<BoxCollider2D>().enabled = false;

        NameSetting();
                
      
        // Value1 and Install1 come from _GetUpgread() with no level, the same entry the Numerical
        // labels subtract as the current values.
        _LabelValue1.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue.ToString());

        _LabelInstall1.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf.ToString());
        // The cost label goes back to its cached color on every call; only a coin shortfall below
        // paints it red again.
        _LabelGold.color = _goldcolor;

        // A next level is shown only up to 8. At level 7 the lookups use level 8; at level 8 the
        // sum is 9 and the else branch shows MAX.
        if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1 <= 8)
        {
            _LabelValue2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._skillvalue.ToString());
            _LabelInstall2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._installIf.ToString());

            // A _NeedGold of -1 in the next build entry switches the cost display to the Force
            // icon and _NeedGem. Otherwise the Gold icon is shown at half scale with _NeedGold.
            if (cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                _GetLevel() + 1)._NeedGold == -1)
            {
                _spriteIcon.spriteName = "Force";
                _spriteIcon.MakePixelPerfect();
                _LabelGold.text = cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                    _GetLevel() + 1)._NeedGem.ToString();
            }
            else
            {
                _spriteIcon.spriteName = "Gold";
                _spriteIcon.MakePixelPerfect();
                _spriteIcon.transform.localScale = new Vector3(0.5f, 0.5f);
                _LabelGold.text = cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                    _GetLevel() + 1)._NeedGold.ToString();
            }


            // Each bracket shows the gain from the next level: a next _skillvalue of 15 minus a
            // current 10 gives (+5); the line below does the same for _installIf.
            _LabelNumerical1.text = string.Format("{0}{1}{2}{3}", "(", "+", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                _GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._skillvalue - cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue).ToString(), ")");

            _LabelNumerical2.text = string.Format("{0}{1}{2}{3}", "(", "+", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                    _GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() + 1)._installIf - cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf).ToString(), ")");

            // The checks run in order and stop at the first shortfall. When _NeedGold is -1, the
            // coin test succeeds only if _totalCoin is below -1, so force is tested next. Only the
            // coin case recolors the label.
            if (cRoot._GetInst()._totalCoin < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                _GetLevel() + 1)._NeedGold)
            {
                _LabelGold.color = new Color(1, 0, 0, 1);
                _money = _eMoney.Momey;
            }
            else if (cRoot._GetInst()._totalForce < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                    _GetLevel() + 1)._NeedGem)
            {
                _money = _eMoney.Force;
            }
            else if (_originalbase._infobase._GetGauge() < cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                        _GetLevel() + 1)._pice)
            {
                _money = _eMoney.Ruby;
            }
        }
        else
        {
            // At the top level, the next-level labels repeat the current values. The brackets
            // subtract the no-argument entry from the entry fetched at the current level.
            _LabelValue2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue.ToString());
            _LabelInstall2.text = string.Format("{0}", cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf.ToString());

            _LabelNumerical1.text = string.Format("{0}{1}{2}{3}", "(", "+", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                _GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._skillvalue - cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._skillvalue).ToString(), ")");

            _LabelNumerical2.text = string.Format("{0}{1}{2}{3}", "(", "+", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                    _GetUpgread(cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._installIf - cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetUpgread()._installIf).ToString(), ")");
            _LabelGold.text = "MAX";
        }




        // The button pair follows _Upgread() alone; the label color and _money set above do not
        // decide it.
        if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._Upgread())
        {
            _Button_False.SetActive(false);
            _Button_True.SetActive(true);
        }
        else
        {
            _Button_False.SetActive(true);
            _Button_True.SetActive(false);
        }
    }
    public void _UpGread()
    {
        //버튼 사운드 ( 업그레이드 )
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // Levels 2 and 5 are tested before any change, so this is the level being left. This
        // branch ends with its own _Init and return and never reaches the plain path below.
        if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 2 || cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 5)
        {
            if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._Upgread())
            {
                //진화사운드
                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_Evolution);

                // _LevelUP runs before the charges, so _GetLevel() below already returns the new
                // level. If the level rises by one, this is the build entry _Init showed as the
                // next cost: level 2 shows entry 3 and is charged entry 3. Moving the charges
                // above _LevelUP would charge the entry of the level being left.
                cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._LevelUP();

                // _SetForce and _SetGauge receive the negated costs, so a _NeedGem of 30 is passed
                // as -30.
                cRoot._GetInst()._SetForce(-cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class,
                   cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._NeedGem);

                cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._SetGauge(
                    -cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._pice);
                // _Init runs before the popup is built, so the screen already shows the new level
                // when the evolution popup opens over it.
                _Init();

                GameObject popup = Instantiate(_PopupEvoObject, cManagerMainScene._GetInst()._mushroomWindow.transform);
                // The popup is pushed onto cPopupAndBackKey's stack, so the next _Close of this
                // class destroys it before this screen.
                cPopupAndBackKey._GetInst()._stackObject.Push(popup);

                // The copied card is the first child of _EnterDeck, parented to the popup's
                // _createtransform and moved to its local origin.
                GameObject card = Instantiate(_EnterDeck.GetChild(0).gameObject,
                    popup.GetComponent<cPopupEvolution>()._createtransform);

                card.transform.localPosition = Vector2.zero;
                // The achievement at index 9 of _listAch advances once per milestone: evolving to
                // 3, evolving to 6 and reaching 8. Each check requires Count to equal the
                // milestone's place (0, 1, 2) minus the achievement's _Level. With _Level 0, the
                // level 6 milestone needs Count 1; if _AddCount adds one, a second mushroom
                // reaching level 6 finds Count 2 and adds nothing.
                if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 3)
                {
                    if (cRoot._GetInst()._listAch[9]._Level == 0 && cRoot._GetInst()._listAch[9]._Count == 0)
                    {
                        cRoot._GetInst()._listAch[9]._AddCount();
                    }
                }
                else if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 6)
                {
                    if (cRoot._GetInst()._listAch[9]._Level == 0)
                    {
                        if (cRoot._GetInst()._listAch[9]._Count == 1)
                        {
                            cRoot._GetInst()._listAch[9]._AddCount();
                        }
                    }
                    else if (cRoot._GetInst()._listAch[9]._Level == 1 && cRoot._GetInst()._listAch[9]._Count == 0)
                    {

                        cRoot._GetInst()._listAch[9]._AddCount();
                    }
                }
            }
            else
            {
                // When _Upgread() returns false, _money from the last _Init picks the popup: Force
                // calls _CreatePopupGoRuby, Momey calls _CreatePopupGoGold, and Ruby or any other
                // value opens nothing.
                switch (_money)
                {
                    case _eMoney.Force:
                        cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(cManagerMainScene._GetInst()._mushroomWindow.transform);
                        break;
                    case _eMoney.Momey:
                        cManagerMainScene._GetInst()._shopManager._CreatePopupGoGold(cManagerMainScene._GetInst()._mushroomWindow.transform);
                        break;
                }
            }
            _Init();

            return;
        }

        if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._Upgread())
        {

            //LV Up 사운드
            cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_LvUp);

            // As in the evolution branch, _LevelUP runs first, so the coin and gauge charges use
            // the build entry of the new level.
            cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._LevelUP();

            cRoot._GetInst()._SetCoin(-cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class,

                cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._NeedGold);
            cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._SetGauge(-cManagerMainScene._GetInst()._mushroomWindow._GetBuild(_base._class, cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel())._pice);
            _Init();
            // The effect is turned off before being turned on because SetActive(true) does nothing
            // on an object that is already active; the off-on pair makes its enable callbacks run
            // on every upgrade.
            if (_upgreadEffect.gameObject.activeSelf == true)
            {
                _upgreadEffect.SetActive(false);
            }
            _upgreadEffect.SetActive(true);

            // Level 8 is the last milestone for the achievement at index 9; the three guards
            // accept Count 2, 1 or 0 for _Level 0, 1 or 2.
            if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 8)
            {
                if (cRoot._GetInst()._listAch[9]._Level == 0)
                {
                    if (cRoot._GetInst()._listAch[9]._Count == 2)
                    {
                        cRoot._GetInst()._listAch[9]._AddCount();
                    }
                }
                else if (cRoot._GetInst()._listAch[9]._Level == 1)
                {
                    if (cRoot._GetInst()._listAch[9]._Count == 1)
                    {
                        cRoot._GetInst()._listAch[9]._AddCount();
                    }
                }
                else if (cRoot._GetInst()._listAch[9]._Level == 2 && cRoot._GetInst()._listAch[9]._Count == 0)
                {
                    cRoot._GetInst()._listAch[9]._AddCount();
                }
            }
          
        }
        else
        {
            // At level 8, a failed upgrade opens no shop popup, matching _Init, which shows MAX
            // there instead of a cost.
            if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number)._GetLevel() == 8)
            {
              
            }
            else
            {
                switch (_money)
                {
                    case _eMoney.Force:
                        cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(cManagerMainScene._GetInst()._mushroomWindow.transform);
                        break;
                    case _eMoney.Momey:
                        cManagerMainScene._GetInst()._shopManager._CreatePopupGoGold(cManagerMainScene._GetInst()._mushroomWindow.transform);
                        break;

                }

            }
        }

        // This _Init after either outcome refreshes the labels, cost color, _money and the button
        // pair.
        _Init();
    }

    /// <summary>
    /// Fills the name, skill, description and ability labels for _base._number. A number with no
    /// case leaves all four labels as they were from the last call.
    /// </summary>
    void NameSetting()
    {
        switch (_base._number)
        {
            case _eMushRoomNUMBER.Head:
                {
                    // Each case builds the name from the fixed mushroom name, the level word and
                    // _GetLevel() + 1, so level 0 is shown as 1.
                    _LabelName.text = string.Format("{0}{1}{2}", "솔방울 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                    _LabelSkill.text = "공격력";
                    _Labelexplanation.text = "단단한 머리 갓으로 충돌하는 박테리아를 2배의 힘으로 튕겨 낸다.";
                    _LabelAbility.text = "충돌 공격 타입";
                }
                break;
            case _eMushRoomNUMBER.Pipe:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "파이프 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                    _LabelSkill.text = "소화력";
                    _Labelexplanation.text = "체력이 약한 박테리아를 삼켜버린다. 파이프 넘어 도대체 무엇이 있는것이지?";
                    _LabelAbility.text = "이동 방해 타입";
                }
                break;
            case _eMushRoomNUMBER.Wind:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "토네이도 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                    _LabelSkill.text = "흡입력";
                    _Labelexplanation.text = "주변의 공기를 강력한 흡입력으로 빨아 들인다. 박테리아도 피해 갈 수 없다.";
                    _LabelAbility.text = "이동 방해 타입";
                }
                break;
            case _eMushRoomNUMBER.Spin:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "프로펠러 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                      _GetLevel() + 1).ToString());
                    _LabelSkill.text = "공격력";
                    _Labelexplanation.text = "강력하게 회전하는 프로펠러의 힘으로 박테리아를 5배의 힘으로 쳐낸다.";
                    _LabelAbility.text = "충돌 공격 타입";
                }
                break;
            case _eMushRoomNUMBER.Sticky:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "끈끈이 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                     _GetLevel() + 1).ToString());
                    _LabelSkill.text = "딜레이";
                    _Labelexplanation.text = "끈적이는 점액질은 박테리아의 무게와 상관없이 모두 잡아버린다.";
                    _LabelAbility.text = "이동 방해 타입";
                }
                break;
            case _eMushRoomNUMBER.Bomb:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "폭탄 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                    _LabelSkill.text = "공격력";
                    _Labelexplanation.text = "너무 쉽게 흥분하는 버섯은 7초가 지나면 강력하게 폭발해버린다.";
                    _LabelAbility.text = "소모 스킬 타입";
                }
                break;
            case _eMushRoomNUMBER.Spiky:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "가시 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                      _GetLevel() + 1).ToString());
                    _LabelSkill.text = "공격력";
                    _Labelexplanation.text = "바닥에 붙어 있는 얌전한 버섯 위로 지나가는 박테리아는 날카로운 가시 공격을 받게 된다.";
                    _LabelAbility.text = "범위 공격 타입";
                }
                break;
            case _eMushRoomNUMBER.Droplet:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "물방울 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                              _GetLevel() + 1).ToString());
                    _LabelSkill.text = "딜레이";
                    _Labelexplanation.text = "물방울의 영향으로 박테리아의 크기가 조금식 커진다.큰 박테리아는 집으로 들어가기 힘들어진다.";
                    _LabelAbility.text = "특수 스킬 타입";
                }
                break;
            case _eMushRoomNUMBER.Lightning:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "전기 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                    _LabelSkill.text = "공격력";
                    _Labelexplanation.text = "박테리아가 전기에 감전이 된 상태에서 충돌한 박테리아도 같이 감전됩니다.";
                    _LabelAbility.text = "충돌 공격 타입";
                }
                break;
            case _eMushRoomNUMBER.Cannon:
                {
                    _LabelName.text = string.Format("{0}{1}{2}", "캐논 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel()+ 1).ToString());
                    _LabelSkill.text = "공격력";
                    _Labelexplanation.text = "원거리 공격이 가능한 대포를 갓에 달고 있다. 아래, 위로 두발을 동시에 발사 한다.";
                    _LabelAbility.text = "원거리 공격 타입";
                }
                break;
            case _eMushRoomNUMBER.Fan:
                _LabelName.text = string.Format("{0}{1}{2}", "선풍기 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                   _GetLevel() + 1).ToString());
                _LabelSkill.text = "회오리";
                _Labelexplanation.text = "제트 모터의 힘으로 박테리아를 위로 날려버린다.";
                _LabelAbility.text = "이동 방해 타입";
                break;

            case _eMushRoomNUMBER.Coin:
                _LabelName.text = string.Format("{0}{1}{2}", "코인 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                      _GetLevel() + 1).ToString());
                _LabelSkill.text = "획득 골드";
                _Labelexplanation.text = "신비한 마법으로 코인 박테리아를 소환한다.";
                _LabelAbility.text = "소환 타입";
                break;
            case _eMushRoomNUMBER.HeadCoin:
                _LabelName.text = string.Format("{0}{1}{2}", "화약 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                     _GetLevel() + 1).ToString());
                _LabelSkill.text = "공격력";
                _Labelexplanation.text = "[슈퍼 파워] 화약을 모아서 다이너마이트 박테리아를 소환한다.";
                _LabelAbility.text = "소환 타입";
                break;
            case _eMushRoomNUMBER.WindSpiky:
                _LabelName.text = string.Format("{0}{1}{2}", "큰가시 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                      _GetLevel() + 1).ToString());
                _LabelSkill.text = "공격력";
                _Labelexplanation.text = "[슈퍼 파워] 박테리아를 모아서 가시로 모두 공격, 방어와 공격을 동시에!";
                _LabelAbility.text = "범위 공격 타입";
                break;
            case _eMushRoomNUMBER.Lightnings:
                _LabelName.text = string.Format("{0}{1}{2}", "코일 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                      _GetLevel() + 1).ToString());
                _LabelSkill.text = "공격력";
                _Labelexplanation.text = "[슈퍼 파워] 넓은 영역에 자기장을 펼쳐 광역 감전 공격으로 박테리아를 녹인다.";
                _LabelAbility.text = "범위 공격 타입";
                break;

            case _eMushRoomNUMBER.Poison:
                _LabelName.text = string.Format("{0}{1}{2}", "독침 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                _LabelSkill.text = "공격력";
                _Labelexplanation.text = "독침을 날려 박테리아를 중독시킨다. 중독된 박테리아는 계속 독피해를 받는다.";
                _LabelAbility.text = "원거리 공격 타입";
                break;
            case _eMushRoomNUMBER.Flamethrower:
                _LabelName.text = string.Format("{0}{1}{2}", "불꽃 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                _LabelSkill.text = "공격력";
                _Labelexplanation.text = "화끈한 불꽃을 발사해서 박테리아를 태워버린다.";
                _LabelAbility.text = "원거리 공격 타입";
                break;
            case _eMushRoomNUMBER.Boomerang:
                _LabelName.text = string.Format("{0}{1}{2}", "부메랑 버섯 ", "레벨 ", (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_base._number).
                       _GetLevel() + 1).ToString());
                _LabelSkill.text = "공격력";
                _Labelexplanation.text = "강철 부메랑 갓을 날린다. 부메랑 갓은 돌아 올때도 피해를 준다.";
                _LabelAbility.text = "원거리 공격 타입";
                break;
        }

    }
}
