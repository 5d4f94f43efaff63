/// <summary>
/// Life state of a bacterium.
/// </summary>
public enum eBarteriaSTATE
{
    NULL,
    Start,
    Live,
    Die
}
