/*
 * Prepares the fan card, class Normal: unit_15 prefabs and 11-n sprites for face levels 1 to 4.
 * Its nine upgrade rows have a third value that steps down from 10 to 8 to 6.
 */
using System.Collections.Generic;
using UnityEngine;

public class cFanInfo : cCharacterInfoBase
{
    public cFanInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Normal;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_15_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"11-{i + 1}");
        }
        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(85 ,   2, 10) ,
            new cUpgreadMush(95 ,  2, 10) ,
            new cUpgreadMush(105 ,  2, 10) ,
            new cUpgreadMush(115 ,  2, 8) ,
            new cUpgreadMush(130 ,  2, 8) ,
            new cUpgreadMush(145 ,  2, 8) ,
            new cUpgreadMush(160 ,  2, 6) ,
            new cUpgreadMush(180 ,  2, 6) ,
            new cUpgreadMush(200 ,  2, 6) ,
        };

        // This is assigned before base._Initialization, so the saved level and pieces are looked
        // up under the fan's key.
        _number = _eMushRoomNUMBER.Fan;

        base._Initialization();
    }
}
