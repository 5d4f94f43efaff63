/*
 * Runs the tutorial hint markers in two scenes. In the menu scene, _Initalization builds markers
 * for each screen and keeps only those whose saved PlayerPrefs key is empty. Update then hands
 * input back to the menu and stops once the player is on a screen that has a marker. In the stage,
 * it builds a fixed list of markers and keeps gameplay touch off until the walkthrough releases
 * it. _NextStep then moves a scripted sequence forward one step per call, opening slots over map
 * tiles, simulating slot clicks and switching the touch and wave managers off and on. Update keeps
 * the UI camera's event mode in line with the popup stack and the current step.
 */
using System.Collections.Generic;
using UnityEngine;

public class cTutorial : MonoBehaviour
{
    /// <summary>
    /// Cached singleton. Awake overwrites it with the newest instance. _GetInst searches the scene
    /// only while it is still null, so a call made before any Awake can still find an instance, and
    /// the result is null when no cTutorial exists.
    /// </summary>
    static cTutorial _inst = null;

    public static cTutorial _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cTutorial)) as cTutorial;
        }
        return _inst;
    }

    /// <summary>
    /// Awake runs before any Start in the loaded scene, so other components can reach this instance
    /// through _GetInst without the scene search.
    /// </summary>
    void Awake()
    {
        _inst = this;
    }

    public AudioClip _uitutoclip;
    public cPopupTutorial _popupTutorial;



    /// <summary>
    /// Step counter for the first-stage walkthrough. _NextStep advances it by exactly one per call, and
    /// Update forces UI_2D input while it is 16 or 19.
    /// </summary>
    public int _index;
    public int _count;
    /// <summary>
    /// Markers built by _Initalization. In the menu scene only unseen screens are added. In the
    /// stage every marker is added and _NextStep re-activates element 0 on each step.
    /// </summary>
    public List<cTutorialBase> _list = new List<cTutorialBase>();

    // Use this for initialization
    void Start()
    {
        // Builds _list first. The added cTutorialSub gets a back-reference to this component, and
        // in the stage Update later switches that helper on and off.
        _Initalization();
        gameObject.AddComponent<cTutorialSub>()._tutorial = this;
        // No main-scene manager means this is the stage. Stage touch input stays off until step 15
        // of _NextStep turns it back on, so the player can only follow the markers.
        if (cManagerMainScene._GetInst() == null)
        {
            cMainGame._GetInst()._gameTouchManager.gameObject.SetActive(false);
            UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Menu scene: checks every marker that survived _Initalization against the screen the
        // player is on. A match means the tutorial hands input back and stops updating.
        if (cManagerMainScene._GetInst() != null)
        {
            // The loop does not break, so each matching marker repeats the calls in the same
            // frame. For example, on the Farm screen with all three Farm markers unseen,
            // _PlaceOptimization runs three times before Update stops.
            for (int i = 0; i < _list.Count; ++i)
            {
                if (cManagerMainScene._GetInst()._ePlace == _list[i]._place)
                {
                    UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                    cManagerMainScene._GetInst()._PlaceOptimization();

                    // Disabling stops later Update calls only; the current loop still finishes. If
                    // _list is empty because every screen was already seen, nothing matches and
                    // this branch keeps scanning every frame.
                    enabled = false;
                }

            }
          }
        else
        {
            // Stage: the input mode follows the top of the popup stack. The names are compared
            // exactly against the instantiated clones, including Unity's "(Clone)" suffix, so
            // renaming those prefabs changes which branch runs.
            if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            {
                // If the stack is not empty and the top is any other popup, neither the mode nor
                // the helper is changed.
                if (cPopupAndBackKey._GetInst()._stackObject.Peek().name.Equals("100.PopupTutorial(Clone)"))
                {
                    UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
                }
                else if (cPopupAndBackKey._GetInst()._stackObject.Peek().name.Equals("PopupGameOption(Clone)"))
                {
                    UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
                    // The helper stays off while the options popup is on top. It is turned back on
                    // only when the stack becomes empty, in the branch below.
                    GetComponent<cTutorialSub>().enabled = false;
                }
            }
            else
            {
                // This runs every frame, so a mode set by a step in _NextStep lasts only until the
                // next frame, unless the index check below applies. For example, after step 19
                // sets UI_2D, _index is 20, and an empty stack puts UI_3D back on the next frame.
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                GetComponent<cTutorialSub>().enabled = true;

            }
            // Runs after the popup checks, so it wins over all of them, including the empty-stack
            // reset.
            if (_index == 19 || _index == 16)
            {
                UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
            }

        }

    }
    /// <summary>
    /// Chooses the action from the current _index, and every step from 0 to 19 leaves _index one
    /// higher. Even steps 0 to 10 open a create slot over the next tutorial tile, and the odd step
    /// after each one presses the first slot entry. Steps 12 to 15 hide the Start button, turn
    /// touch and waves off, then turn them back on and start the game. Steps 0 to 15 also show
    /// marker 0 again. From 20 on no case matches, so calls change nothing.
    /// </summary>
    public void _NextStep()
    {
        switch (_index)
        {
            case 0:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
       
                // Tile indices 20, 18, 19, 21, 22 and 23 are used in that order. They must exist in
                // _mapList or this throws.
                cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[20];
                // Maps the tile from the main camera to the UI camera: world to viewport (0 to 1
                // across the screen) with one camera, then viewport back to world with the other.
                // A tile at screen centre gives viewport (0.5, 0.5) and lands at the UI camera's
                // centre. Because _slotPos is a Vector2, the depth from the first call is dropped
                // and the second call gets z = 0.
                Vector2 _slotPos = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
                _slotPos = UICamera.mainCamera.ViewportToWorldPoint(_slotPos);

                // Moves the whole slot manager onto the tile, then sets its two child slots
                // relative to it.
                cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = _slotPos;
                cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
                // The delete slot goes to local (1000, 500), well away from the create slot at the
                // manager's origin.
                cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
                // Passes the tile's own localPosition, not the converted _slotPos. _MapArea must
                // already be assigned above, because both arguments here read from it.
                cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);


                // Sets normal speed on each slot-opening step, whatever timeScale was before.
                Time.timeScale = 1.0f;
                _index++;
                _list[0]._exc._GetObj().SetActive(true);

                break;
            // Simulates a click on the first entry of the slot list opened by the step before.
            // This throws if _uiSlotList is empty.
            case 1:
                cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TutorialClick();
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                break;
            case 2:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
              
                // Same sequence as step 0, on the next tile in the order listed there.
                cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[18];
                _slotPos = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
                _slotPos = UICamera.mainCamera.ViewportToWorldPoint(_slotPos);

                cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = _slotPos;
                cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
                cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
                cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);


                Time.timeScale = 1.0f;
                _index++;
                _list[0]._exc._GetObj().SetActive(true);

                break;
            // Unlike step 1, this click step does not set UI_3D, and neither do steps 5, 7, 9 or
            // 11.
            case 3:
                cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TutorialClick();
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                break;
            case 4:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
      
                cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[19];
                _slotPos = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
                _slotPos = UICamera.mainCamera.ViewportToWorldPoint(_slotPos);

                cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = _slotPos;
                cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
                cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
                cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);


                Time.timeScale = 1.0f;
                _index++;
                _list[0]._exc._GetObj().SetActive(true);

                break;
            case 5:
                cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TutorialClick();
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                break;
            case 6:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
       
                cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[21];
                _slotPos = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
                _slotPos = UICamera.mainCamera.ViewportToWorldPoint(_slotPos);

                cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = _slotPos;
                cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
                cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
                cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);


                Time.timeScale = 1.0f;
                _index++;
                _list[0]._exc._GetObj().SetActive(true);

                break;
            case 7:
                cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TutorialClick();
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                break;
            case 8:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
         
                cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[22];
                _slotPos = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
                _slotPos = UICamera.mainCamera.ViewportToWorldPoint(_slotPos);

                cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = _slotPos;
                cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
                cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
                cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);


                Time.timeScale = 1.0f;
                _index++;
                _list[0]._exc._GetObj().SetActive(true);

                break;
            case 9:
                cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TutorialClick();
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                break;
            case 10:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                cMainGame._GetInst()._ManagerSound._PlaySoundGameMushSet();
              
                cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea = cMainGame._GetInst()._mapManager._mapList[23];
                _slotPos = Camera.main.WorldToViewportPoint(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.position);
                _slotPos = UICamera.mainCamera.ViewportToWorldPoint(_slotPos);

                cMainGame._GetInst()._gameTouchManager._notslotManager.transform.position = _slotPos;
                cMainGame._GetInst()._gameTouchManager._notslotManager._CreateSlot.transform.localPosition = new Vector2(0, 0);
                cMainGame._GetInst()._gameTouchManager._notslotManager._DeleteSlot.transform.localPosition = new Vector2(1000, 500);
                cMainGame._GetInst()._gameTouchManager._notslotManager._SlotOpen(cMainGame._GetInst()._gameTouchManager._notslotManager._MapArea.transform.localPosition, cNotUISlotManager._eSlotState.CreateOpen);


                Time.timeScale = 1.0f;
                _index++;
                _list[0]._exc._GetObj().SetActive(true);

                break;
            case 11:
                cMainGame._GetInst()._gameTouchManager._notslotManager._uiSlotList[0]._TutorialClick();
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                break;
            // Ends the placement steps by hiding the Start button. Step 15 later passes the same
            // button to _GameStart.
            case 12:
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                _TutorialGameStart(cGameUIManager._GetInst()._StartButton);

                break;
            case 13:

                _index++;
                _list[0]._exc._GetObj().SetActive(true);

                // Inactive objects get no Update calls. Touch and waves stay off through step 14,
                // which only advances, until step 15 turns them back on.
                cMainGame._GetInst()._gameTouchManager.gameObject.SetActive(false);
                cMainGame._GetInst()._waveManager.gameObject.SetActive(false);
                break;
            case 14:
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                break;
            case 15:
                // Both are turned back on before _GameStart runs. With the order reversed,
                // _GameStart would run while both objects were still inactive.
                cMainGame._GetInst()._gameTouchManager.gameObject.SetActive(true);
                cMainGame._GetInst()._waveManager.gameObject.SetActive(true);

                // Update keeps this UI_2D, because _index becomes 16 here.
                UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
                _index++;
                _list[0]._exc._GetObj().SetActive(true);
                cMainGame._GetInst()._GameStart(cGameUIManager._GetInst()._StartButton);
                break;
            // From here on the steps only advance the index and set the input mode; marker 0 is no
            // longer shown again.
            case 16:
                _index++;
                break;
            case 17:

                _index++;

                break;
            // Sets UI_3D, but _index moves to 19, where Update forces UI_2D again on the next
            // frame.
            case 18:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_3D;
                _index++;
                break;
            // Last step handled. _index becomes 20, which no case matches, so later calls do
            // nothing.
            case 19:
                UICamera.eventHandler.eventType = UICamera.EventType.UI_2D;
                _index++;

                break;


        }
    }

    /// <summary>
    /// Deactivates the given object; step 12 uses it to hide the Start button. A null argument
    /// throws.
    /// </summary>
    public void _TutorialGameStart(GameObject obj)
    {
        obj.SetActive(false);
    }

    /// <summary>
    /// Fills _list according to the scene. The menu branch creates markers for six screens, each
    /// placed under a UI object of that screen. For each screen it either destroys the new markers,
    /// when that screen's PlayerPrefs key holds any text, or adds them to _list. The stage branch
    /// adds 19 markers in a fixed order, starting with the marker _NextStep keeps showing. If
    /// neither scene manager exists, _list stays empty.
    /// </summary>
    void _Initalization()
    {
        ///////////////박테리아튜토리얼///////////////
        string _key = _eDateKey.Tutorial.ToString() + _eScenePlace.Barteria.ToString();
        if (cManagerMainScene._GetInst() != null)
        {
            cTutorialBase _base = new cTutorialBase(
                "수집한 박테리아의 상세정보를 확인 할 수 있습니다." +
                "종류에 따라서 다양한 스킬이 있으니 꼭 확인해보세요.",
                cManagerMainScene._GetInst()._barteriamanager._Border.transform,
                new Vector2(400f, 700f), _eScenePlace.Barteria);
            // _BottomButtonList is indexed by the enum's integer value, so the order of that list
            // has to follow _eScenePlace.
            cTutorialBase _base2 = new cTutorialBase(
                "스테이지에서 등장했던 박테리아를 수집할 수 있습니다." +
                " 모든 박테리아를 수집해보세요.",
                cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Barteria]._listtween[0].transform,
                new Vector2(-100f, 45), _eScenePlace.Barteria);
            _key = _eDateKey.Tutorial.ToString() + _eScenePlace.Barteria.ToString();
            // The key is "Tutorial" plus the screen name, the same string that _KeyClear in
            // cTutorialBase sets to "true". Any non-empty stored value counts as seen, and a key
            // that was never set reads as empty, so the markers are kept.
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                // The constructor has already created the marker objects, so a seen screen must
                // destroy them; leaving them out of _list alone would leave them in the scene.
                Destroy(_base._exc._GetObj());
                Destroy(_base2._exc._GetObj());
            }
            else
            {
                _list.Add(_base);
                _list.Add(_base2);
            }
            ///////////////바튜토리얼///////////////
            cTutorialBase _base3 = new cTutorialBase(
                 "바는 버섯마을을 지키는 최종방어"+
                 " 장치입니다. 침입하려는 박테리아를"+
                 " 쳐서 방어하세요.",
                 cManagerMainScene._GetInst()._barManager._infoList[0].transform,
                new Vector2(-385f, 250f), _eScenePlace.Bar);
            cTutorialBase _base4 = new cTutorialBase(
                "특수 능력을 가지고 있는 다양한 바를 구입해보세요." +
                " 박테리아를 더욱 쉽게 방어할 수 있습니다.",
                cManagerMainScene._GetInst()._barManager._infoList[1].transform,
                new Vector2(300, 30f), _eScenePlace.Bar);
            // Each screen repeats this check with its own key, so screens are marked seen
            // independently of each other.
            _key = _eDateKey.Tutorial.ToString() + _eScenePlace.Bar.ToString();
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                Destroy(_base3._exc._GetObj());
                Destroy(_base4._exc._GetObj());
            }
            else
            {
                _list.Add(_base3);
                _list.Add(_base4);
            }
            ////////////////버섯튜토리얼/////////////

            cTutorialBase _base7 = new cTutorialBase(
                "전투 캐릭터의 버섯은 스테이지에서" +
                " 박테리아를 직접 공격하거나, 침입을 막는" +
                " 다양한 역할을 합니다.",
                cManagerMainScene._GetInst()._mushroomWindow._battleDeckList[0].transform,
                 new Vector2(-75f, 100f), _eScenePlace.MushRoom);
            cTutorialBase _base8 = new cTutorialBase(
                 "전투에 참여하지 않는 버섯이 모여 있습니다."+
                 " 현재 버섯의 위치를 확인할 수 있습니다.",
                cManagerMainScene._GetInst()._mushroomWindow._CardTop.transform,
                new Vector2(-450f, 0), _eScenePlace.MushRoom);
            _key = _eDateKey.Tutorial.ToString() + _eScenePlace.MushRoom.ToString();
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                Destroy(_base7._exc._GetObj());
                Destroy(_base8._exc._GetObj());
            }
            else
            {
                _list.Add(_base7);
                _list.Add(_base8);
            }

            ///////////////농장튜토리얼////////////

            cTutorialBase _base9 = new cTutorialBase("현재 보유중인 포자를 알려줍니다. 포자를 선택하면 자세한 정보를 알 수 있어요.", cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._listtween[0].transform,
                new Vector2(-385f, -115f), _eScenePlace.Farm);

            // Both of these Farm markers hang under the same tween object (entry 1) at different
            // offsets.
            cTutorialBase _base11 = new cTutorialBase("포자를 설치해서 버섯을 획득 할 수 있습니다. 등급이 높은 포자는 더욱 많은 버섯을 얻을 수 있습니다.", cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._listtween[1].transform,
               new Vector2(-20f, 85f), _eScenePlace.Farm);
            cTutorialBase _base12 = new cTutorialBase("통나무를 구입하면 여러 개의 포자를 배양할 수 있어요.", cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Farm]._listtween[1].transform,
              new Vector2(275f, 85f), _eScenePlace.Farm);

            _key = _eDateKey.Tutorial.ToString() + _eScenePlace.Farm.ToString();
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                Destroy(_base9._exc._GetObj());
                Destroy(_base11._exc._GetObj());
                Destroy(_base12._exc._GetObj());
            }
            else
            {
                _list.Add(_base9);
                _list.Add(_base11);
                _list.Add(_base12);
            }
            ///////////////알바튜토리얼/////////////
            cTutorialBase _base16 = new cTutorialBase("전투에 참여하지 않는 버섯은 아르바이트로 골드를 획득 할 수 있어요. 스테이지 클리어하면 획득할 수 있어요.", cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Job]._listtween[0].transform,
              new Vector2(-385f, 200), _eScenePlace.Job);
            cTutorialBase _base17 = new cTutorialBase("지정 버섯을 아르바이트에 보내면 추가 골드를 획득 합니다. 아르바이트하는 버섯은 전투에 참여할 수 없어요.", cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Job]._listtween[0].transform,
                new Vector2(170f, 30f), _eScenePlace.Job);
            _key = _eDateKey.Tutorial.ToString() + _eScenePlace.Job.ToString();
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                Destroy(_base16._exc._GetObj());
                Destroy(_base17._exc._GetObj());
            }
            else
            {
                _list.Add(_base16);
                _list.Add(_base17);
            }

            ///////////////상점튜토리얼/////////////

            cTutorialBase _base20 = new cTutorialBase("루비를 이용해서 판매중인 버섯을 바로 구입할 수 있습니다." +
                " 판매시간이 지나면 새로운 버섯을 판매합니다.",
                cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Shop]._listtween[0].transform,
                new Vector2(-333f, -125), _eScenePlace.Shop);
            // The three Shop markers use tween entries 0, 1 and 2, so that list needs at least
            // three entries.
            cTutorialBase _base21 = new cTutorialBase("하루에 3번 공짜로 뽑기를 할 수 있습니다. 1등 당첨의 주인공은 당신입니다.",
                cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Shop]._listtween[1].transform,
                new Vector2(-365, 80f), _eScenePlace.Shop);
            cTutorialBase _base22 = new cTutorialBase("버섯 마을의 HP 최대치를 올려줍니다." +
                "박테리아 오염을 더욱 버틸 수 있어요.", cManagerMainScene._GetInst()._BottomButtonList[(int)_eScenePlace.Shop]._listtween[2].transform,
                new Vector2(-430, 80f), _eScenePlace.Shop);
            _key = _eDateKey.Tutorial.ToString() + _eScenePlace.Shop.ToString();
            if (PlayerPrefs.GetString(_key) != string.Empty)
            {
                Destroy(_base20._exc._GetObj());
                Destroy(_base21._exc._GetObj());
                Destroy(_base22._exc._GetObj());
            }
            else
            {
                _list.Add(_base20);
                _list.Add(_base21);
                _list.Add(_base22);
            }
        }
        else if (cMainGame._GetInst() != null)
        {
            ///////////////버섯설치튜토/////////////
            cTutorialBase _base8 = new cTutorialBase(
                "박테리아의 공격이 시작하기 전에 버섯을" +
                " 설치해서 방어 준비를 해야 됩니다." +
                " 버섯을 설치할 필드를 선택합니다.",
                cGameUIManager._GetInst().transform,
                new Vector2(-65f, 0f), _eScenePlace.Barteria);

            // Index 0 of the stage list. It stays active when created, while the markers added
            // after it up to _base12_3 are hidden right after construction.
            _list.Add(_base8);

            cTutorialBase _base9 = new cTutorialBase(
                "솔방울 버섯은 6개를 설치 할 수 있어요." +
                " 솔방울 버섯은 충돌 속성을 가지고" +
                " 있어요. 파이프 근처에 설치하면" +
                " 좋아요. 버섯을 6개 모두 설치하세요.",
                cGameUIManager._GetInst().transform,
                new Vector2(-115f, 200f), _eScenePlace.Barteria);
            _base9._exc._GetObj().SetActive(false);
            _list.Add(_base9);
            // The five "1"/"2" pairs from here share one layout: "1" at y 0 and "2" 50 to the left
            // at y 200, with the pairs at x = -305, -185, 55, 175 and 295. They fill list indices
            // 2 to 11 in that order.
            cTutorialBase _base10 = new cTutorialBase(
                "1", cGameUIManager._GetInst().transform,
                new Vector2(-305f, 0f), _eScenePlace.Barteria);
            _base10._exc._GetObj().SetActive(false);
            _list.Add(_base10);
            cTutorialBase _base11 = new cTutorialBase(
                "2", cGameUIManager._GetInst().transform,
                new Vector2(-355f, 200f), _eScenePlace.Barteria);
            _base11._exc._GetObj().SetActive(false);
            _list.Add(_base11);
            cTutorialBase _base14 = new cTutorialBase(
                "1", cGameUIManager._GetInst().transform,
                new Vector2(-185f, 0f), _eScenePlace.Barteria);
            _base14._exc._GetObj().SetActive(false);
            _list.Add(_base14);
            cTutorialBase _base15 = new cTutorialBase(
                "2", cGameUIManager._GetInst().transform,
                new Vector2(-235f, 200f), _eScenePlace.Barteria);
            _base15._exc._GetObj().SetActive(false);
            _list.Add(_base15);
            cTutorialBase _base12 = new cTutorialBase(
                "1", cGameUIManager._GetInst().transform,
                new Vector2(55f, 0f), _eScenePlace.Barteria);
            _base12._exc._GetObj().SetActive(false);
            _list.Add(_base12);
            cTutorialBase _base13 = new cTutorialBase(
                "2", cGameUIManager._GetInst().transform,
                new Vector2(5f, 200f), _eScenePlace.Barteria);
            _base13._exc._GetObj().SetActive(false);
            _list.Add(_base13);
            cTutorialBase _base23 = new cTutorialBase(
                "1", cGameUIManager._GetInst().transform,
                new Vector2(175f, 0f), _eScenePlace.Barteria);
            _base23._exc._GetObj().SetActive(false);
            _list.Add(_base23);
            cTutorialBase _base24 = new cTutorialBase(
                "2", cGameUIManager._GetInst().transform,
                new Vector2(125, 200f), _eScenePlace.Barteria);
            _base24._exc._GetObj().SetActive(false);
            _list.Add(_base24);
            cTutorialBase _base30 = new cTutorialBase(
                "1", cGameUIManager._GetInst().transform,
                new Vector2(295f, 0f), _eScenePlace.Barteria);
            _base30._exc._GetObj().SetActive(false);
            _list.Add(_base30);
            cTutorialBase _base31 = new cTutorialBase(
                "2", cGameUIManager._GetInst().transform,
                new Vector2(245, 200f), _eScenePlace.Barteria);
            _base31._exc._GetObj().SetActive(false);
            _list.Add(_base31);
            // Index 12 of the stage list, placed low under the game UI at y -685.
            cTutorialBase _base26 = new cTutorialBase(
                "전투 준비가 모두 되었으면 “Start”를 눌러 시작합시다." +
                "전투 중에 버섯을 설치 할 수 있어요." +
                "하지만 미리 준비하는게 좋겠죠.", cGameUIManager._GetInst().transform,
                new Vector2(-120f, -685f), _eScenePlace.Barteria);
            _base26._exc._GetObj().SetActive(false);
            _list.Add(_base26);
            ///////////////게임튜토/////////////
            cTutorialBase _base10_1 = new cTutorialBase(
				"파이프로 박테리아가 공격을 시작합니다." +
                " 경고 표시가 있으면 한번에 많은" +
                " 박테리아가 등장해요.", cGameUIManager._GetInst().transform,
                new Vector2(-300f, 550f), _eScenePlace.Barteria);
            _base10_1._exc._GetObj().SetActive(false);
            _list.Add(_base10_1);


            cTutorialBase _base11_2 = new cTutorialBase(
                "박테리아가 버섯 마을로 침입하면 오염되어"+
                " Life가 줄어 듭니다. Life가 0이 되면"+
                " 스테이지는 실패합니다.", cGameUIManager._GetInst().transform,
                new Vector2(0f, -800), _eScenePlace.Barteria);
            _base11_2._exc._GetObj().SetActive(false);
            _list.Add(_base11_2);


            cTutorialBase _base12_3 = new cTutorialBase(
                 "솔방울 버섯이 박테리아를 모두 처치하면" +
                 " 좋겠지만, 통과한 박테리아는 바를" +
                 " 이용해서 다시 처올려주세요.", cGameUIManager._GetInst().transform,
                new Vector2(215f, -650f), _eScenePlace.Barteria);
            _base12_3._exc._GetObj().SetActive(false);
            _list.Add(_base12_3);

            // The last three markers go under _GameClearUI and are not hidden here. They show
            // whenever that clear UI is active, and their offsets are relative to it.
            cTutorialBase _base13_4 = new cTutorialBase(
                 "스테이지를 클리어하면 골드 보상을" +
                 " 받습니다. 실패했어도 처치한 박테리아" +
                 " 보상은 받을 수 있어요. ", cGameUIManager._GetInst()._GameClearUI.transform,
                new Vector2(-300f, -275f), _eScenePlace.Barteria);
            _list.Add(_base13_4);

            cTutorialBase _base14_5 = new cTutorialBase(
                 "클리어 보상으로 가시버섯을 획득했군요." +
                 " 축하합니다. 가시 버섯을 전투에" +
                 " 참여시켜보세요. ", cGameUIManager._GetInst()._GameClearUI.transform,
                new Vector2(0f, -275f), _eScenePlace.Barteria);
            _list.Add(_base14_5);

            cTutorialBase _base15_6 = new cTutorialBase(
                "박테리아의 침입없이 스테이지를" +
                 " 클리어하면 특별한 보상을 추가로" +
                 " 받을 수 있어요.", cGameUIManager._GetInst()._GameClearUI.transform,
                new Vector2(300, -275f), _eScenePlace.Barteria);
            _list.Add(_base15_6);
        }
    }
}
