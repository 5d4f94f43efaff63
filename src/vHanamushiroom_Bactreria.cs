/*
 * Declares shared enums for the bar side, the deck or job slot a mushroom belongs to, the bar
 * kinds, the bar movement states and the skill phases.
 */
using UnityEngine;

public enum BARTYPE
{
    LEFT,
    RIGHT
}

public enum _MushRoomBelong
{
    CardDeck,
    BattleDeck,
    SkipEnterBattleDeck,
    EnterBattleDeck,
    OutBattDeckInCardDeck,
    Swap,
    Choose,
    JobWaiting,
    JobWorking,
    /// <summary>
    /// NULL is an ordinary enum member, not a null reference, so it is stored and compared like the
    /// other places.
    /// </summary>
    NULL
}

public enum _eBarNUMBER
{
    Normal,
    Spiky,
    Sword,
    Electricity,
    Droplet,
    Bat
}

public enum _eBarState
{
    IDLE,
    UP,
    DOWN
}

public enum _eBarteriaSkill
{
    Awake,
    Start,
    Update,
    Return
}
