using UnityEngine;
using _MyUtill;

/// <summary>
/// Force-paid bar that costs 250 rubies to unlock.
/// </summary>
public class cSwordInfomation : cBarInfomation
{
    public cSwordInfomation()
    {
        _Initalization();
    }

    protected override void _Initalization()
    {
        _money = _eMoney.Force;
        _openNeed = 250;
        _number = _eBarNUMBER.Sword;
        // Tier index equals the saved level. Keep the order and the 0 cost of the first entry.
        _upgread = new cBarUpGread[] 
        {
            new cBarUpGread(0, 5), // lv 1
            new cBarUpGread(30, 8),
            new cBarUpGread(50, 11),
            new cBarUpGread(100, 15),
            new cBarUpGread(200, 20),
        };
        string _savedLevel = PlayerPrefs.GetString(_eDateKey.SwordKey.ToString());

        // A missing key leaves the bar locked at level 0.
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
    /// <summary>
    /// Saving "0" is what marks the bar as open on the next load.
    /// </summary>
    protected override void _Buy()
    {
        _open = true;
        string _key = string.Format(_eDateKey.SwordKey.ToString());
        PlayerPrefs.SetString(_key, "0");
    }
    /// <summary>
    /// The increment happens first, so the cost is the new tier's: level 0 to 1 takes 30 force.
    /// </summary>
    protected override void _UpGread()
    {
        _level++;
        string _key = string.Format(_eDateKey.SwordKey.ToString());
        PlayerPrefs.SetString(_key, _level.ToString());
        cRoot._GetInst()._SetForce(-_GetUpgread()._GetUpGreadMoney());
    }
}
