/// <summary>
/// State of a hide skill or effect.
/// </summary>
public enum _eHidestate
{
    Idle,
    Start,
    Process,
    Retrun,
    End
}
