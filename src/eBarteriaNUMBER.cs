/// <summary>
/// Bacteria kinds. The value indexes the institute list and the names match the stage CSV text.
/// </summary>
public enum eBarteriaNUMBER
{
    NULL = 0,
    normal_1,
    normal_2,
    normal_3,
    normal_4,
    normal_5,
    hide_1,
    hide_2,
    hide_3,
    hide_4,
    zombie_1,
    zombie_2,
    zombie_3,
    zombie_4,
    speed_1,
    speed_2,
    speed_3,
    medic_1,
    medic_2,
    medic_3,
    rich = 20,
    life,
    gift,
    playeronkill,
    arbiter,
    allkill,
    boom,
    splits,
    dawdler,
    throwbody,
    air_1 = 30,
    air_2,
    air_3,
    split = 33,
    Coin = 34,
    // Slot 35 of the institute list is the dynamite entry, so "none" comes after it.
    END = 36
}
