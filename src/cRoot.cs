/*
 * Keeps one persistent cRoot that holds the player's coin, ruby and force totals in memory and
 * mirrors each one to a PlayerPrefs string. On first launch it seeds the save keys, and it also
 * sets up rewarded video ads and builds the achievement list. Awake claims the static instance,
 * seeds and loads saved values, and creates the ad manager. Start then applies saved mute settings
 * and builds the achievements, so _DateInit runs after _inst is set. Ads work in two phases:
 * _ShowVideo pushes a cReward onto a stack, the rewarded event calls _Reawrd on the top entry, and
 * the closed event pops it, calls _Pop and requests the next video. Each cAchievementInfo stores
 * its progress under "<key>Level" and "<key>Count", pays rubies through _SetRuby and places notice
 * marks in the main scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Xml.Serialization;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

/// <summary>
/// Other scripts reach this object through _GetInst(), and the nested types here also call back
/// into it for currency and scene changes.
/// </summary>
public class cRoot : MonoBehaviour
{
    /// <summary>
    /// In-memory gold total, kept as a float and saved as text under the GoldKey name; _SetCoin is
    /// the path that keeps the memory value and the save in step.
    /// </summary>
    public float _totalCoin = 0;
    public int _totalRuby = 0;
    public int _totalForce = 0;
    /// <summary>
    /// Set by the first Awake, or lazily by _GetInst; a later duplicate never replaces it.
    /// </summary>
    private static cRoot _inst = null;
    /// <summary>
    /// Held in memory only; _SetLife and _GetLife never touch PlayerPrefs, so it resets on each
    /// launch.
    /// </summary>
    private int _life;
    public cBarInfomation _bar;
    [HideInInspector]
    public _eBarNUMBER _barnumber;
    public cBarInfoHandOver _handover;
    public string _stageName = string.Empty; 
    public AudioMixer _mixer;
    /// <summary>
    /// Written by cRewardBallGame and cRewardDefence just before they load scene index 1; the value
    /// survives the load because this object is not destroyed.
    /// </summary>
    public _eGameRule _loadScene;
    /// <summary>
    /// Together with _stage, the value a reloaded duplicate copies from the surviving instance
    /// before it destroys itself.
    /// </summary>
    public int _chapter = 0;
    public int _stage = 0;

    /// <summary>
    /// Filled by _DateInit with fourteen entries, in key order Ach_a through Ach_n.
    /// </summary>
    public List<cAchievementInfo> _listAch = new List<cAchievementInfo>();

    /// <summary>
    /// Created once in Awake by the surviving instance and exposed through _GetAbsManager.
    /// </summary>
    private cAbsManager _absmanager;

	// Use this for initialization
	void Awake () 
    {

        // A second cRoot (for example one placed in a reloaded scene) copies chapter and stage
        // from the surviving instance and then destroys itself; the first one stays the instance.
        if (_inst != null)
        {
            _chapter = _GetInst()._chapter;
            _stage = _GetInst()._stage;

            // Destroy takes effect at the end of the frame, so the return is what keeps this copy
            // from running the rest of Awake, such as building a second ad manager or re-reading
            // the save.
            GameObject.Destroy(gameObject);          
            return;
        }

        _inst = this;

        // Creating cAbsManager initializes Mobile Ads, subscribes to the rewarded video events and
        // requests the first ad, once for the one cRoot.
        _absmanager = new cAbsManager();
        
        // Keeping this object alive across scene loads preserves the in-memory totals and the ad
        // manager's event stack through the SceneManager.LoadScene calls below.
        GameObject.DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = 60;

        // PlayerPrefs.GetString returns an empty string for a missing key, so an empty value here
        // marks a first launch.
        string state = PlayerPrefs.GetString("First");

        // A single "{0}" format gives the same text as ToString, so each key is just the enum
        // member's name; the key built for farmkey joins two names with no separator.
        string lifekey = string.Format("{0}", _eDateKey.LifeKey.ToString());
        // The first stage's key is the literal "1_1", and battlekey resolves to "BattleDeck_0".
        string stagekey = string.Format("{0}", "1_1");
        string farmkey = string.Format("{0}{1}", _eDateKey.GaugeKey, _eMushRoomNUMBER.Head.ToString());
        string battlekey = string.Format("{0}{1}", "BattleDeck_", "0");
        string normalkey = string.Format("{0}", _eDateKey.NormalKey.ToString());
        string barusekey = string.Format("{0}", _eDateKey.BarUseKey.ToString());
        string goldkey = string.Format("{0}", _eDateKey.GoldKey);
        string rubykey = string.Format("{0}", _eDateKey.Rubykey);
        string forcekey = string.Format("{0}", _eDateKey.Forcekey);
        string couponkey = string.Format("{0}", _eDateKey.CouponKey);
        string farmkey2 = string.Format("{0}{1}", _eDateKey.Farm.ToString(), cFarm._FarmNumber.A.ToString());
        
   

        // Seeds every base key once: gold starts at "1000", farm A at "True" and stage 1_1 at the
        // StageOpen name, while the other keys start at "0".
        if (state == string.Empty)
        {
            PlayerPrefs.SetString(lifekey, 0.ToString());
            PlayerPrefs.SetString(stagekey, _eDateKey.StageOpen.ToString());
            PlayerPrefs.SetString(farmkey,  0.ToString());
            PlayerPrefs.SetString(battlekey, 0.ToString());
            PlayerPrefs.SetString(normalkey,  0.ToString());
            PlayerPrefs.SetString(barusekey, 0.ToString());
            PlayerPrefs.SetString(goldkey, "1000");
            PlayerPrefs.SetString(rubykey, 0.ToString());
            PlayerPrefs.SetString(forcekey, "0");
            PlayerPrefs.SetString(couponkey, "0");
            PlayerPrefs.SetString(farmkey2, "True");
            // "First" is written after the seed values, so any non-empty value skips this block on
            // later launches.
            PlayerPrefs.SetString("First", "true");        
        }

        // These reads see either the seed just written or the values saved by the setters below.
        string coins = PlayerPrefs.GetString(goldkey);
        string rubys = PlayerPrefs.GetString(rubykey);
        string forces = PlayerPrefs.GetString(forcekey);

        if (coins != string.Empty)
        {
            // The empty checks only skip parsing when a key is missing; text that is not a number
            // makes float.Parse or int.Parse throw, and the rest of Awake does not run.
            _totalCoin = float.Parse(coins);
        }
        if (rubys != string.Empty)
        {
            _totalRuby = int.Parse(rubys);
        }
        if (forces != string.Empty)
        {
            _totalForce = int.Parse(forces);
        }

        this._ListAddNotice();
   
	}
    /// <summary>
    /// Both mute checks only test whether the key holds any text, not what the text is, so even a
    /// stored "0" sets the group to -80 dB.
    /// </summary>
    void Start()
    {
        string soundkey = string.Empty;
        soundkey = string.Format("{0}", _eDateKey.BGMKey);
        string bgmstate = PlayerPrefs.GetString(soundkey);
        // "BGMVolume" and "EffectVolume" must be parameters exposed on _mixer for SetFloat to take
        // effect.
        if (bgmstate != string.Empty)
        {
            _mixer.SetFloat("BGMVolume", -80);
        }
        else if (soundkey == string.Empty)
        {
        }

        // The same variable is reused for the effect key, so the BGM key's text is no longer held
        // after this step.
        soundkey = string.Format("{0}", _eDateKey.EffectKey);
        string effectstate = PlayerPrefs.GetString(soundkey);
        if (effectstate != string.Empty)
        {
            _mixer.SetFloat("EffectVolume", -80);
        }
        else if (soundkey == string.Empty)
        {
        }


        // Built here rather than in Awake, so each entry's _Exclamation sees an instance set up by
        // this point; it still returns early when no cManagerMainScene exists.
        this._DateInit();
    }
    /// <summary>
    /// When _inst is null, the lookup searches the loaded scenes for an active cRoot, so the result
    /// is null when none exists.
    /// </summary>
    public static cRoot _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cRoot)) as cRoot;
        }

        return _inst;
    }

    /// <summary>
    /// Adds the signed amount, so a negative value spends: 1000 plus -250 gives 750, saved as
    /// "750". The money labels are refreshed only when a main-scene manager exists.
    /// </summary>
    public void _SetCoin( float coin )
    {
        _totalCoin += coin;
       
        PlayerPrefs.SetString(_eDateKey.GoldKey.ToString(), _totalCoin.ToString());

        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._MoneyInit();
        }
    }

    /// <summary>
    /// Same pattern as _SetCoin for rubies; cAchievementInfo._Gift pays its rewards through this
    /// method.
    /// </summary>
    public void _SetRuby(int ruby)
    {
        _totalRuby += ruby;

        PlayerPrefs.SetString(_eDateKey.Rubykey.ToString(), _totalRuby.ToString());

        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._MoneyInit();
        }
    }

    /// <summary>
    /// Same pattern as _SetCoin for force, saved under Forcekey.
    /// </summary>
    public void _SetForce(int force)
    {
        _totalForce += force;

        PlayerPrefs.SetString(_eDateKey.Forcekey.ToString(), _totalForce.ToString());

        if (cManagerMainScene._GetInst() != null)
        {
            cManagerMainScene._GetInst()._MoneyInit();
        }
    }

    /// <summary>
    /// A coupon count is kept only in PlayerPrefs, with no field: a stored "3" plus 2 saves "5",
    /// and a missing key saves the argument as it is.
    /// </summary>
    public void _SetCoupon (int coupon)
    {
        string couponkey = string.Format("{0}", _eDateKey.CouponKey);
        string getcoupon = PlayerPrefs.GetString(couponkey);
        if (getcoupon != string.Empty)
        {
            int total = int.Parse(getcoupon);
            total += coupon;

            PlayerPrefs.SetString(couponkey, total.ToString());            
        }
        else if (getcoupon == string.Empty || getcoupon == "0")
        {
            PlayerPrefs.SetString(couponkey, coupon.ToString());
        }
    }

    /// <summary>
    /// Counts how many times a given kind was obtained, under the key "&lt;Kind name&gt;&lt;kind
    /// number name&gt;". A missing key is first written as "0" and then read back, so the first
    /// call saves "1".
    /// </summary>
    public void _SetKind(cKind._eKindNumber number)
    {
        int count = 0;
        string key = string.Format("{0}{1}", _eDateKey.Kind, number.ToString());
        string state = PlayerPrefs.GetString(key);
        if (state == string.Empty)
        {
            count = 0;
            PlayerPrefs.SetString(key, count.ToString());
            state = PlayerPrefs.GetString(key);
        }

        count = int.Parse(state);
        count = count + 1 ;
        PlayerPrefs.SetString(key, count.ToString());
    }

    /// <summary>
    /// Increments a counter under the bare enum name, which is a different key from the
    /// "&lt;key&gt;Count" that cAchievementInfo reads. A missing key is saved as "1", and a stored
    /// "4" becomes "5".
    /// </summary>
    public void _SetAchievement(_eDateKey achnumber)
    {
        int count = 0;

        string ach = string.Format("{0}", achnumber);

      
        string totalach = PlayerPrefs.GetString(ach);
        if (totalach == string.Empty)
        {
            count++;
            PlayerPrefs.SetString(ach, count.ToString());
            totalach = PlayerPrefs.GetString(ach);

          
        }
        else
        {
            count = int.Parse(totalach);
            count++;
            PlayerPrefs.SetString(ach, count.ToString());
        }
    }

    /// <summary>
    /// Simple setter and getter for the in-memory life value.
    /// </summary>
    public void _SetLife( int life)
    {
        _life = life;
    }

    public int _GetLife()
    {
        return _life;
    }

    public void _ShowReword()
    {
    }

    /// <summary>
    /// Each entry loads its saved level and count in its constructor. Each has three gift tiers of
    /// (count needed for the tier, rubies paid, Play Games achievement), except the last entry,
    /// which has one tier.
    /// </summary>
    private void _DateInit()
    {

        //업적 : 뽑기
        cAchievementInfo pick = new cAchievementInfo(_eDateKey.Ach_a);
        pick._title = "뽑기";
        pick._state = "상점에서 무료 뽑기를 하세요.";
        pick._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_1");
        pick._listGift = new cAchievementInfo.cGift[3];
        // Thresholds are compared to the running _Count, not added up. Here the first tier is
        // reached at 50 and pays 25, the next needs 150, then 300, and _AddCount stops counting at
        // 50+150+300 = 500.
        pick._listGift[0] = new cAchievementInfo.cGift(50, 25, cGoogldPlayService._eGoogldAch.achievement_pick_out_50_times);
        pick._listGift[1] = new cAchievementInfo.cGift(150, 50, cGoogldPlayService._eGoogldAch.achievement_pick_out_100_times);
        pick._listGift[2] = new cAchievementInfo.cGift(300, 100, cGoogldPlayService._eGoogldAch.achievement_pick_out_200_times);

        _listAch.Add(pick);

        //업적 : 1등 뽑기
        cAchievementInfo pickone = new cAchievementInfo(_eDateKey.Ach_b);
        pickone._title = "1등 뽑기";
        pickone._state = "무료 뽑기에서 1등을 뽑아보세요.";
        pickone._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_2");
        pickone._listGift = new cAchievementInfo.cGift[3];
        pickone._listGift[0] = new cAchievementInfo.cGift(5, 50, cGoogldPlayService._eGoogldAch.achievement_pick_out_good_5_times);
        pickone._listGift[1] = new cAchievementInfo.cGift(15, 100, cGoogldPlayService._eGoogldAch.achievement_pick_out_good_10_times);
        pickone._listGift[2] = new cAchievementInfo.cGift(30, 200, cGoogldPlayService._eGoogldAch.achievement_pick_out_good_20_times);

        _listAch.Add(pickone);

        //업적 : 스테이지 클리어
        cAchievementInfo stage = new cAchievementInfo(_eDateKey.Ach_c);
        stage._title = "스테이지 클리어";
        stage._state = "스테이지를 클리어 하세요.";
        stage._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_3");
        stage._listGift = new cAchievementInfo.cGift[3];
        stage._listGift[0] = new cAchievementInfo.cGift(30, 25, cGoogldPlayService._eGoogldAch.achievement_clear_the_30_stage);
        stage._listGift[1] = new cAchievementInfo.cGift(60, 50, cGoogldPlayService._eGoogldAch.achievement_clear_the_60_stage);
        stage._listGift[2] = new cAchievementInfo.cGift(90, 100, cGoogldPlayService._eGoogldAch.achievement_clear_the_90_stage);

        _listAch.Add(stage);

        //업적 : 퍼펙트 클리어
        cAchievementInfo pefectstage = new cAchievementInfo(_eDateKey.Ach_d);
        pefectstage._title = "퍼펙트 클리어";
        pefectstage._state = "퍼펙트로 스테이지 클리어하세요.";
        pefectstage._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_4");
        pefectstage._listGift = new cAchievementInfo.cGift[3];
        pefectstage._listGift[0] = new cAchievementInfo.cGift(15, 25, cGoogldPlayService._eGoogldAch.achievement_perfect_stage_clear_15_times);
        pefectstage._listGift[1] = new cAchievementInfo.cGift(30, 50, cGoogldPlayService._eGoogldAch.achievement_perfect_stage_clear_30_times);
        pefectstage._listGift[2] = new cAchievementInfo.cGift(45, 100, cGoogldPlayService._eGoogldAch.achievement_perfect_stage_clear_45_times);

        _listAch.Add(pefectstage);

        //업적 : 폭탄 침공
        cAchievementInfo bomb = new cAchievementInfo(_eDateKey.Ach_e);
        bomb._title = "폭탄침공";
        bomb._state = "폭탄 침공 미니 게임을 플레이 하세요.";
        bomb._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_5");
        bomb._listGift = new cAchievementInfo.cGift[3];
        bomb._listGift[0] = new cAchievementInfo.cGift(10, 25, cGoogldPlayService._eGoogldAch.achievement_play_the_bomb_invasion_10_times);
        bomb._listGift[1] = new cAchievementInfo.cGift(20, 50, cGoogldPlayService._eGoogldAch.achievement_play_the_bomb_invasion_20_times);
        bomb._listGift[2] = new cAchievementInfo.cGift(50, 100, cGoogldPlayService._eGoogldAch.achievement_play_the_bomb_invasion_30_times);

        _listAch.Add(bomb);

        //업적 : 풍선 터트리기
        cAchievementInfo balloon = new cAchievementInfo(_eDateKey.Ach_f);
        balloon._title = "풍선 터트리기";
        balloon._state = "풍선 터트리기 미니 게임을 플레이 하세요.";
        balloon._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_6");
        balloon._listGift = new cAchievementInfo.cGift[3];
        balloon._listGift[0] = new cAchievementInfo.cGift(10, 25, cGoogldPlayService._eGoogldAch.achievement_play_the_balloon_game_10_times);
        balloon._listGift[1] = new cAchievementInfo.cGift(20, 50, cGoogldPlayService._eGoogldAch.achievement_play_the_balloon_game_20_times);
        balloon._listGift[2] = new cAchievementInfo.cGift(50, 100, cGoogldPlayService._eGoogldAch.achievement_play_the_balloon_game_30_times);

        _listAch.Add(balloon);


        //업적 : 폭탄 침공 3분 달성
        cAchievementInfo bomb3 = new cAchievementInfo(_eDateKey.Ach_g);
        bomb3._title = "폭탄침공 3분 달성";
        bomb3._state = "폭탄 침공을 3분 달성하세요.";
        bomb3._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_7");
        bomb3._listGift = new cAchievementInfo.cGift[3];
        bomb3._listGift[0] = new cAchievementInfo.cGift(5, 50, cGoogldPlayService._eGoogldAch.achievement_bomb_invasion_play_3_minutes_5_times);
        bomb3._listGift[1] = new cAchievementInfo.cGift(10, 100, cGoogldPlayService._eGoogldAch.achievement_bomb_invasion_play_3_minutes_10_times);
        bomb3._listGift[2] = new cAchievementInfo.cGift(25, 200, cGoogldPlayService._eGoogldAch.achievement_bomb_invasion_play_3_minutes_20_times);

        _listAch.Add(bomb3);

        //업적 : 풍선 터트리기 3분달성
        cAchievementInfo balloon3 = new cAchievementInfo(_eDateKey.Ach_h);
        balloon3._title = "풍선 터트리기 3분 달성";
        balloon3._state = "풍선 터트리기를 3분 달성하세요.";
        balloon3._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_8");
        balloon3._listGift = new cAchievementInfo.cGift[3];
        balloon3._listGift[0] = new cAchievementInfo.cGift(5, 50, cGoogldPlayService._eGoogldAch.achievement_balloon_game_play_3_minutes_5_times);
        balloon3._listGift[1] = new cAchievementInfo.cGift(10, 100, cGoogldPlayService._eGoogldAch.achievement_balloon_game_play_3_minutes_10_times);
        balloon3._listGift[2] = new cAchievementInfo.cGift(25, 200, cGoogldPlayService._eGoogldAch.achievement_balloon_game_play_3_minutes_20_times);

        _listAch.Add(balloon3);


        //업적 : 최고의 일꾼 : 아르바이트
        cAchievementInfo part = new cAchievementInfo(_eDateKey.Ach_i);
        part._title = "최고의 일꾼";
        part._state = "아르바이트를 완료하세요.";
        part._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_9");
        part._listGift = new cAchievementInfo.cGift[3];
        part._listGift[0] = new cAchievementInfo.cGift(10, 50, cGoogldPlayService._eGoogldAch.achievement_part_time_play_10_times);
        part._listGift[1] = new cAchievementInfo.cGift(20, 100, cGoogldPlayService._eGoogldAch.achievement_part_time_play_20_times);
        part._listGift[2] = new cAchievementInfo.cGift(50, 200, cGoogldPlayService._eGoogldAch.achievement_part_time_play_40_times);

        _listAch.Add(part);

        //업적 : 최강의 버섯
        cAchievementInfo mush = new cAchievementInfo(_eDateKey.Ach_j);
        mush._title = "최강의 버섯";
        mush._state = "버섯의 레벨을 높여보세요.";
        mush._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_10");
        mush._listGift = new cAchievementInfo.cGift[3];
        // Every tier needs a count of 1 because _Gift lowers this entry's count by one. A count of
        // 1 is claimed, drops to 0, and the next _AddCount brings it back to 1 for the next tier;
        // _AddCount caps it at 1+1+1 = 3.
        mush._listGift[0] = new cAchievementInfo.cGift(1, 50, cGoogldPlayService._eGoogldAch.achievement_highest_level_mushroom_3lv);
        mush._listGift[1] = new cAchievementInfo.cGift(1, 100, cGoogldPlayService._eGoogldAch.achievement_highest_level_mushroom_6lv);
        mush._listGift[2] = new cAchievementInfo.cGift(1, 200, cGoogldPlayService._eGoogldAch.achievement_highest_level_mushroom_9lv);

        _listAch.Add(mush);

        //업적 : 수집가
        cAchievementInfo col = new cAchievementInfo(_eDateKey.Ach_k);
        col._title = "수집가";
        col._state = "다양한 버섯을 모아보세요.";
        col._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_11");
        col._listGift = new cAchievementInfo.cGift[3];
        col._listGift[0] = new cAchievementInfo.cGift(5, 25, cGoogldPlayService._eGoogldAch.achievement_mushroom_5_collections);
        col._listGift[1] = new cAchievementInfo.cGift(10, 50, cGoogldPlayService._eGoogldAch.achievement_mushroom_10_collections);
        col._listGift[2] = new cAchievementInfo.cGift(15, 100, cGoogldPlayService._eGoogldAch.achievement_mushroom_15_collections);

        _listAch.Add(col);

        //업적 : 박테리아 연구가
        cAchievementInfo research = new cAchievementInfo(_eDateKey.Ach_l);
        research._title = "박테리아 전문가";
        research._state = "박테리아를 수집해보세요.";
        research._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_12");
        research._listGift = new cAchievementInfo.cGift[3];
        research._listGift[0] = new cAchievementInfo.cGift(10, 25, cGoogldPlayService._eGoogldAch.achievement_bacteria_research_10);
        research._listGift[1] = new cAchievementInfo.cGift(20, 50, cGoogldPlayService._eGoogldAch.achievement_bacteria_research_20);
        research._listGift[2] = new cAchievementInfo.cGift(30, 100, cGoogldPlayService._eGoogldAch.achievement_bacteria_research_30);

        _listAch.Add(research);

        //업적 : 버섯 농부
        cAchievementInfo grow = new cAchievementInfo(_eDateKey.Ach_m);
        grow._title = "버섯 농부";
        grow._state = "포자를 배양해보세요.";
        grow._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_13");
        grow._listGift = new cAchievementInfo.cGift[3];
        grow._listGift[0] = new cAchievementInfo.cGift(15, 25, cGoogldPlayService._eGoogldAch.achievement_grow_15_mushrooms);
        grow._listGift[1] = new cAchievementInfo.cGift(30, 50, cGoogldPlayService._eGoogldAch.achievement_grow_30_mushrooms);
        grow._listGift[2] = new cAchievementInfo.cGift(60, 100, cGoogldPlayService._eGoogldAch.achievement_grow_45_mushrooms);

        _listAch.Add(grow);

        //업적 : 숨겨진 업적
        cAchievementInfo secret = new cAchievementInfo(_eDateKey.Ach_n);
        secret._title = "숨겨진 업적";
        secret._state = "????????";
        secret._sprite = Resources.Load<Sprite>("0.MainScene/Achievement/Ach_14");
        // With one tier, _Gift stops paying once _Level reaches 1, and _Exclamation stops placing
        // marks after that.
        secret._listGift = new cAchievementInfo.cGift[1]; 
        secret._listGift[0] = new cAchievementInfo.cGift(10, 100, cGoogldPlayService._eGoogldAch.achievement_1);

        _listAch.Add(secret);

        // Runs the notice check for every entry at startup, so tiers already reached before this
        // launch get their marks without a new _AddCount.
        for( int i = 0; i< _listAch.Count; i++ )
        {
            _listAch[i]._Exclamation();
        }
    }

    public cAbsManager  _GetAbsManager()
    {
        return _absmanager;
    }

    private void _ListAddNotice()
    {
    }

    /// <summary>
    /// Wraps the single shared RewardBasedVideoAd; cRoot builds one in Awake, and callers reach it
    /// through _GetAbsManager.
    /// </summary>
    public class cAbsManager
    {
        private RewardBasedVideoAd _reward;
        private string _androidKey = "ca-app-pub-0000000000000000~0000000000";
        private string _ioskey = "ca-app-pub-0000000000000000~0000000000";
        private string _AndroidAbsRewordKey = "ca-app-pub-0000000000000000/0000000000";

        /// <summary>
        /// Holds the rewards for videos that have been shown. _ShowVideo pushes only when a video
        /// is loaded and about to show, so the closed handler pops the entry that belongs to that
        /// video.
        /// </summary>
        public Stack<cReward> _listevent;
        
        public cAbsManager()
        {
            _listevent = new Stack<cReward>();

            // Initializes Mobile Ads with the Android app id string before the shared rewarded
            // instance is used.
            MobileAds.Initialize(_androidKey);
            _reward = RewardBasedVideoAd.Instance;
            // These handlers are attached to the shared RewardBasedVideoAd.Instance; only the one
            // cRoot builds a cAbsManager, so they are attached once.
            _reward.OnAdRewarded += this.HandleRewardBasedVideoReward;
            _reward.OnAdClosed += this.HandleRewardBasedVideoClosed;

            this.RequestRewardBasedVideo();
        }

        public RewardBasedVideoAd _GetVideo()
        {
            return _reward;
        }

        /// <summary>
        /// Loads the next video into the shared instance under the rewarded ad unit string. This
        /// runs at construction, after every close, and when a show is attempted with nothing
        /// loaded.
        /// </summary>
        public void RequestRewardBasedVideo()
        {
            AdRequest request = new AdRequest.Builder()
                       .AddTestDevice("TEST_DEVICE_ID")
                       .Build();

            _reward.LoadAd(request, _AndroidAbsRewordKey);
        }

        /// <summary>
        /// Queues the reward before Show, so its events find it, and shows the loaded video; with
        /// none loaded it only requests one, and the player must press again.
        /// </summary>
        public void _ShowVideo(cReward reward)
        {
            if (_reward.IsLoaded())
            {
                _listevent.Push(reward);
                _reward.Show();
            }
            else
            {
                this.RequestRewardBasedVideo();
            }
        }

        /// <summary>
        /// Pops before calling _Pop, so the stack is clear even if _Pop loads a scene; with an
        /// empty stack the pop step is skipped.
        /// </summary>
        public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
        {


            if (_listevent.Count >= 1)
            {
                _listevent.Pop()._Pop();
            }

            // Requests a replacement at once, so a later _ShowVideo is more likely to find a
            // loaded video.
            this.RequestRewardBasedVideo();
        }
        
        /// <summary>
        /// Uses Peek rather than Pop so the same entry stays on the stack for the closed handler. A
        /// reward therefore marks the entry, and the close then acts on it.
        /// </summary>
        public void HandleRewardBasedVideoReward(object sender, EventArgs args)
        {
            if (_listevent.Count >= 1)
            {
                _listevent.Peek()._Reawrd();
            }
        }

        

        /// <summary>
        /// Two-phase contract: _Reawrd records or grants the reward when the ad reports it, and
        /// _Pop acts once the video is closed. Subclasses keep a flag, so a close with no reward
        /// event takes the no-reward path.
        /// </summary>
        public abstract class cReward
        {

            public abstract void _Reawrd();
            public abstract void _Pop();
        }

        /// <summary>
        /// Grants 10 rubies per watched video.
        /// </summary>
        public class cRewardRuby : cReward
        {
            private bool _ispopup;

            public override void _Reawrd()
            {

                string rubykey = string.Format("{0}", _eDateKey.Rubykey);
                // Changes the total directly and saves it, so the main-scene labels are not
                // refreshed until _Pop sets them.
                cRoot._GetInst()._totalRuby += 10;
                PlayerPrefs.SetString(rubykey, cRoot._GetInst()._totalRuby.ToString());
                _ispopup = true;
            }
            /// <summary>
            /// Needs cManagerMainScene._GetInst() to return an instance, because it uses it with no
            /// null check. The flag is cleared so the same object can be pushed again.
            /// </summary>
            public override void _Pop()
            {
                if ( _ispopup )
                {
                    cManagerMainScene._GetInst()._shopManager._PopupRewardRuby();
                }

                cManagerMainScene._GetInst()._LabelRuby.text = cRoot._GetInst()._totalRuby.ToString();
                cManagerMainScene._GetInst()._UpDateLabel();
                _ispopup = false;
            }
        }

        /// <summary>
        /// The caller must set _pickManager before showing the video; here the reward step does all
        /// the work and _Pop does nothing.
        /// </summary>
        public class cRewardPick : cReward
        {
            public cPickManager _pickManager;
            public override void _Reawrd()
            {
                string pickkey = _eDateKey.PickCount.ToString();
                PlayerPrefs.SetString(pickkey, "1");
                _pickManager._SettingReward();
                _pickManager._RewordActive();
            }
            public override void _Pop()
            {

            }
        }

        /// <summary>
        /// After the video, either continues the current game or takes the no-continue path, chosen
        /// by whether the reward event fired.
        /// </summary>
        public class cRewardContinue : cReward
        {
            private bool _isreawrd = false;

            public override void _Reawrd()
            {
                _isreawrd = true;
            }
            public override void _Pop()
            {
                if (_isreawrd)
                {
                    cMainGame._GetInst()._Continue();
                }
                else
                {
                    cMainGame._GetInst()._ContinueNOT();
                }

                _isreawrd = false;
            }
        }

        /// <summary>
        /// Rewarded only through a scene switch: the game rule is written to cRoot first, then
        /// build index 1 is loaded, and closing without a reward changes nothing.
        /// </summary>
        public class cRewardBallGame : cReward
        {
            private bool _isreawrd = false;

            public override void _Reawrd()
            {
                _isreawrd = true;
            }
            public override void _Pop()
            {
                
                if (_isreawrd)
                {
                    cRoot._GetInst()._loadScene = _eGameRule.BallGame;
                    // cRewardDefence follows the same order with the Defence rule.
                    SceneManager.LoadScene(1);
                }

                _isreawrd = false;
            }
        }

        public class cRewardDefence : cReward
        {
            private bool _isreawrd = false;

            public override void _Reawrd()
            {
                _isreawrd = true;
            }
            public override void _Pop()
            {

                if (_isreawrd)
                {
                    cRoot._GetInst()._loadScene = _eGameRule.Defence;
                    SceneManager.LoadScene(1);
                }

                _isreawrd = false;
            }
        }
    }

    /// <summary>
    /// One achievement's progress. _Count rises through _AddCount, _Gift claims the tier at index
    /// _Level, and both values are saved under "&lt;key&gt;Count" and "&lt;key&gt;Level".
    /// </summary>
    public class cAchievementInfo
    {
        public string _title = string.Empty;
        public string _state = string.Empty;

        public Sprite _sprite;

        public cGift[] _listGift;

        public _eDateKey _number;
        /// <summary>
        /// Index of the next unclaimed tier, from 0 up to _listGift.Length; at that length every
        /// tier has been claimed.
        /// </summary>
        public int _Level;
        /// <summary>
        /// Running progress that the current tier's _MaxCount is compared against.
        /// </summary>
        public int _Count;

        /// <summary>
        /// Loads level and count from PlayerPrefs, writing "0" for either one that is missing, so a
        /// new entry starts at level 0 with a count of 0.
        /// </summary>
        public cAchievementInfo(_eDateKey key)
        {
           _number = key;
            this._DBInitLevel();
            this._DBInitCount();
        }

        /// <summary>
        /// Payment depends only on the level bound here, not on _Count. Example for Ach_c at level
        /// 0: unlock the 30-stage achievement, add 25 rubies, then save level 1, so the next tier
        /// needs a count of 60.
        /// </summary>
        public void _Gift()
        {
            if (_Level >= 3 || _Level >= _listGift.Length)
            {
                return;
            }

            //카운트 초기화
            string count = string.Format("{0}{1}", _number, "Count");
            // Only Ach_j lowers its count by one; the count is then saved, so a restart reads the
            // lowered one.
            if (_number == _eDateKey.Ach_j)
                _Count--;


            PlayerPrefs.SetString(count, _Count.ToString());


            // The chain picks the same element as _listGift[_Level] for levels 0 to 2, and the
            // guard above keeps _Level within those values.
            if (_Level == 2)
            {
                cGoogldPlayService.Instance._UnlockAchievement(_listGift[2]._each);
            }
            else if (_Level == 1)
            {
                cGoogldPlayService.Instance._UnlockAchievement(_listGift[1]._each);
            }
            else if (_Level == 0)
            {
                cGoogldPlayService.Instance._UnlockAchievement(_listGift[0]._each);
            }
            // The ruby payment goes through _SetRuby, so it is saved and the main-scene money
            // labels refresh when that scene is present.
            cRoot._GetInst()._SetRuby(_listGift[_Level]._GiftCount);

            string lv = string.Format("{0}{1}", _number, "Level");
            _Level++;

            PlayerPrefs.SetString(lv, _Level.ToString());

        
        }

        /// <summary>
        /// The level is parsed with int.Parse, so a non-numeric stored value throws here and in
        /// _DBInitCount.
        /// </summary>
        private void _DBInitLevel()
        {
            string level = string.Format("{0}{1}",_number, "Level" );
            string state = PlayerPrefs.GetString(level);
            if (state == string.Empty)
            {
                PlayerPrefs.SetString(level, "0");
                _Level = 0;
            }
            else
            {
                _Level = int.Parse(state);
            }
        }

        private void _DBInitCount()
        {
            string count = string.Format("{0}{1}", _number, "Count");

            string state = PlayerPrefs.GetString(count);
            if (state == string.Empty)
            {
                PlayerPrefs.SetString(count, "0");
                _Count = 0;
            }
            else
            {
                _Count = int.Parse(state);
            }
        }

        /// <summary>
        /// The cap is the sum of all tier thresholds, so counting stops once the last tier's value
        /// could be passed; for example 10+20+30 = 60 for Ach_l.
        /// </summary>
        public void _AddCount()
        {
           int maxcount = 0;

           for( int i = 0; i < _listGift.Length; i++ )
           {
               maxcount += _listGift[i]._MaxCount;
           }

           // At or above the cap the method returns without saving or placing a mark.
           if (_Count >= maxcount)
               return;


            _Count++;
            string count = string.Format("{0}{1}", _number, "Count");
            PlayerPrefs.SetString(count, _Count.ToString());

            this._Exclamation();
        }

        /// <summary>
        /// Places a notice mark on the achievement object and another on the home button once the
        /// current tier's threshold is reached.
        /// </summary>
        public void _Exclamation()
        {
            if (cManagerMainScene._GetInst() == null)
                return;
            if (cManagerMainScene._GetInst()._IsExclamation(_eScenePlace.Achievement))
                return;
            // Returns once every tier is claimed, which also keeps _listGift[_Level] below in
            // range.
            if (_Level >= _listGift.Length)
                return;


            // Example: Ach_e at level 1 places marks once _Count is at least 20.
            if (_Count >= _listGift[_Level]._MaxCount)
            {
                cManagerMainScene.cExclamation achieve = new cManagerMainScene.cExclamation();
                achieve._place = _eScenePlace.Achievement;
                achieve._GetObj().transform.parent = (cManagerMainScene._GetInst()._objAchievement.transform);
                achieve._GetObj().transform.localScale = new Vector3(50, 50, (float)1);
                Vector3 temp = Vector3.zero;
                // One third of the sprite's size, with x negated, puts the mark to the left of
                // center and above it: a size of (90,60) gives (-30,20,0).
                temp = cManagerMainScene._GetInst()._objAchievement.GetComponent<UI2DSprite>().localSize / 9 * 3;
                temp.x *= -1;
                achieve._GetObj().transform.localPosition = temp;
                cManagerMainScene._GetInst()._AddExclamation(achieve);


                //홈버튼용
                cManagerMainScene.cExclamation home = new cManagerMainScene.cExclamation();
                // The home button mark is built the same way, but is sized from the button's
                // _onObj sprite and parented to the button itself.
                home._place = _eScenePlace.Home;
                home._GetObj().transform.parent = cManagerMainScene._GetInst()._BottomButtonList[BUTTON_CHANGE_NUMBER.Home].transform;
                home._GetObj().transform.localScale = new Vector3(50, 50, (float)1);
                Vector3 tempHome = Vector3.zero;
                tempHome = cManagerMainScene._GetInst()._BottomButtonList[BUTTON_CHANGE_NUMBER.Home]._onObj.GetComponent<UISprite>().localSize / 9 * 3;
                tempHome.x *= -1;
                home._GetObj().transform.localPosition = tempHome;
                cManagerMainScene._GetInst()._AddExclamation(home);
            }
        }

        /// <summary>
        /// One tier: the count needed to reach it, the rubies it pays and the Play Games
        /// achievement it unlocks.
        /// </summary>
        public class cGift
        {
            public int _MaxCount;
            public int _GiftCount;
            public cGoogldPlayService._eGoogldAch _each;

            public cGift(int MaxCount, int GiftCount, cGoogldPlayService._eGoogldAch each)
            {
               _MaxCount = MaxCount;
               _GiftCount =GiftCount;
               _each = each;
               

            }
        }
    }

    /// <summary>
    /// Empty base type shared by the notice classes below.
    /// </summary>
    public class cNotice
    {
        
    }

    /// <summary>
    /// Keeps a comma-separated list of bacteria numbers under the Notice_Barteria key and places a
    /// mark on each listed bacteria's object in the main scene.
    /// </summary>
    public class cBartariaNotice : cNotice
    {
        private List<string> _listnotice = new List<string>();

        private List<GameObject> _listobj = new List<GameObject>();

        private string key = _eDateKey.Notice_Barteria.ToString();
        /// <summary>
        /// Does nothing when the key is empty; otherwise it rebuilds _listnotice from the saved
        /// text and creates one mark object per entry.
        /// </summary>
        public void _Init()
        {
            if (PlayerPrefs.GetString(key) != string.Empty)
            {
                
                _listnotice.Clear();
                string[] kind = PlayerPrefs.GetString(key).Split(',');
                for (int i = 0; i < kind.Length; i++)
                {
                    _listnotice.Add(kind[i]);

                    GameObject star = Instantiate(Resources.Load("Exclamation_mark_effect/Exclamation_mark_effect_Obj_1")) as GameObject;
                    int number = int.Parse(kind[i]);
                   

                    // Each saved number indexes _infolist, whose _childindex selects the child of
                    // _barterias that the mark is parented to; a non-numeric entry makes int.Parse
                    // throw.
                    star.transform.parent = (cManagerMainScene._GetInst()._barteriamanager._barterias.GetChild(cManagerMainScene._GetInst()._barteriamanager._infolist[number]._childindex));

                    star.transform.localPosition = new Vector2(-70, 70);
                    star.transform.localScale = new Vector2(75, 75);
                    _listobj.Add(star);
                }
            }
        }

        /// <summary>
        /// Appends the number and rewrites the whole list, so a saved "2" plus 5 becomes "2,5"; no
        /// mark is created here until _Init runs again.
        /// </summary>
        public void _AddList(eBarteriaNUMBER number)
        {
            _listnotice.Add(((int)number).ToString());

            PlayerPrefs.SetString(key, string.Join(",", _listnotice.ToArray()));
        }
    }

    


    
}
