/*
 * Defines the coin card, class Normal. It loads prefabs unit_16_01 to unit_16_04 and sprite names
 * 12-1 to 12-4, and lists one upgrade row per level from 0 to 8. The base class then reads saved
 * progress keyed by the Coin number.
 */
using System.Collections.Generic;
using UnityEngine;

public class cCoinInfo : cCharacterInfoBase
{
    public cCoinInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Normal;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_16_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"12-{i + 1}");
        }

        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(10,  1, 15) ,
            new cUpgreadMush(20,  1, 15) ,
            new cUpgreadMush(30,  1, 15) ,
            new cUpgreadMush(40,  2, 15) ,
            new cUpgreadMush(50,  2, 15) ,
            new cUpgreadMush(60,  2, 15) ,
            new cUpgreadMush(70,  3, 15) ,
            new cUpgreadMush(80,  3, 15) ,
            new cUpgreadMush(90,  3, 15) ,
        };

        // This is set ahead of base._Initialization, whose key lookups depend on it.
        _number = _eMushRoomNUMBER.Coin;

        base._Initialization();
    }
}
