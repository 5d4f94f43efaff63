/*
 * Shows and grants the stage-clear rewards each time this component is enabled. Awake builds three
 * reward tables of 30 entries each, one per chapter. Each entry pairs a normal-clear reward with a
 * perfect-clear reward, and each reward is an sClear subclass that can draw itself into a
 * cClearObject slot, grant itself, or draw itself as not obtained. OnEnable finds the entry for
 * cRoot's chapter and stage and reads the stage's saved state from PlayerPrefs to decide which
 * rewards are still owed. It then pays the gold and saves the upgraded state. If the next stage
 * has no saved state yet, it opens that stage and moves cRoot to it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward tables and the gold total belong to this instance. The cRoot and cMainGame singletons
/// supply the chapter, the stage and both life values, and they hold the coin, ruby, force and
/// coupon totals that the rewards change.
/// </summary>
public class cGameClear : MonoBehaviour
{
    /// <summary>
    /// Gold total for this clear. It is only ever added to and never reset, so a second OnEnable
    /// on the same instance starts from the previous total.
    /// </summary>
    private float                           _cleargold;

	/// <summary>
	/// Chapter 1 rewards, 30 entries; entry i belongs to stage i+1.
	/// </summary>
	private List<cClearDB>	_clearstage_1;
	/// <summary>
	/// Chapter 2 rewards, same layout as the chapter 1 list.
	/// </summary>
	private List<cClearDB>	_clearstage_2;

	/// <summary>
	/// Chapter 3 rewards, same layout.
	/// </summary>
	private List<cClearDB>	_clearstage_3;

	/// <summary>
	/// Keyed by chapter minus one (0 to 2) and filled once by _DEBInitalization. Any other chapter
	/// makes the OnEnable lookup throw KeyNotFoundException, and a stage outside 1 to 30 makes the
	/// list index throw.
	/// </summary>
	private Dictionary<int, List<cClearDB>>	_dicList = new Dictionary<int, List<cClearDB>>();

	/// <summary>
	/// Needs at least three slots: index 0 shows the gold total, 1 the normal-clear reward and 2
	/// the perfect-clear reward.
	/// </summary>
	public List<cClearObject>	_listclearObj;
	/// <summary>
	/// Switched on at the start of every OnEnable and never switched off here.
	/// </summary>
	public GameObject			_BackGround;

	/// <summary>
	/// One table entry: the reward for any clear plus the extra reward that only a perfect clear
	/// earns. Both are set in the constructor and only read afterwards.
	/// </summary>
	private class cClearDB
	{
		private sClear _sClear;
		private sClear _sPerfectClear;

		public	cClearDB(sClear sClear, sClear sPerfectClear)
		{
			_sClear = sClear;
			_sPerfectClear = sPerfectClear;
		}
		public	sClear _Clear()
		{
			return _sClear;
		}
		public	sClear _ClearPerfect()
		{
			return _sPerfectClear;
		}
	}

	/// <summary>
	/// Each reward type implements three steps on a slot: _UISetting draws the icon and amount,
	/// _Complate grants the reward to the player's data, and _FailedComplate redraws the slot as
	/// not obtained. OnEnable always calls _UISetting first, then at most one of the other two.
	/// </summary>
	private abstract class sClear
	{
		public	abstract void	_UISetting(cClearObject obj);
		public	abstract void	_Complate(cClearObject obj);
		public	abstract void	_FailedComplate(cClearObject obj);
	}

	/// <summary>
	/// Job unlock reward; in the tables it only appears as a normal-clear reward.
	/// </summary>
	private class	sJob : sClear
	{
		private	cJobManager._eJobNumber	_jobnumber;

		public	sJob(cJobManager._eJobNumber jobnumber)
		{
			_jobnumber = jobnumber;
		}

		override public	void	_UISetting(cClearObject obj)
		{
			string key = string.Format("{0}{1}{2}", _eDateKey.Job.ToString(), _jobnumber.ToString(), "Open");

			// Removes the slot's atlas sprite component so that a UI2DSprite loaded from Resources
			// can take its place. Unity defers the actual destruction to the end of the frame, so
			// obj._icon can still be reached for the rest of this method.
			Destroy(obj._icon);

			// Each case picks its own icon, label and scale. Only Part1 to Part3 are handled, and
			// the depth assignment after the switch depends on one of these cases having added the
			// UI2DSprite.
			switch(_jobnumber)
			{
				case	cJobManager._eJobNumber.Part1:
					obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_1_Icon");
					obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
					obj._icon.transform.localScale = new Vector2(2.0f, 2.0f);
					obj._labelCount.text = "빵집 오픈";
					break;
				case	cJobManager._eJobNumber.Part2:
					obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_2_Icon");
					obj._labelCount.text = "대장간 오픈";
					obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
					obj._icon.transform.localScale = new Vector2(1.5f, 1.5f);
					break;
				case	cJobManager._eJobNumber.Part3:
					obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_4_Icon");
					obj._labelCount.text = "커피집 오픈";
					obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
					obj._icon.transform.localScale = new Vector2(1.25f, 1.25f);
					break;
			}
			obj._icon.gameObject.GetComponent<UI2DSprite>().depth = 4;
		}

		/// <summary>
		/// Records the unlock in PlayerPrefs under the Job key name plus the job number plus Open,
		/// e.g. JobPart2Open, then flags cCharacterInfoManager that a new job is available.
		/// </summary>
		public	override void	_Complate(cClearObject obj)
		{
			string key = string.Format("{0}{1}{2}", _eDateKey.Job.ToString(), _jobnumber.ToString(), "Open");

			PlayerPrefs.SetString(key, "true");
			cCharacterInfoManager._GetInst()._isNewJob = true;
		}
		/// <summary>
		/// Greys the icon to RGB 120 and shows the not-obtained label. Every reward type uses this
		/// same look.
		/// </summary>
		public	override void	_FailedComplate(cClearObject obj)
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32(120, 120, 120, 255);
		}
	}
	
	/// <summary>
	/// Mushroom gauge reward. The enum's integer value selects the mushroom info in
	/// cCharacterInfoManager, and _gauge is both the amount shown and the amount passed on.
	/// </summary>
	private class	sMushRoomNumber : sClear
	{
		private	_eMushRoomNUMBER	_mushNumber;
		private	int					_gauge;

		public	sMushRoomNumber(_eMushRoomNUMBER mushNumber, int gauge)
		{
			_mushNumber = mushNumber;
			_gauge = gauge;
		}

		override public	void	_UISetting(cClearObject obj)
		{
			// Switches the slot to the character atlas so it can show the mushroom's own sprite,
			// taken as sprite 1 from its info.
			obj._icon.atlas = Resources.Load("Image/Atlas/CharacterAtlas", typeof(UIAtlas)) as UIAtlas;
			obj._icon.spriteName = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_mushNumber)._GetSpriteName(1);
			// NGUI color tags make the plus sign and the amount yellow and the name white. For
			// example, Spiky with gauge 5 shows +5 followed by the name that NameSetting returns
			// for Spiky.
			obj._labelCount.text = string.Format("{0}{1}{2}{3}{4}{5}", 
					"[FFE300FF]","+","[FFE300FF]", _gauge.ToString(),"[FFFFFFFF]", NameSetting());
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = new Vector3(1.25f, 1.25f);
			obj._icon.transform.localPosition = new Vector3(0, 15);
		}
		/// <summary>
		/// Maps each listed mushroom to its display name. Any other value gives an empty name, so
		/// the label then shows only the amount.
		/// </summary>
		private	string	NameSetting()
		{
			switch(_mushNumber)
			{
				case	_eMushRoomNUMBER.Head:
					return "솔방울 버섯";
				case	_eMushRoomNUMBER.Pipe:
					return "파이프 버섯";
				case	_eMushRoomNUMBER.Wind:
					return "토네이도 버섯";
				case	_eMushRoomNUMBER.Spin:
					return "프로펠러 버섯";
				case	_eMushRoomNUMBER.Sticky:
					return "끈끈이 버섯";
				case	_eMushRoomNUMBER.Bomb:
					return "폭탄 버섯";
				case	_eMushRoomNUMBER.Spiky:
					return "가시 버섯";
				case	_eMushRoomNUMBER.Droplet:
					return "물방울 버섯";
				case	_eMushRoomNUMBER.Lightning:
					return "전기 버섯";
				case	_eMushRoomNUMBER.Cannon:
					return "캐논 버섯";
				case	_eMushRoomNUMBER.Fan:
					return "선풍기 버섯";
				case	_eMushRoomNUMBER.Coin:
					return "코인 버섯";
				case	_eMushRoomNUMBER.HeadCoin:
					return "화약 버섯";
				case	_eMushRoomNUMBER.WindSpiky:
					return "큰가시 버섯";
				case	_eMushRoomNUMBER.Lightnings:
					return "코일 버섯";
				case	_eMushRoomNUMBER.Poison:
					return "독침 버섯";
				case	_eMushRoomNUMBER.Flamethrower:
					return "불꽃 버섯";
				case	_eMushRoomNUMBER.Boomerang:
					return "부메랑 버섯";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Hands the amount to the mushroom info's _SetGauge, which decides whether it adds or
		/// replaces.
		/// </summary>
		public	override void	_Complate(cClearObject obj)
		{
			cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_mushNumber)._SetGauge(_gauge);
		}
		public	override void	_FailedComplate(cClearObject obj)
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32(120, 120, 120, 255);
		}
	}

	/// <summary>
	/// Spore reward of a given class. The count defaults to 1, so table entries written with only
	/// the class grant one.
	/// </summary>
	private class	sKindNumber : sClear
	{
		private	cKind._eKindNumber	_kinnumber;
		private	int					_count;

		public	sKindNumber(cKind._eKindNumber kinnumber, int count = 1)
		{
			_kinnumber = kinnumber;
			_count = count;
		}

		override public	void		_UISetting(cClearObject obj)
		{
			// Each class maps to its own Farm sprite and label suffix. Any other value leaves the
			// sprite and text as they were, but the icon is still resized below.
			switch(_kinnumber)
			{
				case	cKind._eKindNumber.LowClass:
					obj._icon.spriteName = "Farm_7";
					obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", " 하급포자");
					break;
				case	cKind._eKindNumber.MiddleClass:
					obj._icon.spriteName = "Farm_8";
					obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", " 중급포자");
					break;
				case	cKind._eKindNumber.UpperClass:
					obj._icon.spriteName = "Farm_9";
					obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", " 상급포자");
					break;
				case	cKind._eKindNumber.Special:
					obj._icon.spriteName = "Farm_10";
					obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _count.ToString(), "[FFFFFFFF]", " 최상급포자");
					break;
			}
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = new Vector3(2f, 2f);
		}
		/// <summary>
		/// Adds _count to the number saved under the Kind key name plus the class name; e.g. a
		/// saved "4" with _count 3 becomes "7". If nothing is saved under that key, the string is
		/// empty and nothing is written, so the reward only adds to an existing count. A
		/// non-numeric saved value makes int.Parse throw.
		/// </summary>
		public	override void	_Complate(cClearObject obj)
		{
			string	key = string.Format("{0}{1}", _eDateKey.Kind, _kinnumber.ToString());
			string data = PlayerPrefs.GetString(key);
			int count = 0;

			if (data != string.Empty)
			{
				count = int.Parse(data);
				count += _count;
				PlayerPrefs.SetString(key, count.ToString());
			}
		}
		public	override void	_FailedComplate(cClearObject obj)
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32(120, 120, 120, 255);
		}
	}

	/// <summary>
	/// Gold reward paid through cRoot._SetCoin. Unlike the other types, its _UISetting leaves the
	/// icon scale as it was.
	/// </summary>
	private	class	sGold : sClear
	{
		private	int _gold;
		
		public	sGold(int gold)
		{
			_gold = gold;
		}

		override public	void	_UISetting(cClearObject obj)
		{
			obj._icon.spriteName = "Money_1";
			obj._icon.MakePixelPerfect();
			obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _gold.ToString(), "[FFFFFFFF]", " 골드");
		}

		public	override void	_Complate(cClearObject obj)
		{
			cRoot._GetInst()._SetCoin(_gold);
		}
		public	override void	_FailedComplate(cClearObject obj)
		{
			obj._icon.color = new Color32(120, 120, 120, 255);
			obj._labelCount.text = "미획득";
		}
	}

	/// <summary>
	/// Force reward passed to cRoot._SetForce.
	/// </summary>
	private	class	sForce : sClear
	{
		private	int _force;
		
		public	sForce(int force)
		{
			_force = force;
		}

		override public	void	_UISetting(cClearObject obj)
		{
			obj._icon.spriteName = "Force";
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = new Vector3(1.25f, 1.25f);
			obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _force.ToString(), "[FFFFFFFF]", " 강화석");
		}

		public	override void	_Complate(cClearObject obj)
		{
			cRoot._GetInst()._SetForce(_force);
		}
		public	override void	_FailedComplate(cClearObject obj)
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32(120, 120, 120, 255);
		}
	}

	/// <summary>
	/// Ruby reward passed to cRoot._SetRuby.
	/// </summary>
	private	class	sRuby : sClear
	{
		private	int _ruby;

		public	sRuby(int ruby)
		{
			_ruby = ruby;
		}

		override public	void	_UISetting(cClearObject obj)
		{
			obj._icon.spriteName = "Money_4";
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = new Vector3(1.25f, 1.25f);
			obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _ruby.ToString(), "[FFFFFFFF]", " 루비");
		}

		public	override void	_Complate(cClearObject obj)
		{
			cRoot._GetInst()._SetRuby(_ruby);
		}
		public	override void	_FailedComplate(cClearObject obj)
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32(120, 120, 120, 255);
		}
	}

	/// <summary>
	/// Coupon reward passed to cRoot._SetCoupon.
	/// </summary>
	private	class	sCoupon : sClear
	{
		private	int _coupon;

		public	sCoupon(int coupon)
		{
			_coupon = coupon;
		}

		override public	void	_UISetting(cClearObject obj)
		{
			obj._icon.spriteName = "CouPon";
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = Vector2.one;
			obj._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _coupon.ToString(), "[FFFFFFFF]", " 쿠폰");
		}

		public	override void	_Complate(cClearObject obj)
		{
			cRoot._GetInst()._SetCoupon(_coupon);
		}
		public	override void	_FailedComplate(cClearObject obj)
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32(120, 120, 120, 255);
		}
	}


	/// <summary>
	/// The tables must exist before OnEnable reads them, and Unity calls Awake before the first
	/// OnEnable.
	/// </summary>
	void	Awake()
	{
		_DEBInitalization();
	}


	/// <summary>
	/// The stage's saved PlayerPrefs string, keyed by cRoot._stageName, selects what is granted.
	/// Empty or StageOpen is a first clear, StageClear means only the perfect reward can still be
	/// earned, and StagePerfectClear means only the kill gold is paid.
	/// </summary>
	void    OnEnable()
	{
		cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot(cMainGame._GetInst()._ManagerSound._GameClear);
		_BackGround.SetActive(true);

		/* 클리어 보상 추가 */

		_dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._Clear()._UISetting(_listclearObj[1]);
		// Both reward slots are drawn before the saved state is checked, so their icons appear
		// even when they are then greyed out as already taken.
		_dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._UISetting(_listclearObj[2]);

		string key = string.Format("{0}", cRoot._GetInst()._stageName);
		string save = PlayerPrefs.GetString(key);

		if (save == _eDateKey.StageOpen.ToString() || save == string.Empty)
		{
			// Base gold is 300, 500 or 700 by chapter, plus 10 per stage number; e.g. chapter 2
			// stage 5 adds 500 + 50 = 550. A chapter outside 1 to 3 adds no base gold.
			switch (cRoot._GetInst()._chapter)
			{
				case 1:
					_cleargold += 300 + (cRoot._GetInst()._stage * 10);
					break;
				case 2:
					_cleargold += 500 + (cRoot._GetInst()._stage * 10);
					break;
				case 3:
					_cleargold += 700 + (cRoot._GetInst()._stage * 10);
					break;
			}
			// The gold from _GetBarteriaKillGold is added on top, and the whole total goes to
			// _SetCoin in one call.
			_cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
			cRoot._GetInst()._SetCoin(_cleargold);

			_dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._Clear()._Complate(_listclearObj[1]);

			// Saved as StageClear first so that a non-perfect run still records the clear; the
			// perfect branch below then overwrites it.
			PlayerPrefs.SetString(key, _eDateKey.StageClear.ToString());
			// A clear counts as perfect when cMainGame's life is at least the life value cRoot
			// returns.
			if (cMainGame._GetInst()._GetLife() >= cRoot._GetInst()._GetLife())
			{
				_dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._Complate(_listclearObj[2]);
				PlayerPrefs.SetString(key, _eDateKey.StagePerfectClear.ToString());
				// Achievement slot 3 is advanced for every newly earned perfect clear.
				cRoot._GetInst()._listAch[3]._AddCount();
			}
			else
			{
				_dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._FailedComplate(_listclearObj[2]);
			}
			// Achievement slot 2 and _NewBartariaAch are only reached on a first clear, so replays
			// never advance them.
			cRoot._GetInst()._listAch[2]._AddCount();
			_NewBartariaAch();
		}
		else if (save == _eDateKey.StageClear.ToString())
		{
			// Already cleared: only the kill gold is paid, and the normal reward slot is greyed
			// and checked. The perfect reward can still be earned through the same life test.
			_cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
			cRoot._GetInst()._SetCoin(_cleargold);

			_listclearObj[1]._icon.color = new Color32(120, 120, 120, 255);
			_listclearObj[1]._objcheck.SetActive(true);
			if (cMainGame._GetInst()._GetLife() >= cRoot._GetInst()._GetLife())
			{
				_dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._Complate(_listclearObj[2]);
				PlayerPrefs.SetString(key, _eDateKey.StagePerfectClear.ToString());
				cRoot._GetInst()._listAch[3]._AddCount();
			}
			else
			{
				_dicList[cRoot._GetInst()._chapter - 1][cRoot._GetInst()._stage - 1]._ClearPerfect()._FailedComplate(_listclearObj[2]);
			}
		}
		else if (save == _eDateKey.StagePerfectClear.ToString())
		{
			// Already perfect: only the kill gold is paid, and both reward slots are greyed and
			// checked. A saved value matching none of the three states pays no gold at all.
			_cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
			cRoot._GetInst()._SetCoin(_cleargold);
			_listclearObj[1]._objcheck.SetActive(true);
			_listclearObj[1]._icon.color = new Color32(120, 120, 120, 255);
			_listclearObj[2]._objcheck.SetActive(true);
			_listclearObj[2]._icon.color = new Color32(120, 120, 120, 255);
		}

		_listclearObj[0]._labelCount.text = _cleargold.ToString();

		// The final label puts the total in yellow, followed by the gold suffix in white.
		_listclearObj[0]._labelCount.text = string.Format("{0}{1}{2}{3}", "[FFE300FF]", _cleargold.ToString() ,"[FFFFFFFF]"," 골드");

		/* 클리어 보상 추가 */

		string name = string.Empty;
		// Chapter 3 stage 30 has no next stage to open.
		if (cRoot._GetInst()._chapter == 3 && cRoot._GetInst()._stage == 30)
		{
		}
		else
		{
			int chapter;
			int stage;
			// Stages run from 1 to 30, so after stage 30 the next one is stage 1 of the following
			// chapter. The key becomes "2_1" after chapter 1 stage 30, or "1_6" after chapter 1
			// stage 5.
			if (cRoot._GetInst()._stage + 1 >= 31)
			{
				name = string.Format("{0}{1}{2}", cRoot._GetInst()._chapter + 1, "_", (1).ToString());
				chapter = cRoot._GetInst()._chapter + 1;
				stage = 1;
			}
			else
			{
				name = string.Format("{0}{1}{2}", cRoot._GetInst()._chapter, "_", (cRoot._GetInst()._stage + 1).ToString());
				chapter = cRoot._GetInst()._chapter;
				stage = cRoot._GetInst()._stage + 1;
			}

			// Only a next stage with no saved state is opened and made cRoot's current chapter and
			// stage. Replaying a stage whose successor is already saved leaves cRoot unchanged.
			if (PlayerPrefs.GetString(name) == string.Empty)
			{
				PlayerPrefs.SetString(name, _eDateKey.StageOpen.ToString());
				cRoot._GetInst()._chapter = chapter;
				cRoot._GetInst()._stage = stage;
			}
		}
	}
	/// <summary>
	/// Activates the passed object and touches nothing else.
	/// </summary>
	public void _ButtonOn(GameObject obj)
	{
		obj.SetActive(true);
	}

	/// <summary>
	/// Builds the three chapter tables and registers them under keys 0 to 2. Dictionary.Add throws
	/// on a repeated key, so this runs only once per instance, from Awake.
	/// </summary>
	private	void	_DEBInitalization()
	{
		// Each entry pairs the normal-clear reward (first argument) with the perfect-clear reward
		// (second). In every chapter the job unlock sits at index 15, which is stage 16.
		_clearstage_1 = new List<cClearDB>() {
			new cClearDB(new	sMushRoomNumber(_eMushRoomNUMBER.Spiky, 1),	new	sKindNumber(cKind._eKindNumber.LowClass, 3)),
		new cClearDB(new sRuby(5), new sRuby(20)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sMushRoomNumber(_eMushRoomNUMBER.Spiky, 5)),
		new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sCoupon(1), new sCoupon(3)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Pipe, 1),	new	sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sRuby(5), new sMushRoomNumber(_eMushRoomNUMBER.Pipe, 5)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sForce(3), new sMushRoomNumber(_eMushRoomNUMBER.Head, 5)),
		new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.LowClass, 3)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Coin, 1),	new	sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sMushRoomNumber(_eMushRoomNUMBER.Coin, 5)),
		new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 1)),
		new cClearDB(new sJob(cJobManager._eJobNumber.Part1), new sRuby(20)),
		new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 1)),
		new cClearDB(new sForce(3), new sCoupon(3)),
		new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Head, 5), new sMushRoomNumber(_eMushRoomNUMBER.Pipe, 5)),
		new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sMushRoomNumber(_eMushRoomNUMBER.Spiky, 5)),
		new cClearDB(new sForce(3), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 1)),
		new cClearDB(new sRuby(5), new sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sRuby(20)),
		new cClearDB(new sForce(3), new sMushRoomNumber(_eMushRoomNUMBER.Coin, 5)),
		new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin, 1), new sMushRoomNumber(_eMushRoomNUMBER.HeadCoin, 20)),
		};

		// Chapter 2 table; its normal-clear ruby amount is 7 where chapter 1 gives 5.
		_clearstage_2 = new List<cClearDB>() {
			new cClearDB(new sRuby(7), new sKindNumber(cKind._eKindNumber.Special)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sForce(10)),
		new cClearDB(new sForce(4), new sRuby(10)),
		new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Lightning, 5)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Spin, 1),	new	sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sRuby(7), new sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sForce(10)),
		new cClearDB(new sForce(4), new sMushRoomNumber(_eMushRoomNUMBER.Spin, 10)),
		new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Wind, 1),	new	sRuby(15)),
		new cClearDB(new sRuby(7), new sRuby(20)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sKindNumber(cKind._eKindNumber.MiddleClass)),
		new cClearDB(new sForce(4), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sCoupon(1), new sForce(10)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Cannon, 1),	new	sMushRoomNumber(_eMushRoomNUMBER.Wind, 10)),
		new cClearDB(new sJob(cJobManager._eJobNumber.Part2), new sCoupon(5)),
		new cClearDB(new sRuby(7), new sForce(15)),
		new cClearDB(new sForce(4), new sMushRoomNumber(_eMushRoomNUMBER.Cannon, 10)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Bomb, 1),	new	sRuby(20)),
		new cClearDB(new sRuby(7), new sForce(10)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sForce(4), new sRuby(20)),
		new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Bomb, 10)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Poison, 1), new sMushRoomNumber(_eMushRoomNUMBER.Poison, 10)),
		new cClearDB(new sRuby(7), new sRuby(25)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sForce(10)),
		new cClearDB(new sForce(4), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sCoupon(1), new sForce(25)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Lightnings, 1), new sMushRoomNumber(_eMushRoomNUMBER.Lightnings, 20)),
		};


		// Chapter 3 table, the only one with sGold rewards: 3000, 4000 and 5000 gold as
		// perfect-clear rewards.
		_clearstage_3 = new List<cClearDB>() {
			new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Droplet, 1),	new	sRuby(20)),
		new cClearDB(new sRuby(10), new sKindNumber(cKind._eKindNumber.Special)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass), new sMushRoomNumber(_eMushRoomNUMBER.Droplet, 10)),
		new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sCoupon(1), new sForce(15)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Fan, 1),	new	sMushRoomNumber(_eMushRoomNUMBER.Fan, 10)),
		new cClearDB(new sRuby(10), new sRuby(25)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.LowClass), new sForce(15)),
		new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sCoupon(1), new sMushRoomNumber(_eMushRoomNUMBER.Bomb, 15)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Boomerang, 1), new sGold(3000)),
		new cClearDB(new sRuby(10), new sForce(5)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass), new sMushRoomNumber(_eMushRoomNUMBER.Lightnings, 15)),
		new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.MiddleClass,2)),
		new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.MiddleClass, 10)),
		new cClearDB(new sJob(cJobManager._eJobNumber.Part3), new sMushRoomNumber(_eMushRoomNUMBER.Boomerang, 10)),
		new cClearDB(new sRuby(10), new sRuby(25)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass), new sForce(15)),
		new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sCoupon(1), new sKindNumber(cKind._eKindNumber.Special)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower, 1), new sRuby(25)),
		new cClearDB(new sRuby(10), new sMushRoomNumber(_eMushRoomNUMBER.Flamethrower, 10)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sForce(5), new sForce(20)),
		new cClearDB(new sCoupon(1), new sGold(4000)),
		new cClearDB(new sRuby(10), new sRuby(25)),
		new cClearDB(new sKindNumber(cKind._eKindNumber.MiddleClass), new sForce(20)),
		new cClearDB(new sForce(5), new sKindNumber(cKind._eKindNumber.UpperClass)),
		new cClearDB(new sCoupon(1), new sGold(5000)),
		new cClearDB(new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky, 1), new sMushRoomNumber(_eMushRoomNUMBER.WindSpiky, 10)),
		};

		// Keys are chapter minus one, matching the OnEnable lookup.
		_dicList.Add(0, _clearstage_1);
		_dicList.Add(1, _clearstage_2);
		_dicList.Add(2, _clearstage_3);
	}

	/// <summary>
	/// Advances achievement slot 11 once for each listed stage, and twice for chapter 1 stage 9,
	/// chapter 2 stage 25 and chapter 3 stage 13. Unlisted stages and chapters add nothing. Across
	/// a full first run this adds 10 counts in chapter 1, 11 in chapter 2 and 10 in chapter 3.
	/// </summary>
	void	_NewBartariaAch()
	{
		switch (cRoot._GetInst()._chapter)
		{
			case	1:
				switch (cRoot._GetInst()._stage)
				{
					case	1:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	4:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	6:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	9:
						cRoot._GetInst()._listAch[11]._AddCount();
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	13:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	18:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	23:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	26:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	30:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
				}
				break;
			case	2:
				switch (cRoot._GetInst()._stage)
				{
					case	1:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	2:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	4:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	7:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	10:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	15:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	17:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	20:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	25:
						cRoot._GetInst()._listAch[11]._AddCount();
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	30:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
				}
				break;
			case	3:
				switch (cRoot._GetInst()._stage)
				{
					case	1:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	2:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	4:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	6:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	8:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	11:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	13:
						cRoot._GetInst()._listAch[11]._AddCount();
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	16:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
					case	20:
						cRoot._GetInst()._listAch[11]._AddCount();
						break;
				}
				break;
		}
	}
}
