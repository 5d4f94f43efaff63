/*
 * Base class for the bar types. Each subclass fills in the tier table, the unlock price, the
 * currency kind and the saved level, and this class answers queries about them. Buying and
 * levelling go through _BarBuy and _LevelUp. These defer to the subclass, which saves the change
 * and charges the player.
 */
using _MyUtill;
using UnityEngine;
using _Interface;

public abstract class cBarInfomation
{
    protected int _openNeed;
    protected bool _open;
    protected int _level;
    protected _eBarNUMBER _number;

    public _eMoney _money;
    /// <summary>
    /// Tier table indexed by level. In every subclass shown, index 0 is the starting tier with cost
    /// 0, and each later entry holds the price of reaching that tier.
    /// </summary>
    protected cBarUpGread[] _upgread;

    protected abstract void _Initalization();
    protected abstract void _UpGread();
    protected abstract void _Buy();

    public class cBarUpGread
    {
        private int _needUpGreadMoney;
        private int _Damager;

        public cBarUpGread(int needUpGreadMoney, int damager)
        {
            _needUpGreadMoney = needUpGreadMoney;
            _Damager = damager;
        }
        public int _GetUpGreadMoney()
        {
            return _needUpGreadMoney;
        }
        public int _GetDamager()
        {
            return _Damager;
        }
    }
    public cBarUpGread _GetUpgread(int level)
    {
        return _upgread[level];
    }
    public cBarUpGread _GetUpgread()
    {
        return _upgread[_level];
    }
    public bool _IsBarBuy()
    {
        if (cRoot._GetInst()._totalRuby >= _openNeed)
        {
            return true;
        }
        return false;
    }
    public void _BarBuy()
    {
        _Buy();
    }
    public int _OpenMoney()
    {
        return _openNeed;
    }
    public int _GetLevel()
    {
        return _level;
    }
    public int _GetVectorCount()
    {
        return _upgread.Length;
    }
    public _eBarNUMBER _GetNumber()
    {
        return _number;
    }
    public bool _Open()
    {
        return _open;
    }
    public bool _IsUpgread()
    {

        // A next tier exists only while _level + 1 is below the table length, so with five tiers
        // level 4 always gives false. The price checked is that of tier _level + 1, the same
        // amount _UpGread charges after incrementing. Currencies other than the two cases also
        // give false.
        if (_level + 1 < _upgread.Length)
        {
            switch (_money)
            {
                case _eMoney.Momey:
                    if (cRoot._GetInst()._totalCoin >= _GetUpgread(_level + 1)._GetUpGreadMoney())
                    {
                        return true;
                    }
                    break;
                case _eMoney.Force:
                    if (cRoot._GetInst()._totalForce >= _GetUpgread(_level + 1)._GetUpGreadMoney())
                    {
                        return true;
                    }
                    break;
            }
        }
        return false;
    }
    public void _LevelUp()
    {
        _UpGread();
    }
}
