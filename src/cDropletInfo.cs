/*
 * Fills in the droplet card, class Normal, from its constructor. The base class later picks one of
 * the four prefabs and sprites by face level, and one upgrade row by card level.
 */
using System.Collections.Generic;
using UnityEngine;

public class cDropletInfo : cCharacterInfoBase
{
    public cDropletInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Normal;

         _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_08_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"8-{i + 1}");
        }

        // The row index is the card level, so row 0 serves a card that has never been levelled.
        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(5,   2, 5) ,
            new cUpgreadMush(4.5f, 2, 4.5f) ,
            new cUpgreadMush(4 ,  2, 4) ,
            new cUpgreadMush(3.7f,  3, 3.7f) ,
            new cUpgreadMush(3.4f,  3, 3.4f) ,
            new cUpgreadMush(3.1f,  3, 3.1f) ,
            new cUpgreadMush(2.9f,  4,2.9f) ,
            new cUpgreadMush(2.7f,  4,2.7f) ,
            new cUpgreadMush(2.5f,  4,2.5f) ,
        };

        // This is needed before the base call, which builds its save keys from it.
        _number = _eMushRoomNUMBER.Droplet;

        base._Initialization();
    }
}
