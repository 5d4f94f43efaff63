/*
 * Holds the cannon card's fixed data, class Rare: four prefabs from unit_13_01 to unit_13_04,
 * sprites 10-1 to 10-4 and a nine-row upgrade table. The base class then restores the card's
 * progress from PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class cCannonInfo : cCharacterInfoBase
{
    public float _delay = 2;
    public cCannonInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Rare;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_13_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"10-{i + 1}");
        }

        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(20,  2, 2) ,
            new cUpgreadMush(25,  2, 2) ,
            new cUpgreadMush(30,  2, 2) ,
            new cUpgreadMush(35,  3, 2) ,
            new cUpgreadMush(40,  3, 2) ,
            new cUpgreadMush(45,  3, 2) ,
            new cUpgreadMush(50,  4, 2) ,
            new cUpgreadMush(55,  4, 2) ,
            new cUpgreadMush(60,  4, 2) ,
        };

        // The base setup reads PlayerPrefs keys derived from this number, so it has to be assigned
        // first.
        _number = _eMushRoomNUMBER.Cannon;

        base._Initialization();
    }
}
