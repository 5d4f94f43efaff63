/// <summary>
/// The 18 mushroom cards; the value indexes the card lists and is saved as an int.
/// </summary>
public enum _eMushRoomNUMBER
{
    Head,
    Pipe,
    Wind,
    Spin,
    Sticky,
    Bomb,
    Spiky,
    Droplet,
    Lightning,
    Cannon,
    Fan,
    Coin,
    HeadCoin,
    WindSpiky,
    Lightnings,
    Poison,
    Flamethrower,
    Boomerang,
    NULL
}
