/*
 * Shows the result of a shop draw and reveals it when a sprite animation reaches a set frame.
 * _CreateObjects clones a template sprite and label under _item and writes the reward text
 * according to the draw entry's setting string. _CreateFirstObject does the same under the
 * first-prize widget and scales the clone by reward type. It then turns on _FirstGiftCheck when a
 * saved PlayerPrefs flag exists or when the drawn reward matches the first-prize reward. Update
 * polls the animation and calls _EffectOn once, and _TouchEnable closes the popup only after
 * _FinshEnd has run.
 */
using UnityEngine;

public class cPopupShopEffectGift : MonoBehaviour {
    /*************************/
    /* Public Value */
    /* @Name */
    public UI2DSpriteAnimation _effect = null;

    public GameObject _item = null;
    public GameObject _object = null;

    public UIWidget _FirstPrizeObject = null;
    public UIButton _Button = null;
    public UILabel _TitleLabel = null;

    /*************************/
    /* Private Value */
    /* @Name */
    private UISprite _sprite = null;
    /// <summary>
    /// _sprite and this label keep the template objects passed to _CreateObjects, not the clones
    /// made from them; _EffectOn activates them, so _CreateObjects must run before the animation
    /// reaches its trigger frame or _EffectOn reads null references.
    /// </summary>
    private UILabel _label = null;

    /// <summary>
    /// Set only by _FinshEnd; until then _TouchEnable resets the tweens but leaves the popup open.
    /// </summary>
    private bool _isEnd;

    public GameObject _FirstGiftCheck;

    /*************************/
    /* Public Methods */
    /* @Name */
    public void _Close() {
        cPopupAndBackKey._GetInst()._Close(this.gameObject);
    }

    public void _CreateObjects(ref UISprite sprite, ref UILabel label, cPickManager.cPickDB db) {
        _sprite = sprite;
        _label = label;

        // The clone is parented to _item, which stays hidden until _EffectOn shows it, so the
        // reward appears only when the effect fires.
        GameObject sprite_obj = GameObject.Instantiate(sprite.gameObject, _item.transform);
        sprite_obj.transform.localPosition = new Vector2(0.0f, 0.0f);
        sprite_obj.gameObject.SetActive(true);

        GameObject label_obj = GameObject.Instantiate(label.gameObject, _item.transform);
        // The label sits 45 units below the sprite; both clones start at the item's local origin.
        label_obj.transform.localPosition = new Vector2(0.0f, -45.0f);
        label_obj.gameObject.SetActive(true);

        // Each currency case appends a unit word to the amount, e.g. a Gold entry of 500 gives
        // "500 골드"; "CouPon" and any unlisted setting leave the cloned label with the template's
        // text.
        switch (db._GetSettingData()) {
            case "Gold":
                label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetGold().ToString(), " 골드");
                break;

            case "Rudy":
                label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetRudy().ToString(), " 루비");
                break;

            case "Force":
                label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetForce().ToString(), " 강화석");
                break;

            case "Kind":
                // The clones already exist when sprite is passed by reference here, so anything
                // _GetKind assigns to sprite cannot change the clone made above.
                switch (db._GetInformation()._GetKind(ref sprite)) {
                    case cKind._eKindNumber.LowClass:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetKindCount().ToString(), " 하급포자");
                        break;

                    case cKind._eKindNumber.MiddleClass:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetKindCount().ToString(), " 중급포자");
                        break;

                    case cKind._eKindNumber.UpperClass:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetKindCount().ToString(), " 상급포자");
                        break;

                    case cKind._eKindNumber.Special:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetKindCount().ToString(), " 최상급포자");
                        break;
                }
                break;

            case "CouPon":
                break;
        }
    }

    /// <summary>
    /// Builds the large first-prize display; db is the entry being shown and pickdb the first-prize
    /// entry it is compared against further down.
    /// </summary>
    public void _CreateFirstObject(ref UISprite sprite, ref UILabel label, cPickManager.cPickDB db, cPickManager.cPickDB pickdb) {
        GameObject sprite_obj = GameObject.Instantiate(sprite.gameObject, _FirstPrizeObject.transform);
        sprite_obj.transform.localPosition = new Vector2(0.0f, -10.0f);
        // Depth 5 for the sprite and 6 for the label make the label draw over the sprite.
        sprite_obj.GetComponent<UISprite>().depth = 5;
        sprite_obj.SetActive(true);

        GameObject label_obj = GameObject.Instantiate(label.gameObject, _FirstPrizeObject.transform);
        label_obj.transform.localPosition = new Vector2(0.0f, -145.0f);
        // The label is enlarged four times horizontally and 3.8 times vertically to fit the bigger
        // prize panel.
        label_obj.transform.localScale = new Vector3(4.0f, 3.8f, 1.0f);
        label_obj.GetComponent<UILabel>().depth = 6;
        label_obj.SetActive(true);

        switch (db._GetSettingData()) {
            case "Gold":
                // Currency rewards use a 2.5 scale, Kind uses 4.5 and CouPon 2.0; an unlisted
                // setting leaves the template's scale.
                sprite_obj.transform.localScale = new Vector3(2.5f, 2.5f, 1.0f);
                label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetGold().ToString(), " 골드");
                break;

            case "Rudy":
                sprite_obj.transform.localScale = new Vector3(2.5f, 2.5f, 1.0f);
                label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetRudy().ToString(), " 루비");
                break;

            case "Force":
                sprite_obj.transform.localScale = new Vector3(2.5f, 2.5f, 1.0f);
                label_obj.GetComponent<UILabel>().text = string.Format("{0}{1}", db._GetInformation()._GetForce().ToString(), " 강화석");
                break;

            case "Kind":
                sprite_obj.transform.localScale = new Vector3(4.5f, 4.5f, 1.0f);
                // Unlike _CreateObjects, the Kind text here names only the tier and carries no
                // count.
                switch (db._GetInformation()._GetKindNumber()) {
                    case cKind._eKindNumber.LowClass:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}", "하급 포자");
                        break;

                    case cKind._eKindNumber.MiddleClass:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}", "중급 포자");
                        break;

                    case cKind._eKindNumber.UpperClass:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}", "상급 포자");
                        break;

                    case cKind._eKindNumber.Special:
                        label_obj.GetComponent<UILabel>().text = string.Format("{0}", "최상급 포자");
                        break;
                }
                break;

            case "CouPon":
                sprite_obj.transform.localScale = new Vector3(2.0f, 2.0f, 1.0f);
                break;
        }
        /* 번째 수령 여부 */
        string date_check = string.Format(_eDateKey.PickFirst.ToString());
        // PlayerPrefs.GetString returns an empty string for a missing key, so any stored value,
        // not only "true", turns on the check mark.
        string check = PlayerPrefs.GetString(date_check);

        if (check != string.Empty) {
            _FirstGiftCheck.SetActive(true);
        }

        //1등인지 체크
        if (db._GetInformation() == pickdb._GetInformation()) {
            _FirstGiftCheck.SetActive(true);
            PlayerPrefs.SetString(date_check, "true");
            _TitleLabel.text = string.Format("{0}", "뽑기 1등 당첨");
        }
    }

    /// <summary>
    /// Reveals the result: hides _object, shows the item and first-prize widgets and the template
    /// sprite, re-enables the button, clears the shop manager's _iscut flag and plays the pick
    /// sound.
    /// </summary>
    public void _EffectOn() {
        _Button.enabled = true;

        _effect.gameObject.SetActive(true);
        _object.SetActive(false);
        _item.SetActive(true);

        _effect.gameObject.SetActive(false);
        _FirstPrizeObject.gameObject.SetActive(true);
        _sprite.gameObject.SetActive(true);
        // The template label is shown only if it already holds text.
        if (_label.text != string.Empty) { 
            _label.gameObject.SetActive(true);
        }
        cManagerMainScene._GetInst()._shopManager._iscut = false;
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._UIPickEffect);
    }

    public void _TouchEnable() {
        // Copying each tween's end value into its start makes a replayed tween begin at the final
        // state; the first-prize alpha takes its start from _item's end alpha, not its own.
        _FirstPrizeObject.GetComponent<TweenAlpha>().from = _item.GetComponent<TweenAlpha>().to;
        _item.GetComponent<TweenAlpha>().from = _item.GetComponent<TweenAlpha>().to;
        _item.GetComponent<TweenPosition>().from = _item.GetComponent<TweenPosition>().to;

        // Closes only if _FinshEnd has already set _isEnd; otherwise a touch only resets the
        // tweens.
        if (_isEnd)
            _Close();
    }

    public void _FinshEnd() {
        _isEnd = true;
    }

    /*************************/
    /* Unity Methods */
    /* @Name */
    void Update () {
	    // The trigger is frame index 9 exactly; disabling the component stops further Update
	    // calls, so _EffectOn runs once per popup.
	    if(_effect.frameIndex ==9)
        {
            _EffectOn();
            this.enabled = false;
        }
	}
}
