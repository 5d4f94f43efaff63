/// <summary>
/// State machine of the mushroom units.
/// </summary>
public enum _eMushRoomState
{
    Awake,
    Idle,
    Attack,
    Attacking,
    Delay,
    Delayiing,
    Seal,
    Sealing,
    Die
}
