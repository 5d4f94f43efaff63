/// <summary>
/// State of a board tile.
/// </summary>
public enum eMAPSTATE
{
    Empty,
    Enableplacement,
    Crammed,
    Impossibility
}
