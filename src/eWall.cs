/// <summary>
/// Which wall a collider is.
/// </summary>
public enum eWall
{
    L,
    R,
    D
}
