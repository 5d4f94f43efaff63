/*
 * Reward popup for a finished farm culture that reveals one card per reward from an animated box.
 * _Init builds a hidden, enlarged copy of each reward card, sets their spring targets, rolls the
 * farm back and starts the box animation. Update waits until the box animation reaches frame 5,
 * shows the next card and then disables itself. Each background touch through _TouchAndReStart
 * hides that card, replays the effects and re-enables Update. After the last card, a touch lays
 * all cards out in a row, and one more touch pops and destroys the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cPopupFarmGift : MonoBehaviour
{
    public Animator _Animator_Box;
    public UILabel _labelResiduumCardCount;
    public UILabel _labelGetCardCount;
    public UILabel _labelName;
    public UI2DSpriteAnimation _ani;
    public UIButton _touchBackGround;
    public TweenPosition _upeffect;
    /// <summary>
    /// Card copies in reward order. _index counts the cards revealed, and the final-layout touch
    /// then moves it one past the length.
    /// </summary>
    GameObject[] _listobj;
    public GameObject _topborder;
    int _index;
    void Start()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_GetItem);
    }
    public void _Init(cFarmManager.cCulture culture)
    {
        _labelGetCardCount.text = "+" + culture._GetPices();
        _labelGetCardCount.gameObject.SetActive(false);
        cRoot._GetInst()._listAch[12]._AddCount();
        cManagerMainScene._GetInst()._farmManager._RollBack();
        _listobj = new GameObject[culture._GetList().Length];
        for (int i = 0; i < _listobj.Length; i++)
        {
            int number = (int)culture._GetList()[i]._GetReward();
            var objCard = Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[number].gameObject, transform);
            objCard.GetComponent<BoxCollider2D>().enabled = false;
            // SpringPosition is added disabled so the cards stay put until the final touch turns
            // it on.
            objCard.AddComponent<SpringPosition>().enabled = false;
            objCard.transform.localPosition = new Vector2(0, 185);
            objCard.transform.localScale = new Vector2(1.5f, 1.5f);
            objCard.GetComponent<BoxCollider2D>().enabled = false;
            objCard.GetComponent<cMushRoom>()._Init();
            // The copy's gauge is given the culture's piece count between two _Init calls.
            objCard.GetComponent<cMushRoom>()._infobase._SetGauge(culture._GetPices());
            objCard.GetComponent<cMushRoom>()._Init();
            objCard.SetActive(false);
            _listobj[i] = objCard;
            cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[number]._Init();
        }
        _labelResiduumCardCount.text = _listobj.Length.ToString();
        _CardPosSetting();
        _touchBackGround.enabled = false;
        _upeffect.gameObject.SetActive(false);
        _Animator_Box.SetTrigger("_Show");
        StartCoroutine(_IDelay(_upeffect.gameObject, 1f));
    }
    void Update()
    {
        // Each enable reveals at most one card: whether or not a card was left, Update switches
        // itself off until the next touch.
        if (_ani.frameIndex >= 5)
        {
            if (_index < _listobj.Length)
            {
                GameObject card = _listobj[_index];
                _labelName.text = NameSetting(card.GetComponent<cMushRoom>()._number);
                _labelName.gameObject.SetActive(true);
                card.SetActive(true);
                _touchBackGround.enabled = true;
                _index++;
                cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UI_Get);
                _labelGetCardCount.gameObject.SetActive(true);
                _labelResiduumCardCount.text = (_listobj.Length - _index).ToString();
            }
            enabled = false;
        }
    }
    public void _TouchAndReStart()
    {
        _touchBackGround.enabled = false;
        _labelGetCardCount.gameObject.SetActive(false);
        _labelName.gameObject.SetActive(false);
        enabled = true;

        // For two cards, the reveals leave _index at 2. The next touch shows the row and raises it
        // to 3, and the touch after that finds 3 and destroys the popup.
        if (_index >= _listobj.Length + 1)
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
        if (_index >= _listobj.Length)
        {
            for (int i = 0; i < _listobj.Length; i++)
            {
                _listobj[i].gameObject.SetActive(true);
                _listobj[i].GetComponent<SpringPosition>().enabled = true;
            }
            _index++;
            _touchBackGround.enabled = true;
            _topborder.SetActive(true);
            _Animator_Box.SetTrigger("_Close");
            return;
        }
        // _index already points past the revealed card, so the card just shown is at _index - 1.
        _listobj[_index - 1].SetActive(false);
        _Animator_Box.SetTrigger("_Open");
        // The effect for the last card waits 0.4 seconds instead of 0.2.
        if (_index == _listobj.Length - 1)
            StartCoroutine(_IDelay(_upeffect.gameObject, 0.4f));
        else
            StartCoroutine(_IDelay(_upeffect.gameObject, 0.2f));
        // The close trigger is set along with the open for the last card.
        if (_index + 1 >= _listobj.Length)
            _Animator_Box.SetTrigger("_Close");
        _upeffect.enabled = true;
        _upeffect.ResetToBeginning();
        _upeffect.GetComponent<TweenScale>().ResetToBeginning();
        _upeffect.GetComponent<TweenScale>().enabled = true;
        _upeffect.GetComponent<TweenScale>().ResetToBeginning();
        _ani.enabled = true;
        _ani.ResetToBeginning();
        _ani.gameObject.SetActive(false);
    }

    void _CardPosSetting()
    {
        //카드 위치 값 세팅
        Vector3 createpos = new Vector3(0, 145);
        int createposX = -325;
        for (int i = 0; i < _listobj.Length; i++)
        {
            // For two cards, the offset halves -325 to -162 and then becomes 648, giving targets
            // at x -162 and 162. Three cards land at -325, 0 and 325. One card, or more than
            // three, all target (0, 145).
            switch (_listobj.Length)
            {
                case 1:
                    break;
                case 2:
                    createposX /= 2;
                    createpos += new Vector3(createposX, 0);
                    createposX *= 4;
                    createposX *= -1;
                    break;
                case 3:
                    createpos += new Vector3(createposX, 0);
                    if (createposX < 0)
                        createposX *= -1;
                    break;
            }

            _listobj[i].transform.localScale = new Vector2(1.25f, 1.25f);
            _listobj[i].GetComponent<SpringPosition>().target = createpos;
            _listobj[i].GetComponent<SpringPosition>().strength = 3;
        }
    }
    public void _TweenEndUPEvent(GameObject r, GameObject l)
    {
        r.gameObject.SetActive(false);
        l.gameObject.SetActive(true);
    }
    IEnumerator _IDelay(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(true);
    }
    /// <summary>
    /// Numbers not listed give the text NULL.
    /// </summary>
    string NameSetting(_eMushRoomNUMBER number)
    {
        switch (number)
        {
            case _eMushRoomNUMBER.Head:
                return ("솔방울 버섯");

            case _eMushRoomNUMBER.Pipe:
                return ("파이프 버섯");

            case _eMushRoomNUMBER.Wind:
                return ("토네이도 버섯");

            case _eMushRoomNUMBER.Spin:
                return ("프로펠러 버섯");

            case _eMushRoomNUMBER.Sticky:
                return ("끈끈이 버섯");

            case _eMushRoomNUMBER.Bomb:
                return ("폭탄 버섯");

            case _eMushRoomNUMBER.Spiky:
                return ("가시 버섯");

            case _eMushRoomNUMBER.Droplet:
                return ("물방울 버섯");

            case _eMushRoomNUMBER.Lightning:
                return ("전기 버섯");

            case _eMushRoomNUMBER.Cannon:
                return ("캐논 버섯");

            case _eMushRoomNUMBER.Fan:
                return ("선풍기 버섯");

            case _eMushRoomNUMBER.Coin:
                return ("코인 버섯");

            case _eMushRoomNUMBER.HeadCoin:
                return ("화약 버섯");

            case _eMushRoomNUMBER.WindSpiky:
                return ("큰가시 버섯");

            case _eMushRoomNUMBER.Lightnings:
                return ("코일 버섯");

            case _eMushRoomNUMBER.Poison:
                return ("독침 버섯");

            case _eMushRoomNUMBER.Flamethrower:
                return ("불꽃 버섯");

            case _eMushRoomNUMBER.Boomerang:
                return ("부메랑 버섯");
        }
        return "NULL";
    }
}
