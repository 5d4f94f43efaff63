/*
 * Defines the Unique class lightnings card: unit_20 prefabs and 15-n sprites for face levels 1 to
 * 4. Its nine upgrade rows change only in the first value, which grows by 10 per level.
 */
using System.Collections.Generic;
using UnityEngine;

public class cLightningsInfo : cCharacterInfoBase
{
    public cLightningsInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Unique;

       _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_20_0{i + 1}") as GameObject);
        }

         _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"15-{i + 1}");
        }
        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(40,1,1) ,
            new cUpgreadMush(50,1,1) ,
            new cUpgreadMush(60,1,1) ,
            new cUpgreadMush(70,1,1) ,
            new cUpgreadMush(80,1,1) ,
            new cUpgreadMush(90,1,1) ,
            new cUpgreadMush(100,1,1) ,
            new cUpgreadMush(110,1,1) ,
            new cUpgreadMush(120,1,1) ,
        };

        // This differs from Lightning; each number gets its own save keys, which the base call
        // that follows reads.
        _number = _eMushRoomNUMBER.Lightnings;

        base._Initialization();
    }
}
