/*
 * Builds the boomerang card, class Rare, when it is constructed. Each prefab and sprite sits at
 * index face level minus one, so entry 0 is unit_23_01 with sprite 18-1.
 */
using System.Collections.Generic;
using UnityEngine;

public class cBoomerangInfo : cCharacterInfoBase
{
    public cBoomerangInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Rare;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_23_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"18-{i + 1}");
        }
        // There are nine rows, read by index with the current level, so valid levels run 0 to 8.
        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(16,  2, 3) ,
            new cUpgreadMush(19,  2, 3) ,
            new cUpgreadMush(22,  2, 3) ,
            new cUpgreadMush(25,  3, 3) ,
            new cUpgreadMush(28,  3, 3) ,
            new cUpgreadMush(31,  3, 3) ,
            new cUpgreadMush(34,  4, 3) ,
            new cUpgreadMush(37,  4, 3) ,
            new cUpgreadMush(40,  4, 3) ,
        };

        // This is chosen before base setup, because the stored keys read there append this value.
        _number = _eMushRoomNUMBER.Boomerang;

        base._Initialization();
    }
}
