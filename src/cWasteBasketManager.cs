/*
 * Holds deactivated characters and monsters for reuse. _ObjectInMonster takes a monster off the
 * wave manager's list, resets it, moves it to (25, 25), strips skill components and deactivates it
 * before adding it to _monsterList. _ObjectReuseMonster later removes and returns the first
 * inactive entry with the requested number. _ObjectInCharacter only deactivates, detaches and
 * lists characters.
 */
using System.Collections.Generic;
using UnityEngine;

public class cWasteBasketManager : MonoBehaviour {

    public static cWasteBasketManager _GetInst()
    {
        if(_inst == null)
        {
            _inst = FindObjectOfType(typeof(cWasteBasketManager)) as cWasteBasketManager;
        }

        return _inst;
    }

    void Awake()
    {
        _inst = this;
    }

    public void _ObjectInCharacter(cCharacterObject character)
    {
        character.gameObject.SetActive(false);
        _characterList.Add(character.GetComponent<cCharacterObject>());
        // Setting parent to null moves the character to the scene root.
        character.transform.parent = null;
    }

    //이건 몬스터 오브젝트 풀에 넣는 함수
    public void _ObjectInMonster(cBarteriaBase monster)
    {
        // The null check lets pooling run when no cMainGame exists, skipping only the wave list
        // update.
        if(cMainGame._GetInst() != null)
        {
            cMainGame._GetInst()._waveManager._Barterias.Remove(monster.gameObject);
        }
        monster._Init();
        monster.transform.position = new Vector2(25, 25);
        // Starting at index 1 skips child 0; with one child or none the loop body never runs, so
        // no skill components are touched.
        for(int i = 1; i < monster.transform.childCount; i++)
        {
            // Shock, flame and poison components are only removed when an effect-layer child exists.
            if (monster.transform.GetChild(i).gameObject.layer == LayerMask.NameToLayer("Effect_Layer"))
            {
                if(monster.GetComponent<cSkillShock>() != null)
                {
                    Destroy(monster.GetComponent<cSkillShock>());
                }
                if (monster.GetComponent<cSkillFlame>() != null)
                {
                    Destroy(monster.GetComponent<cSkillFlame>());
                }
                if (monster.GetComponent<cSkillPoison>() != null)
                {
                    Destroy(monster.GetComponent<cSkillPoison>());
                }
            }
            if (monster.GetComponent<cSkillHide>() != null)
            {
                // cSkillHide is kept and set to its Retrun state, while the slow component below
                // is destroyed.
                monster.GetComponent<cSkillHide>()._state = _eHidestate.Retrun;
            }
            if (monster.GetComponent<cSkillSlow>() != null)
            {
                Destroy(monster.GetComponent<cSkillSlow>());

            }
        }
        monster._isActive = false;
        monster.gameObject.SetActive(false);
        _monsterList.Add(monster);
    }

    //이건 몬스터 오브젝트 풀에서 빼오는 함수 . 만약 없으면 Null로 없음을 알리고 거기에 맞는 행동으로 수행하게끔 하자.
    //ex. Generation측에서 해당 몬스터 만드는 함수를 다시 호출한다던지 하는 형태
    public cBarteriaBase _ObjectReuseMonster(eBarteriaNUMBER number)
    {
        for(int i = 0; i < this._monsterList.Count; i++)
        {
            if(this._monsterList[i]._number == number && this._monsterList[i]._isActive == false)
            {
                this._monsterList[i]._isActive = true;

                cBarteriaBase reused = this._monsterList[i];
                reused._Init();
                // The element is removed after being copied to reused, and the return ends the
                // loop, so the index shift caused by Remove does not matter.
                _monsterList.Remove(_monsterList[i]);
                return reused;
            }
        }
        return null;
    }

    public List<cBarteriaBase> _monsterList;
    public List<cCharacterObject> _characterList;
    private static cWasteBasketManager _inst = null;
}
