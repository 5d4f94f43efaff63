/*
 * Builds the head card, class Normal, with unit_01 prefabs, 1-n sprites and nine upgrade rows. Its
 * number is special-cased in _AddGauge, which counts an achievement when pieces arrive while the
 * gauge and level are both still zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class cHeadInfo : cCharacterInfoBase
{
    public cHeadInfo()
    {
        _Initialization();
    }
    public override void _Initialization()
    {
        _class = _eCardClass.Normal;

        _ObjectList = new List<GameObject>();
        for(int i = 0; i < 4; i++)
        {
            _ObjectList.Add(Resources.Load($"Players/prefabs/unit_01_0{i + 1}") as GameObject);
        }

        _SpriteName = new List<string>();
        for(int i = 0; i < 4; i++)
        {
            _SpriteName.Add($"1-{i + 1}");
        }
        _upgreadlist = new cUpgreadMush[]
        {
            new cUpgreadMush(15,6,0) ,
            new cUpgreadMush(16,6,0) ,
            new cUpgreadMush(17,6,0) ,
            new cUpgreadMush(18,7,0) ,
            new cUpgreadMush(19,7,0) ,
            new cUpgreadMush(20,7,0) ,
            new cUpgreadMush(21,8,0) ,
            new cUpgreadMush(22,8,0) ,
            new cUpgreadMush(23,8,0) ,
        };

        // This is set before the base call, which reads the keys for this number.
        _number = _eMushRoomNUMBER.Head;

        base._Initialization();
    }
}
