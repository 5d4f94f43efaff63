/*
 * Runs the bacteria encyclopedia screen. Start builds a fixed table of cUIBarteriaInfo entries
 * whose list positions match cInstituteBarteria._number. It then walks the children under
 * _barterias in order, showing each entry whose unlock condition holds and stripping the click
 * component from the rest. A click travels from cInstituteBarteria.OnClick to _ClickFunction,
 * which swaps the preview model and fills the labels from the table. A flagged new bacterium is
 * selected on entry, and _NewExcInit marks the bottom bacteria button.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clickable grid entry. _number indexes the manager's _infolist, and _objectBarteria is the model
/// shown in the grid and copied into the preview.
/// </summary>
public class cInstituteBarteria : MonoBehaviour {
    public eBarteriaNUMBER _number;
    public GameObject _objectBarteria;

    /// <summary>
    /// NGUI sends this on click. It plays the back sound and forwards to the manager reached
    /// through cManagerMainScene.
    /// </summary>
    void OnClick() {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_BackRAP);
        cManagerMainScene._GetInst()._barteriamanager._ClickFunction(this);
    }
}

public class cInstituteManager : MonoBehaviour {

    /// <summary>
    /// Text for one encyclopedia page. _hp is a string so that values like "600++" show as written.
    /// _stagekey is the PlayerPrefs key checked for unlocking.
    /// </summary>
    public class cUIBarteriaInfo {
        public string _name;
        public string _explanation;
        public string _hp;
        public int _damager;
        public string _skill;
        public string _stagekey;
        public int _childindex;

        public cUIBarteriaInfo(string name, string explanation, string hp, int damager, string skill, string stagekey, int childindex) {
            _name = name;
            _explanation = explanation;
            _hp = hp;
            _damager = damager;
            _skill = skill;
            _stagekey = stagekey;
            _childindex = childindex;
        }
    }

    public Transform _Border;
    public GameObject _clickObject;
    public UIScrollView _scrollview;
    public UILabel _name;
    public UILabel _Labelexplanation;
    public UILabel _hp;
    public UILabel _damager;
    public UILabel _skill;
    public Transform _createpos;
    public Transform _barterias;
    /// <summary>
    /// Filled by Start. Slots holding null have no page, and _ClickFunction indexes this list by
    /// eBarteriaNUMBER.
    /// </summary>
    public List<cUIBarteriaInfo> _infolist = new List<cUIBarteriaInfo>();

    void Start() {
        // i numbers the entries in creation order; cRoot reads _childindex to find an entry's child
        // under _barterias.
        int i = 0;
        // Fills slots that have no page, so later entries keep their positions.
        cUIBarteriaInfo infonull = null;

        cUIBarteriaInfo info1            = new cUIBarteriaInfo("평범한 박테리아", "가장 흔한 박테리아. 어떤 특징도 없는게 특징이다. 평범한 박테리아에 익숙해져야 더욱 강한 박테리아를 제거할 수 있다.", "200", 10, "-", "1_1", i++);
        cUIBarteriaInfo info2            = new cUIBarteriaInfo("붉은눈 박테리아", "잔뜩 충혈된 눈이 매섭지만, 그다지 강하지 않다. 체력이 조금 더 높기 때문에 오래 생존할 수 있다.", "300", 12, "HP +50", "2_1", i++);
        cUIBarteriaInfo info3            = new cUIBarteriaInfo("우울한 박테리아", "불만가득한 표정이 성격을 말해준다. 더욱 강화된 체력을 가지고 있다. ", "400", 14, "HP +100", "2_15", i++);
        cUIBarteriaInfo info4            = new cUIBarteriaInfo("운동선수 박테리아", "높은 체력을 얻기 위해서 다양한 운동을 했다. 덕분에 아주 높은 체력을 가지고 있다.", "500", 16, "HP +150", "3_1", i++);
        // The order of the Add calls below, not the variable name, decides this entry's index: it
        // lands at index 5, after info4.
        cUIBarteriaInfo info7_10         = new cUIBarteriaInfo("체력 대장", "강력한 버섯의 공격을 체력으로 버틴다. 막강한 체력을 가지며, 회복 박테리아와 만나면 상대하기 껄끄러워진다.", "600++", 18, "HP +200", "3_13", i++);
        cUIBarteriaInfo info5            = new cUIBarteriaInfo("붉은 투명 박테리아", "아직 오염도가 낮아서 진화는 덜 되었지만, 약간의 투명 조절 능력을 가지게 되었다.", "180", 8, "1초간 투명", "1_4", i++);
        cUIBarteriaInfo info6            = new cUIBarteriaInfo("노란 투명 박테리아", "투명능력이 조금 더 진화했다. 아이디어가 부족해서 색만 조금 달라졌다.", "270", 11, "2초간 투명%", "2_7", i++);
        cUIBarteriaInfo info7            = new cUIBarteriaInfo("초록 투명 박테리아", "또 색만 달라졌다. 설마 다음 박테리아도 같으면 참지 않겠다.", "360", 14, "3초간 투명", "3_6", i++);
        cUIBarteriaInfo info8            = new cUIBarteriaInfo("괴도 투명 박테리아", "침입을 위해서 완벽하게 진화되었다. 이제 완전히 보이지 않는다. 다행이 그림자는 보인다.", "450++", 17, "5초간 투명", "3_8", i++);
        cUIBarteriaInfo info9            = new cUIBarteriaInfo("썩은 입 박테리아", "초록 곰팡이에 온몸이 감염되어 있다. 덕분에 체력이 조금식 회복하는 능력이 생겼다.", "180", 14, "HP 회복 20", "1_18", i++);
        cUIBarteriaInfo info10           = new cUIBarteriaInfo("좀비 좀테리아", "치과는 자주가야 된다. 썩은 이빨을 그대로 두면 박테리아와 같은 인상을 쓰며 살게 될것이다.", "260", 16, "HP 회복 40", "2_10", i++);
        cUIBarteriaInfo info11           = new cUIBarteriaInfo("분노좀비 좀테리아", "고통에 끝없는 분노를 느끼고 있다. 체력을 제법 많이 회복하기 때문에 공격을 집중할 필요가 있다.", "340", 18, "HP 회복 60", "3_4", i++);
        cUIBarteriaInfo info12           = new cUIBarteriaInfo("죽지 않아요.", "모든 이빨이 없어져버렸다. 엄청난 체력을 회복한다. 모자에 적혀 있는 글자가 취미 일지 모른다. 위험한 박테리아다.", "420++", 20, "HP 회복 80", "3_16", i++);
        cUIBarteriaInfo info13           = new cUIBarteriaInfo("속도 LV1 박테리아", "박테리아 중 가장 가벼운 몸을 가지고 있어서 더욱 빠르게 움직일 수 있다.", "150", 14, "속도 증가 20%", "1_6", i++);
        cUIBarteriaInfo info14           = new cUIBarteriaInfo("속도 LV2 박테리아", "이름 정하기 너무 어려워서 LV를 붙여버렸다. 당연히 LV1보다 빠르게 움직인다.", "250", 18, "속도 증가 40%", "2_4", i++);
        cUIBarteriaInfo info15           = new cUIBarteriaInfo("속도 LV3 박테리아", "조금 의심스럽다. LV1,2,3의 속도가 같은게 아닐까? 그리고 왜 대장은 없어! 업데이트 하겠습니다.", "400++", 22, "속도 증가 60%", "3_11", i++);
        cUIBarteriaInfo info16           = new cUIBarteriaInfo("간호 박테리아", "간호사라는 호칭을 정해줬는데, 왜 하필 눈이 하나뿐인걸 만들었어? 다른 박테리아의 체력을 회복시켜 준다.", "200", 10, "박테리아 HP 회복 30", "1_13", i++);
        cUIBarteriaInfo info17           = new cUIBarteriaInfo("붉은눈 간호 박테리아", "눈이 하나뿐이라서 충혈된 눈알이 박테리아 색을 붉게 물들였다. ", "300", 10, "박테리아 HP 회복 60", "2_17", i++);
        cUIBarteriaInfo info18           = new cUIBarteriaInfo("중독 박테리아", "몸 전체가 회복약에 중독되어 버렸다. 덕분에 더욱 높은 회복력을 가지게 되었다. ", "400++", 10, "박테리아 HP 회복 90", "3_13", i++);
        cUIBarteriaInfo info19           = new cUIBarteriaInfo("부자 박테리아", "[아군 박테리아] 일정 시간이 지나면 골드 박테리아를 생성한다. 골드 박테리아가 집으로 들어가면 골드가 늘어난다.", "200++", 1, "코인생성", "1_9", i++);
        cUIBarteriaInfo info20           = new cUIBarteriaInfo("하트 박테리아", "[아군 박테리아] 하트 박테리아가 집으로 들어가면 박테리아로 오염된 집을 회복할 수 있다.", "150++", 0, "오염도 10회복", "1_23", i++);
        cUIBarteriaInfo info21           = new cUIBarteriaInfo("선물 박테리아", "[아군 박테리아] 선물 박테리아가 집으로 들어가면 많은 골드를 한번에 획득 할 수 있다.", "150++", 0, "200 골드 획득", "1_26", i++);
        cUIBarteriaInfo info22           = new cUIBarteriaInfo("지독한 환경오염", "환경오염으로 만들어진 박테리아로 높은 체력을 가지고 있다. 더욱 무서운것은 100의 오염도를 가지고 있다.", "400++", 100, "아주높은 오염수치", "2_30", i++);
        cUIBarteriaInfo info23           = new cUIBarteriaInfo("초능력 박테리아", "감마선에 노출되어 주변 박테리아를 모두 사라지게 만드는 초능력을 가지고 있는 슈퍼 박테리아.", "400++", 20, "근처 박테리아를 투명하게 만든다.", "1_30", i++);
        cUIBarteriaInfo info24           = new cUIBarteriaInfo("라인파괴", "박테리아 몸속에 액체는 바닥을 오염시켜 더 이상 버섯이 설치되지 못하게 합니다.", "100++", 35, "라인 파괘자 버섯들을 죽인다", "3_20", i++);
        cUIBarteriaInfo info25           = new cUIBarteriaInfo("폭탄 박테리아", "특수 박테리아 종류 중 하나로 일정 시간이 지나서 버섯과 충돌하면 버섯과 함께 폭발해버린다.", "200++", 15, "7초 뒤 점화(유닛과 함께 폭발)", "3_2", i++);
        cUIBarteriaInfo info26           = new cUIBarteriaInfo("분열 박테리아", "왜 눈이 3개일까요? 눈처럼 보이지만 사실 작은 박테리아입니다. 데미지가 누적되면 3마리의 꼬마 박테리아로 분리합니다.", "300++", 30, "죽으면서 작은 박테리아 분열", "2_25", i++);
        cUIBarteriaInfo info27           = new cUIBarteriaInfo("느린 하강 박테리아", "비누 거품속에 숨어있기 때문에 평범한 박테리아보다 아주 느리게 움직입니다.", "300++", 0, "아주 천천히 내려옴", "2_20", i++);
        cUIBarteriaInfo info28           = new cUIBarteriaInfo("끈적 덩어리", "방어 불가능의 공격으로 버섯에 달라붙어서 버섯이 잠시동안 아무 행동도 할 수 없게 한다.", "0", 0, "무작위 폭격", "2_2", i++);
        cUIBarteriaInfo info29           = new cUIBarteriaInfo("꼬마 박테리아", "약간 작은 덩치를 하고 있기 때문에 집중해서 방어하지 않으면 집으로 쏙! 들어갑니다.", "50++", 5, "분열 박테리아에서 나온 녀석들", "2_25", i++);
        cUIBarteriaInfo info30           = new cUIBarteriaInfo("코인 박테리아", "[아군 박테리아] 골드획득! 코인버섯을 업그레이드 하면 보상이 늘어난다.", "25++", 0, "10골드 획득++", "1_9", i++);
        // "c32" is not a stage key; Start treats it as a special case.
        cUIBarteriaInfo info32           = new cUIBarteriaInfo("다이너마이트 박테리아", "[아군 박테리아] 화약 버섯이 생성한 아군 박테리아. 버섯에 충돌하지 않고, 피해를 받지도 않는다. 오직 박테리아만 공격한다.", "-", 0, "박테리아 폭발공격", "c32", i++);

        // Slot 0 is null, so info1 sits at index 1. Further nulls at 30, 31 and 32 put info29,
        // info30 and info32 at 33, 34 and 35, giving 36 slots.
        _infolist.Add(infonull);
        _infolist.Add(info1);           _infolist.Add(info2);           _infolist.Add(info3);           _infolist.Add(info4);          _infolist.Add(info7_10);
        _infolist.Add(info5);           _infolist.Add(info6);           _infolist.Add(info7);           _infolist.Add(info8);          _infolist.Add(info9);           
        _infolist.Add(info10);          _infolist.Add(info11);          _infolist.Add(info12);          _infolist.Add(info13);         _infolist.Add(info14);          
        _infolist.Add(info15);          _infolist.Add(info16);          _infolist.Add(info17);          _infolist.Add(info18);         _infolist.Add(info19);          
        _infolist.Add(info20);          _infolist.Add(info21);          _infolist.Add(info22);          _infolist.Add(info23);         _infolist.Add(info24);          
        _infolist.Add(info25);          _infolist.Add(info26);          _infolist.Add(info27);          _infolist.Add(info28);         _infolist.Add(infonull);         
        _infolist.Add(infonull);        _infolist.Add(infonull);        _infolist.Add(info29);          _infolist.Add(info30);         _infolist.Add(info32);         

        // i now counts the non-null entries already handled, so child i belongs to list entry j
        // once nulls are skipped. The last entry, "c32", reads child 31 and never advances i.
        i = 0;
        bool isnew = false;
        for (int j = 0; j < _infolist.Count; j++) {
            if (_infolist[j] == null) continue;
            // The "c32" entry unlocks when the HeadCoin mushroom is open, not by stage clear, and
            // it does not advance i.
            if (_infolist[j]._stagekey.Equals("c32")) {
                if (cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_eMushRoomNUMBER.HeadCoin)._Open()) {
                    _barterias.GetChild(i).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(true);
                } else {
                    _barterias.GetChild(i).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(false);
                    Destroy(_barterias.GetChild(i).GetComponent<cInstituteBarteria>());
                }
            } else {
                // An entry unlocks when its stage key holds the clear or perfect-clear marker.
                string clearstate = PlayerPrefs.GetString(_infolist[j]._stagekey);
                if (clearstate == _eDateKey.StageClear.ToString() || clearstate == _eDateKey.StagePerfectClear.ToString()) {
                    _barterias.GetChild(i).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(true);
                    // The flagged new bacterium is matched against j, its list position, then
                    // selected and marked with the exclamation.
                    if (cCharacterInfoManager._GetInst()._isNewBarteria && (int)cCharacterInfoManager._GetInst()._isNewBarteriaNumber == j) {
                        _ClickFunction(_barterias.GetChild(i).GetComponent<cInstituteBarteria>());
                        _NewExcInit();
                        isnew = true;
                    }
                } else {
                    _barterias.GetChild(i).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(false);
                    // Locked children keep their GameObject but lose the cInstituteBarteria
                    // component, so clicks on them no longer reach _ClickFunction.
                    Destroy(_barterias.GetChild(i).GetComponent<cInstituteBarteria>());
                }
                ++i;
            }
        }
        // With no new bacterium, the first child is forced visible and selected, so the page
        // starts filled.
        if (!isnew) {
            _barterias.GetChild(0).GetComponent<cInstituteBarteria>()._objectBarteria.SetActive(true);
            _ClickFunction(_barterias.GetChild(0).GetComponent<cInstituteBarteria>());
        }
    }

    /// <summary>
    /// Shows one entry. It removes the previous preview model, copies the entry's model under
    /// _createpos, fills the labels from _infolist at the entry's _number, and moves the selection
    /// marker onto the clicked entry. _number must point at a non-null slot.
    /// </summary>
    public void _ClickFunction(cInstituteBarteria institute) {

        // Only child 0 is removed, because each call leaves one copy under _createpos.
        if (_createpos.childCount >= 1) {
            DestroyObject(_createpos.GetChild(0).gameObject);
        } 

        GameObject createobject = Instantiate<GameObject>(institute._objectBarteria, _createpos);

        _name.text              = _infolist[(int)institute._number]._name;  
        _Labelexplanation.text  = _infolist[(int)institute._number]._explanation;
        _hp.text                = _infolist[(int)institute._number]._hp.ToString();
        _damager.text           = _infolist[(int)institute._number]._damager.ToString();
        _skill.text             = _infolist[(int)institute._number]._skill;

        _clickObject.SetActive(true);
        _clickObject.transform.parent = institute.transform;
        _clickObject.transform.localPosition = Vector2.zero;
    }

    /// <summary>
    /// Adds at most one exclamation for the bacteria place. It returns when no new bacterium is
    /// flagged or when the place already has one.
    /// </summary>
    public void _NewExcInit() {
        if (cCharacterInfoManager._GetInst()._isNewBarteria == false)
            return;
        if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Barteria))
            return;
        cManagerMainScene.cExclamation exclamation = new cManagerMainScene.cExclamation();
        exclamation._place = _eScenePlace.Barteria;
        exclamation._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place].transform;
        exclamation._GetObj().transform.localScale = new Vector3(50.0f, 50.0f, 1.0f);
        Vector3 target = Vector2.zero;
        if (cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.activeSelf == true) {
            // The offset is a third of the visible sprite's size, mirrored on x. For example, a
            // 90×90 sprite gives (-30, 30). The sprite used depends on whether _onObj is active.
            target = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._onObj.GetComponent<UISprite>().localSize / 9.0f * 3.0f;
            target.x *= -1;
            exclamation._GetObj().transform.localPosition = target;
        } else {
            target = cManagerMainScene._GetInst()._BottomButtonList[(int)exclamation._place]._offObj.GetComponent<UISprite>().localSize / 9.0f * 3.0f;
            target.x *= -1;
            exclamation._GetObj().transform.localPosition = target;
        }
        cManagerMainScene._GetInst()._AddExclamation(exclamation);
    }
}
