/*
 * Gives the lightning card, class Rare, its unit_11 prefabs, 9-n sprites and nine upgrade rows,
 * all fixed in code. The base class then loads the saved level, which indexes the rows, and
 * derives the face level, which indexes the prefabs and sprites.
 */
using System.Collections.Generic;
using UnityEngine;

public class cLightningInfo : cCharacterInfoBase
{
    public cLightningInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Rare;

       _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_11_0{i + 1}") as GameObject);
        }
        
        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"9-{i + 1}");
        }

        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(15,   2, 0) ,
            new cUpgreadMush(18,   2, 0) ,
            new cUpgreadMush(21,   2, 0) ,
            new cUpgreadMush(24,   3, 0) ,
            new cUpgreadMush(27,   3, 0) ,
            new cUpgreadMush(30,   3, 0) ,
            new cUpgreadMush(33,   4, 0) ,
            new cUpgreadMush(36,   4, 0) ,
            new cUpgreadMush(39,   4, 0) ,
        };

        // This is set before the base call, which builds PlayerPrefs keys from it.
        _number = _eMushRoomNUMBER.Lightning;

        base._Initialization();
    }
}
