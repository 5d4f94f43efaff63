/*
 * Fills in a stage information popup when it starts: it shows the overall stage number and chapter
 * artwork, reads the stage's CSV to spawn one UI prefab per listed monster into a scroll grid,
 * optionally tags the stage's newly introduced monster with a copied icon, and shows the stage's
 * perfect-clear state. _NewIconSetting holds the table of which monster is new at which chapter
 * and stage, and _GetMonsterObject maps each monster value to its prefab. The two buttons play a
 * sound, then either load scene 1 or destroy the topmost popup on the shared popup stack.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class cInformationPopup : MonoBehaviour 
{
	#region variable

	/// <summary>
	/// Shows "STAGE  " followed by the stage number counted across chapters.
	/// </summary>
	public UILabel		_LavelLevel;
	/// <summary>
	/// Filled from the stage's perfect-clear record in Start, together with the label below.
	/// </summary>
	public UISprite		_spritePerfect;
	public UILabel		_lebelPerfect;
	/// <summary>
	/// Start activates this when the stage's PlayerPrefs entry equals the perfect-clear key name.
	/// </summary>
	public GameObject	_ObjCheckPerfect;
	/// <summary>
	/// Parent for every spawned monster prefab; its UIGrid lays them out after Start adds them.
	/// </summary>
	public UIScrollView _scrollview;

	/// <summary>
	/// Shows the chapter's artwork, loaded by _MainSpriteSetting.
	/// </summary>
	public UI2DSprite	_mainsprite;

	/// <summary>
	/// Template cloned onto the monster that is new in the current stage.
	/// </summary>
	public GameObject	_NewIcon;

    /// <summary>
    /// When true, Start looks for this stage's new monster, marks it and records it on the
    /// character info manager; when false, each matched row clears that manager flag instead.
    /// </summary>
    public bool         _isnew = false;
	#endregion

	#region function

	// Use this for initialization
	void Start () 
	{
		char[] seperator = new char[] { '_' };
		
		string names = cRoot._GetInst()._stageName;
		string[] name = names.Split(seperator);
		
		//label 기입
		_LavelLevel.text = string.Format("{0}{1}",@"STAGE  ",(((cRoot._GetInst()._chapter - 1) * 30) + cRoot._GetInst()._stage).ToString());
		_MainSpriteSetting (cRoot._GetInst()._chapter);

		string filename = string.Empty;
		
		filename = string.Format ("{0}{1}", @"Stage/", cRoot._GetInst ()._stageName);
		
		//불러옴
		List<Dictionary<string, object>> ListStageDateRead = CSVReader.Read (filename);
        List<GameObject> listnew = new List<GameObject>();
        //뽑아냄
		for (var i = 0; i < ListStageDateRead.Count; ++i) {
			// Compares the stored object to "-"; only a string value of exactly "-" skips the row.
			if (ListStageDateRead [i] ["BaseType"].Equals ("-"))
				continue;
			var basetype = ListStageDateRead [i] ["BaseType"].ToString ();
			string[] seperators = { "/" };
			// BaseType needs at least three non-empty parts split on '/'; the third must spell a
			// monster value's name, else no prefab is spawned for that row.
			var seperate = basetype.Split (seperators, StringSplitOptions.RemoveEmptyEntries);
			cBaseType inow = new cBaseType ();
			//몬스터 넘버를 준다
			eBarteriaNUMBER enum_num = eBarteriaNUMBER.NULL;

			// Tries enum values 0 through 34 by name and stops at the first match, so each row
			// spawns at most one prefab.
			for (int j = 0; j < 35; ++j) {
				enum_num = (eBarteriaNUMBER)j;
				if(seperate[2].Equals(enum_num.ToString()))
				{
					inow._monsterNum = enum_num;

                    // A value with no prefab case returns null, so any name matched here must be
                    // one of _GetMonsterObject's cases.
                    GameObject target = _GetMonsterObject(enum_num);
                    if (_isnew)
                    {
                        GameObject new_object = _NewIconSetting(enum_num);
                        // Null unless this monster is the one listed as new for the current
                        // chapter and stage.
                        if (new_object != null)
                        {
                            new_object.transform.parent = target.transform;
                            // Places the badge up and to the left of the monster prefab's origin,
                            // in the prefab's local space.
                            new_object.transform.localPosition = new Vector2(-50f, 50f);

                            //팝업이 실행되면 파일명저장캐릭터정보에 저장해준다
                            cCharacterInfoManager._GetInst()._isNewBarteria = true;
                            // With several new monsters in one stage, the last one matched is the
                            // number kept here.
                            cCharacterInfoManager._GetInst()._isNewBarteriaNumber = enum_num;
                            listnew.Add(target);
                        }                      
                    }
                    else
                    {
                        // Runs for every matched row while _isnew is false, keeping the manager's
                        // new flag cleared.
                        cCharacterInfoManager._GetInst()._isNewBarteria = false;
                        _isnew = false;
                    }

                    // Parenting under the scroll view puts the prefab in the grid; the 1.5 scale
                    // is set after reparenting so it applies in the scroll view's space.
                    target.transform.parent = _scrollview.transform;
                    target.transform.localScale = new Vector3 (1.5f, 1.5f);
					break;
				}	
			}
			
		}

        if (_isnew == true)
        {
            for(int i =0; i < listnew.Count; ++i)
            {
                // Moving each new prefab to the front makes the grid lay it out first; with
                // several, the last one listed ends up first, e.g. new A then B gives B, A.
                listnew[i].transform.SetAsFirstSibling();
            }
        }

        // Lays the grid out again now that every prefab is parented and ordered.
        _scrollview.GetComponent<UIGrid>().Reposition();

        //perfect설정
        listnew.Clear();
		// Asks the main scene's clear database for this chapter and stage and lets it fill the
		// perfect sprite and label.
		cManagerMainScene._GetInst()._cleardbinfo._GetPerfectDB(cRoot._GetInst()._chapter, cRoot._GetInst()._stage)._ClearPerfect()._UISetting(_spritePerfect, _lebelPerfect);

			string key = string.Format("{0}", cRoot._GetInst()._stageName);
			// The stage name alone is the PlayerPrefs key for its clear state.
			string isAllUnlock = PlayerPrefs.GetString (key);

			if (isAllUnlock == _eDateKey.StagePerfectClear.ToString()) 
			{
			     _ObjCheckPerfect.SetActive(true);
			}
           
	}

	/// <summary>
	/// Loads the chapter artwork from Resources by number, e.g. chapter 2 loads
	/// Image/0.MainScene/4.Home/Chapter2.
	/// </summary>
	void _MainSpriteSetting(int chapter)
	{
		string textfornum = string.Format ("{0}{1}", @"Chapter", chapter.ToString());

		_mainsprite.sprite2D = Resources.Load<Sprite>(string.Format("{0}{1}", "Image/0.MainScene/4.Home/", textfornum));
	}

    /// <summary>
    /// Returns a fresh copy of _NewIcon when the given monster is the one introduced at the current
    /// chapter and stage, and null otherwise, including for stages without an entry.
    /// </summary>
    GameObject _NewIconSetting(eBarteriaNUMBER _barternumber)
    {
        switch (cRoot._GetInst()._chapter)
        {
            // Chapter 1 entries, e.g. at stage 6 only speed_1 gets the badge.
            case 1:
                switch (cRoot._GetInst()._stage)
                {
                    case 1:
                        if(_barternumber == eBarteriaNUMBER.normal_1)
                            return Instantiate(_NewIcon);
                        break;
                    case 4:
                        if (_barternumber == eBarteriaNUMBER.hide_1)
                            return Instantiate(_NewIcon);
                        break;
                    case 6:
                        if (_barternumber == eBarteriaNUMBER.speed_1)
                            return Instantiate(_NewIcon);
                        break;
                    case 9:
                        if (_barternumber == eBarteriaNUMBER.rich)
                            return Instantiate(_NewIcon);
                        break;
                    case 13:
                        if (_barternumber == eBarteriaNUMBER.medic_1)
                            return Instantiate(_NewIcon);
                        break;
                    case 18:
                        if (_barternumber == eBarteriaNUMBER.zombie_1)
                            return Instantiate(_NewIcon);
                        break;
                    case 23:
                        if (_barternumber == eBarteriaNUMBER.life)
                            return Instantiate(_NewIcon);
                        break;
                    case 26:
                        if (_barternumber == eBarteriaNUMBER.gift)
                            return Instantiate(_NewIcon);
                        break;
                    case 30:
                        if (_barternumber == eBarteriaNUMBER.arbiter)
                            return Instantiate(_NewIcon);
                        break;
                }
                break;
            case 2:
                switch (cRoot._GetInst()._stage)
                {
                    case 1:
                        if (_barternumber == eBarteriaNUMBER.normal_2)
                            return Instantiate(_NewIcon);
                        break;
                    case 2:
                        if (_barternumber == eBarteriaNUMBER.throwbody)
                            return Instantiate(_NewIcon);
                        break;
                    case 4:
                        if (_barternumber == eBarteriaNUMBER.speed_2)
                            return Instantiate(_NewIcon);
                        break;
                    case 7:
                        if (_barternumber == eBarteriaNUMBER.hide_2)
                            return Instantiate(_NewIcon);
                        break;
                    case 10:
                        if (_barternumber == eBarteriaNUMBER.zombie_2)
                            return Instantiate(_NewIcon);
                        break;
                    case 15:
                        if (_barternumber == eBarteriaNUMBER.normal_3)
                            return Instantiate(_NewIcon);
                        break;
                    case 17:
                        if (_barternumber == eBarteriaNUMBER.medic_2)
                            return Instantiate(_NewIcon);
                        break;
                    case 20:
                        if (_barternumber == eBarteriaNUMBER.dawdler)
                            return Instantiate(_NewIcon);
                        break;
                    case 25:
                        if (_barternumber == eBarteriaNUMBER.splits)
                            return Instantiate(_NewIcon);
                        break;
                    case 30:
                        if (_barternumber == eBarteriaNUMBER.playeronkill)
                            return Instantiate(_NewIcon);
                        break;
                }
                break;
            case 3:
                switch (cRoot._GetInst()._stage)
                {
                    case 1:
                        if (_barternumber == eBarteriaNUMBER.normal_4)
                            return Instantiate(_NewIcon);
                        break;
                    case 2:
                        if (_barternumber == eBarteriaNUMBER.boom)
                            return Instantiate(_NewIcon);
                        break;
                    case 4:
                        if (_barternumber == eBarteriaNUMBER.zombie_3)
                            return Instantiate(_NewIcon);
                        break;
                    case 6:
                        if (_barternumber == eBarteriaNUMBER.hide_3)
                            return Instantiate(_NewIcon);
                        break;
                    case 8:
                        if (_barternumber == eBarteriaNUMBER.hide_4)
                            return Instantiate(_NewIcon);
                        break;
                    case 11:
                        if (_barternumber == eBarteriaNUMBER.speed_3)
                            return Instantiate(_NewIcon);
                        break;
                    // Both medic_3 and normal_5 count as new here, so two badges can appear in
                    // this stage.
                    case 13:
                        if (_barternumber == eBarteriaNUMBER.medic_3)
                            return Instantiate(_NewIcon);
                        if (_barternumber == eBarteriaNUMBER.normal_5)
                            return Instantiate(_NewIcon);
                        break;
                    case 16:
                        if (_barternumber == eBarteriaNUMBER.zombie_4)
                            return Instantiate(_NewIcon);
                        break;
                    case 20:
                        if (_barternumber == eBarteriaNUMBER.allkill)
                            return Instantiate(_NewIcon);
                        break;
                }
                break;
        }
        // Chapters other than 1 to 3 fall through to here.
        return null;
    }

    /// <summary>
    /// Instantiates the UI prefab under Monster/UIprefabs whose file name equals the monster
    /// value's name; values without a case, such as NULL, return null. Each call makes a new
    /// instance, which Start then parents under the scroll view.
    /// </summary>
    public GameObject _GetMonsterObject(eBarteriaNUMBER number)
    {
        switch(number)
        {
            case eBarteriaNUMBER.normal_1:
                return Instantiate(Resources.Load("Monster/UIprefabs/normal_1")) as GameObject;
            case eBarteriaNUMBER.normal_2:
                return Instantiate(Resources.Load("Monster/UIprefabs/normal_2")) as GameObject;
            case eBarteriaNUMBER.normal_3:
                return Instantiate(Resources.Load("Monster/UIprefabs/normal_3")) as GameObject;
            case eBarteriaNUMBER.normal_4:
                return Instantiate(Resources.Load("Monster/UIprefabs/normal_4")) as GameObject;
            case eBarteriaNUMBER.normal_5:
                return Instantiate(Resources.Load("Monster/UIprefabs/normal_5")) as GameObject;
            case eBarteriaNUMBER.hide_1:
                return Instantiate(Resources.Load("Monster/UIprefabs/hide_1")) as GameObject;
            case eBarteriaNUMBER.hide_2:
                return Instantiate(Resources.Load("Monster/UIprefabs/hide_2")) as GameObject;
            case eBarteriaNUMBER.hide_3:
                return Instantiate(Resources.Load("Monster/UIprefabs/hide_3")) as GameObject;
            case eBarteriaNUMBER.hide_4:
                return Instantiate(Resources.Load("Monster/UIprefabs/hide_4")) as GameObject;
            case eBarteriaNUMBER.zombie_1:
                return Instantiate(Resources.Load("Monster/UIprefabs/zombie_1")) as GameObject;
            case eBarteriaNUMBER.zombie_2:
                return Instantiate(Resources.Load("Monster/UIprefabs/zombie_2")) as GameObject;
            case eBarteriaNUMBER.zombie_3:
                return Instantiate(Resources.Load("Monster/UIprefabs/zombie_3")) as GameObject;
            case eBarteriaNUMBER.zombie_4:
                return Instantiate(Resources.Load("Monster/UIprefabs/zombie_4")) as GameObject;
            case eBarteriaNUMBER.speed_1:
                return Instantiate(Resources.Load("Monster/UIprefabs/speed_1")) as GameObject;
            case eBarteriaNUMBER.speed_2:
                return Instantiate(Resources.Load("Monster/UIprefabs/speed_2")) as GameObject;
            case eBarteriaNUMBER.speed_3:
                return Instantiate(Resources.Load("Monster/UIprefabs/speed_3")) as GameObject;
            case eBarteriaNUMBER.medic_1:
                return Instantiate(Resources.Load("Monster/UIprefabs/medic_1")) as GameObject;
            case eBarteriaNUMBER.medic_2:
                return Instantiate(Resources.Load("Monster/UIprefabs/medic_2")) as GameObject;
            case eBarteriaNUMBER.medic_3:
                return Instantiate(Resources.Load("Monster/UIprefabs/medic_3")) as GameObject;
            case eBarteriaNUMBER.rich:
                return Instantiate(Resources.Load("Monster/UIprefabs/rich")) as GameObject;
            case eBarteriaNUMBER.life:
                return Instantiate(Resources.Load("Monster/UIprefabs/life")) as GameObject;
            case eBarteriaNUMBER.gift:
                return Instantiate(Resources.Load("Monster/UIprefabs/gift")) as GameObject;
            case eBarteriaNUMBER.playeronkill:
                return Instantiate(Resources.Load("Monster/UIprefabs/playeronkill")) as GameObject;
            case eBarteriaNUMBER.arbiter:
                return Instantiate(Resources.Load("Monster/UIprefabs/arbiter")) as GameObject;
            case eBarteriaNUMBER.allkill:
                return Instantiate(Resources.Load("Monster/UIprefabs/allkill")) as GameObject;
            case eBarteriaNUMBER.boom:
                return Instantiate(Resources.Load("Monster/UIprefabs/boom")) as GameObject;
            case eBarteriaNUMBER.splits:
                return Instantiate(Resources.Load("Monster/UIprefabs/splits")) as GameObject;
            case eBarteriaNUMBER.dawdler:
                return Instantiate(Resources.Load("Monster/UIprefabs/dawdler")) as GameObject;
            case eBarteriaNUMBER.throwbody:
                return Instantiate(Resources.Load("Monster/UIprefabs/throwbody")) as GameObject;
        }
        return null;
    }

	/// <summary>
	/// Plays the OK sound, then loads the scene at build index 1.
	/// </summary>
	public void _StartButton()
	{
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
		SceneManager.LoadScene(1);
	}

	/// <summary>
	/// Destroys only the topmost popup on the shared stack, and does nothing but play the sound
	/// when the stack is empty.
	/// </summary>
	public void _CloseButton()
	{
		cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
		if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
			Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
	}

	#endregion
}
