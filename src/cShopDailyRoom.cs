/*
 * One daily-special slot that sells a random mushroom card for rubies. The card index, 0 to 17,
 * and a bought flag are kept in PlayerPrefs under keys built from _index, so the same card and
 * sold-out state return after a restart. Clicking opens a buy popup when rubies cover the price,
 * or a ruby-shortage popup otherwise, and _DailyBuy applies the purchase. _Reset clears both keys
 * and rolls a new card.
 */
using UnityEngine;

public class cShopDailyRoom : MonoBehaviour {
    /*************************/
    /* Public Value */
    /* @Name */
    public UILabel _labelTitleName = null;
    /// <summary>
    /// Besides display, this label is the price source: _GetCardAmount writes it and OnClick and
    /// _Start parse it back.
    /// </summary>
    public UILabel _labelCount = null;
    /* @Image */
    public GameObject _soldoutimage = null;
    /* @declaration */
    public int _index = 0;
    /*************************/
    /* Private Value */
    /* @Name */
    private int _number = 0;

    /* 버섯 오브젝트 */
    public GameObject _cardobject = null;

    /*************************/
    /* Public Methods */
    /* @Name */
    public void _Start() {
        // _Initialization must come first because it fills _labelCount through _GetCardAmount; the
        // int.Parse below reads that text.
        _Initialization();
        /* 라벨 리스트 작성 */
        cManagerMainScene._GetInst()._AddLabel(new cManagerMainScene.cLabel(int.Parse(_labelCount.text), _eMoney.Ruby, null));
        cManagerMainScene._GetInst()._UpDateLabel();
    }

    /* 클릭 이벤트 */
    void OnClick() {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        // Compares the total rubies with the parsed price, e.g. 300 for a Rare card.
        if (cRoot._GetInst()._totalRuby >= int.Parse(_labelCount.text))
            _PopupCreateBuy();
        else
            cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(cManagerMainScene._GetInst()._shopManager.transform);
    }

    /* 구매창 생성 */
    private void _PopupCreateBuy() {
        GameObject buy = GameObject.Instantiate(cManagerMainScene._GetInst()._shopManager._popupDailyBuy, cManagerMainScene._GetInst()._shopManager.transform);
        // Pushing the popup onto the back-key stack lets the back key or cPopupShopGo pop and
        // destroy it.
        cPopupAndBackKey._GetInst()._stackObject.Push(buy);

        buy.GetComponent<cPopupShopDailyBuy>()._Initialization(_labelTitleName.text, _cardobject, this);
    }
	
    /* 루비가 충분할 시 구매 */
	public void _DailyBuy(int money){
        /* 게이지 값 증가 */
        _cardobject.GetComponent<cMushRoom>()._infobase._SetGauge(_GetCardAmount(_cardobject.GetComponent<cMushRoom>()._class));
        /* 인포메이션 이니셜라이즈 */
        cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number]._Init();
        /* 솔드아웃 처리 */
	    string key = string.Format("{0}{1}{2}", _eDateKey.DailySpecials.ToString(), _index.ToString(), "Buy");
        // Any non-empty value under this key marks the slot sold out when _Initialization next
        // runs.
        PlayerPrefs.SetString(key, "true");

        _soldoutimage.gameObject.SetActive(true);
        this.GetComponent<BoxCollider2D>().enabled = false;

        // The money argument is subtracted, e.g. 300 becomes _SetRuby(-300).
        cRoot._GetInst()._SetRuby(-money);
	}

    /* 일일 특가 리스트 초기화 */
    private void _Initialization() {
        /* 구매 여부 판단키 */
        string buykey = string.Format("{0}{1}{2}", _eDateKey.DailySpecials.ToString(), _index.ToString(), "Buy");
        string buyresult = PlayerPrefs.GetString(buykey);

        /* 버섯 넘버 지정키 설정 */
        string Numkey = string.Format("{0}{1}", _eDateKey.DailySpecials.ToString(), _index.ToString());
        string Numresult = PlayerPrefs.GetString(Numkey);
        /* 버섯 넘버 체크 */
        if (Numresult == string.Empty) {
            // Random.Range with int bounds excludes the upper bound, giving 0 to 17, so _Cardlist
            // must hold at least 18 entries.
            _number = Random.Range(0, 18);
            PlayerPrefs.SetString(Numkey, _number.ToString());
        }
        else
        {
            // A stored number is reused, so the slot shows the same card until _Reset rolls a new
            // one.
            _number = int.Parse(Numresult);
        }
        /* 버섯 정보 세팅 */
        _cardobject = GameObject.Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number].gameObject, this.transform);

        cMushRoom mushroom = _cardobject.GetComponent<cMushRoom>();
        mushroom._Init();

        // The copy hides its gauge and arrow and shows the gauge gain instead, e.g. "+100" for a
        // Normal card.
        mushroom._SpriteGauge.transform.parent.gameObject.SetActive(false);
        mushroom._ObjectArrow.SetActive(false);
        mushroom._LabelLevel.text = string.Format("{0}{1}", "+", _GetCardAmount(mushroom._class).ToString());
        // Disabling the card's collider stops it from catching clicks meant for the slot's own
        // collider.
        _cardobject.GetComponent<BoxCollider2D>().enabled = false;
        _cardobject.transform.localPosition = Vector2.zero;
        _cardobject.transform.localScale = new Vector2(0.75f, 0.75f);
        _cardobject.SetActive(true);
        _labelTitleName.text = NameSetting(mushroom._number);
        
        // The card is still built when sold out, so the image and name stay visible behind the
        // sold-out mark.
        if (buyresult != string.Empty) {
            _soldoutimage.gameObject.SetActive(true);
            this.GetComponent<BoxCollider2D>().enabled = false; 
        }
    }

    /* 초기화 체크 */
    public void _Reset() {
        string buykey = string.Format("{0}{1}{2}", _eDateKey.DailySpecials.ToString(), _index.ToString(), "Buy");
        string buyresult = PlayerPrefs.GetString(buykey);

        string Numkey = string.Format("{0}{1}", _eDateKey.DailySpecials.ToString(), _index.ToString());
        string Numresult = PlayerPrefs.GetString(Numkey);
        /* 저장된 값들을 초기화 */
        PlayerPrefs.SetString(buykey, string.Empty);
        PlayerPrefs.SetString(Numkey, string.Empty);
        /* 초기화에 따른 설정 초기화 */
        _soldoutimage.gameObject.SetActive(false);
        this.GetComponent<BoxCollider2D>().enabled = true;

        // The new card is rolled without checking the previous one, so the same index can come up
        // again.
        _number = Random.Range(0, 18);

        PlayerPrefs.SetString(Numkey, _number.ToString());
        /* 버섯 오브젝트 초기화 */
        if(_cardobject != null)
            Destroy(_cardobject);
        
        _cardobject = GameObject.Instantiate(cManagerMainScene._GetInst()._mushroomWindow._infomanager._Cardlist[_number].gameObject, this.transform);
        // The copy stays inactive while it is set up and is shown only at the end.
        _cardobject.SetActive(false);

        cMushRoom mushroom = _cardobject.GetComponent<cMushRoom>();
        mushroom._Init();

        mushroom._SpriteGauge.transform.parent.gameObject.SetActive(false);
        mushroom._ObjectArrow.SetActive(false);
        mushroom._LabelLevel.text = string.Format("{0}{1}", "+", _GetCardAmount(mushroom._class).ToString());
        _cardobject.GetComponent<BoxCollider2D>().enabled = false;
        _cardobject.transform.localPosition = Vector2.zero;
        _cardobject.transform.localScale = new Vector2(0.75f, 0.75f);
        _labelTitleName.text = NameSetting(mushroom._number);

        _cardobject.SetActive(true);   
    }

    /* 버섯 정보 체크 */
    private int _GetCardAmount(_eCardClass cla) {
        // Returns the gauge gain and, as a side effect, writes the ruby price: Normal costs 200
        // for +100, Rare 300 for +75, Unique 500 for +50. Any other class returns 0 and leaves the
        // previous price text.
        switch ( cla ) {
            case _eCardClass.Normal:
                _labelCount.text = string.Format("{0}", 200);
                return 100;

            case _eCardClass.Rare:
                _labelCount.text = string.Format("{0}", 300);
                return 75;

            case _eCardClass.Unique:
                _labelCount.text = string.Format("{0}", 500);
                return 50;
        }
        return 0;
    }

    /* 버섯 이름 설정 */
    private string NameSetting(_eMushRoomNUMBER number) {
        // Maps each of the eighteen mushroom values to its display name for the title label.
        switch ( number ) {
            case _eMushRoomNUMBER.Head:
                return "솔방울 버섯";
            case _eMushRoomNUMBER.Pipe:
                return "파이프 버섯";
            case _eMushRoomNUMBER.Wind:
                return "토네이도 버섯";
            
            case _eMushRoomNUMBER.Spin:
                return "프로펠러 버섯";
            case _eMushRoomNUMBER.Sticky:
                return "끈끈이 버섯";
            case _eMushRoomNUMBER.Bomb:
                return "폭탄 버섯";
            
            case _eMushRoomNUMBER.Spiky:
                return "가시 버섯";
            case _eMushRoomNUMBER.Droplet:
                return "물방울 버섯";
            case _eMushRoomNUMBER.Lightning:
                return "전기 버섯";
            
            case _eMushRoomNUMBER.Cannon:
                return "캐논 버섯";
            case _eMushRoomNUMBER.Fan:
                return "선풍기 버섯";
            case _eMushRoomNUMBER.Coin:
                return "코인 버섯";

            case _eMushRoomNUMBER.HeadCoin:
                return "화약 버섯";
            case _eMushRoomNUMBER.WindSpiky:
                return "큰가시 버섯";
            case _eMushRoomNUMBER.Lightnings:
                return "코일 버섯";

            case _eMushRoomNUMBER.Poison:
                return "독침 버섯";
            case _eMushRoomNUMBER.Flamethrower:
                return "불꽃 버섯";
            case _eMushRoomNUMBER.Boomerang:
                return "부메랑 버섯";
        }
        // Values outside the list produce the literal text "NULL" as the title.
        return "NULL";
    }
}
