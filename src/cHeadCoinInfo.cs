/*
 * Sets up the head coin card, the Unique class one, with unit_18 prefabs, 13-n sprites and nine
 * rows whose third value drops from 19 to 11. Its number matters to the base class: when this card
 * first gets pieces, the base class also updates the main scene's _barteriamanager and counts a
 * second achievement.
 */
using System.Collections.Generic;
using UnityEngine;

public class cHeadCoinInfo : cCharacterInfoBase
{
    public cHeadCoinInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Unique;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_18_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"13-{i + 1}");
        }
        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(100,   1, 19) ,
            new cUpgreadMush(150,   1, 18) ,
            new cUpgreadMush(200,  1 , 17) ,
            new cUpgreadMush(250,   1, 16) ,
            new cUpgreadMush(300,   1, 15) ,
            new cUpgreadMush(350,   1, 14) ,
            new cUpgreadMush(400,   1, 13) ,
            new cUpgreadMush(450,   1, 12) ,
            new cUpgreadMush(500,   1, 11) ,
        };

        // This is set first so that base setup reads this card's keys.
        _number = _eMushRoomNUMBER.HeadCoin;

        base._Initialization();
    }
}
