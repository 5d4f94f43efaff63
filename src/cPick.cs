/*
 * Drives one pick slot whose parent holds a cPickManager. _SetDB gives the slot a cPickDB entry,
 * and _Initialization resets the cover, sets the slot to OPEN or Disabled from that entry, and
 * writes the reward label. The manager moves slots between Disabled and Activation through _Active
 * and _ReDisabled. Clicking an activated slot while the manager is not OPENING opens the entry,
 * grants its reward through cRoot and counts achievements. It then slides and fades the cover
 * away, and once the slide ends it creates the popup effect, which clears the manager's state.
 */
using UnityEngine;

public class cPick : MonoBehaviour
{
    public UISprite _spriteicon;
    public UISprite _spritebackground;
    public UILabel _labelValue;
    public UISprite _spriteDisabled;

    /// <summary>
    /// Read from the parent in Start, so the slot must sit under a cPickManager before any click
    /// arrives.
    /// </summary>
    private cPickManager manager;
    public cPickManager._ePickState _estate = cPickManager._ePickState.Disabled;
    /// <summary>
    /// Set through _SetDB; _Initialization and OnClick both read it, so it must be set first.
    /// </summary>
    cPickManager.cPickDB _db;
    void Start()
    {
        manager = transform.parent.GetComponent<cPickManager>();
    }

    /// <summary>
    /// Puts the cover back to "Shop_14" at the origin with full alpha, undoing the slide and fade
    /// from OnClick.
    /// </summary>
    public void _Initialization()
    {
        _spritebackground.color = new Color(1, 1, 1, 1);
        _spritebackground.spriteName = "Shop_14";
        _spritebackground.transform.localPosition = Vector2.zero;


        if (_db._IsOpen())
        {
            _estate = cPickManager._ePickState.OPEN;
            _spritebackground.gameObject.SetActive(false);
            _spriteDisabled.gameObject.SetActive(false);
        }
        else
        {
            _estate = cPickManager._ePickState.Disabled;
            _spritebackground.gameObject.SetActive(true);
            _spriteDisabled.gameObject.SetActive(true);
        }


        // Each reward getter takes the icon by ref and sets it as well as returning the amount.
        // The label is that amount followed by a unit word.
        switch (_db._GetSettingData())
        {
            case "Gold":
                _labelValue.text = _db._GetInformation()._GetGold(ref _spriteicon).ToString() + " 골드";
                break;
            case "Rudy":
                _labelValue.text = _db._GetInformation()._GetRudy(ref _spriteicon).ToString() + " 루비";
                break;
            case "Force":
                // The halved scale does not last: _GetForce sets the icon's scale itself.
                _spriteicon.transform.localScale = _spriteicon.transform.localScale / 2;
                _labelValue.text = (_db._GetInformation()._GetForce(ref _spriteicon)).ToString() + " 강화석";
                break;
            case "Kind":
                // For "Kind", the grade returned picks the unit word and _GetKindCount supplies
                // the number. Any other grade leaves the label as it was.
                switch (_db._GetInformation()._GetKind(ref _spriteicon))
                {
                    case cKind._eKindNumber.LowClass:
                        _labelValue.text = _db._GetInformation()._GetKindCount().ToString() + " 하급포자";
                        break;
                    case cKind._eKindNumber.MiddleClass:
                        _labelValue.text = _db._GetInformation()._GetKindCount().ToString() + " 중급포자";
                        break;
                    case cKind._eKindNumber.UpperClass:
                        _labelValue.text = _db._GetInformation()._GetKindCount().ToString() + " 상급포자";
                        break;
                    case cKind._eKindNumber.Special:
                        _labelValue.text = _db._GetInformation()._GetKindCount().ToString() + " 최상급포자";
                        break;
                    default:
                        break;
                }
                break;
            case "CouPon":
                _labelValue.text = _db._GetInformation()._GetCoupon(ref _spriteicon).ToString() + " 쿠폰";
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// An opened slot stays OPEN; any other state becomes Activation and the disabled overlay is
    /// hidden.
    /// </summary>
    public void _Active()
    {
        if (_estate == cPickManager._ePickState.OPEN)
            return;

        _estate = cPickManager._ePickState.Activation;
        _spriteDisabled.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only an activated slot falls back to Disabled, so opened slots never get the overlay again.
    /// </summary>
    public void _ReDisabled()
    {
        if (_estate != cPickManager._ePickState.Activation)
            return;

        _estate = cPickManager._ePickState.Disabled;
        _spriteDisabled.gameObject.SetActive(true);
    }
    /// <summary>
    /// Ignored for opened or disabled slots, and while the manager is OPENING, which blocks a
    /// second pick until the popup exists.
    /// </summary>
    private void OnClick()
    {
        if (_estate == cPickManager._ePickState.OPEN ||
            _estate == cPickManager._ePickState.Disabled ||
            manager._managerstate == cPickManager._ePickState.OPENING)
            return;

        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UIPickOpen);
        _db._Open();
        manager._SetPickCountFunctionDecrease();
        // Here the getters are called without the icon and their amounts go to cRoot. For "Kind"
        // only the getter itself is called.
        switch (_db._GetSettingData())
        {
            case "Gold":
                cRoot._GetInst()._SetCoin(_db._GetInformation()._GetGold());
                break;
            case "Rudy":
                cRoot._GetInst()._SetRuby(_db._GetInformation()._GetRudy());
                break;
            case "Force":
                cRoot._GetInst()._SetForce(_db._GetInformation()._GetForce());
                break;
            case "Kind":
                _db._GetInformation()._GetKind();
                break;
            case "CouPon":
                cRoot._GetInst()._SetCoupon(_db._GetInformation()._GetCoupon());
                break;
            default:
                break;
        }
        // The slot becomes OPEN before the manager's _ReDisabled runs. OPENING then holds until
        // _CreatePopupEffect resets the manager state.
        cManagerMainScene._GetInst()._shopManager._iscut = true;
        _estate = cPickManager._ePickState.OPEN;
        manager._ReDisabled();
        manager._managerstate = cPickManager._ePickState.OPENING;

        _spritebackground.spriteName = "Shop_16";
        // The cover slides to (0, -35) over 0.3 s and the popup is created when that slide ends.
        // The 0.5 s fade runs alongside it.
        TweenPosition tp = TweenPosition.Begin(_spritebackground.gameObject, 0.3f, new Vector3(0, -35));
        tp.AddOnFinished(new EventDelegate.Callback(_CreatePopupEffect));
        TweenAlpha.Begin(_spritebackground.gameObject, 0.5f, 0);
        _spriteicon.gameObject.SetActive(false);
        _labelValue.gameObject.SetActive(false);
        // Opening the manager's first prize adds to achievements 1 and 0; any other slot adds to
        // achievement 0 only.
        if (manager._GetFirstPrize()._db._GetIndex()._index == _db._GetIndex()._index)
        {
            cRoot._GetInst()._listAch[1]._AddCount();
            cRoot._GetInst()._listAch[0]._AddCount();
        }
        else
            cRoot._GetInst()._listAch[0]._AddCount();
    }
    void _CreatePopupEffect()
    {
        // The effect is parented to the shop manager and pushed onto cPopupAndBackKey's stack.
        // Setting the manager state to NULL ends the OPENING lock.
        GameObject gObject = Instantiate(manager._PopupShopEffect, cManagerMainScene._GetInst()._shopManager.transform);
        cPopupAndBackKey._GetInst()._stackObject.Push(gObject);
        manager._managerstate = cPickManager._ePickState.NULL;
        gObject.GetComponent<cPopupShopEffectGift>()._CreateObjects(ref _spriteicon, ref _labelValue, _db);
        gObject.GetComponent<cPopupShopEffectGift>()._CreateFirstObject(ref manager._GetFirstPrize()._spriteicon, ref manager._GetFirstPrize()._labelValue, manager._GetFirstPrize()._db, _db);
    }
    public void _SetDB(cPickManager.cPickDB db)
    {
        _db = db;
    }
    public cPickManager.cPickDB _GetDB()
    {
        return _db;
    }
}
