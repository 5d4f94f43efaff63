/*
 * Droplet bar: unlocks at 200 rubies, upgrades with Force through five tiers and saves its level
 * under DropletKey.
 */
using UnityEngine;
using _MyUtill;
public class cDropletInfomation : cBarInfomation
{
    public cDropletInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 200;
        _number = _eBarNUMBER.Droplet;
        _upgread = new cBarUpGread[] 
        {
            new cBarUpGread(0, 50), // lv 1
            new cBarUpGread(30, 80),
            new cBarUpGread(50, 110),
            new cBarUpGread(100, 150),
            new cBarUpGread(200, 200),
        };
        string _savedLevel = PlayerPrefs.GetString(_eDateKey.DropletKey.ToString());

        // No saved string means not yet bought, so the level is 0 and the bar stays locked; a
        // stored number restores that level and marks the bar open.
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
        // Saving "0" instead of leaving the key empty is what makes the next load treat the bar as
        // owned at level 0.
        _open = true;
        string _key = string.Format(_eDateKey.DropletKey.ToString());
        PlayerPrefs.SetString(_key, "0");
    }
    protected override void _UpGread()
    {
        // Incrementing first makes the charge use the new tier's price; for example, level 2 to 3
        // costs 100 Force.
        _level++;
        string _key = string.Format(_eDateKey.DropletKey.ToString());
        PlayerPrefs.SetString(_key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
