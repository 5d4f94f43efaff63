/*
 * Sets up the bomb card's fixed data as a Normal class card: four prefabs from Resources, four
 * sprite names and nine upgrade rows, one per level 0 to 8. It then hands over to the base class,
 * which loads the saved level and piece count.
 */
using System.Collections.Generic;
using UnityEngine;

public class cBombInfo : cCharacterInfoBase
{
    public cBombInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Normal;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_06_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"6-{i + 1}");
        }

        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(200, 5, 0) ,
            new cUpgreadMush(260, 5, 0) ,
            new cUpgreadMush(320, 5, 0) ,
            new cUpgreadMush(380, 7, 0) ,
            new cUpgreadMush(440, 7, 0) ,
            new cUpgreadMush(500, 7, 0) ,
            new cUpgreadMush(560, 9, 0) ,
            new cUpgreadMush(620, 9, 0) ,
            new cUpgreadMush(680, 9, 0) ,
        };

        // This must be set before base._Initialization, because the saved level and gauge keys are
        // built from _number.
        _number = _eMushRoomNUMBER.Bomb;

        base._Initialization();
    }
}
