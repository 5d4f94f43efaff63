/*
 * Holds the reward table for every chapter and stage and turns a reward into UI. Each reward is an
 * sClear subclass that stores what it grants. Through _UISetting, it paints a UISprite and UILabel
 * supplied by the caller with the matching icon and text. A cClearDB pairs the reward for a normal
 * clear with the reward for a perfect clear. Awake builds three 30-entry lists, one per chapter,
 * stored under keys 0 to 2 in _dicList. _GetPerfectDB reads them with 1-based chapter and stage
 * numbers, so it only works after Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class cClearDBINFO : MonoBehaviour {
    /// <summary>
    /// Base for one reward entry: _UISetting must configure the given sprite and label in place,
    /// and each subclass picks icon, scale and text from the values it was constructed with.
    /// </summary>
    public abstract class sClear
    {
        public abstract void _UISetting(UISprite sprite, UILabel label);
    }

    /// <summary>
    /// Reward that opens a job; it is shown with a Unity 2D sprite loaded from Resources rather
    /// than an atlas sprite.
    /// </summary>
    private class sJob : sClear
    {
        private cJobManager._eJobNumber _jobnumber;

        public sJob(cJobManager._eJobNumber jobnumber)
        {
            _jobnumber = jobnumber;
        }

        public override void _UISetting(UISprite sprite, UILabel label)
        {
            // Unity defers Destroy until the end of the frame, so sprite.gameObject and
            // sprite.transform are still usable below. The UISprite component is replaced by a
            // UI2DSprite added to the same object.
            Destroy(sprite);
            // Only Part1, Part2 and Part3 add a UI2DSprite. Part1 keeps its pixel-perfect size,
            // while Part2 and Part3 are then scaled to 0.7.
            switch (_jobnumber)
            {
                case cJobManager._eJobNumber.Part1:
                    sprite.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_1_Icon");
                    sprite.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
                    label.text = "빵집 오픈";
                    break;
                case cJobManager._eJobNumber.Part2:
                    sprite.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_2_Icon");
                    label.text = "대장간 오픈";
                    sprite.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
                    sprite.transform.localScale = new Vector2(0.7f, 0.7f);
                    break;
                case cJobManager._eJobNumber.Part3:
                    sprite.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_4_Icon"); 
                    label.text = "커피집 오픈";
                    sprite.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
                    sprite.transform.localScale = new Vector2(0.7f, 0.7f);
                    break;
                default:
                    break;
            }
            sprite.gameObject.GetComponent<UI2DSprite>().depth = 4;
        }
    }

    /// <summary>
    /// Mushroom reward; _gauge is the amount printed beside the icon, so sMushRoomNumber(Spiky, 5)
    /// shows the Spiky icon with label "5".
    /// </summary>
    private class sMushRoomNumber : sClear
    {
        private _eMushRoomNUMBER _mushNumber;
        private int _gauge;

        public sMushRoomNumber(_eMushRoomNUMBER mushNumber, int gauge)
        {
            _mushNumber = mushNumber;
            _gauge = gauge;
        }

        public override void _UISetting(UISprite sprite, UILabel label)
        {
            // Only this reward type assigns an atlas. The others set spriteName against whatever
            // atlas the sprite already has, so a sprite reused after showing a mushroom stays on
            // the character atlas.
            sprite.atlas = Resources.Load("Image/Atlas/CharacterAtlas", typeof(UIAtlas)) as UIAtlas;
            // The sprite name comes from the character info manager's record for this mushroom,
            // indexed by the enum's integer value, with 1 passed to _GetSpriteName.
            sprite.spriteName = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_mushNumber)._GetSpriteName(1);
            sprite.MakePixelPerfect();
            // Scale and position are applied after MakePixelPerfect, leaving a half-size icon at
            // local position (10, 5).
            sprite.transform.localScale = new Vector3(0.5f, 0.5f);
            sprite.transform.localPosition = new Vector3(10f, 5f);
            label.text = _gauge.ToString();
        }
    }

    /// <summary>
    /// Spore reward of a given grade; count defaults to 1 when omitted.
    /// </summary>
    private class sKindNumber : sClear
    {
        private cKind._eKindNumber _kinnumber;

        private int _count;

        public sKindNumber(cKind._eKindNumber kinnumber, int count = 1)
        {
            _kinnumber = kinnumber;
            _count = count;
        }

        public override void _UISetting(UISprite sprite, UILabel label)
        {
            // The label is the count followed by a grade suffix that begins with a space, so count
            // 3 with LowClass gives "3" plus the LowClass suffix. A grade not listed keeps the
            // sprite name and label it already had but is still resized below.
            switch (_kinnumber)
            {
                case cKind._eKindNumber.LowClass:
                    sprite.spriteName = "Farm_7";
                    label.text = string.Format("{0}{1}", _count.ToString(), " 하급포자");
                    break;
                case cKind._eKindNumber.MiddleClass:
                    sprite.spriteName = "Farm_8";
                    label.text = string.Format("{0}{1}", _count.ToString(), " 중급포자");
                    break;
                case cKind._eKindNumber.UpperClass:
                    sprite.spriteName = "Farm_9";
                    label.text = string.Format("{0}{1}", _count.ToString(), " 상급포자");
                    break;
                case cKind._eKindNumber.Special:
                    sprite.spriteName = "Farm_10";
                    label.text = string.Format("{0}{1}", _count.ToString(), " 최상급포자");
                    break;
            }
            // Scale is set back to one after sizing, unlike the gold, force, ruby and coupon
            // icons, which are shrunk.
            sprite.MakePixelPerfect();
            sprite.transform.localScale = Vector2.one;
        }
    }

    /// <summary>
    /// Gold reward: icon Money_1 at half scale, label is the plain amount, so sGold(3000) shows
    /// "3000".
    /// </summary>
    private class sGold : sClear
    {
        private int _gold;

        public sGold(int gold)
        {
            _gold = gold;
        }

        public override void _UISetting(UISprite sprite, UILabel label)
        {
            sprite.spriteName = "Money_1";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f);
            label.text = _gold.ToString();
        }
    }

    /// <summary>
    /// Force reward, drawn at 0.6 scale with the amount as label.
    /// </summary>
    private class sForce : sClear
    {
        private int _force;

        public sForce(int force)
        {
            _force = force;
        }

        public override void _UISetting(UISprite sprite, UILabel label)
        {
            sprite.spriteName = "Force";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.6f, 0.6f);
            label.text = _force.ToString();
        }
    }

    /// <summary>
    /// Ruby reward, drawn at 0.7 scale with the amount as label.
    /// </summary>
    private class sRuby : sClear
    {
        private int _ruby;

        public sRuby(int ruby)
        {
            _ruby = ruby;
        }

        public override void _UISetting(UISprite sprite, UILabel label)
        {
            sprite.spriteName = "Money_4";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.7f, 0.7f);
            label.text = _ruby.ToString();
        }
    }

    /// <summary>
    /// Coupon reward, drawn at half scale with the amount as label.
    /// </summary>
    private class sCoupon : sClear
    {
        private int _coupon;

        public sCoupon(int coupon)
        {
            _coupon = coupon;
        }

        public override void _UISetting(UISprite sprite, UILabel label)
        {
            sprite.spriteName = "CouPon";
            sprite.MakePixelPerfect();
            sprite.transform.localScale = new Vector3(0.5f, 0.5f);
            label.text = _coupon.ToString();
        }
    }

    /// <summary>
    /// One stage's rewards: _Clear returns the normal-clear reward and _ClearPerfect the
    /// perfect-clear one, both exactly as passed to the constructor with no null check.
    /// </summary>
    public class cClearDB
    {
        private sClear _sClear;

        private sClear _sPerfectClear;

        public cClearDB(sClear sClear, sClear sPerfectClear)
        {
            _sClear = sClear;
            _sPerfectClear = sPerfectClear;
        }

        public sClear _Clear()
        {
            return _sClear;
        }

        public sClear _ClearPerfect()
        {
            return _sPerfectClear;
        }
    }

    /// <summary>
    /// One list per chapter, indexed by stage minus one; the same lists are also reached through
    /// _dicList.
    /// </summary>
    private List<cClearDB> _clearstage_1;
    private List<cClearDB> _clearstage_2;
    private List<cClearDB> _clearstage_3;
    /// <summary>
    /// Maps a zero-based chapter index to its stage list; it is filled once by _DEBInitalization.
    /// </summary>
    private Dictionary<int, List<cClearDB>> _dicList = new Dictionary<int, List<cClearDB>>();
    /// <summary>
    /// Built in Awake so the table exists before any Start method queries it; running
    /// _DEBInitalization a second time would throw on the duplicate dictionary keys.
    /// </summary>
    private void Awake()
    {
        _DEBInitalization();
    }

    private void _DEBInitalization()
    {
        // Chapter 1, 30 stages. Normal rewards mostly rotate through a mushroom, 5 ruby, one low
        // spore, 3 force and 1 coupon. Stage 16 opens job Part1, and stage 30 gives one HeadCoin
        // mushroom, or 20 on a perfect clear.
        _clearstage_1 = new List<cClearDB>()
        {
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spiky,1), new sKindNumber(cKind._eKindNumber.LowClass,3)),
            new cClearDB(new sRuby(5), new sRuby(20)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sMushRoomNumber(_eMushRoomNUMBER.Spiky,5)),
            new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sCoupon(1), new sCoupon(3)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Pipe,1), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sRuby(5), new sMushRoomNumber(_eMushRoomNUMBER.Pipe,5)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sForce(3), new sMushRoomNumber(_eMushRoomNUMBER.Head,5)),
            new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.LowClass,3)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Coin,1), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sMushRoomNumber(_eMushRoomNUMBER.Coin,5)),
            new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),
            new cClearDB(new sJob(cJobManager._eJobNumber.Part1), new sRuby(20)),
            new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),
            new cClearDB(new sForce(3), new sCoupon(3)),
            new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Head,5), new sMushRoomNumber(_eMushRoomNUMBER.Pipe,5)),
            new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sMushRoomNumber(_eMushRoomNUMBER.Spiky,5)),
            new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning,1)),
            new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sRuby(20)),
            new cClearDB(new sForce(3), new sMushRoomNumber(_eMushRoomNUMBER.Coin,5)),
            new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin,1), new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin,20)),
        };

        // Chapter 2 uses 7 ruby and 4 force as its small rewards. Stage 16 opens job Part2, and
        // stage 30 gives Lightnings: 1 normally, 20 on a perfect clear.
        _clearstage_2 = new List<cClearDB>()
        {
            new cClearDB(new sRuby(7), new sKindNumber(cKind._eKindNumber.Special,1)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sForce(10)),
            new cClearDB(new sForce(4), new sRuby(10)),
            new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning,5)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spin,1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sRuby(7), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sForce(10)),
            new cClearDB(new sForce(4), new sMushRoomNumber(_eMushRoomNUMBER.Spin,10)),
            new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Wind,1), new sRuby(15)),
            new cClearDB(new sRuby(7), new sRuby(20)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sKindNumber(cKind._eKindNumber.MiddleClass,1)),
            new cClearDB(new sForce(4), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sCoupon(1), new sForce(10)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Cannon,1), new sMushRoomNumber(_eMushRoomNUMBER.Wind,10)),
            new cClearDB(new sJob(cJobManager._eJobNumber.Part2), new sCoupon(5)),
            new cClearDB(new sRuby(7), new sForce(15)),
            new cClearDB(new sForce(4), new sMushRoomNumber(_eMushRoomNUMBER.Cannon,10)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Bomb,1), new sRuby(20)),
            new cClearDB(new sRuby(7), new sForce(10)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sForce(4), new sRuby(20)),
            new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Bomb,10)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Poison,1), new sMushRoomNumber(_eMushRoomNUMBER.Poison,10)),
            new cClearDB(new sRuby(7), new sRuby(25)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sForce(10)),
            new cClearDB(new sForce(4), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sCoupon(1), new sForce(25)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,1), new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,20)),
        };

        // Chapter 3 uses 10 ruby and 5 force and adds gold perfect rewards of 3000, 4000 and 5000.
        // Stage 16 opens job Part3, and stage 30 gives WindSpiky: 1 or 10.
        _clearstage_3 = new List<cClearDB>()
        {
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Droplet,1), new sRuby(20)),
            new cClearDB(new sRuby(10), new sKindNumber(cKind._eKindNumber.Special,1)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass,1), new sMushRoomNumber(_eMushRoomNUMBER.Droplet,10)),
            new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sCoupon(1), new sForce(15)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Fan,1), new sMushRoomNumber(_eMushRoomNUMBER.Fan,10)),
            new cClearDB(new sRuby(10), new sRuby(25)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass,1), new sForce(15)),
            new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Bomb,15)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Boomerang,1), new sGold(3000)),
            new cClearDB(new sRuby(10), new sForce(5)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass,1), new sMushRoomNumber(_eMushRoomNUMBER.Lightnings,15)),
            new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.MiddleClass,2)),
            new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.MiddleClass,10)),
            new cClearDB(new sJob(cJobManager._eJobNumber.Part3), new sMushRoomNumber(_eMushRoomNUMBER.Boomerang,10)),
            new cClearDB(new sRuby(10), new sRuby(25)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass,1), new sForce(15)),
            new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.Special,1)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower,1), new sRuby(25)),
            new cClearDB(new sRuby(10), new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower,10)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass,1), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sForce(5), new sForce(20)),
            new cClearDB(new sCoupon(1), new sGold(4000)),
            new cClearDB(new sRuby(10), new sRuby(25)),
            new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass,1), new sForce(20)),
            new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass,1)),
            new cClearDB(new sCoupon(1), new sGold(5000)),
            new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky,1), new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky,10)),
        };

        // Keys are zero-based to match the chapter - 1 lookup in _GetPerfectDB.
        _dicList.Add(0, _clearstage_1);
        _dicList.Add(1, _clearstage_2);
        _dicList.Add(2, _clearstage_3);
    }

    /// <summary>
    /// Converts 1-based numbers to indexes: chapter 2, stage 16 reads _dicList[1][15], whose normal
    /// reward opens job Part2 and whose perfect reward is 5 coupons. A chapter outside 1 to 3
    /// throws KeyNotFoundException, and a stage outside 1 to 30 throws ArgumentOutOfRangeException.
    /// </summary>
    public cClearDB _GetPerfectDB(int chapter, int stage)
    {
        return _dicList[chapter - 1][stage - 1];
    }
}
