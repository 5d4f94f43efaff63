/*
 * Normal bar: costs 0 rubies to unlock, upgrades with coins instead of Force through five tiers
 * and saves its level under NormalKey.
 */
using UnityEngine;
using _MyUtill;

public class cNormalInfomation : cBarInfomation
{
    public cNormalInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Momey;
        _openNeed = 0;
        _upgread = new cBarUpGread[] 
        {
            new cBarUpGread(0, 10), // lv 1
            new cBarUpGread(5000, 15),
            new cBarUpGread(10000, 20),
            new cBarUpGread(25000, 25),
            new cBarUpGread(50000, 30),
        };
        _number = _eBarNUMBER.Normal;

        string _savedLevel = PlayerPrefs.GetString(_eDateKey.NormalKey.ToString());

        // An empty saved string leaves level 0 and locked; any saved value is parsed as the level
        // and marks the bar open.
        if (_savedLevel == string.Empty)
        {
            _level = 0;
        }
        else
        {
            _level = int.Parse(_savedLevel);
            _open = true;
        }
    }
    protected override void _Buy()
    {
        // Writing "0" marks ownership so the next load opens the bar at level 0.
        _open = true;
        string _key = string.Format(_eDateKey.NormalKey.ToString());
        PlayerPrefs.SetString(_key, "0");
    }
    protected override void _UpGread()
    {
        // The level goes up before the charge, so the new tier's price is taken: level 0 to 1
        // deducts 5000 coins through _SetCoin.
        _level++;
        string _key = string.Format(_eDateKey.NormalKey.ToString());
        PlayerPrefs.SetString(_key, _level.ToString());
        cRoot._GetInst()._SetCoin(-_GetUpgread()._GetUpGreadMoney());
    }
}
