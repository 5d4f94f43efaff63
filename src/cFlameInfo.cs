/*
 * Sets the flamethrower card's data, class Rare, with unit_22 prefabs and 17-n sprites. The base
 * class then restores the saved level and piece count.
 */
using System.Collections.Generic;
using UnityEngine;

public class cFlameInfo : cCharacterInfoBase
{
    public cFlameInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Rare;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_22_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"17-{i + 1}");
        }
        // There is one row per level 0 to 8, and _GetUpgread(level) returns row level directly.
        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(12,   2, 3) ,
            new cUpgreadMush(16,  2, 3) ,
            new cUpgreadMush(20,  2, 3) ,
            new cUpgreadMush(24,  3, 3) ,
            new cUpgreadMush(28,  3, 3) ,
            new cUpgreadMush(32,  3, 3) ,
            new cUpgreadMush(36,  4, 3) ,
            new cUpgreadMush(40,  4, 3) ,
            new cUpgreadMush(44,  4, 3) ,
        };

        // This has to come before the base call, which reads PlayerPrefs under keys built from it.
        _number = _eMushRoomNUMBER.Flamethrower;

        base._Initialization();
    }
}
