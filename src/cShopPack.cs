/*
 * Shows one of three one-time shop packs, chosen by _picknumber, and grants its contents on
 * purchase. _InitPick builds the matching cPackBase subclass, copies its amounts into the labels
 * and reads the purchase record kept in PlayerPrefs under the enum member's name. _PackBuy writes
 * that record, swaps the buttons and calls the pack's _Buy. _InitPick must run first, because
 * _PackBuy uses the pack it creates, and cShopManager checks _isbuy before starting a store
 * purchase.
 */
using UnityEngine;

public class cShopPack : MonoBehaviour
{
    public enum _eShopPack
    {
        pack10000,
        pack30000,
        pack50000
    }

    /// <summary>
    /// Its member name is also the PlayerPrefs key, so renaming a member loses earlier purchase
    /// records.
    /// </summary>
    public _eShopPack _picknumber;

    public UILabel _LabelRuby;
    public UILabel _LabelGold;
    public UILabel _LabelKind;
    public UILabel _Label;
    public UILabel _Labelbottom;
    public UILabel _LabelButton;

    /// <summary>
    /// Element 0 is shown once the pack is bought, and element 1 while it can still be bought.
    /// </summary>
    public GameObject[] _ButtonObjs;

    public bool _isbuy;

    private cPackBase pack;

    public void _InitPick()
    {
        switch (_picknumber)
        {
            case _eShopPack.pack10000:
                {
                    pack = new cPack1();
                    _LabelRuby.text = ((cPack1)pack)._ruby.ToString();
                    _LabelGold.text = ((cPack1)pack)._gold.ToString();
                    _LabelKind.text = ((cPack1)pack)._kind.ToString();
                    // NGUI colour tags put the amount in the first colour and the word after it in
                    // white.
                    _Label.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", ((cPack1)pack)._coupon.ToString(),"[FFFFFFFF]"," 쿠폰");
                }
                break;
            case _eShopPack.pack30000:
                {
                    pack = new cPack2();
                    _LabelRuby.text = ((cPack2)pack)._ruby.ToString();
                    _LabelGold.text = ((cPack2)pack)._gold.ToString();
                    _LabelKind.text = ((cPack2)pack)._kind.ToString();
                    _Label.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", ((cPack2)pack)._force.ToString(), "[FFFFFFFF]", " 강화석");
                }
                break;
            case _eShopPack.pack50000:
                {
                    pack = new cPack3();
                    _LabelRuby.text = ((cPack3)pack)._ruby.ToString();
                    _LabelGold.text = ((cPack3)pack)._gold.ToString();
                    _LabelKind.text = ((cPack3)pack)._kind.ToString();
                    _Label.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", ((cPack3)pack)._force.ToString(),"[FFFFFFFF]", " 강화석");
                }
                break;
        }

        string date = _picknumber.ToString();

        var savedDate = PlayerPrefs.GetString(date);

        // Any non-empty saved value counts as bought; _PackBuy stores "true".
        if (savedDate == string.Empty)
        {
            _isbuy = false;
            _ButtonObjs[0].SetActive(false);
            _ButtonObjs[1].SetActive(true);
            _Labelbottom.text = "계정당 1회 한정 판매 (0/1)";
        }
        else if (savedDate != string.Empty)
        {
            _isbuy = true;
            _ButtonObjs[0].SetActive(true);
            _ButtonObjs[1].SetActive(false);
            _LabelButton.text = "구매 완료";
            _Labelbottom.text = "계정당 1회 한정 판매 (1/1)";
        }
    }

    /// <summary>
    /// Marks the pack bought and grants its contents; pack stays null unless _InitPick ran on this
    /// instance.
    /// </summary>
    public void _PackBuy()
    {
        string date = _picknumber.ToString();
        PlayerPrefs.SetString(date, "true");
        _ButtonObjs[0].SetActive(true);
        _ButtonObjs[1].SetActive(false);
        _Labelbottom.text = "계정당 1회 한정 판매 (1/1)";
        _LabelButton.text = "구매 완료";
        _isbuy = true;
        pack._Buy();
    }

    /// <summary>
    /// Base with an empty _Buy; each subclass overrides it to grant its own contents.
    /// </summary>
    private class cPackBase
    {
        public virtual void _Buy() { }

        public cPackBase()
        {

        }
    }

    private class cPack1 : cPackBase
    {
        public int _gold { get; private set; }
        public int _ruby { get; private set; }
        public string _kind { get; private set; }
        public int _coupon { get; private set; }

        private cKind._eKindNumber _number;

        public cPack1()
        {
            _gold = 10000;
            _ruby = 1000;
            _number = cKind._eKindNumber.Special;
            // The count in this text must match the number of _AddKind calls in _Buy, which is one
            // here.
            _kind = string.Format("{0}{1}{2}{3}", "[FFE300FF]", "1", "[FFFFFFFF]", " 최상급 포자");
            _coupon = 5;
        }

        /// <summary>
        /// Adds gold and ruby through cRoot's signed setters, one Special kind to the farm list
        /// indexed by its enum value, and five coupons.
        /// </summary>
        public override void _Buy()
        {
            cRoot._GetInst()._SetCoin(_gold);
            cRoot._GetInst()._SetRuby(_ruby);
            cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
            cRoot._GetInst()._SetCoupon(_coupon);
        }
    }

    private class cPack2 : cPackBase
    {
        public int _gold { get; private set; }
        public int _ruby { get; private set; }
        public string _kind { get; private set; }
        public int _force { get; private set; }

        private cKind._eKindNumber _number;

        public cPack2()
        {
            _gold = 30000;
            _ruby = 3000;
            _number = cKind._eKindNumber.Special;
            // Two here, matching the two _AddKind calls below.
            _kind = string.Format("{0}{1}{2}{3}", "[FFE300FF]", "2", "[FFFFFFFF]", " 최상급 포자");
            _force = 100;
        }

        /// <summary>
        /// Same as cPack1's grant, but with two Special kinds and 100 force in place of coupons.
        /// </summary>
        public override void _Buy()
        {
            cRoot._GetInst()._SetCoin(_gold);
            cRoot._GetInst()._SetRuby(_ruby);
            cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
            cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
            cRoot._GetInst()._SetForce(_force);
        }
    }

    private class cPack3 : cPackBase
    {
        public int _gold { get; private set; }
        public int _ruby { get; private set; }
        public string _kind { get; private set; }
        public int _force { get; private set; }

        private cKind._eKindNumber _number;

        public cPack3()
        {
            _gold = 50000;
            _ruby = 5000;
            _number = cKind._eKindNumber.Special;
            // Three here, matching the three _AddKind calls below.
            _kind = string.Format("{0}{1}{2}{3}", "[FFE300FF]", "3", "[FFFFFFFF]", " 최상급 포자");
            _force = 300;
        }

        /// <summary>
        /// Grants 50000 gold, 5000 ruby, three Special kinds and 300 force.
        /// </summary>
        public override void _Buy()
        {
            cRoot._GetInst()._SetCoin(_gold);
            cRoot._GetInst()._SetRuby(_ruby);
            cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
            cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
            cManagerMainScene._GetInst()._farmManager._lisfkind[(int)_number]._AddKind();
            cRoot._GetInst()._SetForce(_force);
        }
    }
}
