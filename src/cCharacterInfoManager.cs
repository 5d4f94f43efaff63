/*
 * A single instance is made lazily by _GetInst, and its private constructor fills the list once
 * with the 18 card infos. _GetMushRoomInfo returns the entry at the given index, so callers cast
 * _eMushRoomNUMBER to int, and an index outside 0 to 17 throws from the list. The public fields
 * are flags about newly found bacteria, characters and jobs, kept here so that they live for the
 * whole run.
 */
using System.Collections.Generic;

/// <summary>
/// Holds the card data of the 18 mushrooms, indexed by _eMushRoomNUMBER. One instance lives
/// for the whole run, so it is kept across scenes.
/// </summary>
public class cCharacterInfoManager
{
    public static cCharacterInfoManager _GetInst()
    {
        if (_inst == null)
        {
            _inst = new cCharacterInfoManager();
        }
        return _inst;
    }

    /// <summary>
    /// Private, so _GetInst is the only way to get an instance.
    /// </summary>
    cCharacterInfoManager()
    {
        // Same order as _eMushRoomNUMBER.
        _infoList.Add(new cHeadInfo());
        _infoList.Add(new cPipeInfo());
        _infoList.Add(new cWindInfo());
        _infoList.Add(new cSpinInfo());
        _infoList.Add(new cStickyInfo());
        _infoList.Add(new cBombInfo());
        _infoList.Add(new cSpikyInfo());
        _infoList.Add(new cDropletInfo());
        _infoList.Add(new cLightningInfo());
        _infoList.Add(new cCannonInfo());
        _infoList.Add(new cFanInfo());
        _infoList.Add(new cCoinInfo());
        _infoList.Add(new cHeadCoinInfo());
        _infoList.Add(new cWindSpikyInfo());
        _infoList.Add(new cLightningsInfo());
        _infoList.Add(new cPoisonInfo());
        _infoList.Add(new cFlameInfo());
        _infoList.Add(new cBoomerangInfo());
    }

    public cCharacterInfoBase _GetMushRoomInfo(int number)
    {
        return _infoList[number];
    }

    public bool _isNewBarteria;
    /// <summary>
    /// Starts at END rather than at the enum's first value.
    /// </summary>
    public eBarteriaNUMBER _isNewBarteriaNumber = eBarteriaNUMBER.END;
    public bool _isNewCharacter;
    public bool _isNewJob;

    private List<cCharacterInfoBase> _infoList = new List<cCharacterInfoBase>();
    private static cCharacterInfoManager _inst = null;
}
