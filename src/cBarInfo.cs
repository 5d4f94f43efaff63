/*
 * Drives one bar's card in the main scene. It picks a cBarInfomation subclass from _number, then
 * keeps the unlock, equip and upgrade widgets in step with that object's state. _Init must run
 * first, because every other method reads _barinfomation. Unlock and upgrade prices are wrapped in
 * cManagerMainScene.cLabel objects and registered with the scene manager. _Buy and _BarUpGread
 * change state and both end in _InfoUpdate, which rewrites the damage and price labels and then
 * asks the manager to refresh every registered label.
 */
using UnityEngine;

public class cBarInfo : MonoBehaviour {
    /// <summary>
    /// Selects the data subclass in _Init. Its integer value, as text, is compared with the saved
    /// equipped-bar key.
    /// </summary>
    public _eBarNUMBER _number;

    public UILabel _UseLabel;
    public GameObject _UseFalse;
    public GameObject _UseTrue;

    public GameObject _OpenButton;
    public GameObject _OpenFalse;
    public GameObject _OpenTrue;
    public UILabel _LabelOpen;

    public GameObject _UpGreadFalse;
    public GameObject _UpGreadTrue;

    public UILabel _LabelUpGreadMoney;

    public UILabel _LabelDamagerValue1;
    public UILabel _LabelDamagerValue2;
    public UILabel _LabelAddDamager;

    /// <summary>
    /// _cLabelOPEN exists once _Init has run. _cLabelUPGREAD stays null until the bar is open or
    /// bought, so _InfoUpdate checks it before use.
    /// </summary>
    cManagerMainScene.cLabel      _cLabelOPEN;
    cManagerMainScene.cLabel      _cLabelUPGREAD;
    cBarInfomation      _barinfomation;

    public void _Init() {
        // A value outside these six cases leaves _barinfomation null, and the lines below would
        // then throw.
        switch (_number) {
            case _eBarNUMBER.Normal: _barinfomation = new cNormalInfomation(); break;
            case _eBarNUMBER.Spiky: _barinfomation = new cSpikyInfomation(); break;
            case _eBarNUMBER.Electricity: _barinfomation = new cLightningInfomation(); break;
            case _eBarNUMBER.Droplet: _barinfomation = new cDropletInfomation(); break;
            case _eBarNUMBER.Sword: _barinfomation = new cSwordInfomation(); break;
            case _eBarNUMBER.Bat: _barinfomation = new cBatInfomation(); break;
        }

        //열어주기.
        _LabelOpen.text = _barinfomation._OpenMoney().ToString();
        // The unlock price is always in ruby, whatever currency the bar's upgrades use.
        _cLabelOPEN = new cManagerMainScene.cLabel(_barinfomation._OpenMoney(), _eMoney.Ruby,
            new cManagerMainScene.cButtons(ref _OpenFalse, ref _OpenTrue));
        cManagerMainScene._GetInst()._AddLabel(_cLabelOPEN);
        if (_barinfomation._Open() == false) { //초기화면..
                                               //해금이 안되었으면 열기이벤트버튼 활성화
            _OpenButton.SetActive(true);
            _cLabelOPEN._Update();
        } else {
            //열었으면 비활성화
            _OpenButton.SetActive(false);
            //해금 되었음.
            string equipped = PlayerPrefs.GetString(_eDateKey.BarUseKey.ToString()); 
           
            _UseLabel.gameObject.SetActive(true);
            // The saved key holds the bar number as text. For example, a bar whose enum value is 2
            // is equipped when the key reads "2", and that bar's data is also handed to cRoot as
            // the active bar.
            if (equipped == ((int)_number).ToString()) {
                _UseFalse.SetActive(false);
                _UseTrue.SetActive(true);
                _UseLabel.text = "장착중";
                cRoot._GetInst()._bar = _barinfomation;
            } else {
                _UseFalse.SetActive(true);
                _UseTrue.SetActive(false);
                _UseLabel.text = "장착";
            }

            //강화 비용.
            _cLabelUPGREAD = new cManagerMainScene.cLabel(_barinfomation._GetUpgread(_barinfomation._GetLevel())._GetUpGreadMoney(), _barinfomation._money,
                new cManagerMainScene.cButtons(ref _UpGreadFalse, ref _UpGreadTrue));
            _cLabelUPGREAD._Update();
            cManagerMainScene._GetInst()._AddLabel(_cLabelUPGREAD);
        }

        _InfoUpdate();
    }
    
    public cBarInfomation _GetBarInfomation() { return _barinfomation; }

    /// <summary>
    /// Passes _IsBarBuy straight through. _Buy itself does not call it.
    /// </summary>
    public bool _IsBuy() { // << 해금이벤트.
        if (_barinfomation._IsBarBuy())
            return true;
        return false;
    }
    
    /// <summary>
    /// Unlocks the bar. It registers the upgrade price label, shows this card as equipped, hides
    /// the unlock button, records the purchase through _BarBuy, and then refreshes.
    /// </summary>
    public void _Buy() {
        //강화 비용.
        _cLabelUPGREAD = new cManagerMainScene.cLabel(_barinfomation._GetUpgread(_barinfomation._GetLevel())._GetUpGreadMoney(), _barinfomation._money,
            new cManagerMainScene.cButtons(ref _UpGreadFalse, ref _UpGreadTrue));

        _cLabelUPGREAD._Update();
        cManagerMainScene._GetInst()._AddLabel(_cLabelUPGREAD);
        _UseLabel.gameObject.SetActive(true);
        _BarUseTrue();
        _OpenButton.SetActive(false);

        // The purchase is recorded before _InfoUpdate, so the refreshed labels and the upgrade
        // button read the post-purchase state.
        _GetBarInfomation()._BarBuy();
        _InfoUpdate();
    }

    /// <summary>
    /// Upgrade button handler. It always plays the click sound, then only refreshes the labels when
    /// the bar is at max level or not open.
    /// </summary>
    public void _BarUpGread() {//강화 에숀. 오타당요...
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);

        // Max check: with an upgrade table of 5 entries the last level is 4, so at level 4 this
        // branch is empty and control goes straight to _InfoUpdate.
        if (_barinfomation._GetLevel() >= _barinfomation._GetVectorCount() - 1) {
        } else {
            if (_barinfomation._Open() == false)
                return;
            // When _IsUpgread is false, the else branch shows a gold or ruby popup based on the
            // bar's currency. Any other currency value gets no popup.
            if (_barinfomation._IsUpgread()) {
                //강화
                _barinfomation._LevelUp();

                
                // The shared effect object is reparented under this card and placed at the same
                // local offset for every bar type.
                cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.SetActive(true);
                cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.parent = transform;

                switch (_number) {
                    case _eBarNUMBER.Normal: cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185); break;
                    case _eBarNUMBER.Spiky: cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185); break;
                    case _eBarNUMBER.Sword: cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185); break;
                    case _eBarNUMBER.Electricity: cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185); break;
                    case _eBarNUMBER.Droplet: cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185); break;
                    case _eBarNUMBER.Bat: cManagerMainScene._GetInst()._barManager._ObjUpgreadEffect.transform.localPosition = new Vector3(-190, 185); break;
                }
                
            } else {
                //돈이 부족
                if (_barinfomation._money == _eMoney.Momey) {
                    // POPUP_Gold_UI
                    cManagerMainScene._GetInst()._shopManager._CreatePopupGoGold(cManagerMainScene._GetInst()._barManager.transform);
                } else if (_barinfomation._money == _eMoney.Force) {
                    // Force is short: the same popup as the mushroom cards' (cPopupMushRoom).
                    cManagerMainScene._GetInst()._shopManager._CreatePopupGoRuby(cManagerMainScene._GetInst()._barManager.transform);
                }
            }
        }
        _InfoUpdate();
    }

    /// <summary>
    /// Refreshes the stats. While a next level exists, it shows current damage, next damage, next
    /// price and their gap. For example, damage 10 now and 14 next shows "(+4)". At max level both
    /// damage labels show the current value, the gap is 0, the price reads MAX, and the upgrade
    /// label gets -1 with its button off.
    /// </summary>
    void _InfoUpdate() {
        //정보 UI update, 라벨 UI update 구문 만들기.
        if (_barinfomation._GetLevel() + 1 <= _barinfomation._GetVectorCount() - 1) { 
            //레벨값이 백터크기 -1 보다 작으면 올릴 있음
            _LabelDamagerValue1.text = _barinfomation._GetUpgread(_barinfomation._GetLevel())._GetDamager().ToString();
            _LabelDamagerValue2.text = _barinfomation._GetUpgread(_barinfomation._GetLevel() + 1)._GetDamager().ToString();
            _LabelUpGreadMoney.text = _barinfomation._GetUpgread(_barinfomation._GetLevel() + 1)._GetUpGreadMoney().ToString();
            _LabelAddDamager.text = string.Format("{0}{1}{2}", "(+", (_barinfomation._GetUpgread(_barinfomation._GetLevel() + 1)._GetDamager() - _barinfomation._GetUpgread(_barinfomation._GetLevel())._GetDamager()).ToString(), ")");

            if (_cLabelUPGREAD != null) {
                _cLabelUPGREAD._SetNeedGold(_barinfomation._GetUpgread(_barinfomation._GetLevel() + 1)._GetUpGreadMoney());
                // The upgrade button is active only when the bar is open and _IsUpgread allows it.
                if (_barinfomation._IsUpgread() && _barinfomation._Open()) {
                    _cLabelUPGREAD._AddActiveTF(true);
                } else {
                    _cLabelUPGREAD._AddActiveTF(false);
                }
            }
        } else { //레벨 다되서 MAX입니다!!
            _LabelDamagerValue1.text = _barinfomation._GetUpgread(_barinfomation._GetLevel())._GetDamager().ToString();
            _LabelDamagerValue2.text = _barinfomation._GetUpgread(_barinfomation._GetLevel())._GetDamager().ToString();
            _LabelAddDamager.text = string.Format("{0}{1}{2}", "(+", 0, ")");
            if (_cLabelUPGREAD != null) {
                _cLabelUPGREAD._SetNeedGold(-1);
                _cLabelUPGREAD._AddActiveTF(false);
            }
    
            _LabelUpGreadMoney.text = "MAX";
        }
        cManagerMainScene._GetInst()._UpDateLabel();
    }

    /// <summary>
    /// Only the equip visuals change here; no saved key is written.
    /// </summary>
    public void _BarUseFalse() {
        _UseLabel.text = "장착";
        _UseFalse.SetActive(true);
        _UseTrue.SetActive(false);
    }

    public void _BarUseTrue() {
        _UseLabel.text = "장착중";
        _UseFalse.SetActive(false);
        _UseTrue.SetActive(true);
    }
}
