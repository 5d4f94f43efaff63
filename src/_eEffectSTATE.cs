/// <summary>
/// Kind of the last damage a bacterium took.
/// </summary>
public enum _eEffectSTATE
{
    NULL,
    ASH,
    Fire,
    Poison
}
