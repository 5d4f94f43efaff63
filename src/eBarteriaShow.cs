/// <summary>
/// How an appear entry shows its bacteria.
/// </summary>
public enum eBarteriaShow
{
    Normal
}
