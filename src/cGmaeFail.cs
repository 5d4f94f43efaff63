/*
 * Builds a table of rewards once per instance and shows it on a stage-fail screen each time that
 * screen is enabled. Awake fills _dicList with one 30-entry list per chapter. OnEnable picks the
 * entry for the current chapter and stage and lets its normal and perfect rewards draw themselves
 * into slots 1 and 2 of _listclearObj; each reward is an sClear subclass. The stage's stored clear
 * state decides whether the chapter's base gold is earned and which reward slots are grayed and
 * checked. Kill gold is then added, and the total is shown in slot 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class cGmaeFail : MonoBehaviour {

	/// <summary>
	/// Slot 0 shows the gold total, slot 1 the normal-clear reward and slot 2 the perfect-clear
	/// reward. OnEnable indexes all three, so the list must hold at least three entries.
	/// </summary>
	public List<cClearObject>	_listclearObj;
	/// <summary>
	/// Reset to 0 on every enable, then built from the chapter's base gold and the kill gold.
	/// </summary>
	private float				_cleargold;


	/// <summary>
	/// When the continue option is not offered, OnEnable swaps this sprite's name and disables its
	/// UIButton. Nothing in this class enables the button again.
	/// </summary>
	public UISprite				_Spritecontinue;

	/// <summary>
	/// Keyed by chapter minus one (0, 1, 2). Each list is indexed by stage minus one. It is filled
	/// once in _DEBInitalization.
	/// </summary>
	private Dictionary<int, List<cClearDB>> _dicList = new Dictionary<int, List<cClearDB>>();
	#region Class Clear

	/// <summary>
	/// Each reward kind draws itself into a cClearObject slot. _UISetting sets the icon and a
	/// color-tagged label. _FailedComplate grays the icon to (120,120,120) and replaces the label
	/// with the not-obtained text.
	/// </summary>
	private abstract class sClear
	{
		public abstract void _UISetting( cClearObject obj );
		public abstract void _FailedComplate( cClearObject obj );
	}

	private class sJob : sClear
	{
		private cJobManager._eJobNumber _jobnumber;

		public	sJob( cJobManager._eJobNumber jobnumber )
		{
			_jobnumber = jobnumber;
		}

		/// <summary>
		/// Unlike the other kinds, this swaps the slot's atlas sprite for a UI2DSprite. The
		/// UI2DSprite shows an icon loaded from Resources, then gets a per-job scale and a fixed
		/// depth.
		/// </summary>
		public override void _UISetting( cClearObject obj )
		{
			string key = string.Format("{0}{1}{2}" , _eDateKey.Job.ToString() ,_jobnumber.ToString() , "Open" );
			// A continue shows the fail screen again: the slot already shows the job, and its atlas
			// sprite was destroyed the first time.
			if( obj._icon == null )
			{
				return;
			}
			// Destroy only removes the component at the end of the frame. That is why _icon can
			// still reach its GameObject below to add the UI2DSprite. On a later enable the
			// destroyed reference compares equal to null, which the check above uses.
			GameObject.Destroy(obj._icon);
			switch( _jobnumber )
			{
			case cJobManager._eJobNumber.Part1:
				obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_1_Icon");
				obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
				// Scale is set after MakePixelPerfect, so each job icon ends at its own multiple
				// of the sprite's native size: 2.0, 1.5 or 1.25.
				obj._icon.transform.localScale =new Vector2( 2.0f ,2.0f );
				obj._labelCount.text = "빵집 오픈";
				break;
			case cJobManager._eJobNumber.Part2:
				obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_2_Icon");
				obj._labelCount.text = "대장간 오픈";
				obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
				obj._icon.transform.localScale =new Vector2( 1.5f ,1.5f );
				break;
			case cJobManager._eJobNumber.Part3:
				obj._icon.gameObject.AddComponent<UI2DSprite>().sprite2D = Resources.Load<Sprite>("0.MainScene/Job/Job_4_Icon");
				obj._labelCount.text = "커피집 오픈";
				obj._icon.gameObject.GetComponent<UI2DSprite>().MakePixelPerfect();
				obj._icon.transform.localScale =new Vector2( 1.25f ,1.25f );
				break;
			default:
				break;
			}
			// Set after the switch, so it applies to whichever job sprite component was just
			// added.
			obj._icon.gameObject.GetComponent<UI2DSprite>().depth =4;
		}
		
		public override void _FailedComplate( cClearObject obj )
		{
			// Only this reward kind also clears the character manager's new-job flag when the
			// reward is not obtained.
			cCharacterInfoManager._GetInst()._isNewJob =false;

			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32( 120 , 120 , 120 , 255 );
		}
	}

	private class sMushRoomNumber : sClear
	{
		/// <summary>
		/// Which mushroom is shown. It picks both the sprite, through the character info manager,
		/// and the display name from NameSetting.
		/// </summary>
		private _eMushRoomNUMBER _mushNumber;
		/// <summary>
		/// The amount shown after a "+" in the label.
		/// </summary>
		private int _gauge;

		public	sMushRoomNumber( _eMushRoomNUMBER mushNumber , int gauge )
		{
			_mushNumber = mushNumber;
			_gauge = gauge;
		}

		public override void _UISetting( cClearObject obj )
		{
			// Mushroom sprites are looked up in the character atlas, so the atlas is loaded and
			// assigned first. The other kinds only set a sprite name on whatever atlas the slot
			// already has.
			obj._icon.atlas = Resources.Load( "Image/Atlas/CharacterAtlas" , typeof(UIAtlas)) as UIAtlas;

			obj._icon.spriteName = cCharacterInfoManager._GetInst()._GetMushRoomInfo((int)_mushNumber)._GetSpriteName(1);
			
			
			// The amount is wrapped in the highlight color tag and the name follows after the
			// white tag, with no space between them. For a gauge of 5 the label reads
			// [FFE300FF]+[FFE300FF]5[FFFFFFFF] followed by the mushroom's name.
			obj._labelCount.text = string.Format( "{0}{1}{2}{3}{4}{5}" 
			                                    , "[FFE300FF]" 
			                                    , "+"
			                                    , "[FFE300FF]"
			                                    , _gauge.ToString()
			                                    , "[FFFFFFFF]"
			                                    , NameSetting() );
			obj._icon.MakePixelPerfect();
			// The scale and the 15-unit upward shift are applied after MakePixelPerfect, so they
			// act on the sprite's native size.
			obj._icon.transform.localScale = new Vector3( 1.25f , 1.25f ,0.0f);
			obj._icon.transform.localPosition  = new Vector3( 0.0f , 15.0f , 0.0f );
		}

		public override void _FailedComplate( cClearObject obj )
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32( 120 , 120 , 120 , 255 );
		}

		/// <summary>
		/// Maps each mushroom value to its display name. Any value not listed gives an empty
		/// string, and the label then ends right after the amount.
		/// </summary>
		private string NameSetting()
		{
			switch( _mushNumber )
			{
			case _eMushRoomNUMBER.Head:			return "솔방울 버섯";
			case _eMushRoomNUMBER.Pipe:			return "파이프 버섯";
			case _eMushRoomNUMBER.Wind:			return "토네이도 버섯";
			case _eMushRoomNUMBER.Spin:			return "프로펠러 버섯";
			case _eMushRoomNUMBER.Sticky:		return "끈끈이 버섯";
			case _eMushRoomNUMBER.Bomb:			return "폭탄 버섯";
			case _eMushRoomNUMBER.Spiky:		return "가시 버섯";
			case _eMushRoomNUMBER.Droplet:		return "물방울 버섯";
			case _eMushRoomNUMBER.Lightning:	return "전기 버섯";
			case _eMushRoomNUMBER.Cannon:		return "캐논 버섯";
			case _eMushRoomNUMBER.Fan:			return "선풍기 버섯";
			case _eMushRoomNUMBER.Coin:			return "코인 버섯";
			case _eMushRoomNUMBER.HeadCoin:		return "화약 버섯";
			case _eMushRoomNUMBER.WindSpiky:	return "큰가시 버섯";
			case _eMushRoomNUMBER.Lightnings:	return "코일 버섯";
			case _eMushRoomNUMBER.Poison:		return "독침 버섯";
			case _eMushRoomNUMBER.Flamethrower:	return "불꽃 버섯";
			case _eMushRoomNUMBER.Boomerang:	return "부메랑 버섯";
			default:
				return string.Empty;
			}
		}
	}

	private class sKindNumber : sClear
	{
		/// <summary>
		/// Which class of item is shown. It selects one of four sprite names and label suffixes.
		/// </summary>
		private cKind._eKindNumber _kinnumber;
		/// <summary>
		/// Defaults to 1 when the table entry gives no count.
		/// </summary>
		private int _count;
		public	sKindNumber( cKind._eKindNumber kinnumber , int count = 1 )
		{
			_kinnumber = kinnumber;
			_count = count;
		}

		/// <summary>
		/// Each known class sets a sprite and a label of the form highlighted count, white tag,
		/// suffix. For example, UpperClass with count 1 gives sprite Farm_9 and the label
		/// [FFE300FF]1[FFFFFFFF] plus the upper-class suffix.
		/// </summary>
		public override void _UISetting( cClearObject obj )
		{
			switch( _kinnumber )
			{
			case cKind._eKindNumber.LowClass:
				obj._icon.spriteName = "Farm_7";
				obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
				                                    , "[FFE300FF]" 
				                                    , _count.ToString()
				                                    , "[FFFFFFFF]"
				                                    , " 하급포자" );
				break;
			case cKind._eKindNumber.MiddleClass:
				obj._icon.spriteName = "Farm_8";
				obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
				                                    , "[FFE300FF]" 
				                                    , _count.ToString()
				                                    , "[FFFFFFFF]"
				                                    , " 중급포자" );
				break;
			case cKind._eKindNumber.UpperClass:
				obj._icon.spriteName = "Farm_9";
				obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
				                                    , "[FFE300FF]" 
				                                    , _count.ToString()
				                                    , "[FFFFFFFF]"
				                                    , " 상급포자" );
				break;
			case cKind._eKindNumber.Special:
				obj._icon.spriteName = "Farm_10";
				obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
				                                    , "[FFE300FF]" 
				                                    , _count.ToString()
				                                    , "[FFFFFFFF]"
				                                    , " 최상급포자" );
				break;
			default:
				break;
			}
			// These two steps run even for a value the switch did not match. In that case the slot
			// keeps its previous sprite and label but is still resized and doubled in scale.
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = new Vector3( 2.0f ,2.0f , 0.0f);
		}

		public override void _FailedComplate( cClearObject obj )
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32( 120 , 120 , 120 , 255 );
		}
	}

	private class sGold : sClear
	{
		private int _gold;

		public	sGold( int gold )
		{
			_gold = gold;
		}

		/// <summary>
		/// Unlike the other kinds, this sets no localScale, so the icon keeps whatever scale its
		/// slot already had.
		/// </summary>
		public override void _UISetting( cClearObject obj )
		{
			obj._icon.spriteName = "Money_1";
			obj._icon.MakePixelPerfect();
			obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
			                                    , "[FFE300FF]" 
			                                    , _gold.ToString()
			                                    , "[FFFFFFFF]"
			                                    , " 골드" );
		}

		public override void _FailedComplate( cClearObject obj )
		{
			obj._icon.color = new Color32( 120 , 120 , 120 , 255 );
			obj._labelCount.text = "미획득";
		}
	}

	private class sForce : sClear
	{
		private int _force;

		public	sForce( int force )
		{
			_force = force;
		}

		public override void _UISetting( cClearObject obj )
		{
			// Uses the same label layout as gold, with the amount in the highlight color and the
			// suffix in white.
			obj._icon.spriteName = "Force";
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = new Vector3( 1.25f , 1.25f , 0.0f);
			obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
			                                    , "[FFE300FF]" 
			                                    , _force.ToString()
			                                    , "[FFFFFFFF]"
			                                    , " 강화석" );
		}

		public override void _FailedComplate( cClearObject obj )
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32( 120 , 120 , 120 , 255 );
		}
	}

	private class sRuby : sClear
	{
		private int _ruby;
		
		public	sRuby( int ruby )
		{
			_ruby = ruby;
		}
		
		public override void _UISetting( cClearObject obj )
		{
			// The same pattern as the force reward, with a different sprite name and suffix.
			obj._icon.spriteName = "Money_4";
			obj._icon.MakePixelPerfect();
			obj._icon.transform.localScale = new Vector3( 1.25f , 1.25f , 0.0f);
			obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
			                                     , "[FFE300FF]" 
			                                     , _ruby.ToString()
			                                     , "[FFFFFFFF]"
			                                     , " 루비" );
		}
		
		public override void _FailedComplate( cClearObject obj )
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32( 120 , 120 , 120 , 255 );
		}
	}

	private class sCoupon : sClear
	{
		private int _coupon;
		
		public	sCoupon( int coupon )
		{
			_coupon = coupon;
		}
		
		public override void _UISetting( cClearObject obj )
		{
			obj._icon.spriteName = "CouPon";
			obj._icon.MakePixelPerfect();
			// Vector2.one converts to a Vector3 of (1, 1, 0), which matches the zero z used by the
			// other kinds.
			obj._icon.transform.localScale = Vector2.one;
			obj._labelCount.text = string.Format( "{0}{1}{2}{3}" 
			                                     , "[FFE300FF]" 
			                                     , _coupon.ToString()
			                                     , "[FFFFFFFF]"
			                                     , " 쿠폰" );
		}
		
		public override void _FailedComplate( cClearObject obj )
		{
			obj._labelCount.text = "미획득";
			obj._icon.color = new Color32( 120 , 120 , 120 , 255 );
		}
	}
	#endregion

	#region Class 

	/// <summary>
	/// One table entry: the reward for a normal clear and the reward for a perfect clear of the
	/// same stage. OnEnable draws the first into slot 1 and the second into slot 2.
	/// </summary>
	private class cClearDB
	{
		private sClear _sClear;
		private sClear _sPerfectClear;

		public cClearDB( sClear sClear , sClear sPerfectClear )
		{
			_sClear			= sClear;
			_sPerfectClear	= sPerfectClear;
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
	#endregion


	/// <summary>
	/// These hold the same list objects that _dicList stores under keys 0, 1 and 2.
	/// </summary>
	private List<cClearDB> _clearstage_1;
	private List<cClearDB> _clearstage_2;
	private List<cClearDB> _clearstage_3;

	private void Awake()
	{
		// Unity runs Awake before OnEnable on the same component, so the table exists by the time
		// OnEnable looks up the current stage.
		_DEBInitalization();
	}

	private void OnEnable()
	{
		// Each fail screen counts its gold from 0; a continue brings a second one in the same run.
		_cleargold = 0;
		// Plays the fail sound once through the main game's sound manager each time the screen is
		// enabled.
		cMainGame._GetInst()._ManagerSound._GetSound().PlayOneShot( cMainGame._GetInst()._ManagerSound._GameFail );

		// If no video is loaded, the continue option is turned off.
		if( !cRoot._GetInst()._GetAbsManager()._GetVideo().IsLoaded() )
		{
			_Spritecontinue.spriteName = "UpgreadNot";
			_Spritecontinue.GetComponent<UIButton>().enabled = false;
		}

		// A continue that was already used turns it off too. Either condition alone is enough, and
		// both lead to the same disabled state.
		if( cMainGame._GetInst()._ContinueCount >= 1 )
		{
			_Spritecontinue.spriteName = "UpgreadNot";
			_Spritecontinue.GetComponent<UIButton>().enabled = false;
		}

		// Chapter 1 to 3 selects the list and stage 1 to 30 selects the entry. Chapter 2, stage 7
		// reads _clearstage_2[6], which gives one low-class item for a clear and 10 force stones
		// for a perfect clear. A chapter outside 1 to 3 throws KeyNotFoundException, and a stage
		// outside 1 to 30 throws ArgumentOutOfRangeException.
		_dicList[cRoot._GetInst()._chapter-1][cRoot._GetInst()._stage-1]._Clear()._UISetting( _listclearObj[1] );
		_dicList[cRoot._GetInst()._chapter-1][cRoot._GetInst()._stage-1]._ClearPerfect()._UISetting( _listclearObj[2] );
		
		string _stageKey = string.Format( "{0}" , cRoot._GetInst()._stageName);
		// PlayerPrefs.GetString returns an empty string for a key that was never stored, so a
		// stage with no saved state falls into the first branch below.
		string _stageState = PlayerPrefs.GetString( _stageKey );

		// Base gold is earned only while the stage is open or has no state saved. A stage already
		// cleared or perfectly cleared earns none here.
		if( _stageState == _eDateKey.StageOpen.ToString() || _stageState == string.Empty )
		{
			// The base is 300, 500 or 700 by chapter, plus 10 per stage number. Chapter 1, stage
			// 12 gives 300 + 120 = 420. Other chapter values would already have thrown at the
			// table lookup above.
			switch( cRoot._GetInst()._chapter )
			{
			case 1:
				_cleargold += 300 + cRoot._GetInst()._stage * 10; 
				break;
			case 2:
				_cleargold += 500 + cRoot._GetInst()._stage * 10; 
				break;
			case 3:
				_cleargold += 700 + cRoot._GetInst()._stage * 10; 
				break;
			default:
				break;
			}
		}
		else if( _stageState == _eDateKey.StageClear.ToString() )
		{

			// A normal clear was already earned, so its slot is grayed and checked.
			_listclearObj[1]._icon.color = new Color32( 120 , 120 , 120 , 255 );
			_listclearObj[1]._objcheck.SetActive( true );
		}
		else if( _stageState == _eDateKey.StagePerfectClear.ToString() )
		{
			// A perfect clear covers both rewards, so both reward slots are grayed and checked.
			_listclearObj[1]._icon.color = new Color32( 120 , 120 , 120 , 255 );
			_listclearObj[1]._objcheck.SetActive( true );


			_listclearObj[2]._icon.color = new Color32( 120 , 120 , 120 , 255 );
			_listclearObj[2]._objcheck.SetActive( true );
		}


		// Kill gold is added no matter what the stored clear state is.
		_cleargold += cMainGame._GetInst()._GetBarteriaKillGold();
		// Continuing the chapter 1, stage 12 example with 35 kill gold, slot 0 shows 455 in the
		// highlight color, followed by the gold suffix in white.
		_listclearObj[0]._labelCount.text = string.Format( "{0}{1}{2}{3}" 
		                                    , "[FFE300FF]" 
		                                    , _cleargold.ToString()
		                                    , "[FFFFFFFF]"
		                                    , " 골드" );

		// Whichever branch runs, the new-bacteria flag ends up false after this screen is enabled.
		if( cCharacterInfoManager._GetInst()._isNewBarteria )
		{
			cCharacterInfoManager._GetInst()._isNewBarteria = false;
		}
		else
		{
			cCharacterInfoManager._GetInst()._isNewBarteria = false;
		}
	}

	/// <summary>
	/// Activates whatever GameObject the caller passes. No state of this screen changes.
	/// </summary>
	public void _ButtonOn( GameObject obj )
	{
		obj.SetActive( true );
	}

	/// <summary>
	/// Each chapter's list has 30 entries, grouped in six blocks of five under the block comments,
	/// so stage numbers 1 to 30 reach them in order. The first item of each entry is the
	/// normal-clear reward and the second is the perfect-clear reward.
	/// </summary>
	private void _DEBInitalization()
	{
		_clearstage_1 = new List<cClearDB>{	
			//스텡이지 1
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Spiky , 1 )		, new sKindNumber( cKind._eKindNumber.LowClass , 3 ) ) 		,	
			new cClearDB( new sRuby( 5 )										, new sRuby( 20 ) ) 										,	
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass  , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.Spiky  	, 5 ) ) 	,	
			new cClearDB( new sForce( 3 )										, new sKindNumber( cKind._eKindNumber.MiddleClass  	, 1 ) ) 	,
			new cClearDB( new sCoupon( 1 )										, new sCoupon( 3 ) ) 										,
			//스텡이지 2
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Pipe , 1 )		, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 	,
			new cClearDB( new sRuby( 5 )										, new sMushRoomNumber( _eMushRoomNUMBER.Pipe , 5 ) ) 		,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass   , 1 )	, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sForce( 3 )										, new sMushRoomNumber( _eMushRoomNUMBER.Head  , 5 ) ) 		,
			new cClearDB( new sCoupon( 1 )										, new sKindNumber( cKind._eKindNumber.LowClass , 3 ) ) 		,
			//스텡이지 3
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Coin , 1 )		, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 		,
			new cClearDB( new sRuby( 5 )										, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 		,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass  , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.Coin , 5 ) ) 			,
			new cClearDB( new sForce( 3 )										, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 		,
			new cClearDB( new sCoupon( 1 )										, new sMushRoomNumber( _eMushRoomNUMBER.Lightning , 1 ) ) 		,
			//스텡이지 4
			new cClearDB( new sJob( cJobManager._eJobNumber.Part1 )				, new sRuby( 20 ) ) 											,
			new cClearDB( new sRuby( 5 )										, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 		,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.Lightning, 1 ) ) 		,
			new cClearDB( new sForce( 3 )										, new sCoupon( 3 ) ) 											,
			new cClearDB( new sCoupon( 1 )										, new sKindNumber( cKind._eKindNumber.UpperClass, 1 ) ) 		,
			//스텡이지 5
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Head , 5 )		, new sMushRoomNumber( _eMushRoomNUMBER.Pipe, 5 ) ) 			,
			new cClearDB( new sRuby( 5 )										, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 		,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.Spiky, 5 ) ) 			,
			new cClearDB( new sForce( 3 )										, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 		,
			new cClearDB( new sCoupon( 1 )										, new sMushRoomNumber( _eMushRoomNUMBER.Lightning, 1 ) ) 		,
			//스텡이지 6
			new cClearDB( new sRuby( 5 )										, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 		,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sRuby( 20 ) ) 											,
			new cClearDB( new sForce( 3 )										, new sMushRoomNumber( _eMushRoomNUMBER.Coin, 5 ) ) 				,
			new cClearDB( new sCoupon( 1 )										, new sKindNumber( cKind._eKindNumber.UpperClass, 1 ) ) 		,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.HeadCoin , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.HeadCoin, 20 ) ) 		
		};

		_clearstage_2 = new List<cClearDB>{	
			//스텡이지 1
			new cClearDB( new sRuby( 7 )										, new sKindNumber( cKind._eKindNumber.Special , 1 ) ) 		,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sForce( 10 ) ) 										,
			new cClearDB( new sForce( 4 )										, new sRuby( 10 ) ) 										,
			new cClearDB( new sCoupon( 1 )										, new sMushRoomNumber( _eMushRoomNUMBER.Lightning , 5 ) ) 	,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Spin , 1 )		, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			//스텡이지 2
			new cClearDB( new sRuby( 7 )										, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 	,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sForce( 10 ) ) 										,
			new cClearDB( new sForce( 4 )										, new sMushRoomNumber( _eMushRoomNUMBER.Spin , 10 ) ) 		,
			new cClearDB( new sCoupon( 1 )										, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Wind , 1 )		, new sRuby( 15 ) ) 										,
			//스텡이지 3
			new cClearDB( new sRuby( 7 )										, new sRuby( 20 ) ) 										,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sKindNumber( cKind._eKindNumber.MiddleClass , 1 ) ) 	,
			new cClearDB( new sForce( 4 )										, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sCoupon( 1 )										, new sForce( 10 ) ) 										,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Cannon , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.Wind , 10 ) ) 		,
			//스텡이지 4
			new cClearDB( new sJob( cJobManager._eJobNumber.Part2 )				, new sCoupon( 5 ) ) 										,
			new cClearDB( new sRuby( 7 )										, new sForce( 15 ) ) 										,
			new cClearDB( new sForce( 4 )										, new sMushRoomNumber( _eMushRoomNUMBER.Cannon , 10 ) ) 	,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Bomb , 1 )		, new sRuby( 20 ) ) 										,
			//스텡이지 5
			new cClearDB( new sRuby( 7 )										, new sForce( 10 ) ) 										,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sForce( 4 )										, new sRuby( 20 ) ) 										,
			new cClearDB( new sCoupon( 1 )										, new sMushRoomNumber( _eMushRoomNUMBER.Bomb , 10 ) ) 		,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Poison , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.Poison , 10 ) ) 	,
			//스텡이지 6
			new cClearDB( new sRuby( 7 )										, new sRuby( 25 ) ) 										,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )	, new sForce( 10 ) ) 										,
			new cClearDB( new sForce( 4 )										, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sCoupon( 1 )										, new sForce( 25 ) ) 										,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Lightnings , 1 )	, new sMushRoomNumber( _eMushRoomNUMBER.Lightnings , 20 ) ) 	
		};
	
		_clearstage_3 = new List<cClearDB>{	
			//스텡이지 1
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Droplet , 1 )		, new sRuby( 20 ) ) 										,
			new cClearDB( new sRuby( 10 )											, new sKindNumber( cKind._eKindNumber.Special , 1 ) ) 		,
			new cClearDB( new sKindNumber( cKind._eKindNumber.MiddleClass , 1 )		, new sMushRoomNumber( _eMushRoomNUMBER.Droplet , 10 ) ) 	,
			new cClearDB( new sForce( 5 )											, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sCoupon( 1 )											, new sForce( 15 ) ) 										,
			//스텡이지 2
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Fan , 1 )			, new sMushRoomNumber( _eMushRoomNUMBER.Fan , 10 ) ) 		,
			new cClearDB( new sRuby( 10 )											, new sRuby( 25 ) ) 										,
			new cClearDB( new sKindNumber( cKind._eKindNumber.LowClass , 1 )		, new sForce( 15 ) ) 										,
			new cClearDB( new sForce( 5 )											, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sCoupon( 1 )											, new sMushRoomNumber( _eMushRoomNUMBER.Bomb , 15 ) ) 		,
			//스텡이지 3
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Boomerang , 1 )		, new sGold( 3000 ) ) 		,
			new cClearDB( new sRuby( 10 )											, new sForce( 5 ) ) 										,
			new cClearDB( new sKindNumber( cKind._eKindNumber.MiddleClass , 1 )		, new sMushRoomNumber( _eMushRoomNUMBER.Lightnings , 15 ) ) ,
			new cClearDB( new sForce( 5 )											, new sKindNumber( cKind._eKindNumber.MiddleClass , 2 ) ) 	,
			new cClearDB( new sCoupon( 1 )											, new sKindNumber( cKind._eKindNumber.MiddleClass , 10 ) ) 	,
			//스텡이지 4
			new cClearDB( new sJob( cJobManager._eJobNumber.Part3 )					, new sMushRoomNumber( _eMushRoomNUMBER.Boomerang  , 10 ) ) ,
			new cClearDB( new sRuby( 10 )											, new sRuby( 25 ) ) 										,
			new cClearDB( new sKindNumber( cKind._eKindNumber.MiddleClass , 1 )		, new sForce( 15 ) ) 										,
			new cClearDB( new sForce( 5 )											, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sCoupon( 1 )											, new sKindNumber( cKind._eKindNumber.Special , 1 ) ) 		,
			//스텡이지 5
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.Flamethrower , 1 )	, new sRuby( 25 ) ) 										,
			new cClearDB( new sRuby( 10 )											, new sMushRoomNumber( _eMushRoomNUMBER.Flamethrower , 10 ) ) ,
			new cClearDB( new sKindNumber( cKind._eKindNumber.MiddleClass , 1 )		, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sForce( 5 )											, new sForce( 20 ) ) 										,
			new cClearDB( new sCoupon( 1 )											, new sGold( 4000 ) ) 										,
			//스텡이지 6
			new cClearDB( new sRuby( 10 )											, new sRuby( 25 ) ) 										,
			new cClearDB( new sKindNumber( cKind._eKindNumber.MiddleClass , 1 )		, new sForce( 20 ) ) 										,
			new cClearDB( new sForce( 5 )											, new sKindNumber( cKind._eKindNumber.UpperClass , 1 ) ) 	,
			new cClearDB( new sCoupon( 1 )											, new sGold( 5000 ) ) 										,
			new cClearDB( new sMushRoomNumber( _eMushRoomNUMBER.WindSpiky , 1 )		, new sMushRoomNumber( _eMushRoomNUMBER.WindSpiky , 10 ) ) 		
		};


		// Dictionary.Add throws on a key that is already present. This method is called only from
		// Awake, so the keys are added once per instance.
		_dicList.Add( 0 , _clearstage_1 );
		_dicList.Add( 1 , _clearstage_2 );
		_dicList.Add( 2 , _clearstage_3 );
	}


}
