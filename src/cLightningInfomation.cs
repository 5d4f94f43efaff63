/*
 * Lightning bar, numbered Electricity: unlocks at 150 rubies, upgrades with Force through five
 * tiers and saves its level under LightningKey.
 */
using UnityEngine;
using _MyUtill;
public class cLightningInfomation : cBarInfomation
{
    public cLightningInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 150;
        _number = _eBarNUMBER.Electricity;
        _upgread = new cBarUpGread[] 
        {
            new cBarUpGread(0, 10), // lv 1
            new cBarUpGread(30, 15),
            new cBarUpGread(50, 20),
            new cBarUpGread(100, 25),
            new cBarUpGread(200, 30),
        };
        string _savedLevel = PlayerPrefs.GetString(_eDateKey.LightningKey.ToString());

        // An empty key means never bought, giving level 0 and locked. Any stored value is parsed
        // as the level and marks the bar open.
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
        // Storing "0" marks ownership for the next load while keeping the starting tier.
        _open = true;
        string _key = string.Format(_eDateKey.LightningKey.ToString());
        PlayerPrefs.SetString(_key, "0");
    }
    protected override void _UpGread()
    {
        // The level goes up before the charge, so _GetUpgread() reads the new tier; for example,
        // level 3 to 4 deducts 200 Force.
        _level++;
        string _key = string.Format(_eDateKey.LightningKey.ToString());
        PlayerPrefs.SetString(_key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
